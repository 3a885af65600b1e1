/*
 * Shows the entry data configuration as a grid with one row per data number, up to the license
 * limit, below two fixed header rows, and writes edits back into the EntryConfig passed to the
 * constructor. Each data row keeps its EntryDataConfigRecord as user data on the device-number
 * column and its group-membership flags (IEnumerable<bool>) as user data on the data-number
 * column. Edit, delete, cut, copy and paste all read and write those two cells. Cut and copy fill
 * _tempEntryDataConfigRecords, which paste then reads. On an OK close, FormClosing checks for
 * duplicate target data per device and can cancel the close. FormClosed then rebuilds the config's
 * entry list and group lists from the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorroRio.Extensions;
using NorroRio.ProjectARC.Recorder.Recording;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.License;
using System.Drawing;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// エントリデータ設定フォームクラスです。
    /// </summary>
    public partial class EntryDataRegisterForm : Form
    {
        #region [Private Const]

        /// <summary>
        /// The designer sets Rows.Fixed to 2, so these are the two header rows and data rows start
        /// at index 2. Every method maps a data number to a row as rowIndex = dataNumber - 1 +
        /// Rows.Fixed, so data number 1 is row 2.
        /// </summary>
        private const int Header1Row = 0;
        private const int Header2Row = 1;
        /// <summary>
        /// Alarm columns come in judge/value pairs: 6-7, 8-9, 10-11 and 12-13. Clearing a row
        /// always covers DeviceNumberColumn through AlarmValue4Column (1..13), so the data-number
        /// text in column 0 is kept.
        /// </summary>
        private const int DataNumberColumn = 0;
        private const int DeviceNumberColumn = 1;
        private const int TargetDataColumn = 2;
        private const int DataNameColumn = 3;
        private const int DisplayUnitColumn = 4;
        private const int FormatColumn = 5;
        private const int AlarmJudge1Column = 6;
        private const int AlarmValue1Column = 7;
        private const int AlarmJudge2Column = 8;
        private const int AlarmValue2Column = 9;
        private const int AlarmJudge3Column = 10;
        private const int AlarmValue3Column = 11;
        private const int AlarmJudge4Column = 12;
        private const int AlarmValue4Column = 13;

        #endregion

        #region [Private Fields]

        /// <summary>
        /// The grid is only a working copy. Entries and groups in this object are changed only in
        /// FormClosed, and only when the dialog result is OK.
        /// </summary>
        private EntryConfig _entryConfig;
        /// <summary>
        /// Handed to the edit dialog. Editing is refused when no element of this sequence is
        /// non-null.
        /// </summary>
        private IEnumerable<IRecorder> _recorders;
        /// <summary>
        /// Holds one slot per row of the last cut or copy selection, with null for rows that had no
        /// record. This lets paste reproduce empty rows as well as filled ones.
        /// </summary>
        private List<EntryDataConfigRecord> _tempEntryDataConfigRecords;
        /// <summary>
        /// Greyed style for alarm value cells whose alarm type is neither a lower nor an upper
        /// limit alarm.
        /// </summary>
        private C1.Win.C1FlexGrid.CellStyle _invalidDataCellStyle;

        #endregion

        #region [Public Constructors]

        /// <summary>
        /// EntryDataRegisterFormクラスのインスタンスを生成します。
        /// </summary>
        /// <param name="entryConfig">エントリコンフィグクラスのインスタンス</param>
        public EntryDataRegisterForm(EntryConfig entryConfig, IEnumerable<IRecorder> recorders)
        {
            // Must run first because Initialize uses the grid that the designer code creates.
            InitializeComponent();
            this._entryConfig = entryConfig;
            this._recorders = recorders;

            // Starts empty, so a paste before any copy loops zero times and changes nothing.
            this._tempEntryDataConfigRecords = new List<EntryDataConfigRecord>();

            Initialize(this._entryConfig.EntryData);
        }

        #endregion

        #region [Private Methods]

        /// <summary>
        /// 画面を初期化します。
        /// </summary>
        private void Initialize(EntryDataConfig entryDataConfig)
        {
            // Based on the Normal style, with only the colours changed to the system control
            // colours so the cell looks disabled.
            this._invalidDataCellStyle = this.dataListFlexGridEx.Styles.Add("InvalidDataCellStyle", this.dataListFlexGridEx.Styles.Normal);
            this._invalidDataCellStyle.BackColor = SystemColors.Control;
            this._invalidDataCellStyle.ForeColor = SystemColors.ControlDark;
            // Layout must come before display. InitializeLayout raises Rows.Count from the
            // designer's 2, and InitializeDisplay skips any entry whose row is not below
            // Rows.Count.
            InitializeLayout();
            InitializeDisplay(entryDataConfig);
        }

        /// <summary>
        /// 配置を初期化します。
        /// </summary>
        private void InitializeLayout()
        {
            // 見出し1行目の結合セル設定
            this.dataListFlexGridEx.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            // Columns 0 to 5 are merged vertically across both header rows. The merges below join
            // each alarm judge/value pair on the first header row, so one "Alarm n" caption spans
            // two columns.
            this.dataListFlexGridEx.MergedRanges.Add(this.dataListFlexGridEx.GetCellRange(Header1Row, DataNumberColumn, Header2Row, DataNumberColumn));
            this.dataListFlexGridEx.MergedRanges.Add(this.dataListFlexGridEx.GetCellRange(Header1Row, DeviceNumberColumn, Header2Row, DeviceNumberColumn));
            this.dataListFlexGridEx.MergedRanges.Add(this.dataListFlexGridEx.GetCellRange(Header1Row, TargetDataColumn, Header2Row, TargetDataColumn));
            this.dataListFlexGridEx.MergedRanges.Add(this.dataListFlexGridEx.GetCellRange(Header1Row, DataNameColumn, Header2Row, DataNameColumn));
            this.dataListFlexGridEx.MergedRanges.Add(this.dataListFlexGridEx.GetCellRange(Header1Row, DisplayUnitColumn, Header2Row, DisplayUnitColumn));
            this.dataListFlexGridEx.MergedRanges.Add(this.dataListFlexGridEx.GetCellRange(Header1Row, FormatColumn, Header2Row, FormatColumn));
            this.dataListFlexGridEx.MergedRanges.Add(this.dataListFlexGridEx.GetCellRange(Header1Row, AlarmJudge1Column, Header1Row, AlarmValue1Column));
            this.dataListFlexGridEx.MergedRanges.Add(this.dataListFlexGridEx.GetCellRange(Header1Row, AlarmJudge2Column, Header1Row, AlarmValue2Column));
            this.dataListFlexGridEx.MergedRanges.Add(this.dataListFlexGridEx.GetCellRange(Header1Row, AlarmJudge3Column, Header1Row, AlarmValue3Column));
            this.dataListFlexGridEx.MergedRanges.Add(this.dataListFlexGridEx.GetCellRange(Header1Row, AlarmJudge4Column, Header1Row, AlarmValue4Column));

            // 見出し値設定
            this.dataListFlexGridEx.SetData(Header1Row, AlarmJudge1Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader_Alarm1);
            // The first header row gets one caption per alarm, placed in the judge column that
            // starts each merged pair. The second header row labels each column of the pair as
            // judge or value.
            this.dataListFlexGridEx.SetData(Header1Row, AlarmJudge2Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader_Alarm2);
            this.dataListFlexGridEx.SetData(Header1Row, AlarmJudge3Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader_Alarm3);
            this.dataListFlexGridEx.SetData(Header1Row, AlarmJudge4Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader_Alarm4);
            this.dataListFlexGridEx.SetData(Header2Row, AlarmJudge1Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader2_Judge);
            this.dataListFlexGridEx.SetData(Header2Row, AlarmValue1Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader2_Value);
            this.dataListFlexGridEx.SetData(Header2Row, AlarmJudge2Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader2_Judge);
            this.dataListFlexGridEx.SetData(Header2Row, AlarmValue2Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader2_Value);
            this.dataListFlexGridEx.SetData(Header2Row, AlarmJudge3Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader2_Judge);
            this.dataListFlexGridEx.SetData(Header2Row, AlarmValue3Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader2_Value);
            this.dataListFlexGridEx.SetData(Header2Row, AlarmJudge4Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader2_Judge);
            this.dataListFlexGridEx.SetData(Header2Row, AlarmValue4Column, Properties.Resources.EntryDataRegisterForm_ColumnHeader2_Value);

            // One row per licensed data item plus the header rows. For example, a limit of 100
            // gives 102 rows, with data rows at indexes 2 to 101.
            this.dataListFlexGridEx.Rows.Count = LicenseUtil.Info.Recorder.DatasLimit + this.dataListFlexGridEx.Rows.Fixed;

            // Writes the visible data numbers: row 2 shows 1, row 3 shows 2, and so on. These are
            // cell values, separate from the user data stored in the same column.
            int dataIndex = 1;
            for (int rowIndex = this.dataListFlexGridEx.Rows.Fixed; rowIndex < this.dataListFlexGridEx.Rows.Count; rowIndex++)
            {
                this.dataListFlexGridEx.SetData(rowIndex, DataNumberColumn, dataIndex);
                dataIndex++;
            }
        }

        /// <summary>
        /// 画面に表示するデータを初期化します。
        /// </summary>
        /// <param name="entryDataConfig">エントリデータコンフィグクラスのインスタンス</param>
        private void InitializeDisplay(EntryDataConfig entryDataConfig)
        {
            // Skips entries that are null or lack a device or record data. Also skips entries
            // whose DataNumber maps past the last grid row, so entries beyond the license limit
            // are not shown.
            foreach (var entryData in entryDataConfig.EntryDatas)
            {
                if (entryData != null && entryData.DeviceRecordConfig != null && entryData.RecordData != null)
                {
                    int rowIndex = (entryData.DataNumber - 1) + this.dataListFlexGridEx.Rows.Fixed;
                    if (rowIndex < this.dataListFlexGridEx.Rows.Count)
                    {
                        // Group flags go on column 0, outside the 1..13 range that UpdateRowData
                        // clears.
                        this.dataListFlexGridEx.SetUserData(rowIndex, DataNumberColumn, GetMembershipGroupInfo(entryData));
                        UpdateRowData(entryData);
                    }
                }
            }
        }

        /// <summary>
        /// 所属しているグループ情報を取得します。
        /// </summary>
        public IEnumerable<bool> GetMembershipGroupInfo(EntryDataConfigRecord entryData)
        {
            // Returns one flag per group, in the order of EntryGroup.Groups. A flag is true when
            // that group holds any entry with the same DataNumber, so matching is by number, not
            // by reference. FormClosed reads these flags back by index against the same Groups
            // list.
            var groupInfo = new List<bool>();
            foreach (var group in this._entryConfig.EntryGroup.Groups)
            {
                groupInfo.Add(group.EntryDatas.Any(item => item.DataNumber == entryData.DataNumber));
            }

            return groupInfo;
        }

        /// <summary>
        /// 行を更新します。
        /// </summary>
        /// <param name="record">エントリデータコンフィグクラスのインスタンス</param>
        private void UpdateRowData(EntryDataConfigRecord record)
        {
            // The row comes from the record's own DataNumber, not from the current grid row. This
            // is why paste builds a new record carrying the target data number. The row's cell
            // contents are cleared first, then the record is stored as user data on the
            // device-number column.
            int rowIndex = (record.DataNumber - 1) + this.dataListFlexGridEx.Rows.Fixed;
            this.dataListFlexGridEx.Clear(C1.Win.C1FlexGrid.ClearFlags.Content, rowIndex, DeviceNumberColumn, rowIndex, AlarmValue4Column);
            this.dataListFlexGridEx.SetUserData(rowIndex, DeviceNumberColumn, record);

            // 機器番号
            this.dataListFlexGridEx.SetData(rowIndex, DeviceNumberColumn, record.DeviceRecordConfig.DisplayName);

            // 対象データ
            this.dataListFlexGridEx.SetData(rowIndex, TargetDataColumn, record.RecordData.Name);

            // データ名
            this.dataListFlexGridEx.SetData(rowIndex, DataNameColumn, record.DataName);

            // 表示単位
            this.dataListFlexGridEx.SetData(rowIndex, DisplayUnitColumn, record.DisplayUnit);

            // 書式
            this.dataListFlexGridEx.SetData(rowIndex, FormatColumn, record.DisplayFormat.GetDisplayName());

            // 警報判定(1)
            string alarmMemberName = record.AlarmConfig1.AlarmMember.ParameterInfo != null ? record.AlarmConfig1.AlarmMember.ParameterInfo.Name : record.AlarmConfig1.AlarmMember.Type.GetDisplayName();
            // Shows the parameter name when the alarm member has ParameterInfo; otherwise it shows
            // the display name of the alarm type.
            this.dataListFlexGridEx.SetData(rowIndex, AlarmJudge1Column, alarmMemberName);

            // 警報設定値(1)
            this.dataListFlexGridEx.SetData(rowIndex, AlarmValue1Column, record.AlarmConfig1.AlarmValue);
            // The value is always written, but the cell keeps the normal style only for lower- or
            // upper-limit alarm types; any other type gets the greyed style. The same rule repeats
            // for alarms 2 to 4.
            bool enabledStyle1 = record.AlarmConfig1.AlarmMember.Type == AlarmType.LowerLimitAlarm || record.AlarmConfig1.AlarmMember.Type == AlarmType.UpperLimitAlarm;
            this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue1Column, enabledStyle1 ? this.dataListFlexGridEx.Styles.Normal : this._invalidDataCellStyle);

            // 警報判定(2)
            string alarmMemberName2 = record.AlarmConfig2.AlarmMember.ParameterInfo != null ? record.AlarmConfig2.AlarmMember.ParameterInfo.Name : record.AlarmConfig2.AlarmMember.Type.GetDisplayName();
            this.dataListFlexGridEx.SetData(rowIndex, AlarmJudge2Column, alarmMemberName2);

            // 警報設定値(2)
            this.dataListFlexGridEx.SetData(rowIndex, AlarmValue2Column, record.AlarmConfig2.AlarmValue);
            bool enabledStyle2 = record.AlarmConfig2.AlarmMember.Type == AlarmType.LowerLimitAlarm || record.AlarmConfig2.AlarmMember.Type == AlarmType.UpperLimitAlarm;
            this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue2Column, enabledStyle2 ? this.dataListFlexGridEx.Styles.Normal : this._invalidDataCellStyle);

            // 警報判定(3)
            string alarmMemberName3 = record.AlarmConfig3.AlarmMember.ParameterInfo != null ? record.AlarmConfig3.AlarmMember.ParameterInfo.Name : record.AlarmConfig3.AlarmMember.Type.GetDisplayName();
            this.dataListFlexGridEx.SetData(rowIndex, AlarmJudge3Column, alarmMemberName3);

            // 警報設定値(3)
            this.dataListFlexGridEx.SetData(rowIndex, AlarmValue3Column, record.AlarmConfig3.AlarmValue);
            bool enabledStyle3 = record.AlarmConfig3.AlarmMember.Type == AlarmType.LowerLimitAlarm || record.AlarmConfig3.AlarmMember.Type == AlarmType.UpperLimitAlarm;
            this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue3Column, enabledStyle3 ? this.dataListFlexGridEx.Styles.Normal : this._invalidDataCellStyle);

            // 警報判定(4)
            string alarmMemberName4 = record.AlarmConfig4.AlarmMember.ParameterInfo != null ? record.AlarmConfig4.AlarmMember.ParameterInfo.Name : record.AlarmConfig4.AlarmMember.Type.GetDisplayName();
            this.dataListFlexGridEx.SetData(rowIndex, AlarmJudge4Column, alarmMemberName4);

            // 警報設定値(4)
            this.dataListFlexGridEx.SetData(rowIndex, AlarmValue4Column, record.AlarmConfig4.AlarmValue);
            bool enabledStyle4 = record.AlarmConfig4.AlarmMember.Type == AlarmType.LowerLimitAlarm || record.AlarmConfig4.AlarmMember.Type == AlarmType.UpperLimitAlarm;
            this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue4Column, enabledStyle4 ? this.dataListFlexGridEx.Styles.Normal : this._invalidDataCellStyle);
        }

        /// <summary>
        /// 行をクリアします。
        /// </summary>
        /// <param name="dataNumber">データ番号</param>
        private void ClearRowData(int dataNumber)
        {
            // Resets one row the same way cut and delete do. It drops the user data on three
            // columns, returns the four alarm value styles to Normal and clears the contents of
            // columns 1..13. The visible data number stays.
            int rowIndex = (dataNumber - 1) + this.dataListFlexGridEx.Rows.Fixed;

            this.dataListFlexGridEx.SetUserData(rowIndex, DeviceNumberColumn, null);
            this.dataListFlexGridEx.SetUserData(rowIndex, DataNameColumn, null);
            this.dataListFlexGridEx.SetUserData(rowIndex, DataNumberColumn, null);
            this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue1Column, dataListFlexGridEx.Styles.Normal);
            this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue2Column, dataListFlexGridEx.Styles.Normal);
            this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue3Column, dataListFlexGridEx.Styles.Normal);
            this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue4Column, dataListFlexGridEx.Styles.Normal);
            this.dataListFlexGridEx.Clear(C1.Win.C1FlexGrid.ClearFlags.Content, rowIndex, DeviceNumberColumn, rowIndex, AlarmValue4Column);
        }

        /// <summary>
        /// エントリデータ設定の編集処理を行います。
        /// </summary>
        private void EditEntryDataConfig()
        {
            // Editing needs at least one non-null recorder; otherwise an error message is shown
            // and nothing changes.
            if (this._recorders.Any(item => item != null))
            {
                int rowIndex = dataListFlexGridEx.Row;
                // Converts the current row to a data number, for example row 4 to data number 3. A
                // new record for an empty row gets this number.
                int dataNumber = rowIndex - dataListFlexGridEx.Rows.Fixed + 1;
                EntryDataConfigRecord record = null;

                // An existing record is passed to the dialog as is. An empty row gets a fresh
                // record for this data number.
                var userData = this.dataListFlexGridEx.GetUserData(rowIndex, DeviceNumberColumn);
                if (userData != null && userData is EntryDataConfigRecord)
                {
                    record = (EntryDataConfigRecord)userData;
                }
                else
                {
                    record = new EntryDataConfigRecord(dataNumber);
                }

                // Null for rows that have never had group flags stored; it is passed to the dialog
                // unchanged.
                var groupInfo = this.dataListFlexGridEx.GetUserData(rowIndex, DataNumberColumn) as IEnumerable<bool>;
                using (EntryDataEditDialog dialog = new EntryDataEditDialog(record, groupInfo, this._recorders, this._entryConfig.EntryGroup))
                {
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // On OK the dialog's newly built record and group flags replace the row's
                        // user data. UpdateRowData places the record by its own DataNumber.
                        var entryData = dialog.CreateEntryDataConfigRecord();
                        IEnumerable<bool> resultGroupInfo = dialog.GetMembershipGroupInfo();
                        dataListFlexGridEx.SetUserData(rowIndex, DataNumberColumn, resultGroupInfo);
                        this.UpdateRowData(entryData);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, Properties.Resources.EntryDataRegisterForm_FailedEditMessage, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// エントリデータ設定の削除処理を行います。
        /// </summary>
        private void DeleteEntryDataConfig()
        {
            // The confirmation message is formatted with the form's caption. Nothing is removed
            // unless the answer is Yes.
            DialogResult dialogResult = MessageBox.Show(this, string.Format(Properties.Resources.Shared_DeleteConfirmationMessageFormat, this.Text), AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

            if (dialogResult == DialogResult.Yes)
            {
                // Row and RowSel can be in either order, depending on which way the user dragged.
                // For example, Row 7 and RowSel 4 give minRow 4, maxRow 7 and a count of 4.
                int minRow = this.dataListFlexGridEx.Row < this.dataListFlexGridEx.RowSel ? this.dataListFlexGridEx.Row : this.dataListFlexGridEx.RowSel;
                int maxRow = this.dataListFlexGridEx.Row > this.dataListFlexGridEx.RowSel ? this.dataListFlexGridEx.Row : this.dataListFlexGridEx.RowSel;
                int selectRowCount = maxRow - minRow + 1;
                for (int selectIndex = 0; selectIndex < selectRowCount; selectIndex++)
                {
                    var rowIndex = minRow + selectIndex;
                    this.dataListFlexGridEx.SetUserData(rowIndex, DeviceNumberColumn, null);
                    this.dataListFlexGridEx.SetUserData(rowIndex, DataNameColumn, null);
                    this.dataListFlexGridEx.SetUserData(rowIndex, DataNumberColumn, null);
                    this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue1Column, dataListFlexGridEx.Styles.Normal);
                    this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue2Column, dataListFlexGridEx.Styles.Normal);
                    this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue3Column, dataListFlexGridEx.Styles.Normal);
                    this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue4Column, dataListFlexGridEx.Styles.Normal);
                }

                // Cell contents for the whole selected block are cleared in one call after the
                // per-row user data and styles are reset.
                this.dataListFlexGridEx.Clear(C1.Win.C1FlexGrid.ClearFlags.Content, minRow, DeviceNumberColumn, maxRow, AlarmValue4Column);

                MessageBox.Show(this, Properties.Resources.Shared_DeleteCompletedMessage, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// エントリデータ設定を一時的に保存します。
        /// </summary>
        /// <param name="isCut">切り取り時の場合はtrue</param>
        private void TemporaryEntryDataRecord(bool isCut)
        {
            // The same min/max normalisation as delete, so a selection works in either direction.
            int minRow = this.dataListFlexGridEx.Row < this.dataListFlexGridEx.RowSel ? this.dataListFlexGridEx.Row : this.dataListFlexGridEx.RowSel;
            int maxRow = this.dataListFlexGridEx.Row > this.dataListFlexGridEx.RowSel ? this.dataListFlexGridEx.Row : this.dataListFlexGridEx.RowSel;
            int selectRowCount = maxRow - minRow + 1;

            // Each cut or copy replaces the earlier clipboard rather than appending to it.
            this._tempEntryDataConfigRecords.Clear();

            for (int selectIndex = 0; selectIndex < selectRowCount; selectIndex++)
            {
                var rowIndex = minRow + selectIndex;
                var userData = this.dataListFlexGridEx.GetUserData(rowIndex, DeviceNumberColumn);
                if (userData != null && userData is EntryDataConfigRecord)
                {
                    // Stores the record object held in the grid. Paste later builds new records
                    // from these, so the stored objects are not placed into another row.
                    this._tempEntryDataConfigRecords.Add((EntryDataConfigRecord)userData);
                }
                else
                {
                    this._tempEntryDataConfigRecords.Add(null);
                }

                // A cut captures the record before resetting the source row, so the clipboard
                // still holds it after the row is emptied.
                if (isCut)
                {
                    this.dataListFlexGridEx.SetUserData(rowIndex, DeviceNumberColumn, null);
                    this.dataListFlexGridEx.SetUserData(rowIndex, DataNameColumn, null);
                    this.dataListFlexGridEx.SetUserData(rowIndex, DataNumberColumn, null);
                    this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue1Column, dataListFlexGridEx.Styles.Normal);
                    this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue2Column, dataListFlexGridEx.Styles.Normal);
                    this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue3Column, dataListFlexGridEx.Styles.Normal);
                    this.dataListFlexGridEx.SetCellStyle(rowIndex, AlarmValue4Column, dataListFlexGridEx.Styles.Normal);
                }
            }

            if (isCut)
            {
                this.dataListFlexGridEx.Clear(C1.Win.C1FlexGrid.ClearFlags.Content, minRow, DeviceNumberColumn, maxRow, AlarmValue4Column);
            }
        }

        /// <summary>
        /// エントリデータ設定を貼りつけます。
        /// </summary>
        private void PasteEntryDataRecord()
        {
            // Pasting starts at the current row and fills consecutive rows downward. For example,
            // with 102 rows, current row 100 and 2 items, 2 + 100 <= 102 holds and rows 100 and
            // 101 are filled. With 3 items the check fails and an error is shown.
            int minRow = this.dataListFlexGridEx.Row;

            if (this._tempEntryDataConfigRecords.Count + minRow <= this.dataListFlexGridEx.Rows.Count)
            {
                for (int rowIndex = 0; rowIndex < this._tempEntryDataConfigRecords.Count; rowIndex++)
                {
                    int row = minRow + rowIndex;
                    // The data number of the target row, for example row 100 gives 99. This
                    // number, not the source record's, goes into the pasted record.
                    int dataNumber = row - this.dataListFlexGridEx.Rows.Fixed + 1;
                    EntryDataConfigRecord record = this._tempEntryDataConfigRecords[rowIndex];
                    if (record != null)
                    {
                        // New AlarmConfig instances with the same member and value give the pasted
                        // record its own alarm objects. FormClosed changes AlarmConfig members in
                        // place, so sharing them with the source record would tie the two rows
                        // together.
                        AlarmConfig alarmConfig1 = new AlarmConfig(record.AlarmConfig1.AlarmMember, record.AlarmConfig1.AlarmValue);
                        AlarmConfig alarmConfig2 = new AlarmConfig(record.AlarmConfig2.AlarmMember, record.AlarmConfig2.AlarmValue);
                        AlarmConfig alarmConfig3 = new AlarmConfig(record.AlarmConfig3.AlarmMember, record.AlarmConfig3.AlarmValue);

                        AlarmConfig alarmConfig4 = new AlarmConfig(record.AlarmConfig4.AlarmMember, record.AlarmConfig4.AlarmValue);

                        // Only the device-number user data is replaced here. The target row's
                        // group flags in column 0 stay as they were before the paste.
                        EntryDataConfigRecord entryDataConfig = new EntryDataConfigRecord(dataNumber, record.RecordData.Name, record.DeviceRecordConfig, record.DataName, record.DisplayUnit, record.DisplayFormat, alarmConfig1, alarmConfig2, alarmConfig3, alarmConfig4);
                        UpdateRowData(entryDataConfig);
                    }
                    else
                    {
                        // An empty clipboard slot empties the target row, including its group
                        // flags.
                        ClearRowData(dataNumber);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, Properties.Resources.EntryDataRegisterForm_PasteAreaIsMissing, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// エントリ設定を検証します。
        /// </summary>
        private void ValidateConfig()
        {
            // Takes only data rows and keeps only user data that is an EntryDataConfigRecord. Rows
            // with no record are dropped here.
            var entryDatas = dataListFlexGridEx.Rows.Cast<C1.Win.C1FlexGrid.Row>()
                .Skip(this.dataListFlexGridEx.Rows.Fixed)
                .Select(r => r.Grid.GetUserData(r.Index, DeviceNumberColumn))
                .OfType<EntryDataConfigRecord>()
                .Where(r => r != null);

            // Groups records by their DeviceRecordConfig. Within one device, each RecordData may
            // appear only once. For example, three rows for one device with two sharing a
            // RecordData give counts 3 and 2, so an exception is thrown.
            foreach (var group in entryDatas.GroupBy(r => r.DeviceRecordConfig))
            {
                // 各機器の対象データが重複しているかチェック
                if (group.Count() != group.Distinct(r => r.RecordData).Count())
                {
                    // FormClosing catches this exception and shows its message, then cancels the
                    // close.
                    throw new InvalidOperationException(string.Format(Properties.Resources.EntryGroupEditDialog_Validate_ParameterIsDistinctFailed));
                }
            }
        }

        #endregion

        #region [Private Events]

        private void addToolButton_Click(object sender, EventArgs e)
        {
            this.EditEntryDataConfig();
        }

        /// <summary>
        /// The context menu has no edit item; editing comes from this button or a double click.
        /// </summary>
        private void editToolButton_Click(object sender, EventArgs e)
        {
            this.EditEntryDataConfig();
        }

        private void deleteToolButton_Click(object sender, EventArgs e)
        {
            this.DeleteEntryDataConfig();
        }

        /// <summary>
        /// Edits only when the hit test check reports a cell, so double clicks on other parts of
        /// the grid do nothing.
        /// </summary>
        private void dataListFlexGridEx_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.dataListFlexGridEx.ValidateContaintsLocation(C1.Win.C1FlexGrid.HitTestTypeEnum.Cell))
            {
                this.EditEntryDataConfig();
            }
        }

        /// <summary>
        /// The designer also wires the context menu's copy item to this handler.
        /// </summary>
        private void copyToolButton_Click(object sender, EventArgs e)
        {
            this.TemporaryEntryDataRecord(false);
        }

        /// <summary>
        /// The designer also wires the context menu's cut item to this handler.
        /// </summary>
        private void cutToolButton_Click(object sender, EventArgs e)
        {
            this.TemporaryEntryDataRecord(true);
        }

        /// <summary>
        /// The designer also wires the context menu's paste item to this handler.
        /// </summary>
        private void pasteToolButton_Click(object sender, EventArgs e)
        {
            this.PasteEntryDataRecord();
        }

        /// <summary>
        /// Validation runs only for an OK close. On failure the close is cancelled, the grid stays
        /// open for correction and FormClosed does not run. So the config is written only after
        /// validation passes.
        /// </summary>
        private void EntryDataRegisterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                try
                {
                    // 検証
                    this.ValidateConfig();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }

        private void EntryDataRegisterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // Every group list is emptied here and rebuilt below purely from the per-row flags
                // in the grid.
                foreach (var group in this._entryConfig.EntryGroup.Groups)
                {
                    group.EntryDatas.Clear();
                }

                // Counts the data rows visited. At the end it equals Rows.Count - Rows.Fixed, the
                // licensed number of rows.
                int dataIndex = 0;
                for (int rowIndex = this.dataListFlexGridEx.Rows.Fixed; rowIndex < this.dataListFlexGridEx.Rows.Count; rowIndex++)
                {
                    Predicate<EntryDataConfigRecord> predicate = null;
                    int dataNumber = rowIndex - this.dataListFlexGridEx.Rows.Fixed + 1;
                    EntryDataConfigRecord exitstEntryData = null;

                    // Looks up the existing entry with this row's data number. The predicate is
                    // created on first use and handed to Find.
                    if (this._entryConfig.EntryData.EntryDatas.Any(item => item.DataNumber.CompareTo(dataNumber) == 0))
                    {
                        // 既存のエントリデータ設定を取得
                        exitstEntryData = this._entryConfig.EntryData.EntryDatas.Find(predicate ?? (predicate = (item) => item.DataNumber.CompareTo(dataNumber) == 0));
                    }

                    object userData = this.dataListFlexGridEx.GetUserData(rowIndex, DeviceNumberColumn);
                    var newEntryData = userData != null && userData is EntryDataConfigRecord ? (EntryDataConfigRecord)userData : null;

                    // There are three cases. If both the existing entry and the row record exist,
                    // the existing object is updated field by field, keeping its identity. If only
                    // the existing entry exists, it is removed. If only the row record exists,
                    // that record is appended. When neither exists, nothing happens.
                    if (exitstEntryData != null && newEntryData != null)
                    {
                        // 存在する場合は更新
                        exitstEntryData.DeviceRecordConfig = newEntryData.DeviceRecordConfig;
                        exitstEntryData.RecordData = newEntryData.RecordData;
                        exitstEntryData.DataName = newEntryData.DataName;
                        exitstEntryData.DisplayUnit = newEntryData.DisplayUnit;
                        exitstEntryData.DisplayFormat = newEntryData.DisplayFormat;

                        exitstEntryData.AlarmConfig1.AlarmMember = newEntryData.AlarmConfig1.AlarmMember;
                        exitstEntryData.AlarmConfig1.AlarmValue = newEntryData.AlarmConfig1.AlarmValue;

                        exitstEntryData.AlarmConfig2.AlarmMember = newEntryData.AlarmConfig2.AlarmMember;
                        exitstEntryData.AlarmConfig2.AlarmValue = newEntryData.AlarmConfig2.AlarmValue;

                        exitstEntryData.AlarmConfig3.AlarmMember = newEntryData.AlarmConfig3.AlarmMember;
                        exitstEntryData.AlarmConfig3.AlarmValue = newEntryData.AlarmConfig3.AlarmValue;

                        exitstEntryData.AlarmConfig4.AlarmMember = newEntryData.AlarmConfig4.AlarmMember;
                        exitstEntryData.AlarmConfig4.AlarmValue = newEntryData.AlarmConfig4.AlarmValue;
                    }
                    else if (exitstEntryData != null && newEntryData == null)
                    {
                        // エントリデータが存在して、新しいデータがnullの場合は削除
                        this._entryConfig.EntryData.EntryDatas.Remove(exitstEntryData);
                    }
                    else if (newEntryData != null)
                    {
                        // エントリデータが存在せず、新しいデータがnullじゃない場合は追加（末尾に追加）
                        exitstEntryData = newEntryData;
                        // A new entry goes to the end of the list, so list order follows the order
                        // of additions rather than data number.
                        this._entryConfig.EntryData.EntryDatas.Add(exitstEntryData);
                    }

                    // Adds the row's entry to each group whose flag is true, matching flags to
                    // Groups by index. Flags past the number of groups are ignored.
                    object membershipGroupInfoObject = this.dataListFlexGridEx.GetUserData(rowIndex, DataNumberColumn);
                    // 所属しているグループ情報の更新
                    if (membershipGroupInfoObject != null && membershipGroupInfoObject is IEnumerable<bool>)
                    {
                        var membershipGroupInfo = membershipGroupInfoObject as IEnumerable<bool>;
                        for (int groupIndex = 0; groupIndex < membershipGroupInfo.Count(); groupIndex++)
                        {
                            if (this._entryConfig.EntryGroup.Groups.Count > groupIndex && membershipGroupInfo.ElementAt(groupIndex))
                            {
                                this._entryConfig.EntryGroup.Groups[groupIndex].EntryDatas.Add(exitstEntryData);
                            }
                        }
                    }
                    dataIndex++;
                }

                // すべてのセルを走査し終わって、まだデータ数が余っていたら削除
                while (this._entryConfig.EntryData.EntryDatas.Count > dataIndex)
                {
                    this._entryConfig.EntryData.EntryDatas.RemoveAt(this._entryConfig.EntryData.EntryDatas.Count - 1);
                }
            }
        }
        #endregion
    }
}
