/*
 * Shows the values under the two cursors of a linked TrendGraph as two column series, one series
 * per cursor. Assigning TrendGraph detaches the handlers from the previous graph and attaches
 * handlers for series and cursor events on the new one. Those handlers call UpdatePointData, which
 * clears and rebuilds both series; the AutoUpdate mode decides which events trigger that rebuild.
 * Initialize runs when the control is first created outside design mode and builds the two series
 * named by the cursor constants. UpdatePointData looks those series up by name, so it expects
 * Initialize to have run first.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Windows.Forms.DataVisualization.Charting;
using NorroRio.ProjectARC.Controls.TrendGraph;

namespace NorroRio.ProjectARC.Analyzer.Controls
{
    /// <summary>
    /// バーグラフ表示
    /// TrendGraph.ChartUserControlのカーソル描画データをグラフ化する際に
    /// Legendなどに色をつけてしまうため独自に実装しています
    /// </summary>
    public class BarGraph : Chart
    {
        /// <summary>
        /// カーソルAのシリーズ名
        /// </summary>
        public const string CursorASeriesName = "CursorA";
        /// <summary>
        /// カーソルBのシリーズ名
        /// </summary>
        public const string CursorBSeriesName = "CursorB";

        /// <summary>
        /// Created only by InitializeComponent, and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BarGraph()
        {
            InitializeComponent();
        }

        /// <summary>
        /// リソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true, meaning the call came from
            // Dispose. The base cleanup runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion


        /// <summary>
        /// 対応付ける<see cref="TrendGraph"/>
        /// </summary>
        private TrendGraph _trendGraph;
        /// <summary>
        /// カーソル表示のチャート
        /// </summary>
        private ChartArea ChartArea
        {
            // Indexes the first chart area, so at least one chart area must already exist when
            // Initialize reads AxisX.
            get { return ChartAreas[0]; }
        }

        /// <summary>
        /// 紐づける<see cref="TrendGraph"/>の取得および設定を行います。
        /// </summary>
        public TrendGraph TrendGraph
        {
            get
            {
                return _trendGraph;
            }

            set
            {
                // Comparing by reference means assigning the same instance again does nothing. It
                // neither subscribes twice nor raises TrendGraphChanged.
                if (!ReferenceEquals(_trendGraph, value))
                {
                    if (_trendGraph != null)
                    {
                        // Detaching first stops the old graph from driving refreshes. It also
                        // stops the old graph's event lists from keeping this control reachable.
                        RemoveTrendGraphEventHandler(_trendGraph);
                    }

                    _trendGraph = value;

                    if (_trendGraph != null)
                    {
                        InitializeTrendGraphEventHandler(_trendGraph);
                    }

                    // Raised after the handlers are attached, and also when the value becomes
                    // null. With null, UpdatePointData returns early and the existing points are
                    // left as they are.
                    OnTrendGraphChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Follows the designer ShouldSerialize pattern: the property is written only when a graph
        /// is linked.
        /// </summary>
        protected internal virtual bool ShouldSerializeTrendGraph()
        {
            return (TrendGraph != null);
        }

        /// <summary>
        /// Goes through the setter, so the handlers are detached and TrendGraphChanged is raised.
        /// </summary>
        protected internal virtual void ResetTrendGraph()
        {
            TrendGraph = null;
        }

        /// <summary>
        /// 紐づける<see cref="TrendGraph"/>が変更されたときに発生します。
        /// </summary>
        public event EventHandler TrendGraphChanged;
        /// <summary>
        /// <see cref="TrendGraph"/>プロパティが変更されたときに呼び出されます。
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTrendGraphChanged(EventArgs e)
        {
            if (TrendGraphChanged != null)
            {
                TrendGraphChanged(this, e);
            }

            // Only Always rebuilds at once here. Under the default UserFinished mode, the chart
            // waits for a cursor move, show or hide, or for the control to become visible.
            if (this.AutoUpdate == UpdateMode.Always)
            {
                UpdatePointData();
            }
        }

        /// <summary>
        /// <see cref="TrendGraph"/>のイベントハンドラを紐づける
        /// </summary>
        /// <param name="trendGraph"></param>
        private void InitializeTrendGraphEventHandler(TrendGraph trendGraph)
        {
            // Series collection and property changes refresh the chart regardless of AutoUpdate.
            // Both cursors share the same four handlers, and the handlers ignore the sender, so an
            // event from either cursor rebuilds both series.
            trendGraph.Series.CollectionChanged += new NotifyCollectionChangedEventHandler(TrendGraph_SeriesChanged);
            trendGraph.Series.PropertyChanged += new EventHandler<PropertyChangedEventArgs>(Series_PropertyChanged);
            //CursorA
            trendGraph.Cursors.CursorA.TimeChanged += new EventHandler(TrendGraph_CursorTimeChanged);
            trendGraph.Cursors.CursorA.Moved += new EventHandler(TrendGraph_CursorMoved);
            trendGraph.Cursors.CursorA.Shown += new EventHandler(TrendGraph_CursorShown);
            trendGraph.Cursors.CursorA.Hidden += new EventHandler(TrendGraph_CursorHidden);

            //CursorB
            trendGraph.Cursors.CursorB.TimeChanged += new EventHandler(TrendGraph_CursorTimeChanged);
            trendGraph.Cursors.CursorB.Moved += new EventHandler(TrendGraph_CursorMoved);
            trendGraph.Cursors.CursorB.Shown += new EventHandler(TrendGraph_CursorShown);
            trendGraph.Cursors.CursorB.Hidden += new EventHandler(TrendGraph_CursorHidden);
        }
        
        /// <summary>
        /// <see cref="TrendGraph"/>のイベントハンドラを外す
        /// </summary>
        /// <param name="trendGraph"></param>
        private void RemoveTrendGraphEventHandler(TrendGraph trendGraph)
        {
            // Delegates compare equal by target and method, so these new delegates remove the ones
            // added in InitializeTrendGraphEventHandler.
            trendGraph.Series.CollectionChanged -= new NotifyCollectionChangedEventHandler(TrendGraph_SeriesChanged);
            trendGraph.Series.PropertyChanged -= new EventHandler<PropertyChangedEventArgs>(Series_PropertyChanged);
            //CursorA
            trendGraph.Cursors.CursorA.TimeChanged -= new EventHandler(TrendGraph_CursorTimeChanged);
            trendGraph.Cursors.CursorA.Moved -= new EventHandler(TrendGraph_CursorMoved);
            trendGraph.Cursors.CursorA.Shown -= new EventHandler(TrendGraph_CursorShown);
            trendGraph.Cursors.CursorA.Hidden -= new EventHandler(TrendGraph_CursorHidden);

            //CursorB
            trendGraph.Cursors.CursorB.TimeChanged -= new EventHandler(TrendGraph_CursorTimeChanged);
            trendGraph.Cursors.CursorB.Moved -= new EventHandler(TrendGraph_CursorMoved);
            trendGraph.Cursors.CursorB.Shown -= new EventHandler(TrendGraph_CursorShown);
            trendGraph.Cursors.CursorB.Hidden -= new EventHandler(TrendGraph_CursorHidden);
        }

        /// <summary>
        /// 初期値
        /// </summary>
        private const UpdateMode DefaultAutoUpdate = UpdateMode.UserFinished;

        /// <summary>
        /// <see cref="AutoUpdate"/>プロパティの値
        /// </summary>
        private UpdateMode _autoUpdate = DefaultAutoUpdate;

        /// <summary>
        /// 値の変更に連動して指標値の自動更新を行うかの取得および設定を行います。
        /// </summary>
        [System.ComponentModel.DefaultValue(DefaultAutoUpdate)]
        public UpdateMode AutoUpdate
        {
            get
            {
                return _autoUpdate;
            }

            set
            {
                // Rejects integers cast to UpdateMode that match no defined member.
                if (!Enum.IsDefined(value.GetType(), value))
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, value.GetType());
                }

                // Setting the current value again raises no event and triggers no refresh.
                if (_autoUpdate != value)
                {
                    _autoUpdate = value;

                    OnAutoUpdateChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 値の変更に連動して指標値を自動更新する設定が変更されたときに発生します。
        /// </summary>
        public event EventHandler AutoUpdateChanged;

        /// <summary>
        /// プロパティが変更されたときに呼び出されます。
        /// </summary>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        protected virtual void OnAutoUpdateChanged(EventArgs e)
        {
            if (AutoUpdateChanged != null)
            {
                AutoUpdateChanged(this, e);
            }

            // Switching into Always rebuilds immediately, so the chart catches up with changes
            // that the previous mode skipped.
            if (this.AutoUpdate == UpdateMode.Always)
            {
                UpdatePointData();
            }
        }

        /// <summary>
        /// <see cref="TrendGraph"/>を元に<see cref="DataPoint"/>を新規作成する
        /// </summary>
        public void UpdatePointData()
        {
            // Without a linked graph, nothing is cleared and the current points stay.
            if (TrendGraph == null)
            {
                return;
            }

            // Pairs each cursor with its series by name. Series A is drawn plain and series B
            // hatched.
            var seriesList = new[] { 
                new { Cursor = TrendGraph.Cursors.CursorA, Series = this.Series[CursorASeriesName] },
                new { Cursor = TrendGraph.Cursors.CursorB, Series = this.Series[CursorBSeriesName] }
            };
            // Each series is cleared before it is refilled, so a cursor whose Time is null ends up
            // with no bars at all.
            foreach (var series in seriesList)
            {
                //Series単位にデータをクリアする
                series.Series.Points.Clear();

                //測定時間が指定されていない場合は表示しない
                if (series.Cursor.Time.HasValue)
                {
                    // The plot data is keyed by trend series. Only keys that are visible and have
                    // non-null data become a point.
                    var plotData = series.Cursor.GetPlotData();
                    foreach (var key in plotData.Keys)
                    {
                        //Series(data)が非表示なら描画しない
                        if (key.Visible)
                        {
                            // The point is created against its series but is added only if the
                            // data is not null.
                            var dp = new DataPoint(series.Series);
                            var data = plotData[key];

                            if (data != null)
                            {
                                //色
                                dp.Color = key.Color;
                                // The X value is the legend text, which gives each bar its
                                // category label. The Y value is the sampled data value.
                                dp.SetValueXY(key.Legend.Text, new object[] { data.Data });

                                //データ値は文字で表示
                                dp.LabelFormat = key.Legend.Format.GetFormat();

                                //DataPointを追加
                                series.Series.Points.Add(dp);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// データの表示モード（バー、線、面など）を切り替えます。
        /// </summary>
        /// <param name="chartType"></param>
        public void SetChartType(SeriesChartType chartType)
        {
            // Applies to every series, including both cursor series. Initialize sets them back to
            // Column when it runs.
            foreach (System.Windows.Forms.DataVisualization.Charting.Series series in this.Series)
            {
                series.ChartType = chartType;
            }
        }

        /// <summary>
        /// コントロールを初期化します。
        /// </summary>
        private void Initialize()
        {
            // Removes any legends and series added in the designer, so exactly the two cursor
            // series exist afterwards.
            this.Legends.Clear();
            this.Series.Clear();

            // An interval of 1 steps the X axis once per category, so each bar keeps its own
            // label.
            ChartArea.AxisX.Interval = 1;

            var seriesList = new[] { 
                new { Name = CursorASeriesName, HatchStyle = ChartHatchStyle.None },
                new { Name = CursorBSeriesName, HatchStyle = ChartHatchStyle.BackwardDiagonal }
            };

            foreach (var series in seriesList)
            {
                var s = this.Series.Add(series.Name);
                s.BorderColor = System.Drawing.Color.Black;
                s.BorderWidth = 1;
                s.ChartType = SeriesChartType.Column;
                s.IsValueShownAsLabel = true;
                s.BackHatchStyle = series.HatchStyle;
            }
        }


        /// <summary>
        /// 系列が変更されたときは指標値を更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrendGraph_SeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs for every collection change, whatever the AutoUpdate mode.
            UpdatePointData();
        }

        /// <summary>
        /// Any property change on the trend series, such as visibility or color, rebuilds the chart
        /// regardless of AutoUpdate.
        /// </summary>
        private void Series_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdatePointData();
        }

        /// <summary>
        /// カーソルの時刻が変更されたときは指標値を更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrendGraph_CursorTimeChanged(object sender, EventArgs e)
        {
            // A time change refreshes only in Always mode. A move, show or hide also refreshes
            // under UserFinished.
            if (this.AutoUpdate == UpdateMode.Always)
            {
                UpdatePointData();
            }
        }

        /// <summary>
        /// カーソルが移動されたときは指標値を更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrendGraph_CursorMoved(object sender, EventArgs e)
        {
            // Any mode other than UserFinished or Always ignores cursor moves.
            if (this.AutoUpdate == UpdateMode.UserFinished || this.AutoUpdate == UpdateMode.Always)
            {
                UpdatePointData();
            }
        }

        /// <summary>
        /// カーソルの表示状態が変更になったとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrendGraph_CursorShown(object sender, EventArgs e)
        {
            // The same mode check is used as for moves.
            if (this.AutoUpdate == UpdateMode.UserFinished || this.AutoUpdate == UpdateMode.Always)
            {
                UpdatePointData();
            }
        }

        private void TrendGraph_CursorHidden(object sender, EventArgs e)
        {
            // Hiding a cursor does not remove its bars by itself. The bars go only because the
            // rebuild clears the series, and then only when the cursor has no time.
            if (this.AutoUpdate == UpdateMode.UserFinished || this.AutoUpdate == UpdateMode.Always)
            {
                UpdatePointData();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Skipped in design mode so the designer keeps the chart as configured. At run time
            // the series are rebuilt on creation.
            if (!this.DesignMode)
            {
                Initialize();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Rebuilds whenever the control becomes visible, whatever AutoUpdate is, so a chart
            // shown again reflects the current cursors.
            if (this.Visible)
            {
                this.UpdatePointData();
            }
        }
    }
}
