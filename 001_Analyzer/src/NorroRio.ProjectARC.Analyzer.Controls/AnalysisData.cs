/*
 * Shows per-series statistics for a TrendGraph in a C1FlexGrid: row 0 is the header, row 1 holds
 * cursor times, and each series gets one row from row 2 on, across a fixed set of 20 columns.
 * Assigning TrendGraph subscribes to the graph's axis-scale, series and cursor A/B events. Those
 * handlers rebuild rows (InitializeRows), recompute whole-series statistics (UpdateAnalysisAll) or
 * recompute cursor values and cursor-range statistics (UpdateAnalysisCursor), depending on
 * AutoUpdate. Each series row stores its Series in Row.UserData, and the update, clear and drawing
 * code finds series only through it. The nested CalcResult computes min, max, mean, population
 * standard deviation and median over points whose IsNormal is true. Owner drawing paints cursor
 * colour bars in the header and line samples in the legend column.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using C1.Win.C1FlexGrid;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC.Analyzer.Properties;
using NorroRio.ProjectARC.Controls.TrendGraph;

namespace NorroRio.ProjectARC.Analyzer.Controls
{
    public class AnalysisData : FlexGridEx
    {

        /// <summary>
        /// The setter first detaches every handler from the old graph and only then replaces the
        /// reference, so the old graph stops driving this grid. Assigning the instance already held
        /// does nothing and raises no event.
        /// </summary>
        public TrendGraph TrendGraph
        {
            get { return _trendGraph; }
            set
            {
                if (!ReferenceEquals(_trendGraph, value))
                {
                    if (_trendGraph != null)
                        RemoveTrendGraphEventHandler(_trendGraph);
                    _trendGraph = value;
                    if (_trendGraph != null)
                        InitializeTrendGraphEventHandler(_trendGraph);

                    OnTrendGraphChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Designer serialization pattern: the property is written out only when a graph is set.
        /// Reset goes through the setter, so it also detaches the handlers.
        /// </summary>
        protected internal virtual bool ShouldSerializeTrendGraph()
        {
            return TrendGraph != null;
        }
        protected internal virtual void ResetTrendGraph()
        {
            TrendGraph = null;
        }

        public event EventHandler TrendGraphChanged;
        /// <summary>
        /// The rebuild runs whatever AutoUpdate is, but only the whole-series columns are
        /// recomputed here, not the cursor columns. With a null graph, InitializeRows cuts the grid
        /// to two rows, and UpdateAnalysisAll then finds no series rows to fill.
        /// </summary>
        protected virtual void OnTrendGraphChanged(EventArgs e)
        {
            if (TrendGraphChanged != null) TrendGraphChanged(this, e);

            InitializeRows();
            UpdateAnalysisAll();
        }

        /// <summary>
        /// Cursor A and cursor B share the same handler methods, so a handler cannot tell which
        /// cursor fired, and each one recomputes both cursors. Every subscription here must be
        /// mirrored in RemoveTrendGraphEventHandler, or a replaced graph would keep calling into
        /// this grid.
        /// </summary>
        private void InitializeTrendGraphEventHandler(TrendGraph trendGraph)
        {
            trendGraph.AxisScales.PropertyChanged += TrendGraph_AxisScaleChanged;
            trendGraph.Series.CollectionChanged += TrendGraph_SeriesChanged;
            trendGraph.Series.PropertyChanged += Series_PropertyChanged;
            trendGraph.Cursors.CursorA.TimeChanged += TrendGraph_CursorTimeChanged;
            trendGraph.Cursors.CursorA.ColorChanged += TrendGraph_ColorChanged;
            trendGraph.Cursors.CursorA.Moved += TrendGraph_CursorMoved;
            trendGraph.Cursors.CursorA.Shown += TrendGraph_CursorShown;
            trendGraph.Cursors.CursorA.Hidden += TrendGraph_CursorHidden;
            trendGraph.Cursors.CursorB.TimeChanged += TrendGraph_CursorTimeChanged;
            trendGraph.Cursors.CursorB.ColorChanged += TrendGraph_ColorChanged;
            trendGraph.Cursors.CursorB.Moved += TrendGraph_CursorMoved;
            trendGraph.Cursors.CursorB.Shown += TrendGraph_CursorShown;
            trendGraph.Cursors.CursorB.Hidden += TrendGraph_CursorHidden;
        }
        private void RemoveTrendGraphEventHandler(TrendGraph trendGraph)
        {
            trendGraph.AxisScales.PropertyChanged -= TrendGraph_AxisScaleChanged;
            trendGraph.Series.CollectionChanged -= TrendGraph_SeriesChanged;
            trendGraph.Series.PropertyChanged -= Series_PropertyChanged;
            trendGraph.Cursors.CursorA.TimeChanged -= TrendGraph_CursorTimeChanged;
            trendGraph.Cursors.CursorA.ColorChanged -= TrendGraph_ColorChanged;
            trendGraph.Cursors.CursorA.Moved -= TrendGraph_CursorMoved;
            trendGraph.Cursors.CursorA.Shown -= TrendGraph_CursorShown;
            trendGraph.Cursors.CursorA.Hidden -= TrendGraph_CursorHidden;
            trendGraph.Cursors.CursorB.TimeChanged -= TrendGraph_CursorTimeChanged;
            trendGraph.Cursors.CursorB.ColorChanged -= TrendGraph_ColorChanged;
            trendGraph.Cursors.CursorB.Moved -= TrendGraph_CursorMoved;
            trendGraph.Cursors.CursorB.Shown -= TrendGraph_CursorShown;
            trendGraph.Cursors.CursorB.Hidden -= TrendGraph_CursorHidden;
        }


        /// <summary>
        /// Undefined values, such as an integer cast to UpdateMode that is not a member, are
        /// rejected with InvalidEnumArgumentException before any state changes.
        /// </summary>
        [DefaultValue(UpdateMode.UserFinished)]
        public UpdateMode AutoUpdate
        {
            get { return _autoUpdate; }
            set
            {
                if (!Enum.IsDefined(value.GetType(), value))
                    throw new InvalidEnumArgumentException("value", (int)value, value.GetType());

                if (_autoUpdate != value)
                {
                    _autoUpdate = value;

                    OnAutoUpdateChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler AutoUpdateChanged;
        /// <summary>
        /// Only a switch to Always triggers a full rebuild and recompute. Switching to another mode
        /// leaves the current cell values as they are until the next event that the handlers act
        /// on.
        /// </summary>
        protected virtual void OnAutoUpdateChanged(EventArgs e)
        {
            if (AutoUpdateChanged != null) AutoUpdateChanged(this, e);

            if (AutoUpdate == UpdateMode.Always)
            {
                InitializeRows();
                UpdateAnalysisAll();
                UpdateAnalysisCursor();
            }
        }

        /// <summary>
        /// No backing field: the value lives only in the column's Visible flag, so it depends on
        /// InitializeColumns having already created the columns in the constructor.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowDataNumber
        {
            get { return Cols[ColumnIndexDataNumber].Visible; }
            set
            {
                if (ShowDataNumber != value)
                {
                    Cols[ColumnIndexDataNumber].Visible = value;

                    OnShowDataNumberChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler ShowDataNumberChanged;
        protected virtual void OnShowDataNumberChanged(EventArgs e)
        {
            if (ShowDataNumberChanged != null) ShowDataNumberChanged(this, e);
        }


        [DefaultValue(true)]
        public bool ShowLegendLine
        {
            get { return Cols[ColumnIndexLegend].Visible; }
            set
            {
                if (ShowLegendLine != value)
                {
                    Cols[ColumnIndexLegend].Visible = value;

                    OnShowLegendLineChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler ShowLegendLineChanged;
        protected virtual void OnShowLegendLineChanged(EventArgs e)
        {
            if (ShowLegendLineChanged != null) ShowLegendLineChanged(this, e);
        }

        /// <summary>
        /// Covers cursor A, cursor B and their difference column (indexes 3 to 5).
        /// </summary>
        [DefaultValue(true)]
        public bool ShowCursorData
        {
            // True only when all three columns are visible, so if one was hidden directly through
            // Cols, assigning true shows all three again.
            get { return Cols[ColumnIndexCursorA].Visible && Cols[ColumnIndexCursorB].Visible && Cols[ColumnIndexCursorAB].Visible; }
            set
            {
                if (ShowCursorData != value)
                {
                    Cols[ColumnIndexCursorA].Visible = value;
                    Cols[ColumnIndexCursorB].Visible = value;
                    Cols[ColumnIndexCursorAB].Visible = value;

                    OnShowCursorDataChanged(EventArgs.Empty);
                }

                // Runs on every assignment, even an unchanged one. With cursor B visible, four
                // columns after the fixed header column (legend, data number, cursor A, cursor B)
                // stay put during horizontal scrolling; otherwise nothing is frozen.
                if (Cols[ColumnIndexCursorB].IsVisible)
                    Cols.Frozen = ColumnIndexCursorB;
                else
                    Cols.Frozen = 0;
            }
        }
        public event EventHandler ShowCursorDataChanged;
        protected virtual void OnShowCursorDataChanged(EventArgs e)
        {
            if (ShowCursorDataChanged != null) ShowCursorDataChanged(this, e);
        }

        [DefaultValue(true)]
        public bool ShowUnit
        {
            get { return Cols[ColumnIndexUnit].Visible; }
            set
            {
                if (ShowUnit != value)
                {
                    Cols[ColumnIndexUnit].Visible = value;

                    OnShowUnitChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler ShowUnitChanged;
        protected virtual void OnShowUnitChanged(EventArgs e)
        {
            if (ShowUnitChanged != null) ShowUnitChanged(this, e);
        }

        [DefaultValue(true)]
        public bool ShowScale
        {
            get { return Cols[ColumnIndexScale].Visible; }
            set
            {
                if (ShowScale != value)
                {
                    Cols[ColumnIndexScale].Visible = value;

                    OnShowScaleChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler ShowScaleChanged;
        protected virtual void OnShowScaleChanged(EventArgs e)
        {
            if (ShowScaleChanged != null) ShowScaleChanged(this, e);
        }

        /// <summary>
        /// Both alarm-status columns (8 and 9) are toggled together, and the getter needs both to
        /// be visible.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowAlarmStatus
        {
            get { return Cols[ColumnIndexAlarmStatusA].Visible && Cols[ColumnIndexAlarmStatusB].Visible; }
            set
            {
                if (ShowAlarmStatus != value)
                {
                    Cols[ColumnIndexAlarmStatusA].Visible = value;
                    Cols[ColumnIndexAlarmStatusB].Visible = value;

                    OnShowAlarmStatusChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler ShowAlarmStatusChanged;
        protected virtual void OnShowAlarmStatusChanged(EventArgs e)
        {
            if (ShowAlarmStatusChanged != null) ShowAlarmStatusChanged(this, e);
        }


        /// <summary>
        /// Toggles the five cursor-range statistic columns (15 to 19) as one group, which
        /// UpdateAnalysisCursor fills.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowCalcCursorData
        {
            get { return Cols[ColumnIndexMaxCursor].Visible && Cols[ColumnIndexMinCursor].Visible && Cols[ColumnIndexAverageCursor].Visible && Cols[ColumnIndexSDCursor].Visible && Cols[ColumnIndexMedianCursor].Visible; }
            set
            {
                if (ShowCalcCursorData != value)
                {
                    Cols[ColumnIndexMaxCursor].Visible = value;
                    Cols[ColumnIndexMinCursor].Visible = value;
                    Cols[ColumnIndexAverageCursor].Visible = value;
                    Cols[ColumnIndexSDCursor].Visible = value;
                    Cols[ColumnIndexMedianCursor].Visible = value;

                    OnShowCalcCursorDataChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler ShowCalcCursorDataChanged;
        protected virtual void OnShowCalcCursorDataChanged(EventArgs e)
        {
            if (ShowCalcCursorDataChanged != null) ShowCalcCursorDataChanged(this, e);
        }

        /// <summary>
        /// Toggles the five whole-series statistic columns (10 to 14) as one group, which
        /// UpdateAnalysisAll fills.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowCalcAllData
        {
            get { return Cols[ColumnIndexMaxAll].Visible && Cols[ColumnIndexMinAll].Visible && Cols[ColumnIndexAverageAll].Visible && Cols[ColumnIndexSDAll].Visible && Cols[ColumnIndexMedianAll].Visible; }
            set
            {
                if (ShowCalcAllData != value)
                {
                    Cols[ColumnIndexMaxAll].Visible = value;
                    Cols[ColumnIndexMinAll].Visible = value;
                    Cols[ColumnIndexAverageAll].Visible = value;
                    Cols[ColumnIndexSDAll].Visible = value;
                    Cols[ColumnIndexMedianAll].Visible = value;

                    OnShowCalcAllDataChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler ShowCalcAllDataChanged;
        protected virtual void OnShowCalcAllDataChanged(EventArgs e)
        {
            if (ShowCalcAllDataChanged != null) ShowCalcAllDataChanged(this, e);
        }

        /// <summary>
        /// Parses the comma-separated red, green, blue text on each access with the Color
        /// TypeConverter. This lets one string constant serve both the DefaultValue attribute,
        /// which needs a compile-time constant, and the runtime default.
        /// </summary>
        protected static Color DefaultNormalBackColor
        {
            get
            {
                TypeConverter convert = TypeDescriptor.GetConverter(typeof(Color));
                return (Color)convert.ConvertFromString(DefaultNormalBackColorText);
            }
        }
        /// <summary>
        /// Writes into the shared _normalStyle, so one assignment recolours every column from 1 to
        /// 9 at once; the change handler invalidates the grid to repaint.
        /// </summary>
        [DefaultValue(DefaultNormalBackColorText)]
        public Color NormalBackColor
        {
            get { return _normalStyle.BackColor; }
            set
            {
                if (_normalStyle.BackColor != value)
                {
                    _normalStyle.BackColor = value;

                    OnNormalBackColorChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler NormalBackColorChanged;
        protected virtual void OnNormalBackColorChanged(EventArgs e)
        {
            if (NormalBackColorChanged != null) NormalBackColorChanged(this, e);
            Invalidate();
        }

        protected static Color DefaultNormalForeColor
        {
            get
            {
                TypeConverter convert = TypeDescriptor.GetConverter(typeof(Color));
                return (Color)convert.ConvertFromString(DefaultNormalForeColorText);
            }
        }
        [DefaultValue(DefaultNormalForeColorText)]
        public Color NormalForeColor
        {
            get { return _normalStyle.ForeColor; }
            set
            {
                if (_normalStyle.ForeColor != value)
                {
                    _normalStyle.ForeColor = value;

                    OnNormalForeColorChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler NormalForeColorChanged;
        protected virtual void OnNormalForeColorChanged(EventArgs e)
        {
            if (NormalForeColorChanged != null) NormalForeColorChanged(this, e);
            Invalidate();
        }

        protected static Color DefaultCursorBackColor
        {
            get
            {
                TypeConverter convert = TypeDescriptor.GetConverter(typeof(Color));
                return (Color)convert.ConvertFromString(DefaultCursorBackColorText);
            }
        }
        /// <summary>
        /// Despite the name, this colours _calcCursorStyle, which is used only by the cursor-range
        /// statistic columns 15 to 19. The cursor A, B and difference columns use the normal style.
        /// </summary>
        [DefaultValue(DefaultCursorBackColorText)]
        public Color CursorBackColor
        {
            get { return _calcCursorStyle.BackColor; }
            set
            {
                if (_calcCursorStyle.BackColor != value)
                {
                    _calcCursorStyle.BackColor = value;

                    OnCursorBackColorChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler CursorBackColorChanged;
        protected virtual void OnCursorBackColorChanged(EventArgs e)
        {
            if (CursorBackColorChanged != null) CursorBackColorChanged(this, e);
            Invalidate();
        }

        protected static Color DefaultCursorForeColor
        {
            get
            {
                TypeConverter convert = TypeDescriptor.GetConverter(typeof(Color));
                return (Color)convert.ConvertFromString(DefaultCursorForeColorText);
            }
        }
        [DefaultValue(DefaultCursorForeColorText)]
        public Color CursorForeColor
        {
            get { return _calcCursorStyle.ForeColor; }
            set
            {
                if (_calcCursorStyle.ForeColor != value)
                {
                    _calcCursorStyle.ForeColor = value;

                    OnCursorForeColorChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler CursorForeColorChanged;
        protected virtual void OnCursorForeColorChanged(EventArgs e)
        {
            if (CursorForeColorChanged != null) CursorForeColorChanged(this, e);
            Invalidate();
        }

        protected static Color DefaultAllBackColor
        {
            get
            {
                TypeConverter convert = TypeDescriptor.GetConverter(typeof(Color));
                return (Color)convert.ConvertFromString(DefaultAllBackColorText);
            }
        }
        /// <summary>
        /// Colours _calcAllStyle, used only by the whole-series statistic columns 10 to 14.
        /// </summary>
        [DefaultValue(DefaultAllBackColorText)]
        public Color AllBackColor
        {
            get { return _calcAllStyle.BackColor; }
            set
            {
                if (_calcAllStyle.BackColor != value)
                {
                    _calcAllStyle.BackColor = value;

                    OnAllBackColorChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler AllBackColorChanged;
        protected virtual void OnAllBackColorChanged(EventArgs e)
        {
            if (AllBackColorChanged != null) AllBackColorChanged(this, e);
            Invalidate();
        }
        protected static Color DefaultAllForeColor
        {
            get
            {
                TypeConverter convert = TypeDescriptor.GetConverter(typeof(Color));
                return (Color)convert.ConvertFromString(DefaultAllForeColorText);
            }
        }
        [DefaultValue(DefaultAllForeColorText)]
        public Color AllForeColor
        {
            get { return _calcAllStyle.ForeColor; }
            set
            {
                if (_calcAllStyle.ForeColor != value)
                {
                    _calcAllStyle.ForeColor = value;

                    OnAllForeColorChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler AllForeColorChanged;
        protected virtual void OnAllForeColorChanged(EventArgs e)
        {
            if (AllForeColorChanged != null) AllForeColorChanged(this, e);
            Invalidate();
        }

        /// <summary>
        /// Column and row layout. Series rows start right after RowIndexDateTime, at index 2, which
        /// InitializeRows hard-codes. ColumnCount must stay one more than the highest column index,
        /// because InitializeColumns sizes the grid from it.
        /// </summary>
        private const int RowIndexHeader = 0;
        private const int RowIndexDateTime = 1;
        private const int ColumnIndexHeader = 0;
        private const int ColumnIndexLegend = 1;    // * 線の色のみ
        private const int ColumnIndexDataNumber = 2;
        private const int ColumnIndexCursorA = 3;
        private const int ColumnIndexCursorB = 4;
        private const int ColumnIndexCursorAB = 5;
        private const int ColumnIndexUnit = 6;
        private const int ColumnIndexScale = 7;
        private const int ColumnIndexAlarmStatusA = 8;
        private const int ColumnIndexAlarmStatusB = 9;
        private const int ColumnIndexMaxAll = 10;
        private const int ColumnIndexMinAll = 11;
        private const int ColumnIndexAverageAll = 12;
        private const int ColumnIndexSDAll = 13;            // * 標準偏差
        private const int ColumnIndexMedianAll = 14;        // * 中間値
        private const int ColumnIndexMaxCursor = 15;
        private const int ColumnIndexMinCursor = 16;
        private const int ColumnIndexAverageCursor = 17;
        private const int ColumnIndexSDCursor = 18;
        private const int ColumnIndexMedianCursor = 19;
        private const int ColumnCount = 20;

        private const UpdateMode DefaultAutoUpdate = UpdateMode.UserFinished;
        private const bool DefaultShowDataNumber = true;
        private const bool DefaultShowLegendLine = true;
        private const bool DefaultShowCursorData = true;
        private const bool DefaultShowUnit = true;
        private const bool DefaultShowScale = true;
        private const bool DefaultShowAlarmStatus = true;
        private const bool DefaultShowCalcCursorData = true;
        private const bool DefaultShowCalcAllData = true;
        /// <summary>
        /// Each colour text is comma-separated red, green, blue components parsed by the
        /// Default*Color properties. These are protected so derived designers and attributes can
        /// refer to the same text.
        /// </summary>
        protected const string DefaultNormalBackColorText = "255, 255, 255";
        protected const string DefaultNormalForeColorText = "0, 0, 0";
        protected const string DefaultCursorBackColorText = "255, 255, 255";
        protected const string DefaultCursorForeColorText = "0, 0, 0";
        protected const string DefaultAllBackColorText = "255, 255, 255";
        protected const string DefaultAllForeColorText = "0, 0, 0";

        /// <summary>
        /// The three styles are named entries in the grid's Styles collection, created once in the
        /// constructor and shared by whole groups of columns.
        /// </summary>
        private UpdateMode _autoUpdate = DefaultAutoUpdate;
        private readonly C1.Win.C1FlexGrid.CellStyle _normalStyle;
        private readonly C1.Win.C1FlexGrid.CellStyle _calcAllStyle;
        private readonly C1.Win.C1FlexGrid.CellStyle _calcCursorStyle;
        private NorroRio.ProjectARC.Controls.TrendGraph.TrendGraph _trendGraph;
        private IContainer components;

        /// <summary>
        /// OwnerDraw is required for OnOwnerDrawCell to be called at all, so the cursor bars and
        /// legend lines depend on it. The styles must exist before InitializeColumns, which assigns
        /// them to the columns.
        /// </summary>
        public AnalysisData()
        {
            InitializeComponent();

            DrawMode = DrawModeEnum.OwnerDraw;

            _normalStyle = Styles.Add("NormalCells");
            _normalStyle.BackColor = DefaultNormalBackColor;
            _normalStyle.ForeColor = DefaultNormalForeColor;

            _calcAllStyle = Styles.Add("CalcAll");
            _calcAllStyle.BackColor = DefaultAllBackColor;
            _calcAllStyle.ForeColor = DefaultAllForeColor;

            _calcCursorStyle = Styles.Add("CalcCursor");
            _calcCursorStyle.BackColor = DefaultCursorBackColor;
            _calcCursorStyle.ForeColor = DefaultCursorForeColor;

            InitializeColumns();
        }

        /// <summary>
        /// Sets 20 columns, with column 0 fixed as the row-caption column. Captions come from
        /// resources, and each data column is bound to one of the three shared styles; columns left
        /// out of all three arrays keep the grid defaults.
        /// </summary>
        private void InitializeColumns()
        {
            Cols.Count = ColumnCount;
            Cols.Fixed = 1;

            Cols[ColumnIndexHeader].Caption = string.Empty;                               // 空白
            Cols[ColumnIndexLegend].Caption = Resources.AnalysisData_ColumnCaption_Legend;                 // ラベル
            Cols[ColumnIndexDataNumber].Caption = Resources.AnalysisData_ColumnCaption_DataNumber;         // データ数
            Cols[ColumnIndexCursorA].Caption = Resources.AnalysisData_ColumnCaption_CursorA;               // カーソルＡ
            Cols[ColumnIndexCursorB].Caption = Resources.AnalysisData_ColumnCaption_CursorB;               // カーソルＢ
            Cols[ColumnIndexCursorAB].Caption = Resources.AnalysisData_ColumnCaption_CursorAB;             // カーソルＡＢ差
            Cols[ColumnIndexUnit].Caption = Resources.AnalysisData_ColumnCaption_Unit;                     // 単位
            Cols[ColumnIndexScale].Caption = Resources.AnalysisData_ColumnCaption_Scale;                   // 目盛り
            Cols[ColumnIndexAlarmStatusA].Caption = Resources.AnalysisData_ColumnCaption_AlarmStatusA;     // 警報状態Ａ
            Cols[ColumnIndexAlarmStatusB].Caption = Resources.AnalysisData_ColumnCaption_AlarmStatusB;     // 警報状態Ｂ
            Cols[ColumnIndexMaxAll].Caption = Resources.AnalysisData_ColumnCaption_MaxAll;                 // 最大
            Cols[ColumnIndexMinAll].Caption = Resources.AnalysisData_ColumnCaption_MinAll;                 // 最小
            Cols[ColumnIndexAverageAll].Caption = Resources.AnalysisData_ColumnCaption_AverageAll;         // 平均値
            Cols[ColumnIndexSDAll].Caption = Resources.AnalysisData_ColumnCaption_SDAll;                   // 標準偏差
            Cols[ColumnIndexMedianAll].Caption = Resources.AnalysisData_ColumnCaption_MedianAll;           // 中間値

            Cols[ColumnIndexMaxCursor].Caption = Resources.AnalysisData_ColumnCaption_MaxCursor;               // 最大
            Cols[ColumnIndexMinCursor].Caption = Resources.AnalysisData_ColumnCaption_MinCursor;               // 最小
            Cols[ColumnIndexAverageCursor].Caption = Resources.AnalysisData_ColumnCaption_AverageCursor;       // 平均値
            Cols[ColumnIndexSDCursor].Caption = Resources.AnalysisData_ColumnCaption_SDCursor;                 // 標準偏差
            Cols[ColumnIndexMedianCursor].Caption = Resources.AnalysisData_ColumnCaption_MedianCursor;         // 中間値

            Styles.Fixed.TextAlign = TextAlignEnum.CenterCenter;

            int[] normalColumns = { ColumnIndexLegend, ColumnIndexDataNumber, ColumnIndexCursorA, ColumnIndexCursorB, ColumnIndexCursorAB, ColumnIndexUnit, ColumnIndexScale, ColumnIndexAlarmStatusA, ColumnIndexAlarmStatusB };
            foreach (int index in normalColumns)
            {
                Cols[index].Style = _normalStyle;
            }

            int[] calcAll = { ColumnIndexMaxAll, ColumnIndexMinAll, ColumnIndexAverageAll, ColumnIndexSDAll, ColumnIndexMedianAll };
            foreach (int index in calcAll)
            {
                Cols[index].Style = _calcAllStyle;
            }

            int[] calcCursor = { ColumnIndexMaxCursor, ColumnIndexMinCursor, ColumnIndexAverageCursor, ColumnIndexSDCursor, ColumnIndexMedianCursor };
            foreach (int index in calcCursor)
            {
                Cols[index].Style = _calcCursorStyle;
            }

        }

        /// <summary>
        /// Rebuilds the row structure from the current series order: three series give five rows,
        /// with the series at rows 2, 3 and 4. Each series row gets its caption, visibility, data
        /// number, unit and scale text, and the Series itself in UserData for the other methods.
        /// The statistic cells are filled elsewhere.
        /// </summary>
        public void InitializeRows()
        {
            if (TrendGraph != null)
            {
                Rows.Count = TrendGraph.Series.Count + 2;
                Cols.Fixed = 1;
                Rows[RowIndexHeader].Caption = string.Empty;
                Rows[RowIndexDateTime].Caption = Resources.AnalysisData_RowCaption_DateTime;
                
                // Series rows begin after the header row and the date/time row, matching the +2 in
                // the row count.
                int index = 2;
                foreach (NorroRio.ProjectARC.Controls.TrendGraph.Series series in TrendGraph.Series)
                {
                    Row row = Rows[index];
                    row.Caption = series.Legend.Text;
                    row.Visible = series.Visible;
                    row.UserData = series;
                    row[ColumnIndexDataNumber] = series.Legend.Number;
                    row[ColumnIndexUnit] = series.Legend.Unit;

                    // When the series has no axis scale, the scale cell is not written.
                    AxisScale axisScale = series.GetAxisScale();
                    if (axisScale != null)
                    {
                        // Both bounds use the axis scale's own number format before being inserted
                        // into the resource format string.
                        string scaleMinimum = axisScale.Minimum.ToString(axisScale.Format);
                        string scaleMaximum = axisScale.Maximum.ToString(axisScale.Format);

                        row[ColumnIndexScale] = string.Format(Resources.AnalysisData_Format_Scale, scaleMinimum, scaleMaximum);
                    }

                    index++;
                }
                // Fits the caption column and header row to the captions just written.
                AutoSizeCol(ColumnIndexHeader);
                AutoSizeRow(RowIndexHeader);
            }
            else
            {
                Rows.Count = 2;
                Cols.Fixed = 1;
            }

        }

        /// <summary>
        /// For every row that carries a Series, computes statistics over all of the series' plot
        /// points whose IsNormal is true. Rows without one, the header and date/time rows, are
        /// skipped. Values are formatted with the series legend format; when no point qualifies,
        /// all five cells show the invalid-value text.
        /// </summary>
        public void UpdateAnalysisAll()
        {
            foreach (Row row in Rows)
            {
                NorroRio.ProjectARC.Controls.TrendGraph.Series series = row.UserData as NorroRio.ProjectARC.Controls.TrendGraph.Series;

                if (series != null)
                {
                    IEnumerable<NorroRio.ProjectARC.Controls.TrendGraph.PlotData> validDatas = series.PlotData.Where(r => r.IsNormal);
                    CalcResult result = CalcResult.Calculation(validDatas);

                    if (!result.IsEmpty)
                    {
                        string format = series.Legend.Format.GetFormat();
                        Func<double, string> formatter = value => DataStatus.Valid.ToDisplay(value, format);

                        row[ColumnIndexMaxAll] = formatter(result.Maximum);
                        row[ColumnIndexMinAll] = formatter(result.Minimum);
                        row[ColumnIndexAverageAll] = formatter(result.Average);
                        row[ColumnIndexSDAll] = formatter(result.SD);
                        row[ColumnIndexMedianAll] = formatter(result.Median);
                    }
                    else
                    {
                        row[ColumnIndexMaxAll] = Resources.AnalysisData_InvalidText;
                        row[ColumnIndexMinAll] = Resources.AnalysisData_InvalidText;
                        row[ColumnIndexAverageAll] = Resources.AnalysisData_InvalidText;
                        row[ColumnIndexSDAll] = Resources.AnalysisData_InvalidText;
                        row[ColumnIndexMedianAll] = Resources.AnalysisData_InvalidText;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the cursor columns first, so values from an earlier position do not survive when
        /// a cursor is hidden or has no data. With no graph the method stops after clearing.
        /// </summary>
        public void UpdateAnalysisCursor()
        {
            ClearAnalysisCursor();

            if (TrendGraph == null)
                return;

            IDictionary<NorroRio.ProjectARC.Controls.TrendGraph.Series, NorroRio.ProjectARC.Controls.TrendGraph.PlotData> cursorADatas = TrendGraph.Cursors.CursorA.GetPlotData();
            IDictionary<NorroRio.ProjectARC.Controls.TrendGraph.Series, NorroRio.ProjectARC.Controls.TrendGraph.PlotData> cursorBDatas = TrendGraph.Cursors.CursorB.GetPlotData();

            NorroRio.ProjectARC.Controls.TrendGraph.PlotData lastCursorAData = null;
            NorroRio.ProjectARC.Controls.TrendGraph.PlotData lastCursorBData = null;
            // The date/time row shows the time of the point from the first entry of each cursor
            // dictionary; a null point there leaves the cell empty.
            if (cursorADatas.Any())
            {
                KeyValuePair<NorroRio.ProjectARC.Controls.TrendGraph.Series, NorroRio.ProjectARC.Controls.TrendGraph.PlotData> cursorAData = cursorADatas.First();
                lastCursorAData = cursorAData.Value;
                if (lastCursorAData != null)
                    Rows[RowIndexDateTime][ColumnIndexCursorA] = lastCursorAData.Time.ToString(Resources.AnalysisData_DateTimeFormat);
            }
            if (cursorBDatas.Any())
            {
                NorroRio.ProjectARC.Controls.TrendGraph.PlotData cursorBData = cursorBDatas.First().Value;
                lastCursorBData = cursorBData;
                if (lastCursorBData != null)
                    Rows[RowIndexDateTime][ColumnIndexCursorB] = lastCursorBData.Time.ToString(Resources.AnalysisData_DateTimeFormat);
            }
            // Duration makes the time difference non-negative, so A at 10:00:30 and B at 10:00:10
            // shows 20 seconds either way round.
            if (lastCursorAData != null && lastCursorBData != null)
            {
                Rows[RowIndexDateTime][ColumnIndexCursorAB] = (lastCursorAData.Time - lastCursorBData.Time).Duration().ToString(Resources.AnalysisData_TimeSpanFormat);
            }

            // Per-series point collections used for the cursor-range statistics, as returned by
            // the graph's cursors.
            IDictionary<NorroRio.ProjectARC.Controls.TrendGraph.Series, IEnumerable<NorroRio.ProjectARC.Controls.TrendGraph.PlotData>> datas = TrendGraph.Cursors.GetPlotDatas();
            foreach (Row row in Rows)
            {
                NorroRio.ProjectARC.Controls.TrendGraph.Series series = row.UserData as NorroRio.ProjectARC.Controls.TrendGraph.Series;
                if (series != null)
                {
                    DataFormat dataFormat = series.Legend.Format;
                    string formatText = dataFormat.GetFormat();
                    Func<double, string> dataFormatter = value => DataStatus.Valid.ToDisplay(value, formatText);

                    // Every series row is looked up by key in both cursor dictionaries and in
                    // datas. A key whose value is null only leaves that cursor's cells empty.
                    NorroRio.ProjectARC.Controls.TrendGraph.PlotData cursorAData = cursorADatas[series];
                    if (cursorAData != null)
                    {
                        row[ColumnIndexCursorA] = cursorAData.ToString(dataFormat);
                        row[ColumnIndexAlarmStatusA] = series.GetAlarmDisplay(cursorAData);
                    }
                    NorroRio.ProjectARC.Controls.TrendGraph.PlotData cursorBData = cursorBDatas[series];
                    if (cursorBData != null)
                    {
                        row[ColumnIndexCursorB] = cursorBData.ToString(dataFormat);
                        row[ColumnIndexAlarmStatusB] = series.GetAlarmDisplay(cursorBData);
                    }
                    // Unlike the time difference, the value difference is signed A minus B: A 5.0
                    // and B 7.5 give -2.5 before formatting.
                    if (cursorAData != null && cursorBData != null)
                    {
                        row[ColumnIndexCursorAB] = dataFormatter(cursorAData.Data - cursorBData.Data);
                    }

                    // Same rule as the whole-series statistics: only IsNormal points count, and an
                    // empty set shows the invalid-value text.
                    IEnumerable<NorroRio.ProjectARC.Controls.TrendGraph.PlotData> validDatas = datas[series].Where(r => r.IsNormal);
                    CalcResult result = CalcResult.Calculation(validDatas);

                    if (!result.IsEmpty)
                    {
                        row[ColumnIndexMaxCursor] = dataFormatter(result.Maximum);
                        row[ColumnIndexMinCursor] = dataFormatter(result.Minimum);
                        row[ColumnIndexAverageCursor] = dataFormatter(result.Average);
                        row[ColumnIndexSDCursor] = dataFormatter(result.SD);
                        row[ColumnIndexMedianCursor] = dataFormatter(result.Median);
                    }
                    else
                    {
                        row[ColumnIndexMaxCursor] = Resources.AnalysisData_InvalidText;
                        row[ColumnIndexMinCursor] = Resources.AnalysisData_InvalidText;
                        row[ColumnIndexAverageCursor] = Resources.AnalysisData_InvalidText;
                        row[ColumnIndexSDCursor] = Resources.AnalysisData_InvalidText;
                        row[ColumnIndexMedianCursor] = Resources.AnalysisData_InvalidText;
                    }
                }
            }
        }
        /// <summary>
        /// Empties the cursor value, alarm-status and cursor-range statistic columns in every
        /// non-fixed row, which includes the date/time row when only the header row is fixed.
        /// Whole-series statistics, data number, unit and scale are kept.
        /// </summary>
        public void ClearAnalysisCursor()
        {
            int[] clearColumns = { ColumnIndexCursorA, ColumnIndexCursorB, ColumnIndexCursorAB, ColumnIndexAlarmStatusA, ColumnIndexAlarmStatusB, ColumnIndexMaxCursor, ColumnIndexMinCursor, ColumnIndexAverageCursor, ColumnIndexSDCursor, ColumnIndexMedianCursor };// カーソルの列

            foreach (Row row in Rows)
            {
                // ヘッダー行でなければ
                if (row.Index >= Rows.Fixed)
                {
                    // 指定列を空欄に
                    foreach (int columnIndex in clearColumns)
                    {
                        // Content only, so the cell styles assigned in InitializeColumns stay in
                        // place.
                        Clear(ClearFlags.Content, row.Index, columnIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Base drawing runs first. Only three kinds of cell get custom drawing: the cursor A
        /// header, the cursor B header and non-fixed legend cells. All other cells keep the default
        /// drawing because e.Handled stays false.
        /// </summary>
        protected override void OnOwnerDrawCell(OwnerDrawCellEventArgs e)
        {
            base.OnOwnerDrawCell(e);

            if (TrendGraph == null)
                return;

            if (e.Col == ColumnIndexCursorA && e.Row < Rows.Fixed)
            {
                DrawCursorHeader(e, TrendGraph.Cursors.CursorA.Color);
            }
            else if (e.Col == ColumnIndexCursorB && e.Row < Rows.Fixed)
            {
                DrawCursorHeader(e, TrendGraph.Cursors.CursorB.Color);
            }
            else if (e.Col == ColumnIndexLegend && e.Row >= Rows.Fixed)
            {
                DrawLegendCell(e);
            }
        }

        /// <summary>
        /// Draws the normal cell with its caption, then a 5-pixel-wide bar in the cursor's colour
        /// just right of the centred caption. With bounds left 100, width 80 and text width 30, the
        /// centre is 140 and the bar starts at 140 + 15 + 5 = 160, inset 5 pixels from top and
        /// bottom.
        /// </summary>
        private void DrawCursorHeader(OwnerDrawCellEventArgs e, Color color)
        {
            e.DrawCell();

            // The container saves and restores the graphics state, so the SetClip below does not
            // leak into drawing other cells.
            GraphicsContainer container = e.Graphics.BeginContainer();
            try
            {
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = StringAlignment.Center;

                    int labelCenterX = e.Bounds.Left + (e.Bounds.Width / 2);
                    Size labelSize = e.Graphics.MeasureString(e.Text, e.Style.Font, labelCenterX, stringFormat).ToSize();
                    int cursorX = labelCenterX + labelSize.Width / 2 + 5;
                    int cursorY = e.Bounds.Top + 5;
                    int cursorWidth = 5;
                    Rectangle cursorRectangle = new Rectangle(cursorX, cursorY, cursorWidth, e.Bounds.Height - 10);
                    using (SolidBrush brush = new SolidBrush(color))
                    {
                        // On a narrow column the bar may lie past the right edge; clipping to the
                        // cell cuts it off instead of painting over the neighbour.
                        e.Graphics.SetClip(e.Bounds);
                        e.Graphics.FillRectangle(brush, cursorRectangle);
                    }
                }
            }
            finally
            {
                e.Graphics.EndContainer(container);
            }

            // Marks the cell done so the grid does not draw it a second time over the bar.
            e.Handled = true;
        }

        /// <summary>
        /// Paints the background, then a horizontal sample of the series line, inset 10 pixels on
        /// each side at mid-height, with the normal marker at both ends. The border is painted last
        /// so it stays on top. No text is drawn in this column.
        /// </summary>
        private void DrawLegendCell(OwnerDrawCellEventArgs e)
        {
            e.DrawCell(DrawCellFlags.Background);

            NorroRio.ProjectARC.Controls.TrendGraph.Series series = Rows[e.Row].UserData as NorroRio.ProjectARC.Controls.TrendGraph.Series;
            if (series != null)
            {
                MarkerInfo markerInfo = series.Markers.Normal;
                int startX = e.Bounds.Left + 10;
                int endX = e.Bounds.Right - 10;
                int pointY = e.Bounds.Top + (e.Bounds.Height / 2);

                GraphicsContainer container = e.Graphics.BeginContainer();
                try
                {
                    // Uses the graph's own smoothing and pixel offset so the sample looks like the
                    // plotted line. The container restores both afterwards.
                    e.Graphics.SmoothingMode = TrendGraph.Series.SmoothingMode;
                    e.Graphics.PixelOffsetMode = TrendGraph.Series.PixelOffsetMode;

                    using (Pen pen = new Pen(series.Color, series.Width))
                    {
                        pen.Alignment = PenAlignment.Center;
                        pen.DashStyle = series.Style.ToDashStyle();

                        // When the series style maps to DashStyle.Custom, no line is drawn and
                        // only the two markers appear.
                        if (pen.DashStyle != DashStyle.Custom)
                            e.Graphics.DrawLine(pen, startX, pointY, endX, pointY);
                    }

                    markerInfo.Draw(e.Graphics, startX, pointY);
                    markerInfo.Draw(e.Graphics, endX, pointY);
                }
                finally
                {
                    e.Graphics.EndContainer(container);
                }
            }
            e.DrawCell(DrawCellFlags.Border);
            e.Handled = true;
        }

        /// <summary>
        /// Axis changes only affect the scale text, so the rows are rebuilt without recomputing
        /// statistics.
        /// </summary>
        private void TrendGraph_AxisScaleChanged(object sender, EventArgs e)
        {
            InitializeRows();
        }

        /// <summary>
        /// Row count and UserData depend on the series collection, so rows are rebuilt in every
        /// mode. Statistics are recomputed here only under Always.
        /// </summary>
        private void TrendGraph_SeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InitializeRows();

            if (AutoUpdate == UpdateMode.Always)
            {
                UpdateAnalysisAll();
                UpdateAnalysisCursor();
            }
        }

        /// <summary>
        /// Keeps each row's visibility in step with its series, then recomputes under Always. The
        /// repaint picks up any change to colour, width, style or markers drawn in the legend
        /// column.
        /// </summary>
        private void Series_PropertyChanged(object sender, NorroRio.ProjectARC.Controls.TrendGraph.PropertyChangedEventArgs e)
        {
            foreach (Row row in Rows)
            {
                NorroRio.ProjectARC.Controls.TrendGraph.Series series = row.UserData as NorroRio.ProjectARC.Controls.TrendGraph.Series;
                if (series != null)
                    row.Visible = series.Visible;
            }

            switch (AutoUpdate)
            {
                case UpdateMode.Always:
                    UpdateAnalysisAll();
                    UpdateAnalysisCursor();
                    break;

            }
            Invalidate();
        }

        /// <summary>
        /// Time changes recompute only under Always. Moved, Shown and Hidden below also recompute
        /// under UserFinished, and any other mode recomputes nothing.
        /// </summary>
        private void TrendGraph_CursorTimeChanged(object sender, EventArgs e)
        {
            switch (AutoUpdate)
            {
                case UpdateMode.Always:
                    UpdateAnalysisCursor();
                    break;

            }
        }
        private void TrendGraph_CursorMoved(object sender, EventArgs e)
        {
            switch (AutoUpdate)
            {
                case UpdateMode.UserFinished:
                case UpdateMode.Always:
                    UpdateAnalysisCursor();
                    break;
            }
        }
        private void TrendGraph_CursorShown(object sender, EventArgs e)
        {
            switch (AutoUpdate)
            {
                case UpdateMode.UserFinished:
                case UpdateMode.Always:
                    UpdateAnalysisCursor();
                    break;
            }
        }
        private void TrendGraph_CursorHidden(object sender, EventArgs e)
        {
            switch (AutoUpdate)
            {
                case UpdateMode.UserFinished:
                case UpdateMode.Always:
                    UpdateAnalysisCursor();
                    break;
            }
        }
        /// <summary>
        /// Cursor colours are read at drawing time, so a repaint is enough to update the header
        /// bars.
        /// </summary>
        private void TrendGraph_ColorChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        /// <summary>
        /// Immutable result built only through Calculation. An empty input gives the shared Empty
        /// instance, whose fields are all NaN, and IsEmpty compares by reference, so a real result
        /// is never empty.
        /// </summary>
        private class CalcResult
        {
            public double Minimum { get; private set; }
            public double Maximum { get; private set; }
            public double Average { get; private set; }
            public double SD { get; private set; }
            public double Median { get; private set; }

            public bool IsEmpty { get { return ReferenceEquals(this, Empty); } }

            private CalcResult(double minimum, double maximum, double average, double sd, double median)
            {
                Minimum = minimum;
                Maximum = maximum;
                Average = average;
                SD = sd;
                Median = median;
            }

            /// <summary>
            /// Reduces plot points to their Data values; any filtering, such as IsNormal, must be
            /// applied by the caller.
            /// </summary>
            public static CalcResult Calculation(IEnumerable<NorroRio.ProjectARC.Controls.TrendGraph.PlotData> datas)
            {
                return CalcResult.Calculation(datas.Select(r => r.Data));
            }
            /// <summary>
            /// The sequence is enumerated several times (Count, Min, Max, OrderBy, the sum loop),
            /// so a deferred query like the Where passed in is re-run each time and must yield the
            /// same values each time.
            /// </summary>
            public static CalcResult Calculation(IEnumerable<double> datas)
            {
                int count = datas.Count();
                if (count > 0)
                {
                    IOrderedEnumerable<double> orderedDatas = datas.OrderBy(r => r);

                    double minimum = datas.Min();
                    double maximum = datas.Max();
                    double median;
                    // Median for count 4: the index is ceil(2) - 1 = 1, so it averages sorted
                    // items 1 and 2. For count 5 the index is ceil(2.5) - 1 = 2, the middle item.
                    int medianIndex = (int)Math.Ceiling(count / 2.0) - 1;
                    if (count % 2 == 0)
                        median = (orderedDatas.ElementAt(medianIndex) + orderedDatas.ElementAt(medianIndex + 1)) / 2.0;
                    else
                        median = orderedDatas.ElementAt(medianIndex);

                    double sum = 0.0;
                    double sumSquared = 0.0;
                    foreach (double value in orderedDatas)
                    {
                        double data = (double)value;
                        sum += data;
                        sumSquared += data * data;
                    }
                    double average = sum / count;
                    // Population variance as mean of squares minus square of mean: for {2, 4}, sum
                    // 6 and sum of squares 20 give average 3 and variance 20/2 - 9 = 1, so SD is
                    // 1.
                    double encentVariance = (sumSquared / count) - average * average;
                    // Rounding can make the difference slightly negative for nearly equal values;
                    // clamping to zero keeps Math.Sqrt from returning NaN.
                    double sd = Math.Sqrt(Math.Max(0.0, encentVariance));

                    return new CalcResult(minimum, maximum, average, sd, median);
                }
                else
                {
                    return CalcResult.Empty;
                }
            }

            /// <summary>
            /// Single shared sentinel, which is what IsEmpty checks by reference.
            /// </summary>
            private static readonly CalcResult Empty = new CalcResult(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
        }
    }
}
