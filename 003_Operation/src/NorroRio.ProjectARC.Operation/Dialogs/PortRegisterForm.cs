/*
 * Lists the registered serial ports and lets the user add, edit and delete them without touching
 * the real configuration until the form is closed with OK. The constructor copies every existing
 * port into a working list and records each copy's source. Add and edit go through PortEditDialog
 * on working objects, and delete removes from the working list. On OK, edited copies are written
 * back into their source objects and the serial configuration's list is rebuilt in working-list
 * order, so deleted ports drop out and new ports are appended as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorroRio.Communication;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// シリアルポートの登録画面です。OK で閉じたときに編集内容をシリアルポート設定に反映します。
    /// </summary>
    public partial class PortRegisterForm : Form
    {
        /// <summary>
        /// シリアルポート設定。
        /// </summary>
        private SerialConfig _serialConfig;

        /// <summary>
        /// 編集中のポート（設定の複製と新しいポート）。
        /// </summary>
        private List<SerialPortConfig> _ports;

        /// <summary>
        /// 編集中のポートと、その複製元の設定。機器の設定が複製元を参照しているので、OK で複製元に書き戻します。
        /// </summary>
        private Dictionary<SerialPortConfig, SerialPortConfig> _sources;

        /// <summary>
        /// <see cref="PortRegisterForm"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="serialConfig">シリアルポート設定。</param>
        public PortRegisterForm(SerialConfig serialConfig)
        {
            InitializeComponent();

            _serialConfig = serialConfig;
            _ports = new List<SerialPortConfig>();
            _sources = new Dictionary<SerialPortConfig, SerialPortConfig>();
            foreach (SerialPortConfig source in serialConfig.SerialPorts)
            {
                var port = new SerialPortConfig();
                // Working on copies means Cancel discards every change, including edits already
                // accepted in PortEditDialog.
                Copy(source, port);
                _ports.Add(port);
                _sources.Add(port, source);
            }

            UpdateView();
        }

        /// <summary>
        /// ポートの設定を写します。
        /// </summary>
        private static void Copy(SerialPortConfig source, SerialPortConfig destination)
        {
            destination.PortName = source.PortName;
            destination.TransmissionMode = source.TransmissionMode;
            destination.BaudRate = source.BaudRate;
            destination.DataBits = source.DataBits;
            destination.Parity = source.Parity;
            destination.StopBits = source.StopBits;
        }

        /// <summary>
        /// 一覧を更新します。
        /// </summary>
        /// <param name="selected">選択するポート。</param>
        private void UpdateView(SerialPortConfig selected = null)
        {
            portListView.BeginUpdate();
            portListView.Items.Clear();
            foreach (SerialPortConfig port in _ports)
            {
                var item = new ListViewItem(new[]
                {
                    port.PortName,
                    port.TransmissionMode.GetDisplayName(),
                    port.BaudRate.ToString(),
                    port.DataBits.ToString(),
                    PortEditDialog.GetParityName(port.Parity),
                    PortEditDialog.GetStopBitsName(port.StopBits),
                });
                item.Tag = port;
                // Selection is restored by reference, so the edited or added port stays
                // highlighted after the list is rebuilt; when called with no argument, nothing is
                // selected.
                item.Selected = object.ReferenceEquals(port, selected);
                portListView.Items.Add(item);
            }
            portListView.EndUpdate();
        }

        /// <summary>
        /// 選択しているポートを取得します。
        /// </summary>
        private SerialPortConfig GetSelectedPort()
        {
            // Only the first selected item is used; its Tag holds the working port object set in
            // UpdateView.
            return portListView.SelectedItems.Count > 0 ? (SerialPortConfig)portListView.SelectedItems[0].Tag : null;
        }

        /// <summary>
        /// ポートを編集ダイアログで編集します。
        /// </summary>
        /// <returns>OK で閉じた場合は true。</returns>
        private bool EditPort(SerialPortConfig port)
        {
            // Excludes the edited port itself by reference, so keeping its current name is not
            // reported as a duplicate; for a new port, every existing name is compared.
            var otherNames = _ports.Where(item => !object.ReferenceEquals(item, port)).Select(item => item.PortName);
            using (var dialog = new PortEditDialog(port, otherNames))
            {
                return dialog.ShowDialog(this) == DialogResult.OK;
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            var port = new SerialPortConfig();
            // The new port is added only when the edit dialog ends with OK, so a cancelled add
            // leaves no blank entry.
            if (EditPort(port))
            {
                _ports.Add(port);
                UpdateView(port);
            }
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            SerialPortConfig port = GetSelectedPort();
            if (port != null && EditPort(port))
            {
                UpdateView(port);
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            SerialPortConfig port = GetSelectedPort();
            if (port != null)
            {
                DialogResult result = MessageBox.Show(this, string.Format(Resources.Shared_DeleteConfirmationMessageFormat, port.PortName),
                    AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    // Removes the port only from the working list; its source leaves the
                    // configuration on OK because it is no longer listed.
                    _ports.Remove(port);
                    UpdateView();
                }
            }
        }

        private void PortListView_DoubleClick(object sender, EventArgs e)
        {
            EditButton_Click(sender, e);
        }

        private void PortListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edit and Delete need a selection, so both buttons follow whether any item is
            // selected.
            editButton.Enabled = deleteButton.Enabled = portListView.SelectedItems.Count > 0;
        }

        private void PortRegisterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs after the form has closed, so nothing here can keep the form open;
            // validation happens in PortEditDialog.
            if (this.DialogResult == DialogResult.OK)
            {
                var ports = new List<SerialPortConfig>();
                foreach (SerialPortConfig port in _ports)
                {
                    SerialPortConfig source;
                    if (_sources.TryGetValue(port, out source))
                    {
                        Copy(port, source);
                        ports.Add(source);
                    }
                    else
                    {
                        // Ports created in this form have no source and are added as they are.
                        ports.Add(port);
                    }
                }

                // Clears and refills the existing list object rather than replacing it, so code
                // holding the same SerialPorts list sees the new ports.
                _serialConfig.SerialPorts.Clear();
                _serialConfig.SerialPorts.AddRange(ports);
            }
        }
    }
}
