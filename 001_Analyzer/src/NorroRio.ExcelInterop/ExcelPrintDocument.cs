/*
 * Prints the used range of a workbook's sheets as a grid of gray-bordered cells with their
 * formatted text, splitting each range into pages that fit the printer's margin bounds. Pages are
 * planned on the first PrintPage of a job, when the margins are known, as queued drawing actions.
 * Each later PrintPage call dequeues and runs one of them. OnBeginPrint resets the queue, so every
 * print job plans again. Fonts are created once per name, size and bold flag and kept until
 * disposal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using NPOI.SS.UserModel;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// ブックのシートの使用範囲を、セルの枠線付きで印刷するドキュメントです。
    /// 幅や高さがページに収まらない範囲は複数ページに分けます。
    /// </summary>
    internal class ExcelPrintDocument : PrintDocument
    {
        private readonly List<ISheet> _sheets;
        private readonly DataFormatter _formatter = new DataFormatter();
        private readonly Dictionary<string, Font> _fonts = new Dictionary<string, Font>();
        private Queue<Action<Graphics, Rectangle>> _pages;

        public ExcelPrintDocument(IWorkbook workbook, bool allSheets)
        {
            // With allSheets false only the first sheet is printed, and an empty workbook yields
            // no sheets at all.
            _sheets = Enumerable.Range(0, allSheets ? workbook.NumberOfSheets : Math.Min(1, workbook.NumberOfSheets))
                .Select(workbook.GetSheetAt).ToList();
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            _pages = new Queue<Action<Graphics, Rectangle>>();
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // With no sheets the queue stays empty, so one blank page is printed and HasMorePages
            // ends the job.
            if (_pages.Count == 0)
            {
                foreach (var sheet in _sheets)
                {
                    AddPages(sheet, e.MarginBounds);
                }
            }
            if (0 < _pages.Count)
            {
                _pages.Dequeue()(e.Graphics, e.MarginBounds);
            }
            e.HasMorePages = 0 < _pages.Count;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var font in _fonts.Values)
                {
                    font.Dispose();
                }
                _fonts.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// シートの使用範囲をページに分けて、描画処理を登録します。
        /// </summary>
        private void AddPages(ISheet sheet, Rectangle bounds)
        {
            var range = new ExcelWorksheet(null, sheet).GetUsedRange();
            // Sizes are in hundredths of an inch, the unit of MarginBounds: pixels at 96 per inch
            // times 100/96, points times 100/72. Example: a 64-pixel column is about 66.7 and a
            // 15-point row about 20.8. The used range is 1-based, hence the -1 for NPOI's 0-based
            // indices.
            var widths = Enumerable.Range(range.Left - 1, range.Columns).ToDictionary(c => c, c => (float)(sheet.GetColumnWidthInPixels(c) * 100 / 96));
            var heights = Enumerable.Range(range.Top - 1, range.Rows).ToDictionary(r => r, r => (sheet.GetRow(r)?.HeightInPoints ?? sheet.DefaultRowHeightInPoints) * 100f / 72f);

            // Row bands form the outer loop, so pages run across every column band of a row band
            // before moving down.
            foreach (var rows in Split(heights, bounds.Height))
            {
                foreach (var columns in Split(widths, bounds.Width))
                {
                    // The closure captures this sheet and its bands; the drawing happens when the
                    // page is dequeued.
                    _pages.Enqueue((graphics, area) => DrawPage(graphics, area, sheet, rows, columns, widths, heights));
                }
            }
        }

        /// <summary>
        /// 行または列を、指定された長さに収まるまとまりに分けます。
        /// </summary>
        private static IEnumerable<List<int>> Split(Dictionary<int, float> sizes, float length)
        {
            // A new part starts when the next item would overflow length, but each part takes at
            // least one item, so an oversized row or column gets a page of its own. Example:
            // length 100 and sizes 40, 40, 40 give two parts, the first two and the third. Empty
            // sizes yield one empty part.
            var part = new List<int>();
            float used = 0;
            foreach (var item in sizes)
            {
                if (0 < part.Count && length < used + item.Value)
                {
                    yield return part;
                    part = new List<int>();
                    used = 0;
                }
                part.Add(item.Key);
                used += item.Value;
            }
            yield return part;
        }

        private void DrawPage(Graphics graphics, Rectangle area, ISheet sheet, List<int> rows, List<int> columns, Dictionary<int, float> widths, Dictionary<int, float> heights)
        {
            float y = area.Top;
            foreach (var rowIndex in rows)
            {
                float x = area.Left;
                var row = sheet.GetRow(rowIndex);
                foreach (var columnIndex in columns)
                {
                    var bounds = new RectangleF(x, y, widths[columnIndex], heights[rowIndex]);
                    // Every position in the band gets a border even when its row or cell doesn't
                    // exist, so blank areas still print as a grid.
                    graphics.DrawRectangle(Pens.Gray, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                    var cell = row?.GetCell(columnIndex);
                    if (cell != null)
                    {
                        DrawCell(graphics, cell, bounds);
                    }
                    x += widths[columnIndex];
                }
                y += heights[rowIndex];
            }
        }

        private void DrawCell(Graphics graphics, ICell cell, RectangleF bounds)
        {
            // DataFormatter applies the cell's number format. Empty text leaves only the border.
            var text = _formatter.FormatCellValue(cell);
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            var cellFont = cell.CellStyle.GetFont(cell.Sheet.Workbook);
            // The font key uses only name, size and bold.
            var key = cellFont.FontName + "/" + cellFont.FontHeightInPoints + "/" + cellFont.IsBold;
            if (!_fonts.TryGetValue(key, out Font font))
            {
                font = new Font(cellFont.FontName, (float)cellFont.FontHeightInPoints, cellFont.IsBold ? FontStyle.Bold : FontStyle.Regular);
                _fonts.Add(key, font);
            }
            // Numbers, including formulas whose cached result is numeric, are right-aligned and
            // the rest left-aligned. NoWrap keeps the text on one line, clipped to the cell
            // rectangle.
            var numeric = (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType) == CellType.Numeric;
            using (var format = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = numeric ? StringAlignment.Far : StringAlignment.Near })
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
                graphics.DrawString(text, font, Brushes.Black, bounds, format);
            }
        }
    }
}
