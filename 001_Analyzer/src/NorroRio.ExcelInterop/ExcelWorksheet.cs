/*
 * Adapts an NPOI sheet to the 1-based row and column numbers of IExcelWorksheet, converting to
 * NPOI's 0-based indices on each call. Values are read and written with Excel-like typing:
 * GetCellValue returns a double, string, bool, error code or null. SetCellValue turns numeric
 * strings into numbers and gives dates a date format. Rows and cells missing from the sheet are
 * created on write and read as null. Style clones for dates are cached per workbook in a static
 * weak table, and those from SetNumberFormatLocal per call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// NPOI のシートを Excel のワークシートとして扱います。
    /// </summary>
    internal class ExcelWorksheet : IExcelWorksheet
    {
        /// <summary>
        /// 日付時刻を書き込むセルの既定の表示形式を表します。
        /// </summary>
        private const string DateTimeFormat = "yyyy/mm/dd hh:mm:ss";

        /// <summary>
        /// ブックごとに、元のスタイルから作った日付時刻のスタイルを表します。
        /// </summary>
        private static readonly ConditionalWeakTable<IWorkbook, Dictionary<short, ICellStyle>> DateStyles =
            new ConditionalWeakTable<IWorkbook, Dictionary<short, ICellStyle>>();

        /// <summary>
        /// The owning file: AddChart registers charts with it, and Copy hands it to the new
        /// wrapper.
        /// </summary>
        private readonly ExcelFile _file;

        /// <summary>
        /// シートを表します。
        /// </summary>
        internal ISheet Sheet { get; private set; }

        public ExcelWorksheet(ExcelFile file, ISheet sheet)
        {
            _file = file;
            Sheet = sheet;
        }

        public void SetValue(int row, int column, object[,] values)
        {
            // The array may have any lower bounds, and each element is placed relative to them.
            // Example: row 3, column 2 and a 1-based array put [1,1] at 0-based (2, 1), which is
            // cell B3.
            for (int i = values.GetLowerBound(0); i <= values.GetUpperBound(0); i++)
            {
                for (int j = values.GetLowerBound(1); j <= values.GetUpperBound(1); j++)
                {
                    var cell = GetCell(row - 1 + i - values.GetLowerBound(0), column - 1 + j - values.GetLowerBound(1));
                    SetCellValue(cell, values[i, j]);
                }
            }
        }

        public object[,] GetValue(int top, int left, int rows, int columns)
        {
            // The result is a 1-based array, so top-2+i maps i=1 to 0-based row top-1. Missing
            // rows or cells give null.
            var values = (object[,])Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
            for (int i = 1; i <= rows; i++)
            {
                var sheetRow = Sheet.GetRow(top - 2 + i);
                for (int j = 1; j <= columns; j++)
                {
                    values[i, j] = GetCellValue(sheetRow?.GetCell(left - 2 + j));
                }
            }
            return values;
        }

        public ExcelRange GetUsedRange()
        {
            // Rows that are missing or have no cells are skipped, and LastCellNum is one past the
            // last cell, hence the -1. Example: cells in 0-based rows 2 to 4 and columns 1 to 3
            // give top 3, left 2, 3 rows and 3 columns. A sheet with no cells reports A1 as a 1×1
            // range.
            int top = int.MaxValue, left = int.MaxValue, bottom = -1, right = -1;
            for (int index = Sheet.FirstRowNum; index <= Sheet.LastRowNum; index++)
            {
                var sheetRow = Sheet.GetRow(index);
                if (sheetRow == null || sheetRow.FirstCellNum < 0)
                {
                    continue;
                }
                top = Math.Min(top, index);
                bottom = index;
                left = Math.Min(left, sheetRow.FirstCellNum);
                right = Math.Max(right, sheetRow.LastCellNum - 1);
            }
            return bottom < 0 ? new ExcelRange(1, 1, 1, 1) : new ExcelRange(top + 1, left + 1, bottom - top + 1, right - left + 1);
        }

        public void SetNumberFormatLocal(int row, string column, int rows, int columns, string format)
        {
            var workbook = Sheet.Workbook;
            // "tt" becomes "AM/PM" before the format is registered. The column letters become a
            // 0-based index, while row stays 1-based.
            var dataFormat = workbook.CreateDataFormat().GetFormat(format.Replace("tt", "AM/PM"));
            var styles = new Dictionary<short, ICellStyle>();
            var left = CellReference.ConvertColStringToIndex(column);
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    var cell = GetCell(row - 1 + i, left + j);
                    // One clone is made per original style index in this call, so cells that
                    // shared a style still share one, and only the number format changes.
                    if (!styles.TryGetValue(cell.CellStyle.Index, out ICellStyle style))
                    {
                        style = workbook.CreateCellStyle();
                        style.CloneStyleFrom(cell.CellStyle);
                        style.DataFormat = dataFormat;
                        styles.Add(cell.CellStyle.Index, style);
                    }
                    cell.CellStyle = style;
                }
            }
        }

        public IExcelChart AddChart(int left, int top, int width, int height)
        {
            // The chart stores the sheet and its position in points; registering it with the
            // owning file links it to the workbook.
            var chart = new ExcelChart(Sheet, left, top, width, height);
            _file.AddChart(chart);
            return chart;
        }

        public IExcelWorksheet Copy(string name)
        {
            var workbook = Sheet.Workbook;
            // The new sheet's index is looked up again to rename it, and the new wrapper shares
            // this file.
            var copy = workbook.CloneSheet(workbook.GetSheetIndex(Sheet));
            workbook.SetSheetName(workbook.GetSheetIndex(copy), name);
            return new ExcelWorksheet(_file, copy);
        }

        public void Delete()
        {
            Sheet.Workbook.RemoveSheetAt(Sheet.Workbook.GetSheetIndex(Sheet));
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 指定されたセル (0 から) を取得します。無ければ作成します。
        /// </summary>
        private ICell GetCell(int row, int column)
        {
            // Indices are 0-based; a missing row or cell is created, so a write always has a
            // target.
            var sheetRow = Sheet.GetRow(row) ?? Sheet.CreateRow(row);
            return sheetRow.GetCell(column) ?? sheetRow.CreateCell(column);
        }

        /// <summary>
        /// セルの値を Excel の Value2 と同じ型 (数値は double、文字列、bool、空は null) で取得します。
        /// </summary>
        internal static object GetCellValue(ICell cell)
        {
            if (cell == null)
            {
                return null;
            }
            // For a formula, the type of its cached result decides, so its last computed value is
            // returned rather than the formula. Errors come back as their integer code, and blank
            // or other types give null.
            var type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    return cell.NumericCellValue;
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Error:
                    return (int)cell.ErrorCellValue;
                default:
                    return null;
            }
        }

        /// <summary>
        /// セルに値を書き込みます。Excel と同じく、数値に読める文字列は数値になります。
        /// </summary>
        internal static void SetCellValue(ICell cell, object value)
        {
            switch (value)
            {
                case null:
                    cell.SetBlank();
                    break;
                // The value is stored as a date number. If the cell's format doesn't display
                // dates, its style is swapped for a clone with DateTimeFormat, cached per workbook
                // and original style index so repeated dates reuse one style.
                case DateTime time:
                    cell.SetCellValue(time);
                    if (!DateUtil.IsADateFormat(cell.CellStyle.DataFormat, cell.CellStyle.GetDataFormatString()))
                    {
                        var workbook = cell.Sheet.Workbook;
                        var styles = DateStyles.GetOrCreateValue(workbook);
                        if (!styles.TryGetValue(cell.CellStyle.Index, out ICellStyle style))
                        {
                            style = workbook.CreateCellStyle();
                            style.CloneStyleFrom(cell.CellStyle);
                            style.DataFormat = workbook.CreateDataFormat().GetFormat(DateTimeFormat);
                            styles.Add(cell.CellStyle.Index, style);
                        }
                        cell.CellStyle = style;
                    }
                    break;
                case bool flag:
                    cell.SetCellValue(flag);
                    break;
                case string text:
                    // The current culture is used with NumberStyles.Float, which allows a sign,
                    // decimal point, exponent and surrounding spaces but no group separators. With
                    // '.' as the decimal separator, "1.5e3" becomes 1500 while "1,000" stays text.
                    if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out double number))
                    {
                        cell.SetCellValue(number);
                    }
                    else
                    {
                        cell.SetCellValue(text);
                    }
                    break;
                // Other convertible values, such as integers, floats and decimal, become a double,
                // and NaN or infinity become a #NUM! error. char is excluded because converting it
                // to double throws, so it falls through to ToString.
                case IConvertible convertible when !(value is char):
                    var data = convertible.ToDouble(CultureInfo.InvariantCulture);
                    if (double.IsNaN(data) || double.IsInfinity(data))
                    {
                        cell.SetCellErrorValue(FormulaError.NUM.Code);
                    }
                    else
                    {
                        cell.SetCellValue(data);
                    }
                    break;
                default:
                    cell.SetCellValue(value.ToString());
                    break;
            }
        }
    }
}
