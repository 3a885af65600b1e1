/*
 * Tests for the summary log, the list view settings file, the limits of the unlicensed edition,
 * and a combo box bound to an enum that has aliased values. The summary test works on the shared
 * SummaryManager singleton, so it puts the singleton's limit and event subscription back in a
 * finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Analyzer;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.License;
using NorroRio.ProjectARC.Recorder;
using Xunit;

namespace ProjectARC.Tests
{
    public class FoundationsTests
    {
        [Fact]
        public void SummaryLogKeepsNewestFirstDropsOldestBeyondLimitAndEditsByID()
        {
            // SummaryManager.Instance is shared with other tests, so the handler and ListMax set
            // here are undone in the finally block.
            var log = SummaryManager.Instance;
            SummaryRecord added = null;
            EventHandler<SummaryEventArgs> handler = (sender, e) => added = e.Record;
            log.RecordAdded += handler;
            try
            {
                // With a limit of 3 and four additions, "a" is dropped and the newest-first list
                // reads d, c, b.
                log.ListMax = 3;
                foreach (var content in new[] { "a", "b", "c", "d" })
                {
                    log.AddRecord(EventType.OCCUR, Classification.ALARM, "G1", content);
                }

                var records = log.SummaryRecords.ToArray();
                Assert.Equal(new[] { "d", "c", "b" }, records.Select(r => r.Content));
                // The RecordAdded event hands over the same object that now heads the list.
                Assert.Same(records[0], added);
                // The assertion expects a record added as EventType.OCCUR to be reported as
                // EventType.Warning.
                Assert.Equal(EventType.Warning, added.EventType);

                // The comment goes on "c" before "d" is deleted, so "c" is first afterwards and
                // must still carry it.
                log.SetComment(records[1].ID, "checked");
                log.DeleteRecord(records[0].ID);
                Assert.Equal(new[] { "c", "b" }, log.SummaryRecords.Select(r => r.Content));
                Assert.Equal("checked", log.SummaryRecords.First().Comment);

                // Lowering the limit trims the existing list at once, keeping only the newest
                // record, "c".
                log.ListMax = 1;
                Assert.Equal(new[] { "c" }, log.SummaryRecords.Select(r => r.Content));
            }
            finally
            {
                log.RecordAdded -= handler;
                log.ListMax = 500;
            }
        }

        [Fact]
        public void ListViewConfigIsWrittenAndReadBackAndADamagedFileGivesTheDefaults()
        {
            // The file sits two folders below a fresh GUID folder, so WriteFile has to create
            // missing directories; the finally block deletes that GUID folder.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "sub", "ListViewConfig.xml");
            try
            {
                var config = new ListViewConfig(true, 2.5m, Color.Red, Color.FromArgb(1, 2, 3), Color.Blue, Color.Yellow,
                    new Font(Definition.DefaultFontFamily, 12f));
                config.WriteFile(path);

                ListViewConfig read = ListViewConfig.ReadFile(path);
                Assert.True(read.IsUseInterval);
                Assert.Equal(2.5m, read.Interval);
                // Colours are compared through ToArgb because Color equality also compares the
                // name and known-colour state, which can differ after a round trip.
                Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), read.UnevenLineBackColor.ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), read.EvenLineBackColor.ToArgb());
                Assert.Equal(12f, read.FontStyle.Size);

                // A truncated XML file must not throw; ReadFile is expected to return the
                // defaults, where IsUseInterval is false.
                File.WriteAllText(path, "<ListViewConfig><Interval>");
                Assert.False(ListViewConfig.ReadFile(path).IsUseInterval);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(path)), true);
            }
        }

        [Fact]
        public void UnlicensedEditionHidesLicensedFeaturesAndLimitsTrendSamples()
        {
            // The build under test is expected to carry the non-trial unlicensed edition, with 10
            // devices and 10 groups.
            LicenseInfo info = LicenseUtil.Info;
            Assert.NotEqual(LicenseType.Trial, info.Type);
            Assert.False(info.Operation.EnabledAutoDownloadFtp);
            Assert.False(info.Operation.EnabledDeviceStatus);
            Assert.False(info.Analysis.EnabledExtraction);
            Assert.Equal(10, info.Operation.DevicesLimit);
            Assert.Equal(10, info.Recorder.GroupsLimit);

            Assert.True(info.Recorder.TrendSamples.HasValue);
            // The default sample count of a new trend config must fit within the edition's limit.
            Assert.True(new TrendConfigRecord().SampleCount <= info.Recorder.TrendSamples.Value);
        }

        [Fact]
        public void AliasedEnumComboOffersEachValueOnce()
        {
            // The combo box is placed on a form so that it has a binding context for its data
            // source.
            using (var form = new Form())
            {
                var comboBox = new ComboBox();
                form.Controls.Add(comboBox);
                // Enum.GetValues returns one entry per name, so aliased values appear more than
                // once; the count of 3 requires SetDataSource to keep each value only once.
                comboBox.SetDataSource(Enum.GetValues(typeof(CompareSpanUnitType)).Cast<CompareSpanUnitType>()
                    .Select(r => Tuple.Create(r, r.GetDisplayName())));

                Assert.Equal(3, comboBox.Items.Count);
                comboBox.SelectedIndex = 1;
                Assert.Equal(CompareSpanUnitType.Date, comboBox.SelectedValue);
            }
        }
    }
}
