/*
 * Exercises the analysis side from end to end on files written on the fly. WriteDmf builds memory
 * files with a known value pattern, and ReadSample turns one of them into an analysis object
 * through FileAnalyzer.Read. Each test then drives one real piece on that object: merging, saving
 * and reopening, the list dialog's exports, the extraction dialog, the daily and monthly reports,
 * and sheet printing. Expected values are worked out from the pattern, so changing a generator
 * means reworking every assertion that traces it. Handlers and methods are called by their names
 * through FormDriver, so renaming them in the forms breaks these tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NorroRio.Controls;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Analyzer;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Memory;
using NPOI.SS.UserModel;
using Xunit;

namespace ProjectARC.Tests
{
    public class AnalyzerTests : IDisposable
    {
        /// <summary>
        /// Base time of every generated record; each expected time in the assertions is an offset
        /// from it, and the monthly checks rely on its month having no 31st day.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 4, 1);
        private readonly string _dir = FormDriver.TempDirectory("AnalyzerTests");

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so this removes
        /// the folder from _dir together with everything the test wrote.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        // 記録番号 numbers のデータを firstMinute から 30 分ごとに count レコード、120 分ごとに警報1
        private string WriteDmf(string name, string group, int[] numbers, int firstMinute, int count, Func<int, int, double> value)
        {
            // One header record per number, named データ plus the number, with unit ℃ and Float
            // format; the tests find columns and series by these names.
            var header = new MemoryHeader(new GroupHeader(1, group),
                new DataHeader(numbers.Select(n => new DataHeaderRecord(n, "データ" + n, "℃", DataFormat.Float))));
            var path = Path.Combine(_dir, name);
            // Record i lies at firstMinute + 30 × i minutes after Day and holds value(n, minute)
            // for every number. A minute divisible by 120 sets Alarm1, so with firstMinute 0 the
            // records at indexes 0, 4, 8 and so on carry it. The 30-minute interval given to
            // MemoryFile matches this spacing.
            MemoryTests.WriteFile(path, new MemoryFile(TimeSpan.FromMinutes(30), header), Enumerable.Range(0, count)
                .Select(i => firstMinute + 30 * i)
                .Select(minute => new MemoryRecord(Day.AddMinutes(minute), numbers.Select(n =>
                    new MemoryData(n, value(n, minute), DataStatus.Normal, minute % 120 == 0 ? MemoryDataAlarm.Alarm1 : MemoryDataAlarm.None, "上限", null, null, null)).ToArray()))
                .ToArray());
            return path;
        }

        // 指定された記録番号 n のデータ (n * 10 + 0..23 の繰り返し) を 30 分ごとに 2 日分 (4/1 と 4/2)
        private ZipAnalyzeInfo ReadSample(params int[] numbers)
        {
            // Ninety-six records 30 minutes apart cover 48 hours. The 24-step index repeats every
            // 12 hours: at minute 90 it is 90 / 30 % 24 = 3, giving 33 for number 3 and 73 for
            // number 7, and at minute 1440 it wraps back to 0.
            var path = WriteDmf("sample.dmf", "グループ1", numbers, 0, 96, (n, minute) => n * 10 + minute / 30 % 24);
            // With a single file exactly one analysis object is expected, and Single fails the
            // test otherwise.
            return FileAnalyzer.Read(new[] { path }, new IAnalyzer[0]).Single();
        }

        [Fact]
        public void FileAnalyzerMergesTheDmfFilesOfOneGroup()
        {
            // 同じグループの 2 ファイル (時刻が 1 レコード重なる) と、別グループの 1 ファイル (判定中の NaN、警報1と4、空)
            var first = WriteDmf("a.dmf", "炉1", new[] { 3, 7 }, 0, 3, (n, minute) => n + minute);
            // b.dmf starts where a.dmf ends, so they share one time. a holds minutes 0, 30 and 60,
            // b holds 60, 90 and 120, and each value is the number plus the minute.
            var second = WriteDmf("b.dmf", "炉1", new[] { 3, 7 }, 60, 3, (n, minute) => n + minute);
            var other = Path.Combine(_dir, "c.dmf");
            MemoryTests.WriteFile(other, MemoryTests.CreateMemoryFile(), MemoryTests.CreateRecord(0, double.NaN, DataStatus.DecisionMaking), MemoryTests.CreateRecord(5, 4, DataStatus.Normal));

            // Files are passed out of order and mixed across groups; the assertions expect one
            // result per group name, with times in order regardless of file order.
            var infos = FileAnalyzer.Read(new[] { second, other, first }, new IAnalyzer[0]);
            // The raw count adds up every file's records, 3 + 3 + 2 = 8, so minute 60 is counted
            // twice here even though the merge keeps it once.
            Assert.Equal(8m, new FileAnalyzer().GetMemoryRecordCount(new[] { first, second, other }));

            Assert.Equal(2, infos.Length);
            var merged = infos.Single(r => r.AnalyzeFileConfig.FileName == "炉1");
            // Sorted merged times with the shared minute 60 kept once: five records.
            Assert.Equal(new[] { 0, 30, 60, 90, 120 }, merged.MemoryFileData.Records.Select(r => (int)(r.Time - Day).TotalMinutes));
            // Record 3 is minute 90 from b.dmf: 3 + 90 and 7 + 90.
            Assert.Equal(new[] { 93.0, 97.0 }, merged.MemoryFileData.Records[3].Datas.Select(r => r.Data));
            // Minute 120 is divisible by 120, so WriteDmf set Alarm1 there.
            Assert.Equal(MemoryDataAlarm.Alarm1, merged.MemoryFileData.Records[4].Datas[0].Alarm);
            Assert.Equal(new[] { 3, 7 }, merged.AnalyzeFileConfig.Datas.Select(r => r.FieldsNumber));
            Assert.Equal(new[] { "データ3", "データ7" }, merged.TrendConfig.Series.Records.Select(r => r.DataName));
            // The interval is the record spacing in seconds: 30 minutes gives 1800.
            Assert.Equal(1800m, merged.ListViewConfig.Interval);
            var read = infos.Single(r => r.AnalyzeFileConfig.FileName == "グループ1").MemoryFileData;
            Assert.Equal(new[] { "℃", null }, read.Header.Data.Records.Select(r => r.Unit));
            var data = read.Records[0].Datas;
            Assert.True(double.IsNaN(data[0].Data));
            Assert.Equal(new object[] { DataStatus.DecisionMaking, MemoryDataAlarm.One | MemoryDataAlarm.Four, "警" }, new object[] { data[0].Status, data[0].Alarm, data[0].Alarm4Name });
            Assert.Equal(new object[] { DataStatus.Empty, MemoryDataAlarm.None }, new object[] { data[1].Status, data[1].Alarm });
            Assert.Equal(new[] { 4.0, -4.0 }, read.Records[1].Datas.Select(r => r.Data));
        }

        [Fact]
        public void LiczFileOpensAgainWithTheSameDataAndSettings()
        {
            var info = ReadSample(3, 7);
            info.AnalyzeFileConfig.FileName = "解析1";
            info.AnalyzeFileConfig.Datas[1].DataName = "圧力";
            info.ListViewConfig.Interval = 3600;
            info.TrendConfig.Series.Records[0].LineColor = System.Drawing.Color.Orange;
            info.TrendConfig.Axis.Axis1.Maximum = 250;
            info.ReportConfig.DayReportConfigRecord.TargetDays.Add(Day);
            var message = MessageType.Percent.Create();
            message.Text = "昇温開始";
            message.Time = Day.AddHours(2);
            info.TrendAttachedInfo.MessageList.Add(message);
            // A second message keeps its default empty text; the last assertion expects it to come
            // back as an empty string.
            info.TrendAttachedInfo.MessageList.Add(MessageType.Percent.Create());
            // The file is saved with the analysis-file extension and read back through the same
            // FileAnalyzer.Read used for memory files.
            var path = Path.Combine(_dir, "saved" + Definition.ZilFileExtension);

            info.SaveFile(path);
            var read = FileAnalyzer.Read(new[] { path }, new IAnalyzer[0]).Single();

            Assert.Equal(info.MemoryFileData.Records.Select(r => r.Time), read.MemoryFileData.Records.Select(r => r.Time));
            Assert.Equal(info.MemoryFileData.Records.SelectMany(r => r.Datas.Select(d => d.Data)), read.MemoryFileData.Records.SelectMany(r => r.Datas.Select(d => d.Data)));
            Assert.Equal("解析1", read.AnalyzeFileConfig.FileName);
            Assert.Equal("圧力", read.AnalyzeFileConfig.Datas[1].DataName);
            Assert.Equal(3600m, read.ListViewConfig.Interval);
            // Colours are compared by ARGB because Color equality also compares whether a colour
            // is named, and Color.Orange does not equal the same colour rebuilt from its ARGB
            // value.
            Assert.Equal(System.Drawing.Color.Orange.ToArgb(), read.TrendConfig.Series.Records[0].LineColor.ToArgb());
            Assert.Equal(250m, read.TrendConfig.Axis.Axis1.Maximum);
            Assert.Contains(Day, read.ReportConfig.DayReportConfigRecord.TargetDays);
            // 空のメッセージも読み直せる
            Assert.Equal(new[] { "昇温開始", "" }, read.TrendAttachedInfo.MessageList.Select(r => r.Text));
            Assert.Equal(Day.AddHours(2), read.TrendAttachedInfo.MessageList[0].Time);
        }

        [Fact]
        public void ListViewDialogExportsCsvAndExcel()
        {
            var info = ReadSample(3, 7);
            // With IsUseInterval off, the export is expected to list every record: 96 data lines
            // plus a header, as asserted below.
            info.ListViewConfig.IsUseInterval = false;
            using (var dialog = new ListViewDialog(info))
            {
                var csv = Path.Combine(_dir, "list.csv");
                var xlsx = Path.Combine(_dir, "list.xlsx");
                var xls = Path.Combine(_dir, "list.xls");
                FormDriver.Call(dialog, "ExportCsv", csv);
                FormDriver.Call(dialog, "ExportExcel", xlsx);
                // ExportExcel writes both the .xlsx and the .xls file, and both are read back
                // through WorkbookFactory below.
                FormDriver.Call(dialog, "ExportExcel", xls);

                var lines = File.ReadAllLines(csv);
                Assert.Equal(97, lines.Length);
                Assert.Equal(",データ3[℃],データ7[℃]", lines[0]);
                Assert.Equal(Day.AddMinutes(90).ToString(Definition.DateTimeCustomFormat) + ",33.0,73.0", lines[4]);

                foreach (var path in new[] { xlsx, xls })
                {
                    using (var workbook = WorkbookFactory.Create(path))
                    {
                        var sheet = workbook.GetSheetAt(0);
                        Assert.Equal("データ7[℃]", sheet.GetRow(0).GetCell(2).StringCellValue);
                        Assert.Equal(Day.AddMinutes(90), sheet.GetRow(4).GetCell(0).DateCellValue);
                        Assert.Equal(33.0, sheet.GetRow(4).GetCell(1).NumericCellValue);
                        Assert.Equal(73.0, sheet.GetRow(4).GetCell(2).NumericCellValue);
                        // LastRowNum is zero-based, so 96 means the header row plus 96 data rows.
                        Assert.Equal(96, sheet.LastRowNum);
                    }
                }
                // Only the xlsx workbook is opened as XSSF, to check that its single chart has one
                // line series per exported data number.
                using (var workbook = (NPOI.XSSF.UserModel.XSSFWorkbook)WorkbookFactory.Create(xlsx))
                {
                    var chart = ((NPOI.XSSF.UserModel.XSSFSheet)workbook.GetSheetAt(0)).GetDrawingPatriarch().GetCharts().Single();
                    Assert.Equal(2, chart.GetCTChart().plotArea.lineChart.Single().ser.Count);
                }
            }
        }

        [Fact]
        public void ExtractionDialogConditionsPickTheRightRows()
        {
            var info = ReadSample(3, 7);
            info.ListViewConfig.IsUseInterval = false;
            foreach (var text in new[] { "昇温開始", "警報発生", "降温" })
            {
                var message = MessageType.Percent.Create();
                message.Text = text;
                // Count is read before each Add, so the messages fall 1, 2 and 3 hours after Day.
                message.Time = Day.AddHours(info.TrendAttachedInfo.MessageList.Count + 1);
                info.TrendAttachedInfo.MessageList.Add(message);
            }
            using (var trendView = new TrendViewForm(info))
            using (var listView = new ListViewDialog(info))
            {
                trendView.Show();
                listView.Show(trendView);
                // The toolbar handler is invoked directly, and the extraction dialog it opens is
                // then found among the list dialog's owned forms.
                FormDriver.Call(listView, "ExtractionToolButton_Click", null, EventArgs.Empty);
                var extraction = listView.OwnedForms.OfType<ExtractionDialog>().Single();
                var grid = FormDriver.Find<FlexGridEx>(listView, "listFlexGridEx");

                // 4/1 のうちデータ7 (70 + 0..23) が 90 以上のレコード: 10:00-11:30 と 22:00-23:30
                FormDriver.Find<ComboBox>(extraction, "areaComboBox").SelectedValue = ExtractionAreaType.Designate;
                FormDriver.Find<ComboBox>(extraction, "dataKindComboBox").SelectedValue = DataKind.NumberData;
                FormDriver.Find<ComboBox>(extraction, "conditionKindComboBox").SelectedValue = NumberDataKind.DesignateValue;
                FormDriver.Find<ComboBox>(extraction, "designateConditonComboBox").SelectedValue = MethodType.Large;
                FormDriver.Find<NumericTextBox>(extraction, "designatedNumericTextBox").SetValue(90m);
                var dataGrid = FormDriver.Find<FlexGridEx>(extraction, "dataSelectFlexGridEx");
                // Row 1 of the selection grid picks the data to test. データ3 only spans 30 to 53 and
                // never reaches 90, so the expected values below only match if データ7 is the one
                // selected.
                dataGrid.Select(1, 0, true);
                // Index 20 to 23 (values 90 to 93) occurs at 10:00–11:30 and again at 22:00–23:30
                // because the cycle spans 12 hours; ending one day after Day keeps the expected
                // rows to those two runs.
                FormDriver.Find<DateTimePicker>(extraction, "endTimeDateTimePicker").Value = Day.AddHours(24);
                FormDriver.Find<Button>(extraction, "extractionButton").PerformClick();

                // Data rows start after the grid's fixed header rows.
                var rows = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).ToList();
                Assert.Equal(new[] { "90.0", "91.0", "92.0", "93.0", "90.0", "91.0", "92.0", "93.0" }, rows.Select(r => grid.GetDataDisplay(r, 2)));
                // The first match is index 20 of the first cycle: 20 × 30 minutes = 10 hours after
                // Day.
                Assert.Equal(Day.AddHours(10), grid.GetData(rows[0], 0));

                // メッセージが「警」を含む
                FormDriver.Find<ComboBox>(extraction, "areaComboBox").SelectedValue = ExtractionAreaType.All;
                FormDriver.Find<ComboBox>(extraction, "dataKindComboBox").SelectedValue = DataKind.Message;
                FormDriver.Find<ComboBox>(extraction, "conditionKindComboBox").SelectedValue = StringCompareType.Contain;
                // 温 occurs in 昇温開始 and 降温 but not in 警報発生, so two of the three messages remain.
                FormDriver.Find<TextBox>(extraction, "designatedMessageTextBox").Text = "温";
                FormDriver.Find<Button>(extraction, "extractionButton").PerformClick();

                Assert.Equal(new[] { "昇温開始", "降温" }, Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(r => grid.GetDataDisplay(r, 1)));
                // メッセージの一覧ではトレンドのカーソルが数値データの行を選ばない
                listView.UpdateTimePosition(Day.AddHours(22));
                extraction.Close();
            }
        }

        [Fact]
        public void DailyAndMonthlyReportsHoldTheComputedValues()
        {
            var info = ReadSample(1, 2);
            // Report templates are taken from a Template folder next to the test binaries.
            var template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template");
            var daily = Path.Combine(_dir, "daily.xlsx");
            var monthly = Path.Combine(_dir, "monthly.xlsx");

            // 進捗画面の完了通知が画面のスレッドに届くよう、テストのスレッドの同期コンテキストを Windows フォームのものにする
            var context = SynchronizationContext.Current;
            // The previous context is restored in finally, so a failing report does not leave the
            // Windows Forms context on the test thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                // The daily report covers the day after Day. Its first record is minute 1440,
                // where the index wraps to 0, so its 0:00 row shows 10.
                ReportUtil.ExecuteDaily(null, new ReportInfo(Path.Combine(template, "DailyReportSample.xlsx"), daily, info.MemoryFileData, Day.AddDays(1)));
                ReportUtil.ExecuteMonthly(null, new ReportInfo(Path.Combine(template, "MonthlyReportSample.xlsx"), monthly, info.MemoryFileData, Day));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }

            // テンプレートはデータ番号 1 と 2: データ1 = 10 + (30 分ごとに 0..23 を繰り返す)、データ2 = 20 + 同じ
            using (var workbook = WorkbookFactory.Create(daily))
            {
                var sheet = workbook.GetSheetAt(0);
                Func<int, int, ICell> cell = (r, c) => sheet.GetRow(r).GetCell(c);
                Assert.Equal(Day.AddDays(1), cell(0, 1).DateCellValue);
                Assert.Equal(10.0, cell(3, 1).NumericCellValue);            // 0:00 のデータ1
                // 20:00 of that day is index 40 % 24 = 16, so データ2 = 20 + 16 = 36.
                Assert.Equal(36.0, cell(3 + 20, 2).NumericCellValue);       // 20:00 のデータ2
                // Maximum of データ1 is 10 + 23 and minimum of データ2 is 20 + 0; the mean of データ1 is 10
                // + (0 + … + 23) / 24 = 21.5.
                Assert.Equal(33.0, cell(28, 1).NumericCellValue);           // 最大
                Assert.Equal(20.0, cell(29, 2).NumericCellValue);           // 最小
                Assert.Equal(21.5, cell(30, 1).NumericCellValue);           // 平均
                // The expected time is the first of the maximum's two occurrences, index 23 at
                // 11:30, not 23:30.
                Assert.Equal(Day.AddDays(1).AddHours(11).AddMinutes(30), cell(31, 1).DateCellValue);
            }
            using (var workbook = WorkbookFactory.Create(monthly))
            {
                var sheet = workbook.GetSheetAt(0);
                Func<int, int, ICell> cell = (r, c) => sheet.GetRow(r).GetCell(c);
                // Monthly rows start at row 3 for day 1, so row 4 is day 2 and row 33 is day 31.
                // Both days repeat the same pattern, hence the same 33, 10 and 21.5.
                Assert.Equal(33.0, cell(3, 1).NumericCellValue);            // 1 日の最大
                Assert.Equal(10.0, cell(4, 2).NumericCellValue);            // 2 日の最小
                Assert.Equal(21.5, cell(4, 3).NumericCellValue);            // 2 日の平均
                Assert.Equal(10.0, cell(4, 4).NumericCellValue);            // 2 日 0:00
                Assert.Equal("#Blank!", cell(5, 1).StringCellValue);         // 3 日はデータなし
                Assert.Equal("#Blank!", cell(33, 4).StringCellValue);        // 4 月に 31 日はない
                // Averaging two identical days still gives 21.5.
                Assert.Equal(21.5, cell(34, 3).NumericCellValue);           // 月間平均
            }
        }
        [Fact]
        public void ReportSheetsPrintTheirUsedRanges()
        {
            // ReportUtil.Print と同じく、テンプレートのシートを日ごとに複製してテンプレートを消したブックを印刷する
            using (var excel = (NorroRio.ExcelInterop.ExcelFile)NorroRio.ExcelInterop.ExcelFileFactory.Create())
            {
                excel.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template", "DailyReportSample.xlsx"));
                var template = excel.GetWorkSheet(0);
                // Two daily sheets are copied from the template, one with a value set, and the
                // template is deleted so only the copies are printed.
                template.Copy("2024-04-01").SetValue(4, 2, new object[,] { { 12.5 } });
                template.Copy("2024-04-02");
                template.Delete();

                // プリンタの無い Mono では PrintController が使えないので、印刷の各段階を画像への描画で直接呼ぶ
                using (var document = new NorroRio.ExcelInterop.ExcelPrintDocument(excel.Workbook, true))
                {
                    var pages = new System.Collections.Generic.List<System.Drawing.Bitmap>();
                    // OnBeginPrint is called once, then OnPrintPage once per page until
                    // HasMorePages turns false, the order a PrintController would use.
                    FormDriver.Call(document, "OnBeginPrint", new System.Drawing.Printing.PrintEventArgs());
                    System.Drawing.Printing.PrintPageEventArgs args;
                    do
                    {
                        var page = new System.Drawing.Bitmap(850, 1100);
                        pages.Add(page);
                        using (var graphics = System.Drawing.Graphics.FromImage(page))
                        {
                            graphics.Clear(System.Drawing.Color.White);
                            // The margin rectangle leaves 100 pixels on every side of the 850 ×
                            // 1100 page image.
                            args = new System.Drawing.Printing.PrintPageEventArgs(graphics, new System.Drawing.Rectangle(100, 100, 650, 900), new System.Drawing.Rectangle(0, 0, 850, 1100), null);
                            FormDriver.Call(document, "OnPrintPage", args);
                        }
                    }
                    while (args.HasMorePages);

                    // 33 行の使用範囲は 1 シート 1 ページに収まる。ページには枠線と値が描かれる
                    Assert.Equal(2, pages.Count);
                    // Every second pixel in both directions is sampled, 425 × 550 = 233,750 points
                    // of the first page. More than 1000 of them darker than brightness 0.6 shows
                    // that grid lines and values were drawn rather than a blank page.
                    var dark = 0;
                    for (int x = 0; x < 850; x += 2)
                    {
                        for (int y = 0; y < 1100; y += 2)
                        {
                            dark += pages[0].GetPixel(x, y).GetBrightness() < 0.6f ? 1 : 0;
                        }
                    }
                    Assert.True(dark > 1000, dark.ToString());
                }
            }
        }
    }
}
