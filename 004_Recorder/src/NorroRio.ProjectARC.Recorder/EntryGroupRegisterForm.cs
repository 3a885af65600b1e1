/*
 * A dialog that shows the groups of an EntryConfig in a grid, one row per group up to the license
 * group limit, and writes the edited values back into that same EntryConfig when it is closed with
 * OK. The constructor builds the controls, sets up two merged header rows, numbers the rows and
 * then fills each row from the config. Each row keeps its EntryGroupConfigRecord as user data in
 * the name column, and editing, validation and saving all read it from there. Double-clicking a
 * cell or pressing the edit button opens EntryGroupEditDialog and replaces that row's record. On
 * an OK close, FormClosing checks the total data count against the license limit and can stop the
 * close, and FormClosed then copies the names, alarm sounds, data lists and trend settings into
 * the original records.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.License;

namespace NorroRio.ProjectARC.Recorder {
    /// <summary>
    /// 登録データの設定を行うダイアログ
    /// </summary>
    public class EntryGroupRegisterForm : Form {
        /// <summary>
        /// Rows 0 and 1 are the grid's two fixed header rows (Rows.Fixed is 2). The column indices
        /// set the column layout that every SetData and GetUserData call relies on.
        /// </summary>
        private const int Header1Row = 0;
        private const int Header2Row = 1;
        private const int GroupNumberColumn = 0;
        private const int NameColumn = 1;
        private const int SampleCountColumn = 2;
        private const int IntervalColumn = 3;
        private const int DataNumberColumn = 4;
        private const int AlarmSoundColumn = 5;

        /// <summary>
        /// The config passed in by the caller. Its group records are changed in place only when the
        /// dialog closes with OK.
        /// </summary>
        private EntryConfig _entryConfig;

        private System.ComponentModel.IContainer components;
        private ToolStrip menuToolStrip;
        private ToolStripButton editToolButton;
        private Button okButton;
        private Button cancelButton;
        private NorroRio.ComponentOne.Controls.FlexGridEx entryGroupFlexGridEx;

        /// <summary>
        /// <see cref="EntryGroupRegisterForm"/>クラスの新しいインスタンスを生成します。
        /// </summary>
        public EntryGroupRegisterForm(EntryConfig entryConfig) {
            InitializeComponent();
            _entryConfig = entryConfig;
            Initialize(_entryConfig);
        }

        private void Initialize(EntryConfig entryConfig) {
            InitializeLayout();
            InitializeDisplay(entryConfig);
        }

        private void InitializeLayout() {
            // Custom merging merges only the ranges added to MergedRanges. The group number, name,
            // data number and alarm columns span both header rows, while sample count and interval
            // share one trend header in row 0 and have their own labels in row 1.
            entryGroupFlexGridEx.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            entryGroupFlexGridEx.MergedRanges.Add(
                entryGroupFlexGridEx.GetCellRange(Header1Row, GroupNumberColumn, Header2Row, GroupNumberColumn));
            entryGroupFlexGridEx.MergedRanges.Add(
                entryGroupFlexGridEx.GetCellRange(Header1Row, NameColumn, Header2Row, NameColumn));
            entryGroupFlexGridEx.MergedRanges.Add(
                entryGroupFlexGridEx.GetCellRange(Header1Row, DataNumberColumn, Header2Row, DataNumberColumn));
            entryGroupFlexGridEx.MergedRanges.Add(
                entryGroupFlexGridEx.GetCellRange(Header1Row, AlarmSoundColumn, Header2Row, AlarmSoundColumn));
            entryGroupFlexGridEx.MergedRanges.Add(
                entryGroupFlexGridEx.GetCellRange(Header1Row, SampleCountColumn, Header1Row, IntervalColumn));
            entryGroupFlexGridEx.SetData(
                Header1Row, SampleCountColumn, Properties.Resources.EntryGroupRegisterForm_ColumnHeader_Trend);
            entryGroupFlexGridEx.SetData(
                Header2Row, SampleCountColumn, Properties.Resources.EntryGroupRegisterForm_ColumnHeader_SampleCount);
            entryGroupFlexGridEx.SetData(
                Header2Row, IntervalColumn, Properties.Resources.EntryGroupRegisterForm_ColumnHeader_Interval);
            // Replaces the 12 rows set by the designer. For example, a group limit of 10 plus 2
            // fixed rows gives 12 rows, and data rows 2 to 11 are numbered 1 to 10.
            entryGroupFlexGridEx.Rows.Count = NorroRio.ProjectARC.License.LicenseUtil.Info.Recorder.GroupsLimit + entryGroupFlexGridEx.Rows.Fixed;
            int num = 1;
            for (int row = entryGroupFlexGridEx.Rows.Fixed; row < entryGroupFlexGridEx.Rows.Count; row++) {
                entryGroupFlexGridEx.SetData(row, GroupNumberColumn, num);
                num++;
            }
        }

        private void InitializeDisplay(EntryConfig entryConfig) {
            // Groups map to rows in list order. Groups beyond the license limit are not shown,
            // because the loop returns at the first row that does not exist. Rows with no matching
            // group get no user data, so editing, validation and saving skip them.
            for (int num = 0; num < entryConfig.EntryGroup.Groups.Count; num++) {
                var row = entryGroupFlexGridEx.Rows.Fixed + num;
                if (entryGroupFlexGridEx.Rows.Count <= row) return;
                UpdateRowData(entryConfig.EntryGroup.Groups[num], row);
            }
        }

        private void UpdateRowData(EntryGroupConfigRecord record, int row) {
            // The record stored here is what EditEntryGroupConfig, ValidateData and the FormClosed
            // handler read back.
            entryGroupFlexGridEx.SetUserData(row, NameColumn, record);
            entryGroupFlexGridEx.SetData(row, NameColumn, record.GroupName);
            entryGroupFlexGridEx.SetData(row, SampleCountColumn, record.TorendConfig.SampleCount);
            entryGroupFlexGridEx.SetData(row, IntervalColumn, record.TorendConfig.Interval);
            entryGroupFlexGridEx.SetData(row, AlarmSoundColumn, record.AlarmSoundFile);

            var dataNumberList = string.Empty;
            // Entries that are null or have no DeviceRecordConfig are left out, and the rest are
            // sorted by data number, so numbers 5, 2 and 9 are shown as "2, 5, 9".
            var sortedDatas = record.EntryDatas.Where(item => item != null && item.DeviceRecordConfig != null).OrderBy(item => item.DataNumber);
            foreach (var data in sortedDatas) {
                if (data == null) continue;
                if (!string.IsNullOrEmpty(dataNumberList)) dataNumberList += ", ";
                dataNumberList += data.DataNumber.ToString();
            }
            entryGroupFlexGridEx.SetData(row, DataNumberColumn, dataNumberList);
        }

        private void EditEntryGroupConfig() {
            // Works on the grid's current row. Only rows that hold a record open the editor.
            var row = entryGroupFlexGridEx.Row;
            var userData = entryGroupFlexGridEx.GetUserData(row, NameColumn);
            if (userData != null && userData is EntryGroupConfigRecord) {
                using (var dialog = new EntryGroupEditDialog(userData as EntryGroupConfigRecord, _entryConfig.EntryData)) {
                    var dialogResult = dialog.ShowDialog();
                    if (dialogResult == DialogResult.OK) {
                        // The record built by the dialog replaces the row's user data. The
                        // original config is not touched until the dialog closes with OK.
                        var groupConfigRecord = dialog.CreateGroupConfigRecord();
                        UpdateRowData(groupConfigRecord, entryGroupFlexGridEx.Row);
                    }
                }
            }
        }

		private void ValidateData() {
			// Counts, across all rows, the entries whose data number is within the license data
			// limit, and fails if the total is over that limit. For example, with a limit of 100,
			// two groups of 60 in-range entries each give 120 and an error. Entries above the
			// limit are not counted because saving drops them.
			int countAll = 0;
			for (int row = entryGroupFlexGridEx.Rows.Fixed; row < entryGroupFlexGridEx.Rows.Count; row++) {
				var userData = entryGroupFlexGridEx.GetUserData(row, NameColumn);
				if (userData != null && userData is EntryGroupConfigRecord) {
					EntryGroupConfigRecord groupConfigRecord = userData as EntryGroupConfigRecord;
					countAll += groupConfigRecord.EntryDatas.Where(r => r.DataNumber <= LicenseUtil.Info.Recorder.DatasLimit).Count();
				}
			}
			if (countAll > LicenseUtil.Info.Recorder.DatasLimit) {
				// The message is shown to the user by the FormClosing handler.
				throw new InvalidOperationException(string.Format(Properties.Resources.EntryGroupRegisterForm_OverCountErrorMessage, countAll));
			}
		}

        private void EditToolButton_Click(object sender, EventArgs e) {
            EditEntryGroupConfig();
        }

        private void EntryGroupFlexGridEx_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (entryGroupFlexGridEx.ValidateContaintsLocation(C1.Win.C1FlexGrid.HitTestTypeEnum.Cell)) {
                EditEntryGroupConfig();
            }
        }

        private void EntryGroupRegisterForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Only an OK close is validated. When validation fails, setting e.Cancel keeps the
            // dialog open so the user can correct the groups.
            if (DialogResult == DialogResult.OK) {
                try {
                    ValidateData();
                } catch (Exception ex) {
                    MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true; return;
                }
            }
        }

        private void EntryGroupRegisterForm_FormClosed(object sender, FormClosedEventArgs e) {
            // FormClosing has already validated the data, so the records are copied without
            // further checks.
            if (DialogResult == DialogResult.OK) {
                //ダイアログの結果の値を保存
                for (var row = entryGroupFlexGridEx.Rows.Fixed; row < entryGroupFlexGridEx.Rows.Count; row++) {
                    var userData = entryGroupFlexGridEx.GetUserData(row, NameColumn);
                    if (userData != null && userData is EntryGroupConfigRecord) {
                        var record = userData as EntryGroupConfigRecord;
                        var index = row - entryGroupFlexGridEx.Rows.Fixed;
                        // Returning here stops copying every remaining row once the row index
                        // passes the config's group count.
                        if (_entryConfig.EntryGroup.Groups.Count <= index) return;
                        var oldRecord = _entryConfig.EntryGroup.Groups[index];
                        oldRecord.GroupName = record.GroupName;
                        oldRecord.AlarmSoundFile = record.AlarmSoundFile;
						// Removes the entries whose data number is above the license limit, one
						// per pass, before the list is assigned. For example, with a limit of 100,
						// the numbers 3, 120 and 150 leave only 3.
						while (record.EntryDatas.Any(r => r.DataNumber > LicenseUtil.Info.Recorder.DatasLimit)) {
							int i = record.EntryDatas.FindIndex(r => r.DataNumber > LicenseUtil.Info.Recorder.DatasLimit);
							record.EntryDatas.RemoveAt(i);
						}
                        oldRecord.EntryDatas = record.EntryDatas;
                        // TorendConfig is updated value by value rather than being replaced as a
                        // whole.
                        oldRecord.TorendConfig.Interval = record.TorendConfig.Interval;
                        oldRecord.TorendConfig.SampleCount = record.TorendConfig.SampleCount;
                    }
                }
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Disposes the designer-created components before the base class disposes the form.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The 12 rows set here are replaced in InitializeLayout, but the 2
        /// fixed header rows stay. OK and Cancel set DialogResult, which is what the closing
        /// handlers check.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryGroupRegisterForm));
            menuToolStrip = new ToolStrip();
            editToolButton = new ToolStripButton();
            okButton = new Button();
            cancelButton = new Button();
            entryGroupFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            menuToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)entryGroupFlexGridEx).BeginInit();
            SuspendLayout();
            // 
            // menuToolStrip
            // 
            resources.ApplyResources(menuToolStrip, "menuToolStrip");
            menuToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            menuToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            menuToolStrip.Items.AddRange(new ToolStripItem[] { editToolButton });
            menuToolStrip.Name = "menuToolStrip";
            // 
            // editToolButton
            // 
            editToolButton.AutoToolTip = false;
            editToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            editToolButton.Image = Properties.Resources.Edit;
            resources.ApplyResources(editToolButton, "editToolButton");
            editToolButton.Name = "editToolButton";
            editToolButton.Click += new EventHandler(EditToolButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // entryGroupFlexGridEx
            // 
            entryGroupFlexGridEx.AllowCellDelete = false;
            resources.ApplyResources(entryGroupFlexGridEx, "entryGroupFlexGridEx");
            entryGroupFlexGridEx.Name = "entryGroupFlexGridEx";
            entryGroupFlexGridEx.Rows.Count = 12;
            entryGroupFlexGridEx.Rows.DefaultSize = 18;
            entryGroupFlexGridEx.Rows.Fixed = 2;
            entryGroupFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            entryGroupFlexGridEx.MouseDoubleClick += new MouseEventHandler(EntryGroupFlexGridEx_MouseDoubleClick);
            // 
            // EntryGroupRegisterForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(entryGroupFlexGridEx);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Controls.Add(menuToolStrip);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "EntryGroupRegisterForm";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            FormClosing += new FormClosingEventHandler(EntryGroupRegisterForm_FormClosing);
            FormClosed += new FormClosedEventHandler(EntryGroupRegisterForm_FormClosed);
            menuToolStrip.ResumeLayout(false);
            menuToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)entryGroupFlexGridEx).EndInit();
            ResumeLayout(false);
        }
    }
}
