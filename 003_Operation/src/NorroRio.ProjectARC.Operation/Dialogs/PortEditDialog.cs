/*
 * Edits one serial port configuration. Each combo box except the port name lists a fixed array of
 * allowed values. The selected index is used both to show the current value and, on OK, to read
 * the choice back from the same array, so the arrays and the item lists must stay in the same
 * order. The port name is free text seeded with the names the system reports. On OK it is rejected
 * when empty or already used by another registered port.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using NorroRio.Communication;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// シリアルポート 1 つの設定を編集するダイアログです。OK で閉じたときに編集内容をポートの設定に反映します。
    /// </summary>
    public partial class PortEditDialog : Form
    {
        /// <summary>
        /// These arrays are index tables: position i in each array is item i in the matching combo
        /// box.
        /// </summary>
        private static readonly TransmissionMode[] TransmissionModes = { TransmissionMode.RTU, TransmissionMode.ASCII };
        private static readonly int[] BaudRates = { 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        private static readonly int[] DataBits = { 7, 8 };
        private static readonly Parity[] Parities = { Parity.None, Parity.Odd, Parity.Even };
        private static readonly StopBits[] StopBitsList = { StopBits.One, StopBits.Two };

        /// <summary>
        /// 編集するポートの設定。
        /// </summary>
        private SerialPortConfig _portConfig;

        /// <summary>
        /// ほかに登録されているポート名。
        /// </summary>
        private IEnumerable<string> _otherNames;

        /// <summary>
        /// <see cref="PortEditDialog"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="portConfig">編集するポートの設定。</param>
        /// <param name="otherNames">ほかに登録されているポート名（重複の確認に使います）。</param>
        public PortEditDialog(SerialPortConfig portConfig, IEnumerable<string> otherNames)
        {
            InitializeComponent();

            _portConfig = portConfig;
            // ToList evaluates a lazy query, such as the one PortRegisterForm passes, once, so the
            // names are fixed when the dialog opens.
            _otherNames = otherNames.ToList();

            // The names are sorted only for display; a name that is not in the list can still be
            // typed, because the text is read on close.
            portNameComboBox.Items.AddRange(SerialPort.GetPortNames().OrderBy(name => name).ToArray());
            transmissionModeComboBox.Items.AddRange(TransmissionModes.Select(mode => mode.GetDisplayName()).ToArray());
            baudRateComboBox.Items.AddRange(BaudRates.Select(rate => rate.ToString()).ToArray());
            dataBitsComboBox.Items.AddRange(DataBits.Select(bits => bits.ToString()).ToArray());
            parityComboBox.Items.AddRange(Parities.Select(GetParityName).ToArray());
            stopBitsComboBox.Items.AddRange(StopBitsList.Select(GetStopBitsName).ToArray());

            portNameComboBox.Text = portConfig.PortName;
            // A stored value that is not in the table gives IndexOf -1, which Math.Max turns into
            // 0. For example, a baud rate of 1200 is shown, and saved on OK, as 2400.
            transmissionModeComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(TransmissionModes, portConfig.TransmissionMode));
            baudRateComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(BaudRates, portConfig.BaudRate));
            dataBitsComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(DataBits, portConfig.DataBits));
            parityComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(Parities, portConfig.Parity));
            stopBitsComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(StopBitsList, portConfig.StopBits));
        }

        /// <summary>
        /// パリティの表示名を返します。
        /// </summary>
        public static string GetParityName(Parity parity)
        {
            switch (parity)
            {
                case Parity.Odd:
                    return Resources.PortEditDialog_ParityOdd;
                case Parity.Even:
                    return Resources.PortEditDialog_ParityEven;
                default:
                    // Any parity not listed, such as Mark or Space, is shown as None.
                    return Resources.PortEditDialog_ParityNone;
            }
        }

        /// <summary>
        /// ストップビットの表示名を返します。
        /// </summary>
        public static string GetStopBitsName(StopBits stopBits)
        {
            // Every value other than Two, including OnePointFive, is shown as 1.
            return stopBits == StopBits.Two ? "2" : "1";
        }

        private void PortEditDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                string portName = portNameComboBox.Text.Trim();
                string message = null;
                if (string.IsNullOrEmpty(portName))
                {
                    message = Resources.PortEditDialog_SetPortNumber;
                }
                else if (_otherNames.Contains(portName))
                {
                    // The duplicate test uses default string equality and is case-sensitive, so
                    // COM1 and com1 count as different names.
                    message = Resources.PortEditDialog_PortNumberIsDuplicate;
                }

                if (message != null)
                {
                    MessageBox.Show(this, message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }

                // Written only after validation passes; each setting is read from its table by the
                // selected index.
                _portConfig.PortName = portName;
                _portConfig.TransmissionMode = TransmissionModes[transmissionModeComboBox.SelectedIndex];
                _portConfig.BaudRate = BaudRates[baudRateComboBox.SelectedIndex];
                _portConfig.DataBits = DataBits[dataBitsComboBox.SelectedIndex];
                _portConfig.Parity = Parities[parityComboBox.SelectedIndex];
                _portConfig.StopBits = StopBitsList[stopBitsComboBox.SelectedIndex];
            }
        }
    }
}
