/*
 * Binds one group's data-recording settings to the form and drives the recording worker from it.
 * The constructor fills the combo lists and radio buttons from the group's DataMemoryConfigRecord
 * and subscribes to the worker's events. The start button validates the input and starts the
 * worker, and the worker's BeforeStart event copies the form values back into the record and
 * writes them. Status changes from the worker lock or unlock the inputs and swap the status image.
 * Closing the form with unsaved edits asks whether to save, and the handlers are detached once the
 * form has closed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRio.Extensions;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.License;
using NorroRio.ProjectARC.Recorder.Properties;
using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データメモリ設定向けフォームクラス。
    /// </summary>
    public partial class DataMemoryConfigForm : Form
    {
        #region Fields

        /// <summary>
        /// グループ設定データ。
        /// </summary>
        private EntryGroupConfigRecord _entryGroupConfigRecord;

        /// <summary>
        /// ワーカー。
        /// </summary>
        private readonly DataMemoryWorker _worker;

        #endregion

        #region Properties

        /// <summary>
        /// このデータメモリ設定が設定されているグループ番号。
        /// </summary>
        public int GroupIndex
        {
            // Read live from the record passed to the constructor, so it follows any change made
            // to that record elsewhere.
            get { return _entryGroupConfigRecord.GroupIndex; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// 初期化関数。
        /// </summary>
        public DataMemoryConfigForm(EntryGroupConfigRecord entryGroupConfigRecord, DataMemoryWorker worker)
        {
            // Must run first, because every later step uses the controls it creates.
            InitializeComponent();

            // Appends the group name to the designer's title, so a title "X" with group "G1"
            // becomes "X - [G1]".
            Text += string.Format(" - [{0}]", entryGroupConfigRecord.GroupName);
            _entryGroupConfigRecord = entryGroupConfigRecord;
            _worker = worker;

            // These subscriptions are removed in DataMemoryConfigDialog_FormClosed, so the worker
            // stops calling into this form once it has closed.
            _worker.StatusChanged += DataMemoryWorker_StatusChanged;
            _worker.BeforeStart += DataMemoryWorker_BeforeStart;

            // Loads the record's saved data-memory settings into the controls created above.
            Initialize(entryGroupConfigRecord.DataMemoryConfigRecord);
        }

        /// <summary>
        /// 初期化関数。
        /// </summary>
        private void Initialize(DataMemoryConfigRecord configRecord)
        {
            // The combo lists are filled before InitializeDisplay selects values in them.
            InitializeLayout(configRecord);
            InitializeDisplay(configRecord);
            // Runs last, because it reads the interval values that InitializeDisplay has just
            // selected.
            SwitchDataSplitEnabled();
        }

        /// <summary>
        /// 各コントロールのレイアウト初期化。
        /// </summary>
        private void InitializeLayout(DataMemoryConfigRecord configRecord)
        {
            // Offers only the interval units that the current license type permits.
            var unitSource = Enum.GetValues(typeof(IntervalUnitType)).Cast<IntervalUnitType>()
                .Where(r => r.GetLicenseEnabled(LicenseUtil.Info.Type));

            intervalUnitComboBox.ApplyDataSource(unitSource, r => r.GetDisplayName());
            // The suffix list holds every SuffixType member, with no license filter.
            suffixComboBox.SetDataSource(EnumExtentions.GetEnumMenber<SuffixType>(item => item.GetDisplayName()));

            // Inputs start locked unless the worker is already stopped, so a form opened during
            // recording cannot edit the running settings.
            SetEnabled(_worker.Status);
        }

        /// <summary>
        /// 各コントロールの表示要素を初期化。
        /// </summary>
        private void InitializeDisplay(DataMemoryConfigRecord configRecord)
        {
            directoryNameTextBox.Text = configRecord.DirectoryName;
            fileNameTextBox.Text = configRecord.FileName;

            // A saved unit that the license no longer permits is not in the list, so it is left
            // unselected. SwitchDataSplitEnabled then sees no value and skips its checks.
            if (configRecord.IntervalUnit.GetLicenseEnabled(LicenseUtil.Info.Type))
            {
                // The unit is set before the value, so the unit's SelectedValueChanged handler can
                // refill the value list with that unit's supported intervals before a value is
                // picked from it.
                intervalUnitComboBox.SelectedValue = configRecord.IntervalUnit;
                intervalValueComboBox.SelectedValue = configRecord.IntervalValue;
            }

            switch (configRecord.MemoryMode)
            {
                case MemoryMode.Manual:
                    manualRadioButton.Checked = true;
                    break;
                case MemoryMode.SetTime:
                    setTimeRadioButton.Checked = true;
                    break;
                default:
                    // A mode other than Manual or SetTime aborts the form's construction instead
                    // of leaving both radio buttons unchecked.
                    throw new ArgumentOutOfRangeException("configRecord.MemoryMode");
            }

            startTimeDateTimePicker.Value = configRecord.MemoryStartTime;
            endTimeDateTimePicker.Value = configRecord.MemoryEndTime;

            switch (configRecord.FileSplitType)
            {
                case FileSplitType.None:
                // None, Start and DataCount all show as the data-count option, so saving such a
                // record afterwards stores DataCount.
                case FileSplitType.Start:
                case FileSplitType.DataCount:
                    dataCountRadioButton.Checked = true;
                    break;
                case FileSplitType.OnceMonth:
                    onceMonthRadioButton.Checked = true;
                    break;
                case FileSplitType.EveryDay:
                    everydayRadioButton.Checked = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("configRecord.FileSplitType");
            }

            // Keeps the saved count within the up-down's limits (3000 to 1080000 in the designer).
            // For example, a saved 500 shows as 3000 and a saved 2000000 shows as 1080000.
            if (configRecord.DataCount > dataCountNumericUpDown.Maximum)
            {
                dataCountNumericUpDown.Value = dataCountNumericUpDown.Maximum;
            }
            else if (configRecord.DataCount < dataCountNumericUpDown.Minimum)
            {
                dataCountNumericUpDown.Value = dataCountNumericUpDown.Minimum;
            }
            else
            {
                dataCountNumericUpDown.Value = configRecord.DataCount;
            }

            onceMonthDateTimePicker.Value = configRecord.MonthSetDateTime;
            everydayDateTimePicker.Value = configRecord.EveryDaySetDateTime;
            suffixComboBox.SelectedValue = configRecord.SuffixType;

            // Shows the worker's current status image, not one stored in the record.
            statusPictureBox.Image = _worker.Status.GetImage();
        }

        /// <summary>
        /// Formの各コントロールの値を現在の設定レコードに反映させます。
        /// </summary>
        private void ReflectDataMemoryConfig()
        {
            // Writes into the same record object that the worker was given in Start, then saves it
            // through WriteDataMemoryConfig at the end.
            _entryGroupConfigRecord.DataMemoryConfigRecord.DirectoryName = directoryNameTextBox.Text;
            _entryGroupConfigRecord.DataMemoryConfigRecord.FileName = fileNameTextBox.Text;
            // These unbox the selected items, so each combo needs a selection when this runs.
            _entryGroupConfigRecord.DataMemoryConfigRecord.IntervalValue = (int)intervalValueComboBox.SelectedValue;
            _entryGroupConfigRecord.DataMemoryConfigRecord.IntervalUnit = (IntervalUnitType)intervalUnitComboBox.SelectedValue;

            _entryGroupConfigRecord.DataMemoryConfigRecord.MemoryMode = manualRadioButton.Checked
                                                                            ? MemoryMode.Manual
                                                                            : MemoryMode.SetTime;
            _entryGroupConfigRecord.DataMemoryConfigRecord.MemoryStartTime = startTimeDateTimePicker.Value;
            _entryGroupConfigRecord.DataMemoryConfigRecord.MemoryEndTime = endTimeDateTimePicker.Value;

            // Any checked split option other than monthly or daily is stored as DataCount,
            // matching how InitializeDisplay maps None and Start.
            if (onceMonthRadioButton.Checked)
            {
                _entryGroupConfigRecord.DataMemoryConfigRecord.FileSplitType = FileSplitType.OnceMonth;
            }
            else if (everydayRadioButton.Checked)
            {
                _entryGroupConfigRecord.DataMemoryConfigRecord.FileSplitType = FileSplitType.EveryDay;
            }
            else
            {
                _entryGroupConfigRecord.DataMemoryConfigRecord.FileSplitType = FileSplitType.DataCount;
            }

            _entryGroupConfigRecord.DataMemoryConfigRecord.DataCount = dataCountNumericUpDown.Value;

            _entryGroupConfigRecord.DataMemoryConfigRecord.MonthSetDateTime = onceMonthDateTimePicker.Value;
            _entryGroupConfigRecord.DataMemoryConfigRecord.EveryDaySetDateTime = everydayDateTimePicker.Value;
            _entryGroupConfigRecord.DataMemoryConfigRecord.SuffixType = (SuffixType)suffixComboBox.SelectedValue;

            _entryGroupConfigRecord.WriteDataMemoryConfig();
        }

        /// <summary>
        /// 入力項目の有効化状態を、ステータスに応じて切り替え。
        /// </summary>
        /// <param name="status">設定したいステータス。</param>
        private void SetEnabled(DataMemoryStatus status)
        {
            // Only the Stop status unlocks editing. In every other status, only the stop button
            // stays enabled.
            bool changeEnabled = status == DataMemoryStatus.Stop;

            memoryStartButton.Enabled = changeEnabled;
            memoryStopButton.Enabled = !changeEnabled;

            directoryNameLabel.Enabled = changeEnabled;
            directoryNameTextBox.Enabled = changeEnabled;
            directoryReferenceButton.Enabled = changeEnabled;
            fileNameLabel.Enabled = changeEnabled;
            fileNameTextBox.Enabled = changeEnabled;

            intervalLabel.Enabled = changeEnabled;
            intervalValueComboBox.Enabled = changeEnabled;
            intervalUnitComboBox.Enabled = changeEnabled;

            // Disabling the group boxes also disables all the radio buttons and pickers inside
            // them.
            memoryModeGroupBox.Enabled = changeEnabled;
            fileSplitGroupBox.Enabled = changeEnabled;
        }

        /// <summary>
        /// 入力項目の整合性チェックを行います。
        /// </summary>
        /// <param name="errorMessage">非検証時のエラーメッセージ。</param>
        /// <returns>検証結果。</returns>
        private bool ValidateConfig(out string errorMessage)
        {
            errorMessage = string.Empty;
            var returnResult = true;

            // An empty name is reported. The invalid-character check below then runs as well, and
            // its message replaces this one if it also fails.
            if (string.IsNullOrEmpty(fileNameTextBox.Text))
            {
                returnResult = false;
                errorMessage = Resources.DataMemoryConfigForm_FileNameEmpty;
            }

            // Rejects any character that Path.GetInvalidFileNameChars lists for a file name on
            // this platform.
            var fileInfoOperator = Path.GetInvalidFileNameChars();
            if (fileNameTextBox.Text.IndexOfAny(fileInfoOperator) >= 0)
            {
                returnResult = false;
                errorMessage = Resources.DataMemoryConfigForm_FileNameImpossibility;
            }

            return returnResult;
        }

        /// <summary>
        /// 入力状態から変更されているか否かを判定します。
        /// </summary>
        /// <returns>検証結果。</returns>
        private bool IsModified()
        {
            // Each later comparison runs only while no difference has been found, so the result
            // turns true at the first field that differs from the saved record.
            bool result = !_entryGroupConfigRecord.DataMemoryConfigRecord.DirectoryName
                                                 .Equals(directoryNameTextBox.Text);
            if (!result)
                result = !_entryGroupConfigRecord.DataMemoryConfigRecord.FileName.Equals(fileNameTextBox.Text);
            if (!result)
                result = !(_entryGroupConfigRecord.DataMemoryConfigRecord.IntervalValue ==
                           (int)intervalValueComboBox.SelectedValue);
            if (!result)
                result = !(_entryGroupConfigRecord.DataMemoryConfigRecord.IntervalUnit ==
                           (IntervalUnitType)intervalUnitComboBox.SelectedValue);
            // Compares the stored mode's integer value with 0 when manual is checked and with 1
            // otherwise.
            if (!result)
                result = !((int)_entryGroupConfigRecord.DataMemoryConfigRecord.MemoryMode ==
                           (manualRadioButton.Checked ? 0 : 1));
            if (!result)
                result = !_entryGroupConfigRecord.DataMemoryConfigRecord.MemoryStartTime.Equals(startTimeDateTimePicker.Value);
            if (!result)
                result = !_entryGroupConfigRecord.DataMemoryConfigRecord.MemoryEndTime.Equals(endTimeDateTimePicker.Value);

            // Only the first matching branch runs. It flags a change when the checked split option
            // differs from the stored FileSplitType.
            if (!result && (startRadioButton.Checked &&
                            _entryGroupConfigRecord.DataMemoryConfigRecord.FileSplitType != FileSplitType.Start))
            {
                result = true;
            }
            else if (!result && (onceMonthRadioButton.Checked &&
                                 _entryGroupConfigRecord.DataMemoryConfigRecord.FileSplitType !=
                                 FileSplitType.OnceMonth))
            {
                result = true;
            }
            else if (!result && (everydayRadioButton.Checked &&
                                 _entryGroupConfigRecord.DataMemoryConfigRecord.FileSplitType != FileSplitType.EveryDay))
            {
                result = true;
            }
            else if (!result && (noneRadioButton.Checked &&
                                 _entryGroupConfigRecord.DataMemoryConfigRecord.FileSplitType != FileSplitType.None))
            {
                result = true;
            }
            else if (!result && (dataCountRadioButton.Checked &&
                                 _entryGroupConfigRecord.DataMemoryConfigRecord.FileSplitType != FileSplitType.DataCount))
            {
                result = true;
            }

            if (!result)
                result = !_entryGroupConfigRecord.DataMemoryConfigRecord.DataCount.Equals(dataCountNumericUpDown.Value);
            if (!result)
                result = !_entryGroupConfigRecord.DataMemoryConfigRecord.MonthSetDateTime.Equals(onceMonthDateTimePicker.Value);
            if (!result)
                result = !_entryGroupConfigRecord.DataMemoryConfigRecord.EveryDaySetDateTime.Equals(everydayDateTimePicker.Value);
            if (!result)
                result = !(_entryGroupConfigRecord.DataMemoryConfigRecord.SuffixType ==
                           (SuffixType)suffixComboBox.SelectedValue);

            return result;
        }

        /// <summary>
        /// ファイル分割オプションの可否状態を切り替えます。
        /// </summary>
        private void SwitchDataSplitEnabled()
        {
            // Both values become null when nothing is selected, and the whole update is then
            // skipped.
            int? intervalValue = intervalValueComboBox.SelectedValue as int?;
            IntervalUnitType? intervalUnit = intervalUnitComboBox.SelectedValue as IntervalUnitType?;

            if (intervalValue.HasValue && intervalUnit.HasValue)
            {
                // The monthly split is allowed only for intervals of 5 minutes or more, or any
                // hour or day interval. For example, 10 seconds disables it and 5 minutes allows
                // it.
                onceMonthRadioButton.Enabled = (intervalUnit == IntervalUnitType.Minute && intervalValue >= 5) ||
                                               (intervalUnit == IntervalUnitType.Hour) ||
                                               (intervalUnit == IntervalUnitType.Day);
                if (!onceMonthRadioButton.Enabled)
                {
                    onceMonthDateTimePicker.Enabled = false;
                }

                // The daily split needs at least 5 seconds, or any minute, hour or day unit. For
                // example, 1 second disables it, while 5 seconds allows it.
                everydayRadioButton.Enabled = (intervalUnit == IntervalUnitType.Second && intervalValue >= 5) ||
                                              (intervalUnit == IntervalUnitType.Minute) ||
                                              (intervalUnit == IntervalUnitType.Hour) ||
                                              (intervalUnit == IntervalUnitType.Day);
                if (!everydayRadioButton.Enabled)
                {
                    everydayDateTimePicker.Enabled = false;
                }

                // A checked option that has just been disabled falls back to the data-count
                // option, so the saved split type always matches an enabled choice.
                if ((!onceMonthRadioButton.Enabled && onceMonthRadioButton.Checked) ||
                    (!everydayRadioButton.Enabled && everydayRadioButton.Checked))
                {
                    dataCountRadioButton.Checked = true;
                }
            }
        }

        /// <summary>
        /// 開始ボタンをクリックしたときのイベント発生させる関数。
        /// </summary>
        private void MemoryStartButton_Click(object sender, EventArgs e)
        {
            string errorMessage = string.Empty;

            // Starts only after the file name passes validation. The form values reach the record
            // through the BeforeStart handler, not here.
            if (ValidateConfig(out errorMessage))
            {
                _worker.Start(this, _entryGroupConfigRecord);
            }
            else
            {
                MessageBox.Show(this, errorMessage, AppConfigUtil.Title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 停止ボタンをクリックしたときのイベント発生させる関数。
        /// </summary>
        private void MemoryStopButton_Click(object sender, EventArgs e)
        {
            // No validation is needed to stop, and the input lock is lifted later through the
            // StatusChanged event.
            _worker.Stop(this);
        }

        /// <summary>
        /// インターバル値コンボボックスの値が変更されたときのイベントを発生させる関数。
        /// </summary>
        private void IntervalValueComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            SwitchDataSplitEnabled();
        }

        /// <summary>
        /// インターバル単位コンボボックスの値が変更されたときのイベントを発生させる関数。
        /// </summary>
        private void IntervalUnitComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // The cast yields null when no unit is selected, and the value list is then left as it
            // is.
            IntervalUnitType? intervalUnit = intervalUnitComboBox.SelectedValue as IntervalUnitType?;

            if (intervalUnit.HasValue)
            {
                // Replaces the value list with the intervals that this unit supports under the
                // current license, shown as plain numbers.
                intervalValueComboBox.ApplyDataSource(
                    intervalUnit.Value.GetSupportInterval(LicenseUtil.Info.Type), r => r.ToString());
            }
        }

        /// <summary>
        /// メモリモードチェック変更時のイベントを発生させる。
        /// </summary>
        private void MemoryMode_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the set-time button directly instead of the sender, so the same result comes
            // from either radio button's events.
            var r = setTimeRadioButton.Checked;
            startTimeLabel.Enabled = r;
            startTimeDateTimePicker.Enabled = r;
            endTimeLabel.Enabled = r;
            endTimeDateTimePicker.Enabled = r;
            label1.Enabled = r;
        }

        /// <summary>
        /// ファイル分割タイプチェック変更時のイベントを発生させる。
        /// </summary>
        private void FileSplitType_CheckedChanged(object sender, EventArgs e)
        {
            // Each input is enabled only while its own split option is checked.
            dataCountNumericUpDown.Enabled = dataCountRadioButton.Checked;
            onceMonthDateTimePicker.Enabled = onceMonthRadioButton.Checked;
            everydayDateTimePicker.Enabled = everydayRadioButton.Checked;
        }

        /// <summary>
        /// ディレクトリ参照ボタンのクリック時のイベントを発生させる。
        /// </summary>
        private void DirectoryReferenceButton_Click(object sender, EventArgs e)
        {
            // The directory text box is read-only, so this dialog is the only way the user can
            // change the folder here. The current folder is preselected when one is set.
            using (var fbd = new FolderBrowserDialog())
            {
                if (!string.IsNullOrEmpty(directoryNameTextBox.Text))
                {
                    fbd.SelectedPath = directoryNameTextBox.Text;
                }

                DialogResult result = fbd.ShowDialog();

                if (result == DialogResult.OK)
                {
                    directoryNameTextBox.Text = fbd.SelectedPath;
                }
            }
        }

        /// <summary>
        /// DataMemoryWorkerStatusChanged発生時のイベントを発生させます。
        /// </summary>
        private void DataMemoryWorker_StatusChanged(object sender, DataMemoryStatusChangedEventArgs e)
        {
            // The worker may raise this event off the UI thread, so the control updates are
            // wrapped and marshalled to the UI thread with Invoke when needed.
            var invoker = new MethodInvoker(() =>
            {
                SetEnabled(e.NewStatus);

                // The using captures the old image before the assignment, so the old image is
                // disposed after the new one is shown. A null old image is skipped.
                using (statusPictureBox.Image)
                {
                    statusPictureBox.Image = e.NewStatus.GetImage();
                }
            });

            if (InvokeRequired)
                Invoke(invoker);
            else
                invoker();
        }

        /// <summary>
        /// DataMemoryWorkerBeforeStart時のイベントを発生させます。
        /// </summary>
        private void DataMemoryWorker_BeforeStart(object sender, EventArgs e)
        {
            // Copies and saves the current form values just before recording starts, so the worker
            // starts with what the form shows.
            ReflectDataMemoryConfig();
        }

        /// <summary>
        /// FormのFormClosing発生時のイベントを発生させます。
        /// </summary>
        private void DataMemoryConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var errorMessage = string.Empty;

            if (IsModified())
            {
                // A Cancel choice is offered only while periodic communication is running.
                // Otherwise the user can only save or discard.
                var buttons = PeriodicCommunication.Instance.IsRunning
                                  ? MessageBoxButtons.YesNoCancel
                                  : MessageBoxButtons.YesNo;

                DialogResult result = MessageBox.Show(this,
                                                      Resources.DataMemoryConfigForm_SaveConfirm,
                                                      AppConfigUtil.Title, buttons, MessageBoxIcon.Asterisk);

                if (result == DialogResult.Yes)
                {
                    // An invalid file name keeps the form open after showing the error, so bad
                    // input is never saved on close.
                    if (!ValidateConfig(out errorMessage))
                    {
                        MessageBox.Show(this, errorMessage, AppConfigUtil.Title, MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);

                        e.Cancel = true;
                        return;
                    }

                    ReflectDataMemoryConfig();
                }
                else if (result == DialogResult.Cancel)
                {
                    // Cancel keeps the form open without saving. No closes it and discards the
                    // edits.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// FormのFormClosed発生時のイベントを発生させます。
        /// </summary>
        private void DataMemoryConfigDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches the handlers added in the constructor, so later worker events do not touch
            // this form's disposed controls.
            _worker.StatusChanged -= DataMemoryWorker_StatusChanged;
            _worker.BeforeStart -= DataMemoryWorker_BeforeStart;
        }

        /// <summary>
        /// Leaves e.Cancel unchanged, so focus can always leave either time picker whatever value
        /// it holds.
        /// </summary>
        private void DateTimePicker_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        #endregion
    }
}
