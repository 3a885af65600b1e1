/*
 * Checks the parameter-setting side of a device in three ways: its ConfigDataSet written to a
 * parameter file and read back, a file with another series code refused, and ParameterSettingForm
 * reading from and writing to a ModbusSlave or an unreachable port. Table finds a table by name in
 * the data set's node tree, and Values flattens every cell value so two data sets compare element
 * by element. AnswerDialogs drives the form's modal dialogs from the test thread. It installs a
 * ControlContext so background work posts back to its pump control, answers each message dialog,
 * collects its text and then restores the previous context.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Controls.Progress;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;
using NorroRio.ProjectARC.Operation;
using Xunit;

namespace ProjectARC.Tests
{
    public class ConfigureTests
    {
        [Fact]
        public void ParameterFileSavedAndOpenedAgainGivesTheSameValues()
        {
            // A fresh GUID name keeps runs apart; the finally block deletes the file even when an
            // assertion fails.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cdb");
            try
            {
                var data = ((IConfigure)Device("PR1000-3R")).GetData();
                var control = Table(data, "Control");
                // SetValue returns whether the cell took the value, and each value is given in the
                // cell's own type (decimal, short, string). && stops at the first refusal, so the
                // assertion names no cell, only that one failed.
                Assert.True(control[1, 1].SetValue(-15.0m) && control[1, 2].SetValue((short)1) && control[1, 3].SetValue((short)45) && control[1, 4].SetValue("OVEN-1"));
                Assert.True(Table(data, "Input")[3, 1].SetValue((short)3) && Table(data, "Pattern1")[2, 1].SetValue(80.0m) && Table(data, "Pattern1")[3, 2].SetValue((short)45));
                data.WriteParameter(path);

                // This constructor opens the file at path and is handed Device as the lookup from
                // model code to device, so the comparison covers the full file round trip.
                using (var form = new ParameterSettingForm(path, Device))
                {
                    // _dataSet is private and is reached through FormDriver.Field; both sides are
                    // flattened by Values, null cells included, so positions line up.
                    Assert.Equal(Values(data), Values(FormDriver.Field<ConfigDataSet>(form, "_dataSet")));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FileOfAnotherSeriesIsRefusedWithItsMessage()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cdb");
            try
            {
                // the plug-in has the one series PR1000: the file of another series is a PR1000 file under another series code
                ((IConfigure)Device("PR1000-3R")).GetData().WriteParameter(path);
                // Only the series value changes and the rest of the file stays as written, so the
                // refusal can come only from the series check; if the text were not found, nothing
                // would change and the test would fail.
                File.WriteAllText(path, File.ReadAllText(path).Replace("<SeriesCode>PR1000<", "<SeriesCode>PR2000<"));
                // A new data set, not the one written, so its cells still hold their defaults.
                var data = ((IConfigure)Device("PR1000-3R")).GetData();

                var error = Assert.Throws<Exception>(() => data.ReadParameter(path));
                Assert.Equal(NorroRio.ProjectARC.Configure.Properties.Resources.ConfigDataSet_NotMatchSeries, error.Message);
                // The refused read leaves the data untouched: Control[1,1] keeps its default 25.0,
                // the same value the device read shows further down.
                Assert.Equal(25.0m, Table(data, "Control")[1, 1].GetValue());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void WriteToDeviceSendsOnlyChangedCellsAndReadsBackWhatWasWritten()
        {
            using (var slave = new ModbusSlave())
            {
                var record = new DeviceConfigRecord("PR1000-3R", "炉1", new EthernetPortConfig(), new EthernetAddress("127.0.0.1", slave.Port), 0, 0, 2000, 2, 1000);
                using (var form = new ParameterSettingForm(record.CreateCommunication(), (IConfigure)record.Device, record.Address.GetSlaveAddress(), () => 0, code => null))
                {
                    // Show starts a read from the device; one dialog, the read-completed message,
                    // is answered.
                    var shown = AnswerDialogs(1, form.Show);
                    var control = Table(FormDriver.Field<ConfigDataSet>(form, "_dataSet"), "Control");
                    // Column 1, cells 1 to 4, as read from the slave's starting registers.
                    Assert.Equal(new object[] { 25.0m, (short)0, (short)30, "PR1000" }, control.Cols[1].GetCells(1).Select(r => r.GetValue()));

                    // The register is changed on the slave behind the form, so cell 2 shows 0
                    // while the device holds 1. The read-back below shows 1 only if the write
                    // skipped that unchanged cell instead of sending 0.
                    slave.Write(40152, 1);
                    Assert.True(control[1, 1].SetValue(123.4m) && control[1, 4].SetValue("OVEN-1"));
                    // The export button writes to the device: two dialogs follow, the confirmation
                    // and the success message.
                    shown.AddRange(AnswerDialogs(2, FormDriver.Find<ToolStrip>(form, "toolStrip").Items["exportToolButton"].PerformClick));

                    // 123.4 arrives as 1234 (one decimal place, times ten); 40153 keeps 30 because
                    // it was never changed.
                    Assert.Equal(new[] { (short)1234, (short)1, (short)30, (short)0x4F56 }, new[] { 40151, 40152, 40153, 40154 }.Select(slave.Read));
                    // After the write the form reads back, which picks up the 1 placed at 40152.
                    Assert.Equal(new object[] { 123.4m, (short)1, (short)30, "OVEN-1" }, control.Cols[1].GetCells(1).Select(r => r.GetValue()));
                    // the PR1000 has a running parameter (運転モード): the write asks with the message for such devices
                    Assert.Equal(new[] { "読込が正常終了しました。", NorroRio.ProjectARC.Configure.Properties.Resources.ParameterSettingForm_Run_WriteDeviceConfirmationMessage, "デバイスへの書込みが正常に終了しました。" }, shown);
                }
            }
        }

        [Fact]
        public void ReadingFromAnUnreachableDeviceShowsTheFailureThenTheStop()
        {
            // Binding to port 0 takes a free port and stopping releases it, so nothing listens
            // there and the connection fails.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var record = new DeviceConfigRecord("PR1000-3R", "炉1", new EthernetPortConfig(), new EthernetAddress("127.0.0.1", port), 0, 0, 500, 1, 1000);
            using (var form = new ParameterSettingForm(record.CreateCommunication(), (IConfigure)record.Device, record.Address.GetSlaveAddress(), () => 0, code => null))
            {
                // Two dialogs: the failure, whose text goes on with details (hence StartsWith),
                // then the stop message.
                var shown = AnswerDialogs(2, form.Show);

                Assert.StartsWith("現在値の取得に失敗しました。", shown[0]);
                Assert.Equal("読込が中断されました。", shown[1]);
                // The failed read leaves the defaults in place.
                Assert.Equal(25.0m, Table(FormDriver.Field<ConfigDataSet>(form, "_dataSet"), "Control")[1, 1].GetValue());
            }
        }

        [Fact]
        public void CopyPasteMovesValuesOnlyBetweenCellsOfTheSameType()
        {
            using (var form = new ParameterSettingForm(Device("PR1000-3R"), Device))
            {
                // Show creates the tree and the grid that the clicks below work on.
                form.Show();
                var tree = FormDriver.Find<TreeView>(form, "categorySelectTreeView");
                var grid = FormDriver.Find<FlexGridEx>(form, "parameterEditFlexGridEx");
                var tools = FormDriver.Find<ToolStrip>(form, "toolStrip").Items;
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                var control = Table(FormDriver.Field<ConfigDataSet>(form, "_dataSet"), "Control");
                // 運転モード is set to 1, so the copied pair (1, 30) differs from the values it lands
                // on.
                control[1, 2].SetValue((short)1);

                // 運転モード and 比例周期 (short) pasted onto 比例周期 and タグ名 (string): the tag refuses its value
                grid.Select(2, 1, 3, 1);
                tools["copyToolButton"].PerformClick();
                // Only the single cell at row 3 is selected; the paste spreads the two copied rows
                // down from it.
                grid.Select(3, 1, true);
                tools["pasteToolButton"].PerformClick();

                Assert.Equal(new object[] { (short)1, (short)1, "PR1000" }, control.Cols[1].GetCells(2, 3).Select(r => r.GetValue()));
                Assert.Equal((short)1, grid.GetData(3, 1));
                // Copy puts each cell on its own line, each followed by a newline.
                Assert.Equal("1" + Environment.NewLine + "30" + Environment.NewLine, Clipboard.GetText());
            }
        }

        /// <summary>
        /// The device of a model code as the program gets it (Launcher.GetDevice, DeviceConfigRecord.Device): from the
        /// factories of the device-model plug-in DeviceManager loaded.
        /// </summary>
        private static IDevice Device(string model)
        {
            // Returns the first device any factory makes for the model; First throws when no
            // factory knows it.
            return DeviceManager.Factories.Select(r => r.Create(model)).First(r => r != null);
        }

        private static ConfigDataTable Table(ConfigDataSet data, string name)
        {
            // Tables sit on top-level nodes or their direct children; Prepend adds the parent
            // itself. Single throws when the name is missing or appears twice.
            return data.Nodes.SelectMany(r => r.Nodes.Cast<ThreeTreeNode>().Prepend(r))
                .Select(r => r.Item).OfType<ConfigDataTable>().Single(r => r.TableName == name);
        }

        private static IEnumerable<object> Values(ConfigDataSet data)
        {
            // Unlike Table, only child nodes are taken here; null cells stay null so both lists
            // keep the same length.
            return data.Nodes.SelectMany(r => r.Nodes.Cast<ThreeTreeNode>()).Select(r => r.Item).OfType<ConfigDataTable>()
                .SelectMany(t => t.Cols.List.SelectMany(c => c.GetCells())).Select(r => r == null ? null : r.GetValue()).ToList();
        }

        /// <summary>
        /// Runs an action on this (the UI) thread and answers the dialogs it brings (Yes; OK boxes take it as OK) until count
        /// of them were answered; returns their messages. Background work reports back to this thread, as under Application.Run.
        /// </summary>
        private static List<string> AnswerDialogs(int count, Action action)
        {
            var shown = new List<string>();
            // Kept so the caller's context comes back afterwards.
            var context = SynchronizationContext.Current;
            using (var pump = new Control())
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // CreateControl gives the pump a handle, which BeginInvoke in ControlContext
                // needs.
                pump.CreateControl();
                // With AutoInstall off, controls created during the action don't replace the
                // ControlContext installed next.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new ControlContext(pump));
                timer.Tick += (sender, e) =>
                {
                    // ToList copies the list first, because setting DialogResult closes the form
                    // and changes OpenForms. ProgressBarForm is left out, so only message dialogs
                    // are answered and counted.
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(r => r.Modal && !(r is ProgressBarForm)).ToList())
                    {
                        // Message box forms keep their text in the private msgbox_text field;
                        // other dialogs show it in detailTextBox.
                        var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        shown.Add(text != null ? (string)text.GetValue(dialog) : FormDriver.Find<Control>(dialog, "detailTextBox").Text);
                        dialog.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                // The action runs on this thread; while it sits in a modal dialog's loop, the
                // timer still ticks and answers that dialog.
                action();
                // Pumps messages until count dialogs were seen or 30 s passed; on timeout it
                // returns fewer messages, so the caller's assertion fails instead of hanging.
                for (var watch = Stopwatch.StartNew(); shown.Count < count && watch.ElapsedMilliseconds < 30000; Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
            }

            WindowsFormsSynchronizationContext.AutoInstall = true;
            SynchronizationContext.SetSynchronizationContext(context);
            return shown;
        }

        /// <summary>
        /// Posts to the thread of a control. (Mono's WindowsFormsSynchronizationContext, which each new control installs,
        /// posts to the thread that made the first one: here a test thread of another class.)
        /// </summary>
        internal sealed class ControlContext : SynchronizationContext
        {
            private readonly Control _control;

            public ControlContext(Control control)
            {
                _control = control;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                // BeginInvoke queues the callback on the control's thread and returns without
                // waiting. Send is not overridden and keeps the base behaviour.
                _control.BeginInvoke(d, state);
            }
        }
    }
}
