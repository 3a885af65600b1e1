using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Memory;
using NorroRio.ProjectARC.Operation;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.Recorder.Recording;
using Xunit;

namespace ProjectARC.Tests
{
    /// <summary>
    /// The Launcher as Program.Main builds it: device plug-ins, then the saved operation config, entry config and
    /// favourites from the program's folder under HOME.
    /// </summary>
    public class LauncherTests
    {
        [Fact]
        public void LauncherStartsWithSavedConfigsAndRegistersTheFunctionsTheEditionAllows()
        {
            using (var scope = new LauncherScope())
            {
                var launcher = scope.Launcher;
                // the saved device is offered for parameter setting, the saved favourite stands in the bookmark bar
                var devices = FormDriver.Field<ToolStripDropDownButton>(launcher, "settingToolButton").DropDownItems;
                // 炉1 is the device LauncherScope saves at index 0.
                Assert.Equal("炉1", devices[0].Text);
                Assert.True(devices[0].Available);
                // Single: LauncherScope saves exactly one favourite.
                var favorite = (LauncherButtonClone)FormDriver.Field<ToolStrip>(launcher, "BookmarkToolStrip").Items.Cast<ToolStripItem>().Single();
                Assert.Equal("summaryToolButton", ((ToolStripItem)favorite.LauncherItem).Name);

                Assert.NotNull(OperationID.GetFunction("Configure", "SetParam"));
                Assert.NotNull(OperationID.GetFunction("Recorder", "TrendViewer"));
                Assert.NotNull(OperationID.GetFunction("Analyzer", "OpenFile"));
                // the unlicensed edition: no device status, no FTP auto collection
                Assert.Null(OperationID.GetFunction("Operation", "DeviceStatus"));
                Assert.Null(OperationID.GetFunction("Operation", "CollectionConfig"));
                Assert.Null(OperationID.GetFunction("Operation", "AutoCollection"));
            }
        }

        [Fact]
        public void CommandLineExpressionOrFileRunsItsFunction()
        {
            string path = Path.Combine(FormDriver.TempDirectory("launcher"), "group1.dmf");
            WriteMemoryFile(path);

            using (var scope = new LauncherScope())
            {
                // The cast passes the string array as the one argument, not spread out as the
                // params array.
                FormDriver.Call(scope.Launcher, "ExecuteArgs", (object)new[] { "Operation.Summary" });
                // ExecuteArgs has returned while the form stays open, so Summary is shown without
                // blocking.
                Assert.Single(Application.OpenForms.OfType<SummaryForm>());

                // a file argument opens through Analyzer.OpenFile
                FormDriver.Call(scope.Launcher, "ExecuteArgs", (object)new[] { path });
                var trend = Application.OpenForms.OfType<NorroRio.ProjectARC.Analyzer.TrendViewForm>().Single();
                // WriteMemoryFile stores 20 + i for i = 0..2.
                Assert.Equal(new[] { 20.0, 21.0, 22.0 }, FormDriver.Find<NorroRio.ProjectARC.Controls.TrendGraph.TrendGraph>(trend, "trendGraph")
                    .Series.Cast<NorroRio.ProjectARC.Controls.TrendGraph.Series>().Single().PlotData.Select(r => r.Data));
            }
        }

        [Fact]
        public void ShortcutOfALauncherItemIsSavedOnTheDesktopWithTheProgramAndTheItemsFunctionAndCommands()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The shortcut is written into this folder, so it must exist.
            Directory.CreateDirectory(desktop);
            using (var scope = new LauncherScope())
            {
                // right-click on the registered device's item, then ショートカットの作成 → デスクトップ
                var device = FormDriver.Field<ToolStripDropDownButton>(scope.Launcher, "settingToolButton").DropDownItems[0];
                // A right button release on the item opens its context menu for that item.
                FormDriver.Call(scope.Launcher, "LauncherItem_MouseUp", device, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                FormDriver.Field<ToolStripMenuItem>(scope.Launcher, "createShortcutDesktopMenuItem").PerformClick();
                // Closes the menu the right-click left open before the Launcher is disposed.
                FormDriver.Field<ContextMenuStrip>(scope.Launcher, "launcherItemContextMenu").Close();
            }

            // The arguments are the item's function expression, major.minor@[commands].
            Assert.Equal(new[] { "[Shortcut]", "TargetPath=" + Application.ExecutablePath, "Arguments=Configure.SetParam@[Device0]",
                "WorkingDirectory=" + Environment.CurrentDirectory }, File.ReadAllLines(Path.Combine(desktop, "パラメータ設定 - 炉1.lnk")));
        }

        private static void WriteMemoryFile(string path)
        {
            // One channel at a one-second interval, with three records one second apart.
            var memoryFile = new MemoryFile(TimeSpan.FromSeconds(1), new MemoryHeader(new GroupHeader(1, "グループ1"),
                new DataHeader(new[] { new DataHeaderRecord(1, "PV1", "℃", DataFormat.NonDecimal) })));
            MemoryTests.WriteFile(path, memoryFile, Enumerable.Range(0, 3).Select(i => new MemoryRecord(new DateTime(2024, 4, 1).AddSeconds(i),
                new[] { new MemoryData(1, 20 + i, DataStatus.Normal, MemoryDataAlarm.None) })).ToArray());
        }
    }

    /// <summary>
    /// A Launcher for one test, as Program.Main builds it from the saved configs: its device 炉1 (PR1000-3R) on 127.0.0.1
    /// at the port, and the entry config made for that device, if any. On disposal its recording stops, its forms close
    /// and it leaves the recorder services it listens to, so the other tests' recording is not reported to it.
    /// </summary>
    internal sealed class LauncherScope : IDisposable
    {
        /// <summary>
        /// Set by PeriodicCommunication.Finished. Dispose waits on it before tearing down.
        /// </summary>
        private readonly ManualResetEventSlim _finished = new ManualResetEventSlim();

        public LauncherScope(int port = 5020, Func<IRecorder, EntryConfig> entry = null)
        {
            var record = new DeviceConfigRecord("PR1000-3R", "炉1", new EthernetPortConfig(), new EthernetAddress("127.0.0.1", port), 0, 0, 1000, 2, 200);
            var operationConfig = new OperationConfig();
            operationConfig.DeviceConfig.DeviceRecords.Add(record);
            // These are the program's fixed config paths, shared by every test. Each scope
            // overwrites them.
            operationConfig.WriteFile(DirectoryHierarchy.GetOperationConfigFilePath());
            // Removes any entry config left by an earlier scope, so without entry none is read
            // back.
            File.Delete(DirectoryHierarchy.GetEntryConfigFilePath());
            if (entry != null)
            {
                entry((IRecorder)record.Device).WriteEntryConfigFile(DirectoryHierarchy.GetEntryConfigFilePath(), operationConfig.DeviceConfig.GetIRecorders());
            }
            var favoriteConfig = new FavoriteConfig();
            favoriteConfig.Records.Add(new FavoriteConfigRecord { SourceItem = "summaryToolButton", Commands = new string[0] });
            // Save writes the file that ReadFavoriteConfigFile reads below.
            favoriteConfig.Save();

            // as Program.Main: the saved configs read back, then the Launcher
            var operation = OperationConfig.ReadOperationConfigFile(DirectoryHierarchy.GetOperationConfigFilePath());
            var entryConfig = EntryConfig.ReadEntryConfigFile(DirectoryHierarchy.GetEntryConfigFilePath(), operation.DeviceConfig.GetIRecorders());
            Launcher = new Launcher(operation, entryConfig, FavoriteConfig.ReadFavoriteConfigFile());
        }

        public Launcher Launcher { get; private set; }

        /// <summary>
        /// Starts the recording through the Launcher's Recording function, its question answered with Yes.
        /// </summary>
        public void Record()
        {
            PeriodicCommunication.Instance.Finished += OnFinished;
            // Any modal form matches, which here is the question box. Setting DialogResult on a
            // modal form closes it with Yes.
            FormDriver.Drive(() => FormDriver.Call(Launcher, "ExecuteArgs", (object)new[] { "Recorder.Recording" }), typeof(Form), box => box.DialogResult = DialogResult.Yes);
            // Recording must already be running when the Launcher's function returns.
            Assert.True(PeriodicCommunication.Instance.IsRunning);
        }

        private void OnFinished(object sender, EventArgs e)
        {
            _finished.Set();
        }

        public void Dispose()
        {
            if (PeriodicCommunication.Instance.IsRunning)
            {
                // the Launcher ends the recording on its own thread, as under Application.Run
                PeriodicCommunication.Instance.Stop();
                // DoEvents pumps the messages the Launcher's stop work needs. The wait gives up
                // after 10 s.
                Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return _finished.IsSet; }, 10000));
            }
            PeriodicCommunication.Instance.Finished -= OnFinished;
            // Closing changes OpenForms, so the list is copied first.
            foreach (var form in Application.OpenForms.Cast<Form>().Where(r => r != Launcher).ToList())
            {
                form.Close();
            }
            foreach (object source in new object[] { PeriodicCommunication.Instance, AlarmManager.Instance })
            {
                // Field-like events keep their delegates in private fields of the same type. The
                // Launcher's handlers are removed from those fields directly.
                foreach (var field in source.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(r => typeof(Delegate).IsAssignableFrom(r.FieldType)))
                {
                    var handler = (Delegate)field.GetValue(source);
                    if (handler != null)
                    {
                        // The null seed makes the field null when every handler belonged to this
                        // Launcher.
                        field.SetValue(source, handler.GetInvocationList().Where(r => r.Target != Launcher).Aggregate((Delegate)null, Delegate.Combine));
                    }
                }
            }
            // Disposed only after its handlers are gone from the shared singletons.
            Launcher.Dispose();
        }
    }
}
