/*
 * Shows the axes of a group's trend configuration in an editable grid, one row per axis, and
 * writes the edits back into those same axis objects when the dialog closes with OK. The
 * constructor builds the column styles, editors and value maps first, then fills the rows from the
 * axis list in order. While editing, switching an axis to logarithmic swaps the editor style of
 * its maximum and minimum cells, colour cells are drawn as swatches, and the ellipsis buttons open
 * colour or font pickers. On closing, ValidateEditor checks every row; a failure shows its message
 * and keeps the dialog open, otherwise each row is copied onto the matching axis.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using NorroRio.ComponentOne.Controls;
using NorroRio.Extensions;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC.Recorder
{
    public partial class TrendAxisScaleConfigDialog
        : Form
    {
        /// <summary>
        /// Column indices into scaleFlexGridEx; every read and write of a cell value goes through
        /// these.
        /// </summary>
        private const int NumberColumn = 0;
        private const int IsShowColumn = 1;
        private const int PositionColumn = 2;
        private const int KindColumn = 3;
        private const int MaxValueColumn = 4;
        private const int MinValueColumn = 5;
        private const int UnitColumn = 6;
        private const int DivisionNumberColumn = 7;
        private const int BackColorColumn = 8;
        private const int ScaleColorColumn = 9;
        private const int ForeColorColumn = 10;
        private const int FontColumn = 11;

        private const int HeaderRow = 0;

        /// <summary>
        /// Kept so that FormClosing can write the edited values back into the same axis objects it
        /// was built from.
        /// </summary>
        private EntryGroupConfigRecord _groupRecord;

        public TrendAxisScaleConfigDialog(EntryGroupConfigRecord groupRecord)
        {
            // The grid has to be created here before Initialize can configure its columns and
            // styles.
            InitializeComponent();

            _groupRecord = groupRecord;

            this.Initialize(groupRecord.TrendConfig.Axis);
        }

        private void Initialize(TrendAxisScaleConfig trendAxisScaleConfig)
        {
            // Layout comes first so that each column already has its data type and value map when
            // InitializeDisplay stores enum and Color values in it.
            this.InitializeLayout();
            this.InitializeDisplay(trendAxisScaleConfig);
        }

        private void InitializeLayout()
        {
            {
                // Unit cells get their own named style with a text editor.
                var s = this.scaleFlexGridEx.Styles.Add("UnitStyle", this.scaleFlexGridEx.Styles.Normal);
                s.Editor = new TextCellEditor(ForeColorColumn);
                this.scaleFlexGridEx.Cols[UnitColumn].Style = s;
            }
            {
                var s = this.scaleFlexGridEx.Styles.Add("ScaleValueStyle", this.scaleFlexGridEx.Styles.Normal);
                // Maximum and minimum share one decimal editor style, bounded by the two decimal
                // constants below; ValidateEditor reads these bounds back for linear axes.
                var ce = new NumericCellEditor(typeof(decimal), 5, 3, true);
                ce.Minimum = (new decimal(new int[] {
                            99999999,
                            0,
                            0,
                            -2147287040}));
                ce.Maximum = (new decimal(new int[] {
                            99999999,
                            0,
                            0,
                            196608}));
                s.Editor = ce;
                this.scaleFlexGridEx.Cols[MaxValueColumn].Style = s;
                this.scaleFlexGridEx.Cols[MinValueColumn].Style = s;
            }
            {
                // This style is not assigned to any column here; scaleFlexGridEx_CellChanged
                // applies it to single maximum and minimum cells when their axis is made
                // logarithmic, allowing exponent input shown in "#.##e+00" form.
                var s = this.scaleFlexGridEx.Styles.Add("ScaleValueExponentStyle", this.scaleFlexGridEx.Styles.Normal);

                var ce = new NumericCellEditor(typeof(decimal), 5, 3, true);
                ce.AllowExponent = true;

                s.Editor = ce;
                s.Format = "#.##e+00";
            }
            {
                var c = this.scaleFlexGridEx.Cols[PositionColumn];
                c.DataType = typeof(AxisDirection);
                // Maps each AxisDirection value to its display name, so the cell shows readable
                // text while the stored value stays the enum.
                c.DataMap = Enum.GetValues(typeof(AxisDirection))
                    .Cast<AxisDirection>()
                    .ToDictionary(r => r, r => r.GetDisplayName());
            }
            {
                var c = this.scaleFlexGridEx.Cols[DivisionNumberColumn];
                c.DataType = typeof(ScaleDivide);
                // Same mapping for ScaleDivide, shown as the number returned by GetValue.
                c.DataMap = Enum.GetValues(typeof(ScaleDivide))
                    .Cast<ScaleDivide>()
                    .ToDictionary(r => r, r => r.GetValue().ToString());
            }
            {
                var c = this.scaleFlexGridEx.Cols[BackColorColumn];
                c.DataType = typeof(Color);
                // An ellipsis ComboList gives the cell a button; clicking it raises
                // CellButtonClick, which opens a picker chosen by the column's DataType.
                c.ComboList = "...";
            }
            {
                var c = this.scaleFlexGridEx.Cols[ScaleColorColumn];
                c.DataType = typeof(Color);
                c.ComboList = "...";
            }
            {
                var c = this.scaleFlexGridEx.Cols[ForeColorColumn];
                c.DataType = typeof(Color);
                c.ComboList = "...";
            }
            {
                var c = this.scaleFlexGridEx.Cols[FontColumn];
                c.DataType = typeof(Font);
                c.ComboList = "...";
            }
        }

        private void InitializeDisplay(TrendAxisScaleConfig trendAxisScaleConfig)
        {
            // Data rows start right after the fixed rows and the grid grows by one row per axis.
            // Example: with one fixed row and three axes, Count goes from 1 to 4, rows 1 to 3 hold
            // the axes and their numbers run 1 to 3.
            var r = this.scaleFlexGridEx.Rows.Fixed;

            var n = 1;
            foreach (var axis in trendAxisScaleConfig.Axis)
            {
                this.scaleFlexGridEx.Rows.Count++;

                // The number column is a 1-based display counter and is not written back on close.
                this.scaleFlexGridEx.SetData(r, NumberColumn, n);
                this.scaleFlexGridEx.SetData(r, IsShowColumn, axis.Visible);
                this.scaleFlexGridEx.SetData(r, PositionColumn, axis.Direction);
                this.scaleFlexGridEx.SetData(r, KindColumn, axis.IsLogarithmic);
                this.scaleFlexGridEx.SetData(r, MaxValueColumn, axis.Maximum);
                this.scaleFlexGridEx.SetData(r, MinValueColumn, axis.Minimum);
                this.scaleFlexGridEx.SetData(r, UnitColumn, axis.Unit);
                this.scaleFlexGridEx.SetData(r, DivisionNumberColumn, axis.Divide);
                this.scaleFlexGridEx.SetData(r, BackColorColumn, axis.BackColor);
                this.scaleFlexGridEx.SetData(r, ScaleColorColumn, axis.AxisColor);
                this.scaleFlexGridEx.SetData(r, ForeColorColumn, axis.ForeColor);
                this.scaleFlexGridEx.SetData(r, FontColumn, axis.Font);

                r++;
                n++;
            }
        }

        /// <summary>
        /// Checks every data row and throws InvalidOperationException, carrying a resource message,
        /// at the first rule broken; FormClosing catches it and cancels the close.
        /// </summary>
        private void ValidateEditor()
        {
            var shown = false;
            foreach(Row row in this.scaleFlexGridEx.Rows)
            {
                if (row.Index < this.scaleFlexGridEx.Rows.Fixed)
                {
                    continue;
                }

                // A missing or non-bool value counts as hidden; shown becomes true if any row is
                // visible.
                var isShown = (row[IsShowColumn] as bool?) ?? false;
                shown |= isShown;

                var minValue = row[MinValueColumn] as decimal?;
                if (!minValue.HasValue)
                {
                    throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_MinimumIsNull);
                }

                var maxValue = row[MaxValueColumn] as decimal?;
                if (!maxValue.HasValue)
                {
                    throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_MaximumIsNull);
                }

                // The minimum must be strictly below the maximum, so min 5 with max 5 is rejected.
                if (minValue.Value >= maxValue.Value)
                {
                    throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_MimimumEqualsMaximum);
                }

                var isLogarithmic = row[KindColumn] as bool?;
                // A logarithmic axis needs both limits positive and inside 1e-28 to 1e28, so a
                // minimum of 0 or 1e-30 is rejected.
                if (isLogarithmic.HasValue && isLogarithmic.Value)
                {
                    if (minValue.Value <= 0)
                    {
                        throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_MinimumIsZeroAndUnder);
                    }

                    if (maxValue.Value <= 0)
                    {
                        throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_MaximumIsZeroAndUnder);
                    }

                    if (maxValue.Value > 1e28m)
                    {
                        var message = string.Format(Resources.AxisScaleConfigDialog_MessageFormat_MaximumIsOver, 1e28m);
                        throw new InvalidOperationException(message);
                    }

                    if (minValue.Value < 1e-28m)
                    {
                        var message = string.Format(Resources.AxisScaleConfigDialog_MessageFormat_MinimumIsUnder, 1e-28m);
                        throw new InvalidOperationException(message);
                    }
                }
                else
                {
                    // For linear axes the limits are checked against the bounds of the column's
                    // NumericCellEditor, when the column has one; without an editor this check is
                    // skipped.
                    var minValueFromCellEditor = this.scaleFlexGridEx.Cols[MinValueColumn].Editor as NumericCellEditor;
                    if (minValueFromCellEditor != null &&
                        !minValue.Value.IsRanged(minValueFromCellEditor.Minimum, minValueFromCellEditor.Maximum))
                    {
                        var message = string.Format(Resources.AxisScaleConfigDialog_MessageFormat_MinimumNotIsRanged, minValueFromCellEditor.Minimum, minValueFromCellEditor.Maximum);
                        throw new InvalidOperationException(message);
                    }

                    var maxValueFromCellEditor = this.scaleFlexGridEx.Cols[MaxValueColumn].Editor as NumericCellEditor;
                    if (maxValueFromCellEditor != null &&
                        !maxValue.Value.IsRanged(maxValueFromCellEditor.Minimum, maxValueFromCellEditor.Maximum))
                    {
                        var message = string.Format(Resources.AxisScaleConfigDialog_MessageFormat_MaximumNotIsRanged, maxValueFromCellEditor.Minimum, maxValueFromCellEditor.Maximum);
                        throw new InvalidOperationException(message);
                    }
                }
            }


            // At least one axis must stay visible; this is checked only after all rows pass the
            // per-row rules.
            if (!shown)
            {
                throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_ShownAny);
            }
        }


        private void ScaleFlexGridEx_CellButtonClick(object sender, RowColEventArgs e)
        {
            var f = (C1FlexGrid)sender;
            var c = f.Cols[e.Col];

            if (c.DataType == typeof(Color))
            {
                // An empty cell opens the picker with Color.Empty; the cell changes only when the
                // user confirms with OK.
                var defaultColor = (c[e.Row] as Color?) ?? Color.Empty;

                using (var cd = new ColorDialog())
                {
                    cd.Color = defaultColor;

                    var dr = cd.ShowDialog(this);
                    if (dr == DialogResult.OK)
                    {
                        f.SetData(e.Row, e.Col, cd.Color);
                    }
                }
            }
            else if (c.DataType == typeof(Font))
            {
                // An empty font cell falls back to the default font family at size 9.
                var defaultFont = (c[e.Row] as Font) ?? new Font(Definition.DefaultFontFamily, 9);

                using (var fd = new FontDialog())
                {
                    // Colour is left to the separate colour columns, so the font picker hides its
                    // colour choice.
                    fd.ShowColor = false;
                    fd.Font = defaultFont;

                    var dr = fd.ShowDialog(this);
                    if (dr == DialogResult.OK)
                    {
                        f.SetData(e.Row, e.Col, fd.Font);
                    }
                }
            }
        }

        private void ScaleFlexGridEx_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            var f = (C1FlexGrid)sender;

            // Every cell whose value is a Color is drawn as a swatch instead of text; all other
            // cells, header text included, keep the grid's default drawing.
            var color = f.GetData(e.Row, e.Col) as Color?;
            if (color.HasValue)
            {
                e.DrawCell(DrawCellFlags.Background);
                e.DrawCell(DrawCellFlags.Border);

                // The swatch sits 3 pixels in from the top-left corner and is 8 pixels smaller
                // than the cell, so a 60 by 18 cell gets a 52 by 10 rectangle.
                var y = e.Bounds.Top + 3;
                var x = e.Bounds.Left + 3;
                var w = e.Bounds.Width - 8;
                var h = e.Bounds.Height - 8;

                var rect = new Rectangle(x, y, w, h);

                using (var pen = new Pen(Color.Black))
                using (var fill = new SolidBrush(color.Value))
                {
                    e.Graphics.FillRectangle(fill, rect);
                    e.Graphics.DrawRectangle(pen, rect);
                }

                // Marking the event handled stops the grid from also drawing the Color value as
                // text over the swatch.
                e.Handled = true;
            }
        }

        private void scaleFlexGridEx_CellChanged(object sender, RowColEventArgs e)
        {
            // These local values repeat KindColumn, MaxValueColumn and MinValueColumn; they must
            // be changed together with those constants.
            const int IsKindColumn = 3;
            const int IsMaximum = 4;
            const int IsMinimum = 5;

            if (e.Col == IsKindColumn)
            {
                // Checked: both limit cells of this row use the exponent style. Unchecked: they go
                // back to the plain bounded decimal style.
                var isKind = (bool)this.scaleFlexGridEx.GetData(e.Row, e.Col);
                if (isKind)
                {
                    this.scaleFlexGridEx.SetCellStyle(e.Row, IsMaximum, this.scaleFlexGridEx.Styles["ScaleValueExponentStyle"]);
                    this.scaleFlexGridEx.SetCellStyle(e.Row, IsMinimum, this.scaleFlexGridEx.Styles["ScaleValueExponentStyle"]);
                }
                else
                {
                    this.scaleFlexGridEx.SetCellStyle(e.Row, IsMaximum, this.scaleFlexGridEx.Styles["ScaleValueStyle"]);
                    this.scaleFlexGridEx.SetCellStyle(e.Row, IsMinimum, this.scaleFlexGridEx.Styles["ScaleValueStyle"]);
                }
            }
        }

        private void TrendAxisScaleConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and the window's close button leave the axis configuration untouched; only
            // OK, set by okButton, validates and writes.
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }

            try
            {
                // Validation runs before anything is copied, so a rejected grid leaves every axis
                // object unchanged.
                this.ValidateEditor();

                var r = this.scaleFlexGridEx.Rows.Fixed;

                // Rows are matched to axes by position, in the order InitializeDisplay filled
                // them; the loop stops early if the grid has fewer data rows than there are axes.
                foreach (var config in this._groupRecord.TrendConfig.Axis.Axis)
                {
                    if (r >= this.scaleFlexGridEx.Rows.Count)
                    {
                        break;
                    }

                    config.Visible = (bool)this.scaleFlexGridEx.GetData(r, IsShowColumn);
                    config.Direction = (AxisDirection)this.scaleFlexGridEx.GetData(r, PositionColumn);
                    config.IsLogarithmic = (bool)this.scaleFlexGridEx.GetData(r, KindColumn);
                    config.Maximum = (decimal)this.scaleFlexGridEx.GetData(r, MaxValueColumn);
                    config.Minimum = (decimal)this.scaleFlexGridEx.GetData(r, MinValueColumn);
                    // Unit is read as the cell's displayed text rather than its raw value.
                    config.Unit = this.scaleFlexGridEx.GetDataDisplay(r, UnitColumn);
                    config.Divide = (ScaleDivide)this.scaleFlexGridEx.GetData(r, DivisionNumberColumn);
                    config.BackColor = (Color)this.scaleFlexGridEx.GetData(r, BackColorColumn);
                    config.AxisColor = (Color)this.scaleFlexGridEx.GetData(r, ScaleColorColumn);
                    config.ForeColor = (Color)this.scaleFlexGridEx.GetData(r, ForeColorColumn);
                    config.Font = (Font)this.scaleFlexGridEx.GetData(r, FontColumn);

                    r++;
                }
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancelling the close keeps the dialog open with the user's edits, so the
                // reported value can be corrected and OK pressed again.
                e.Cancel = true;
            }
        }
    }
}
