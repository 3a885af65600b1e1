/*
 * A modal WinForms dialog that edits a TrendSeriesConfig as a FlexGrid table with one row per
 * series record and one column per display setting. The constructor builds the designer controls
 * and then the two header rows and column types. It then adds one data row for each record. While
 * the user edits, the grid handlers do three jobs: a color column's cell button opens a color
 * picker, marker-style columns get owner-drawn combo items, and cells that hold colors or marker
 * styles are painted as swatches or markers. When the form closes with OK, the grid is validated
 * and copied back into the same TrendSeriesConfig instance that was passed in. A failure shows the
 * error and keeps the form open.
 */
namespace NorroRio.ProjectARC.Analyzer
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using NorroRio.ProjectARC.Controls.TrendGraph;
    using NorroRio.ProjectARC.Extentions;

    /// <summary>
    /// トレンド系列設定ダイアログを表現します。
    /// </summary>
    public class TrendSeriesConfigDialog : Form
    {
        #region Constants

        /// <summary>
        /// The grid layout is fixed at two header rows and 26 columns (indexes 0 to 25).
        /// InitializeLayouut, InitializeDisplay, ApplyConfig and the handlers all address cells
        /// through these constants, so they must stay in step with one another.
        /// </summary>
        private const int Header1Row = 0;
        private const int Header2Row = 1;
        private const int HeaderColumn = 0;
        private const int DataNameColumn = 1;
        private const int VisibleColumn = 2;

        /// <summary>
        /// The axis column holds a scale index from 0 to 3, matching the DataMap that
        /// InitializeLayouut builds for it.
        /// </summary>
        private const int AxisColumn = 3;

        /// <summary>
        /// The dot group is a style, color and size triple in columns 4 to 6. A single merged
        /// header cell in row 0 spans the three columns.
        /// </summary>
        private const int DotStyleColumn = 4;
        private const int DotColorColumn = 5;
        private const int DotSizeColumn = 6;

        private const int LineStyleColumn = 7;
        private const int LineColorColumn = 8;
        private const int LineSizeColumn = 9;

        /// <summary>
        /// Each alarm group takes four consecutive columns in the order priority, style, color,
        /// size. A group starts at 10 + 4 × (n − 1), so alarm 3 starts at 10 + 8 = 18.
        /// ValidateConfig compares the four priority columns within a row.
        /// </summary>
        private const int Alarm1PriorityColumn = 10;
        private const int Alarm1StyleColumn = 11;
        private const int Alarm1ColorColumn = 12;
        private const int Alarm1SizeColumn = 13;

        private const int Alarm2PriorityColumn = 14;
        private const int Alarm2StyleColumn = 15;
        private const int Alarm2ColorColumn = 16;
        private const int Alarm2SizeColumn = 17;

        private const int Alarm3PriorityColumn = 18;
        private const int Alarm3StyleColumn = 19;
        private const int Alarm3ColorColumn = 20;
        private const int Alarm3SizeColumn = 21;

        private const int Alarm4PriorityColumn = 22;
        private const int Alarm4StyleColumn = 23;
        private const int Alarm4ColorColumn = 24;
        private const int Alarm4SizeColumn = 25;

        #endregion

        #region Designer

        /// <summary>
        /// This field is never assigned in InitializeComponent, so it can be null when Dispose
        /// runs.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private NorroRio.ComponentOne.Controls.FlexGridEx seriesEditorFlexGrid;
        private System.Windows.Forms.ToolStripButton copyToolButton;
        private System.Windows.Forms.ToolStripButton pasteToolButton;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The null check is needed because components is not created by InitializeComponent;
            // without it, disposing would throw.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the buttons and the grid and applies their localized resources. Only two fixed
        /// rows are created here; data rows are added later by InitializeDisplay. The OK and Cancel
        /// buttons set DialogResult, and that value is what the FormClosing handler tests.
        /// OwnerDraw mode is turned on here so that SeriesEditorFlexGrid_OwnerDrawCell receives
        /// every cell.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendSeriesConfigDialog));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.seriesEditorFlexGrid = new NorroRio.ComponentOne.Controls.FlexGridEx();
            this.copyToolButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)this.seriesEditorFlexGrid).BeginInit();
            this.SuspendLayout();
            //
            // cancelButton
            //
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            //
            // okButton
            //
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            //
            // seriesEditorFlexGrid
            //
            resources.ApplyResources(this.seriesEditorFlexGrid, "seriesEditorFlexGrid");
            this.seriesEditorFlexGrid.AllowCellDelete = false;
            this.seriesEditorFlexGrid.AllowEditing = true;
            this.seriesEditorFlexGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.seriesEditorFlexGrid.Name = "seriesEditorFlexGrid";
            this.seriesEditorFlexGrid.Rows.Count = 2;
            this.seriesEditorFlexGrid.Rows.DefaultSize = 18;
            this.seriesEditorFlexGrid.Rows.Fixed = 2;
            this.seriesEditorFlexGrid.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.seriesEditorFlexGrid.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.seriesEditorFlexGrid.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.SeriesEditorFlexGrid_CellButtonClick);
            this.seriesEditorFlexGrid.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.SeriesEditorFlexGrid_SetupEditor);
            this.seriesEditorFlexGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.SeriesEditorFlexGrid_OwnerDrawCell);
            //
            // copyToolButton
            //
            resources.ApplyResources(this.copyToolButton, "copyToolButton");
            this.copyToolButton.Name = "copyToolButton";
            //
            // pasteToolButton
            //
            resources.ApplyResources(this.pasteToolButton, "pasteToolButton");
            this.pasteToolButton.Name = "pasteToolButton";
            //
            // TrendSeriesConfigDialog
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.seriesEditorFlexGrid);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MinimizeBox = false;
            this.Name = "TrendSeriesConfigDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrendSeriesConfigDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)this.seriesEditorFlexGrid).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// This 9×9 box is used for marker glyphs both in grid cells and in the style combo's
        /// items. The −5 offsets used with it roughly center the glyph in its bounds.
        /// </summary>
        private readonly Size MarkerSize = new Size(9, 9);

        /// <summary>
        /// The model passed to the constructor. ApplyConfig writes edits back into this same object
        /// when the dialog closes with OK, so the caller sees the changes without any copying.
        /// </summary>
        private TrendSeriesConfig _trendSeriesConfig;

        /// <summary>
        /// <see cref="TrendSeriesConfigDialog"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="trendSeriesConfig">系列設定モデル。</param>
        public TrendSeriesConfigDialog(TrendSeriesConfig trendSeriesConfig)
        {
            // The designer controls must exist before Initialize writes headers and rows into the
            // grid.
            this.InitializeComponent();
            this._trendSeriesConfig = trendSeriesConfig;
            this.Initialize(this._trendSeriesConfig);
        }

        /// <summary>
        /// The order matters: column DataTypes and DataMaps are set up before the record values are
        /// written into the rows.
        /// </summary>
        private void Initialize(TrendSeriesConfig trendSeriesConfig)
        {
            this.InitializeLayouut();
            this.InitializeDisplay(trendSeriesConfig);
        }

        /// <summary>
        /// FlexGridの初期化
        /// </summary>
        private void InitializeLayouut()
        {
            {
                // Header row 0 gets a caption in every column. Columns of the same group get the
                // same caption here, and those cells are merged into one below.
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.HeaderColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_DataNumber);
                this.seriesEditorFlexGrid.SetData(
                   TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.DataNameColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_DataName);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.VisibleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_View);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.AxisColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_ScaleBoard);

                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.DotStyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Dot);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.DotColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Dot);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.DotSizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Dot);

                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.LineStyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Line);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.LineColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Line);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.LineSizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Line);

                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm1PriorityColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm1);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm1StyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm1);
                this.seriesEditorFlexGrid.SetData(
                   TrendSeriesConfigDialog.Header1Row, Alarm1ColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm1);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm1SizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm1);

                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm2PriorityColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm2);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm2StyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm2);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm2ColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm2);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm2SizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm2);

                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm3PriorityColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm3);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm3StyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm3);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm3ColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm3);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm3SizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm3);

                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm4PriorityColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm4);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm4StyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm4);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm4ColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm4);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header1Row, Alarm4SizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Alarm4);

                // Header row 1 only labels the sub-columns of the dot, line and alarm groups. The
                // number, name, visible and axis columns have no text here because their row 0
                // cell is merged down over row 1.
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, TrendSeriesConfigDialog.DotStyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_DotType);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, TrendSeriesConfigDialog.DotColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Color);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, TrendSeriesConfigDialog.DotSizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Size);

                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, TrendSeriesConfigDialog.LineStyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_LineType);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, TrendSeriesConfigDialog.LineColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Color);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, TrendSeriesConfigDialog.LineSizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Width);

                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm1PriorityColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Priority);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm1StyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_AlarmType);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm1ColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Color);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm1SizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Size);

                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm2PriorityColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Priority);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm2StyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_AlarmType);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm2ColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Color);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm2SizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Size);

                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm3PriorityColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Priority);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm3StyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_AlarmType);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm3ColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Color);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm3SizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Size);

                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm4PriorityColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Priority);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm4StyleColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_AlarmType);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm4ColorColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Color);
                this.seriesEditorFlexGrid.SetData(
                    TrendSeriesConfigDialog.Header2Row, Alarm4SizeColumn, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Size);
                // Custom merging must be switched on before the ranges are registered; otherwise
                // the grid does not merge them.
                this.seriesEditorFlexGrid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;

                // These four calls join rows 0 and 1 of one column each, so the data number, name,
                // visible and axis captions fill both header rows.
                this.seriesEditorFlexGrid.AddCustomMarge(TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.HeaderColumn, TrendSeriesConfigDialog.Header2Row, TrendSeriesConfigDialog.HeaderColumn);
                this.seriesEditorFlexGrid.AddCustomMarge(TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.DataNameColumn, TrendSeriesConfigDialog.Header2Row, TrendSeriesConfigDialog.DataNameColumn);
                this.seriesEditorFlexGrid.AddCustomMarge(TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.VisibleColumn, TrendSeriesConfigDialog.Header2Row, TrendSeriesConfigDialog.VisibleColumn);
                this.seriesEditorFlexGrid.AddCustomMarge(TrendSeriesConfigDialog.Header1Row, TrendSeriesConfigDialog.AxisColumn, TrendSeriesConfigDialog.Header2Row, TrendSeriesConfigDialog.AxisColumn);

                // These six calls join a span of columns within header row 0, so each group
                // caption sits above its sub-columns. For example, dot covers columns 4 to 6 and
                // alarm 2 covers columns 14 to 17.
                this.seriesEditorFlexGrid.AddCustomMarge(Header1Row, DotStyleColumn, Header1Row, DotSizeColumn);
                this.seriesEditorFlexGrid.AddCustomMarge(Header1Row, LineStyleColumn, Header1Row, LineSizeColumn);
                this.seriesEditorFlexGrid.AddCustomMarge(Header1Row, Alarm1PriorityColumn, Header1Row, Alarm1SizeColumn);
                this.seriesEditorFlexGrid.AddCustomMarge(Header1Row, Alarm2PriorityColumn, Header1Row, Alarm2SizeColumn);
                this.seriesEditorFlexGrid.AddCustomMarge(Header1Row, Alarm3PriorityColumn, Header1Row, Alarm3SizeColumn);
                this.seriesEditorFlexGrid.AddCustomMarge(Header1Row, Alarm4PriorityColumn, Header1Row, Alarm4SizeColumn);
            }

            #region Col設定

            {
                // The axis column stores an int, but the DataMap shows a formatted label in its
                // place.
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.AxisColumn];
                col.DataType = typeof(int);
                // The keys are 0 to 3 and each label is formatted with key + 1, so stored index 0
                // shows the label for scale 1 and index 3 shows it for scale 4.
                col.DataMap = Enumerable.Range(0, 4)
                    .ToDictionary(r => r, r => string.Format(Properties.Resources.TrendSeriesConfigDialog_ScaleBoardFormat, r + 1));
            }
            {
                // The style columns have no DataMap. Their MarkerStyle values are drawn as glyphs
                // by the OwnerDrawCell and DrawItem handlers rather than shown as text.
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.DotStyleColumn];
                col.DataType = typeof(MarkerStyle);
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.DotColorColumn];
                col.DataType = typeof(Color);
                // A ComboList of "..." gives the cell an ellipsis button instead of a text editor.
                // Clicking it raises CellButtonClick, which opens the color picker.
                col.ComboList = "...";
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.DotSizeColumn];
                col.DataType = typeof(MarkerSizeType);
                // The DataMap has one entry for every member of the enum, so every size value
                // shows its display name. A new enum member shows up here automatically.
                col.DataMap = System.Enum.GetValues(typeof(MarkerSizeType)).Cast<MarkerSizeType>()
                    .ToDictionary(r => r, r => r.GetDisplayName());
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.LineStyleColumn];
                col.DataType = typeof(SeriesStyle);
                col.DataMap = System.Enum.GetValues(typeof(SeriesStyle)).Cast<SeriesStyle>()
                               .ToDictionary(r => r, r => r.GetDisplay());
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.LineColorColumn];
                col.DataType = typeof(Color);
                col.ComboList = "...";
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.LineSizeColumn];
                col.DataType = typeof(SeriesThickness);
                col.DataMap = System.Enum.GetValues(typeof(SeriesThickness)).Cast<SeriesThickness>()
                    .ToDictionary(r => r, r => r.GetDisplayName());
            }

            {
                // The priority columns are centered and mapped to display names. ValidateConfig
                // requires the four priority values in a row to be distinct.
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm1PriorityColumn];
                col.DataType = typeof(PriorityLevel);
                col.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                col.DataMap = System.Enum.GetValues(typeof(PriorityLevel)).Cast<PriorityLevel>()
                    .ToDictionary(r => r, r => r.GetDisplayName());
            }

            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm1StyleColumn];
                col.DataType = typeof(MarkerStyle);
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm1ColorColumn];
                col.DataType = typeof(Color);
                col.ComboList = "...";
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm1SizeColumn];
                col.DataType = typeof(MarkerSizeType);
                col.DataMap = System.Enum.GetValues(typeof(MarkerSizeType)).Cast<MarkerSizeType>()
                    .ToDictionary(r => r, r => r.GetDisplayName());
            }

            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm2PriorityColumn];
                col.DataType = typeof(PriorityLevel);
                col.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                col.DataMap = System.Enum.GetValues(typeof(PriorityLevel)).Cast<PriorityLevel>()
                    .ToDictionary(r => r, r => r.GetDisplayName());
            }

            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm2StyleColumn];
                col.DataType = typeof(MarkerStyle);
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm2ColorColumn];
                col.DataType = typeof(Color);
                col.ComboList = "...";
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm2SizeColumn];
                col.DataType = typeof(MarkerSizeType);
                col.DataMap = System.Enum.GetValues(typeof(MarkerSizeType)).Cast<MarkerSizeType>()
                    .ToDictionary(r => r, r => r.GetDisplayName());
            }

            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm3PriorityColumn];
                col.DataType = typeof(PriorityLevel);
                col.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                col.DataMap = System.Enum.GetValues(typeof(PriorityLevel)).Cast<PriorityLevel>()
                    .ToDictionary(r => r, r => r.GetDisplayName());
            }

            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm3StyleColumn];
                col.DataType = typeof(MarkerStyle);
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm3ColorColumn];
                col.DataType = typeof(Color);
                col.ComboList = "...";
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm3SizeColumn];
                col.DataType = typeof(MarkerSizeType);
                col.DataMap = System.Enum.GetValues(typeof(MarkerSizeType)).Cast<MarkerSizeType>()
                    .ToDictionary(r => r, r => r.GetDisplayName());
            }

            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm4PriorityColumn];
                col.DataType = typeof(PriorityLevel);
                col.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                col.DataMap = System.Enum.GetValues(typeof(PriorityLevel)).Cast<PriorityLevel>()
                    .ToDictionary(r => r, r => r.GetDisplayName());
            }

            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm4StyleColumn];
                col.DataType = typeof(MarkerStyle);
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm4ColorColumn];
                col.DataType = typeof(Color);
                col.ComboList = "...";
            }
            {
                var col = this.seriesEditorFlexGrid.Cols[TrendSeriesConfigDialog.Alarm4SizeColumn];
                col.DataType = typeof(MarkerSizeType);
                col.DataMap = System.Enum.GetValues(typeof(MarkerSizeType)).Cast<MarkerSizeType>()
                    .ToDictionary(r => r, r => r.GetDisplayName());
            }

            #endregion
        }

        /// <summary>
        /// FlexGridの表示基データを設定
        /// </summary>
        /// <param name="trendSeriesConfig"></param>
        private void InitializeDisplay(TrendSeriesConfig trendSeriesConfig)
        {
            // Data rows are appended after the fixed header rows. With 5 records, Count goes from
            // 2 to 7 and the records fill rows 2 to 6. This is written for a grid that has only
            // its header rows, so it is run once, from the constructor.
            this.seriesEditorFlexGrid.Rows.Count += trendSeriesConfig.Records.Count;

            // The first data row index equals Rows.Fixed (2), so the records are written below the
            // headers in their list order.
            int rowIndex = this.seriesEditorFlexGrid.Rows.Fixed;
            foreach (var config in trendSeriesConfig.Records)
            {
                C1.Win.C1FlexGrid.Row row = this.seriesEditorFlexGrid.Rows[rowIndex];

                // The data number in column 0 is the key that DisplayConfig and ApplyConfig later
                // use to match each row to its record.
                row[TrendSeriesConfigDialog.HeaderColumn] = config.DataNumber;
                row[TrendSeriesConfigDialog.DataNameColumn] = config.DataName;
                row[TrendSeriesConfigDialog.VisibleColumn] = config.Visible;
                row[TrendSeriesConfigDialog.AxisColumn] = config.AxisScaleIndex;

                row[TrendSeriesConfigDialog.DotStyleColumn] = config.DotStyle;
                row[TrendSeriesConfigDialog.DotColorColumn] = config.DotColor;
                row[TrendSeriesConfigDialog.DotSizeColumn] = config.DotSize;

                row[TrendSeriesConfigDialog.LineStyleColumn] = config.LineStyle;
                row[TrendSeriesConfigDialog.LineColorColumn] = config.LineColor;
                row[TrendSeriesConfigDialog.LineSizeColumn] = config.LineWidth;

                row[TrendSeriesConfigDialog.Alarm1PriorityColumn] = config.Alarm1PriorityLevel;
                row[TrendSeriesConfigDialog.Alarm1StyleColumn] = config.Alarm1Style;
                row[TrendSeriesConfigDialog.Alarm1ColorColumn] = config.Alarm1Color;
                row[TrendSeriesConfigDialog.Alarm1SizeColumn] = config.Alarm1Width;

                row[TrendSeriesConfigDialog.Alarm2PriorityColumn] = config.Alarm2PriorityLevel;
                row[TrendSeriesConfigDialog.Alarm2StyleColumn] = config.Alarm2Style;
                row[TrendSeriesConfigDialog.Alarm2ColorColumn] = config.Alarm2Color;
                row[TrendSeriesConfigDialog.Alarm2SizeColumn] = config.Alarm2Width;

                row[TrendSeriesConfigDialog.Alarm3PriorityColumn] = config.Alarm3PriorityLevel;
                row[TrendSeriesConfigDialog.Alarm3StyleColumn] = config.Alarm3Style;
                row[TrendSeriesConfigDialog.Alarm3ColorColumn] = config.Alarm3Color;
                row[TrendSeriesConfigDialog.Alarm3SizeColumn] = config.Alarm3Width;

                row[TrendSeriesConfigDialog.Alarm4PriorityColumn] = config.Alarm4PriorityLevel;
                row[TrendSeriesConfigDialog.Alarm4StyleColumn] = config.Alarm4Style;
                row[TrendSeriesConfigDialog.Alarm4ColorColumn] = config.Alarm4Color;
                row[TrendSeriesConfigDialog.Alarm4SizeColumn] = config.Alarm4Width;

                rowIndex++;
            }
        }

        /// <summary>
        /// <see cref="_trendSeriesConfig"/>を<see cref="seriesEditorFlexGrid"/>に反映します。
        /// </summary>
        public void DisplayConfig()
        {
            // Refreshes the existing grid rows from the stored model. Rows are not added or
            // removed, so a record without a row stays hidden.
            this.DisplayConfig(this._trendSeriesConfig);
        }

        /// <summary>
        /// <paramref name="seriesConfig"/>を<see cref="seriesEditorFlexGrid"/>に反映します。
        /// </summary>
        /// <param name="seriesConfig">トレンド系列設定モデル。</param>
        private void DisplayConfig(TrendSeriesConfig seriesConfig)
        {
            // Enumerating Rows includes the fixed header rows, and those are skipped by index.
            foreach (C1.Win.C1FlexGrid.Row row in this.seriesEditorFlexGrid.Rows)
            {
                if (row.Index < this.seriesEditorFlexGrid.Rows.Fixed)
                {
                    continue;
                }

                // A row whose column 0 does not hold an int has no data number and is left
                // untouched.
                var dataNumber = row[0] as int?;
                if (!dataNumber.HasValue)
                {
                    continue;
                }

                // Rows are matched to records by data number, not by position, so reordering the
                // grid rows does not mix up settings.
                var record = seriesConfig.Records.FirstOrDefault(r => r.DataNumber == dataNumber.Value);
                if (record == null)
                {
                    // A row with no matching record is filled with the defaults of a new record.
                    // That record is not added to the model.
                    record = new TrendSeriesConfigRecord(dataNumber.Value);
                }

                // Indexes 2 to 9 are the same columns as VisibleColumn through LineSizeColumn. The
                // data name in column 1 is not refreshed.
                row[2] = record.Visible;
                row[3] = record.AxisScaleIndex;
                row[4] = record.DotStyle;
                row[5] = record.DotColor;
                row[6] = record.DotSize;
                row[7] = record.LineStyle;
                row[8] = record.LineColor;
                row[9] = record.LineWidth;

                row[Alarm1PriorityColumn] = record.Alarm1PriorityLevel;
                row[Alarm1StyleColumn] = record.Alarm1Style;
                row[Alarm1ColorColumn] = record.Alarm1Color;
                row[Alarm1SizeColumn] = record.Alarm1Width;

                row[Alarm2PriorityColumn] = record.Alarm2PriorityLevel;
                row[Alarm2StyleColumn] = record.Alarm2Style;
                row[Alarm2ColorColumn] = record.Alarm2Color;
                row[Alarm2SizeColumn] = record.Alarm2Width;

                row[Alarm3PriorityColumn] = record.Alarm3PriorityLevel;
                row[Alarm3StyleColumn] = record.Alarm3Style;
                row[Alarm3ColorColumn] = record.Alarm3Color;
                row[Alarm3SizeColumn] = record.Alarm3Width;

                row[Alarm4PriorityColumn] = record.Alarm4PriorityLevel;
                row[Alarm4StyleColumn] = record.Alarm4Style;
                row[Alarm4ColorColumn] = record.Alarm4Color;
                row[Alarm4SizeColumn] = record.Alarm4Width;
            }
        }

        /// <summary>
        /// <paramref name="seriesConfig"/>に<see cref="seriesEditorFlexGrid"/>に反映された値を適用します。
        /// </summary>
        /// <param name="seriesConfig">トレンド系列設定モデル。</param>
        private void ApplyConfig(TrendSeriesConfig seriesConfig)
        {
            // Copies grid values into seriesConfig. FormClosing calls this only after
            // ValidateConfig has passed, so a priority clash leaves the model unchanged.
            foreach (C1.Win.C1FlexGrid.Row row in this.seriesEditorFlexGrid.Rows)
            {
                if (row.Index < this.seriesEditorFlexGrid.Rows.Fixed)
                {
                    continue;
                }

                var dataNumber = row[0] as int?;
                if (!dataNumber.HasValue)
                {
                    continue;
                }

                // Matching is by data number, the same as in DisplayConfig. Each row updates at
                // most the first record with that number.
                var record = seriesConfig.Records.FirstOrDefault(r => r.DataNumber == dataNumber.Value);
                if (record == null)
                {
                    record = new TrendSeriesConfigRecord(dataNumber.Value);
                    // Unlike DisplayConfig, a row without a record here gets a new record, and
                    // that record is appended to the model.
                    seriesConfig.Records.Add(record);
                }

                // Each cell is read with as and a fallback. An empty cell or a value of another
                // type becomes the default shown, for example false for visibility, index 0 for
                // the axis and Color.Empty for colors, so a blank cell never throws.
                record.Visible = row[2] as bool? ?? false;
                record.AxisScaleIndex = row[3] as int? ?? 0;
                record.DotStyle = row[4] as MarkerStyle? ?? 0;
                record.DotColor = row[5] as Color? ?? Color.Empty;
                record.DotSize = row[6] as MarkerSizeType? ?? MarkerSizeType.Middle;
                record.LineStyle = row[7] as SeriesStyle? ?? SeriesStyle.Line;
                record.LineColor = row[8] as Color? ?? Color.Empty;
                record.LineWidth = row[9] as SeriesThickness? ?? 0;

                // An empty priority cell becomes PriorityLevel1, the same fallback that
                // ValidateConfig uses, so validation checks the values that are actually stored.
                record.Alarm1PriorityLevel = (PriorityLevel)(row[Alarm1PriorityColumn] as PriorityLevel? ?? PriorityLevel.PriorityLevel1);
                record.Alarm1Style = row[Alarm1StyleColumn] as MarkerStyle? ?? 0;
                record.Alarm1Color = row[Alarm1ColorColumn] as Color? ?? Color.Empty;
                record.Alarm1Width = row[Alarm1SizeColumn] as MarkerSizeType? ?? MarkerSizeType.Middle;

                record.Alarm2PriorityLevel = (PriorityLevel)(row[Alarm2PriorityColumn] as PriorityLevel? ?? PriorityLevel.PriorityLevel1);
                record.Alarm2Style = row[Alarm2StyleColumn] as MarkerStyle? ?? 0;
                record.Alarm2Color = row[Alarm2ColorColumn] as Color? ?? Color.Empty;
                record.Alarm2Width = row[Alarm2SizeColumn] as MarkerSizeType? ?? MarkerSizeType.Middle;

                record.Alarm3PriorityLevel = (PriorityLevel)(row[Alarm3PriorityColumn] as PriorityLevel? ?? PriorityLevel.PriorityLevel1);
                record.Alarm3Style = row[Alarm3StyleColumn] as MarkerStyle? ?? 0;
                record.Alarm3Color = row[Alarm3ColorColumn] as Color? ?? Color.Empty;
                record.Alarm3Width = row[Alarm3SizeColumn] as MarkerSizeType? ?? MarkerSizeType.Middle;

                record.Alarm4PriorityLevel = (PriorityLevel)(row[Alarm4PriorityColumn] as PriorityLevel? ?? PriorityLevel.PriorityLevel1);
                record.Alarm4Style = row[Alarm4StyleColumn] as MarkerStyle? ?? 0;
                record.Alarm4Color = row[Alarm4ColorColumn] as Color? ?? Color.Empty;
                record.Alarm4Width = row[Alarm4SizeColumn] as MarkerSizeType? ?? MarkerSizeType.Middle;
            }
        }

        /// <summary>
        /// Throws InvalidOperationException for the first data row whose four alarm priorities are
        /// not all different. The caller in FormClosing turns this into an error message.
        /// </summary>
        private void ValidateConfig()
        {
            foreach (C1.Win.C1FlexGrid.Row row in this.seriesEditorFlexGrid.Rows)
            {
                if (row.Index < row.Grid.Rows.Fixed)
                {
                    continue;
                }

                // Empty cells count as PriorityLevel1 here, so two blank priority cells in one row
                // count as a duplicate.
                var priorities = new PriorityLevel[]
                {
                    (PriorityLevel)(row[Alarm1PriorityColumn] as PriorityLevel? ?? PriorityLevel.PriorityLevel1),
                    (PriorityLevel)(row[Alarm2PriorityColumn] as PriorityLevel? ?? PriorityLevel.PriorityLevel1),
                    (PriorityLevel)(row[Alarm3PriorityColumn] as PriorityLevel? ?? PriorityLevel.PriorityLevel1),
                    (PriorityLevel)(row[Alarm4PriorityColumn] as PriorityLevel? ?? PriorityLevel.PriorityLevel1),
                };

                // Distinct removes repeated values. For example, [Level1, Level2, Level1, Level3]
                // has 3 distinct values against 4 entries, so the row is rejected.
                if (priorities.Distinct().Count() != priorities.Length)
                {
                    // The message is built from the row's data number (column 0), which identifies
                    // the offending row to the user.
                    var message = string.Format(
                        Properties.Resources.TrendSeriesConfigDialog_MessageFormat_PriorityDuplication, row[0]);
                    throw new InvalidOperationException(message);
                }
            }
        }

        /// <summary>
        /// FlexGridのボタンクリック時の処理。
        /// </summary>
        private void SeriesEditorFlexGrid_CellButtonClick(
            object sender,
            C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Handles the ellipsis button of every column, but acts only on Color columns. Other
            // columns keep their default behavior.
            var flexGrid = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
            var column = flexGrid.Cols[e.Col];
            if (column.DataType == typeof(Color))
            {
                // An empty cell opens the picker with Color.Empty as its starting color.
                var color = column[e.Row] as Color? ?? Color.Empty;

                using (var dialogue = new ColorDialog())
                {
                    dialogue.Color = color;

                    // The picker is owned by this dialog and is disposed by the using block.
                    var dialogResult = dialogue.ShowDialog(this);
                    if (dialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // The cell is written only on OK, so cancelling the picker leaves the
                        // previous color. The new value is repainted as a swatch by OwnerDrawCell.
                        flexGrid.SetData(e.Row, e.Col, dialogue.Color);
                    }
                }
            }
        }

        /// <summary>
        /// FlexGridのエディットカラム選択時の処理。
        /// 例）
        /// 系列タイプにアラート表示方式を選択したときは、描画モード変更。
        /// </summary>
        private void SeriesEditorFlexGrid_SetupEditor(
            object sender,
            C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Runs each time a cell editor is prepared. The grid reuses its combo box editor
            // across columns, so the draw mode has to be reset on every call.
            var flexEditor = sender as C1.Win.C1FlexGrid.C1FlexGrid;
            if (flexEditor != null)
            {
                var comboBox = flexEditor.Editor as System.Windows.Forms.ComboBox;
                if (comboBox != null)
                {
                    // The dropdown list is made as wide as the cell editor.
                    comboBox.DropDownWidth = comboBox.Width;

                    // Only the dot style and the four alarm style columns hold MarkerStyle values,
                    // and those get glyphs in their list.
                    var ownerDrawColumns = new[]
                    {
                        DotStyleColumn,
                        Alarm1StyleColumn, Alarm2StyleColumn, Alarm3StyleColumn, Alarm4StyleColumn,
                    };

                    if (ownerDrawColumns.Contains(e.Col))
                    {
                        comboBox.DrawMode = DrawMode.OwnerDrawFixed;
                        // Removing the handler before adding it keeps at most one subscription on
                        // the reused combo box, however often the editor is set up. Without this,
                        // each item would be drawn once per extra subscription.
                        comboBox.DrawItem -= new DrawItemEventHandler(Editor_DrawItemOfType);
                        comboBox.DrawItem += new DrawItemEventHandler(Editor_DrawItemOfType);
                    }
                    else
                    {
                        // Other columns switch back to normal text drawing and detach the handler,
                        // so mapped names show as text.
                        comboBox.DrawMode = DrawMode.Normal;
                        comboBox.DrawItem -= new DrawItemEventHandler(Editor_DrawItemOfType);
                    }
                }
            }
        }

        /// <summary>
        /// 系列タイプのリストボックスアイテム描画時の処理。
        /// </summary>
        private void Editor_DrawItemOfType(object sender, DrawItemEventArgs e)
        {
            // The background and focus rectangle are drawn first so the selected item stays
            // highlighted under the glyph.
            e.DrawBackground();
            e.DrawFocusRectangle();

            var comboBox = sender as ComboBox;
            if (comboBox != null && e.Index >= 0)
            {
                // An item that is not a MarkerStyle is drawn as a circle.
                var markerStyle = comboBox.Items[e.Index] as MarkerStyle?
                    ?? MarkerStyle.Circle;

                // For an item 18 px high at Top = 0, top = 0 + 9 − 5 = 4, so the 9 px marker spans
                // 4 to 13, about the vertical center. The left edge is computed the same way
                // across the width.
                int top = e.Bounds.Top + e.Bounds.Height / 2 - 5;
                int left = e.Bounds.Left + e.Bounds.Width / 2 - 5;

                var rect = new Rectangle(left, top, MarkerSize.Width, MarkerSize.Height);
                // The container keeps the antialiasing and pixel-offset settings local to this
                // glyph, so later drawing on the same Graphics is not affected.
                var savedState = e.Graphics.BeginContainer();
                try
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

                    markerStyle.Draw(e.Graphics, Color.Black, new RectangleF[] { rect });
                }
                finally
                {
                    e.Graphics.EndContainer(savedState);
                }
            }
        }

        /// <summary>
        /// FlexGridのOwnerDraw！
        /// 派生元共通で動かして良いものなのかは疑問がありますが、
        /// 動く分は構わないって感じです。。
        /// </summary>
        private void SeriesEditorFlexGrid_OwnerDrawCell(
            object sender,
            C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // Runs for every cell, headers included, because the grid uses OwnerDraw mode. Cells
            // that hold neither a Color nor a MarkerStyle keep Handled false, so the grid draws
            // them itself.
            var flexGrid = (C1.Win.C1FlexGrid.C1FlexGrid)sender;

            // Column type is not checked: any cell whose value is a Color is drawn as a swatch.
            var color = flexGrid.GetData(e.Row, e.Col) as Color?;
            if (color.HasValue)
            {
                // The grid draws the cell background and border; only the content is replaced.
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Border);

                // The swatch is inset 3 px from the top and left and shrunk by 8. In a 60×18 cell
                // it is a 52×10 rectangle at (3,3). DrawRectangle's outline adds one pixel, so the
                // swatch ends at 55, clear of the right edge.
                int top = e.Bounds.Top + 3;
                int left = e.Bounds.Left + 3;
                int width = e.Bounds.Width - 8;
                int height = e.Bounds.Height - 8;
                var rect = new Rectangle(left, top, width, height);
                // The pen and brush wrap GDI+ objects, so they are disposed as soon as the swatch
                // is drawn.
                using (var pen = new Pen(Color.Black))
                using (var brush = new SolidBrush(color.Value))
                {
                    e.Graphics.FillRectangle(brush, rect);
                    e.Graphics.DrawRectangle(pen, rect);
                }

                // Handled stops the grid from also drawing its own text for the value over the
                // swatch.
                e.Handled = true;
            }

            // A value cannot be both a Color and a MarkerStyle, so at most one of the two branches
            // draws a cell.
            var markerStyle = flexGrid.GetData(e.Row, e.Col) as MarkerStyle?;
            if (markerStyle.HasValue)
            {
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Border);

                // The marker is centered the same way as in Editor_DrawItemOfType, so the cell and
                // the dropdown show the same glyph.
                int top = e.Bounds.Top + e.Bounds.Height / 2 - 5;
                int left = e.Bounds.Left + e.Bounds.Width / 2 - 5;

                var rect = new Rectangle(left, top, MarkerSize.Width, MarkerSize.Height);
                var savedState = e.Graphics.BeginContainer();
                try
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                    markerStyle.Value.Draw(e.Graphics, Color.Black, new RectangleF[] { rect });
                }
                finally
                {
                    e.Graphics.EndContainer(savedState);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Validation and write-back run only when the dialog closes with OK. A close via Cancel or
        /// the window box leaves the model untouched.
        /// </summary>
        private void TrendSeriesConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ダイアログのResultがOKだったら
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Validation runs before ApplyConfig so that a rejected grid changes nothing
                    // in _trendSeriesConfig.
                    this.ValidateConfig();
                    this.ApplyConfig(this._trendSeriesConfig);
                }
                catch (Exception exception)
                {
                    // Any exception from validation or write-back is shown with the application
                    // title, not just priority clashes.
                    System.Windows.Forms.MessageBox.Show(this, exception.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Cancelling the close keeps the dialog open with the user's edits, so they
                    // can correct the row and press OK again.
                    e.Cancel = true;
                }
            }
        }
    }
}
