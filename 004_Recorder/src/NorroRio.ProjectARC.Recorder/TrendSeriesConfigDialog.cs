/*
 * Edits the trend display settings of each data entry in one group record, using a grid with two
 * fixed header rows and one body row per entry. The constructor builds the grid: it sets header
 * captions and merges, adds each entry's number and name, and gives every setting column a type
 * and a value map. DisplayConfig copies the group's TrendConfig.Series records into the grid,
 * matching them by data number, and ApplyConfig writes the grid back into those records. Nothing
 * in the class calls either method, so the setting cells stay empty until DisplayConfig runs, and
 * edits reach the records only through ApplyConfig. The cell-drawing and editor handlers show
 * colors as swatches and marker styles as glyphs, and they open a color picker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Extentions;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// トレンドのデータ表示設定
    /// </summary>
    public class TrendSeriesConfigDialog : Form
    {
        /// <summary>
        /// InitializeComponent sets Rows.Fixed to 2, so these are the two header rows and body rows
        /// start at index 2.
        /// </summary>
        private const int RowIndexHeader1 = 0;
        private const int RowIndexHeader2 = 1;

        /// <summary>
        /// DisplayConfig and ApplyConfig declare the same column numbers again as local constants,
        /// and SetupEditor hard-codes 4 for the dot style column, so moving a column means changing
        /// all three places.
        /// </summary>
        private const int ColumnIndexHeader = 0;
        private const int ColumnIndexDataName = 1;
        private const int ColumnIndexVisible = 2;
        private const int ColumnIndexAxis = 3;
        private const int ColumnIndexDotStyle = 4;
        private const int ColumnIndexDotColor = 5;
        private const int ColumnIndexDotSize = 6;
        private const int ColumnIndexLineStyle = 7;
        private const int ColumnIndexLineColor = 8;
        private const int ColumnIndexLineSize = 9;

        /// <summary>
        /// Size of the marker glyph drawn in cells and dropdown items; the drawing code centres it
        /// by subtracting a fixed 5 from the midpoint.
        /// </summary>
        private readonly Size MarkerSize = new Size(9, 9);

        /// <summary>
        /// Its EntryDatas decide which body rows exist, and its TrendConfig.Series is what
        /// DisplayConfig reads and ApplyConfig changes.
        /// </summary>
        private EntryGroupConfigRecord _groupRecord;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="groupRecord"></param>
        public TrendSeriesConfigDialog(EntryGroupConfigRecord groupRecord)
        {
            // Must run first, because it creates seriesEditorFlexGrid and sets the two fixed rows
            // that InitializeGrid builds on.
            InitializeComponent();
            _groupRecord = groupRecord;

            InitializeGrid(groupRecord);
        }

        #region Init

        private void InitializeGrid(EntryGroupConfigRecord groupRecord)
        {
            // ヘッダー表示
            seriesEditorFlexGrid.SetData(RowIndexHeader1, ColumnIndexHeader, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_DataNumber);
            seriesEditorFlexGrid.SetData(RowIndexHeader1, ColumnIndexDataName, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_DataName);
            seriesEditorFlexGrid.SetData(RowIndexHeader1, ColumnIndexVisible, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_View);
            seriesEditorFlexGrid.SetData(RowIndexHeader1, ColumnIndexAxis, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_ScaleBoard);
            // The three dot columns get the same row-0 caption, as do the three line columns, so
            // the merges below can show one caption over each group while row 1 carries the
            // per-column captions.
            seriesEditorFlexGrid.SetData(RowIndexHeader1, ColumnIndexDotStyle, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Dot);
            seriesEditorFlexGrid.SetData(RowIndexHeader1, ColumnIndexDotColor, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Dot);
            seriesEditorFlexGrid.SetData(RowIndexHeader1, ColumnIndexDotSize, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Dot);
            seriesEditorFlexGrid.SetData(RowIndexHeader1, ColumnIndexLineStyle, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Line);
            seriesEditorFlexGrid.SetData(RowIndexHeader1, ColumnIndexLineColor, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Line);
            seriesEditorFlexGrid.SetData(RowIndexHeader1, ColumnIndexLineSize, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader_Line);

            seriesEditorFlexGrid.SetData(RowIndexHeader2, ColumnIndexDotStyle, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Type);
            seriesEditorFlexGrid.SetData(RowIndexHeader2, ColumnIndexDotColor, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Color);
            seriesEditorFlexGrid.SetData(RowIndexHeader2, ColumnIndexDotSize, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Size);

            seriesEditorFlexGrid.SetData(RowIndexHeader2, ColumnIndexLineStyle, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Type);
            seriesEditorFlexGrid.SetData(RowIndexHeader2, ColumnIndexLineColor, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Color);
            seriesEditorFlexGrid.SetData(RowIndexHeader2, ColumnIndexLineSize, Properties.Resources.TrendSeriesConfigDialog_ColumnHeader2_Width);

            // The first four columns join rows 0 and 1 of the same column, while the dot and line
            // groups join row 0 across their three columns; these ranges are used because
            // AllowMerging is set to Custom afterwards.
            seriesEditorFlexGrid.AddCustomMarge(RowIndexHeader1, ColumnIndexHeader, 1, ColumnIndexHeader);
            seriesEditorFlexGrid.AddCustomMarge(RowIndexHeader1, ColumnIndexDataName, 1, ColumnIndexDataName);
            seriesEditorFlexGrid.AddCustomMarge(RowIndexHeader1, ColumnIndexVisible, 1, ColumnIndexVisible);
            seriesEditorFlexGrid.AddCustomMarge(RowIndexHeader1, ColumnIndexAxis, 1, ColumnIndexAxis);
            seriesEditorFlexGrid.AddCustomMarge(RowIndexHeader1, ColumnIndexDotStyle, 0, ColumnIndexDotSize);
            seriesEditorFlexGrid.AddCustomMarge(RowIndexHeader1, ColumnIndexLineStyle, 0, ColumnIndexLineSize);

            seriesEditorFlexGrid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;

            // ３行目にデータを追加する。
            var flexGridEx = seriesEditorFlexGrid;
            // Rows.Count is 2 here, so adding EntryDatas.Count gives one body row per entry: for
            // example, 3 entries give rows 2, 3 and 4, and an empty list adds none.
            flexGridEx.Rows.Count += groupRecord.EntryDatas.Count;
            // Rows.Fixed is 2, so the first entry goes into index 2.
            var latestRowIndex = flexGridEx.Rows.Fixed;
            foreach (var entryDataConfigRecord in groupRecord.EntryDatas)
            {
                var row = flexGridEx.Rows[latestRowIndex];
                // DisplayConfig and ApplyConfig read this value back with "as int?" and skip any
                // row where that cast fails.
                row[ColumnIndexHeader] = entryDataConfigRecord.DataNumber;
                row[ColumnIndexDataName] = entryDataConfigRecord.DataName;
                latestRowIndex++;
            }

            // 列型配置
            {
                // Cells store a 0-based axis index but show 1-based text: keys 0 to 3 are
                // formatted with 1 to 4, so the stored index 2 is shown with the number 3.
                var c = flexGridEx.Cols[ColumnIndexAxis];
                c.DataType = typeof(int);
                c.DataMap = Enumerable.Range(0, 4).ToDictionary(r => r, r => string.Format(Properties.Resources.TrendSeriesConfigDialog_ScaleBoardFormat, r + 1));
            }
            {
                // This column has no DataMap; OwnerDrawCell draws its values as marker glyphs, and
                // Editor_DrawItemOfType draws its dropdown items.
                var c = flexGridEx.Cols[ColumnIndexDotStyle];
                c.DataType = typeof(MarkerStyle);
            }
            {
                // The "..." combo list puts a button in the cell, and clicking it raises
                // CellButtonClick, which opens the color picker.
                var c = flexGridEx.Cols[ColumnIndexDotColor];
                c.DataType = typeof(Color);
                c.ComboList = "...";
            }
            {
                var c = flexGridEx.Cols[ColumnIndexDotSize];
                c.DataType = typeof(MarkerSizeType);
                // Maps every enum value to display text, so the cell shows the text but keeps the
                // enum value that ApplyConfig reads with "as MarkerSizeType?".
                c.DataMap = Enum.GetValues(typeof(MarkerSizeType)).Cast<MarkerSizeType>().ToDictionary(r => r, r => r.GetDisplayName());
            }
            {
                var c = flexGridEx.Cols[ColumnIndexLineStyle];
                c.DataType = typeof(SeriesStyle);
                c.DataMap = Enum.GetValues(typeof(SeriesStyle)).Cast<SeriesStyle>().ToDictionary(r => r, r => r.GetDisplay());
            }
            {
                var c = flexGridEx.Cols[ColumnIndexLineColor];
                c.DataType = typeof(Color);
                c.ComboList = "...";
            }
            {
                var c = flexGridEx.Cols[ColumnIndexLineSize];
                c.DataType = typeof(SeriesThickness);
                c.DataMap = Enum.GetValues(typeof(SeriesThickness)).Cast<SeriesThickness>().ToDictionary(r => r, r => r.GetDisplayName());
            }
        }

        #endregion Init

        #region グリッドに設定値を表示する

        /// <summary>
        /// データを表示
        /// </summary>
        public void DisplayConfig()
        {
            // Uses the group passed to the constructor.
            DisplayConfig(_groupRecord.TrendConfig.Series);
        }

        /// <summary>
        /// For a data number that has no record, a new default record is built only to show its
        /// values and is not added to seriesConfig; records whose DataNumber matches no grid row
        /// are left alone.
        /// </summary>
        private void DisplayConfig(TrendSeriesConfig seriesConfig)
        {
            // Same values as the class-level column constants.
            const int ColumnIndex_DataNumber = 0;
            const int ColumnIndex_Visible = 2;
            const int ColumnIndex_Axis = 3;
            const int ColumnIndex_DotStyle = 4;
            const int ColumnIndex_DotColor = 5;
            const int ColumnIndex_DotSize = 6;
            const int ColumnIndex_LineStyle = 7;
            const int ColumnIndex_LineColor = 8;
            const int ColumnIndex_LineWidth = 9;

            foreach (C1.Win.C1FlexGrid.Row row in seriesEditorFlexGrid.Rows)
            {
                // Skips the two header rows, which hold captions and no data.
                if (row.Index < seriesEditorFlexGrid.Rows.Fixed)
                    continue;

                var dataNumber = row[ColumnIndex_DataNumber] as int?;
                if (dataNumber.HasValue)
                {
                    // If more than one record has the same DataNumber, only the first one found is
                    // shown.
                    var record = seriesConfig.Records.FirstOrDefault(r => r.DataNumber == dataNumber.Value) ?? new TrendSeriesConfigRecord(dataNumber.Value);

                    row[ColumnIndex_Visible] = record.Visible;
                    row[ColumnIndex_Axis] = record.AxisScaleIndex;
                    row[ColumnIndex_DotStyle] = record.DotStyle;
                    row[ColumnIndex_DotColor] = record.DotColor;
                    row[ColumnIndex_DotSize] = record.DotSize;
                    row[ColumnIndex_LineStyle] = record.LineStyle;
                    row[ColumnIndex_LineColor] = record.LineColor;
                    row[ColumnIndex_LineWidth] = record.LineWidth;
                }
            }
        }
        #endregion グリッドに設定値を表示する

        #region グリッドの設定値を保存する

        /// <summary>
        /// データを設定する
        /// </summary>
        public void ApplyConfig()
        {
            ApplyConfig(_groupRecord.TrendConfig.Series);
        }

        /// <summary>
        /// Unlike DisplayConfig, this appends a record for each data number that has none, so after
        /// it runs every grid row has a record in seriesConfig.
        /// </summary>
        private void ApplyConfig(TrendSeriesConfig seriesConfig)
        {
            const int ColumnIndex_DataNumber = 0;
            const int ColumnIndex_Visible = 2;
            const int ColumnIndex_Axis = 3;
            const int ColumnIndex_DotStyle = 4;
            const int ColumnIndex_DotColor = 5;
            const int ColumnIndex_DotSize = 6;
            const int ColumnIndex_LineStyle = 7;
            const int ColumnIndex_LineColor = 8;
            const int ColumnIndex_LineWidth = 9;

            foreach (C1.Win.C1FlexGrid.Row row in seriesEditorFlexGrid.Rows)
            {
                if (row.Index < seriesEditorFlexGrid.Rows.Fixed)
                    continue;

                var dataNumber = row[ColumnIndex_DataNumber] as int?;
                if (dataNumber.HasValue)
                {
                    // Matches the first record with this DataNumber, the same one DisplayConfig
                    // showed, so both methods work on the same record.
                    var record = seriesConfig.Records.FirstOrDefault(r => r.DataNumber == dataNumber.Value);
                    if (record == null)
                    {
                        record = new TrendSeriesConfigRecord(dataNumber.Value);
                        seriesConfig.Records.Add(record);
                    }

                    // A cell that is empty or holds an unexpected type falls back: hidden, axis 0,
                    // no marker, Color.Empty, Small dots, Fine line and x1 width.
                    record.Visible = (row[ColumnIndex_Visible] as bool?).GetValueOrDefault(false);
                    record.AxisScaleIndex = (row[ColumnIndex_Axis] as int?).GetValueOrDefault(0);
                    record.DotStyle = (row[ColumnIndex_DotStyle] as MarkerStyle?).GetValueOrDefault(MarkerStyle.None);
                    record.DotColor = (row[ColumnIndex_DotColor] as Color?).GetValueOrDefault(Color.Empty);
                    record.DotSize = (row[ColumnIndex_DotSize] as MarkerSizeType?).GetValueOrDefault(MarkerSizeType.Small);
                    record.LineStyle = (row[ColumnIndex_LineStyle] as SeriesStyle?).GetValueOrDefault(SeriesStyle.Fine);
                    record.LineColor = (row[ColumnIndex_LineColor] as Color?).GetValueOrDefault(Color.Empty);
                    record.LineWidth = (row[ColumnIndex_LineWidth] as SeriesThickness?).GetValueOrDefault(SeriesThickness.x1);
                }
            }
        }
        #endregion グリッドの設定値を保存する


        #region BackgroundColorエディタ対応

        /// <summary>
        /// カラーピッカー表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void seriesEditorFlexGrid_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            var grid = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
            var col = grid.Cols[e.Col];
            // Only the two Color columns act on the button click; the check uses the column's
            // DataType, not its index.
            if (col.DataType == typeof(Color))
            {
                // The current cell color seeds the dialog, and an empty cell starts from
                // Color.Empty.
                var c = col[e.Row] as Color? ?? Color.Empty;
                using (var dlg = new ColorDialog { Color = c })
                {
                    var dr = dlg.ShowDialog(this);
                    // Cancelling leaves the cell unchanged.
                    if (dr == DialogResult.OK)
                        grid.SetData(e.Row, e.Col, dlg.Color);
                }
            }
        }

        /// <summary>
        /// The grid's DrawMode is OwnerDraw, so this runs for each cell and chooses by the type of
        /// the cell's value; cells holding anything other than a Color or a MarkerStyle are left to
        /// the grid's default drawing.
        /// </summary>
        private void seriesEditorFlexGrid_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            var grid = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
            if (grid.GetData(e.Row, e.Col) is Color)
            {
                // Only the background and border are painted, so the value's text is never drawn
                // under the swatch.
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Border);

                // Insets the swatch 3 px from the top-left and shrinks it by 8 px: a 60×18 cell
                // gets a 52×10 rectangle.
                var top = e.Bounds.Top + 3;
                var left = e.Bounds.Left + 3;
                var width = e.Bounds.Width - 8;
                var height = e.Bounds.Height - 8;
                var rect = new Rectangle(left, top, width, height);
                using (var pen = new Pen(Color.Black))
                using (var color = new SolidBrush((Color)grid.GetData(e.Row, e.Col)))
                {
                    e.Graphics.FillRectangle(color, rect);
                    e.Graphics.DrawRectangle(pen, rect);
                }
                // Marks the cell as drawn so the grid doesn't draw its own content over the
                // swatch.
                e.Handled = true;
            }
            else if (grid.GetData(e.Row, e.Col) is MarkerStyle)
            {
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Border);

                // Centres the 9×9 glyph: in a cell 18 px high, top is Top + 9 - 5 = Top + 4.
                var top = e.Bounds.Top + e.Bounds.Height / 2 - 5;
                var left = e.Bounds.Left + e.Bounds.Width / 2 - 5;
                var rect = new Rectangle(left, top, MarkerSize.Width, MarkerSize.Height);
                // The container limits the smoothing and pixel-offset changes to this glyph, and
                // the finally block restores the earlier Graphics state even if Draw throws.
                var state = e.Graphics.BeginContainer();
                try
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                    ((MarkerStyle)grid.GetData(e.Row, e.Col)).Draw(e.Graphics, Color.Black, new RectangleF[] { rect });
                }
                finally
                {
                    e.Graphics.EndContainer(state);
                }
                // Stops the grid from drawing the enum's text over the glyph.
                e.Handled = true;
            }
        }

        /// <summary>
        /// コンボボックスの描画設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void seriesEditorFlexGrid_SetupEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            var grid = sender as C1.Win.C1FlexGrid.C1FlexGrid;
            if (grid != null)
            {
                // Only combo box editors are adjusted; other editors are left as the grid set them
                // up.
                var comboBox = grid.Editor as ComboBox;
                if (comboBox != null)
                {
                    // Makes the dropdown list as wide as the cell's editor.
                    comboBox.DropDownWidth = comboBox.Width;
                    // 4 is ColumnIndexDotStyle, so only the marker column gets owner-drawn items.
                    var columnIndexs = new[] { 4 };
                    if (columnIndexs.Contains(e.Col))
                    {
                        comboBox.DrawMode = DrawMode.OwnerDrawFixed;
                        // Removing the handler before adding it keeps it attached once even if
                        // SetupEditor runs again on the same combo box.
                        comboBox.DrawItem -= this.Editor_DrawItemOfType;
                        comboBox.DrawItem += this.Editor_DrawItemOfType;
                    }
                    else
                    {
                        // Puts back normal drawing and detaches the marker handler, so a combo box
                        // owner-drawn for column 4 shows plain text items in other columns.
                        comboBox.DrawMode = DrawMode.Normal;
                        comboBox.DrawItem -= this.Editor_DrawItemOfType;
                    }
                }
            }
        }

        /// <summary>
        /// リストのマーカー表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Editor_DrawItemOfType(object sender, DrawItemEventArgs e)
        {
            // Background and focus are drawn first and the glyph on top; the item's text is never
            // drawn, so each item shows only its marker.
            e.DrawBackground();
            e.DrawFocusRectangle();

            var combobox = sender as ComboBox;
            // Index is negative when there is no item to draw, and that case is skipped.
            if (combobox != null && e.Index >= 0)
            {
                // An item that is not a MarkerStyle is drawn as MarkerStyle.None.
                var itemType = (combobox.Items[e.Index] as MarkerStyle?).GetValueOrDefault(MarkerStyle.None);

                var top = e.Bounds.Top + e.Bounds.Height / 2 - 5;
                var left = e.Bounds.Left + e.Bounds.Width / 2 - 5;
                var rect = new Rectangle(left, top, MarkerSize.Width, MarkerSize.Height);
                var state = e.Graphics.BeginContainer();
                try
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                    itemType.Draw(e.Graphics, Color.Black, new RectangleF[] { rect });
                }
                finally
                {
                    e.Graphics.EndContainer(state);
                }
            }
        }
        #endregion BackgroundColorエディタ対応

        #region Windows Form Designer generated code

        private IContainer components;
        private Button cancelButton;
        private Button okButton;
        /// <summary>
        /// FlexGridEx provides the AddCustomMarge method that InitializeGrid uses.
        /// </summary>
        private FlexGridEx seriesEditorFlexGrid;

        /// <summary>
        /// Disposes the designer components container; the buttons and grid are in Controls, so the
        /// base Form disposes them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The OK and Cancel buttons set DialogResult, so clicking either one closes a modal dialog
        /// with that result. The grid is given its two fixed header rows and its three event
        /// handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TrendSeriesConfigDialog));
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.seriesEditorFlexGrid = new FlexGridEx();
            ((ISupportInitialize)this.seriesEditorFlexGrid).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // seriesEditorFlexGrid
            // 
            resources.ApplyResources(this.seriesEditorFlexGrid, "seriesEditorFlexGrid");
            this.seriesEditorFlexGrid.AllowCellDelete = false;
            this.seriesEditorFlexGrid.AllowEditing = true;
            this.seriesEditorFlexGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.seriesEditorFlexGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.seriesEditorFlexGrid.Name = "seriesEditorFlexGrid";
            this.seriesEditorFlexGrid.Rows.Count = 2;
            this.seriesEditorFlexGrid.Rows.DefaultSize = 18;
            this.seriesEditorFlexGrid.Rows.Fixed = 2;
            this.seriesEditorFlexGrid.ScrollBars = ScrollBars.Vertical;
            this.seriesEditorFlexGrid.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
            this.seriesEditorFlexGrid.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.seriesEditorFlexGrid.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.seriesEditorFlexGrid_CellButtonClick);
            this.seriesEditorFlexGrid.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.seriesEditorFlexGrid_SetupEditor);
            this.seriesEditorFlexGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.seriesEditorFlexGrid_OwnerDrawCell);
            // 
            // TrendSeriesConfigDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.seriesEditorFlexGrid);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrendSeriesConfigDialog";
            this.ShowInTaskbar = false;
            ((ISupportInitialize)this.seriesEditorFlexGrid).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
