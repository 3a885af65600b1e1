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
using NorroRio.Communication;
using NorroRio.Communication.Protocol;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Controls.Progress;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;
using NorroRio.ProjectARC.Operation.Communication;
using Xunit;

namespace ProjectARC.Tests
{
    public class ConfigureTests
    {
        [Fact]
        public void ParameterFileSavedAndOpenedAgainGivesTheSameValues()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cdb");
            try
            {
                var device = new ConfigureTestDevice();
                var data = device.GetData();
                var basic = Table(data, "Basic");
                var program = Table(data, "Pattern1");
                Assert.True(basic[1, 1].SetValue((short)-150) && basic[1, 2].SetValue((short)2) && basic[1, 3].SetValue("OVEN-1"));
                Assert.True(basic[1, 4].SetValue((short)3) && program[2, 1].SetValue((short)800) && program[3, 2].SetValue((short)45));
                data.WriteParameter(path);

                ConfigureTestDevice opened = null;
                using (new ParameterSettingForm(path, code => opened = new ConfigureTestDevice(modelCode: code)))
                {
                    Assert.Equal(Values(data), Values(opened.LastData));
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
                new ConfigureTestDevice("RC", "RC100").GetData().WriteParameter(path);
                var data = new ConfigureTestDevice().GetData();

                var error = Assert.Throws<Exception>(() => data.ReadParameter(path));
                Assert.Equal(NorroRio.ProjectARC.Configure.Properties.Resources.ConfigDataSet_NotMatchSeries, error.Message);
                Assert.Equal((short)100, Table(data, "Basic")[1, 1].GetValue());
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
                var device = new ConfigureTestDevice();
                using (var form = new ParameterSettingForm(new Ethernet(new ModbusTCPProtocol(), "127.0.0.1", slave.Port, 2000, 2), device, 1, () => 0, code => null))
                {
                    var shown = AnswerDialogs(1, form.Show);
                    var basic = Table(device.LastData, "Basic");
                    Assert.Equal(new object[] { (short)0, (short)0, string.Empty, (short)0 }, basic.Cols[1].GetCells(1).Select(r => r.GetValue()));

                    slave.Write(40202, 2);
                    Assert.True(basic[1, 1].SetValue((short)1234) && basic[1, 3].SetValue("OVEN-1"));
                    shown.AddRange(AnswerDialogs(2, ((ToolStrip)form.Controls.Find("toolStrip", true)[0]).Items["exportToolButton"].PerformClick));

                    Assert.Equal(new[] { (short)1234, (short)2, (short)0x4F56 }, new[] { 40201, 40202, 40203 }.Select(slave.Read));
                    Assert.Equal(new object[] { (short)1234, (short)2, "OVEN-1", (short)0 }, basic.Cols[1].GetCells(1).Select(r => r.GetValue()));
                    Assert.Equal(new[] { "読込が正常終了しました。", "デバイスへ書き込みますか？", "デバイスへの書込みが正常に終了しました。" }, shown);
                }
            }
        }

        [Fact]
        public void ReadingFromAnUnreachableDeviceShowsTheFailureThenTheStop()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var device = new ConfigureTestDevice();
            using (var form = new ParameterSettingForm(new Ethernet(new ModbusTCPProtocol(), "127.0.0.1", port, 500, 1), device, 1, () => 0, code => null))
            {
                var shown = AnswerDialogs(2, form.Show);

                Assert.StartsWith("現在値の取得に失敗しました。", shown[0]);
                Assert.Equal("読込が中断されました。", shown[1]);
                Assert.Equal((short)100, Table(device.LastData, "Basic")[1, 1].GetValue());
            }
        }

        [Fact]
        public void CopyPasteMovesValuesOnlyBetweenCellsOfTheSameType()
        {
            var device = new ConfigureTestDevice();
            using (var form = new ParameterSettingForm(device, code => null))
            {
                form.Show();
                var tree = (TreeView)form.Controls.Find("categorySelectTreeView", true)[0];
                var grid = (FlexGridEx)form.Controls.Find("parameterEditFlexGridEx", true)[0];
                var tools = ((ToolStrip)form.Controls.Find("toolStrip", true)[0]).Items;
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                var basic = Table(device.LastData, "Basic");
                basic[1, 1].SetValue((short)1);

                grid.Select(1, 1, 2, 1);
                tools["copyToolButton"].PerformClick();
                grid.Select(2, 1, true);
                tools["pasteToolButton"].PerformClick();

                Assert.Equal(new object[] { (short)1, (short)1, "TAG" }, basic.Cols[1].GetCells(1, 3).Select(r => r.GetValue()));
                Assert.Equal((short)1, grid.GetData(2, 1));
                Assert.Equal("1" + Environment.NewLine + "0" + Environment.NewLine, Clipboard.GetText());
            }
        }

        private static ConfigDataTable Table(ConfigDataSet data, string name)
        {
            return data.Nodes.SelectMany(r => r.Nodes.Cast<ThreeTreeNode>().Prepend(r))
                .Select(r => r.Item).OfType<ConfigDataTable>().Single(r => r.TableName == name);
        }

        private static IEnumerable<object> Values(ConfigDataSet data)
        {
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
            var context = SynchronizationContext.Current;
            using (var pump = new Control())
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                pump.CreateControl();
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new ControlContext(pump));
                timer.Tick += (sender, e) =>
                {
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(r => r.Modal && !(r is ProgressBarForm)).ToList())
                    {
                        var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        shown.Add(text != null ? (string)text.GetValue(dialog) : dialog.Controls.Find("detailTextBox", true)[0].Text);
                        dialog.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                action();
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
        private sealed class ControlContext : SynchronizationContext
        {
            private readonly Control _control;

            public ControlContext(Control control)
            {
                _control = control;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _control.BeginInvoke(d, state);
            }
        }
    }
}
