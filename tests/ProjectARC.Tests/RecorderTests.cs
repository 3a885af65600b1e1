/*
 * Drives the recorder's registration forms, recording, data memory, trend storage and live views
 * against the recorder's shared singletons. Each test builds an entry config, either through the
 * registration forms or through CreateConfig, then feeds values into DataMap or lets the launcher
 * scope record from a ModbusSlave on its port. It then checks what the forms, files and managers
 * give back. DataMap.Instance is process-wide, so tests that write to it clear it before they
 * finish, and CreateConfig resets the AlarmManager's config and alarm list on each call. Dialogs
 * are opened modally and answered from their Shown handlers through FormDriver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BindingFlags = System.Reflection.BindingFlags;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.License;
using NorroRio.ProjectARC.Memory;
using NorroRio.ProjectARC.Operation;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.Recorder.Recording;
using WMPLib;
using Xunit;

// The recorder's services are singletons (DataMap, AlarmManager, PeriodicCommunication, SoundManager, SummaryManager)
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProjectARC.Tests
{
    public class RecorderTests
    {
        /// <summary>
        /// Fills in data 1 and 2 and renames group 1 through the registration forms, writing the
        /// config after each form, then reads it back and checks every field that was set. Finally
        /// it checks that a group refuses one data beyond the licence's GroupDatas.
        /// </summary>
        [Fact]
        public void DataAndGroupEntryAreSavedToTheEntryConfigAndReadBackWithinTheLicenceLimits()
        {
            var limits = LicenseUtil.Info.Recorder;
            var recorder = Recorder();
            var recorders = new IRecorder[] { recorder };
            var config = new EntryConfig();
            var path = Path.Combine(FormDriver.TempDirectory("recorder"), "EntryConfig.xml");

            // data entry: data 1 = PV1 with an upper limit alarm in group 1, data 2 = PV3 in groups 1 and 2
            using (var form = new EntryDataRegisterForm(config, recorders))
            {
                var grid = FormDriver.Field<FlexGridEx>(form, "dataListFlexGridEx");
                // The data grid offers one row per licensed data, counted past its fixed header
                // rows.
                Assert.Equal(limits.DatasLimit, grid.Rows.Count - grid.Rows.Fixed);
                // Selects the given data row, offset past the fixed rows so row 0 is data 1, then
                // clicks edit. It lets fill set up the dialog that opens and confirms it with OK.
                Action<int, Action<EntryDataEditDialog>> edit = (row, fill) => FormDriver.Drive(() =>
                {
                    grid.Select(grid.Rows.Fixed + row, 1, true);
                    FormDriver.Field<ToolStripButton>(form, "editToolButton").PerformClick();
                }, typeof(EntryDataEditDialog), dialog => { fill((EntryDataEditDialog)dialog); FormDriver.Field<Button>(dialog, "okButton").PerformClick(); });
                // The edits run from Shown because ShowDialog blocks until the form closes; the
                // final OK click closes it, and the assertion below expects DialogResult.OK.
                form.Shown += (sender, e) =>
                {
                    edit(0, dialog =>
                    {
                        // Parameter index 0 is read back as PV1 below and alarm member index 1 as
                        // the upper limit alarm; group index 0 is group 1.
                        FormDriver.Field<ComboBox>(dialog, "parameterComboBox").SelectedIndex = 0;
                        FormDriver.Field<TextBox>(dialog, "dataNameTextBox").Text = "炉温";
                        FormDriver.Field<ComboBox>(dialog, "alarm1MemberComboBox").SelectedIndex = 1;
                        FormDriver.Field<NumericUpDown>(dialog, "alarm1ValueNumericUpDown").Value = 28.5m;
                        FormDriver.Field<CheckedListBox>(dialog, "groupCheckedListBox").SetItemChecked(0, true);
                    });
                    edit(1, dialog =>
                    {
                        // Index 2 is read back as PV3. Data 2 goes into groups 1 and 2, so group 1
                        // ends with data 1 and 2, and group 2 with data 2 only.
                        FormDriver.Field<ComboBox>(dialog, "parameterComboBox").SelectedIndex = 2;
                        FormDriver.Field<CheckedListBox>(dialog, "groupCheckedListBox").SetItemChecked(0, true);
                        FormDriver.Field<CheckedListBox>(dialog, "groupCheckedListBox").SetItemChecked(1, true);
                    });
                    FormDriver.Field<Button>(form, "okButton").PerformClick();
                };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            // Both writes use the same path, so the read at the end sees the config as the group
            // form left it.
            config.WriteEntryConfigFile(path, recorders);

            // group entry: group 1 renamed, trend samples and interval bounded by the licence
            using (var form = new EntryGroupRegisterForm(config))
            {
                var grid = FormDriver.Field<FlexGridEx>(form, "entryGroupFlexGridEx");
                // One row per licensed group.
                Assert.Equal(limits.GroupsLimit, grid.Rows.Count - grid.Rows.Fixed);
                form.Shown += (sender, e) =>
                {
                    FormDriver.Drive(() =>
                    {
                        grid.Select(grid.Rows.Fixed, 1, true);
                        FormDriver.Field<ToolStripButton>(form, "editToolButton").PerformClick();
                    }, typeof(EntryGroupEditDialog), dialog =>
                    {
                        FormDriver.Field<TextBox>(dialog, "nameTextBox").Text = "炉1";
                        // NumericUpDown throws ArgumentOutOfRangeException on a Value above its
                        // Maximum, so 600 must fit the licence's sample bound checked two lines
                        // below.
                        FormDriver.Field<NumericUpDown>(dialog, "sampleCountNumericUpDown").Value = 600;
                        var interval = FormDriver.Field<NumericUpDown>(dialog, "intervalNumericUpDown");
                        Assert.Equal(limits.TrendIntervalLimit, interval.Maximum);
                        Assert.Equal(limits.GetRegisterTrendSamples(), FormDriver.Field<NumericUpDown>(dialog, "sampleCountNumericUpDown").Maximum);
                        // Setting the interval to its bound checks that the maximum the licence
                        // allows is stored and read back unchanged.
                        interval.Value = interval.Maximum;
                        FormDriver.Field<Button>(dialog, "okButton").PerformClick();
                    });
                    FormDriver.Field<Button>(form, "okButton").PerformClick();
                };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            config.WriteEntryConfigFile(path, recorders);

            // The recorders are passed in so each read data is bound to a recorder object;
            // Assert.Same below expects the very instance given.
            var read = EntryConfig.ReadEntryConfigFile(path, recorders);
            // Sorted by DataNumber so the index checks below do not depend on the order in the
            // file.
            var datas = read.EntryData.EntryDatas.OrderBy(r => r.DataNumber).ToList();
            Assert.Equal(new[] { 1, 2 }, datas.Select(r => r.DataNumber));
            Assert.Equal(new[] { "PV1", "PV3" }, datas.Select(r => r.RecordData.Name));
            Assert.Same(recorder, datas[0].DeviceRecordConfig);
            Assert.Equal("炉温", datas[0].DataName);
            Assert.Equal(AlarmType.UpperLimitAlarm, datas[0].AlarmConfig1.AlarmMember.Type);
            Assert.Equal(28.5m, datas[0].AlarmConfig1.AlarmValue);
            var group1 = read.EntryGroup.Groups[0];
            Assert.Equal("炉1", group1.GroupName);
            Assert.Equal(new[] { 1, 2 }, group1.EntryDatas.Select(r => r.DataNumber));
            Assert.Equal(new[] { 2 }, read.EntryGroup.Groups[1].EntryDatas.Select(r => r.DataNumber));
            Assert.Equal(600, group1.TorendConfig.SampleCount);
            Assert.Equal(limits.TrendIntervalLimit, group1.TorendConfig.Interval);

            // a group takes at most GroupDatas data: one more is refused with a message, then accepted without it
            for (int number = 3; number <= limits.GroupDatas + 1; number++)
            {
                // Adds data 3 up to GroupDatas + 1 on PV2. With data 1 and 2 that is one data more
                // than a group takes, e.g. 11 data for a GroupDatas of 10.
                read.EntryData.EntryDatas.Add(new EntryDataConfigRecord(number, "PV2", recorder, "PV2-" + number, "", DataFormat.Float,
                    new AlarmConfig(), new AlarmConfig(), new AlarmConfig(), new AlarmConfig()));
            }
            using (var dialog = new EntryGroupEditDialog(group1, read.EntryData))
            {
                var grid = FormDriver.Field<FlexGridEx>(dialog, "entryDataFlexGridEx");
                var refused = false;
                // Column 1 of each row is its check box. Every row is checked, so the first OK
                // asks for one data too many.
                dialog.Shown += (sender, e) =>
                {
                    for (int row = grid.Rows.Fixed; row < grid.Rows.Count; row++)
                    {
                        grid.SetData(row, 1, true);
                    }
                    // Whatever form opens on the first OK is closed. It counts as a refusal only
                    // if it is not the dialog itself but another form, such as a message.
                    FormDriver.Drive(() => FormDriver.Field<Button>(dialog, "okButton").PerformClick(), typeof(Form), box => { refused = box != dialog; box.Close(); });
                    // Unchecking the last row leaves exactly GroupDatas checked, which the second
                    // OK accepts, closing the dialog with DialogResult.OK.
                    grid.SetData(grid.Rows.Count - 1, 1, false);
                    FormDriver.Field<Button>(dialog, "okButton").PerformClick();
                };
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.True(refused);
                // The group built from the dialog is expected to hold exactly the GroupDatas
                // checked data.
                Assert.Equal(limits.GroupDatas, dialog.CreateGroupConfigRecord().EntryDatas.Count);
            }
            // The data map's count is expected to equal the licence's DatasLimit, whatever number
            // of data were added above.
            Assert.Equal(limits.DatasLimit, DataMap.DataCount);
        }

        /// <summary>
        /// Records through the launcher scope. Data 1 alarms on an upper limit of 19 in group 1,
        /// while data 2, with a limit of 100, is moved to group 2, so only group 1's sound may
        /// play.
        /// </summary>
        [Fact]
        public void RecordingFillsTheDataMapAndRaisesTheUpperLimitAlarmWithItsGroupSound()
        {
            using (var slave = new ModbusSlave())
            using (var scope = new LauncherScope(slave.Port, recorder =>
            {
                // Parameters 0 and 2 become data 1 and data 2. CreateConfig puts both in group 1
                // and gives data 1 the upper limit of 19.
                var config = CreateConfig(recorder, new[] { 0, 2 }, 19m);
                config.EntryData.EntryDatas[1].AlarmConfig1 = new AlarmConfig(new EntryDataAlarmMember(null, AlarmType.UpperLimitAlarm), 100m);
                config.EntryGroup.Groups[1].EntryDatas.Add(config.EntryData.EntryDatas[1]);
                // Index 1 of group 1 is data 2, which now belongs to group 2 only; each group then
                // gets its own sound file.
                config.EntryGroup.Groups[0].EntryDatas.RemoveAt(1);
                config.EntryGroup.Groups[0].AlarmSoundFile = "alarm1.wav";
                config.EntryGroup.Groups[1].AlarmSoundFile = "alarm2.wav";
                return config;
            }))
            {
                // the Launcher's recording: one sound per group, which the Launcher plays while the group's alarms last
                scope.Record();
                // SoundManager keeps one player per group, keyed "GroupNo." plus the group number,
                // in a private dictionary read through FormDriver.Field.
                var players = FormDriver.Field<Dictionary<string, WindowsMediaPlayer>>(SoundManager.Instance, "_mediaPlayers");
                // Waits up to 10000 ms until group 1's sound plays and data 2 holds a normal
                // value, so the asserts below see a completed reading.
                Assert.True(SpinWait.SpinUntil(() => players["GroupNo.1"].playState == WMPPlayState.wmppsPlaying && DataMap.Instance.GetData(1).IsNormal, 10000));

                var pv1 = DataMap.Instance.GetData(0);
                // A value in 20 to 30 lies above the limit of 19, so Alarm1 is on; data 2's value
                // in -20 to 20 stays under its limit of 100.
                Assert.InRange(pv1.Data, 20.0, 30.0);
                Assert.True(pv1.Alarm1.Status);
                Assert.InRange(DataMap.Instance.GetData(1).Data, -20.0, 20.0);
                Assert.False(DataMap.Instance.GetData(1).Alarm1.Status);
                // Single fails if data 2 raised an alarm too or data 1's alarm was listed twice.
                // The expected fields are data index 0, alarm number 1, level name H and group 1's
                // name.
                var alarm = AlarmManager.Instance.AlarmInfoList.Single();
                Assert.Equal(new object[] { 0, 1, "H", "グループ1" }, new object[] { alarm.EntryDataIndex, alarm.AlarmNumber, alarm.AlarmLevelName, alarm.GroupsName });
                // Group 2 has no alarm, so its player is not playing, while group 1's player is
                // set to loop.
                Assert.NotEqual(WMPPlayState.wmppsPlaying, players["GroupNo.2"].playState);
                Assert.True(players["GroupNo.1"].settings.getMode("loop"));
            }
        }

        /// <summary>
        /// Records five samples into a data memory split by data count and reads the .dmf files
        /// back. It then checks that an unsplit memory continues in one file and that a header
        /// mismatch is refused, leaving the file unchanged.
        /// </summary>
        [Fact]
        public void DataMemoryWritesDmfFilesSplitByDataCountThatMemoryFileReadsBack()
        {
            var directory = FormDriver.TempDirectory("recorder");
            var config = CreateConfig(Recorder(), new[] { 0, 1 }, 25m);
            var group = config.EntryGroup.Groups[0];
            // DataCount 6 with two data per record is expected to give three records per file. The
            // five samples split into 21 to 23 in memory_1.dmf and 24 to 25 in memory_2.dmf.
            group.DataMemoryConfigRecord = new DataMemoryConfigRecord(directory, "memory")
            {
                FileSplitType = FileSplitType.DataCount,
                DataCount = 6,
            };

            using (var worker = new DataMemoryWorker(group))
            {
                // Every form that Start opens is answered Yes, so the start goes ahead without a
                // user.
                FormDriver.Drive(() => worker.Start(null, group), typeof(Form), box => box.DialogResult = DialogResult.Yes);
                Assert.Equal(DataMemoryStatus.Write, worker.Status);
                for (int k = 1; k <= 5; k++)
                {
                    // Sample k puts 20 + k on data 1, with Alarm1 on from 25 (k = 5 only), and
                    // sets data 2 to DecisionMaking status.
                    DataMap.Instance.SetDatas(new Dictionary<int, DataEntry>
                    {
                        { 0, new DataEntry(20 + k, DataStatus.Normal, AlarmStatus.Create(20 + k >= 25, AlarmInfo.ComputerH), AlarmStatus.Empty, AlarmStatus.Empty, AlarmStatus.Empty) },
                        { 1, DataEntry.GetInstance(DataStatus.DecisionMaking) },
                    });
                    // Update is called every 20 ms until NextUpdate moves, which shows the worker
                    // has taken this sample before the next one is set.
                    var next = worker.NextUpdate;
                    while (worker.NextUpdate == next)
                    {
                        Thread.Sleep(20);
                        worker.Update();
                    }
                }
                FormDriver.Drive(() => worker.Stop(null), typeof(Form), box => box.DialogResult = DialogResult.Yes);
                Assert.Equal(DataMemoryStatus.Stop, worker.Status);
            }
            // DataMap is shared by every test, so it is emptied before the files are checked.
            DataMap.Instance.Clear();

            var files = new[] { "memory_1.dmf", "memory_2.dmf" }.Select(r => MemoryFile.Read(Path.Combine(directory, r))).ToList();
            // Exactly the two split files and nothing else are in the directory.
            Assert.Equal(2, Directory.GetFiles(directory).Length);
            Assert.Equal(new[] { 21.0, 22.0, 23.0 }, files[0].Records.Select(r => r.Datas[0].Data));
            Assert.Equal(new[] { 24.0, 25.0 }, files[1].Records.Select(r => r.Datas[0].Data));
            var last = files[1].Records.Last();
            // The sample of 25 met the limit of 25, so the last record carries Alarm1.
            Assert.Equal(MemoryDataAlarm.Alarm1, last.Datas[0].Alarm);
            Assert.Equal(DataStatus.DecisionMaking, last.Datas[1].Status);
            Assert.Equal(TimeSpan.FromSeconds(1), files[1].Interval);
            // The header keeps group 1's name and the entry names: "温度1", which CreateConfig gives
            // data 1, and PV2, parameter 1.
            Assert.Equal("グループ1", files[1].Header.Group.Name);
            Assert.Equal(new[] { "温度1", "PV2" }, files[1].Header.Data.Records.Select(r => r.Name));

            // unsplit, a start goes on in the same file; once its header no longer matches the group it is refused and left as it was
            group.DataMemoryConfigRecord.FileSplitType = FileSplitType.None;
            // With no split the file is memory.dmf; this first start is expected to write it
            // without an error.
            Assert.Null(RecordOnce(group));
            var path = Path.Combine(directory, "memory.dmf");
            // Bytes taken after the successful run, to compare with the file after the refused
            // one.
            var before = File.ReadAllBytes(path);
            // Changing data 1's unit makes the stored header differ from the group, so the next
            // start is expected to report InvalidMemoryHeaderException through LastError.
            config.EntryData.EntryDatas[0].DisplayUnit = "K";
            Assert.IsType<InvalidMemoryHeaderException>(RecordOnce(group));
            Assert.Equal(before, File.ReadAllBytes(path));
        }

        /// <summary>
        /// Starts the group's data memory, records one sample and stops it; returns the worker's error, if any.
        /// </summary>
        private static Exception RecordOnce(EntryGroupConfigRecord group)
        {
            using (var worker = new DataMemoryWorker(group))
            {
                FormDriver.Drive(() => worker.Start(null, group), typeof(Form), box => box.DialogResult = DialogResult.Yes);
                // Only data 1 (index 0) is set; its value of 21 carries no alarm.
                DataMap.Instance.SetDatas(new Dictionary<int, DataEntry> { { 0, new DataEntry(21, DataStatus.Normal, AlarmStatus.Empty, AlarmStatus.Empty, AlarmStatus.Empty, AlarmStatus.Empty) } });
                var next = worker.NextUpdate;
                // The same wait as in the test: NextUpdate changes once the sample has been taken.
                while (worker.NextUpdate == next)
                {
                    Thread.Sleep(20);
                    worker.Update();
                }
                // Taken while the worker is still started, before Stop and the clearing of the
                // data map.
                var error = worker.LastError;
                FormDriver.Drive(() => worker.Stop(null), typeof(Form), box => box.DialogResult = DialogResult.Yes);
                DataMap.Instance.Clear();
                return error;
            }
        }

        /// <summary>
        /// Stores five samples in a trend storage that keeps three, then checks the three kept,
        /// both in memory and as read back from the file by a new manager. It then shows that a
        /// file made for another sample count is not loaded.
        /// </summary>
        [Fact]
        public void TrendStorageKeepsTheLastSampleCountRecordsInItsFileAndDropsAMismatchedFile()
        {
            var config = CreateConfig(Recorder(), new[] { 0, 1 }, 25m);
            var group = config.EntryGroup.Groups[0];
            // Sample count 3, the number of records kept below.
            group.TorendConfig = new TrendConfigRecord(3, 1);
            // Removes a file left by an earlier run so only this run's samples are stored.
            File.Delete(DirectoryHierarchy.GetTrendStoragePath(group.GroupNumber));

            var manager = new TrendStorageManager(group);
            var added = new List<TrendStorageRecord>();
            // Collects each stored record; the growing list tells the loop below when a sample was
            // taken.
            manager.DataAdded += (sender, e) => added.Add(e.Record);
            manager.Start();
            for (int k = 1; k <= 5; k++)
            {
                // Sample k sets data 1 to k with its second alarm slot on (ComputerL) and gives
                // data 2 Empty status.
                DataMap.Instance.SetDatas(new Dictionary<int, DataEntry>
                {
                    { 0, new DataEntry(k, DataStatus.Normal, AlarmStatus.Empty, AlarmStatus.Create(true, AlarmInfo.ComputerL), AlarmStatus.Empty, AlarmStatus.Empty) },
                    { 1, DataEntry.GetInstance(DataStatus.Empty) },
                });
                var count = added.Count;
                while (added.Count == count)
                {
                    Thread.Sleep(20);
                    manager.Update();
                }
            }
            DataMap.Instance.Clear();

            // Of the values 1 to 5, only the last three remain.
            Assert.Equal(new[] { 3.0, 4.0, 5.0 }, manager.GetRecords().Select(r => r.Datas[0].Data));
            // A new manager reads the same group's file; its records carry the times of the third
            // to fifth added records.
            var reread = new TrendStorageManager(group).GetRecords().ToList();
            Assert.Equal(added.Skip(2).Select(r => r.Time), reread.Select(r => r.Time));
            Assert.Equal(new[] { 3.0, 4.0, 5.0 }, reread.Select(r => r.Datas[0].Data));
            Assert.Equal(new[] { 1, 2 }, reread[0].Datas.Select(r => r.DataNumber));
            // The alarm in the second slot is kept as Alarm2, and data 2's Empty status is kept
            // too.
            Assert.Equal(TrendStorageAlarm.Alarm2, reread[0].Datas[0].Alarm);
            Assert.Equal(DataStatus.Empty, reread[0].Datas[1].Status);

            // Sample count 4 no longer matches the file written for 3, so a new manager returns no
            // records.
            group.TorendConfig = new TrendConfigRecord(4, 1);
            Assert.Empty(new TrendStorageManager(group).GetRecords());
        }

        /// <summary>
        /// Shows the data list and trend forms for group 1, sets one value per data, then checks
        /// the grid cells and the last plotted points.
        /// </summary>
        [Fact]
        public void TrendAndDataListFormsShowTheLatestValues()
        {
            var config = CreateConfig(Recorder(), new[] { 0, 1 }, 25m);
            var group = config.EntryGroup.Groups[0];
            group.TorendConfig = new TrendConfigRecord(60, 1);
            var storage = new TrendStorageManager(group);
            storage.Start();
            using (var worker = new DataMemoryWorker(group))
            using (var list = new DataViewForm(group))
            using (var trend = new TrendViewForm(group, storage, worker))
            {
                list.Show();
                trend.Show();
                DataMap.Instance.SetDatas(new Dictionary<int, DataEntry>
                {
                    { 0, new DataEntry(26.25, DataStatus.Normal, AlarmStatus.Create(true, AlarmInfo.ComputerH), AlarmStatus.Empty, AlarmStatus.Empty, AlarmStatus.Empty) },
                    { 1, new DataEntry(-3.5, DataStatus.Normal, AlarmStatus.Empty, AlarmStatus.Empty, AlarmStatus.Empty, AlarmStatus.Empty) },
                });
                // Series 0 and 1 belong to data 1 and data 2.
                var series = FormDriver.Field<TrendGraph>(trend, "trendGraph1").Series.ToList();
                // Drives Update on the storage passed to the trend form until data 2's series has
                // a point.
                while (series[1].PlotData.Count == 0)
                {
                    Thread.Sleep(20);
                    storage.Update();
                }

                var grid = FormDriver.Field<FlexGridEx>(list, "dataViewFlexGridEx");
                // Columns 1, 2, 6 and 7 of data 1's row show the name, the alarm level name, the
                // value and the unit. The alarm status was set explicitly, so H shows regardless
                // of the limit of 25.
                Assert.Equal(new[] { "温度1", "H", "26.25", "℃" }, new[] { 1, 2, 6, 7 }.Select(c => grid.GetDataDisplay(grid.Rows.Fixed, c)));
                Assert.Equal("-3.5", grid.GetDataDisplay(grid.Rows.Fixed + 1, 6));
                Assert.Equal(new[] { 26.25, -3.5 }, series.Select(r => r.PlotData.Last().Data));
                Assert.True(series[0].PlotData.Last().Alarm1);
                // Closed before disposal, and the data map is cleared afterwards so later tests
                // start empty.
                list.Close();
                trend.Close();
            }
            DataMap.Instance.Clear();
        }




        /// <summary>
        /// An entry config whose group 1 holds the recorder's parameters at the given indices, data 1 with an upper limit alarm.
        /// </summary>
        internal static EntryConfig CreateConfig(IRecorder recorder, int[] parameters, decimal upperLimit)
        {
            var config = new EntryConfig();
            for (int i = 0; i < parameters.Length; i++)
            {
                // Data i + 1 takes the recorder parameter at parameters[i]. For example, { 0, 2 }
                // gives PV1 as data 1 and PV3 as data 2, the names the first test reads back.
                var name = recorder.SupportedParameters.ElementAt(parameters[i]).Name;
                // Only data 1 gets the upper limit alarm at upperLimit; data 1 is named "温度1", and
                // every data gets the unit ℃.
                var alarm1 = i == 0 ? new AlarmConfig(new EntryDataAlarmMember(null, AlarmType.UpperLimitAlarm), upperLimit) : new AlarmConfig();
                var record = new EntryDataConfigRecord(i + 1, name, recorder, i == 0 ? "温度1" : name, "℃", DataFormat.Float,
                    alarm1, new AlarmConfig(), new AlarmConfig(), new AlarmConfig());
                config.EntryData.EntryDatas.Add(record);
                // Each record goes into both the data list and group 1, which is why tests that
                // move data between groups remove it from group 1 afterwards.
                config.EntryGroup.Groups[0].EntryDatas.Add(record);
            }
            AlarmManager.Instance.EntryConfig = config;     // as the Launcher does, with no alarm of an earlier recording left
            AlarmManager.Instance.ClearAlarmInfo();
            return config;
        }

        /// <summary>
        /// The PR1000-3R as the program gets it: the device of its registration (DeviceConfigRecord.Device, from the factory
        /// of the device-model plug-in DeviceManager loaded) as the Launcher lists the recorders.
        /// </summary>
        private static IRecorder Recorder()
        {
            // The cast throws InvalidCastException if the device built for this registration is
            // not an IRecorder.
            return (IRecorder)new DeviceConfigRecord("PR1000-3R", "記録計1", null, null, 0, 0, 0, 0, 0).Device;
        }
    }
}
