/*
 * Wraps one NPOI workbook, which CreateNew or Open replace only after Close has dropped the
 * previous workbook and any queued charts. Sheets handed out by GetWorkSheet keep a reference back
 * to this object and can queue charts through AddChart. Save picks the target format and converts
 * the workbook through CopyValues when the format differs. Queued charts are written only into
 * .xlsx output, just before the stream is written.
 */
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// NPOI で読み書きする Excel ブックです。
    /// </summary>
    internal class ExcelFile : IExcelFile
    {
        /// <summary>
        /// 保存時に書き込むグラフを表します。
        /// </summary>
        private readonly List<ExcelChart> _charts = new List<ExcelChart>();

        /// <summary>
        /// ブックを表します。
        /// </summary>
        internal IWorkbook Workbook { get; private set; }

        public void CreateNew()
        {
            Close();
            Workbook = new XSSFWorkbook();
            Workbook.CreateSheet("Sheet1");
        }

        public void Open(string path)
        {
            Close();
            // The whole file is read into memory first, so the file on disk is closed before NPOI
            // parses it.
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
            {
                Workbook = WorkbookFactory.Create(stream);
            }
        }

        public IExcelWorksheet GetWorkSheet(int index)
        {
            return new ExcelWorksheet(this, Workbook.GetSheetAt(index));
        }

        public void Save(string path)
        {
            Save(path, Workbook is HSSFWorkbook ? XlFileFormatWrapper.xlExcel8 : XlFileFormatWrapper.xlOpenXMLWorkbook);
        }

        public void Save(string path, XlFileFormatWrapper format)
        {
            var xls = format == XlFileFormatWrapper.xlExcel8;
            // The workbook is written as-is when the requested format matches its type; otherwise
            // it is copied into a fresh workbook of the other type. Example: an opened .xls saved
            // as xlOpenXMLWorkbook gives xls = false and "is HSSFWorkbook" = true, so the values
            // go into a new XSSFWorkbook.
            var target = xls == (Workbook is HSSFWorkbook) ? Workbook : CopyValues(Workbook, xls ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook());

            // グラフは .xlsx にのみ書き込めます (NPOI は .xls のグラフを作成できません)
            if (target is XSSFWorkbook)
            {
                foreach (var chart in _charts)
                {
                    // Sheets are matched by name, which works for converted copies because
                    // CopyValues keeps every sheet name.
                    chart.Write((XSSFSheet)target.GetSheet(chart.Sheet.SheetName));
                }
                // Charts written into Workbook itself now live in its sheets, so clearing stops a
                // later save from adding them again. A converted copy is discarded after the save,
                // so the queue is kept.
                if (target == Workbook)
                {
                    _charts.Clear();
                }
            }

            // FileMode.Create overwrites an existing file at the path.
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                target.Write(stream);
            }
        }

        public void Print(bool allSheets)
        {
            using (var document = new ExcelPrintDocument(Workbook, allSheets))
            {
                document.Print();
            }
        }

        public void Close()
        {
            // Queued charts refer to sheets of the current workbook, so they are dropped along
            // with it. Calling Close with nothing open only clears the queue.
            _charts.Clear();
            if (Workbook != null)
            {
                Workbook.Close();
                Workbook = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// 保存時に書き込むグラフを登録します。
        /// </summary>
        internal void AddChart(ExcelChart chart)
        {
            _charts.Add(chart);
        }

        /// <summary>
        /// シート名、列幅、セルの値と表示形式を別形式のブックに写します。
        /// </summary>
        private static IWorkbook CopyValues(IWorkbook source, IWorkbook target)
        {
            // One style per distinct format string is created in the target and shared by every
            // cell with that format; only the number format is carried over.
            var styles = new Dictionary<string, ICellStyle>();
            for (int index = 0; index < source.NumberOfSheets; index++)
            {
                var sourceSheet = source.GetSheetAt(index);
                var targetSheet = target.CreateSheet(sourceSheet.SheetName);
                for (int rowIndex = sourceSheet.FirstRowNum; rowIndex <= sourceSheet.LastRowNum; rowIndex++)
                {
                    var sourceRow = sourceSheet.GetRow(rowIndex);
                    // Rows that never existed come back as null and are skipped. Copied rows keep
                    // their original index, so gaps are preserved.
                    if (sourceRow == null)
                    {
                        continue;
                    }
                    var targetRow = targetSheet.CreateRow(rowIndex);
                    foreach (var sourceCell in sourceRow.Cells)
                    {
                        var targetCell = targetRow.CreateCell(sourceCell.ColumnIndex);
                        if (sourceCell.CellType == CellType.String)
                        {
                            targetCell.SetCellValue(sourceCell.StringCellValue);
                        }
                        else
                        {
                            ExcelWorksheet.SetCellValue(targetCell, ExcelWorksheet.GetCellValue(sourceCell));
                        }
                        var format = sourceCell.CellStyle.GetDataFormatString();
                        if (!styles.TryGetValue(format, out ICellStyle style))
                        {
                            style = target.CreateCellStyle();
                            style.DataFormat = target.CreateDataFormat().GetFormat(format);
                            styles.Add(format, style);
                        }
                        targetCell.CellStyle = style;
                    }
                }
                // Only the first 256 column widths are copied, which is the .xls column limit;
                // columns past that keep the default width.
                for (int column = 0; column <= 255; column++)
                {
                    targetSheet.SetColumnWidth(column, sourceSheet.GetColumnWidth(column));
                }
            }
            return target;
        }
    }
}
