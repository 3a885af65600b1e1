/*
 * Tests operation setup and services end to end. Device and serial-port registration go through
 * their forms into an OperationConfig, which is written to XML and read back. The other tests
 * filter, search and export the summary log, run FTP auto collection against a python3 FTP server
 * process, watch the device status window while recording, and check launcher favourite clones.
 * Forms are driven from their Shown handlers: FormDriver.Drive performs a click and hands the
 * modal dialog of the given type to a callback, and the form's OK click ends ShowDialog. The
 * singletons SummaryManager, AutoCollectionManager, DataMap and DeviceRecordsManager are shared.
 * The summary test keeps to its own records through a unique group name, and the collection test
 * stops the manager in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorroRio.Communication;
using NorroRio.ComponentOne.Controls;
using NorroRio.Controls;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.License;
using NorroRio.ProjectARC.Operation;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.Recorder.Recording;
using Xunit;

namespace ProjectARC.Tests
{
    public class OperationTests
    {
        [Fact]
        public void DeviceRegisteredInTheRegisterFormIsSavedInTheOperationConfigAndReadBack()
        {
            var config = new OperationConfig();
            // Two ports, so the edit dialog has a second port to switch to.
            config.SerialConfig.SerialPorts.AddRange(new[] { new SerialPortConfig("COM1"), new SerialPortConfig("COM2") });
            using (var form = new DeviceRegisterForm(config.DeviceConfig, config.SerialConfig))
            {
                var grid = FormDriver.Field<FlexGridEx>(form, "deviceRecordFlexGridEx");
                // Opens DeviceRecordEditDialog for the selected row and passes it to the callback.
                Action<Action<Form>> edit = act => FormDriver.Drive(() => FormDriver.Field<ToolStripButton>(form, "configEditToolButton").PerformClick(), typeof(DeviceRecordEditDialog), act);
                form.Shown += (sender, e) =>
                {
                    // device 2 (device 1 stays empty): model code typed in, then its connection edited
                    grid.Select(grid.Rows.Fixed + 1, 1, true);
                    FormDriver.Drive(() => FormDriver.Field<ToolStripButton>(form, "directEntryToolButton").PerformClick(), typeof(DirectEntryDialog), dialog =>
                    {
                        FormDriver.Field<TextBox>(dialog, "modelCodeTextBox").Text = "PR1000-3R";
                        FormDriver.Field<Button>(dialog, "okButton").PerformClick();
                    });
                    // the edit dialog opens with the row's serial port chosen, and keeps the other one chosen there
                    edit(dialog =>
                    {
                        var ports = FormDriver.Field<ComboBox>(dialog, "serialPortComboBox");
                        // A new record starts on the first registered port.
                        Assert.Equal("COM1", ports.SelectedValue);
                        ports.SelectedValue = "COM2";
                        FormDriver.Field<Button>(dialog, "okButton").PerformClick();
                    });
                    edit(dialog =>
                    {
                        Assert.Equal("COM2", FormDriver.Field<ComboBox>(dialog, "serialPortComboBox").SelectedValue);
                        FormDriver.Field<TextBox>(dialog, "nameTextBox").Text = "炉1";
                        FormDriver.Field<RadioButton>(dialog, "ethernetRadioButton").Checked = true;
                        FormDriver.Field<IpTextBox>(dialog, "ipTextBox").Text = "127.0.0.1";
                        // The timeout is not edited, so it stays the device's DefaultTimeout,
                        // which the check on RetryCount and Timeout expects.
                        FormDriver.Field<NumericTextBox>(dialog, "portNumberNumericTextBox").Text = "5020";
                        FormDriver.Field<NumericTextBox>(dialog, "retryNumericTextBox").Text = "2";
                        FormDriver.Field<Button>(dialog, "okButton").PerformClick();
                    });
                    FormDriver.Field<Button>(form, "okButton").PerformClick();
                };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }

            string path = Path.Combine(FormDriver.TempDirectory("operation"), "OperationConfig.xml");
            config.WriteFile(path);
            var read = OperationConfig.ReadOperationConfigFile(path);

            var records = read.DeviceConfig.DeviceRecords;
            // The list has one slot per licensed device, and empty slots read back as null.
            Assert.Equal(LicenseUtil.Info.Operation.DevicesLimit, records.Count);
            Assert.Null(records[0]);
            Assert.Equal("PR1000-3R", records[1].Model);
            Assert.Equal("炉1", records[1].Device.DisplayName);
            Assert.IsType<EthernetPortConfig>(records[1].PortConfig);
            Assert.Equal("127.0.0.1:5020", records[1].Address.AddressName);
            Assert.Equal("PR1000", records[1].Device.DeviceName);
            Assert.Equal(new[] { 2, records[1].Device.DefaultTimeout }, new[] { records[1].RetryCount, records[1].Timeout });

            DeviceRecordsManager.Instance.SetDeviceConfig(read.DeviceConfig);
            // The manager keeps only the non-null record, as the same instance, not a copy.
            Assert.Same(records[1], DeviceRecordsManager.Instance.DeviceConfigRecords.Single());
        }

        [Fact]
        public void SerialPortAddedInThePortRegisterFormIsSavedAndADuplicateNameIsRefused()
        {
            var config = new OperationConfig();
            var refused = false;
            using (var form = new PortRegisterForm(config.SerialConfig))
            {
                // Opens PortEditDialog from the add button and hands it to the fill callback.
                Action<Action<Form>> add = fill => FormDriver.Drive(() => FormDriver.Field<Button>(form, "addButton").PerformClick(), typeof(PortEditDialog), fill);
                form.Shown += (sender, e) =>
                {
                    add(dialog =>
                    {
                        FormDriver.Field<ComboBox>(dialog, "portNameComboBox").Text = "/dev/ttyUSB0";
                        // Index 1 reads back as ASCII, and parity index 2 as Even. Data bits and
                        // stop bits are left alone and read back as 8 and One.
                        FormDriver.Field<ComboBox>(dialog, "transmissionModeComboBox").SelectedIndex = 1;
                        FormDriver.Field<ComboBox>(dialog, "baudRateComboBox").SelectedItem = "19200";
                        FormDriver.Field<ComboBox>(dialog, "parityComboBox").SelectedIndex = 2;
                        FormDriver.Field<Button>(dialog, "okButton").PerformClick();
                    });
                    add(dialog =>
                    {
                        FormDriver.Field<ComboBox>(dialog, "portNameComboBox").Text = "/dev/ttyUSB0";
                        // The same name again: OK must bring up another form, and refused is set
                        // only if that form is not the edit dialog itself. After closing it,
                        // cancel drops the duplicate.
                        FormDriver.Drive(() => FormDriver.Field<Button>(dialog, "okButton").PerformClick(), typeof(Form), box => { refused = box != dialog; box.Close(); });
                        FormDriver.Field<Button>(dialog, "cancelButton").PerformClick();
                    });
                    FormDriver.Field<Button>(form, "okButton").PerformClick();
                };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            Assert.True(refused);

            string path = Path.Combine(FormDriver.TempDirectory("operation"), "OperationConfig.xml");
            config.WriteFile(path);
            // Single shows that the refused duplicate was not saved.
            var port = OperationConfig.ReadOperationConfigFile(path).SerialConfig.SerialPorts.Single();
            Assert.Equal("/dev/ttyUSB0", port.PortName);
            Assert.Equal(TransmissionMode.ASCII, port.TransmissionMode);
            Assert.Equal(19200, port.BaudRate);
            Assert.Equal(Parity.Even, port.Parity);
            Assert.Equal(8, port.DataBits);
            Assert.Equal(StopBits.One, port.StopBits);
        }

        [Fact]
        public void SummaryFormFiltersSearchesAndExportsTheRecords()
        {
            // A unique group keeps this test's rows apart from records already in the shared
            // SummaryManager.
            string group = "op-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var log = SummaryManager.Instance;
            log.AddRecord(EventType.Successful, Classification.Basis, group, "起動しました。");
            log.AddRecord(EventType.OCCUR, Classification.Communication, group, "通信エラー発生");
            log.AddRecord(EventType.Error, Classification.Recording, group, "開始に失敗しました。");

            string path = Path.Combine(FormDriver.TempDirectory("operation"), "summary.csv");
            using (var form = new SummaryForm(new SummaryConfig(), () => { }))
            {
                var grid = form.summaryViewFlexGridEx;
                // Finds the one row whose group (column 3) and content (column 4) match; throws
                // when there is none or more than one.
                Func<string, int> rowOf = content => Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed)
                    .Single(r => grid.GetDataDisplay(r, 3) == group && grid.GetDataDisplay(r, 4) == content);
                var messages = 0;
                form.Shown += (sender, e) =>
                {
                    // filter out the communication records as the column's filter menu does
                    grid.FilterDefinition = "2\t" + Classification.Communication.GetDisplayName();
                    Assert.False(grid.Rows[rowOf("通信エラー発生")].Visible);
                    Assert.True(grid.Rows[rowOf("起動しました。")].Visible);

                    // search (oldest first): a shown record is selected, a hidden one is not found
                    FormDriver.Field<ToolStripButton>(form, "searchToolButton").PerformClick();
                    // The search form is not modal, so it is found in OpenForms and not through
                    // Drive.
                    var search = Application.OpenForms.OfType<SummarySearchForm>().Single();
                    FormDriver.Field<TextBox>(search, "keywordTextBox").Text = group;
                    var searchButton = FormDriver.Field<Button>(search, "searchButton");
                    searchButton.PerformClick();
                    // The first search selects the oldest matching visible record.
                    Assert.Equal(rowOf("起動しました。"), grid.Row);
                    // The second search click raises one message box, which is counted and closed;
                    // the third click then selects the error record.
                    FormDriver.Drive(() => searchButton.PerformClick(), typeof(Form), box => { messages++; box.Close(); });
                    searchButton.PerformClick();
                    Assert.Equal(rowOf("開始に失敗しました。"), grid.Row);
                    search.Close();

                    // Exports with the header row and the displayed texts, as UTF-8 text with
                    // commas.
                    grid.SaveGrid(path, C1.Win.C1FlexGrid.FileFormatEnum.TextComma,
                        C1.Win.C1FlexGrid.FileFlags.IncludeFixedCells | C1.Win.C1FlexGrid.FileFlags.AsDisplayed, Encoding.UTF8);
                    form.Close();
                };
                form.ShowDialog();
                Assert.Equal(1, messages);
            }

            var lines = File.ReadAllLines(path, Encoding.UTF8);
            Assert.Equal("種別,日時,分類,グループ,内容,コメント", lines[0]);
            var mine = lines.Where(l => l.Contains("," + group + ",")).Select(l => l.Split(',')).ToList();
            // The communication record is exported too. All three rows come in the reverse of the
            // order they were added.
            Assert.Equal(new[] { "エラー", "警告", "情報" }, mine.Select(f => f[0]));
            Assert.Equal(new[] { "記録", "通信", "基本" }, mine.Select(f => f[2]));
            Assert.Equal("開始に失敗しました。", mine[0][4]);
        }

        [Fact]
        public void AutoCollectionDownloadsTheRecorderFilesThenOnlyNewerOnes()
        {
            // The license leaves this feature off; the test starts the manager directly.
            Assert.False(LicenseUtil.Info.Operation.EnabledAutoDownloadFtp);

            string root = FormDriver.TempDirectory("operation");
            string save = FormDriver.TempDirectory("operation");
            File.WriteAllText(Path.Combine(root, "trend01.dat"), "AAA");
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            // A file in a subfolder checks that the folder layout is mirrored under SaveDirectory.
            File.WriteAllText(Path.Combine(root, "sub", "trend02.dat"), "BBB");

            using (var server = new RecorderFtpServer(root))
            {
                var config = new AutoCollectionConfig
                {
                    FTPAddress = "127.0.0.1:" + server.Port,
                    UserName = "user",
                    Password = "pass",
                    SaveDirectory = save,
                    AcquisitionCondition = AcquisitionCondition.Increase,
                    SaveCondition = SaveCondition.Overwrite,
                };
                var manager = AutoCollectionManager.Instance;
                try
                {
                    // Collection runs in the background, and WaitForFile polls for each result.
                    manager.Start(config);
                    WaitForFile(Path.Combine(save, "trend01.dat"), "AAA");
                    WaitForFile(Path.Combine(save, "sub", "trend02.dat"), "BBB");
                    manager.Stop();

                    // a later collection takes the new file and leaves the one not changed since it was saved
                    File.WriteAllText(Path.Combine(save, "trend01.dat"), "LOCAL");
                    File.WriteAllText(Path.Combine(save, "sub", "trend02.dat"), "LOCAL");
                    File.WriteAllText(Path.Combine(root, "trend03.dat"), "CCC");
                    manager.Start(config);
                    WaitForFile(Path.Combine(save, "trend03.dat"), "CCC");
                    manager.Stop();
                }
                finally
                {
                    // Stops the manager when a wait fails before the inner Stop.
                    manager.Stop();
                }
            }
            // Checked after the server process has ended, so no collection is still running.
            Assert.Equal("LOCAL", File.ReadAllText(Path.Combine(save, "trend01.dat")));
            Assert.Equal("LOCAL", File.ReadAllText(Path.Combine(save, "sub", "trend02.dat")));
        }

        [Fact]
        public void DeviceStatusWindowShowsTheRecordedDeviceCommunicatingThenFailedWhenTheInstrumentStops()
        {
            Assert.False(LicenseUtil.Info.Operation.EnabledDeviceStatus);

            using (var slave = new ModbusSlave())
            using (var scope = new LauncherScope(slave.Port, recorder => RecorderTests.CreateConfig(recorder, new[] { 0 }, 25m)))
            {
                // as Launcher.ShowDeviceStatusDialog opens it in the licensed edition
                var form = new DeviceStatusManagerForm();
                form.Show();
                var rows = FormDriver.Field<ListView>(form, "deviceStatusListView").Items;
                Func<string> status = () => rows[0].SubItems[1].Text;
                // Columns 0, 1 and 3 are name, status and address; before recording, the status
                // reads 読み込み中....
                Assert.Equal(new[] { "炉1", "読み込み中...", "127.0.0.1:" + slave.Port }, new[] { 0, 1, 3 }.Select(c => rows[0].SubItems[c].Text));

                scope.Record();
                // Checked right after Record, with no wait.
                Assert.Equal("成功", status());
                Assert.True(SpinWait.SpinUntil(() => DataMap.Instance.GetData(0).IsNormal, 10000));
                // Disposing the slave stops the instrument; DoEvents inside the wait lets the
                // window update its list to 失敗.
                slave.Dispose();
                Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return status() == "失敗"; }, 10000));
            }
        }

        [Fact]
        public void FavouriteClonesFollowTheirLauncherItemsRunTheirFunctionAndAreSavedAndLoadedAgain()
        {
            string[] executed = null;
            // The registered function keeps the commands it is called with, so the click can be
            // checked.
            OperationID.AddFunction("パラメータ設定", "Configure", "SetParam", commands => executed = commands);
            var button = new LauncherDropDownButton { Name = "settingToolButton", MajorID = "Configure", MinorID = "SetParam", ToolTipText = "パラメータ設定" };
            var item = new LauncherItem { Name = "settingToolButton", Text = "炉1", MajorID = "Configure", MinorID = "SetParam", Commands = new[] { "Device0" } };
            button.DropDownItems.Add(item);

            using (var clone = new LauncherButtonClone(item))
            using (var dropDownClone = new LauncherDropDownButtonClone(button))
            {
                // Clicking the clone runs the function with the item's commands.
                clone.PerformClick();
                Assert.Equal(new[] { "Device0" }, executed);
                // The clones follow later changes to the source item's text and enabled state.
                item.Text = "炉2";
                item.Enabled = false;
                Assert.Equal("炉2", clone.Text);
                Assert.False(clone.Enabled);
                // The drop-down clone takes the button's tooltip as its text and mirrors the
                // button's drop-down items.
                Assert.Equal("パラメータ設定", dropDownClone.Text);
                Assert.Equal(new[] { "炉2" }, dropDownClone.DropDownItems.Cast<ToolStripItem>().Select(r => r.Text));
                Assert.Equal("Configure.SetParam@[Device0]", OperationID.GetFunction("Configure", "SetParam").ToExpression(item.Commands));

                var favorite = new FavoriteConfig();
                foreach (ILauncherItem source in new[] { clone.LauncherItem, dropDownClone.LauncherItem })
                {
                    // Records are keyed by the source item's name; both clones share
                    // settingToolButton, and the drop-down clone carries no commands.
                    favorite.Records.Add(new FavoriteConfigRecord { SourceItem = ((ToolStripItem)source).Name, Commands = source.Commands });
                }
                // Save and ReadFavoriteConfigFile take no path and use the same default file.
                favorite.Save();
            }

            var read = FavoriteConfig.ReadFavoriteConfigFile();
            Assert.Equal(new[] { "settingToolButton", "settingToolButton" }, read.Records.Select(r => r.SourceItem));
            Assert.Equal(new[] { "Device0" }, read.Records[0].Commands);
            Assert.Empty(read.Records[1].Commands);
        }




        private static void WaitForFile(string path, string content)
        {
            // Polls every 100 ms until the file exists with the expected content.
            for (var watch = Stopwatch.StartNew(); ; Thread.Sleep(100))
            {
                try
                {
                    if (File.Exists(path) && File.ReadAllText(path) == content)
                    {
                        return;
                    }
                }
                catch (IOException)
                {
                    // the collection is still writing it
                }
                // Checked after each attempt, so the test fails after about 20 s with the path as
                // its message.
                Assert.True(watch.ElapsedMilliseconds < 20000, path);
            }
        }

        /// <summary>
        /// The recorder's FTP server: tests/ProjectARC.Tests/Data/Operation/recorder_ftp.py on 127.0.0.1 serving a folder.
        /// </summary>
        private sealed class RecorderFtpServer : IDisposable
        {
            private readonly Process _process;

            public int Port { get; private set; }

            public RecorderFtpServer(string root)
            {
                // Walks up from the test binaries' folder until it finds the one holding the
                // script.
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                const string script = "tests/ProjectARC.Tests/Data/Operation/recorder_ftp.py";
                while (!File.Exists(Path.Combine(dir.FullName, script)))
                {
                    dir = dir.Parent;
                }

                // Runs python3 on the script with the served folder as its argument; stdout is
                // redirected to read the port.
                _process = Process.Start(new ProcessStartInfo("/usr/bin/python3", Path.Combine(dir.FullName, script) + " " + root)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                });
                // The script's first output line is its port; ReadLine blocks until it is written.
                Port = int.Parse(_process.StandardOutput.ReadLine());
            }

            public void Dispose()
            {
                // WaitForExit after Kill means the server has ended before Dispose returns.
                _process.Kill();
                _process.WaitForExit();
                _process.Dispose();
            }
        }
    }
}
