/*
 * Shows the records of one analysis in a trend graph and lets the user change, print and save the
 * settings held in the analysis info object. The constructor builds one series per configured data
 * item from the memory records. It then runs each Apply method, and each one copies one part of
 * the stored configuration onto the graph, the legend or the toolbar buttons. Toolbar handlers
 * edit the same configuration objects, directly or through dialogs, and then rerun the matching
 * Apply method. So the configuration objects are the one shared state, and saving writes them out
 * as they stand. Printing swaps the time axis range for each page and restores it afterwards, so
 * the screen view is unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRio.Controls;
using NorroRio.ProjectARC.Analyzer.Controls;
using NorroRio.ProjectARC.Analyzer.Properties;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Memory;
using NorroRio.ProjectARC.WindowsForms;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 解析トレンド画面です。
    /// 解析情報 (<see cref="ZipAnalyzeInfo"/>) の記録データをトレンドグラフに表示し、ツールバーから各設定、一覧表示、
    /// メッセージ入力、日報・月報、印刷、解析ファイルの保存を行います。設定は解析情報に持ち、保存するとファイルに書かれます。
    /// </summary>
    public partial class TrendViewForm : Form
    {
        #region private定数
        /// <summary>
        /// Pixel widths of the axes for each graph orientation. ApplyAreaConfig gives scale axes 80
        /// when horizontal and 55 when vertical, and gives the time axis 55 when horizontal and 90
        /// when vertical.
        /// </summary>
        private const int HorizontalScaleWidth = 80;
        private const int HorizontalTimeHeight = 55;
        private const int VerticalScaleHeight = 55;
        private const int VerticalTimeWidth = 90;

        /// <summary>
        /// 通常表示で表示するサンプル数
        /// </summary>
        private const int DisplaySampleCount = 100;
        #endregion

        #region privateフィールド
        /// <summary>
        /// 解析情報を表します。
        /// </summary>
        private readonly ZipAnalyzeInfo _zipAnalyzeInfo;

        /// <summary>
        /// 期間指定のトレンド印刷の設定を表します。
        /// </summary>
        private readonly PrintInfo _printInfo;

        /// <summary>
        /// 通常表示の表示期間を表します。
        /// </summary>
        private TimeSpan _normalDisplay;

        /// <summary>
        /// 凡例の領域に表示しているコントロール (<see cref="AnalysisData"/>、<see cref="BarGraph"/>) を表します。
        /// </summary>
        private Control _legendControl;

        /// <summary>
        /// 表示中の一覧表示を表します。
        /// </summary>
        private ListViewDialog _listViewDialog;
        #endregion

        #region 初期化
        /// <summary>
        /// 指定された解析情報を表示する画面を初期化します。
        /// </summary>
        public TrendViewForm(ZipAnalyzeInfo zipAnalyzeInfo)
        {
            // Creates the designer controls, including trendGraph, which every later step reads or
            // changes.
            this.InitializeComponent();

            _zipAnalyzeInfo = zipAnalyzeInfo;
            this.listViewToolButton.Text = Resources.ListViewDialog_MemoryDataList;

            // Must run before the other Apply methods, because they loop over trendGraph.Series.
            // Series are added in the order of AnalyzeFileConfig.Datas, and the Apply methods look
            // up Datas with series.Index.
            this.InitializeTrendGraph();
            this.ApplyFileConfig();
            this.ApplySeriesConfig();
            this.ApplyAxisScaleConfig();
            this.ApplyAreaConfig();
            this.ApplyShowConfig();

            // カーソルを置いてから、保存されていた表示モード (カーソルAB間を含む) にする
            ViewMode viewMode = zipAnalyzeInfo.ShowConfig.ViewMode;
            // First pass of ApplyViewMode. The cursors are not placed yet, so a saved CursorAB
            // mode falls back to Normal here and the normal view range is set up for
            // InitializeCursors to use.
            this.ApplyViewMode();
            this.InitializeCursors();
            // Puts the saved mode back, because the first pass may have overwritten it with
            // Normal. The second pass can then honour CursorAB now that cursors A and B have
            // times.
            zipAnalyzeInfo.ShowConfig.ViewMode = viewMode;
            this.ApplyViewMode();
            this.ApplyLegendConfig();

            DateTime first;
            DateTime last;
            // The whole record span becomes the default custom range for period printing.
            this.GetRecordSpan(out first, out last);
            _printInfo = new PrintInfo();
            _printInfo.Title = zipAnalyzeInfo.AnalyzeFileConfig.FileName;
            _printInfo.StartTime = first;
            _printInfo.EndTime = last;
            // One printed page covers the normal display span, rounded up to whole minutes. For
            // example, a 1-second interval gives 100 seconds, which is about 1.67 minutes, so each
            // page covers 2 minutes.
            _printInfo.SpanOfPage = TimeSpan.FromMinutes(Math.Ceiling(_normalDisplay.TotalMinutes));
        }

        /// <summary>
        /// トレンドグラフに記録データの系列を追加します。
        /// </summary>
        private void InitializeTrendGraph()
        {
            MemoryFile memoryFile = _zipAnalyzeInfo.MemoryFileData;

            this.trendGraph.AxisTime.AxisType = AxisTimeType.Scroll;
            this.trendGraph.AxisTime.DataInterval = memoryFile.Interval;
            // The normal view shows DisplaySampleCount samples. For example, a 10-second interval
            // gives 1000 seconds of view.
            _normalDisplay = TimeSpan.FromTicks(memoryFile.Interval.Ticks * DisplaySampleCount);

            // データ系列を追加する
            foreach (DataConfigRecord dataConfig in _zipAnalyzeInfo.AnalyzeFileConfig.Datas)
            {
                // Builds one series per configured data item. Each pass scans every record, so the
                // work grows with data items × records.
                Series series = new Series();
                series.AutoDivide = true;
                series.EqualInterval = memoryFile.Interval;
                foreach (MemoryRecord record in memoryFile.Records)
                {
                    // Matches the record data on FieldsNumber. A record that has no entry for that
                    // number adds no point, so a series can be shorter than Records.
                    MemoryData data = record.Datas.FirstOrDefault(r => r.DataNumber == dataConfig.FieldsNumber);
                    if (data != null)
                    {
                        series.PlotData.Add(CreatePlotData(record.Time, data));
                    }
                }
                this.trendGraph.Series.Add(series);
            }

            // 一括スクロールと表示期間の変更を有効にする
            this.trendGraph.EnabledManual = true;
            // Only scrolling and changing the axis span by hand are allowed. The end of a span
            // drag is handled in TrendGraph_AxisTimeEndDrag.
            this.trendGraph.ManualEnables = ManualEnables.Scroll | ManualEnables.DivideAxis;
            this.trendGraph.AxisTime.EndDragTimeSpan += this.TrendGraph_AxisTimeEndDrag;
            // Moving the list-view cursor on the graph keeps the open list dialog's row in step
            // with it.
            this.trendGraph.Cursors.Cursor.Moved += this.TrendGraph_CursorMoved;
        }

        /// <summary>
        /// 表示期間の 1/4 と 3/4 にあるデータの時刻にカーソルAとカーソルBを置きます。
        /// </summary>
        private void InitializeCursors()
        {
            // Only record times inside the current view are used, so the cursors always land on
            // real samples that are visible.
            TrendGraph.ViewRange view = this.trendGraph.GetView();
            List<DateTime> times = _zipAnalyzeInfo.MemoryFileData.Records
                .Select(r => r.Time)
                .Where(r => r >= view.Start && r <= view.End)
                .ToList();
            // With 10 visible times, cursor A takes index 2 and cursor B takes index 7. With one
            // time both cursors get the same value, and ApplyViewMode then refuses CursorAB. With
            // no times both cursors keep their current values.
            if (times.Count > 0)
            {
                this.trendGraph.Cursors.CursorA.Time = times[times.Count / 4];
                this.trendGraph.Cursors.CursorB.Time = times[times.Count * 3 / 4];
            }
        }
        #endregion

        #region 公開
        /// <summary>
        /// ファイルを開くボタンが押されたときに発生します。
        /// </summary>
        public event EventHandler OpenFile_Click;

        /// <summary>
        /// カーソルAの日時を取得します (非表示のときは null)。
        /// </summary>
        public DateTime? CursorATime
        {
            get { return this.trendGraph.Cursors.CursorA.Time; }
        }

        /// <summary>
        /// カーソルBの日時を取得します (非表示のときは null)。
        /// </summary>
        public DateTime? CursorBTime
        {
            get { return this.trendGraph.Cursors.CursorB.Time; }
        }

        /// <summary>
        /// 表示している期間の開始日時を取得します。
        /// </summary>
        public DateTime? ViewStartTime
        {
            get { return this.trendGraph.GetView().Start; }
        }

        /// <summary>
        /// 表示している期間の終了日時を取得します。
        /// </summary>
        public DateTime? ViewEndTime
        {
            get { return this.trendGraph.GetView().End; }
        }

        /// <summary>
        /// 指定された日時が表示期間の中央に来るようにスクロールし、一覧表示のカーソルをその日時に置きます。
        /// </summary>
        public void ScrollToCenter(DateTime time)
        {
            var view = this.trendGraph.GetView();
            // The view starts half a visible span before the target. For example, with a
            // 100-minute visible span and a target of 10:00, the start is 9:10.
            var start = time - TimeSpan.FromTicks(view.Visible.Ticks / 2);
            // Turns the start offset into a scroll position in Step-sized ticks and clamps it to
            // 0..MaxPosition before the cast. For example, with RangeStart 9:00, a 1-minute step
            // and start 9:10, the position is 10. A target near either end cannot be centred and
            // stops at the edge.
            this.trendGraph.ScrollPosition = (int)Math.Max(0, Math.Min(view.MaxPosition, (start - view.RangeStart).Ticks / view.Step));
            // Also places the list-view cursor, which raises Cursor.Moved and so reaches
            // TrendGraph_CursorMoved.
            this.trendGraph.Cursors.Cursor.Time = time;
        }

        /// <summary>
        /// 一覧表示のカーソル表示を消します。
        /// </summary>
        public void DeleteListViewCursor()
        {
            // A null time hides the list-view cursor.
            this.trendGraph.Cursors.Cursor.Time = null;
        }
        #endregion

        #region 設定の適用
        /// <summary>
        /// 解析ファイル設定 (ファイル名、データ名、単位、表示形式) を画面名と系列に適用します。
        /// </summary>
        private void ApplyFileConfig()
        {
            AnalyzeFileConfig fileConfig = _zipAnalyzeInfo.AnalyzeFileConfig;
            this.Text = string.Format("{0} - [{1}]", Resources.TrendViewForm_WindowTitle, fileConfig.FileName);

            foreach (Series series in this.trendGraph.Series)
            {
                // Config is taken by series position, so Datas must not be reordered or shortened
                // while the graph is open.
                DataConfigRecord dataConfig = fileConfig.Datas[series.Index];
                series.Name = dataConfig.DataName;
                // The legend number shows FieldsNumber, the same key used to pick values from the
                // records.
                series.Legend.Number = dataConfig.FieldsNumber;
                series.Legend.Text = dataConfig.DataName;
                series.Legend.Unit = dataConfig.Unit;
                series.Legend.Format = dataConfig.Format;

                // 系列設定のデータ名を合わせる
                TrendSeriesConfigRecord seriesRecord = _zipAnalyzeInfo.TrendConfig.Series.Records
                    .FirstOrDefault(r => r.DataNumber == dataConfig.DataNumber);
                if (seriesRecord != null)
                {
                    seriesRecord.DataName = dataConfig.DataName;
                }
            }
        }

        /// <summary>
        /// 系列設定 (表示、目盛り、線、マーカー、警報マーカー) を適用します。
        /// </summary>
        private void ApplySeriesConfig()
        {
            foreach (Series series in this.trendGraph.Series)
            {
                int dataNumber = _zipAnalyzeInfo.AnalyzeFileConfig.Datas[series.Index].DataNumber;
                TrendSeriesConfigRecord configRecord = _zipAnalyzeInfo.TrendConfig.Series.Records
                    .FirstOrDefault(r => r.DataNumber == dataNumber);
                // A missing record is replaced by defaults for display only. The new record is not
                // added to the collection, so it is not saved.
                if (configRecord == null)
                {
                    configRecord = new TrendSeriesConfigRecord(dataNumber);
                }

                series.Visible = configRecord.Visible;
                // The series is bound to a scale axis by name, taken from the axis at
                // AxisScaleIndex.
                series.AxisScaleName = this.trendGraph.AxisScales[configRecord.AxisScaleIndex].Name;
                series.Style = configRecord.LineStyle;
                series.Color = configRecord.LineColor;
                // LineWidth is a size setting, and GetValue turns it into the number the graph
                // uses.
                series.Width = configRecord.LineWidth.GetValue();

                SetMarker(series.Markers.Normal, configRecord.DotStyle, configRecord.DotColor, configRecord.DotSize);
                SetMarker(series.Markers.Alarm1, configRecord.Alarm1Style, configRecord.Alarm1Color, configRecord.Alarm1Width);
                SetMarker(series.Markers.Alarm2, configRecord.Alarm2Style, configRecord.Alarm2Color, configRecord.Alarm2Width);
                SetMarker(series.Markers.Alarm3, configRecord.Alarm3Style, configRecord.Alarm3Color, configRecord.Alarm3Width);
                SetMarker(series.Markers.Alarm4, configRecord.Alarm4Style, configRecord.Alarm4Color, configRecord.Alarm4Width);
                // Alarm priority levels are handed to the markers as plain ints.
                series.Markers.Alarm1.Priority = (int)configRecord.Alarm1PriorityLevel;
                series.Markers.Alarm2.Priority = (int)configRecord.Alarm2PriorityLevel;
                series.Markers.Alarm3.Priority = (int)configRecord.Alarm3PriorityLevel;
                series.Markers.Alarm4.Priority = (int)configRecord.Alarm4PriorityLevel;
            }
        }

        /// <summary>
        /// マーカーの形状、色、大きさを設定します。
        /// </summary>
        private static void SetMarker(MarkerInfo markerInfo, MarkerStyle style, Color color, MarkerSizeType size)
        {
            markerInfo.Style = style;
            markerInfo.Color = color;
            markerInfo.Size = size.GetValue();
        }

        /// <summary>
        /// 目盛り設定を適用します。
        /// </summary>
        private void ApplyAxisScaleConfig()
        {
            foreach (AxisScale axisScale in this.trendGraph.AxisScales)
            {
                // Axes that have no stored record keep their current settings.
                TrendAxisScaleRecord axisScaleRecord = _zipAnalyzeInfo.TrendConfig.Axis.Axis
                    .ElementAtOrDefault(axisScale.Index);
                if (axisScaleRecord != null)
                {
                    axisScale.Enabled = axisScaleRecord.Visible;
                    axisScale.Direction = axisScaleRecord.Direction;
                    axisScale.IsLogarithmic = axisScaleRecord.IsLogarithmic;
                    // Log axes are labelled in exponent form and linear axes with up to three
                    // decimals.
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
        /// グラフ領域設定 (向き、比較トレンド、ルール線、色、フォント、カーソル) を適用します。
        /// </summary>
        private void ApplyAreaConfig()
        {
            TrendAreaConfig areaConfig = _zipAnalyzeInfo.TrendConfig.Area;

            this.trendGraph.Orientation = areaConfig.Orientation;

            // 軸のサイズを初期化する
            bool horizontal = areaConfig.Orientation == Orientation.Horizontal;
            foreach (AxisScale axisScale in this.trendGraph.AxisScales)
            {
                // Axis sizes follow orientation: scale axes 80 or 55, and the time axis 55 or 90.
                axisScale.Width = horizontal ? HorizontalScaleWidth : VerticalScaleHeight;
            }
            this.trendGraph.AxisTime.Width = horizontal ? HorizontalTimeHeight : VerticalTimeWidth;
            // The scroll button arrows follow the time direction: left and right when horizontal,
            // up and down when vertical.
            this.scrollBackToolButton.Image = horizontal ? Resources.Left : Resources.Up;
            this.scrollForwardToolButton.Image = horizontal ? Resources.Right : Resources.Down;

            this.trendGraph.Series.ShowPreterite = areaConfig.ShowCompare;
            // The comparison offset is worked out from the stored unit and count by
            // GetCompareSpan.
            this.trendGraph.Series.PreteriteSpan = this.GetCompareSpan(areaConfig);

            // ルール表示を初期化する
            this.trendGraph.Rule.ScaleInterval = areaConfig.RuleInterval;
            // The same interval drives both the scale rules and the time rules.
            this.trendGraph.Rule.TimeInterval = areaConfig.RuleInterval;
            this.trendGraph.Rule.AxisScaleName = this.trendGraph.AxisScales[areaConfig.AxisScaleIndex].Name;
            this.trendGraph.Rule.MajorScaleColor = areaConfig.RuleColor;
            this.trendGraph.Rule.MinorScaleColor = areaConfig.RuleColor;
            this.trendGraph.Rule.MajorTimeColor = areaConfig.RuleColor;
            this.trendGraph.Rule.MinorTimeColor = areaConfig.RuleColor;
            // Only the button that matches RuleInterval is shown as checked. Any other value
            // leaves all three unchecked.
            SetChecked(this.detailGridToolButton, areaConfig.RuleInterval == RuleInterval.Minute, Resources.DetailGrid, Resources.DetailGridShow);
            SetChecked(this.standardGridToolButton, areaConfig.RuleInterval == RuleInterval.Dot, Resources.StandardGrid, Resources.StandardGridShow);
            SetChecked(this.noneGridToolButton, areaConfig.RuleInterval == RuleInterval.None, Resources.NoneGrid, Resources.NoneGridShow);

            // The time axis uses the plot area background colour, so the two areas look like one.
            this.trendGraph.PlotArea.BackColor = areaConfig.BackColor;
            this.trendGraph.AxisTime.BackColor = areaConfig.BackColor;
            this.trendGraph.AxisTime.ForeColor = areaConfig.AxisTimeForeColor;
            this.trendGraph.AxisTime.Font = areaConfig.Font;

            // カーソルの色と太さ
            this.trendGraph.Cursors.CursorA.Color = areaConfig.CursorAColor;
            // Cursor size settings are turned into line widths with GetValue.
            this.trendGraph.Cursors.CursorA.Width = areaConfig.CursorASize.GetValue();
            this.trendGraph.Cursors.CursorB.Color = areaConfig.CursorBColor;
            this.trendGraph.Cursors.CursorB.Width = areaConfig.CursorBSize.GetValue();
            this.trendGraph.Cursors.Cursor.Color = areaConfig.CursorColor;
            this.trendGraph.Cursors.Cursor.Width = areaConfig.CursorSize.GetValue();
        }

        /// <summary>
        /// 比較トレンドの期間 (月、日、時間) を取得します。
        /// </summary>
        private TimeSpan GetCompareSpan(TrendAreaConfig areaConfig)
        {
            switch (areaConfig.CompareSpanUnit)
            {
                // The month case takes the days between the last record date and the same date N
                // months earlier. For example, last record on 31 March with a span of 1 gives
                // AddMonths(-1) = 28 February in a non-leap year, so the span is 31 days.
                case CompareSpanUnitType.MonthLastDay:
                    DateTime first;
                    DateTime last;
                    this.GetRecordSpan(out first, out last);
                    return last.Date - last.Date.AddMonths(-areaConfig.CompareSpan);

                case CompareSpanUnitType.WeekLastDay:
                    // Here CompareSpan counts days.
                    return TimeSpan.FromDays(areaConfig.CompareSpan);

                case CompareSpanUnitType.OneDay:
                    // Here CompareSpan counts hours.
                    return TimeSpan.FromHours(areaConfig.CompareSpan);

                default:
                    // Any other unit throws. The exception passes up through ApplyAreaConfig, so
                    // during construction the form is not created.
                    throw new InvalidEnumArgumentException("unit", (int)areaConfig.CompareSpanUnit, typeof(CompareSpanUnitType));
            }
        }

        /// <summary>
        /// 凡例設定に従い、凡例 (解析データ、棒グラフ) を作り直して配置します。
        /// </summary>
        private void ApplyLegendConfig()
        {
            TrendLegendConfig legendConfig = _zipAnalyzeInfo.TrendConfig.Legend;

            // 今の凡例を外す
            if (_legendControl is AnalysisData oldAnalysisData)
            {
                oldAnalysisData.TrendGraph = null;
            }
            else if (_legendControl is BarGraph oldBarGraph)
            {
                oldBarGraph.TrendGraph = null;
            }
            if (_legendControl != null)
            {
                _legendControl.Dispose();
                _legendControl = null;
            }

            // 表示しないときはグラフだけを置く
            if (legendConfig.Direction == ViewPositionType.None)
            {
                // With no legend, the graph goes alone into Panel1 and Panel2 is collapsed. The
                // method returns before any legend is made, so _legendControl stays null.
                this.splitContainer1.Panel1.Controls.Add(this.trendGraph);
                this.splitContainer1.Panel1Collapsed = false;
                this.splitContainer1.Panel2Collapsed = true;
                return;
            }

            // Any other legend type, whether bar or stacked bar, gets a BarGraph. UpdateBarGraph
            // then picks the chart type.
            if (legendConfig.Type == LegendType.AnalysisData)
            {
                AnalysisData analysisData = new AnalysisData();
                analysisData.ShowDataNumber = legendConfig.ShowDataNumber;
                analysisData.ShowLegendLine = legendConfig.ShowLegendLine;
                analysisData.ShowCursorData = legendConfig.ShowCursorData;
                analysisData.ShowCalcAllData = legendConfig.ShowAllData;
                analysisData.ShowCalcCursorData = legendConfig.ShowCursorABData;
                analysisData.ShowUnit = legendConfig.ShowUnit;
                analysisData.ShowScale = legendConfig.ShowScaleNumber;
                analysisData.ShowAlarmStatus = legendConfig.ShowAlarmStatus;
                analysisData.NormalBackColor = legendConfig.BackColor;
                analysisData.NormalForeColor = legendConfig.ForeColor;
                analysisData.CursorBackColor = legendConfig.CursorBackColor;
                analysisData.CursorForeColor = legendConfig.CursorForeColor;
                analysisData.AllBackColor = legendConfig.AllBackColor;
                analysisData.AllForeColor = legendConfig.AllForeColor;
                analysisData.Font = legendConfig.Font;
                // The graph is linked before UpdateAnalysisCursor so the cursor values can be read
                // from it.
                analysisData.TrendGraph = this.trendGraph;
                analysisData.UpdateAnalysisCursor();
                _legendControl = analysisData;
            }
            else
            {
                BarGraph barGraph = new BarGraph();
                barGraph.BackColor = legendConfig.BackColor;
                barGraph.ForeColor = legendConfig.ForeColor;
                barGraph.Font = legendConfig.Font;
                barGraph.TrendGraph = this.trendGraph;
                _legendControl = barGraph;
            }
            _legendControl.Name = "legendControl";

            // 表示位置を設定する
            LayoutSupporter.SetPosition(this.splitContainer1, this.trendGraph, _legendControl, legendConfig.Direction);
            // During the constructor the form has no handle yet, so the control is created later
            // with the form. After a legend change on a shown form it is created here, so
            // UpdateBarGraph can fill it at once.
            if (this.IsHandleCreated)
            {
                _legendControl.CreateControl();
            }
            // Does nothing until the bar graph exists. For the first display, OnShown calls it
            // again.
            this.UpdateBarGraph();
        }

        /// <summary>
        /// 作成済みの棒グラフの凡例に、凡例の種類に合わせたグラフの形とカーソル位置の値を表示します。
        /// </summary>
        private void UpdateBarGraph()
        {
            BarGraph barGraph = _legendControl as BarGraph;
            // A BarGraph that is not yet created is skipped, which is why OnShown runs this again.
            if (barGraph != null && barGraph.Created)
            {
                // StackedBarGraph gives stacked columns. Every other legend type that reaches here
                // gives plain columns.
                barGraph.SetChartType(_zipAnalyzeInfo.TrendConfig.Legend.Type == LegendType.StackedBarGraph
                    ? System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn
                    : System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column);
                barGraph.UpdatePointData();
            }
        }

        /// <summary>
        /// 系列の名前や設定が変わったとき、凡例の表示を作り直します。
        /// </summary>
        private void UpdateLegend()
        {
            AnalysisData analysisData = _legendControl as AnalysisData;
            if (analysisData != null)
            {
                // Rows are rebuilt first because series names or counts may have changed. After
                // that, the all-data and cursor statistics are recalculated.
                analysisData.InitializeRows();
                analysisData.UpdateAnalysisAll();
                analysisData.UpdateAnalysisCursor();
            }
            this.UpdateBarGraph();
        }

        /// <summary>
        /// 表示設定 (メッセージ、マーカー文字、手書き) に従って、添付情報をトレンドグラフに表示します。
        /// </summary>
        private void ApplyShowConfig()
        {
            ShowConfig showConfig = _zipAnalyzeInfo.ShowConfig;
            TrendAttachedInfo attachedInfo = _zipAnalyzeInfo.TrendAttachedInfo;

            // The message list is rebuilt from scratch each time, so toggling a type off removes
            // its items. Messages come first, then marker texts. With both off the graph shows
            // none.
            this.trendGraph.Messages.Clear();
            IEnumerable<MessageInfo> messages = Enumerable.Empty<MessageInfo>();
            if (showConfig.ShowMessage)
            {
                messages = messages.Concat(attachedInfo.MessageList);
            }
            if (showConfig.ShowMarkerText)
            {
                messages = messages.Concat(attachedInfo.MarkerTextList);
            }
            foreach (MessageInfo message in messages)
            {
                this.trendGraph.Messages.Add(message);
            }

            // Scripts are cleared and re-added the same way, only when ShowScripts is on.
            this.trendGraph.Scripts.Clear();
            if (showConfig.ShowScripts)
            {
                foreach (ScriptMetaData script in attachedInfo.ScriptImageList)
                {
                    this.trendGraph.Scripts.Add(script);
                }
            }

            SetChecked(this.messageTextToolButton, showConfig.ShowMessage, Resources.MessageText, Resources.MessageTextShow);
            SetChecked(this.makerTextToolButton, showConfig.ShowMarkerText, Resources.MakerText, Resources.MakerTextShow);
            SetChecked(this.scriptsToolButton, showConfig.ShowScripts, Resources.Scripts, Resources.ScriptsShow);
        }

        /// <summary>
        /// 表示モード (全データ、通常、カーソルAB間) に従って時間軸の範囲と表示期間を設定します。
        /// </summary>
        private void ApplyViewMode()
        {
            ShowConfig showConfig = _zipAnalyzeInfo.ShowConfig;
            DateTime? cursorA = this.trendGraph.Cursors.CursorA.Time;
            DateTime? cursorB = this.trendGraph.Cursors.CursorB.Time;
            // The CursorAB mode needs two different cursor times. Otherwise it falls back to
            // Normal, and the fallback is written into ShowConfig, so it is also what gets saved.
            if (showConfig.ViewMode == ViewMode.CursorAB && (!cursorA.HasValue || !cursorB.HasValue || cursorA == cursorB))
            {
                showConfig.ViewMode = ViewMode.Normal;
            }

            DateTime first;
            DateTime last;
            this.GetRecordSpan(out first, out last);
            AxisTime axisTime = this.trendGraph.AxisTime;
            switch (showConfig.ViewMode)
            {
                // The All and CursorAB modes set Display to zero over their range. Normal keeps
                // the whole record span as the range and shows _normalDisplay of it.
                case ViewMode.All:
                    axisTime.StartTime = first;
                    axisTime.EndTime = last;
                    axisTime.Display = TimeSpan.Zero;
                    break;

                case ViewMode.CursorAB:
                    // The earlier cursor becomes the start, so placing B before A still gives a
                    // valid range.
                    axisTime.StartTime = cursorA.Value < cursorB.Value ? cursorA.Value : cursorB.Value;
                    axisTime.EndTime = cursorA.Value < cursorB.Value ? cursorB.Value : cursorA.Value;
                    axisTime.Display = TimeSpan.Zero;
                    break;

                default:
                    axisTime.StartTime = first;
                    axisTime.EndTime = last;
                    axisTime.Display = _normalDisplay;
                    break;
            }

            // The toolbar state is set after any fallback, so the checked button always matches
            // the mode in effect.
            SetChecked(this.allAreaToolButton, showConfig.ViewMode == ViewMode.All, Resources.AllArea, Resources.AllAreaShow);
            SetChecked(this.areaToolButton, showConfig.ViewMode == ViewMode.Normal, Resources.Area, Resources.AreaShow);
            SetChecked(this.abCursorAreaToolButton, showConfig.ViewMode == ViewMode.CursorAB, Resources.ABCursorArea, Resources.ABCursorAreaShow);
        }

        /// <summary>
        /// 切り替えボタンの状態と画像を設定します。
        /// </summary>
        private static void SetChecked(ToolStripButton button, bool check, Image image, Image checkedImage)
        {
            button.Checked = check;
            button.Image = check ? checkedImage : image;
        }

        /// <summary>
        /// 記録データの最初と最後の時刻を取得します。
        /// </summary>
        private void GetRecordSpan(out DateTime first, out DateTime last)
        {
            MemoryFile memoryFile = _zipAnalyzeInfo.MemoryFileData;
            // First and last are taken in list order. With no records, first is today and last
            // equals first.
            first = memoryFile.Records.Any() ? memoryFile.Records.First().Time : DateTime.Today;
            last = memoryFile.Records.Any() ? memoryFile.Records.Last().Time : first;
            // An empty, single or non-increasing record list gets a span of one interval. For
            // example, one record at 8:00 with a 1-minute interval gives 8:00 to 8:01. This keeps
            // the axis range from being empty.
            if (last <= first)
            {
                last = first + memoryFile.Interval;
            }
        }

        /// <summary>
        /// 記録データからプロット点を作成します。
        /// </summary>
        private static PlotData CreatePlotData(DateTime time, MemoryData data)
        {
            // Each alarm flag becomes its own boolean on the plot point, which drives the alarm
            // markers.
            return new PlotData(
                time, data.Data,
                data.Alarm.HasFlag(MemoryDataAlarm.One), data.Alarm.HasFlag(MemoryDataAlarm.Two),
                data.Alarm.HasFlag(MemoryDataAlarm.Three), data.Alarm.HasFlag(MemoryDataAlarm.Four),
                data.Status);
        }
        #endregion

        #region ファイル
        /// <summary>
        /// 解析ファイル (.licz) に保存します。解析ファイルを開いているときは上書きし、それ以外はファイル名を尋ねます。
        /// </summary>
        private void SaveFile(bool saveAs)
        {
            string path = null;
            // Saving without a dialog only happens when the open file already has the analysis
            // extension (case-insensitive). Then the first file in Files is overwritten.
            if (!saveAs && string.Equals(_zipAnalyzeInfo.Extension, Definition.ZilFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                path = _zipAnalyzeInfo.Files[0].FullName;
            }
            else
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = Resources.TrendViewForm_ZilFilter;
                    // The suggested name is the configured file name plus the analysis extension.
                    dialog.FileName = _zipAnalyzeInfo.AnalyzeFileConfig.FileName + Definition.ZilFileExtension;
                    // Cancelling the dialog returns before anything is written.
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    path = dialog.FileName;
                }
            }

            try
            {
                // After a successful write, Files holds only the saved path. On failure the error
                // is shown and Files is left as it was.
                _zipAnalyzeInfo.SaveFile(path);
                _zipAnalyzeInfo.Files.Clear();
                _zipAnalyzeInfo.Files.Add(new FileInfo(path));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format(Resources.Shared_FailedFileWriteFormat, ex.Message),
                    AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 印刷
        /// <summary>
        /// 印刷設定の期間を 1 ページの期間ごとに印刷します (印刷プレビューから印刷)。
        /// </summary>
        private void PrintTrend(PrintInfo printInfo)
        {
            DateTime start;
            DateTime end;
            this.GetPrintSpan(printInfo, out start, out end);

            // The page start is captured by both handlers below.
            DateTime pageStart = start;
            using (PrintDocument document = new PrintDocument())
            using (PrintOperationDialog dialog = new PrintOperationDialog())
            {
                document.DocumentName = this.Text;
                // The start is reset at the beginning of each print run, so printing from the
                // preview after viewing it starts again at the first page.
                document.BeginPrint += delegate { pageStart = start; };
                document.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    // Each page covers SpanOfPage from pageStart, and more pages follow while the
                    // next start is before the end. For example, 0:00 to 3:00 with 1-hour pages
                    // prints pages at 0:00, 1:00 and 2:00.
                    this.PrintPage(e.Graphics, e.MarginBounds, printInfo, pageStart);
                    pageStart += printInfo.SpanOfPage;
                    e.HasMorePages = pageStart < end;
                };

                dialog.Document = document;
                // The print dialog is set to landscape.
                dialog.SetLandscape(true);
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// 印刷する期間を取得します。
        /// </summary>
        private void GetPrintSpan(PrintInfo printInfo, out DateTime start, out DateTime end)
        {
            switch (printInfo.Span)
            {
                case PrintSpan.All:
                    // All prints the whole record span, with the same empty and one-record
                    // handling as the screen.
                    this.GetRecordSpan(out start, out end);
                    break;

                case PrintSpan.Custom:
                    start = printInfo.StartTime;
                    end = printInfo.EndTime;
                    break;

                // Any other span, including Display, prints exactly the range currently in view.
                default:
                    TrendGraph.ViewRange view = this.trendGraph.GetView();
                    start = view.Start;
                    end = view.End;
                    break;
            }
        }

        /// <summary>
        /// 表題、期間と、指定された日時から 1 ページの期間のトレンドを印刷します。
        /// </summary>
        private void PrintPage(Graphics graphics, Rectangle bounds, PrintInfo printInfo, DateTime start)
        {
            DateTime end = start + printInfo.SpanOfPage;
            string span = string.Format("{0} - {1}",
                start.ToString(Definition.DateTimeCustomFormat), end.ToString(Definition.DateTimeCustomFormat));
            // The title is drawn in the print font, with the period line below it in the form
            // font. The graph starts 8 pixels under those two lines and fills the rest of the
            // margins.
            float titleHeight = printInfo.Font.GetHeight(graphics);
            float spanHeight = this.Font.GetHeight(graphics);
            graphics.DrawString(printInfo.Title, printInfo.Font, Brushes.Black, bounds.Left, bounds.Top);
            graphics.DrawString(span, this.Font, Brushes.Black, bounds.Left, bounds.Top + titleHeight);
            int top = (int)(titleHeight + spanHeight) + 8;
            Rectangle graphBounds = new Rectangle(bounds.Left, bounds.Top + top, bounds.Width, bounds.Height - top);

            // 時間軸の範囲をページの期間に替えて描画し、元に戻す
            AxisTime axisTime = this.trendGraph.AxisTime;
            // The screen's axis range, display span, major interval and scroll position are saved
            // so the finally block can restore them after rendering, even if rendering throws.
            DateTime startTime = axisTime.StartTime;
            DateTime endTime = axisTime.EndTime;
            TimeSpan display = axisTime.Display;
            TimeSpan majorInterval = axisTime.MajorInterval;
            int scrollPosition = this.trendGraph.ScrollPosition;
            try
            {
                axisTime.StartTime = start;
                axisTime.EndTime = end;
                // Display is set to zero so the whole page period fits the page. MajorInterval
                // comes from the print settings, and one-page trend printing passes zero.
                axisTime.Display = TimeSpan.Zero;
                axisTime.MajorInterval = printInfo.MajorInterval;
                // Scroll position is reset to 0 so the page starts at its own start time and not
                // at the on-screen offset.
                this.trendGraph.ScrollPosition = 0;
                this.trendGraph.Render(graphics, graphBounds);
            }
            finally
            {
                axisTime.StartTime = startTime;
                axisTime.EndTime = endTime;
                axisTime.Display = display;
                axisTime.MajorInterval = majorInterval;
                this.trendGraph.ScrollPosition = scrollPosition;
            }
        }
        #endregion

        #region プロテクト
        /// <summary>
        /// 表示されたとき、棒グラフの凡例を表示します。
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The form and the legend exist by now, so the bar graph can be given its chart type
            // and values. The constructor cannot do this yet.
            this.UpdateBarGraph();
        }
        #endregion

        #region イベントハンドラ
        private void OpenToolButton_Click(object sender, EventArgs e)
        {
            // Opening a file is left to the subscriber. With no subscriber the button does
            // nothing.
            if (this.OpenFile_Click != null)
            {
                this.OpenFile_Click(this, e);
            }
        }

        private void SaveToolButton_Click(object sender, EventArgs e)
        {
            this.SaveFile(false);
        }

        private void SaveAsToolButton_Click(object sender, EventArgs e)
        {
            this.SaveFile(true);
        }

        private void FileConfigToolButton_Click(object sender, EventArgs e)
        {
            // The dialog edits the file config object in place. On OK the names are copied back to
            // the series and the legend rows are rebuilt.
            using (AnalyzeFileConfigDialog configDialog = new AnalyzeFileConfigDialog(_zipAnalyzeInfo.AnalyzeFileConfig))
            {
                if (configDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.ApplyFileConfig();
                    this.UpdateLegend();
                }
            }
        }

        private void SeriesConfigToolButton_Click(object sender, EventArgs e)
        {
            // On OK the series config is reapplied and the legend refreshed, because colours,
            // visibility and names can change what it shows.
            using (TrendSeriesConfigDialog configDialog = new TrendSeriesConfigDialog(_zipAnalyzeInfo.TrendConfig.Series))
            {
                if (configDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.ApplySeriesConfig();
                    this.UpdateLegend();
                }
            }
        }

        private void AxisConfigToolButton_Click(object sender, EventArgs e)
        {
            using (TrendAxisScaleConfigDialog configDialog = new TrendAxisScaleConfigDialog(_zipAnalyzeInfo.TrendConfig.Axis))
            {
                if (configDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.ApplyAxisScaleConfig();
                    this.UpdateLegend();
                }
            }
        }

        private void AreaConfigToolButton_Click(object sender, EventArgs e)
        {
            // Area settings do not change legend content, so the legend is not rebuilt here.
            using (TrendAreaConfigDialog configDialog = new TrendAreaConfigDialog(_zipAnalyzeInfo.TrendConfig.Area))
            {
                if (configDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.ApplyAreaConfig();
                }
            }
        }

        private void LegendConfigToolButton_Click(object sender, EventArgs e)
        {
            using (TrendLegendConfigDialog configDialog = new TrendLegendConfigDialog(_zipAnalyzeInfo.TrendConfig.Legend))
            {
                if (configDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // A legend change can swap the control type, so the whole legend is recreated.
                    this.ApplyLegendConfig();
                }
            }
        }

        private void ListViewToolButton_Click(object sender, EventArgs e)
        {
            // At most one list dialog is open. Its FormClosed handler clears the field, so the
            // next click opens a new one instead of touching a closed form.
            if (_listViewDialog == null)
            {
                _listViewDialog = new ListViewDialog(_zipAnalyzeInfo);
                _listViewDialog.FormClosed += delegate { _listViewDialog = null; };
                _listViewDialog.Show(this);
            }
            else
            {
                _listViewDialog.Activate();
            }
        }

        private void MessageInputToolButton_Click(object sender, EventArgs e)
        {
            // 入力したメッセージは、ダイアログを開いたままトレンドグラフに表示する
            using (TrendMessageDialog dialog = new TrendMessageDialog(_zipAnalyzeInfo.TrendAttachedInfo.MessageList,
                this.trendGraph.Series.Select(r => r.Name), this.CursorATime ?? this.trendGraph.AxisTime.StartTime))
            {
                // Messages are added to the shared MessageList while the dialog is open, so each
                // change redraws straight away. They only show when ShowMessage is on.
                dialog.MessageChanged += delegate { this.ApplyShowConfig(); };
                dialog.ShowDialog(this);
            }
        }

        private void DayReportToolButton_Click(object sender, EventArgs e)
        {
            // The report dialogs get the raw records and their own report config, and the graph is
            // not changed.
            using (DayReportDialog dialog = new DayReportDialog(_zipAnalyzeInfo.MemoryFileData, _zipAnalyzeInfo.ReportConfig.DayReportConfigRecord))
            {
                dialog.ShowDialog(this);
            }
        }

        private void MonthReportToolButton_Click(object sender, EventArgs e)
        {
            using (MonthReportDialog dialog = new MonthReportDialog(_zipAnalyzeInfo.MemoryFileData, _zipAnalyzeInfo.ReportConfig.MonthReportConfigRecord))
            {
                dialog.ShowDialog(this);
            }
        }

        private void TrendPrintToolButton_Click(object sender, EventArgs e)
        {
            // 表示中の期間を 1 ページに印刷する
            PrintInfo printInfo = new PrintInfo();
            printInfo.Title = _zipAnalyzeInfo.AnalyzeFileConfig.FileName;
            printInfo.Span = PrintSpan.Display;
            printInfo.SpanOfPage = this.trendGraph.GetView().Visible;
            printInfo.MajorInterval = TimeSpan.Zero;
            this.PrintTrend(printInfo);
        }

        private void SpanTrendPrintToolButton_Click(object sender, EventArgs e)
        {
            // _printInfo lives only in this form, so period print settings last between prints but
            // are not saved to the analysis file.
            using (PrintInfoSettingDialog dialog = new PrintInfoSettingDialog(_printInfo))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.PrintTrend(_printInfo);
                }
            }
        }

        private void AllAreaToolButton_Click(object sender, EventArgs e)
        {
            // These buttons write the mode into ShowConfig, so it is saved. ApplyViewMode may
            // still turn CursorAB into Normal.
            _zipAnalyzeInfo.ShowConfig.ViewMode = ViewMode.All;
            this.ApplyViewMode();
        }

        private void AreaToolButton_Click(object sender, EventArgs e)
        {
            _zipAnalyzeInfo.ShowConfig.ViewMode = ViewMode.Normal;
            this.ApplyViewMode();
        }

        private void ABCursorAreaToolButton_Click(object sender, EventArgs e)
        {
            _zipAnalyzeInfo.ShowConfig.ViewMode = ViewMode.CursorAB;
            this.ApplyViewMode();
        }

        private void MessageTextToolButton_Click(object sender, EventArgs e)
        {
            // Each toggle flips one flag in ShowConfig and rebuilds all attached items and button
            // images.
            _zipAnalyzeInfo.ShowConfig.ShowMessage = !_zipAnalyzeInfo.ShowConfig.ShowMessage;
            this.ApplyShowConfig();
        }

        private void MakerTextToolButton_Click(object sender, EventArgs e)
        {
            _zipAnalyzeInfo.ShowConfig.ShowMarkerText = !_zipAnalyzeInfo.ShowConfig.ShowMarkerText;
            this.ApplyShowConfig();
        }

        private void ScriptsToolButton_Click(object sender, EventArgs e)
        {
            _zipAnalyzeInfo.ShowConfig.ShowScripts = !_zipAnalyzeInfo.ShowConfig.ShowScripts;
            this.ApplyShowConfig();
        }

        private void DetailGridToolButton_Click(object sender, EventArgs e)
        {
            // Rule interval changes go through the whole area config apply, which also updates the
            // three grid buttons.
            _zipAnalyzeInfo.TrendConfig.Area.RuleInterval = RuleInterval.Minute;
            this.ApplyAreaConfig();
        }

        private void StandardGridToolButton_Click(object sender, EventArgs e)
        {
            _zipAnalyzeInfo.TrendConfig.Area.RuleInterval = RuleInterval.Dot;
            this.ApplyAreaConfig();
        }

        private void NoneGridToolButton_Click(object sender, EventArgs e)
        {
            _zipAnalyzeInfo.TrendConfig.Area.RuleInterval = RuleInterval.None;
            this.ApplyAreaConfig();
        }

        private void ScrollBackToolButton_Click(object sender, EventArgs e)
        {
            TrendGraph.ViewRange view = this.trendGraph.GetView();
            // Steps back one large change and stops at 0.
            this.trendGraph.ScrollPosition = Math.Max(0, view.Position - this.trendGraph.ScrollLargeChange);
        }

        private void ScrollForwardToolButton_Click(object sender, EventArgs e)
        {
            TrendGraph.ViewRange view = this.trendGraph.GetView();
            // Steps forward one large change and stops at MaxPosition.
            this.trendGraph.ScrollPosition = Math.Min(view.MaxPosition, view.Position + this.trendGraph.ScrollLargeChange);
        }

        private void TrendGraph_AxisTimeEndDrag(object sender, ResultEventArgs e)
        {
            // 時間軸のドラッグで変えた表示期間を通常表示の期間にする
            if (e.Result)
            {
                // A successful span drag becomes the new normal span, so later Normal views use
                // it.
                _normalDisplay = this.trendGraph.AxisTime.Display;
                // Switching to Normal makes ApplyViewMode set Display to the dragged span and
                // moves the checked button. If the mode is already Normal, the dragged display is
                // kept as it is.
                if (_zipAnalyzeInfo.ShowConfig.ViewMode != ViewMode.Normal)
                {
                    _zipAnalyzeInfo.ShowConfig.ViewMode = ViewMode.Normal;
                    this.ApplyViewMode();
                }
            }
        }

        private void TrendGraph_CursorMoved(object sender, EventArgs e)
        {
            // 一覧表示のカーソルを動かしたとき、一覧の行を合わせる
            DateTime? time = this.trendGraph.Cursors.Cursor.Time;
            // The list row is synced only when the dialog is open and the cursor has a time. A
            // hidden cursor leaves the list unchanged.
            if (_listViewDialog != null && time.HasValue)
            {
                _listViewDialog.UpdateTimePosition(time.Value);
            }
        }
        #endregion
    }
}
