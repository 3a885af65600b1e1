/*
 * Shows the axis settings of a trend graph in an editable grid, one row per axis, and writes the
 * edits back into the same configuration object when the dialog closes with OK. The constructor
 * fills the grid from the configuration after the column editors, data maps and colour/font
 * buttons are set up. While editing, the cell button handler opens colour and font pickers, owner
 * drawing paints colour cells as swatches, and toggling the kind column swaps the value editors
 * between plain and exponent form. On closing with OK, every row is validated first, and the
 * configuration is updated only if validation passes; otherwise the close is cancelled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using NorroRio.ComponentOne.Controls;
using NorroRio.Extensions;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer
{
    public partial class TrendAxisScaleConfigDialog : Form
    {
        public TrendAxisScaleConfigDialog(TrendAxisScaleConfig trendAxisScaleConfig)
        {
            this.InitializeComponent();

            // The reference is kept so that the closing handler can update these same axis objects
            // in place, which the caller then sees without any copy being returned.
            this._trendAxisScaleConfig = trendAxisScaleConfig;
            this.Initialize(this._trendAxisScaleConfig);
        }

        private void Initialize(TrendAxisScaleConfig trendAxisScaleConfig)
        {
            this.InitializeLayout();
            this.InitializeDisplay(trendAxisScaleConfig);
        }

        private void InitializeLayout()
        {
            // Each named style starts as a copy of the Normal style. The names "ScaleValueStyle"
            // and "ScaleValueExponentStyle" are looked up again in the cell-changed handler, so
            // they must stay in step with it.
            var unitStyle = this.scaleFlexGridEx.Styles.Add("UnitStyle", this.scaleFlexGridEx.Styles.Normal);
            unitStyle.Editor = new TextCellEditor(TrendAxisScaleConfigDialog.ForeColorColumn);
            this.scaleFlexGridEx.Cols[TrendAxisScaleConfigDialog.UnitColumn].Style = unitStyle;

            var numericStyle = this.scaleFlexGridEx.Styles.Add("ScaleValueStyle", this.scaleFlexGridEx.Styles.Normal);
            var numericEditor = new NumericCellEditor(typeof(decimal), 5, 3, true);
            // Linear minimum and maximum cells are limited to ±99999.999. ValidateEditor rereads
            // these bounds from the column editors to build its range error message.
            numericEditor.Minimum = -99999.999m;
            numericEditor.Maximum = 99999.999m;
            numericStyle.Editor = numericEditor;
            this.scaleFlexGridEx.Cols[TrendAxisScaleConfigDialog.MaxValueColumn].Style = numericStyle;
            this.scaleFlexGridEx.Cols[TrendAxisScaleConfigDialog.MinValueColumn].Style = numericStyle;

            // This style is not assigned to any column here. It is applied per cell by the
            // cell-changed handler when a row is switched to logarithmic.
            var exponentStyle = this.scaleFlexGridEx.Styles.Add("ScaleValueExponentStyle", this.scaleFlexGridEx.Styles.Normal);
            var exponentEditor = new NumericCellEditor(typeof(decimal), 5, 3, true) { AllowExponent = true };
            exponentStyle.Editor = exponentEditor;
            // This is a scientific display format, so 12345 is shown as 1.23e+04.
            exponentStyle.Format = "#.##e+00";

            var positionColumn = this.scaleFlexGridEx.Cols[TrendAxisScaleConfigDialog.PositionColumn];
            positionColumn.DataType = typeof(AxisDirection);
            // The data map lets the column store AxisDirection values while showing each value's
            // display name, so GetData in the closing handler can cast straight back to the enum.
            positionColumn.DataMap = Enum.GetValues(typeof(AxisDirection))
                                     .Cast<AxisDirection>()
                                     .ToDictionary(it => it, it => it.GetDisplayName());

            var divNumColumn = this.scaleFlexGridEx.Cols[TrendAxisScaleConfigDialog.DivisionNumberColumn];
            divNumColumn.DataType = typeof(ScaleDivide);
            // The column stores ScaleDivide values but shows the text of each value's GetValue
            // result.
            divNumColumn.DataMap = Enum.GetValues(typeof(ScaleDivide))
                                       .Cast<ScaleDivide>()
                                       .ToDictionary(it => it, it => it.GetValue().ToString());

            var backColumn = this.scaleFlexGridEx.Cols[TrendAxisScaleConfigDialog.BackColorColumn];
            backColumn.DataType = typeof(Color);
            // Setting ComboList to "..." gives these cells an ellipsis button, which raises
            // CellButtonClick and opens the colour or font picker.
            backColumn.ComboList = "...";

            var scaleColumn = this.scaleFlexGridEx.Cols[TrendAxisScaleConfigDialog.ScaleColorColumn];
            scaleColumn.DataType = typeof(Color);
            scaleColumn.ComboList = "...";

            var foreColumn = this.scaleFlexGridEx.Cols[TrendAxisScaleConfigDialog.ForeColorColumn];
            foreColumn.DataType = typeof(Color);
            foreColumn.ComboList = "...";

            var fontColumn = this.scaleFlexGridEx.Cols[TrendAxisScaleConfigDialog.FontColumn];
            fontColumn.DataType = typeof(Font);
            fontColumn.ComboList = "...";
        }

        private void InitializeDisplay(TrendAxisScaleConfig trendAxisScaleConfig)
        {
            // Data rows start just below the fixed header rows. The grid grows by one row per
            // axis, and the Number column shows a 1-based index.
            var row = this.scaleFlexGridEx.Rows.Fixed;
            int number = 1;

            foreach (var axis in trendAxisScaleConfig.Axis)
            {
                this.scaleFlexGridEx.Rows.Count++;
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.NumberColumn, number);
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.IsShowColumn, axis.Visible);
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.PositionColumn, axis.Direction);
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.KindColumn, axis.IsLogarithmic);
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.MaxValueColumn, axis.Maximum);
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.MinValueColumn, axis.Minimum);
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.UnitColumn, axis.Unit);
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.DivisionNumberColumn, axis.Divide);
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.BackColorColumn, axis.BackColor);
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.ScaleColorColumn, axis.AxisColor);
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.ForeColorColumn, axis.ForeColor);
                this.scaleFlexGridEx.SetData(row, TrendAxisScaleConfigDialog.FontColumn, axis.Font);

                row++;
                number++;
            }
        }

        /// <summary>
        /// Checks every data row and reports the first problem it finds by throwing
        /// InvalidOperationException with a localized message, which the closing handler turns into
        /// an error box. At least one row must be visible. Each row needs both a minimum and a
        /// maximum, with the minimum strictly below the maximum; for example, 5 and 5 fail. The
        /// remaining checks depend on whether the row is logarithmic.
        /// </summary>
        private void ValidateEditor()
        {
            var ok = false;

            foreach (Row row in this.scaleFlexGridEx.Rows)
            {
                if (row.Index < this.scaleFlexGridEx.Rows.Fixed)
                {
                    continue;
                }

                // A visible cell that is not a bool counts as hidden. The flag collects across
                // rows, so one visible axis is enough.
                var visible = row[TrendAxisScaleConfigDialog.IsShowColumn] as bool? ?? false;
                ok |= visible;

                var min = row[TrendAxisScaleConfigDialog.MinValueColumn] as decimal?;
                if (min == null)
                {
                    throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_MinimumIsNull);
                }
                var max = row[TrendAxisScaleConfigDialog.MaxValueColumn] as decimal?;
                if (max == null)
                {
                    throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_MaximumIsNull);
                }
                if (min >= max)
                {
                    throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_MimimumEqualsMaximum);
                }

                var isLog = row[TrendAxisScaleConfigDialog.KindColumn] as bool?;
                // Rows without a kind value are treated as linear. They are checked against the
                // ±99999.999 limits of the column editors, and if a column has no
                // NumericCellEditor that check is skipped.
                if (isLog == null || !isLog.Value)
                {
                    var minNumeric = this.scaleFlexGridEx.Cols[TrendAxisScaleConfigDialog.MinValueColumn].Editor as NumericCellEditor;
                    if (minNumeric != null && !min.Value.IsRanged(minNumeric.Minimum, minNumeric.Maximum))
                    {
                        var message = string.Format(Resources.AxisScaleConfigDialog_MessageFormat_MinimumNotIsRanged, minNumeric.Minimum, minNumeric.Maximum);
                        throw new InvalidOperationException(message);
                    }

                    var maxNumeric = this.scaleFlexGridEx.Cols[TrendAxisScaleConfigDialog.MaxValueColumn].Editor as NumericCellEditor;
                    if (maxNumeric!= null && !max.Value.IsRanged(maxNumeric.Minimum, maxNumeric.Maximum))
                    {
                        var message = string.Format(Resources.AxisScaleConfigDialog_MessageFormat_MaximumNotIsRanged, maxNumeric.Minimum, maxNumeric.Maximum);
                        throw new InvalidOperationException(message);
                    }
                }
                else
                {
                    // Logarithmic axes need both ends strictly positive. For example, a minimum of
                    // 0.001 with a maximum of 1000 passes, while a minimum of 0 fails.
                    if (min.Value <= 0)
                    {
                        throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_MinimumIsZeroAndUnder);
                    }
                    if (max.Value <= 0)
                    {
                        throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_MaximumIsZeroAndUnder);
                    }
                    if (max.Value > 10000000000000000000000000000m)
                    {
                        var message = string.Format(Resources.AxisScaleConfigDialog_MessageFormat_MaximumIsOver, 10000000000000000000000000000m);
                        throw new InvalidOperationException(message);
                    }
                    if (min.Value < 0.0000000000000000000000000001m)
                    {
                        var message = string.Format(Resources.AxisScaleConfigDialog_MessageFormat_MinimumIsUnder, 0.0000000000000000000000000001m);
                        throw new InvalidOperationException(message);
                    }
                }
            }

            if (!ok)
            {
                throw new InvalidOperationException(Resources.AxisScaleConfigDialog_Message_ShownAny);
            }
        }

        /// <summary>
        /// The handler picks a dialog from the column's data type, and other columns do nothing.
        /// The chosen value is written to the cell only when the dialog returns OK, so cancelling
        /// leaves the cell unchanged.
        /// </summary>
        private void ScaleFlexGridEx_CellButtonClick(object sender, RowColEventArgs e)
        {
            var flexGrid = (C1FlexGrid)sender;
            var column = flexGrid.Cols[e.Col];
            if (column.DataType == typeof(Color))
            {
                // An empty or non-colour cell seeds the picker with Color.Empty.
                Color color = flexGrid[e.Row, e.Col] as Color? ?? Color.Empty;
                using (var dialog = new ColorDialog())
                {
                    dialog.Color = color;
                    var result = dialog.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        flexGrid.SetData(e.Row, e.Col, dialog.Color);
                    }
                }
            }
            else if (column.DataType == typeof(Font))
            {
                // An empty cell seeds the font picker with the default family at 9 points.
                var font = flexGrid[e.Row, e.Col] as Font ?? new Font(Definition.DefaultFontFamily, 9);
                using (var fontDialog = new FontDialog())
                {
                    fontDialog.ShowColor = false;
                    fontDialog.Font = font;

                    var result = fontDialog.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        flexGrid.SetData(e.Row, e.Col, fontDialog.Font);
                    }
                }
            }
        }

        /// <summary>
        /// Any cell whose data is a Color is drawn as a filled swatch with a black border over the
        /// normal background and border, whatever its column. Other cells keep the default drawing.
        /// </summary>
        private void ScaleFlexGridEx_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            var flexGrid = (C1FlexGrid)sender;
            var source = flexGrid.GetData(e.Row, e.Col) as Color?;
            if (source != null)
            {
                e.DrawCell(DrawCellFlags.Background);
                e.DrawCell(DrawCellFlags.Border);

                var x = e.Bounds.Left + 3;
                var y = e.Bounds.Top + 3;

                // The swatch is inset 3 pixels on the top and left, and the width and height are
                // each reduced by 8. For example, a 100×18 cell at (0,0) gives a rectangle at
                // (3,3) of size 92×10.
                var width = e.Bounds.Width - 8;
                var height = e.Bounds.Height - 8;

                var colorRectangle = new Rectangle(x, y, width, height);
                
                using (var drawPen = new Pen(Color.Black))
                {
                    using (var drawBrush = new SolidBrush(source.Value))
                    {
                        e.Graphics.FillRectangle(drawBrush, colorRectangle);
                        e.Graphics.DrawRectangle(drawPen, colorRectangle);
                    }
                }

                // Marking the event handled stops the grid from drawing the cell's default content
                // over the swatch.
                e.Handled = true;
            }
        }

        private void scaleFlexGridEx_CellChanged(object sender, RowColEventArgs e)
        {
            if (e.Col == TrendAxisScaleConfigDialog.KindColumn) // 種類
            {
                // When a row is switched to logarithmic, its maximum and minimum cells get the
                // exponent editor and format. Switching back restores the linear style with its
                // ±99999.999 limits.
                var isLog = (bool)this.scaleFlexGridEx.GetData(e.Row, e.Col);
                if (isLog)
                {
                    this.scaleFlexGridEx.SetCellStyle(e.Row, TrendAxisScaleConfigDialog.MaxValueColumn, this.scaleFlexGridEx.Styles["ScaleValueExponentStyle"]);
                    this.scaleFlexGridEx.SetCellStyle(e.Row, TrendAxisScaleConfigDialog.MinValueColumn, this.scaleFlexGridEx.Styles["ScaleValueExponentStyle"]);
                }
                else
                {
                    this.scaleFlexGridEx.SetCellStyle(e.Row, TrendAxisScaleConfigDialog.MaxValueColumn, this.scaleFlexGridEx.Styles["ScaleValueStyle"]);
                    this.scaleFlexGridEx.SetCellStyle(e.Row, TrendAxisScaleConfigDialog.MinValueColumn, this.scaleFlexGridEx.Styles["ScaleValueStyle"]);
                }
            }
        }

        /// <summary>
        /// Work happens only when the dialog is closing with OK; cancel and other closes skip
        /// validation and leave the configuration untouched.
        /// </summary>
        private void TrendAxisScaleConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                try
                {
                    // Validation runs before any axis is written, so a failing row leaves every
                    // axis unchanged.
                    this.ValidateEditor();

                    var rows = this.scaleFlexGridEx.Rows.Fixed;

                    foreach (var axis in this._trendAxisScaleConfig.Axis)
                    {
                        // Rows and axes are paired in order, the same order InitializeDisplay
                        // used. The loop stops early if the grid has fewer data rows than there
                        // are axes.
                        if (rows >= this.scaleFlexGridEx.Rows.Count)
                        {
                            break;
                        }

                        axis.Visible = (bool)this.scaleFlexGridEx.GetData(rows, TrendAxisScaleConfigDialog.IsShowColumn);
                        axis.Direction = (AxisDirection)this.scaleFlexGridEx.GetData(rows, TrendAxisScaleConfigDialog.PositionColumn);
                        axis.IsLogarithmic = (bool)this.scaleFlexGridEx.GetData(rows, TrendAxisScaleConfigDialog.KindColumn);
                        axis.Maximum = (decimal)this.scaleFlexGridEx.GetData(rows, TrendAxisScaleConfigDialog.MaxValueColumn);
                        axis.Minimum = (decimal)this.scaleFlexGridEx.GetData(rows, TrendAxisScaleConfigDialog.MinValueColumn);
                        // The unit is read as display text rather than raw data, so the axis
                        // receives a string.
                        axis.Unit = this.scaleFlexGridEx.GetDataDisplay(rows, TrendAxisScaleConfigDialog.UnitColumn);
                        axis.Divide = (ScaleDivide)this.scaleFlexGridEx.GetData(rows, TrendAxisScaleConfigDialog.DivisionNumberColumn);
                        axis.BackColor = (Color)this.scaleFlexGridEx.GetData(rows, TrendAxisScaleConfigDialog.BackColorColumn);
                        axis.AxisColor = (Color)this.scaleFlexGridEx.GetData(rows, TrendAxisScaleConfigDialog.ScaleColorColumn);
                        axis.ForeColor = (Color)this.scaleFlexGridEx.GetData(rows, TrendAxisScaleConfigDialog.ForeColorColumn);
                        axis.Font = (Font)this.scaleFlexGridEx.GetData(rows, TrendAxisScaleConfigDialog.FontColumn);

                        rows++;
                    }
                }
                catch (InvalidOperationException ex)
                {
                    MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Cancelling the close keeps the dialog open with the user's edits, so the
                    // reported value can be corrected.
                    e.Cancel = true;
                    return;
                }

            }
        }
    }
}
