/*
 * Lets the user edit a list of device configuration records in a grid, with one row per device
 * slot; the number of slots comes from the license's device limit. Each row's DeviceConfigRecord
 * is kept as user data on the model cell, and the visible cells are only a rendering of it,
 * written by UpdateRecordView. The toolbar and context-menu actions (direct entry, wizard, scan,
 * edit, cut, copy, paste, delete) all read or replace that per-row user data. The DeviceConfig
 * passed in is not touched during editing: closing with OK validates the rows and then writes them
 * back into its DeviceRecords list by position, while Cancel leaves the list unchanged.
 */
using C1.Win.C1FlexGrid;
using NorroRio.Communication;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.License;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    public partial class DeviceRegisterForm : Form
    {
        #region 定数

        /// <summary>
        /// Grid column indices. Column 0 holds the 1-based slot number written by InitializeLayout.
        /// ModelColumn to UpdateCycleColumn is the contiguous range that cut, delete and a null
        /// record clear, so a new column inside that span is cleared along with it.
        /// </summary>
        private const int RowHeaderColumn = 0;
        private const int ModelColumn = 1;
        private const int NameColumn = 2;
        private const int PortColumn = 3;
        private const int AddressColumn = 4;
        private const int RetryCountColumn = 5;
        private const int TimeoutColumn = 6;
        private const int CommandIntervalColumn = 7;
        private const int DeviceDelayColumn = 8;
        private const int UpdateCycleColumn = 9;

        #endregion

        #region フィールド

        /// <summary>
        /// デバイス設定.
        /// </summary>
        private DeviceConfig _deviceConfig;

        /// <summary>
        /// シリアルポート設定.
        /// </summary>
        private SerialConfig _serialConfig;

        /// <summary>
        /// 一時デバイス設定リスト.
        /// </summary>
        private List<DeviceConfigRecord> _tempDeviceRecords;

        /// <summary>
        /// デバイス設定レコード切取フラグ.
        /// </summary>
        private bool _isCut;

        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="deviceConfig">デバイス設定.</param>
        /// <param name="serialConfig">シリアルポート設定.</param>
        public DeviceRegisterForm(DeviceConfig deviceConfig, SerialConfig serialConfig)
        {
            // The grid created here must exist before Initialize resizes and fills it.
            InitializeComponent();
            _deviceConfig = deviceConfig;
            _serialConfig = serialConfig;
            // Cut or copied rows are kept in this buffer across toolbar actions until the next cut
            // or copy replaces them.
            _tempDeviceRecords = new List<DeviceConfigRecord>();
            // Rows are sized first and filled from the incoming configuration afterwards.
            Initialize(_deviceConfig);
        }

        /// <summary>
        /// 初期化.
        /// </summary>
        /// <param name="deviceConfig">デバイス設定.</param>
        private void Initialize(DeviceConfig deviceConfig)
        {
            // Layout must run before UpdateView, because UpdateRecordView drops any record whose
            // row index is not below Rows.Count.
            InitializeLayout();
            UpdateView(deviceConfig);
        }

        /// <summary>
        /// レイアウト初期化.
        /// </summary>
        private void InitializeLayout()
        {
            // Sets one data row per licensed device below the fixed header rows, which replaces
            // the designer's row count. Example: DevicesLimit 10 with 1 fixed row gives 11 rows,
            // and the loop labels data rows 1 to 10 with header values 1 to 10.
            deviceRecordFlexGridEx.Rows.Count = LicenseUtil.Info.Operation.DevicesLimit + deviceRecordFlexGridEx.Rows.Fixed;
            for (int index = 0; index < LicenseUtil.Info.Operation.DevicesLimit; index++)
            {
                deviceRecordFlexGridEx.SetData(index + deviceRecordFlexGridEx.Rows.Fixed, RowHeaderColumn, index + 1);
            }
        }

        /// <summary>
        /// 表示更新.
        /// </summary>
        /// <param name="deviceConfig">デバイス設定.</param>
        private void UpdateView(DeviceConfig deviceConfig)
        {
            // BeginUpdate/EndUpdate batch the cell writes so the grid repaints once instead of
            // once per record.
            deviceRecordFlexGridEx.BeginUpdate();
            int count = 0;
            foreach (var deviceRecord in deviceConfig.DeviceRecords)
            {
                // A null entry leaves its row empty, but count still advances, so list position p
                // always maps to grid row p + Rows.Fixed and slot numbers stay aligned with
                // DeviceRecords.
                if (deviceRecord != null)
                {
                    // Records beyond the licensed row count are ignored by the bounds check inside
                    // UpdateRecordView.
                    UpdateRecordView(deviceRecord, count + deviceRecordFlexGridEx.Rows.Fixed);
                }
                count++;
            }
            deviceRecordFlexGridEx.EndUpdate();
        }

        /// <summary>
        /// デバイス設定レコード表示更新.
        /// </summary>
        /// <param name="deviceRecord">デバイス設定レコード.</param>
        /// <param name="rowIndex">行番号.</param>
        private void UpdateRecordView(DeviceConfigRecord deviceRecord, int rowIndex)
        {
            // Silently skips rows outside the grid, which is how over-long record lists and
            // out-of-range paste targets are tolerated.
            if (deviceRecordFlexGridEx.Rows.Count > rowIndex)
            {
                // The record itself is stored as user data on the model cell; every other method
                // reads records back from here, not from the cell text.
                deviceRecordFlexGridEx.SetUserData(rowIndex, ModelColumn, deviceRecord);
                if (deviceRecord != null)
                {
                    deviceRecordFlexGridEx.SetData(rowIndex, ModelColumn, deviceRecord.Model);
                    // The name, port and address cells are written only when the sub-object
                    // exists; otherwise they keep whatever text they held.
                    if (deviceRecord.Device != null)
                    {
                        deviceRecordFlexGridEx.SetData(rowIndex, NameColumn, deviceRecord.Device.DisplayName);
                    }
                    if (deviceRecord.PortConfig != null)
                    {
                        deviceRecordFlexGridEx.SetData(rowIndex, PortColumn, deviceRecord.PortConfig.Name);
                    }
                    if (deviceRecord.Address != null)
                    {
                        deviceRecordFlexGridEx.SetData(rowIndex, AddressColumn, deviceRecord.Address.AddressName);
                    }
                    deviceRecordFlexGridEx.SetData(rowIndex, RetryCountColumn, deviceRecord.RetryCount);
                    deviceRecordFlexGridEx.SetData(rowIndex, TimeoutColumn, deviceRecord.Timeout);
                    deviceRecordFlexGridEx.SetData(rowIndex, CommandIntervalColumn, deviceRecord.CommandInterval);
                    deviceRecordFlexGridEx.SetData(rowIndex, DeviceDelayColumn, deviceRecord.DeviceDelay);
                    deviceRecordFlexGridEx.SetData(rowIndex, UpdateCycleColumn, deviceRecord.UpdateCycle);
                }
                else
                {
                    // A null record empties the whole ModelColumn..UpdateCycleColumn span of the
                    // row, after its user data has already been set to null above.
                    deviceRecordFlexGridEx.Clear(C1.Win.C1FlexGrid.ClearFlags.Content, rowIndex, ModelColumn, rowIndex, UpdateCycleColumn);
                }
            }
        }

        /// <summary>
        /// データ検証.
        /// </summary>
        private void ValidateData()
        {
            // count is the 1-based slot number shown in the row header, used in the error text; it
            // starts at 1 because the loop starts at the first non-fixed row.
            int count = 1;
            for (int rowIndex = deviceRecordFlexGridEx.Rows.Fixed; rowIndex < deviceRecordFlexGridEx.Rows.Count; rowIndex++)
            {
                var userData = deviceRecordFlexGridEx.GetUserData(rowIndex, ModelColumn);
                if (userData != null && userData is DeviceConfigRecord)
                {
                    var deviceRecord = userData as DeviceConfigRecord;
                    // A record is rejected when it has no port configuration or its name cell
                    // shows only whitespace; the name is checked from displayed text, so it
                    // depends on what UpdateRecordView last wrote.
                    if (deviceRecord.PortConfig == null || string.IsNullOrWhiteSpace(deviceRecordFlexGridEx.GetDataDisplay(rowIndex, NameColumn)))
                    {
                        // The first invalid row stops validation, and
                        // DeviceRegisterForm_FormClosing turns this exception into an error
                        // message and keeps the form open.
                        throw new InvalidOperationException(string.Format(Properties.Resources.DeviceRegisterForm_DeviceConfigurationInformationIsMissingFormat, count, deviceRecord.Model, Environment.NewLine));
                    }
                }
                count++;
            }
        }

        #endregion

        #region 追加処理

        /// <summary>
        /// 直接入力追加処理.
        /// </summary>
        private void AddDirectEntryModel()
        {
            // Works on the current grid row; whether its model cell is empty decides between
            // creating a new record and changing the model of an existing one.
            int index = deviceRecordFlexGridEx.Row;
            string oldModel = deviceRecordFlexGridEx.GetDataDisplay(index, ModelColumn);
            using (var dialog = new DirectEntryDialog(oldModel))
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    if (string.IsNullOrEmpty(oldModel))
                    {
                        AddModelCode(dialog.GetModelCode(), index);
                    }
                    else
                    {
                        EditModelCode(dialog.GetModelCode(), index);
                    }
                }
            }
        }

        /// <summary>
        /// 自動検出追加処理.
        /// </summary>
        /// <param name="modelCode">機器型番.</param>
        /// <param name="address">アドレス.</param>
        /// <param name="portName">シリアルポート名.</param>
        public void AddScanModel(string modelCode, IAddress address, string portName)
        {
            // Scans rows top to bottom for the first one whose model cell is empty and fills only
            // that one; if every row is occupied, the scan result is dropped without notice.
            for (int rowIndex = deviceRecordFlexGridEx.Rows.Fixed; rowIndex < deviceRecordFlexGridEx.Rows.Count; rowIndex++)
            {
                string oldModel = deviceRecordFlexGridEx.GetDataDisplay(rowIndex, ModelColumn);
                if (string.IsNullOrEmpty(oldModel))
                {
                    // AddModelCode builds the record with the device defaults first; the port and
                    // address found by the scan are then set on the instance stored in the grid.
                    AddModelCode(modelCode, rowIndex);
                    var userData = deviceRecordFlexGridEx.GetUserData(rowIndex, ModelColumn);
                    var deviceRecord = userData as DeviceConfigRecord;
                    if (deviceRecord == null)
                    {
                        break;
                    }
                    // The port configuration follows the address's communication type; only the
                    // serial case uses portName. Any other type throws before the address is
                    // assigned.
                    switch (address.CommType)
                    {
                        case CommunicateType.Serial:
                            deviceRecord.PortConfig = new SerialPortConfig(portName);
                            break;
                        case CommunicateType.Usb:
                            deviceRecord.PortConfig = new UsbPortConfig();
                            break;
                        case CommunicateType.Lan:
                            deviceRecord.PortConfig = new EthernetPortConfig();
                            break;
                        default:
                            throw new Exception();
                    }
                    deviceRecord.Address = address;
                    // Re-renders the row so the port and address cells reflect the values just
                    // set.
                    UpdateRecordView(deviceRecord, rowIndex);
                    // Stops after filling one row so a single scan result occupies one slot.
                    break;
                }
            }
        }

        /// <summary>
        /// ウィザード追加処理.
        /// </summary>
        private void AddWizardEntryModel()
        {
            int index = deviceRecordFlexGridEx.Row;
            // Fixed header rows are ignored, so clicking with the cursor on a header does nothing.
            if (index >= deviceRecordFlexGridEx.Rows.Fixed)
            {
                string oldModel = deviceRecordFlexGridEx.GetDataDisplay(index, ModelColumn);
                // Despite its name, factory is the IDevice that GetDevice resolves for the row's
                // current model, or null when no factory recognises it.
                var factory = GetDevice(oldModel);
                // Proceeds for an empty row (new device) or a model that a factory recognises; a
                // non-empty, unrecognised model gets an error instead.
                if (factory != null || string.IsNullOrEmpty(oldModel))
                {
                    // With no device found (empty row), the selection dialog opens with an
                    // input-type default and no preselected name.
                    DeviceType type = factory != null ? factory.DeviceType : DeviceType.Input;
                    string name = factory != null ? factory.DeviceName : string.Empty;
                    try
                    {
                        // isAdd is true exactly when the row is empty, which makes StartWizard
                        // offer device selection rather than reuse the existing model.
                        StartWizard(name, type, oldModel, index, string.IsNullOrEmpty(oldModel));
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the wizard chain is shown as a message, so a failing
                        // dialog does not close this form.
                        MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(this, Properties.Resources.DeviceRegisterForm_NotFindModelCode, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region 編集処理

        /// <summary>
        /// 編集処理.
        /// </summary>
        private void EditDeviceConfigRecord()
        {
            int rowIndex = deviceRecordFlexGridEx.Row;
            if (rowIndex >= deviceRecordFlexGridEx.Rows.Fixed)
            {
                string modelCode = deviceRecordFlexGridEx.GetDataDisplay(rowIndex, ModelColumn);
                var userData = deviceRecordFlexGridEx.GetUserData(rowIndex, ModelColumn);
                // Editing needs both a model text and a stored record; empty rows are skipped
                // without a message.
                if (!string.IsNullOrEmpty(modelCode) && userData != null && userData is DeviceConfigRecord)
                {
                    // デバイスオブジェクトが取得できなければ、デバイスプラグインフォルダのファイルが見つからないか壊れている.
                    if (((DeviceConfigRecord)userData).Device != null)
                    {
                        using (var dialog = new DeviceRecordEditDialog((DeviceConfigRecord)userData, _serialConfig))
                        {
                            DialogResult result = dialog.ShowDialog();
                            if (result == DialogResult.OK)
                            {
                                // The row is re-rendered with the record built by the dialog,
                                // which replaces the row's user data.
                                DeviceConfigRecord deviceRecord = dialog.CreateConfig();
                                UpdateRecordView(deviceRecord, rowIndex);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, Properties.Resources.DeviceRegisterForm_NotFindModelCode, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// ウィザード起動処理.
        /// </summary>
        /// <param name="deviceName">デバイス名.</param>
        /// <param name="type">デバイスタイプ.</param>
        /// <param name="modelCode">機器型番.</param>
        /// <param name="rowIndex">行番号.</param>
        /// <param name="isAdd">自動追加.</param>
        private void StartWizard(string deviceName, DeviceType type, string modelCode, int rowIndex, bool isAdd)
        {
            // Editing an existing row skips device selection and goes straight to the wizard with
            // the current model code.
            if (isAdd)
            {
                // ファクトリが一つ、ウィザードも一つなら、ウィザードのインスタンスを起動する.
                if (DeviceManager.Factories.Count == 1 && DeviceManager.Factories[0].GetConfigureDevices().Count == 1)
                {
                    // GetConfigureDevices yields name/type pairs; in the single-entry case its
                    // only pair supplies the wizard's device name and type directly.
                    var obj = DeviceManager.Factories[0].GetConfigureDevices();
                    // An empty model code makes ManageWizard add a new record rather than edit
                    // one.
                    ManageWizard(obj.ElementAt(0).Key, obj.ElementAt(0).Value, true, string.Empty, rowIndex);
                }
                else
                {
                    using (var dialog = new DeviceSelecteDialog(deviceName, type))
                    {
                        DialogResult result = dialog.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            ManageWizard(dialog.GetSelectDeviceName(), dialog.GetSelectDeviceType(), true, string.Empty, rowIndex);
                        }
                    }
                }
            }
            else
            {
                ManageWizard(deviceName, type, true, modelCode, rowIndex);
            }
        }

        /// <summary>
        /// ウィザード管理.
        /// </summary>
        /// <param name="deviceName">デバイス名.</param>
        /// <param name="type">デバイスタイプ.</param>
        /// <param name="isNext">次へボタンの活性を反映.</param>
        /// <param name="modelCode">機器型番.</param>
        /// <param name="rowIndex">行番号.</param>
        private void ManageWizard(string deviceName, DeviceType type, bool isNext, string modelCode, int rowIndex)
        {
            // The wizard dialog is created once and shown repeatedly, so choices made in it
            // survive a retry from the finish dialog.
            using (var wizardDialog = new DeviceWizardManagerDialog(deviceName, modelCode))
            {
                wizardDialog.IsNext = isNext;
                while (true)
                {
                    // Anything other than OK from the wizard ends the loop with no change to the
                    // row.
                    DialogResult result = wizardDialog.ShowDialog();
                    if (result != DialogResult.OK)
                    {
                        break;
                    }
                    using (var finishDialog = new WizardFinishDialog(wizardDialog.GetModelCode(), type, deviceName))
                    {
                        DialogResult finishResult = finishDialog.ShowDialog();
                        if (finishResult == DialogResult.OK)
                        {
                            // An empty modelCode means the row had no device, so the wizard result
                            // is added as a new record; otherwise only the existing row's model is
                            // replaced.
                            if (string.IsNullOrEmpty(modelCode))
                            {
                                AddModelCode(wizardDialog.GetModelCode(), rowIndex);
                            }
                            else
                            {
                                EditModelCode(wizardDialog.GetModelCode(), rowIndex);
                            }
                        }
                        else if (finishResult == DialogResult.Retry)
                        {
                            //もう一度ループに戻る時は、以前の続きから開始できるようにする.
                            wizardDialog.IsNext = false;
                            continue;
                        }
                        // Both OK (after saving) and cancel in the finish dialog end the loop;
                        // only Retry goes back to the wizard.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 機器モデル追加処理.
        /// </summary>
        /// <param name="modelCode">機器型番.</param>
        /// <param name="rowIndex">行番号.</param>
        private void AddModelCode(string modelCode, int rowIndex)
        {
            // Without a matching device, the record holds only the model code: no defaults, no
            // port and no display name, so ValidateData will later reject the row.
            var deviceRecord = new DeviceConfigRecord(modelCode);
            var device = GetDevice(modelCode);
            if (device != null)
            {
                deviceRecord.RetryCount = device.DefaultRetryCount;
                deviceRecord.Timeout = device.DefaultTimeout;
                deviceRecord.CommandInterval = device.DefaultCommandInterval;
                deviceRecord.DeviceDelay = device.DefaultDeviceDelay;
                deviceRecord.UpdateCycle = device.DefaultUpdateCycle;
                // The edit dialog is never shown here; it is used only to build a complete record
                // from the defaults and the serial configuration.
                using (var dialog = new DeviceRecordEditDialog(deviceRecord, _serialConfig))
                {
                    deviceRecord = dialog.CreateConfig();
                    // The display name is the grid row index padded to three digits plus the model
                    // code's first four characters, for example row 2 with model "ABCD123" gives
                    // "002_ABCD". A model code shorter than four characters makes Substring throw.
                    deviceRecord.Device.DisplayName = string.Format("{0}_{1}", rowIndex.ToString("D3"), modelCode.Substring(0, 4));
                }
            }
            UpdateRecordView(deviceRecord, rowIndex);
        }

        /// <summary>
        /// 機器モデルの更新処理.
        /// </summary>
        /// <param name="modelCode">機器型番.</param>
        /// <param name="rowIndex">行番号.</param>
        private void EditModelCode(string modelCode, int rowIndex)
        {
            var userData = deviceRecordFlexGridEx.GetUserData(rowIndex, ModelColumn);
            // If the row has no stored record, this falls back to adding a fresh one.
            if (userData != null && userData is DeviceConfigRecord)
            {
                var userDeviceRecord = userData as DeviceConfigRecord;
                // A new record is built from the old one's values so that the grid no longer holds
                // the instance that may also sit in the DeviceConfig list; FormClosed then treats
                // the slot as replaced rather than updated.
                var deviceRecord = new DeviceConfigRecord(userDeviceRecord.Model, userDeviceRecord.Device != null ? userDeviceRecord.Device.DisplayName : string.Empty, userDeviceRecord.PortConfig
                    , userDeviceRecord.Address, userDeviceRecord.CommandInterval, userDeviceRecord.DeviceDelay, userDeviceRecord.Timeout, userDeviceRecord.RetryCount
                    , userDeviceRecord.UpdateCycle);
                deviceRecord.Model = modelCode;             // 機器型番のみ更新.
                if (deviceRecord.Device != null && userDeviceRecord.Device != null)
                {
                    // The old display name is copied explicitly, so a user-edited name survives
                    // the model change instead of being regenerated.
                    deviceRecord.Device.DisplayName = userDeviceRecord.Device.DisplayName;
                }
                UpdateRecordView(deviceRecord, rowIndex);
            }
            else
            {
                // Reached when the model cell had text but no stored record, so the row gets a
                // full default record.
                AddModelCode(modelCode, rowIndex);
            }
        }

        #endregion

        #region 切取・貼付処理

        /// <summary>
        /// 一時保管処理.
        /// </summary>
        /// <param name="isCut">切取モードを指定.</param>
        private void TemporaryDeviceRecord(bool isCut)
        {
            // The mode is remembered until the next paste, because paste treats cut and copied
            // buffers differently.
            _isCut = isCut;
            // Row and RowSel can be in either order depending on drag direction, so the smaller
            // one is taken as the top of the range.
            int topIndex = deviceRecordFlexGridEx.Row < deviceRecordFlexGridEx.RowSel ? deviceRecordFlexGridEx.Row : deviceRecordFlexGridEx.RowSel;
            int bottimIndex = deviceRecordFlexGridEx.Row > deviceRecordFlexGridEx.RowSel ? deviceRecordFlexGridEx.Row : deviceRecordFlexGridEx.RowSel;
            // With one fixed row this counts the selected rows inclusively, for example Row 5 and
            // RowSel 3 give top 3, bottom 5 and rowCount 3 (rows 3, 4 and 5).
            int rowCount = bottimIndex - topIndex + deviceRecordFlexGridEx.Rows.Fixed;
            _tempDeviceRecords.Clear();
            for (int index = 0; index < rowCount; index++)
            {
                int rowIndex = topIndex + index;
                var userData = deviceRecordFlexGridEx.GetUserData(rowIndex, ModelColumn);
                if (userData != null && userData is DeviceConfigRecord)
                {
                    _tempDeviceRecords.Add((DeviceConfigRecord)userData);
                }
                else
                {
                    // Empty rows are buffered as null so that paste reproduces gaps and clears the
                    // matching target rows.
                    _tempDeviceRecords.Add(null);
                }
                if (isCut)
                {
                    // A cut removes the record from the grid, but the buffered instance stays
                    // alive, so pasting it moves the same object.
                    deviceRecordFlexGridEx.SetUserData(rowIndex, ModelColumn, null);
                }
            }
            if (isCut)
            {
                deviceRecordFlexGridEx.Clear(C1.Win.C1FlexGrid.ClearFlags.Content, topIndex, ModelColumn, bottimIndex, UpdateCycleColumn);
            }
        }

        /// <summary>
        /// 貼り付け処理.
        /// </summary>
        private void PasteDeviceRecord()
        {
            int index = deviceRecordFlexGridEx.Row;
            // The buffer must fit between the cursor row and the end of the grid, for example 3
            // buffered rows at Row 8 in an 11-row grid gives 11 <= 11, which pastes into rows 8, 9
            // and 10; otherwise nothing is pasted and an error is shown.
            if ((_tempDeviceRecords.Count + index) <= deviceRecordFlexGridEx.Rows.Count)
            {
                for (int i = 0; i < _tempDeviceRecords.Count; i++)
                {
                    var deviceConfigRecord = _tempDeviceRecords[i];
                    // Only the first paste after a cut places the original instances; _isCut is
                    // reset below, so later pastes of the same buffer create copies instead.
                    if (!_isCut && deviceConfigRecord != null)
                    {
                        //コピー時は、一時保管している同じインスタンスを参照しないように新規作成する.
                        var deviceRecord = new DeviceConfigRecord(deviceConfigRecord.Model, deviceConfigRecord.Device != null ? deviceConfigRecord.Device.DisplayName : string.Empty, deviceConfigRecord.PortConfig
                            , deviceConfigRecord.Address, deviceConfigRecord.CommandInterval, deviceConfigRecord.DeviceDelay, deviceConfigRecord.Timeout, deviceConfigRecord.RetryCount
                            , deviceConfigRecord.UpdateCycle);
                        UpdateRecordView(deviceRecord, index + i);
                    }
                    else
                    {
                        // Null buffer entries reach UpdateRecordView as null and clear the target
                        // row.
                        UpdateRecordView(deviceConfigRecord, index + i);
                    }
                }
                _isCut = false;
            }
            else
            {
                MessageBox.Show(this, Properties.Resources.DeviceRegisterForm_PasteAreaIsMissing, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 削除処理

        /// <summary>
        /// 削除処理.
        /// </summary>
        private void DeleteDeviceConfigRecord()
        {
            // Nothing is deleted unless the user confirms; the prompt includes the form's title
            // text.
            DialogResult result = MessageBox.Show(this, string.Format(Properties.Resources.Shared_DeleteConfirmationMessageFormat, Text), AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result == DialogResult.Yes)
            {
                int topIndex = deviceRecordFlexGridEx.Row < deviceRecordFlexGridEx.RowSel ? deviceRecordFlexGridEx.Row : deviceRecordFlexGridEx.RowSel;
                int bottomIndex = deviceRecordFlexGridEx.Row > deviceRecordFlexGridEx.RowSel ? deviceRecordFlexGridEx.Row : deviceRecordFlexGridEx.RowSel;
                // The selected range is inclusive here, for example Row 4 and RowSel 6 give rows
                // 4, 5 and 6.
                int rowCount = bottomIndex - topIndex + 1;
                for (int i = 0; i < rowCount; i++)
                {
                    var rowIndex = topIndex + i;
                    // Only user data and cell contents are cleared; the records themselves leave
                    // the configuration when FormClosed writes a null into their slots.
                    deviceRecordFlexGridEx.SetUserData(rowIndex, ModelColumn, null);
                }
                deviceRecordFlexGridEx.Clear(ClearFlags.Content, topIndex, ModelColumn, bottomIndex, UpdateCycleColumn);
                MessageBox.Show(this, Properties.Resources.Shared_DeleteCompletedMessage, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region 機器取得

        /// <summary>
        /// 機器取得.
        /// </summary>
        /// <param name="modelCode">機器型番.</param>
        /// <returns>機器.</returns>
        public IDevice GetDevice(string modelCode)
        {
            IDevice obj = null;
            // Factories are asked in list order and the first non-null device wins, so with
            // overlapping model codes the earlier factory decides.
            foreach (IDeviceFactory factory in DeviceManager.Factories)
            {
                obj = factory.Create(modelCode);
                if (obj != null)
                {
                    break;
                }
            }
            // Returns null when no factory recognises the model code, including an empty or
            // unknown one.
            return obj;
        }

        #endregion

        #region イベント

        /// <summary>
        /// 直接入力ボタンクリック.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">イベント引数.</param>
        private void directEntryToolButton_Click(object sender, EventArgs e)
        {
            AddDirectEntryModel();
        }

        /// <summary>
        /// 機器追加ボタンクリック.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">イベント引数.</param>
        private void modelAddToolButton_Click(object sender, EventArgs e)
        {
            AddWizardEntryModel();
        }

        /// <summary>
        /// デバイス検索ツールバークリック.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">イベント引数.</param>
        private void deviceScanToolButton_Click(object sender, EventArgs e)
        {
            // A new scan dialog is created on every click; it is shown modelessly with this form
            // as owner, so both stay usable together.
            DeviceScanDialog dialog = new DeviceScanDialog(_serialConfig);
            dialog.FormClosed += (senderObject, eventArgs) =>
            {
                // The scan button comes back only after the scan dialog closes, which allows one
                // scan dialog at a time.
                deviceScanToolButton.Enabled = true;
            };
            // このフォームが閉じられたら、デバイスフォームを閉じてしまいます.
            FormClosed += (senderObject, eventArgs) =>
            {
                // Each click adds another handler to this form's FormClosed event, each of which
                // closes the dialog from that click.
                dialog.Close();
            };
            deviceScanToolButton.Enabled = false;
            dialog.Show(this);
        }

        /// <summary>
        /// 削除ボタンのクリック.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">イベント引数.</param>
        private void DeleteToolButton_Click(object sender, EventArgs e)
        {
            DeleteDeviceConfigRecord();
        }

        /// <summary>
        /// 設定編集ボタンのクリック.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">イベント引数.</param>
        private void configEditToolButton_Click(object sender, EventArgs e)
        {
            EditDeviceConfigRecord();
        }

        /// <summary>
        /// 切取ボタンのクリック.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">イベント引数.</param>
        private void cutToolButton_Click(object sender, EventArgs e)
        {
            TemporaryDeviceRecord(true);
        }

        /// <summary>
        /// コピーボタンのクリック.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">イベント引数.</param>
        private void copyToolButton_Click(object sender, EventArgs e)
        {
            TemporaryDeviceRecord(false);
        }

        /// <summary>
        /// 貼り付けボタンのクリック.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">イベント引数.</param>
        private void pasteToolButton_Click(object sender, EventArgs e)
        {
            PasteDeviceRecord();
        }

        /// <summary>
        /// デバイス設定グリッドのダブルクリック処理.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">イベント引数.</param>
        private void deviceRecordFlexGridEx_DoubleClick(object sender, EventArgs e)
        {
            // Restricts the double-click edit to cells, so headers and empty grid space do
            // nothing.
            if (deviceRecordFlexGridEx.ValidateContaintsLocation(HitTestTypeEnum.Cell))
            {
                EditDeviceConfigRecord();
            }
        }

        /// <summary>
        /// デバイスフォームのフォームクローズ時の処理.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">フォームのクローズイベント.</param>
        private void DeviceRegisterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by means other than the two buttons arrives with no result and is treated as
            // cancel, so nothing is written back.
            if (this.DialogResult == System.Windows.Forms.DialogResult.None)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    ValidateData();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Cancelling the close and resetting DialogResult to None keeps the form open
                    // on the failed row instead of closing it as OK.
                    e.Cancel = true;
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                }
            }
        }

        /// <summary>
        /// デバイスフォームのフォーム終了時の処理.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">フォームのクローズイベント.</param>
        private void DeviceRegisterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only an OK close writes the grid back; the grid's stored records become the new
            // contents of DeviceRecords, slot by slot.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                for (int rowIndex = deviceRecordFlexGridEx.Rows.Fixed; rowIndex < deviceRecordFlexGridEx.Rows.Count; rowIndex++)
                {
                    int index = rowIndex - deviceRecordFlexGridEx.Rows.Fixed;
                    var userData = deviceRecordFlexGridEx.GetUserData(rowIndex, ModelColumn);
                    DeviceConfigRecord deviceConfigRecord = userData != null && userData is DeviceConfigRecord ? (DeviceConfigRecord)userData : null;
                    // A list shorter than the grid is padded with empty records so that every row
                    // index has a slot to update or replace.
                    if (_deviceConfig.DeviceRecords.Count <= index)
                    {
                        _deviceConfig.DeviceRecords.Add(new DeviceConfigRecord());
                    }
                    var deviceRecord = _deviceConfig.DeviceRecords.ElementAt(index);

                    // When the row still holds the exact instance from the list, that instance is
                    // kept in place and its fields are assigned from the grid record, which is the
                    // same object.
                    if (deviceRecord != null
                        && deviceConfigRecord != null
                        && deviceRecord.Device != null
                        && object.ReferenceEquals(deviceRecord, deviceConfigRecord))
                    {
                        // 機器モデルが変更された場合、参照が同じなので、機器モデルを置換えます.
                        // こうすることにより、他の値が更新されていても、機器モデルは置換えられることを防ぎます.
                        // それでも、一応不具合が発生しないように、チェックしてから置き換えます.
                        if (deviceRecord.Model.CompareTo(deviceConfigRecord.Model) != 0)
                        {
                            deviceRecord.Model = deviceConfigRecord.Model;
                        }
                        deviceRecord.Device.DisplayName = deviceConfigRecord.Device.DisplayName;
                        deviceRecord.PortConfig = deviceConfigRecord.PortConfig;
                        deviceRecord.RetryCount = deviceConfigRecord.RetryCount;
                        deviceRecord.Timeout = deviceConfigRecord.Timeout;
                        deviceRecord.UpdateCycle = deviceConfigRecord.UpdateCycle;
                        deviceRecord.DeviceDelay = deviceConfigRecord.DeviceDelay;
                        deviceRecord.CommandInterval = deviceConfigRecord.CommandInterval;
                        deviceRecord.Address = deviceConfigRecord.Address;
                    }
                    else
                    {
                        // Otherwise the slot is replaced by the grid's record, which may be null
                        // for an empty row, so the list keeps one entry per row.
                        _deviceConfig.DeviceRecords.RemoveAt(index);
                        _deviceConfig.DeviceRecords.Insert(index, deviceConfigRecord);
                    }
                }
                // 超えている分は削除する.
                while (_deviceConfig.DeviceRecords.Count > LicenseUtil.Info.Operation.DevicesLimit)
                {
                    // Trims entries beyond the license limit, for example 12 entries with a limit
                    // of 10 lose the last 2.
                    _deviceConfig.DeviceRecords.RemoveAt(_deviceConfig.DeviceRecords.Count - 1);
                }
            }
        }

        /// <summary>
        /// OKボタンのクリック.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">イベント引数.</param>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // DialogResult OK is already set by the button, so Close runs the validation and
            // write-back in the closing handlers.
            Close();
        }

        /// <summary>
        /// Cancelボタンのクリック.
        /// </summary>
        /// <param name="sender">送信元オブジェクト.</param>
        /// <param name="e">イベント引数.</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // The button's Cancel result skips validation and write-back, leaving the
            // configuration list unchanged.
            Close();
        }
        #endregion
    }
}
