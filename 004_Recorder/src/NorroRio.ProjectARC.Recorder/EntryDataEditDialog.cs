/*
 * A modal form that edits the settings of one data entry. The constructor fills the device,
 * parameter, alarm and group controls from an existing record. After OK, the caller reads the
 * edited values back through CreateEntryDataConfigRecord and GetMembershipGroupInfo. The combo
 * boxes form a chain: the selected device decides the parameter list, the parameter decides the
 * four alarm lists, and each alarm's type decides whether its set value can be typed. When the
 * form closes with OK, the inputs are checked, and a missing device or parameter or an over-full
 * group keeps it open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.License;
using NorroRio.ProjectARC.Recorder.Properties;
using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// エントリデータ（１データ分）の編集ダイアログです。
    /// </summary>
    public partial class EntryDataEditDialog : Form
    {
        /// <summary>
        /// 編集するデータの番号
        /// </summary>
        private readonly int _dataNumber;

        /// <summary>
        /// グループ設定
        /// </summary>
        private readonly EntryGroupConfig _entryGroupConfig;

        /// <summary>
        /// 警報判定のコンボボックス（警報１～４）
        /// </summary>
        private readonly ComboBox[] _alarmMemberComboBoxes;

        /// <summary>
        /// 警報設定値（警報１～４）
        /// </summary>
        private readonly NumericUpDown[] _alarmValueNumericUpDowns;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="record">編集するエントリデータ設定</param>
        /// <param name="groups">グループごとの所属（null のときはどこにも所属しない）</param>
        /// <param name="recorders">登録されている記録計</param>
        /// <param name="entryGroupConfig">グループ設定</param>
        public EntryDataEditDialog(EntryDataConfigRecord record, IEnumerable<bool> groups, IEnumerable<IRecorder> recorders, EntryGroupConfig entryGroupConfig)
        {
            InitializeComponent();

            // The data number cannot be edited here. It is kept to rebuild the record and to leave
            // this entry out when counting group members.
            _dataNumber = record.DataNumber;
            _entryGroupConfig = entryGroupConfig;
            // The arrays let the four alarm rows be handled by index: element i of both arrays
            // belongs to alarm i + 1.
            _alarmMemberComboBoxes = new[] { alarm1MemberComboBox, alarm2MemberComboBox, alarm3MemberComboBox, alarm4MemberComboBox };
            _alarmValueNumericUpDowns = new[] { alarm1ValueNumericUpDown, alarm2ValueNumericUpDown, alarm3ValueNumericUpDown, alarm4ValueNumericUpDown };

            dataNumberTextBox.Text = record.DataNumber.ToString();

            // Null recorders are dropped. The checks below read the combo items back as
            // Tuple<IRecorder, string> pairs of recorder and display name.
            deviceComboBox.ApplyDataSource(recorders.Where(r => r != null).ToList(), r => r.DisplayName);
            formatComboBox.SetDataSource(EnumExtentions.GetEnumMenber<DataFormat>(r => r.GetDisplayName()));

            // A null groups argument means no membership. A shorter sequence leaves the remaining
            // groups unchecked: two states for four groups check at most the first two. States
            // beyond the group count are ignored.
            var groupStates = (groups ?? Enumerable.Empty<bool>()).ToArray();
            for (int i = 0; i < entryGroupConfig.Groups.Count; i++)
            {
                groupCheckedListBox.Items.Add(entryGroupConfig.Groups[i].GroupName, i < groupStates.Length && groupStates[i]);
            }

            // The saved device is selected only when that same object, compared by reference, is
            // among the listed recorders. Otherwise the selection made by ApplyDataSource stays.
            if (record.DeviceRecordConfig != null && deviceComboBox.Items.Cast<Tuple<IRecorder, string>>().Any(r => r.Item1 == record.DeviceRecordConfig))
            {
                deviceComboBox.SelectedValue = record.DeviceRecordConfig;
            }

            // The device's parameters must be listed before the saved parameter can be looked up
            // among them.
            UpdateParameters();
            if (record.RecordData != null && parameterComboBox.Items.Cast<Tuple<ParameterInfo, string>>().Any(r => r.Item1 == record.RecordData))
            {
                parameterComboBox.SelectedValue = record.RecordData;
            }

            // The alarm lists are built only after the parameter is chosen, because the device
            // alarms they offer come from that parameter.
            UpdateAlarmMembers();
            var alarmConfigs = new[] { record.AlarmConfig1, record.AlarmConfig2, record.AlarmConfig3, record.AlarmConfig4 };
            for (int i = 0; i < alarmConfigs.Length; i++)
            {
                SelectAlarmMember(_alarmMemberComboBoxes[i], alarmConfigs[i].AlarmMember);
                // The stored value is clamped into the box's range, because setting Value outside
                // Minimum..Maximum throws ArgumentOutOfRangeException. For example, with a range
                // of 0 to 100 a stored 150 shows as 100.
                _alarmValueNumericUpDowns[i].Value = Math.Max(_alarmValueNumericUpDowns[i].Minimum, Math.Min(_alarmValueNumericUpDowns[i].Maximum, alarmConfigs[i].AlarmValue));
            }

            dataNameTextBox.Text = record.DataName;
            unitTextBox.Text = record.DisplayUnit;
            formatComboBox.SelectedValue = record.DisplayFormat;

            // The handlers are attached only now, so the initial selections above do not trigger
            // rebuilds. A device change rebuilds the parameters first and then the alarm lists
            // from the new parameter.
            deviceComboBox.SelectedIndexChanged += (sender, e) => { UpdateParameters(); UpdateAlarmMembers(); };
            parameterComboBox.SelectedIndexChanged += (sender, e) => UpdateAlarmMembers();
            foreach (var comboBox in _alarmMemberComboBoxes)
            {
                comboBox.SelectedIndexChanged += (sender, e) => UpdateAlarmValueEnabled();
            }
            // This call is made by hand because no SelectedIndexChanged handler was attached yet
            // when the initial alarm selections were made.
            UpdateAlarmValueEnabled();
        }

        /// <summary>
        /// 選択されている機器の記録できるパラメータを対象データに並べます。
        /// </summary>
        private void UpdateParameters()
        {
            var device = deviceComboBox.SelectedValue as IRecorder;
            // With no device selected, the parameter list is emptied rather than keeping the
            // previous device's parameters.
            var parameters = device != null ? device.SupportedParameters.ToList() : new List<ParameterInfo>();
            parameterComboBox.ApplyDataSource(parameters, r => r.Name);
        }

        /// <summary>
        /// 選択されている対象データで使える警報判定を警報１～４に並べます。
        /// </summary>
        private void UpdateAlarmMembers()
        {
            var parameter = parameterComboBox.SelectedValue as ParameterInfo;
            foreach (var comboBox in _alarmMemberComboBoxes)
            {
                // The current choice is read before the list is replaced. It is then matched again
                // by type and parameter, because the rebuilt items are new objects.
                var selected = comboBox.SelectedValue as EntryDataAlarmMember;
                // No alarm, upper limit and lower limit are always offered first, followed by the
                // parameter's device alarms. For example, a parameter with two supported alarms
                // gives five items.
                var members = new List<EntryDataAlarmMember>
                {
                    new EntryDataAlarmMember(null, AlarmType.Non),
                    new EntryDataAlarmMember(null, AlarmType.UpperLimitAlarm),
                    new EntryDataAlarmMember(null, AlarmType.LowerLimitAlarm),
                };
                if (parameter != null)
                {
                    members.AddRange(parameter.SupportedAlarms.Select(r => new EntryDataAlarmMember(r, AlarmType.DeviceAlarm)));
                }

                // A device alarm is shown by its parameter name, and the other items by the alarm
                // type's display name.
                comboBox.ApplyDataSource(members, r => r.ParameterInfo != null ? r.ParameterInfo.Name : r.Type.GetDisplayName());
                SelectAlarmMember(comboBox, selected);
            }
        }

        /// <summary>
        /// 指定した警報判定と同じ項目を選択します。
        /// </summary>
        private static void SelectAlarmMember(ComboBox comboBox, EntryDataAlarmMember member)
        {
            var items = comboBox.Items.Cast<Tuple<EntryDataAlarmMember, string>>().ToList();
            // Items match on alarm type and on the same ParameterInfo reference, not on the member
            // object itself. With a null member or no match, the first item is selected, which is
            // "no alarm" in lists built by UpdateAlarmMembers. An empty list gets -1.
            var index = member == null ? -1 : items.FindIndex(r => r.Item1.Type == member.Type && r.Item1.ParameterInfo == member.ParameterInfo);
            comboBox.SelectedIndex = index >= 0 ? index : (items.Count > 0 ? 0 : -1);
        }

        /// <summary>
        /// 上限・下限警報のときだけ設定値を入力できるようにします。
        /// </summary>
        private void UpdateAlarmValueEnabled()
        {
            for (int i = 0; i < _alarmMemberComboBoxes.Length; i++)
            {
                var member = _alarmMemberComboBoxes[i].SelectedValue as EntryDataAlarmMember;
                // Only upper and lower limit alarms use a set value. For no alarm or a device
                // alarm the box is disabled but keeps its number.
                _alarmValueNumericUpDowns[i].Enabled = member != null
                    && (member.Type == AlarmType.UpperLimitAlarm || member.Type == AlarmType.LowerLimitAlarm);
            }
        }

        /// <summary>
        /// 入力内容からエントリデータ設定を作成します。
        /// </summary>
        public EntryDataConfigRecord CreateEntryDataConfigRecord()
        {
            // This relies on the closing check having passed, which guarantees that a device and a
            // parameter are selected.
            var device = (IRecorder)deviceComboBox.SelectedValue;
            var parameter = (ParameterInfo)parameterComboBox.SelectedValue;
            // Each value is read even when its box is disabled, so an alarm that is not a limit
            // still carries the last number shown.
            var alarmConfigs = Enumerable.Range(0, _alarmMemberComboBoxes.Length)
                .Select(i => new AlarmConfig((EntryDataAlarmMember)_alarmMemberComboBoxes[i].SelectedValue, _alarmValueNumericUpDowns[i].Value))
                .ToArray();

            // The parameter is stored by its name, not as the ParameterInfo object.
            return new EntryDataConfigRecord(_dataNumber, parameter.Name, device, dataNameTextBox.Text, unitTextBox.Text,
                (DataFormat)formatComboBox.SelectedValue, alarmConfigs[0], alarmConfigs[1], alarmConfigs[2], alarmConfigs[3]);
        }

        /// <summary>
        /// グループごとの所属を取得します。
        /// </summary>
        public IEnumerable<bool> GetMembershipGroupInfo()
        {
            // Returns one bool per listed group, in the order of entryGroupConfig.Groups, so the
            // result fits the constructor's groups argument.
            return Enumerable.Range(0, groupCheckedListBox.Items.Count).Select(i => groupCheckedListBox.GetItemChecked(i)).ToList();
        }

        /// <summary>
        /// OK で閉じるとき、入力内容を検証します。
        /// </summary>
        private void EntryDataEditDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and any other result close the dialog without checks.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            string message = null;
            if (deviceComboBox.SelectedValue == null)
            {
                message = string.Format(Resources.Shared_NullOrEmptyMessageFormat, deviceLabel.Text);
            }
            else if (parameterComboBox.SelectedValue == null)
            {
                message = string.Format(Resources.Shared_NullOrEmptyMessageFormat, parameterLabel.Text);
            }
            else
            {
                // The licensed maximum number of data in one group.
                var groupDatas = LicenseUtil.Info.Recorder.GroupDatas;
                var membership = GetMembershipGroupInfo().ToArray();
                // The loop stops at the first group that gives a message.
                for (int i = 0; i < membership.Length && message == null; i++)
                {
                    // This entry's own number is left out, so an entry already in the group is not
                    // counted twice. For example, with a limit of 8, a group holding 8 other
                    // entries refuses, and one holding 7 others passes.
                    var otherCount = _entryGroupConfig.Groups[i].EntryDatas.Count(r => r != null && r.DataNumber != _dataNumber);
                    if (membership[i] && otherCount + 1 > groupDatas)
                    {
                        message = string.Format(Resources.EntryDataEditDialog_GroupOverCountFormat, groupDatas);
                    }
                }
            }

            if (message != null)
            {
                MessageBox.Show(this, message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancelling the close keeps the dialog open with its inputs, so they can be
                // corrected.
                e.Cancel = true;
            }
        }
    }
}
