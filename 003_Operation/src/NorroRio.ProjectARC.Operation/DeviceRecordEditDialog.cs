/*
 * Edits one device configuration record in a modal dialog. The constructor keeps the record and
 * the serial configuration, sets up the interface sections, then fills the controls from the
 * record. Layout hides each interface section the application does not support, and always hides
 * USB, then moves the remaining sections and the form up to close the gap. Closing with OK runs
 * ValidateConfig and keeps the dialog open on the first failed check. CreateConfig writes the
 * control values back into the same record instance given to the constructor and returns it.
 */
using System;
using System.Windows.Forms;
using NorroRio.Communication;
using NorroRio.ProjectARC.Extentions;

namespace NorroRio.ProjectARC.Operation
{
    public partial class DeviceRecordEditDialog : Form
    {
        string _model;
        SerialConfig _serialConfig;
        /// <summary>
        /// CreateConfig mutates and returns this same instance rather than building a new record.
        /// </summary>
        DeviceConfigRecord _deviceRecord;

        public DeviceRecordEditDialog(DeviceConfigRecord deviceRecord, SerialConfig serialConfig)
        {
            // The controls must exist before Initialize sets their values, so this runs first.
            InitializeComponent();

            _model = deviceRecord.Model;
            _serialConfig = serialConfig;
            _deviceRecord = deviceRecord;

            // Runs after the fields are assigned because InitializeLayout reads _serialConfig to
            // fill the port list.
            Initialize(deviceRecord);
        }

        private void Initialize(DeviceConfigRecord deviceRecord)
        {
            // Layout must come first: it sets each radio button's Enabled state, which the
            // CheckedChanged handlers read when InitializeDisplay checks a radio button.
            InitializeLayout(deviceRecord);

            InitializeDisplay(deviceRecord);
        }

        private void InitializeLayout(DeviceConfigRecord deviceRecord)
        {
            // Set header text.
            Text = string.Format(Properties.Resources.DeviceRecordEditDialog_HeaderTextFormat, Text, deviceRecord.Model);

            // Set port config for serial port.
            serialPortComboBox.SetValueDataSource(_serialConfig.GetPortConfigNames());

            // Set initial value of device address.
            serialDeviceAddressNumericTextBox.SetValue((byte)1);
            // Defaults that InitializeDisplay overwrites only when the record holds an address of
            // the matching type.
            usbDeviceAddressNumericTextBox.SetValue((byte)1);
            portNumberNumericTextBox.SetValue((short)11111);

            // Enables or disables the radio buttons according to the device created for this
            // model.
            InitializeInterfaceRayout(deviceRecord.Model);

            // Layout
            var commType = AppConfigUtil.SupportedCommunication;

            // Offsets accumulate in list order, so the shift closes the gaps correctly only if the
            // sections are stacked top to bottom in this order.
            var radioJoinList = new[]{
                    new {Comm = DeviceCommType.Serial, Radio = this.serialRadioButton, Group = this.serialGroupBox},
                    new {Comm = DeviceCommType.Usb, Radio = this.usbRadioButton, Group = this.usbGroupBox},
                    new {Comm = DeviceCommType.Ethernet, Radio = this.ethernetRadioButton, Group = this.ethernetGroupBox},
                };

            int offsetTop = 0;
            foreach (var item in radioJoinList)
            {
                // USB is hidden even when supported. Example: with only Serial and Ethernet
                // supported, offsetTop becomes usbGroupBox.Height + 13. Ethernet then moves up by
                // that amount, and the form shrinks by the same amount.
                if (commType.HasFlag(item.Comm) == false || item.Comm == DeviceCommType.Usb)
                {
                    item.Radio.Visible = false;
                    item.Group.Visible = false;

                    // Verical space of Height
                    offsetTop += item.Group.Height + 13;
                    continue;
                }

                // Every hidden section above this one adds to offsetTop, so this section moves up
                // by their combined height.
                item.Radio.Top -= offsetTop;
                item.Group.Top -= offsetTop;
            }

            this.Height -= offsetTop;
        }

        /// <summary>
        /// Each factory that accepts the model code creates a device, so the last accepting factory
        /// decides the flags. Because device is not reset inside the loop, the same flags are
        /// applied again for each later factory. If no factory accepts the code, the radio buttons
        /// keep their designer Enabled state.
        /// </summary>
        private void InitializeInterfaceRayout(string modelCode)
        {
            IDevice device = null;
            string message = string.Empty;
            foreach (IDeviceFactory factory in DeviceManager.Factories)
            {
                if (factory.ValidateCode(modelCode, out message))
                {
                    device = factory.Create(modelCode);
                }
                if (device != null)
                {
                    this.serialRadioButton.Enabled = device.SupportedCommunication.HasFlag(DeviceCommType.Serial);
                    this.usbRadioButton.Enabled = device.SupportedCommunication.HasFlag(DeviceCommType.Usb);
                    this.ethernetRadioButton.Enabled = device.SupportedCommunication.HasFlag(DeviceCommType.Ethernet);
                }
            }
        }

        /// <summary>
        /// The name comes from the record's Device when there is one, otherwise it stays empty.
        /// </summary>
        private void InitializeDisplay(DeviceConfigRecord deviceRecord)
        {
            // Initialize display.
            nameTextBox.Text = deviceRecord.Device != null ? deviceRecord.Device.DisplayName : string.Empty;
            retryNumericTextBox.SetValue(deviceRecord.RetryCount);
            timeoutNumericTextBox.SetValue(deviceRecord.Timeout);
            commandIntervalNumericTextBox.SetValue(deviceRecord.CommandInterval);
            deviceDelayNumericTextBox.SetValue(deviceRecord.DeviceDelay);
            updateCycleNumericTextBox.SetValue(deviceRecord.UpdateCycle);

            // With a stored port configuration, the matching radio button is checked. The address
            // fields are filled only when the stored address has the matching type; otherwise they
            // keep the defaults from InitializeLayout.
            if (deviceRecord.PortConfig != null)
            {
                switch (deviceRecord.PortConfig.CommType)
                {
                    case CommunicateType.Serial:
                        serialRadioButton.Checked = true;

                        serialPortComboBox.SelectedValue = deviceRecord.PortConfig.Name;

                        if (!(deviceRecord.Address is SerialAddress)) { break; }

                        var serialAddress = (SerialAddress)deviceRecord.Address;
                        serialDeviceAddressNumericTextBox.SetValue(serialAddress.Address);

                        break;
                    case CommunicateType.Usb:
                        usbRadioButton.Checked = true;

                        if (!(deviceRecord.Address is UsbAddress)) { break; }
                        var usbAddress = (UsbAddress)deviceRecord.Address;
                        usbDeviceAddressNumericTextBox.SetValue(usbAddress.Address);
                        break;
                    case CommunicateType.Ethernet:
                        ethernetRadioButton.Checked = true;

                        if (!(deviceRecord.Address is EthernetAddress)) { break; }
                        var ethernetAddress = (EthernetAddress)deviceRecord.Address;
                        ipTextBox.Text = ethernetAddress.IpAddress;
                        portNumberNumericTextBox.SetValue(ethernetAddress.PortNumber);
                        break;
                }
            }
            else
            {
                // With no stored port configuration, the first supported type is picked, in the
                // order Serial, Usb, Ethernet. Here deviceRecord.Device must be non-null because
                // it is dereferenced.
                if (deviceRecord.Device.SupportedCommunication.HasFlag(DeviceCommType.Serial))
                {
                    serialRadioButton.Checked = true;
                }
                else if (deviceRecord.Device.SupportedCommunication.HasFlag(DeviceCommType.Usb))
                {
                    usbRadioButton.Checked = true;
                }
                else if (deviceRecord.Device.SupportedCommunication.HasFlag(DeviceCommType.Ethernet))
                {
                    ethernetRadioButton.Checked = true;
                }
            }
        }

        #region CreateConfigRecord
        /// <summary>
        /// Numeric fields are read as Int32 and stored directly. The name goes onto the record's
        /// Device, so Device must be non-null.
        /// </summary>
        public DeviceConfigRecord CreateConfig()
        {
            _deviceRecord.RetryCount = retryNumericTextBox.GetInt32Value();
            _deviceRecord.Timeout = timeoutNumericTextBox.GetInt32Value();
            _deviceRecord.CommandInterval = commandIntervalNumericTextBox.GetInt32Value();
            _deviceRecord.DeviceDelay = deviceDelayNumericTextBox.GetInt32Value();
            _deviceRecord.UpdateCycle = updateCycleNumericTextBox.GetInt32Value();

            _deviceRecord.Device.DisplayName = nameTextBox.Text;

            SetPortConfig(_deviceRecord);

            return _deviceRecord;
        }

        /// <summary>
        /// If no radio button is checked, PortConfig and Address keep their previous values.
        /// </summary>
        private void SetPortConfig(DeviceConfigRecord deviceConfigRecord)
        {
            // Set port config.
            if (serialRadioButton.Checked)
            {
                // Selects the serial port whose PortName equals the combo text. If List.Find has
                // no match, it returns null and PortConfig becomes null.
                deviceConfigRecord.PortConfig = _serialConfig.SerialPorts.Find(item => string.Equals(item.PortName, serialPortComboBox.Text));

                deviceConfigRecord.Address = new SerialAddress(serialDeviceAddressNumericTextBox.GetInt32Value());
            }
            else if (usbRadioButton.Checked)
            {
                // USB and Ethernet get a fresh port configuration object each time. Only the
                // address carries values taken from the controls.
                deviceConfigRecord.PortConfig = new UsbPortConfig();
                deviceConfigRecord.Address = new UsbAddress(usbDeviceAddressNumericTextBox.GetInt32Value());
            }
            else if (ethernetRadioButton.Checked)
            {
                deviceConfigRecord.PortConfig = new EthernetPortConfig();
                deviceConfigRecord.Address = new EthernetAddress(ipTextBox.Text, portNumberNumericTextBox.GetInt32Value());
            }
        }

        #endregion



        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Each group box is enabled only while its radio button is both enabled and checked.
        /// CheckedChanged fires on the button being unchecked as well as checked, so moving the
        /// selection disables the previous group.
        /// </summary>
        private void serialRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            serialGroupBox.Enabled = serialRadioButton.Enabled && serialRadioButton.Checked;
        }

        private void usbRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            usbGroupBox.Enabled = usbRadioButton.Enabled && usbRadioButton.Checked;
        }

        private void ethernetRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            ethernetGroupBox.Enabled = ethernetRadioButton.Enabled && ethernetRadioButton.Checked;
        }

        private void NumericTextBox_Validated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only an OK close is validated, so Cancel closes without checks. Setting e.Cancel keeps
        /// the dialog open after the error message is shown.
        /// </summary>
        private void DeviceRecordEditDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    ValidateConfig();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Checks run in this order and throw on the first failure. Each message names the field
        /// through its label text. The serial port and serial address are checked only when Serial
        /// is selected.
        /// </summary>
        private void ValidateConfig()
        {
            if (string.IsNullOrWhiteSpace(nameTextBox.Text))
            {
                throw new InvalidOperationException(string.Format(Properties.Resources.Shared_NullOrEmptyMessageFormat, nameLabel.Text));
            }
            // DropDownList style leaves Text empty when no port is selected, so this catches a
            // missing selection.
            if (serialRadioButton.Checked && string.IsNullOrEmpty(serialPortComboBox.Text))
            {
                throw new InvalidOperationException(string.Format(Properties.Resources.Shared_NullOrEmptyMessageFormat, portLabel.Text));
            }
            if (retryNumericTextBox.IsNumeric() == false)
            {
                throw new InvalidOperationException(string.Format(Properties.Resources.Shared_NullOrEmptyMessageFormat, retryLabel.Text));
            }
            if (timeoutNumericTextBox.IsNumeric() == false)
            {
                throw new InvalidOperationException(string.Format(Properties.Resources.Shared_NullOrEmptyMessageFormat, timeoutLabel.Text));
            }
            if (commandIntervalNumericTextBox.IsNumeric() == false)
            {
                throw new InvalidOperationException(string.Format(Properties.Resources.Shared_NullOrEmptyMessageFormat, commandIntervalLabel.Text));
            }
            if (deviceDelayNumericTextBox.IsNumeric() == false)
            {
                throw new InvalidOperationException(string.Format(Properties.Resources.Shared_NullOrEmptyMessageFormat, deviceDelayLabel.Text));
            }
            if (updateCycleNumericTextBox.IsNumeric() == false)
            {
                throw new InvalidOperationException(string.Format(Properties.Resources.Shared_NullOrEmptyMessageFormat, updateCycleLabel.Text));
            }
            if (serialRadioButton.Checked && serialDeviceAddressNumericTextBox.IsNumeric() == false)
            {
                throw new InvalidOperationException(string.Format(Properties.Resources.Shared_NullOrEmptyMessageFormat, serialdeviceAddressLabel.Text));
            }
        }

        #endregion

    }
}
