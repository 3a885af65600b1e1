/*
 * Scans a range of device addresses over serial, USB or Ethernet and lists the devices that answer
 * in a grid with action buttons. The constructor keeps the serial settings and the full form size,
 * and Initialize shrinks the form to hide the grid and fills in defaults. The scan button
 * validates the input and then runs ProgressForm_DoWork inside a progress dialog. DoWork creates a
 * ScanDevice, hooks its Scanning, Scanned and Completed events, starts the scan on the UI thread,
 * and spins until ScanDevice_Completed sets _backgroundWorker to null. Grid clicks pass a row's
 * address and model to the owning DeviceRegisterForm, or start the settings, web or FTP action for
 * that row.
 */
namespace NorroRio.ProjectARC.Operation
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using NorroRio.Communication;
    using NorroRio.Communication.Protocol;
    using NorroRio.ComponentOne.Controls;
    using NorroRio.Controls;
    using NorroRio.ProjectARC.Controls.Progress;
    using NorroRio.ProjectARC;
    using NorroRio.ProjectARC.Extentions;

    /// <summary>
    /// 装置スキャン設定画面です。
    /// </summary>
    public partial class DeviceScanDialog : Form
    {
        /// <summary>
        /// Column indexes of deviceFlexGridEx, used for both display data and user data. Add
        /// through FTP hold image buttons, and MouseMove treats the span from AddButtonColumn to
        /// FTPButtonColumn as clickable.
        /// </summary>
        private const int AddressColumn = 0;
        private const int ModelColumn = 1;
        private const int AddButtonColumn = 2;
        private const int SettingButtonColumn = 3;
        private const int WebButtonColumn = 4;
        private const int FTPButtonColumn = 5;

        /// <summary>
        /// Captured right after InitializeComponent, before Initialize cuts the client height.
        /// ScanDevice_Completed restores it the first time the grid is shown.
        /// </summary>
        private Size _defaultFormSize;
        private SerialConfig _serialConfig;

        /// <summary>
        /// Both are set anew in ProgressForm_DoWork for each scan. Setting _backgroundWorker back
        /// to null in ScanDevice_Completed is what ends the wait loop in DoWork.
        /// </summary>
        private ScanDevice _scanDevice;
        private BackgroundWorker _backgroundWorker;

        /// <summary>
        /// _scanCount is reset on each scan click and increased on each Scanning event.
        /// _scanCountMax is max - min + 1, set once the scan has started. Together they form the
        /// progress text.
        /// </summary>
        private int _scanCountMax;
        private int _scanCount;


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="serialConfig">シリアル通信設定</param>
        public DeviceScanDialog(SerialConfig serialConfig)
        {
            // デザイナによって生成されたコード
            this.InitializeComponent();

            _serialConfig = serialConfig;

            // カレントのフォームサイズを保持しておく。
            _defaultFormSize = this.Size;

            // Initialize reads port names from _serialConfig, so _serialConfig must be assigned
            // before this call.
            this.Initialize();
        }
        #endregion

        #region 初期化処理
        /// <summary>
        /// 初期化を行います。
        /// </summary>
        private void Initialize()
        {
            // パネル位置を合わせます。
            this.ethernetPanel.Location = this.serialPanel.Location;
            // All three panels share one location. RadioButton_CheckedChanged shows only the panel
            // of the checked radio, so they never appear stacked.
            this.usbPanel.Location = this.serialPanel.Location;

            // チェックボックスをチェック状態にします。
            this.serialRadioButton.Checked = true;

            this.deviceFlexGridEx.Visible = false;

            // シリアルポートのリストを表示
            var ports = _serialConfig.GetPortConfigNames();
            this.serialPortComboBox.SetValueDataSource(ports);

            // 初期フォームサイズの設定
            var defaultClientSize = this.ClientSize;
            // Cutting the client height to the grid's top hides the result grid until the first
            // scan completes. Setting MinimumSize and MaximumSize to the same size locks the form;
            // ScanDevice_Completed later raises the maximum.
            defaultClientSize.Height = this.deviceFlexGridEx.Top;
            this.ClientSize = defaultClientSize;
            this.MinimumSize = this.Size;
            this.MaximumSize = this.Size;

            // シリアル通信：アドレス 初期値
            this.serialAddressMinNumericTextBox.SetValue((byte)1);
            this.serialAddressMaxNumericTextBox.SetValue((byte)10);

            // USB通信通信：アドレス 初期値
            this.usbAddressMinNumericTextBox.SetValue((byte)1);
            this.usbAddressMaxNumericTextBox.SetValue((byte)5);

            // IPアドレス：アドレス 初期値
            this.ipRangeMinTextBox.Text = "192.168.254.254";
            this.ipRangeMaxTextBox.Text = "192.168.254.254";

            // ポート番号 初期値
            this.portNumberNumericTextBox.SetValue((short)11111);

            // リトライ回数 初期値
            this.retryNumericTextBox.SetValue((byte)3);

            // 通信タイムアウト時間 初期値
            this.timeoutNumericTextBox.SetValue((short)1000);

            // サポートされている通信アダプタが選択できるようにする。
            var communicationOption = AppConfigUtil.SupportedCommunication;

            // x position for the next visible radio. Visible radios are packed left to right from
            // the serial radio's original left, 30 pixels apart. For example, if serial is hidden
            // and Ethernet is supported, Ethernet moves to where serial was.
            int right = this.serialRadioButton.Left;

            var dtcRadioButtons = new[]
            {
                new { Comm = DeviceCommType.Serial, Radio = this.serialRadioButton },
                new { Comm = DeviceCommType.USB, Radio = this.usbRadioButton },
                new { Comm = DeviceCommType.Ethernet, Radio = this.ethernetRadioButton },
            };

            foreach (var dtcButton in dtcRadioButtons)
            {
                // A radio is shown only when its type is flagged in SupportedCommunication. USB is
                // excluded whatever the flag says, so the USB radio stays hidden.
                bool visible = communicationOption.HasFlag(dtcButton.Comm) &&
                    (dtcButton.Comm != DeviceCommType.USB);
                dtcButton.Radio.Visible = visible;
                if (visible)
                {
                    dtcButton.Radio.Left = right;
                    right = dtcButton.Radio.Right + 30;
                }
            }
        }
        #endregion

        #region フォームのイベント

        /// <summary>
        /// 初期表示後に出力するイベント
        /// </summary>
        /// <param name="e">イベントアーギュメント</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Initialize checked the serial radio even if it ended up hidden. This checks the
            // first visible radio by tab order instead, so the panel shown belongs to an option
            // the user can see. If no radio is visible, the serial check stays.
            var radio = scanConditionGroupBox.Controls.OfType<RadioButton>().Where(r => r.Visible).OrderBy(r => r.TabIndex).FirstOrDefault();
            if (radio != null)
                radio.Checked = true;
        }
        #endregion

        #region コントロールのイベント

        /// <summary>
        /// 通信モードのチェックボックスがクリックされた時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントハンドラーを引数</param>
        /// <param name="e">イベントアーギュメント</param>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Every panel is set from the current radio states, so one handler serves all three
            // radios and only the checked one's panel remains visible.
            this.serialPanel.Visible = this.serialRadioButton.Checked;
            this.ethernetPanel.Visible = this.ethernetRadioButton.Checked;
            this.usbPanel.Visible = this.usbRadioButton.Checked;
        }

        /// <summary>
        /// スキャン開始ボタンが押された時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントハンドラーを引数</param>
        /// <param name="e">イベントアーギュメント</param>
        private void ScanButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Throws InvalidOperationException carrying a user message. The catch below shows
                // it in a message box, and the progress form is never opened.
                this.ValidateCondition();

                // Only the counter is reset here. _scanCountMax keeps the previous scan's value
                // until the new scan sets it.
                _scanCount = 0;

                using (var form = new ProgressBarForm(this.ProgressForm_DoWork))
                {
                    form.ProgressFormTitle = this.Text;
                    form.CancelButtonVisible = true;
                    // Calls Cancel on the scanner only when the worker already reports a pending
                    // cancellation. ScanDevice_Scanned checks the same flag after each address.
                    form.Canceled += (sender2, e2) =>
                    {
                        if (_backgroundWorker.CancellationPending)
                        {
                            _scanDevice.Cancel();
                        }
                    };

                    // Blocks until the progress form closes while ProgressForm_DoWork runs as its
                    // work.
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown while validating or while setting up and showing the progress
                // form end up here as an error box.
                MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 入力チェック

        /// <summary>
        /// スキャン条件の入力内容を検証します。
        /// </summary>
        private void ValidateCondition()
        {
            // Both stay 0 if no radio is checked, so the min/max check below passes.
            int addressMin = 0;
            int addressMax = 0;
            string emptyFormat = Operation.Properties.Resources.Shared_NullOrEmptyMessageFormat;

            if (this.serialRadioButton.Checked)
            {
                // Serialの入力チェック
                if (this.serialPortComboBox.SelectedValue == null)
                {
                    // A port must be selected, because DoWork looks up the port configuration by
                    // the combo box's text.
                    throw new InvalidOperationException(Operation.Properties.Resources.DeviceScanDialog_NotSelectedPort);
                }

                // HasValue checks that a number was entered; GetInt32Value is only read after this
                // check.
                if (!this.serialAddressMinNumericTextBox.GetInt32().HasValue ||
                    !this.serialAddressMaxNumericTextBox.GetInt32().HasValue)
                {
                    throw new InvalidOperationException(string.Format(emptyFormat, this.serialAddressLabel.Text));
                }

                addressMin = this.serialAddressMinNumericTextBox.GetInt32Value();
                addressMax = this.serialAddressMaxNumericTextBox.GetInt32Value();
            }
            else if (this.usbRadioButton.Checked)
            {
                // USBの入力チェック
                if (!this.usbAddressMinNumericTextBox.GetInt32().HasValue ||
                    !this.usbAddressMaxNumericTextBox.GetInt32().HasValue)
                {
                    throw new InvalidOperationException(string.Format(emptyFormat, this.usbAddressLabel.Text));
                }

                addressMin = this.usbAddressMinNumericTextBox.GetInt32Value();
                addressMax = this.usbAddressMaxNumericTextBox.GetInt32Value();
            }
            else if (this.ethernetRadioButton.Checked)
            {
                // Ethernetの入力チェック
                var minParts = this.ipRangeMinTextBox.Text.Split('.');
                var maxParts = this.ipRangeMaxTextBox.Text.Split('.');

                // An empty octet, as in "10.0..5", fails here before any octet is compared or
                // parsed.
                if (minParts.Any(part => string.IsNullOrEmpty(part)) ||
                    maxParts.Any(part => string.IsNullOrEmpty(part)))
                {
                    throw new InvalidOperationException(string.Format(emptyFormat, this.ipAddressLabel.Text));
                }

                // 上位3オクテットが一致しているか確認します。
                if (minParts[0] != maxParts[0] || minParts[1] != maxParts[1] || minParts[2] != maxParts[2])
                {
                    throw new InvalidOperationException(Operation.Properties.Resources.DeviceScanDialog_SegmentErrorMessage);
                }

                if (!this.portNumberNumericTextBox.GetInt32().HasValue)
                {
                    throw new InvalidOperationException(string.Format(emptyFormat, this.portNumberLabel.Text));
                }

                // The last octets give the range bounds; text that cannot be parsed yields 0.
                addressMin = this.GetIpAddressNumberAt(this.ipRangeMinTextBox.Text, 3);
                addressMax = this.GetIpAddressNumberAt(this.ipRangeMaxTextBox.Text, 3);
            }

            // Applies to every mode. Equal min and max are allowed and give a count of 1.
            if (addressMin > addressMax)
            {
                throw new InvalidOperationException(Operation.Properties.Resources.DeviceScanDialog_NormalizeErrorMessage);
            }

            // Retry and timeout are checked in every mode because DoWork passes both to the
            // ScanDevice constructor.
            if (!this.retryNumericTextBox.GetInt32().HasValue)
            {
                throw new InvalidOperationException(string.Format(emptyFormat, this.retryLabel.Text));
            }

            if (!this.timeoutNumericTextBox.GetInt32().HasValue)
            {
                throw new InvalidOperationException(string.Format(emptyFormat, this.timeoutLabel.Text));
            }
        }

        /// <summary>
        /// IPアドレスの指定位置の数値を取得します。
        /// </summary>
        /// <param name="addressText">IPアドレス文字列</param>
        /// <param name="index">オクテットの位置</param>
        /// <returns>指定位置の数値。取得できない場合は0</returns>
        private int GetIpAddressNumberAt(string addressText, int index)
        {
            // Returns 0 when the text does not split into exactly four parts, when index is 4 or
            // more, or when parsing fails, since TryParse sets 0 on failure. For example,
            // ("a.b.c.25", 3) gives 25.
            int number = 0;
            var parts = addressText.Split('.');
            if (parts.Length == 4 && index < 4)
            {
                int.TryParse(parts[index].Replace(".", string.Empty), out number);
            }

            return number;
        }
        #endregion

        #region スキャンデバイスのイベントハンドラ

        /// <summary>
        /// デバイスアドレスの1件が確認中の時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントハンドラーを引数</param>
        /// <param name="e">イベントアーギュメント</param>
        private void ScanDevice_Scanning(object sender, ScanningDeviceEventArgs e)
        {
            // Runs once for each address being checked. Progress percent is always 0, and only the
            // "count of max" message is sent.
            _scanCount++;
            _backgroundWorker.ReportProgress(
                0, string.Format(Operation.Properties.Resources.DeviceScanDialog_ScanProgressFormat, _scanCount, _scanCountMax));
        }

        /// <summary>
        /// デバイスアドレスの1件の確認が終了した時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントハンドラーを引数</param>
        /// <param name="e">イベントアーギュメント</param>
        private void ScanDevice_Scanned(object sender, ScanDeviceEventArgs e)
        {
            // Only devices that were found get a row. The grid grows by one row, and the new row
            // is the last index.
            if (e.Result.Founds)
            {
                this.deviceFlexGridEx.Rows.Count++;
                var newRowIndex = this.deviceFlexGridEx.Rows.Count - 1;

                // Serial rows keep the port name as user data in the model column. The click
                // handlers read it back as the serial configuration name, which is empty for other
                // types.
                if (e.Address.CommType == CommunicateType.Serial)
                {
                    this.deviceFlexGridEx.SetUserData(newRowIndex, ModelColumn, this.serialPortComboBox.Text);
                }
                // The IAddress object is kept as user data and cast back on click. The cell itself
                // shows AddressName, which the web and FTP handlers split apart.
                this.deviceFlexGridEx.SetUserData(newRowIndex, AddressColumn, e.Address);
                this.deviceFlexGridEx.SetData(newRowIndex, AddressColumn, e.Address.AddressName);
                this.deviceFlexGridEx.SetData(newRowIndex, ModelColumn, e.Result.Model);
                this.deviceFlexGridEx.SetCellImage(newRowIndex, AddButtonColumn, NorroRio.ProjectARC.Operation.Properties.Resources.Plus);

                bool settingFlag = false;
                bool webFlag = false;
                bool ftpFlag = false;

                // Capabilities come from the owner's model lookup. If the owner is not a
                // DeviceRegisterForm or the model is unknown, all three flags stay false and the
                // disabled images are used. Web and FTP are enabled only for Ethernet scans.
                DeviceRegisterForm dlg = this.Owner as DeviceRegisterForm;
                if (dlg != null)
                {
                    var device = dlg.GetDevice(e.Result.Model);
                    if (device != null)
                    {
                        settingFlag = device.CanParameterConfig;
                        webFlag = this.ethernetRadioButton.Checked && device.HasWebSite;
                        ftpFlag = this.ethernetRadioButton.Checked && device.HasFTPServer;
                    }
                }
                // The flags are stored as user data so the click handler can ignore disabled
                // buttons; the images below show the same flags.
                this.deviceFlexGridEx.SetUserData(newRowIndex, SettingButtonColumn, settingFlag);
                this.deviceFlexGridEx.SetUserData(newRowIndex, WebButtonColumn, webFlag);
                this.deviceFlexGridEx.SetUserData(newRowIndex, FTPButtonColumn, ftpFlag);

                this.deviceFlexGridEx.SetCellImage(
                    newRowIndex, SettingButtonColumn, settingFlag ? Operation.Properties.Resources.DeviceSettings : Operation.Properties.Resources.NonSupportedDeviceSettings);
                this.deviceFlexGridEx.SetCellImage(
                    newRowIndex, WebButtonColumn, webFlag ? Operation.Properties.Resources.Globe : Operation.Properties.Resources.NonSupportedGlobe);
                this.deviceFlexGridEx.SetCellImage(
                    newRowIndex, FTPButtonColumn, ftpFlag ? Operation.Properties.Resources.Network : Operation.Properties.Resources.NonSupportedNetwork);
            }

            // Checked after each address, so a cancel from the progress form stops the scan
            // between addresses.
            if (_backgroundWorker.CancellationPending)
            {
                _scanDevice.Cancel();
            }
        }
        /// <summary>
        /// Unhooks all three handlers from this scan's ScanDevice; each new scan creates and hooks
        /// its own instance.
        /// </summary>
        private void ScanDevice_Completed(object sender, ScanCompletedEventArgs e)
        {
            _scanDevice.Scanning -= this.ScanDevice_Scanning;
            _scanDevice.Scanned -= this.ScanDevice_Scanned;
            _scanDevice.Completed -= this.ScanDevice_Completed;

            // Only the first completion reveals the grid. The height limit is raised to the
            // screen's working area, the width stays fixed, and the form returns to the size
            // captured in the constructor.
            if (!this.deviceFlexGridEx.Visible)
            {
                this.deviceFlexGridEx.Visible = true;

                Screen screen = Screen.FromPoint(this.PointToScreen(this.Location));
                this.MaximumSize = new Size(this.Size.Width, screen.WorkingArea.Height);

                this.Size = _defaultFormSize;
            }

            // Nulling _backgroundWorker releases the wait loop in ProgressForm_DoWork, so this
            // must be the last step.
            _backgroundWorker.Dispose();
            _backgroundWorker = null;
        }

        #endregion

        #region バックグランド処理
        /// <summary>
        /// 装置の走査処理を行います。
        /// </summary>
        /// <param name="sender">BackgroundWorkerオブジェクト</param>
        /// <param name="e">イベントアーギュメント</param>
        private void ProgressForm_DoWork(object sender, DoWorkEventArgs e)
        {
            // The progress form's worker is passed as sender and is stored so the scan event
            // handlers can report progress and check for cancellation.
            _backgroundWorker = (BackgroundWorker)sender;

            var scanableObjs = DeviceManager.ScanObjects;
            _scanDevice = new ScanDevice(scanableObjs, this.retryNumericTextBox.GetInt32Value(), this.timeoutNumericTextBox.GetInt32Value());
            _scanDevice.Scanning += this.ScanDevice_Scanning;
            _scanDevice.Scanned += this.ScanDevice_Scanned;
            _scanDevice.Completed += this.ScanDevice_Completed;

            // スキャン開始時にフレックスグリッドを初期化します。
            int deviceAddressMin = 0;
            int deviceAddressMax = 0;

            // Grid access, control reads and the scan start run on the UI thread. deviceAddressMin
            // and deviceAddressMax are captured by the lambda. Setting Rows.Count to the fixed row
            // count clears the previous results.
            MethodInvoker invoker = new MethodInvoker(() =>
            {
                this.deviceFlexGridEx.Rows.Count = this.deviceFlexGridEx.Rows.Fixed;
                if (this.serialRadioButton.Checked)
                {
                    // Serialのスキャン設定
                    var serialConfig = _serialConfig.SerialPorts.Find(item => item.Name.CompareTo(this.serialPortComboBox.Text) == 0);
                    deviceAddressMin = this.serialAddressMinNumericTextBox.GetInt32Value();
                    deviceAddressMax = this.serialAddressMaxNumericTextBox.GetInt32Value();

                    IProtocol protocol = null;
                    // The frame format follows the selected port's TransmissionMode: ASCII uses
                    // Modbus ASCII, and any other mode uses Modbus RTU.
                    if (serialConfig.TransmissionMode == TransmissionMode.ASCII)
                    {
                        protocol = new ModbusASCIIProtocol();
                    }
                    else
                    {
                        protocol = new ModbusRTUProtocol();
                    }
                    // The count is max - min + 1. For example, 1 to 10 starts at SerialAddress(1)
                    // and scans 10 addresses.
                    _scanDevice.DoSerial(serialConfig, protocol, new SerialAddress(deviceAddressMin), deviceAddressMax - deviceAddressMin + 1);
                }
                else if (this.usbRadioButton.Checked)
                {
                    // USBのスキャン設定
                    deviceAddressMin = this.usbAddressMinNumericTextBox.GetInt32Value();
                    deviceAddressMax = this.usbAddressMaxNumericTextBox.GetInt32Value();

                    _scanDevice.DoUSB(new USBProtocol(), new UsbAddress(deviceAddressMin), deviceAddressMax - deviceAddressMin + 1);
                }
                else if (this.ethernetRadioButton.Checked)
                {
                    // Ethernetのスキャン設定
                    deviceAddressMin = this.GetIpAddressNumberAt(this.ipRangeMinTextBox.Text, 3);
                    deviceAddressMax = this.GetIpAddressNumberAt(this.ipRangeMaxTextBox.Text, 3);

                    int count = deviceAddressMax - deviceAddressMin + 1;
                    // The start address is the full min IP text plus the port number. The count
                    // comes from the last octets only.
                    _scanDevice.DoEthernet(new ModbusTCPProtocol(), new EthernetAddress(this.ipRangeMinTextBox.Text, this.portNumberNumericTextBox.GetInt32Value()), count);
                }
                // Set inside the invoker after the scan has been started, so the early Scanning
                // reports may use the previous value.
                _scanCountMax = deviceAddressMax - deviceAddressMin + 1;
            });

            // BeginInvoke does not wait, so DoWork goes straight on to the wait loop while the UI
            // thread starts the scan.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(invoker);
            }
            else
            {
                invoker();
            }

            // スキャン開始後から終了するまでループする。
            while (_backgroundWorker != null)
            {
                // Yields until ScanDevice_Completed sets _backgroundWorker to null. Returning then
                // finishes the worker's DoWork.
                Thread.Yield();
            }
        }

        #endregion

        /// <summary>
        /// フレックスグリッドのクリック時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントハンドラーを引数</param>
        /// <param name="e">イベントアーギュメント</param>
        private void DeviceFlexGridEx_Click(object sender, EventArgs e)
        {
            C1FlexGrid grid = sender as C1FlexGrid;
            // Acts only when the click hits a cell. grid.Row and grid.Col give the cell that was
            // clicked.
            if (this.deviceFlexGridEx.ValidateContaintsLocation(C1.Win.C1FlexGrid.HitTestTypeEnum.Cell) && grid != null)
            {
                if (grid.Col == AddButtonColumn)
                {
                    DeviceRegisterForm parentForm = this.Owner as DeviceRegisterForm;

                    if (parentForm != null)
                    {
                        // The address comes from user data and the model from the displayed text,
                        // and both go to the owner's AddScanModel. Nothing happens if the owner is
                        // not a DeviceRegisterForm.
                        var address = (IAddress)this.deviceFlexGridEx.GetUserData(grid.Row, AddressColumn);
                        object userData = this.deviceFlexGridEx.GetUserData(grid.Row, ModelColumn);
                        var serialConfigName = userData != null ? userData.ToString() : string.Empty;
                        parentForm.AddScanModel(grid.GetDataDisplay(grid.Row, ModelColumn), address, serialConfigName);
                    }
                }
                else if (grid.Col == SettingButtonColumn)
                {
                    // The stored flag gates the action, so clicking a disabled image does nothing.
                    if ((bool)grid.GetUserData(grid.Row, SettingButtonColumn))
                    {
                        var model = grid.GetDataDisplay(grid.Row, ModelColumn);
                        var address = (IAddress)this.deviceFlexGridEx.GetUserData(grid.Row, AddressColumn);
                        object userData = this.deviceFlexGridEx.GetUserData(grid.Row, ModelColumn);
                        var serialConfigName = userData != null ? userData.ToString() : string.Empty;
                        // Passes the model, comm type name, address name and serial configuration
                        // name to the "Configure" / "SetParam" operation.
                        OperationID.Execute("Configure", "SetParam", new string[] { model, address.CommType.GetName(), address.AddressName, serialConfigName });
                    }
                }
                else if (grid.Col == WebButtonColumn)
                {
                    if ((bool)grid.GetUserData(grid.Row, WebButtonColumn))
                    {
                        var addressText = grid.GetDataDisplay(grid.Row, AddressColumn);
                        // Each character of " : " is a separator, so the host is everything before
                        // the first space or colon in the displayed address, and the browser URL
                        // is built from it.
                        var separater = " : ".ToCharArray();
                        string[] splitText = addressText.Split(separater);
                        System.Diagnostics.Process.Start(string.Format("http://{0}", splitText[0]));
                    }
                }
                else if (grid.Col == FTPButtonColumn)
                {
                    if ((bool)grid.GetUserData(grid.Row, FTPButtonColumn))
                    {
                        var addressText = grid.GetDataDisplay(grid.Row, AddressColumn);
                        var separater = " : ".ToCharArray();
                        string[] splitText = addressText.Split(separater);
                        // Same host extraction as the web button, opened with an ftp URL.
                        System.Diagnostics.Process.Start(string.Format("ftp://{0}", splitText[0]));
                    }
                }
            }
        }

        /// <summary>
        /// フレックスグリッドのマウス移動時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントハンドラーを引数</param>
        /// <param name="e">イベントアーギュメント</param>
        private void DeviceFlexGridEx_MouseMove(object sender, MouseEventArgs e)
        {
            // top is the fixed row count. The cursor logic runs only when there are data rows.
            int top = this.deviceFlexGridEx.Rows.Fixed;
            if (this.deviceFlexGridEx.Rows.Count > top)
            {
                int rowTop = this.deviceFlexGridEx.Rows[top].Top;
                int rowBottom = this.deviceFlexGridEx.Rows[this.deviceFlexGridEx.Rows.Count - top].Bottom;
                var addButtonColumn = this.deviceFlexGridEx.Cols[AddButtonColumn];
                var ftpButtonColumn = this.deviceFlexGridEx.Cols[FTPButtonColumn];
                // Shows the hand cursor inside the horizontal span from the Add column's left edge
                // to the FTP column's right edge and between the row bounds. Outside it, the
                // cursor is reset only if it is currently the hand, so other cursors are left
                // alone.
                if (addButtonColumn.Left < e.X &&
                    ftpButtonColumn.Right > e.X &&
                    rowTop < e.Y && rowBottom > e.Y)
                {
                    this.deviceFlexGridEx.Cursor = Cursors.Hand;
                }
                else if (this.deviceFlexGridEx.Cursor == Cursors.Hand)
                {
                    this.deviceFlexGridEx.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// IPアドレスの範囲指定時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントハンドラーを引数</param>
        /// <param name="e">イベントアーギュメント</param>
        private void IpRangeTextBox_Validated(object sender, EventArgs e)
        {
            // After either IP box is validated, its first three octets are copied into both boxes
            // while each box keeps its own last octet. For example, editing min to a.b.c.5 while
            // max is d.e.f.20 turns max into a.b.c.20.
            IpTextBox ipText = sender as IpTextBox;
            if (ipText != null)
            {
                var disparties = ipText.Text.Split('.');
                var minAddress = this.ipRangeMinTextBox.Text.Split('.');
                var maxAddress = this.ipRangeMaxTextBox.Text.Split('.');
                this.ipRangeMinTextBox.Text = string.Format(
                    "{0}.{1}.{2}.{3}", disparties[0], disparties[1], disparties[2], minAddress[3]);
                this.ipRangeMaxTextBox.Text = string.Format(
                    "{0}.{1}.{2}.{3}", disparties[0], disparties[1], disparties[2], maxAddress[3]);
            }
        }

        /// <summary>
        /// 閉じるボタンクリック時のイベント
        /// </summary>
        /// <param name="sender">イベントハンドラー</param>
        /// <param name="e">イベント引数</param>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Closes the dialog; any devices added with the Add button were already passed to the
            // owner.
            this.Close();
        }
    }
}
