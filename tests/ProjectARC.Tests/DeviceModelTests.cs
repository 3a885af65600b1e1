/*
 * Runs the device-model plug-in through the program's own entry points against a ModbusSlave on
 * loopback. These cover the scan objects and the scan dialog finding the instrument and naming its
 * model from its registers, the wizard dialog building a model code page by page, and recording
 * into DataMap through LauncherScope. Each test that changes the synchronization context,
 * AutoInstall or the cross-thread check saves the old value and restores it in a finally block.
 * Scan installs a plain SynchronizationContext while it blocks on Wait, so whatever the scan posts
 * does not need the blocked test thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using NorroRio.Communication;
using NorroRio.Communication.Protocol;
using NorroRio.Controls;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Operation;
using NorroRio.ProjectARC.Operation.Communication;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.Recorder.Recording;
using Xunit;

namespace ProjectARC.Tests
{
    /// <summary>
    /// The device-model plug-in (stubs/DeviceModel) as DeviceManager loads it from the program folder, against the
    /// instrument stand-in (stubs/modbus-slave), which identifies itself as a PR1000-3R.
    /// </summary>
    public class DeviceModelTests
    {
        [Fact]
        public void ScanningTheLoopbackAddressFindsTheInstrumentAndNamesItsModel()
        {
            using (var slave = new ModbusSlave())
            {
                // With the slave's starting registers, the scan finds exactly one device, named
                // PR1000-3R.
                Assert.Equal(new[] { "PR1000-3R" }, Scan(slave.Port));

                // the model code follows the identification registers (40004: output type 2 = current output)
                slave.Write(40004, 2);
                // Single also fails when the scan finds none or more than one device.
                var model = Scan(slave.Port).Single();
                Assert.Equal("PR1000-3I", model);
                // The factory for the derived model code supports parameter configuration.
                Assert.True(DeviceManager.Factories.Select(r => r.Create(model)).Single(r => r != null).CanParameterConfig);

                // the scan dialog lists it, also when it scans again with the list shown; its worker leaves the list to the form's thread
                var check = Control.CheckForIllegalCrossThreadCalls;
                var context = SynchronizationContext.Current;
                // With the check on, any grid update made from the scan worker's thread throws, so
                // a filled list shows that the update ran on the dialog's thread.
                Control.CheckForIllegalCrossThreadCalls = true;
                // Keeps new controls from replacing the ControlContext set in Shown.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                try
                {
                    using (var dialog = new DeviceScanDialog(new SerialConfig()))
                    {
                        var grid = FormDriver.Find<C1FlexGrid>(dialog, "deviceFlexGridEx");
                        var found = new List<string>();
                        dialog.Shown += (sender, e) =>
                        {
                            // the scan reports back to the dialog's thread, as under Application.Run
                            SynchronizationContext.SetSynchronizationContext(new ConfigureTests.ControlContext(dialog));
                            FormDriver.Find<RadioButton>(dialog, "ethernetRadioButton").Checked = true;
                            FormDriver.Find<Control>(dialog, "ipRangeMinTextBox").Text = "127.0.0.1";
                            FormDriver.Find<Control>(dialog, "ipRangeMaxTextBox").Text = "127.0.0.1";
                            FormDriver.Find<NumericTextBox>(dialog, "portNumberNumericTextBox").SetValue(slave.Port);
                            for (var i = 0; i < 2; i++)
                            {
                                FormDriver.Find<Button>(dialog, "scanButton").PerformClick();
                                // Records the number of found rows (all rows minus the fixed ones)
                                // and the model in the last row. A second scan must replace the
                                // list, not append to it, so both entries read 1.
                                found.Add((grid.Rows.Count - grid.Rows.Fixed) + " " + grid.GetData(grid.Rows.Count - 1, 1));
                            }
                            dialog.Close();
                        };
                        dialog.ShowDialog();
                        Assert.Equal(new[] { "1 PR1000-3I", "1 PR1000-3I" }, found);
                    }
                }
                finally
                {
                    Control.CheckForIllegalCrossThreadCalls = check;
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                    SynchronizationContext.SetSynchronizationContext(context);
                }
            }
        }

        [Fact]
        public void TheWizardDialogBuildsTheModelCodePageByPage()
        {
            // IsNext true with an empty code opens the first page, as the first recorded page
            // shows.
            using (var dialog = new DeviceWizardManagerDialog("PR1000", string.Empty) { IsNext = true })
            {
                var pages = new List<string>();
                dialog.Shown += (sender, e) =>
                {
                    // Radio button index 0 on the first page and 2 on the second. Traced: 0 on
                    // 入力点数 gives PR1000-1R, then 2 on 出力 gives PR1000-1I.
                    foreach (var choice in new[] { 0, 2 })
                    {
                        // one page shows at a time: 入力点数 1, then 出力 I
                        var editor = dialog.Controls.OfType<GroupBox>().Single(r => r.Visible);
                        ((RadioButton)editor.Controls[choice]).Checked = true;
                        // Recorded after the choice is checked, so the code text already includes
                        // it.
                        pages.Add(editor.Text + " " + FormDriver.Find<Control>(dialog, "modelCodeTextBox").Text);
                        // On the last page, next closes the wizard with OK, which the ShowDialog
                        // assertion checks.
                        FormDriver.Find<Button>(dialog, "nextButton").PerformClick();
                    }
                };
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.Equal(new[] { "入力点数 PR1000-1R", "出力 PR1000-1I" }, pages);
                Assert.Equal("PR1000-1I", dialog.GetModelCode());
            }

            // back from the finish dialog, the wizard opens again at its last page
            using (var dialog = new DeviceWizardManagerDialog("PR1000", "PR1000-1I") { IsNext = false })
            {
                string page = null;
                dialog.Shown += (sender, e) =>
                {
                    page = dialog.Controls.OfType<GroupBox>().Single(r => r.Visible).Text;
                    dialog.Close();
                };
                dialog.ShowDialog();
                Assert.Equal("出力", page);
            }
        }

        [Fact]
        public void RecordingThePluginsModelFillsTheDataMapWithMovingValuesDeviceAlarmsAndStatus()
        {
            using (var slave = new ModbusSlave())
            using (var scope = new LauncherScope(slave.Port, recorder =>
            {
                // The entry config gets three entries, PV1, PV2 and MV, each also added to the
                // first group. Only PV1 carries a device alarm, built from the single alarm PV1
                // supports.
                var config = new EntryConfig();
                var pv1 = recorder.SupportedParameters.Single(r => r.Name == "PV1");
                var deviceAlarm = new AlarmConfig(new EntryDataAlarmMember(pv1.SupportedAlarms.Single(), AlarmType.DeviceAlarm), 0m);
                foreach (var record in new[]
                {
                    new EntryDataConfigRecord(1, "PV1", recorder, "PV1", "℃", DataFormat.Float, deviceAlarm, new AlarmConfig(), new AlarmConfig(), new AlarmConfig()),
                    new EntryDataConfigRecord(2, "PV2", recorder, "PV2", "℃", DataFormat.Float, new AlarmConfig(), new AlarmConfig(), new AlarmConfig(), new AlarmConfig()),
                    new EntryDataConfigRecord(3, "MV", recorder, "MV", "%", DataFormat.Float, new AlarmConfig(), new AlarmConfig(), new AlarmConfig(), new AlarmConfig()),
                })
                {
                    config.EntryData.EntryDatas.Add(record);
                    config.EntryGroup.Groups[0].EntryDatas.Add(record);
                }
                return config;
            }))
            {
                // alarm 1 (upper, set value 999.9) does not occur yet
                slave.Write(40141, 9999);
                scope.Record();
                // Waits up to 10 s until MV (index 2) holds a normal value, a sign that polling
                // has begun.
                Assert.True(SpinWait.SpinUntil(() => DataMap.Instance.GetData(2).IsNormal, 10000));

                var first = DataMap.Instance.GetData(0);
                // Ranges, not exact values, because the slave's values move between polls; the
                // next wait checks that PV1 does change.
                Assert.InRange(first.Data, 20.0, 30.0);
                Assert.False(first.Alarm1.Status);
                Assert.InRange(DataMap.Instance.GetData(1).Data, 40.0, 60.0);
                Assert.InRange(DataMap.Instance.GetData(2).Data, 20.0, 80.0);
                Assert.True(SpinWait.SpinUntil(() => DataMap.Instance.GetData(0).Data != first.Data, 10000));

                // the instrument raises alarm 1 (upper) once its set value is below PV1; PV2's status word reports a fault
                slave.Write(40141, -1000);
                slave.Write(40112, 3);
                // PV2's fault shows up as Empty status, not as an alarm.
                Assert.True(SpinWait.SpinUntil(() => DataMap.Instance.GetData(0).Alarm1.Status && DataMap.Instance.GetData(1).Status == DataStatus.Empty, 10000));
                Assert.Equal("H", DataMap.Instance.GetData(0).Alarm1.Info.ShortName);
                // PV1 stays normal while its alarm is active: an alarm doesn't make the value
                // abnormal.
                Assert.True(DataMap.Instance.GetData(0).IsNormal);
            }
        }

        /// <summary>
        /// Scans 127.0.0.1 at the port with DeviceManager's scan objects, as the device scan dialog does; returns the models found.
        /// </summary>
        private static List<string> Scan(int port)
        {
            var context = SynchronizationContext.Current;
            // A plain context posts to the thread pool, so Wait can block this thread without
            // stopping the scan's callbacks.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                using (var scan = new ScanDevice(DeviceManager.ScanObjects, 1, 1000))
                {
                    scan.DoEthernet(new ModbusTCPProtocol(), new EthernetAddress("127.0.0.1", port), 1);
                    // Blocks until the scan has finished, so Result is complete when it is read.
                    scan.Wait();
                    return scan.Result.Select(r => r.Model).ToList();
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

    }
}
