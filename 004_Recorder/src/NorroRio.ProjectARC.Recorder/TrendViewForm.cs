/*
 * Shows a live trend graph for one entry group. Records arrive through the storage manager's
 * DataAdded event, are moved onto the UI thread, and are either plotted at once or held in a
 * buffer while the view is paused. The group's TrendConfig is applied to the series, axes, plot
 * area and legends at construction, and again after each configuration dialog returns OK.
 * ScrollTrend places the time axis according to the area's scroll mode after each append, resize
 * or area change. _syncObject is locked during construction and in both event handlers, and the
 * handlers are unsubscribed in OnFormClosed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.WindowsForms;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.License;
namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// トレンドビューを表すフォームです。
    /// </summary>
    public class TrendViewForm : Form
    {
        #region private定数
        /// <summary>
        /// Axis sizes chosen by ApplyAreaConfig. Horizontal orientation gives every value axis 80
        /// and the time axis 55. Vertical orientation gives 55 and 90.
        /// </summary>
        private const int HorizontalScaleWidth = 80;
        private const int HorizontalTimeHeight = 55;
        private const int VerticalScaleHeight = 55;
        private const int VerticalTimeWidth = 90;
        #endregion

        #region privateフィールド
        private System.ComponentModel.IContainer components;
        private NorroRio.ProjectARC.Controls.TrendGraph.TrendGraph trendGraph1;
        private NorroRio.ProjectARC.Controls.TrendGraph.TrendLegends trendLegends1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton pauseToolButton;
        private System.Windows.Forms.ToolStripButton runToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton stopMemoryToolButton;
        private System.Windows.Forms.ToolStripButton startMemoryToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton seriesConfigToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton printToolButton;
        private System.Windows.Forms.ToolStripButton areaConfigToolButton;
        private System.Windows.Forms.ToolStripButton axisConfigToolButton;
        private System.Windows.Forms.ToolStripButton legendConfigToolButton;
        /// <summary>
        /// Records received while IsUpdating is false. DataAdded trims it to SampleCount, oldest
        /// first, and StartUpdate plots it and then empties it.
        /// </summary>
        private List<TrendStorageRecord> _storageRecordBuffer = new List<TrendStorageRecord>();
        /// <summary>
        /// Counts every DataAdded record the UI delegate handles, paused or not. It is compared
        /// with the license TrendSamples limit to decide when the view closes.
        /// </summary>
        private int _updateCounter;
        /// <summary>
        /// Locked by the constructor and by both event handlers. A record raised on another thread
        /// therefore waits until the graph is built, and the handlers hold it while their
        /// synchronous Invoke runs.
        /// </summary>
        private readonly object _syncObject = new object();

        private EntryGroupConfigRecord _groupRecord;
        private TrendStorageManager _storageManager;
        private DataMemoryWorker _memoryWorker;
        /// <summary>
        /// Most recent record passed to AppendData, or null until the first one. ScrollTrend() uses
        /// its Time, and GetCompareSpan uses its date for month-based spans.
        /// </summary>
        private TrendStorageRecord _lastAppendRecord;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are released here. Event subscriptions are removed in
            // OnFormClosed instead.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容
        /// をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendViewForm));
            NorroRio.ProjectARC.Controls.TrendGraph.AxisScale axisScale1 = new NorroRio.ProjectARC.Controls.TrendGraph.AxisScale();
            NorroRio.ProjectARC.Controls.TrendGraph.AxisScale axisScale2 = new NorroRio.ProjectARC.Controls.TrendGraph.AxisScale();
            NorroRio.ProjectARC.Controls.TrendGraph.AxisScale axisScale3 = new NorroRio.ProjectARC.Controls.TrendGraph.AxisScale();
            NorroRio.ProjectARC.Controls.TrendGraph.AxisScale axisScale4 = new NorroRio.ProjectARC.Controls.TrendGraph.AxisScale();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.trendGraph1 = new NorroRio.ProjectARC.Controls.TrendGraph.TrendGraph();
            this.trendLegends1 = new NorroRio.ProjectARC.Controls.TrendGraph.TrendLegends();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.runToolButton = new System.Windows.Forms.ToolStripButton();
            this.pauseToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.startMemoryToolButton = new System.Windows.Forms.ToolStripButton();
            this.stopMemoryToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.seriesConfigToolButton = new System.Windows.Forms.ToolStripButton();
            this.areaConfigToolButton = new System.Windows.Forms.ToolStripButton();
            this.axisConfigToolButton = new System.Windows.Forms.ToolStripButton();
            this.legendConfigToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.trendGraph1);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.trendLegends1);
            // 
            // trendGraph1
            // 
            resources.ApplyResources(this.trendGraph1, "trendGraph1");
            axisScale1.Name = "Axis1";
            axisScale2.Name = "Axis2";
            axisScale3.Direction = NorroRio.ProjectARC.Controls.TrendGraph.AxisDirection.Right;
            axisScale3.Name = "Axis3";
            axisScale4.Direction = NorroRio.ProjectARC.Controls.TrendGraph.AxisDirection.Right;
            axisScale4.Name = "Axis4";
            this.trendGraph1.AxisScales.Add(axisScale1);
            this.trendGraph1.AxisScales.Add(axisScale2);
            this.trendGraph1.AxisScales.Add(axisScale3);
            this.trendGraph1.AxisScales.Add(axisScale4);
            this.trendGraph1.Name = "trendGraph1";
            this.trendGraph1.ScrollLargeChange = 10;
            this.trendGraph1.ScrollPosition = 0;
            this.trendGraph1.SizeChanged += new System.EventHandler(this.trendGraph1_SizeChanged);
            this.trendGraph1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TrendGraph1_MouseClick);
            this.trendGraph1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TrendGraph1_MouseDoubleClick);
            // 
            // trendLegends1
            // 
            resources.ApplyResources(this.trendLegends1, "trendLegends1");
            this.trendLegends1.Name = "trendLegends1";
            this.trendLegends1.ScrollLargeChange = 1;
            this.trendLegends1.TrendGraph = this.trendGraph1;
            this.trendLegends1.DoubleClick += new System.EventHandler(this.TrendLegends1_DoubleClick);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runToolButton,
            this.pauseToolButton,
            this.toolStripSeparator1,
            this.startMemoryToolButton,
            this.stopMemoryToolButton,
            this.toolStripSeparator2,
            this.seriesConfigToolButton,
            this.areaConfigToolButton,
            this.axisConfigToolButton,
            this.legendConfigToolButton,
            this.toolStripSeparator3,
            this.printToolButton});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // runToolButton
            // 
            resources.ApplyResources(this.runToolButton, "runToolButton");
            this.runToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.runToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Update;
            this.runToolButton.Name = "runToolButton";
            this.runToolButton.Click += new System.EventHandler(this.RunToolButton_Click);
            // 
            // pauseToolButton
            // 
            resources.ApplyResources(this.pauseToolButton, "pauseToolButton");
            this.pauseToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pauseToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Suspend;
            this.pauseToolButton.Name = "pauseToolButton";
            this.pauseToolButton.Click += new System.EventHandler(this.PauseToolButton_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // startMemoryToolButton
            // 
            resources.ApplyResources(this.startMemoryToolButton, "startMemoryToolButton");
            this.startMemoryToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.startMemoryToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Play;
            this.startMemoryToolButton.Name = "startMemoryToolButton";
            this.startMemoryToolButton.Click += new System.EventHandler(this.StartMemoryToolButton_Click);
            // 
            // stopMemoryToolButton
            // 
            resources.ApplyResources(this.stopMemoryToolButton, "stopMemoryToolButton");
            this.stopMemoryToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopMemoryToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Stop;
            this.stopMemoryToolButton.Name = "stopMemoryToolButton";
            this.stopMemoryToolButton.Click += new System.EventHandler(this.StopMemoryToolButton_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // seriesConfigToolButton
            // 
            resources.ApplyResources(this.seriesConfigToolButton, "seriesConfigToolButton");
            this.seriesConfigToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.seriesConfigToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.SeriesConfig;
            this.seriesConfigToolButton.Name = "seriesConfigToolButton";
            this.seriesConfigToolButton.Click += new System.EventHandler(this.SeriesConfigToolButton_Click);
            // 
            // areaConfigToolButton
            // 
            resources.ApplyResources(this.areaConfigToolButton, "areaConfigToolButton");
            this.areaConfigToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.areaConfigToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.TrendAreaConfig;
            this.areaConfigToolButton.Name = "areaConfigToolButton";
            this.areaConfigToolButton.Click += new System.EventHandler(this.AreaConfigToolButton_Click);
            // 
            // axisConfigToolButton
            // 
            resources.ApplyResources(this.axisConfigToolButton, "axisConfigToolButton");
            this.axisConfigToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.axisConfigToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.ScaleConfig;
            this.axisConfigToolButton.Name = "axisConfigToolButton";
            this.axisConfigToolButton.Click += new System.EventHandler(this.AxisConfigToolButton_Click);
            // 
            // legendConfigToolButton
            // 
            resources.ApplyResources(this.legendConfigToolButton, "legendConfigToolButton");
            this.legendConfigToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.legendConfigToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.LegendConfig;
            this.legendConfigToolButton.Name = "legendConfigToolButton";
            this.legendConfigToolButton.Click += new System.EventHandler(this.LegendConfigToolButton_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // printToolButton
            // 
            resources.ApplyResources(this.printToolButton, "printToolButton");
            this.printToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Printer;
            this.printToolButton.Name = "printToolButton";
            this.printToolButton.Click += new System.EventHandler(this.PrintToolButton_Click);
            // 
            // TrendViewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "TrendViewForm";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 更新状態を取得または設定します。
        /// </summary>
        public bool IsUpdating
        {
            // No separate flag exists: the updating state is read back from the run button. The
            // setter keeps the two buttons opposite, so enabling runToolButton from anywhere else
            // also changes IsUpdating.
            get { return !this.runToolButton.Enabled; }
            set
            {
                this.runToolButton.Enabled = !value;
                this.pauseToolButton.Enabled = value;
            }
        }
        #endregion
        #region 初期化
        /// <summary>
        /// TrendViewForm型の新しいインスタンスを生成します。
        /// </summary>
        public TrendViewForm(EntryGroupConfigRecord groupRecord)
            : this(groupRecord,
                 DataStorageThreadManager.Instance.GetTrendStorageManager(groupRecord.GroupIndex),
                 DataStorageThreadManager.Instance.GetDataMemoryWorker(groupRecord.GroupIndex))
        {
        }

        /// <summary>
        /// TrendViewForm型の新しいインスタンスを生成します。
        /// </summary>
        public TrendViewForm(EntryGroupConfigRecord groupRecord, TrendStorageManager storageManager, DataMemoryWorker memoryWorker)
        {
            // Must come first, because every later step touches trendGraph1, the tool buttons or
            // trendLegends1.
            this.InitializeComponent();

            // データグループを関連付ける
            _groupRecord = groupRecord;

            // トレンドストレージの管理クラスを関連付ける
            _storageManager = storageManager;

            // トレンドビュー名を指定する
            this.Text += string.Format(" - [{0}]", groupRecord.GroupName);

            // メモリ保存管理用のオブジェクトを関連付ける
            _memoryWorker = memoryWorker;
            // Subscribes first and then syncs the buttons with the worker's current status. This
            // way a status change between the two steps still reaches the buttons.
            _memoryWorker.StatusChanged += MemoryWorker_StatusChanged;
            this.UpdateMemoryButtonManage(_memoryWorker.Status);

            // 保存更新時の処理
            _storageManager.DataAdded += StorageManager_DataAdded;

            // DataAdded is already subscribed at this point. A record raised on another thread now
            // waits on this lock until the series exist and any history has been loaded.
            lock (_syncObject)
            {
                // Series must exist before ApplyTrendConfig, because ApplySeriesConfig only styles
                // the series already in trendGraph1.Series.
                this.InitializeTrendGraph(groupRecord);
                this.InitializeLegends(groupRecord);

                this.ApplyTrendConfig(groupRecord.TrendConfig);

                // Starts the view in the running state, with run disabled and pause enabled.
                this.IsUpdating = true;

                // 十分な容量があるとき、全データを引き継ぐ
                if (!LicenseUtil.Info.Recorder.TrendSamples.HasValue)
                {
                    // History is loaded only when the license sets no TrendSamples limit. With a
                    // limit, the graph starts empty and fills only from DataAdded. AppendData
                    // trims each series to SampleCount either way.
                    this.AppendData(storageManager.GetRecords());
                }

                // With history, the axis is placed at the last loaded record. Without it,
                // NextUpdate minus Interval is used as the reference time instead.
                if (_lastAppendRecord != null)
                {
                    this.ScrollTrend();
                }
                else
                {
                    this.ScrollTrend(_storageManager.NextUpdate - _storageManager.Interval);
                }
            }
        }

        /// <summary>
        /// トレンドグラフを初期化します。
        /// </summary>
        /// <param name="groupConfigRecord"></param>
        private void InitializeTrendGraph(EntryGroupConfigRecord groupConfigRecord)
        {
            // 一括スクロールを無効化する
            this.trendGraph1.EnabledManual = false;

            // 時間軸を初期化する
            this.trendGraph1.AxisTime.AxisType = AxisTimeType.ScrollAndSampling;
            // The time axis holds SampleCount samples spaced by the group's recording interval.
            // That interval also sets how many samples fall in one major division.
            this.trendGraph1.AxisTime.DataCount = groupConfigRecord.TorendConfig.SampleCount;
            this.trendGraph1.AxisTime.DataInterval = groupConfigRecord.TorendConfig.GetInterval();
            this.trendGraph1.AxisTime.MajorSpanCount = GetMajorSpanCount(
                this.trendGraph1.AxisTime.DataInterval);

            // データ系列を追加する
            foreach (EntryDataConfigRecord entryData in groupConfigRecord.EntryDatas)
            {
                // One series is created per EntryDatas item, in the same order. AppendData relies
                // on this, because it maps series.Index back to EntryDatas[series.Index] to find
                // the data number.
                Series series = new Series();
                series.Name = entryData.DataName;
                series.AutoDivide = true;
                series.EqualInterval = groupConfigRecord.TorendConfig.GetInterval();

                // Legend.Number carries the DataNumber. ApplySeriesConfig uses it to find each
                // series' configuration record.
                series.Legend.Number = entryData.DataNumber;
                series.Legend.Text = entryData.DataName;
                series.Legend.Format = entryData.DisplayFormat;
                series.Legend.Unit = entryData.DisplayUnit;

                this.trendGraph1.Series.Add(series);
            }

            // 一括スクロール有効化する
            this.trendGraph1.EnabledManual = true;
            // Manual operation is switched off while series are added and switched back on
            // afterwards, limited to scrolling and dividing axes.
            this.trendGraph1.ManualEnables =
                ManualEnables.Scroll |
                ManualEnables.DivideAxis;

            // Dragging the time span pauses updates when it starts. When it ends, the major
            // interval is recomputed from the span now shown.
            this.trendGraph1.AxisTime.BegineDragTimeSpan += this.TrendGraph1_AxisTimeBegineDrag;
            this.trendGraph1.AxisTime.EndDragTimeSpan += this.TrendGraph1_AxisTimeEndDrag;
        }

        /// <summary>
        /// 時間軸大目盛での表示サンプル数を取得します。
        /// </summary>
        /// <param name="interval"></param>
        /// <returns></returns>
        private int GetMajorSpanCount(TimeSpan interval)
        {
            // Picks a major division length from the sampling interval and returns how many
            // samples fit in it; the cast truncates. A 1 ms interval gives 1 s / 0.001 s = 1000. A
            // 100 ms interval falls in the next bucket and gives 30 s / 0.1 s = 300. A 7 s
            // interval gives 600 / 7 = 85.7, truncated to 85.
            if (interval <= TimeSpan.FromMilliseconds(1.0))
            {
                var major = TimeSpan.FromSeconds(1.0);
                return (int)(major.TotalSeconds / interval.TotalSeconds);
            }
            if (interval < TimeSpan.FromSeconds(1.0))
            {
                var major = TimeSpan.FromSeconds(30.0);
                return (int)(major.TotalSeconds / interval.TotalSeconds);
            }
            // Intervals from 1 s up to (but not including) 30 s use a 10-minute division. For
            // example, a 5 s interval gives 600 / 5 = 120 samples.
            if (interval < TimeSpan.FromSeconds(30.0))
            {
                var major = TimeSpan.FromMinutes(10.0);
                return (int)(major.TotalSeconds / interval.TotalSeconds);
            }
            if (interval < TimeSpan.FromMinutes(30.0))
            {
                var major = TimeSpan.FromHours(1.0);
                return (int)(major.TotalSeconds / interval.TotalSeconds);
            }
            if (interval < TimeSpan.FromHours(1.0))
            {
                var major = TimeSpan.FromDays(1.0);
                return (int)(major.TotalSeconds / interval.TotalSeconds);
            }
            if (interval < TimeSpan.FromHours(12.0))
            {
                var major = TimeSpan.FromDays(3.0);
                return (int)(major.TotalSeconds / interval.TotalSeconds);
            }
            if (interval < TimeSpan.FromDays(1.0))
            {
                var major = TimeSpan.FromDays(30.0);
                return (int)(major.TotalSeconds / interval.TotalSeconds);
            }
            {
                // Intervals of one day or more use a 60-day division, so a 1-day interval gives
                // 60.
                var major = TimeSpan.FromDays(60.0);
                return (int)(major.TotalSeconds / interval.TotalSeconds);
            }
        }

        /// <summary>
        /// 表示期間では分割できないとき、分割できる時間間隔を取得します。
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        private TimeSpan GetMajorInterval(TimeSpan display)
        {
            // Maps the span currently displayed to a major tick interval, checking thresholds from
            // shortest to longest. For example, a 45-minute display is below one hour and gets 30
            // minutes, and a 5-day display gets 48 hours.
            if (display < TimeSpan.FromSeconds(30.0))
            {
                return TimeSpan.FromSeconds(10.0);
            }
            else if (display < TimeSpan.FromMinutes(1.0))
            {
                return TimeSpan.FromSeconds(30.0);
            }
            else if (display < TimeSpan.FromMinutes(10.0))
            {
                return TimeSpan.FromMinutes(1.0);
            }
            else if (display < TimeSpan.FromMinutes(30.0))
            {
                return TimeSpan.FromMinutes(10.0);
            }
            else if (display < TimeSpan.FromHours(1.0))
            {
                return TimeSpan.FromMinutes(30.0);
            }
            else if (display < TimeSpan.FromHours(12.0))
            {
                return TimeSpan.FromHours(3.0);
            }
            else if (display < TimeSpan.FromDays(1.0))
            {
                return TimeSpan.FromHours(6.0);
            }
            else if (display < TimeSpan.FromDays(2.0))
            {
                return TimeSpan.FromHours(12.0);
            }
            else if (display < TimeSpan.FromDays(4.0))
            {
                return TimeSpan.FromHours(24.0);
            }
            else if (display < TimeSpan.FromDays(14.0))
            {
                return TimeSpan.FromHours(48.0);
            }
            else if (display < TimeSpan.FromDays(30.0))
            {
                return TimeSpan.FromHours(96.0);
            }
            // Displays of 30 days or more get 12 hours.
            return TimeSpan.FromHours(12.0);
        }

        /// <summary>
        /// 凡例を初期化します。
        /// </summary>
        /// <param name="groupConfigRecord"></param>
        private void InitializeLegends(EntryGroupConfigRecord groupConfigRecord)
        {
        }
        #endregion

        /// <summary>
        /// トレンド表示を更新を開始します。
        /// </summary>
        private void StartUpdate()
        {
            // 更新が停止中なら
            if (!this.IsUpdating)
            {
                // The running state is set before the buffer is flushed. Records buffered while
                // paused are plotted in arrival order, and then the axis is moved to the newest
                // one.
                this.IsUpdating = true;

                // 更新中に受信していたデータを反映する
                this.AppendData(_storageRecordBuffer);
                _storageRecordBuffer.Clear();

                // グラフを再描画する
                this.ScrollTrend();
            }
        }

        /// <summary>
        /// トレンド表示での更新を停止します。
        /// </summary>
        private void PauseUpdate()
        {
            // 更新中なら
            if (this.IsUpdating)
            {
                // 更新を停止する
                this.IsUpdating = false;
            }
        }

        /// <summary>
        /// メモリ保存の更新ボタンの状態を保存状態に応じて更新します。
        /// </summary>
        /// <param name="status"></param>
        private void UpdateMemoryButtonManage(DataMemoryStatus status)
        {
            // Start is enabled only for the Stop status, and every other status enables Stop
            // instead. Status changes raised by the worker are routed here by
            // MemoryWorker_StatusChanged.
            bool newEnabled = (status == DataMemoryStatus.Stop);
            this.startMemoryToolButton.Enabled = newEnabled;
            this.stopMemoryToolButton.Enabled = !newEnabled;
        }

        /// <summary>
        /// コピー印刷を実行します。
        /// </summary>
        private void Print()
        {
            // Hands the hard copy off to PrintHardCopy.
            this.PrintHardCopy();
        }

        /// <summary>
        /// 全トレンド表示設定を適用します。
        /// </summary>
        private void ApplyTrendConfig()
        {
            // Reapplies everything from the group's current TrendConfig.
            this.ApplyTrendConfig(_groupRecord.TrendConfig);
        }

        /// <summary>
        /// 全トレンド表示設定を適用します。
        /// </summary>
        private void ApplyTrendConfig(TrendConfig trendConfig)
        {
            // Applied in the order series, axes, area, legend. The area step also calls
            // ScrollTrend, so the time axis is repositioned as part of a full apply.
            this.ApplySeriesConfig(trendConfig.Series);
            this.ApplyAxisScaleConfig(trendConfig.Axis);
            this.ApplyAreaConfig(trendConfig.Area);
            this.ApplyLegendConfig(trendConfig.Legend);
        }

        /// <summary>
        /// 波形表示設定を適用します。
        /// </summary>
        private void ApplySeriesConfig()
        {
            this.ApplySeriesConfig(_groupRecord.TrendConfig.Series);
        }

        /// <summary>
        /// 波形表示設定を適用します。
        /// </summary>
        private void ApplySeriesConfig(TrendSeriesConfig seriesConfig)
        {
            foreach (Series series in this.trendGraph1.Series)
            {
                // Each series finds its configuration by DataNumber. A series with no record gets
                // a fresh TrendSeriesConfigRecord for that number, so it receives that type's
                // default style rather than keeping its old one.
                TrendSeriesConfigRecord configRecord = seriesConfig.Records
                    .FirstOrDefault(r => r.DataNumber == series.Legend.Number);
                if (configRecord == null)
                {
                    configRecord = new TrendSeriesConfigRecord(series.Legend.Number);
                }

                series.Visible = configRecord.Visible;
                // AxisScaleIndex selects one of the graph's AxisScales, the four created in
                // InitializeComponent. The series is then bound to that axis by name.
                series.AxisScaleName = this.trendGraph1.AxisScales[configRecord.AxisScaleIndex].Name;

                // Every marker of the series gets the same dot style, color and size.
                foreach (MarkerInfo markerInfo in series.Markers)
                {
                    markerInfo.Style = configRecord.DotStyle;
                    markerInfo.Color = configRecord.DotColor;
                    markerInfo.Size = (float)configRecord.DotSize.GetValue();
                }

                series.Style = configRecord.LineStyle;
                series.Color = configRecord.LineColor;
                // Line width and dot size come from GetValue() and are narrowed to float for
                // drawing.
                series.Width = (float)configRecord.LineWidth.GetValue();
            }
        }

        /// <summary>
        /// 軸スケール表示設定を適用します。
        /// </summary>
        private void ApplyAxisScaleConfig()
        {
            this.ApplyAxisScaleConfig(_groupRecord.TrendConfig.Axis);
        }

        /// <summary>
        /// 軸スケール表示設定を適用します。
        /// </summary>
        private void ApplyAxisScaleConfig(TrendAxisScaleConfig axisScaleConfig)
        {
            foreach (AxisScale axisScale in this.trendGraph1.AxisScales)
            {
                // Axis configuration is matched by position. An axis whose Index has no matching
                // entry in axisScaleConfig.Axis keeps its current settings.
                TrendAxisScaleRecord axisScaleRecord = axisScaleConfig.Axis
                    .ElementAtOrDefault(axisScale.Index);
                if (axisScaleRecord != null)
                {
                    axisScale.Enabled = axisScaleRecord.Visible;
                    axisScale.Direction = axisScaleRecord.Direction;
                    axisScale.IsLogarithmic = axisScaleRecord.IsLogarithmic;
                    // Must follow the IsLogarithmic assignment, because the number format is
                    // chosen from the value just set: exponent notation for log axes and up to
                    // three decimals otherwise.
                    axisScale.Format = axisScale.IsLogarithmic ? "#.##e+00" : "0.###";
                    axisScale.Minimum = axisScaleRecord.Minimum;
                    axisScale.Maximum = axisScaleRecord.Maximum;
                    axisScale.MajorSpan = axisScaleRecord.GetMajorSpan();
                    axisScale.Unit = axisScaleRecord.Unit;
                    axisScale.Divide = axisScaleRecord.Divide;
                    axisScale.BackColor = axisScaleRecord.BackColor;
                    axisScale.AxisColor = axisScaleRecord.AxisColor;
                    axisScale.ForeColor = axisScaleRecord.ForeColor;
                    axisScale.Font = axisScaleRecord.Font;
                }
            }
        }

        /// <summary>
        /// グラフ領域表示設定を適用します。
        /// </summary>
        private void ApplyAreaConfig()
        {
            this.ApplyAreaConfig(_groupRecord.TrendConfig.Area);
        }

        /// <summary>
        /// グラフ領域表示設定を適用します。
        /// </summary>
        private void ApplyAreaConfig(TrendAreaConfig areaConfig)
        {
            // Forces the ScrollAndSampling axis type again, the same value InitializeTrendGraph
            // sets.
            this.trendGraph1.AxisTime.AxisType = AxisTimeType.ScrollAndSampling;

            this.trendGraph1.Orientation = areaConfig.Orientation;

            // 軸のサイズを初期化する
            int scaleWidth = 0;
            // Both sizes stay 0 unless the orientation is Horizontal or Vertical.
            int timeWidth = 0;
            switch (this.trendGraph1.Orientation)
            {
                case Orientation.Horizontal:
                    scaleWidth = TrendViewForm.HorizontalScaleWidth;
                    timeWidth = TrendViewForm.HorizontalTimeHeight;
                    break;
                case Orientation.Vertical:
                    scaleWidth = TrendViewForm.VerticalScaleHeight;
                    timeWidth = TrendViewForm.VerticalTimeWidth;
                    break;
            }
            foreach (AxisScale axisScale in this.trendGraph1.AxisScales)
            {
                axisScale.Width = scaleWidth;
            }
            this.trendGraph1.AxisTime.Width = timeWidth;
            // Repositions the time axis once the axis sizes are set, before the compare span is
            // computed.
            this.ScrollTrend();

            // Turns the comparison (earlier-period) overlay on or off. For month units, its span
            // depends on _lastAppendRecord at the moment this runs.
            this.trendGraph1.Series.ShowPreterite = areaConfig.ShowCompare;
            this.trendGraph1.Series.PreteriteSpan = this.GetCompareSpan(areaConfig);

            // ルール表示を初期化する
            this.trendGraph1.Rule.ScaleInterval = areaConfig.RuleInterval;
            // The same rule interval is used for both the scale grid and the time grid.
            this.trendGraph1.Rule.TimeInterval = areaConfig.RuleInterval;
            // The grid follows the axis chosen by AxisScaleIndex. A left click on an axis in
            // TrendGraph1_MouseClick changes this selection too.
            this.trendGraph1.Rule.AxisScaleName = this.trendGraph1.AxisScales[areaConfig.AxisScaleIndex].Name;

            this.trendGraph1.PlotArea.BackColor = areaConfig.BackColor;

            this.trendGraph1.Rule.MajorScaleColor = areaConfig.RuleColor;
            this.trendGraph1.Rule.MinorScaleColor = areaConfig.RuleColor;
            this.trendGraph1.Rule.MajorTimeColor = areaConfig.RuleColor;
            this.trendGraph1.Rule.MinorTimeColor = areaConfig.RuleColor;
            this.trendGraph1.AxisTime.BackColor = areaConfig.BackColor;
            this.trendGraph1.AxisTime.ForeColor = areaConfig.AxisTimeForeColor;
            this.trendGraph1.AxisTime.Font = areaConfig.Font;
        }

        /// <summary>
        /// 凡例表示設定を適用します。
        /// </summary>
        private void ApplyLegendConfig()
        {
            this.ApplyLegendConfig(_groupRecord.TrendConfig.Legend);
        }

        /// <summary>
        /// 凡例表示設定を適用します。
        /// </summary>
        private void ApplyLegendConfig(TrendLegendConfig legendConfig)
        {
            // 凡例表示を初期化する
            this.trendLegends1.ShowNumber = legendConfig.ShowDataNumber;
            // Each Show flag copies straight from the legend config. After colors and font,
            // LayoutSupporter.SetPosition arranges the graph and legend inside splitContainer1
            // according to legendConfig.Direction.
            this.trendLegends1.ShowLegendLine = legendConfig.ShowLegendLine;
            this.trendLegends1.ShowName = legendConfig.ShowDataName;
            this.trendLegends1.ShowData = legendConfig.ShowData;
            this.trendLegends1.ShowUnit = legendConfig.ShowUnit;
            this.trendLegends1.ShowScale = legendConfig.ShowAxisScaleIndex;
            this.trendLegends1.ShowAlarm = legendConfig.ShowAlarmStatus;

            this.trendLegends1.LegendBackColor = legendConfig.BackColor;
            this.trendLegends1.ForeColor = legendConfig.ForeColor;
            this.trendLegends1.Font = legendConfig.Font;

            // 表示位置を設定します。
            LayoutSupporter.SetPosition(
                this.splitContainer1, this.trendGraph1, this.trendLegends1,
                legendConfig.Direction);
        }

        /// <summary>
        /// 比較データの期間を取得します。
        /// </summary>
        private TimeSpan GetCompareSpan(TrendAreaConfig areaConfig)
        {
            return this.GetCompareSpan(areaConfig.CompareSpan, areaConfig.CompareSpanUnit);
        }

        /// <summary>
        /// 比較データの期間を取得します。
        /// </summary>
        private TimeSpan GetCompareSpan(int compareSpan, CompareSpanUnitType unit)
        {
            // Hour and Date units are fixed lengths. Month counts back compareSpan calendar months
            // from a reference day, so the result depends on month lengths. Anything else throws
            // InvalidEnumArgumentException.
            switch (unit)
            {
                case CompareSpanUnitType.Hour:
                    return TimeSpan.FromHours(compareSpan);

                case CompareSpanUnitType.Date:
                    return TimeSpan.FromDays(compareSpan);

                case CompareSpanUnitType.Month:
                    var todayDate = DateTime.Today;
                    if (_lastAppendRecord != null)
                    {
                        // The reference is the date of the last plotted record (midnight of that
                        // day) instead of today, so the span matches the data being shown.
                        todayDate = _lastAppendRecord.Time.Date;
                    }

                    // AddMonths clamps to the last valid day of the earlier month. From the 31st
                    // of a month, one month back to a 30-day month lands on the 30th, giving 31
                    // days.
                    var compareDate = todayDate.AddMonths(-compareSpan);
                    return (todayDate - compareDate);

                default:
                    throw new InvalidEnumArgumentException("unit", (int)unit, typeof(CompareSpanUnitType));
            }
        }
        #region プロット生成
        private PlotData CreatePlotData(TrendStorageRecord record, TrendStorageEntry entry)
        {
            // Both branches copy the record time, the value and the four alarm flags. The status
            // is passed to PlotData only when it is not Normal.
            if (entry.Status == DataStatus.Normal)
            {
                return new PlotData(
                    record.Time, entry.Data,
                    entry.Alarm.HasFlag(TrendStorageAlarm.Alarm1), entry.Alarm.HasFlag(TrendStorageAlarm.Alarm2),
                    entry.Alarm.HasFlag(TrendStorageAlarm.Alarm3), entry.Alarm.HasFlag(TrendStorageAlarm.Alarm4));
            }

            return new PlotData(
                record.Time, entry.Data,
                entry.Alarm.HasFlag(TrendStorageAlarm.Alarm1), entry.Alarm.HasFlag(TrendStorageAlarm.Alarm2),
                entry.Alarm.HasFlag(TrendStorageAlarm.Alarm3), entry.Alarm.HasFlag(TrendStorageAlarm.Alarm4),
                entry.Status);
        }
        #endregion
        #region トレンド操作
        /// <summary>
        /// データを追加します。
        /// </summary>
        private void AppendData(IEnumerable<TrendStorageRecord> records)
        {
            // Each record updates _lastAppendRecord in turn, so afterwards it holds the last
            // element. An empty sequence leaves the graph and _lastAppendRecord unchanged.
            foreach (TrendStorageRecord record in records)
            {
                this.AppendData(record);
            }
        }

        /// <summary>
        /// データを追加します。
        /// </summary>
        private void AppendData(TrendStorageRecord record)
        {
            foreach (Series series in this.trendGraph1.Series)
            {
                // Finds the data number through EntryDatas at the series' index, which matches
                // only because InitializeTrendGraph adds series in EntryDatas order.
                int dataNumber = _groupRecord.EntryDatas[series.Index].DataNumber;
                // A record with no entry for this data number adds no point to this series.
                TrendStorageEntry entry
                    = record.Datas.FirstOrDefault(r => r.DataNumber == dataNumber);
                if (entry != null)
                {
                    PlotData plotData = this.CreatePlotData(record, entry);
                    if(plotData != null) series.PlotData.Add(plotData);
                }
            }

            foreach (Series series in this.trendGraph1.Series)
            {
                // Oldest points are removed from the front until SampleCount remain. For example,
                // with SampleCount 600 and 601 points, one point is dropped.
                while (series.PlotData.Count > _groupRecord.TorendConfig.SampleCount)
                {
                    series.PlotData.RemoveAt(0);
                }
            }

            // Set even when the record matched no series, so ScrollTrend still advances to its
            // time.
            _lastAppendRecord = record;
        }

        /// <summary>
        /// 直近のデータを表示します。
        /// </summary>
        private void ScrollTrend()
        {
            // Does nothing until at least one record has been appended.
            if (_lastAppendRecord != null)
            {
                this.ScrollTrend(_lastAppendRecord.Time);
            }
        }

        /// <summary>
        /// 最終更新日時からトレンド表示を行います。
        /// </summary>
        private void ScrollTrend(DateTime lastUpdate)
        {
            // Observe mode ends the window at lastUpdate, with a length equal to the larger of the
            // recording span and the span currently displayed. For example, a 10-minute recording
            // span and a 15-minute display start the axis 15 minutes before lastUpdate. TimeSpan
            // mode instead snaps the right edge to the next multiple of the scroll span, counted
            // from the storage BaseTime. With a 60-minute span and lastUpdate 25 minutes past a
            // multiple, elapsed is 25 minutes and the edge is lastUpdate plus 35 minutes.
            if (_groupRecord.TrendConfig.Area.ScrollMode == ScrollMode.Observe)
            {
                // サンプル数を現在のサンプル数に設定する。
                this.trendGraph1.AxisTime.DataCount = _groupRecord.TorendConfig.SampleCount;

                // データが最大数より少ないとき、記録期間から表示期間を取得する。
                                    // 記録期間
                TimeSpan recordSpan = _groupRecord.TorendConfig.GetRecordingSpan();

                                    // 表示期間
                TimeSpan displaySpan = this.trendGraph1.AxisTime.GetDisplayEnd() - this.trendGraph1.AxisTime.StartTime;

                                    // 記録期間と表示期間のうち、大きい期間
                TimeSpan displaySpan2 = (recordSpan >= displaySpan) ? recordSpan : displaySpan;

                // 表示時間を設定する。
                this.trendGraph1.AxisTime.StartTime = lastUpdate - displaySpan2;
            }
            else if (_groupRecord.TrendConfig.Area.ScrollMode == ScrollMode.TimeSpan)
            {
                // 表示期間を取得する
                TimeSpan displaySpan = this.GetScrollSpan(_groupRecord.TrendConfig.Area);

                // ベース時刻からデータ記録日時までを取得する
                TimeSpan durationTime = lastUpdate - _storageManager.BaseTime;

                // スクロールタイミングまでの秒数を求める
                TimeSpan elapsed = TimeSpan.FromSeconds(
                    durationTime.TotalSeconds % displaySpan.TotalSeconds);

                // スクロールタイミングになる時間からトレンド線の表示期間を引いて
                // グラフ領域外に表示したいタイムスタンプを取得する
                DateTime startTime =
                    lastUpdate
                    + displaySpan - elapsed
                    - _groupRecord.TorendConfig.GetRecordingSpan();

                // グラフ領域右端の日時から表示したい開始日時までの表示サンプル数
                int displaySampleCount = _groupRecord.TorendConfig.SampleCount;

                // データの保存期間はグラフタイムスパンの記録時間間隔で
                // 割り切れない時間になります。
                // グラフ領域の右端に過去のデータが表示されることを防ぐために
                // 極力正確な記録時間を取得します。
                {
                    // グラフ領域右端の過去時刻
                    DateTime storageEndTime =
                        startTime
                        + _groupRecord.TorendConfig.GetRecordingSpan();

                    // 記録しているべき時刻
                    // (表示期間だけ記録時間から減算させます)
                    DateTime calculatedStartTime =
                        storageEndTime - displaySpan;

                    // 記録している時刻より記録しているべき記録時刻が大きいとき、
                    // グラフのスクロールバーが見切れないように調整する
                    if (startTime > calculatedStartTime)
                    {
                        // The condition reduces to "display span longer than recording span",
                        // because calculatedStartTime equals startTime plus recording span minus
                        // display span. For example, take a 60-minute display and a 30-minute
                        // recording span with the edge at lastUpdate plus 35 minutes. Start would
                        // be lastUpdate plus 5 minutes, so it is pulled back to lastUpdate minus
                        // 25 minutes, and the axis then covers the full display span.
                        startTime = calculatedStartTime;

                        // Sample count becomes the display span divided by the sampling interval,
                        // by integer tick division. For example, 60 minutes at 1 s gives 3600.
                        displaySampleCount = (int)(displaySpan.Ticks
                            / this.trendGraph1.AxisTime.DataInterval.Ticks);
                    }
                }

                // 次に表示したいサンプル数をセットする
                this.trendGraph1.AxisTime.DataCount = displaySampleCount;

                // 次に表示したい開始時刻をを設定する
                this.trendGraph1.AxisTime.StartTime = startTime;
            }

            // EndTime is set only for the Scroll axis type. Both places in this form that assign
            // the type use ScrollAndSampling.
            if (this.trendGraph1.AxisTime.AxisType == AxisTimeType.Scroll)
            {
                this.trendGraph1.AxisTime.EndTime
                    = this.trendGraph1.AxisTime.StartTime
                    + _groupRecord.TorendConfig.GetRecordingSpan();
            }
        }

        /// <summary>
        /// 表示期間を取得します。
        /// </summary>
        private TimeSpan GetScrollSpan(TrendAreaConfig areaConfig)
        {
            return this.GetScrollSpan(areaConfig.ScrollSpan, areaConfig.ScrollSpanUnit);
        }

        /// <summary>
        /// 表示期間を取得します。
        /// </summary>
        private TimeSpan GetScrollSpan(int scrollSPan, ScrollSpanUnitType unit)
        {
            // Only Minute and Hour are accepted. Any other unit throws
            // InvalidEnumArgumentException, which propagates out of ScrollTrend.
            switch (unit)
            {
                case ScrollSpanUnitType.Minute:
                    return TimeSpan.FromMinutes(scrollSPan);
                case ScrollSpanUnitType.Hour:
                    return TimeSpan.FromHours(scrollSPan);
                default:
                    throw new InvalidEnumArgumentException("unit", (int)unit, typeof(ScrollSpanUnitType));
            }
        }
        #endregion
        /// <summary>
        /// 最新データに表示位置を合わせます。
        /// </summary>
        public void ScrollToLastData()
        {
            // Leaves positioning to the graph control itself. Unlike ScrollTrend, it does not
            // recompute StartTime or DataCount here.
            this.trendGraph1.ScrollToEnd();
        }

        #region プロテクト
        /// <summary>
        /// OnShownメソッドをオーバーライドします。
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Runs once the form is first displayed, so the view opens on the newest data.
            this.ScrollToLastData();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The storage manager and memory worker come from DataStorageThreadManager.Instance,
            // not from this form. Unsubscribing here stops their events from reaching this form
            // once it is closed.
            base.OnFormClosed(e);

            // イベントを削除する
            _storageManager.DataAdded -= this.StorageManager_DataAdded;
            _memoryWorker.StatusChanged -= this.MemoryWorker_StatusChanged;

            this.trendGraph1.AxisTime.BegineDragTimeSpan -= this.TrendGraph1_AxisTimeBegineDrag;
            this.trendGraph1.AxisTime.EndDragTimeSpan -= this.TrendGraph1_AxisTimeEndDrag;
        }
        #endregion
        #region プライベートメソッド
        private void ShowTrendAxisDialog()
        {
            // The dialog edits _groupRecord. Only on OK is the configuration written and the axis
            // settings reapplied; Cancel applies nothing here.
            using (TrendAxisScaleConfigDialog configDialog
                = new TrendAxisScaleConfigDialog(_groupRecord))
            {
                DialogResult dialogResult = configDialog.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    _groupRecord.WriteTrendConfig();

                    this.ApplyAxisScaleConfig();
                    this.trendGraph1.ScrollToEnd();
                }
            }
        }

        /// <summary>
        /// Same flow as the axis dialog, but for the plot area. ApplyAreaConfig repositions the
        /// axis before the view scrolls to the end.
        /// </summary>
        private void ShowAreaConfigDialog()
        {
            using (TrendAreaConfigDialog configDialog = new TrendAreaConfigDialog(_groupRecord))
            {
                DialogResult dialogResult = configDialog.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    _groupRecord.WriteTrendConfig();

                    this.ApplyAreaConfig();
                    this.ScrollToLastData();
                }
            }
        }

        /// <summary>
        /// Used by legend double-click. It saves and reapplies only the legend settings on OK.
        /// </summary>
        private void ShowLegendConfigDialog()
        {
            using (TrendLegendConfigDialog configDialog = new TrendLegendConfigDialog(_groupRecord))
            {
                DialogResult dialogResult = configDialog.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    _groupRecord.WriteTrendConfig();

                    this.ApplyLegendConfig();
                    this.ScrollToLastData();
                }
            }
        }
        #endregion
        #region イベントハンドラ
        private void PauseToolButton_Click(object sender, EventArgs e)
        {
            // Pausing only flips the buttons. DataAdded then starts filling _storageRecordBuffer
            // instead of the graph.
            this.PauseUpdate();
        }

        private void RunToolButton_Click(object sender, EventArgs e)
        {
            // Flushes any buffered records before asking the graph to show its end.
            this.StartUpdate();

            this.trendGraph1.ScrollToEnd();
        }

        private void StopMemoryToolButton_Click(object sender, EventArgs e)
        {
            // The start and stop buttons are not changed here. They follow the worker's
            // StatusChanged event instead.
            _memoryWorker.Stop(this);
        }

        private void TrendGraph1_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click whose first hit has Elements None is handled, and that hit object
            // is treated as an AxisScale.
            if (e.Button == MouseButtons.Left)
            {
                HitInfo hitInfo =
                    this.trendGraph1.HitTest(e.Location).FirstOrDefault();
                if (hitInfo != null && hitInfo.Elements == HitInfo.HitElements.None)
                {
                    // 目盛りがクリックされたとき
                    // クリックされた目盛りを取得する
                    int axisIndex = this.trendGraph1.AxisScales.IndexOf((AxisScale)hitInfo.Object);

                    // 目盛りの情報を変更する
                    TrendAreaConfig areaConfig = _groupRecord.TrendConfig.Area;
                    // Changes the in-memory area configuration and the grid axis without
                    // WriteTrendConfig, so this choice is saved only if a later dialog writes the
                    // configuration.
                    areaConfig.AxisScaleIndex = axisIndex;

                    // 目盛り名を設定する
                    this.trendGraph1.Rule.AxisScaleName
                        = this.trendGraph1.AxisScales[areaConfig.AxisScaleIndex].Name;

                    // 再描画する
                    this.ScrollToLastData();
                }
            }
        }

        private void TrendGraph1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                HitInfo hitInfo =
                    this.trendGraph1.HitTest(e.Location).FirstOrDefault();
                if (hitInfo != null)
                {
                    switch (hitInfo.Elements)
                    {
                        // A left double-click on an axis opens the axis configuration dialog for
                        // the whole group.
                        case HitInfo.HitElements.None:
                            {
                                // クリックされた目盛りを取得する
                                AxisScale axisScale = (AxisScale)hitInfo.Object;
                                int axisIndex = this.trendGraph1.AxisScales.IndexOf(axisScale);

                                // 目盛りの表示設定ダイアログを表示する
                                this.ShowTrendAxisDialog();

                                break;
                            }
                    }
                }
            }
        }

        private void TrendLegends1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the legend opens the legend configuration dialog.
            this.ShowLegendConfigDialog();
        }

        private void StartMemoryToolButton_Click(object sender, EventArgs e)
        {
            // The memory worker receives this form and the group record. Button state updates
            // arrive later through StatusChanged.
            _memoryWorker.Start(this, _groupRecord);
        }

        private void SeriesConfigToolButton_Click(object sender, EventArgs e)
        {
            // Unlike the other dialogs, this one is loaded explicitly with DisplayConfig before it
            // is shown. On OK, ApplyConfig copies its edits back into _groupRecord before the
            // configuration is written and applied.
            using (TrendSeriesConfigDialog configDialog = new TrendSeriesConfigDialog(_groupRecord))
            {
                // ダイアログを表示用に初期化する
                configDialog.DisplayConfig();

                DialogResult dialogResult = configDialog.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    configDialog.ApplyConfig();

                    // 設定を記録する
                    _groupRecord.WriteTrendConfig();

                    this.ApplySeriesConfig();
                    this.ScrollToLastData();
                }
            }
        }

        private void AreaConfigToolButton_Click(object sender, EventArgs e)
        {
            // Opens the plot area configuration dialog.
            this.ShowAreaConfigDialog();
        }

        private void LegendConfigToolButton_Click(object sender, EventArgs e)
        {
            // Same steps as ShowLegendConfigDialog: on OK it writes the configuration, then
            // reapplies the legend settings.
            using (TrendLegendConfigDialog configDialog = new TrendLegendConfigDialog(_groupRecord))
            {
                DialogResult dialogResult = configDialog.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    _groupRecord.WriteTrendConfig();

                    this.ApplyLegendConfig();
                    this.ScrollToLastData();
                }
            }
        }

        private void AxisConfigToolButton_Click(object sender, EventArgs e)
        {
            // Opens the axis configuration dialog.
            this.ShowTrendAxisDialog();
        }

        private void PrintToolButton_Click(object sender, EventArgs e)
        {
            // Starts a hard-copy print of the view.
            this.Print();
        }
        #endregion
        #region トレンドストレージイベント
        private void StorageManager_DataAdded(object sender, TrendStorageUpdateEventArgs e)
        {
            // イベントを発生したタイミングで、ビューオブジェクトが存在しないかもしれないので
            // その時には何もしない
            lock (_syncObject)
            {
                // The handler may run on the storage thread. Invoke is synchronous, so _syncObject
                // stays held until the UI delegate finishes. Any exception, including one from
                // Invoke on a form being torn down, ends the handler without further action.
                try
                {
                    if (!this.IsDisposed && !this.Disposing)
                    {
                        MethodInvoker method = delegate
                        {
                            // While running, each record is plotted at once and the axis follows
                            // it. While paused, it is buffered instead.
                            if (this.IsUpdating)
                            {
                                // 更新中ならデータを追加し、再描画する
                                this.AppendData(e.Record);
                                this.ScrollTrend();
                            }
                            else
                            {
                                // 更新中でないなら
                                // 更新再開に備えてデータを追加しておく
                                _storageRecordBuffer.Add(e.Record);
                                // Keeps at most SampleCount buffered records. For example, with
                                // 600, the 601st arrival drops the oldest, matching what the
                                // series would have kept.
                                while (_storageRecordBuffer.Count > _groupRecord.TorendConfig.SampleCount)
                                {
                                    _storageRecordBuffer.RemoveAt(0);
                                }
                            }

                            // ライセンスから許可されたカウンタを超えたとき、表示を終了する
                            _updateCounter++;
                            // Without a TrendSamples limit the view never closes here. With a
                            // limit of 1000, the 1000th handled record logs a capacity exit to the
                            // summary, closes the form and shows a message.
                            short? maxCount = LicenseUtil.Info.Recorder.TrendSamples;
                            if (maxCount.HasValue && maxCount.Value <= _updateCounter)
                            {
                                string detailMessage = string.Format(
                                    Definition.AccrualMessageFormat,
                                    Properties.Resources.TrendViewForm_SummaryMessage_CloseOfLicense);

                                SummaryManager.Instance.AddRecord(
                                    EventType.Exit, Classification.Capacity,
                                    _groupRecord.GroupName, detailMessage);

                                // ビューオブジェクトも合わせてインスタンスが解放されるので
                                // ここでは操作を止める
                                string caption = this.Text;
                                this.Close();

                                MessageBox.Show(
                                    Properties.Resources.TrendViewForm_Message_CloseOfLicense,
                                    caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        };

                        // Invokes the delegate through Invoke when called from another thread, or
                        // directly when already on the UI thread.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(method);
                        }
                        else
                        {
                            method();
                        }
                    }
                }
                catch
                {
                }
            }
        }
        #endregion
        #region メモリ保存イベント
        private void MemoryWorker_StatusChanged(object sender, DataMemoryStatusChangedEventArgs e)
        {
            // イベントを発生したタイミングで、ビューオブジェクトが存在しないかもしれないので
            // その時には何もしない
            lock (_syncObject)
            {
                try
                {
                    if (!this.IsDisposed && !this.Disposing)
                    {
                        MethodInvoker method = delegate
                        {
                            // Runs on the UI thread through the same Invoke pattern as DataAdded,
                            // so the button changes always touch controls on their own thread.
                            this.UpdateMemoryButtonManage(e.NewStatus);
                        };

                        if (this.InvokeRequired)
                        {
                            this.Invoke(method);
                        }
                        else
                        {
                            method();
                        }
                    }
                }
                catch
                {
                }
            }
        }
        #endregion
        #region コントロールイベント
        private void trendGraph1_SizeChanged(object sender, EventArgs e)
        {
            // Recomputes the axis position after a resize. It does nothing until a record has been
            // appended.
            this.ScrollTrend();
        }

        private void TrendGraph1_AxisTimeBegineDrag(object sender, EventArgs e)
        {
            // Pausing through PerformClick routes through PauseToolButton_Click, so new records
            // are buffered while the user drags.
            this.pauseToolButton.PerformClick();
        }

        private void TrendGraph1_AxisTimeEndDrag(object sender, ResultEventArgs e)
        {
            // Recomputes the major tick interval from the span displayed after the drag, using
            // GetMajorInterval's thresholds.
            this.trendGraph1.AxisTime.MajorInterval = this.GetMajorInterval(
                this.trendGraph1.AxisTime.Display);
        }
        #endregion
    }
}
