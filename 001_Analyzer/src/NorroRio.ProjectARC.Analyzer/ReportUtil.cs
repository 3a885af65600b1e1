/*
 * Fills Excel report templates with values computed by named report functions, either saving one
 * workbook per report or printing all reports from a single workbook. Execute and Print each build
 * a background work delegate, hand it to a progress dialog, and show any error the dialog records
 * once it closes with Abort. Inside the work, CalcFunction reads a sheet's used range into one
 * array, replaces each function cell with its computed result, and writes the array back in one
 * call. The daily and monthly variants differ only in the progress text, the function set and, for
 * printing, the sheet name format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC.Analyzer.Properties;
using C1b = NorroRio.ProjectARC.Controls.Progress;
using NorroRio.ProjectARC.Extentions;
using ExcelWrapper = NorroRio.ExcelInterop;

namespace NorroRio.ProjectARC.Analyzer
{
    public static class ReportUtil
    {
        #region 定数宣言

        /// <summary>
        /// Written into a cell whose function call threw, so a failed evaluation shows in the
        /// output instead of stopping the report.
        /// </summary>
        private const string ErrorText = "#Error!";
        /// <summary>
        /// Written into a cell whose function returned null, which tells an empty result apart from
        /// a cell that never held a function.
        /// </summary>
        private const string BlankText = "#Blank!";

        #endregion

        #region 集計表出力メソッド

        public static void ExecuteDaily(IWin32Window owner, ReportInfo reportInfo)
        {
            ExecuteDaily(owner, reportInfo.ToEnumerable());
        }
        public static void ExecuteDaily(IWin32Window owner, IEnumerable<ReportInfo> reportInfos)
        {
            Execute(owner, reportInfos, Resources.Report_ProgressFormat_Daily, ReportFunctions.Daily);
        }

        public static void ExecuteMonthly(IWin32Window owner, ReportInfo reportInfo)
        {
            ExecuteMonthly(owner, reportInfo.ToEnumerable());
        }
        public static void ExecuteMonthly(IWin32Window owner, IEnumerable<ReportInfo> reportInfos)
        {
            Execute(owner, reportInfos, Resources.Report_ProgressFormat_Monthly, ReportFunctions.Monthly);
        }

        /// <summary>
        /// Each report opens its own Excel instance and workbook, evaluates only the first
        /// worksheet, and saves to its destination path; the reports are handled one after another
        /// in sequence order.
        /// </summary>
        private static void Execute(IWin32Window owner, IEnumerable<ReportInfo> reportInfos, string progressFormat, ReportFunction[] functions)
        {
            DoWorkEventHandler work = (sender, e) =>
            {
                var backgroundWorker = (BackgroundWorker)sender;

                foreach (var report in reportInfos)
                {
                    using (var excel = ExcelWrapper.ExcelFileFactory.Create())
                    {
                        // A null from the factory is treated as Excel not being available; the
                        // exception ends the work for this report and for every later one.
                        if (excel == null)
                        {
                            throw new InvalidOperationException(Resources.Report_Exception_ExcelNotFound);
                        }

                        excel.Open(Path.GetFullPath(report.SourceFile));

                        try
                        {
                            using (var worksheet = excel.GetWorkSheet(0))
                            {
                                if (!CalcFunction(backgroundWorker, worksheet, report, progressFormat, functions))
                                {
                                    // Cancellation leaves the whole work delegate, so the current
                                    // workbook is closed unsaved and the later reports are
                                    // skipped.
                                    return;
                                }
                            }
                            // Fills the bar once calculation for this report is done, before the
                            // overwrite question is asked.
                            backgroundWorker.ReportProgress(100, string.Empty);

                            #region 上書き確認

                            var saveToPath = Path.GetFullPath(report.DestinationFile);
                            var overwrite = true;

                            // An existing destination is replaced only when the user answers Yes;
                            // No leaves that file as it was, and the work moves on to the next
                            // report.
                            if (File.Exists(saveToPath))
                            {
                                var message = string.Format(Resources.ReportUtil_ConfirmWriteMessageFormat, saveToPath);
                                var answer = MessageBox.Show(message, AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                overwrite = (answer == DialogResult.Yes);
                            }

                            if (overwrite)
                            {
                                excel.Save(Path.GetFullPath(report.DestinationFile));
                            }

                            #endregion
                        }
                        finally
                        {
                            // Runs whether the save succeeded, was declined or threw, so the
                            // workbook is closed before the wrapper is disposed.
                            excel.Close();
                        }
                    }
                }
            };

            using (var dialog = new C1b.ProgressBarForm(work))
            {
                dialog.Text = Resources.Report_ProgressTitle;

                var result = dialog.ShowDialog(owner);
                // Only an Abort result that carries an Error shows a message; any other result
                // closes without one.
                if (result == DialogResult.Abort && dialog.Error != null)
                {
                    MessageBox.Show(owner, dialog.Error.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region 集計表印刷メソッド

        public static void PrintDaily(IWin32Window owner, ReportInfo reportInfo)
        {
            PrintDaily(owner, reportInfo.ToEnumerable());
        }
        public static void PrintDaily(IWin32Window owner, IEnumerable<ReportInfo> reportInfos)
        {
            Print(owner, reportInfos, "yyyy-MM-dd", Resources.Report_ProgressFormat_Daily, ReportFunctions.Daily);
        }

        public static void PrintMonthly(IWin32Window owner, ReportInfo reportInfo)
        {
            PrintMonthly(owner, reportInfo.ToEnumerable());
        }
        public static void PrintMonthly(IWin32Window owner, IEnumerable<ReportInfo> reportInfos)
        {
            Print(owner, reportInfos, "yyyy-MM", Resources.Report_ProgressFormat_Monthly, ReportFunctions.Monthly);
        }

        /// <summary>
        /// Prints every report from one workbook: the first report's SourceFile is the template for
        /// all of them, each report gets its own copy of the first sheet, and the template sheet is
        /// deleted before printing so that only the copies are printed.
        /// </summary>
        private static void Print(IWin32Window owner, IEnumerable<ReportInfo> reportInfos, string sheetFormat, string progressFormat, ReportFunction[] functions)
        {
            DoWorkEventHandler work = (sender, e) =>
            {
                using (var excel = ExcelWrapper.ExcelFileFactory.Create())
                {
                    if (excel == null)
                    {
                        throw new InvalidOperationException(Resources.Report_Exception_ExcelNotFound);
                    }

                    // An empty sequence gives null here, and then nothing is opened or printed.
                    var report = reportInfos.FirstOrDefault();

                    if (report != null)
                    {
                        var templateFile = report.SourceFile;

                        excel.Open(Path.GetFullPath(templateFile));

                        try
                        {
                            var backgroundWorker = (BackgroundWorker)sender;

                            using (var templateSheet = excel.GetWorkSheet(0))
                            {
                                foreach (var reportInfo in reportInfos)
                                {
                                    // テンプレートシートを複製
                                    var copySheetName = reportInfo.Time.ToString(sheetFormat);
                                    // The copy is named from the report's Time in sheetFormat, so
                                    // a daily report gets a year-month-day name joined by hyphens,
                                    // and a monthly report leaves out the day.
                                    using (var sheet = templateSheet.Copy(copySheetName))
                                    {
                                        if (!CalcFunction(backgroundWorker, sheet, reportInfo, progressFormat, functions))
                                        {
                                            // On cancel the template is neither deleted nor
                                            // printed; the finally block still closes the
                                            // workbook.
                                            return;
                                        }
                                    }
                                }

                                templateSheet.Delete();
                            }
                            backgroundWorker.ReportProgress(100, string.Empty);

                            excel.Print(true);
                        }
                        finally
                        {
                            excel.Close();
                        }
                    }
                }
            };

            using (var dialog = new C1b.ProgressBarForm(work))
            {
                dialog.Text = Resources.Report_ProgressTitle;

                var result = dialog.ShowDialog(owner);
                if (result == DialogResult.Abort && dialog.Error != null)
                {
                    MessageBox.Show(owner, dialog.Error.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region 補助メソッド

        /// <summary>
        /// セルの数式を評価し、結果を取得します。
        /// </summary>
        private static bool CalcFunction(BackgroundWorker backgroundWorker, ExcelWrapper.IExcelWorksheet sheet, ReportInfo reportInfo, string progressFormat, ReportFunction[] functions)
        {
            // The whole used range is read as one array and written back with a single SetValue,
            // so the sheet gets all changes together, or none when the loop is cancelled.
            var usedRange = sheet.GetUsedRange();

            var cells = sheet.GetValue(usedRange.Top, usedRange.Left, usedRange.Rows, usedRange.Columns);
            // A null array leaves nothing to evaluate; the sheet is left untouched and the method
            // still returns true.
            if (cells != null)
            {
                int cellCount = 0;

                // Bounds are taken from the array instead of being assumed to start at 0; cells
                // are visited row by row, left to right.
                for (int row = cells.GetLowerBound(0); row <= cells.GetUpperBound(0); row++)
                {
                    for (int col = cells.GetLowerBound(1); col <= cells.GetUpperBound(1); col++)
                    {
                        // Cancellation is checked before every cell; returning false skips the
                        // final SetValue, so a cancelled sheet keeps its original contents.
                        if (backgroundWorker.CancellationPending)
                        {
                            return false;
                        }

                        cellCount++;

                        // The message carries the report Time, the running cell count and the
                        // total: for a used range of 10 rows by 5 columns, cells.Length is 50 and
                        // the seventh cell reports 7 of 50. The percent passed stays 0, so only
                        // the text changes.
                        var message = string.Format(progressFormat, reportInfo.Time, cellCount, cells.Length);
                        backgroundWorker.ReportProgress(0, message);

                        try
                        {
                            var text = cells[row, col] as string;
                            // Only string cells recognised as function text are evaluated;
                            // numbers, other text, and functions whose name is not in the given
                            // set keep their value.
                            if (!string.IsNullOrEmpty(text) && ReportFunction.IsFunction(text))
                            {
                                var funcName = ReportFunction.GetFunctionName(text);
                                var function = functions.FirstOrDefault(r => r.Name == funcName);

                                if (function != null)
                                {
                                    var arguments = ReportFunction.GetArguments(text);

                                    var result = function.Calc(reportInfo, arguments);
                                    cells[row, col] = result != null ? result : BlankText;
                                }
                            }
                        }
                        catch
                        {
                            // Any exception, whether from reading the arguments or from Calc,
                            // marks only this cell, and the loop goes on with the next cell.
                            cells[row, col] = ErrorText;
                        }
                    }
                }

                sheet.SetValue(usedRange.Top, usedRange.Left, cells);
            }

            return true;
        }

        #endregion
    }
}
