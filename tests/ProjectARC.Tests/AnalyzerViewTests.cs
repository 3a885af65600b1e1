/*
 * Drives the trend analysis window over a small recorded memory file. Each test writes the sample
 * file into a temporary folder of its own and reads it back through FileAnalyzer with no
 * analyzers. It then opens a TrendViewForm on the result and checks the graph, the cursor legend,
 * the message dialog or the series colours. Dialogs run through FormDriver.Drive, which takes the
 * action that opens them and a callback that works inside them. The colour test also saves the
 * analysis and reads it again, so the change has to reach the file and not only the open window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Analyzer;
using NorroRio.ProjectARC.Analyzer.Controls;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Memory;
using Xunit;

namespace ProjectARC.Tests
{
    public class AnalyzerViewTests : IDisposable
    {
        /// <summary>
        /// Time of the first sample record; every expected time below is an offset in minutes from
        /// it.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 4, 1);
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, and Dispose
        /// removes the folder with its contents.
        /// </summary>
        private readonly string _dir = FormDriver.TempDirectory("AnalyzerViewTests");

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        // 記録番号 3 と 7 の 10 分ごとの 12 レコード。
        // データ3 = 30 + i、データ7 = 70 - i、i = 5 は警報1、i = 6 のデータ7 は判定中
        private ZipAnalyzeInfo ReadSample()
        {
            var header = new MemoryHeader(new GroupHeader(1, "炉1"),
                new DataHeader(new[] { 3, 7 }.Select(n => new DataHeaderRecord(n, "データ" + n, "℃", DataFormat.Float))));
            var path = Path.Combine(_dir, "sample.dmf");
            MemoryTests.WriteFile(path, new MemoryFile(TimeSpan.FromMinutes(10), header), Enumerable.Range(0, 12)
                .Select(i => new MemoryRecord(Day.AddMinutes(10 * i), new[]
                {
                    new MemoryData(3, 30 + i, DataStatus.Normal, i == 5 ? MemoryDataAlarm.Alarm1 : MemoryDataAlarm.None, "上限", null, null, null),
                    new MemoryData(7, 70 - i, i == 6 ? DataStatus.DecisionMaking : DataStatus.Normal, MemoryDataAlarm.None, null, null, null, null),
                }))
                .ToArray());
            // With no analyzers the file is read as written; Single asserts that the one path gave
            // exactly one analysis.
            return FileAnalyzer.Read(new[] { path }, new IAnalyzer[0]).Single();
        }

        private static void Click(Form form, string button)
        {
            // Presses a toolbar item by name through PerformClick, so the form's handler runs as
            // it would for a user click.
            FormDriver.Find<ToolStrip>(form, "toolStrip1").Items[button].PerformClick();
        }


        [Fact]
        public void OpeningAnAnalysisShowsItsSeriesWithTheRecordedValues()
        {
            using (var form = new TrendViewForm(ReadSample()))
            {
                var graph = FormDriver.Find<TrendGraph>(form, "trendGraph");

                Assert.Equal(new[] { "データ3", "データ7" }, graph.Series.Select(r => r.Legend.Text));
                Assert.Equal(new[] { 3, 7 }, graph.Series.Select(r => r.Legend.Number));
                // Record i holds 30 + i for データ3, so the first series runs from 30.0 to 41.0.
                Assert.Equal(Enumerable.Range(0, 12).Select(i => 30.0 + i), graph.Series[0].PlotData.Select(r => r.Data));
                // The twelfth record (i = 11) lies 11 × 10 = 110 minutes after Day.
                Assert.Equal(Day.AddMinutes(110), graph.Series[1].PlotData.Last().Time);
                Assert.True(graph.Series[0].PlotData[5].Alarm1);
                Assert.False(graph.Series[1].PlotData[6].IsNormal);
                Assert.Contains("炉1", form.Text);
            }
        }

        [Fact]
        public void MovingCursorsUpdatesTheValuesAndStatisticsOfTheAnalysisLegend()
        {
            var info = ReadSample();
            using (var form = new TrendViewForm(info))
            {
                var graph = FormDriver.Find<TrendGraph>(form, "trendGraph");
                var legend = FormDriver.Find<AnalysisData>(form, "legendControl");
                // Each move sets the cursor time and then raises the cursor's moved notification,
                // as a drag would when it ends.
                Action<TrendCursor, int> move = (cursor, minute) =>
                {
                    cursor.Time = Day.AddMinutes(minute);
                    cursor.OnMoved();
                };
                // Reads the displayed text of the given legend columns in one row.
                Func<int, int[], string[]> cells = (row, columns) => columns.Select(c => legend.GetDataDisplay(row, c)).ToArray();

                move(graph.Cursors.CursorA, 80);
                // A at 80 and B at 50 minutes span records 5 to 8. For データ3 that is 35..38, so A
                // shows 38.0, B shows 35.0 and the difference is 3.0. Max, min and mean are 38.0,
                // 35.0 and 36.5 (the mean of 35, 36, 37, 38).
                move(graph.Cursors.CursorB, 50);

                // A after B: B..A with both ends. 行 2 = データ3 (B の 50 分に警報1)、行 3 = データ7 (判定中の 60 分は統計に入らない)
                Assert.Equal(new[] { "38.0", "35.0", "3.0", "", "1", "38.0", "35.0", "36.5" }, cells(2, new[] { 3, 4, 5, 8, 9, 15, 16, 17 }));
                // データ7 over records 5 to 8 is 65, 64, 63, 62. The 64 of record 6 is left out,
                // which gives max 65, min 62 and mean 190 / 3.
                Assert.Equal(new[] { "65.0", "62.0", "63.333333" }, cells(3, new[] { 15, 16, 17 }));
                // The form's CursorATime follows cursor A after its move.
                Assert.Equal(form.CursorATime, Day.AddMinutes(80));

                // past the last record (a gap) a cursor has no value; a hidden cursor selects nothing
                move(graph.Cursors.CursorB, 135);
                // From 80 to 135 minutes the range holds records 8 to 11 (38 to 41), so the
                // maximum is 41.0, while B's own value stays empty.
                Assert.Equal(new[] { "", "41.0" }, cells(2, new[] { 4, 15 }));
                // Clears B's time without a moved notification; the legend still shows "---" for
                // the range statistics.
                graph.Cursors.CursorB.Time = null;
                Assert.Equal("---", legend.GetDataDisplay(2, 15));
            }
        }

        [Fact]
        public void MessagesEnteredInTheMessageDialogShowOnTheTrendWhileItIsOpen()
        {
            var info = ReadSample();
            using (var form = new TrendViewForm(info))
            {
                form.Show();
                var graph = FormDriver.Find<TrendGraph>(form, "trendGraph");
                FormDriver.Drive(() => Click(form, "messageInputToolButton"), typeof(TrendMessageDialog), dialog =>
                {
                    // The grid of entered messages, used below to pick a message and to read its
                    // time.
                    var grid = FormDriver.Find<FlexGridEx>(dialog, "entryMessageFlexGridEx");
                    // Fills text, target series and time, then presses update; whether this adds
                    // or edits depends on the grid row selected at that moment.
                    Action<string, string, int> update = (text, data, minute) =>
                    {
                        FormDriver.Find<TextBox>(dialog, "messageTextBox").Text = text;
                        FormDriver.Find<ComboBox>(dialog, "targetDataComboBox").SelectedItem = data;
                        FormDriver.Find<DateTimePicker>(dialog, "dateTimePicker1").Value = Day.AddMinutes(minute);
                        FormDriver.Find<Button>(dialog, "updateButton").PerformClick();
                    };

                    // 時刻位置はカーソルAの時刻から、"*" の行で更新すると追加
                    Assert.Equal(form.CursorATime, FormDriver.Find<DateTimePicker>(dialog, "dateTimePicker1").Value);
                    update("昇温", "データ3", 20);
                    update("", "データ7", 40);
                    // Both entries reach the graph at once, including the one with empty text.
                    Assert.Equal(new[] { "昇温", "" }, graph.Messages.Select(r => r.Text));
                    // Grid row 3 holds the second message, whose time is 40 minutes after Day.
                    Assert.Equal("2024/04/01 00:40:00", grid.GetDataDisplay(3, 1));

                    // 選んだメッセージを更新し、→ と ↑ で枠を動かす
                    grid.Select(3, 1, false);
                    // The grid's click handler is invoked by name through FormDriver.Call; it
                    // loads the selected message into the editors.
                    FormDriver.Call(dialog, "EntryMessageFlexGridEx_Click", grid, EventArgs.Empty);
                    Assert.Equal("データ7", FormDriver.Find<ComboBox>(dialog, "targetDataComboBox").SelectedItem);
                    // With row 3 selected, this update rewrites that message rather than adding a
                    // third, as the count of two below confirms.
                    update("保持", "データ3", 50);
                    FormDriver.Find<Button>(dialog, "button5").PerformClick();
                    FormDriver.Find<Button>(dialog, "button3").PerformClick();
                    // Closing the dialog ends the Drive callback and returns control to the test.
                    dialog.Close();
                });

                // The last graph message is the edited one, now targeting データ3 at 50 minutes.
                var message = (SeriesMessageInfo)graph.Messages.Last();
                // Edits are also kept in the analysis info's attached message list, which still
                // has two entries.
                Assert.Equal(2, info.TrendAttachedInfo.MessageList.Count);
                // One press each of the two move buttons leaves both offsets at 5.
                Assert.Equal(new object[] { "保持", "データ3", Day.AddMinutes(50), 5f, 5f },
                    new object[] { message.Text, message.SeriesName, message.Time, message.Position.OffsetTime, message.Position.OffsetScale });
            }
        }

        [Fact]
        public void SeriesColourFromTheSeriesDialogReachesTheGraphAndTheSavedFile()
        {
            // The ZIL extension makes SaveFile and the later reads handle an analysis file rather
            // than the raw memory file.
            var path = Path.Combine(_dir, "saved" + Definition.ZilFileExtension);
            ReadSample().SaveFile(path);
            using (var form = new TrendViewForm(FileAnalyzer.Read(new[] { path }, new IAnalyzer[0]).Single()))
            {
                form.Show();
                FormDriver.Drive(() => Click(form, "seriesConfigToolButton"), typeof(TrendSeriesConfigDialog), dialog =>
                {
                    // Row 3 of the series grid is the second series, データ7, and column 8 takes its
                    // colour.
                    FormDriver.Find<FlexGridEx>(dialog, "seriesEditorFlexGrid").SetData(3, 8, Color.Orange);
                    FormDriver.Find<Button>(dialog, "okButton").PerformClick();
                });
                // Colours are compared as ARGB because Color equality also compares names, and a
                // named colour differs from the same value read back.
                Assert.Equal(Color.Orange.ToArgb(), FormDriver.Find<TrendGraph>(form, "trendGraph").Series[1].Color.ToArgb());

                // Saving writes to the path the analysis was opened from; the form is then
                // disposed before that path is read again.
                Click(form, "saveToolButton");
            }

            using (var reopened = new TrendViewForm(FileAnalyzer.Read(new[] { path }, new IAnalyzer[0]).Single()))
            {
                var series = FormDriver.Find<TrendGraph>(reopened, "trendGraph").Series;
                Assert.Equal(Color.Orange.ToArgb(), series[1].Color.ToArgb());
                // Only the edited series changed colour.
                Assert.NotEqual(Color.Orange.ToArgb(), series[0].Color.ToArgb());
            }
        }
    }
}
