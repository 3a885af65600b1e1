/*
 * Edits one measurement-data group: its name, trend sample count and interval, alarm sound file,
 * and which entries belong to it through a checkbox grid. The constructor caps the two numeric
 * inputs with license limits and defers filling the controls to the Load event. There,
 * InitializeLayout merges the grid header cells and InitializeDisplay copies the passed record
 * into the controls, clamping numbers into range and adding one grid row per available entry. When
 * the dialog closes with OK, FormClosing runs ValidateData and keeps the dialog open if it throws.
 * The caller can then call CreateGroupConfigRecord, which builds a new record from the controls
 * and the checked rows. The data classes below resolve a record's parameter by name from the
 * device's supported list and filter its four alarms down to device alarms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC.License;
using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// 測定データグループ編集ダイアログ
    /// </summary>
    public partial class EntryGroupEditDialog : Form
    {
        #region Private Constant Fields

        /// <summary>
        /// 見出し行
        /// </summary>
        private const int HeaderRow = 0;

        /// <summary>
        /// 見出し列
        /// </summary>
        private const int HeaderColumn = 0;

        /// <summary>
        /// チェック列
        /// </summary>
        private const int CheckBoxColumn = 1;

        /// <summary>
        /// 機器列
        /// </summary>
        private const int DeviceColumn = 2;

        /// <summary>
        /// 測定データ列
        /// </summary>
        private const int TargetDataColumn = 3;

        /// <summary>
        /// 測定データ名列
        /// </summary>
        private const int DataNameColumn = 4;

        #endregion


        #region Private Fields

        /// <summary>
        /// グループ番号
        /// </summary>
        int _groupIndex;

        /// <summary>
        /// 測定データツリー作成用データ
        /// </summary>
        EntryDataConfig _entryDataConfig;

        #endregion


        #region Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="configRecord"></param>
        /// <param name="entryDataConfig"></param>
        public EntryGroupEditDialog(EntryGroupConfigRecord configRecord, EntryDataConfig entryDataConfig)
        {
            // Must run before the next lines because it creates the NumericUpDown controls; the
            // designer's maxima of 5400 and 10 are then replaced by the license values.
            InitializeComponent();

            // Only the group index is kept from the record; CreateGroupConfigRecord passes it to
            // the new record so the rebuilt group keeps the same index.
            _groupIndex = configRecord.GroupIndex;
            _entryDataConfig = entryDataConfig;

            // If the license limit is below the designer's value, the later clamping in
            // InitializeDisplay uses this new Maximum, so a saved count above the license cap is
            // shown reduced.
            this.sampleCountNumericUpDown.Maximum = LicenseUtil.Info.Recorder.GetRegisterTrendSamples();
            this.intervalNumericUpDown.Maximum = LicenseUtil.Info.Recorder.TrendIntervalLimit;

            // Filling the controls happens when the form loads, not here; the lambda captures both
            // arguments, so nothing but the group index needs to be stored in fields for it.
            this.Load += (sender, e) => this.Initialize(configRecord, entryDataConfig);
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// 参照ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void referenceButton_Click(object sender, EventArgs e)
        {
            // The using block disposes the file dialog once a path has been taken from it.
            using (var dialog = new OpenFileDialog())
            {
                // Pre-selects the current path so the file dialog opens on the file already
                // chosen.
                if (!string.IsNullOrEmpty(alarmSoundPathTextBox.Text)) // 注意情報ファイル指定あり
                {
                    dialog.FileName = alarmSoundPathTextBox.Text;
                }
                // Only .wav files are offered in the file list.
                dialog.Filter = "(*.wav)|*.wav";
                var dialogResult = dialog.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    // Only an OK result replaces the path; cancelling the file dialog leaves the
                    // previous path untouched.
                    alarmSoundPathTextBox.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// 注意情報ファイルテキストボックス キー押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AlarmSoundPathTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The text box is read-only, so besides choosing a new file with the reference button,
            // the Delete key is the only way to clear the alarm sound path.
            if (e.KeyCode == Keys.Delete) // デリートキー
            {
                alarmSoundPathTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// フォーム閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EntryGroupEditDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is validated; any other DialogResult closes the dialog without
            // checks.
            if (this.DialogResult == DialogResult.OK) // OKボタン押下時
            {
                // データチェック
                try
                {
                    this.ValidateData();
                }
                catch (Exception ex)
                {
                    // The exception's message is shown as the error text, so each message built in
                    // ValidateData reaches the user unchanged.
                    MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Cancelling the close keeps the dialog open with the user's input intact so
                    // it can be corrected and OK pressed again.
                    e.Cancel = true;
                    return;
                }
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// コントローラを初期化します。
        /// </summary>
        /// <param name="configRecord">グループ設定レコード</param>
        /// <param name="entryDataConfig">時系列での測定データツリー作成用データ</param>
        private void Initialize(EntryGroupConfigRecord configRecord, EntryDataConfig entryDataConfig)
        {
            // レイアウトを初期化します。
            this.InitializeLayout();

            // 指定された設定値を画面に表示します。
            this.InitializeDisplay(configRecord, entryDataConfig);
        }

        /// <summary>
        /// レイアウトを初期化します。
        /// </summary>
        private void InitializeLayout()
        {
            // グループ名テキストボックスに 最大30文字 を設定
            this.nameTextBox.MaxLength = 30;

            // 測定データテーブルの結合を設定
            this.entryDataFlexGridEx.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            // Joins the header cells of the check and device columns into one header spanning
            // both; the Custom merging mode set above is what makes MergedRanges take effect.
            this.entryDataFlexGridEx.MergedRanges.Add(this.entryDataFlexGridEx.GetCellRange(HeaderRow, CheckBoxColumn, HeaderRow, DeviceColumn));
        }

        /// <summary>
        /// 指定された設定値を画面に表示します。
        /// </summary>
        /// <param name="configRecord">グループ設定レコード</param>
        /// <param name="entryDataConfig">時系列での測定データツリー作成用データ</param>
        private void InitializeDisplay(EntryGroupConfigRecord configRecord, EntryDataConfig entryDataConfig)
        {
            // グループ名を表示
            this.nameTextBox.Text = configRecord.GroupName;

            // トレンド取得回数を表示
            if (configRecord.TorendConfig.SampleCount > this.sampleCountNumericUpDown.Maximum)
            {
                // Assigning an out-of-range Value to a NumericUpDown throws, so the saved count is
                // clamped first; for example a saved 6000 with a license maximum of 3000 shows
                // 3000.
                this.sampleCountNumericUpDown.Value = this.sampleCountNumericUpDown.Maximum;
            }
            else if (configRecord.TorendConfig.SampleCount < this.sampleCountNumericUpDown.Minimum)
            {
                // A saved count of 0 or less shows as the Minimum of 1.
                this.sampleCountNumericUpDown.Value = this.sampleCountNumericUpDown.Minimum;
            }
            else
            {
                this.sampleCountNumericUpDown.Value = configRecord.TorendConfig.SampleCount;
            }

            // トレンド取得間隔を表示
            if (configRecord.TorendConfig.Interval > this.intervalNumericUpDown.Maximum)
            {
                // Same clamping for the interval: with a maximum of 10, a saved 15 shows 10 and a
                // saved 0 shows 1.
                this.intervalNumericUpDown.Value = this.intervalNumericUpDown.Maximum;
            }
            else if (configRecord.TorendConfig.Interval < this.intervalNumericUpDown.Minimum)
            {
                this.intervalNumericUpDown.Value = this.intervalNumericUpDown.Minimum;
            }
            else
            {
                this.intervalNumericUpDown.Value = configRecord.TorendConfig.Interval;
            }

            // 注意情報ファイル読み込み
            this.alarmSoundPathTextBox.Text = configRecord.AlarmSoundFile;

            // 測定データ
            foreach (var entryData in entryDataConfig.EntryDatas.OrderBy(item => item.DataNumber))
            {
                // 行追加
                this.entryDataFlexGridEx.Rows.Count++;
                // The designer leaves one row, the header, so the first entry added lands at row 1
                // and each later entry on the next row.
                var r = this.entryDataFlexGridEx.Rows.Count - 1;

                // 測定データ項目表示
                this.entryDataFlexGridEx.SetData(r, HeaderColumn, entryData.DataNumber);
                // A row starts checked when the group already holds an entry with the same
                // DataNumber; matching is by number rather than by object, and null slots in the
                // group are skipped.
                bool chkValue = configRecord.EntryDatas.Where(item => item != null).Any(item => item.DataNumber == entryData.DataNumber);
                this.entryDataFlexGridEx.SetData(r, CheckBoxColumn, chkValue);   // 選択
                this.entryDataFlexGridEx.SetData(r, DeviceColumn, entryData.DeviceRecordConfig.DeviceName);      // 機器
                this.entryDataFlexGridEx.SetData(r, TargetDataColumn, entryData.RecordData.Name); // 測定データ
                this.entryDataFlexGridEx.SetData(r, DataNameColumn, entryData.DataName);  // データ名

                // The entry object is attached to the check cell; CreateGroupConfigRecord reads it
                // back from the same cell for each checked row, which keeps every row paired with
                // its entry.
                this.entryDataFlexGridEx.SetUserData(r, CheckBoxColumn, entryData);
            }

            // Widens the measurement-data column to fit the longest name just filled in.
            this.entryDataFlexGridEx.AutoSizeCol(TargetDataColumn, TargetDataColumn);
        }

        /// <summary>
        /// グループ設定レコードを作成します。
        /// </summary>
        /// <returns>グループ設定レコード</returns>
        public EntryGroupConfigRecord CreateGroupConfigRecord()
        {
            // グループ名読み込み
            var record = new EntryGroupConfigRecord(this._groupIndex, this.nameTextBox.Text);
            // Called before the trend settings are assigned and entries are added, so those steps
            // act on the record after this call.
            record.InitializeChildConfig();

            // トレンド設定読み込み
            var sampleCount = (int)this.sampleCountNumericUpDown.Value;
            // The designer sets no decimal places, so both values are whole numbers and the casts
            // to int lose nothing.
            var intervel = (int)this.intervalNumericUpDown.Value;
            record.TorendConfig = new TrendConfigRecord(sampleCount, intervel);

            // 注意情報ファイル読み込み
            record.AlarmSoundFile = this.alarmSoundPathTextBox.Text;

            // 測定データ設定
            for (var i = this.entryDataFlexGridEx.Rows.Fixed; i < this.entryDataFlexGridEx.Rows.Count; i++)
            {
                // Each data row's check cell was given a bool in InitializeDisplay, which this
                // cast relies on.
                var isCheck = (bool)this.entryDataFlexGridEx.GetData(i, CheckBoxColumn);
                if (isCheck)
                {
                    // The cast gives null if the cell's user data is not an EntryDataConfigRecord;
                    // InitializeDisplay skips null entries when this record is shown again.
                    record.EntryDatas.Add(this.entryDataFlexGridEx.GetUserData(i, CheckBoxColumn) as EntryDataConfigRecord);
                }
            }
            // A new record is returned; the record passed to the constructor is not changed.
            return record;
        }

        /// <summary>
        /// D00045対応 : データチェック
        /// </summary>
        private void ValidateData()
        {
            // 測定グループ名
            if (string.IsNullOrEmpty(this.nameTextBox.Text))
            {
                // Substring(0, Length) yields the whole label text, which names the empty field in
                // the message.
                var item = this.nameLabel.Text.Substring(0, this.nameLabel.Text.Length);
                throw new InvalidOperationException(string.Format(Resources.Shared_NullOrEmptyMessageFormat, item));
            }

            // トレンド取得回数
            if (string.IsNullOrEmpty(this.sampleCountNumericUpDown.Text))
            {
                // Checks the typed text rather than Value, because the user can clear the box
                // while Value still holds the last valid number.
                var item = this.sampleCountLabel.Text.Substring(0, this.sampleCountLabel.Text.Length);
                throw new InvalidOperationException(string.Format(Resources.Shared_NullOrEmptyMessageFormat, item));
            }

            // トレンド取得間隔
            if (string.IsNullOrEmpty(this.intervalNumericUpDown.Text))
            {
                var item = this.intervalLabel.Text.Substring(0, this.intervalLabel.Text.Length);
                throw new InvalidOperationException(string.Format(Resources.Shared_NullOrEmptyMessageFormat, item));
            }

            // データ件数
            var selectedCount = 0;

            // Counts checked rows the same way CreateGroupConfigRecord collects them, so the count
            // matches the entries that would be saved.
            for (var i = this.entryDataFlexGridEx.Rows.Fixed; i < this.entryDataFlexGridEx.Rows.Count; i++)
            {
                var isCheck = (bool)this.entryDataFlexGridEx.GetData(i, CheckBoxColumn);
                if (isCheck)
                {
                    selectedCount++;
                }
            }

            // For example, with a license limit of 10, checking 12 rows fails with 12 in the
            // message, while exactly 10 passes.
            if (selectedCount > LicenseUtil.Info.Recorder.GroupDatas)
            {
                throw new InvalidOperationException(string.Format(Resources.EntryGroupEditDialog_OverCountErrorMessage, selectedCount));
            }
        }

        #endregion
    }



    /// <summary>
    /// 測定データ設定レコード
    /// </summary>
    public class EntryDataConfigRecord
    {
        #region Public Propesties

        /// <summary>
        /// Zero-based position derived from the one-based DataNumber: DataNumber 1 gives index 0.
        /// </summary>
        public int DataIndex
        {
            get
            {
                return this.DataNumber - 1;
            }
        }

        /// <summary>
        /// 測定データ番号
        /// </summary>
        public int DataNumber { get; private set; }

        /// <summary>
        /// 測定データ設定する機器レコード名
        /// </summary>
        public IRecorder DeviceRecordConfig { get; set; }

        /// <summary>
        /// 記録データ
        /// </summary>
        public Recording.ParameterInfo RecordData { get; set; }

        /// <summary>
        /// データ名
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// 単位
        /// </summary>
        public string DisplayUnit { get; set; }

        /// <summary>
        /// 表示形式
        /// </summary>
        public DataFormat DisplayFormat { get; set; }

        /// <summary>
        /// アラーム１
        /// </summary>
        public AlarmConfig AlarmConfig1 { get; set; }

        /// <summary>
        /// アラーム２
        /// </summary>
        public AlarmConfig AlarmConfig2 { get; set; }

        /// <summary>
        /// アラーム３
        /// </summary>
        public AlarmConfig AlarmConfig3 { get; set; }

        /// <summary>
        /// アラーム４
        /// </summary>
        public AlarmConfig AlarmConfig4 { get; set; }
        #endregion


        #region Public Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataNumber">測定データ番号</param>
        public EntryDataConfigRecord(int dataNumber)
            : this(dataNumber, string.Empty, null, string.Empty, string.Empty, DataFormat.NonDecimal, new AlarmConfig(), new AlarmConfig(), new AlarmConfig(), new AlarmConfig())
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataNumber">測定データ番号</param>
        /// <param name="recordData">測定データ</param>
        /// <param name="deviceRecordConfig">測定データ設定する機器レコード</param>
        /// <param name="dataName">データ名</param>
        /// <param name="displayUnit">測定データ単位</param>
        /// <param name="displayFormat">測定データ表示形式</param>
        /// <param name="alarmConfi1">アラーム情報1</param>
        /// <param name="alarmConfi2">アラーム情報2</param>
        /// <param name="alarmConfi3">アラーム情報3</param>
        /// <param name="alarmConfi4">アラーム情報4</param>
        public EntryDataConfigRecord(int dataNumber, string recordData, IRecorder deviceRecordConfig, string dataName, string displayUnit, DataFormat displayFormat,
                                     AlarmConfig alarmConfi1, AlarmConfig alarmConfi2, AlarmConfig alarmConfi3, AlarmConfig alarmConfi4)
        {
            this.DataNumber = dataNumber;
            this.DeviceRecordConfig = deviceRecordConfig;
            // RecordData is set only when a device with at least one supported parameter is given;
            // otherwise it stays null, as with the single-argument constructor, which passes no
            // device.
            if (this.DeviceRecordConfig != null && this.DeviceRecordConfig.SupportedParameters != null && this.DeviceRecordConfig.SupportedParameters.Count() > 0)
            {
                // Parameters are matched by Name; when several share the name, the first one is
                // used.
                if (this.DeviceRecordConfig.SupportedParameters.Any(item => item.Name == recordData))
                {
                    this.RecordData = this.DeviceRecordConfig.SupportedParameters.First(item => item.Name == recordData);
                }
                else
                {
                    // An unknown name, such as an empty string, falls back to the device's first
                    // supported parameter.
                    this.RecordData = this.DeviceRecordConfig.SupportedParameters.ElementAt(0);
                }
            }

            this.DataName = dataName;
            this.DisplayUnit = displayUnit;
            this.DisplayFormat = displayFormat;
            this.AlarmConfig1 = alarmConfi1;
            this.AlarmConfig2 = alarmConfi2;
            this.AlarmConfig3 = alarmConfi3;
            this.AlarmConfig4 = alarmConfi4;
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// 機器状態アラームの情報のみを取得する
        /// </summary>
        /// <returns>IEnumerable<AlarmConfig></returns>
        public IEnumerable<AlarmConfig> GetDeviceAlarms()
        {
            // The array holds the four alarm references as they are at call time; later
            // reassigning an AlarmConfig property is not seen by a result already returned.
            var alarms = new AlarmConfig[] { this.AlarmConfig1, this.AlarmConfig2, this.AlarmConfig3, this.AlarmConfig4 };
            // Filtering is deferred, so each Type is read when the result is enumerated; null
            // alarms, alarms without a member and alarms of other types are dropped.
            return alarms.Where(r => r != null && r.AlarmMember != null &&  r.AlarmMember.Type == AlarmType.DeviceAlarm);
        }

        #endregion
    }


    /// <summary>
    /// アラーム設定レコード
    /// </summary>
    public class AlarmConfig
    {
        #region Public Propesties

        /// <summary>
        /// アラーム記録データ
        /// </summary>
        public EntryDataAlarmMember AlarmMember { get; set; }

        /// <summary>
        /// アラーム閾値
        /// </summary>
        public decimal AlarmValue { get; set; }

        #endregion


        #region Public Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AlarmConfig()
            : this(new EntryDataAlarmMember(null, AlarmType.Non), 0)
        { 
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="alarmMember">アラームメンバ</param>
        /// <param name="value">アラーム閾値</param>
        public AlarmConfig(EntryDataAlarmMember alarmMember, decimal value)
        {
            // The parameterless constructor passes a member of type AlarmType.Non with threshold
            // 0, so GetDeviceAlarms leaves such default alarms out.
            this.AlarmMember = alarmMember;
            this.AlarmValue = value;
        }

        #endregion
    }
}
