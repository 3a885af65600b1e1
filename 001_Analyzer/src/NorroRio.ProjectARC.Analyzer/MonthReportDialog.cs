/*
 * Lets the user choose a template, output folder, file name, suffix type and a set of months taken
 * from the loaded records, then print or write one report per checked month. The constructor lists
 * every month from the earliest to the latest record, then restores earlier choices from the
 * config record. Print, Output and closing with OK each run ValidateConfig and then ReflectConfig,
 * which copies the controls back into the shared config record. CreateReportInfos reads that
 * record to build file paths, so the order validate, reflect, build must hold. Closing with Cancel
 * writes nothing further back.
 */
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.Memory;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Properties = NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer {
    public partial class MonthReportDialog : Form {
        /// <summary>
        /// Record source for both the month list and every ReportInfo built.
        /// </summary>
        private Memory.MemoryFile _memoryFileData;
        /// <summary>
        /// Shared with the caller and changed in place by ReflectConfig, so the caller sees the
        /// dialog's choices without copying them back.
        /// </summary>
        private ReportConfigRecord _monthReportConfigRecord;

        #region 初期化
        public MonthReportDialog(Memory.MemoryFile memoryFileData, ReportConfigRecord monthReportConfigRecord) {
            this.InitializeComponent();
            _memoryFileData = memoryFileData;
            _monthReportConfigRecord = monthReportConfigRecord;
            // Layout must come first, because the display step checks items that the layout step
            // adds and selects a suffix from the items it binds.
            this.Initialize(_memoryFileData, _monthReportConfigRecord);
        }
        private void Initialize(Memory.MemoryFile memoryFileData, ReportConfigRecord monthReportConfigRecord) {
            this.InitializeLayout(memoryFileData);
            this.InitializeDisplay(monthReportConfigRecord);
        }
        private void InitializeLayout(MemoryFile memoryFileData) {
            // Fills the combo with one (SuffixType, month report name) pair per enum value.
            this.monthReportSuffixComboBox.SetDataSource(this.CreateDataSource<SuffixType>(item => item.GetMonthReportName()));

            var orderedRecords = memoryFileData.Records.OrderBy(item => item.Time);
            // With no records the month list stays empty, so any later validation fails at the
            // target month check.
            if (orderedRecords.Count() > 0) {
                // yyyy年MM月分のチェックボックスリストを追加する。
                var min = orderedRecords.ElementAt(0).Time.Date;
                // The sort by Time makes the first and last elements the earliest and latest
                // records.
                var max = orderedRecords.ElementAt(orderedRecords.Count() - 1).Time.Date;
                min = new DateTime(min.Year, min.Month, 1);
                // Example: records from mid-November to early February give min as November 1 and
                // max as the last day of February. The loop adds November, December, January and
                // February as first-of-month values, then stops because March 1 is past max.
                max = new DateTime(max.Year, max.Month, 1).AddMonths(1).AddDays(-1);
                for (DateTime day = min; day <= max; day = day.AddMonths(1)) {
                    this.targetMonthCheckedListBox.Items.Add(day, false);
                }
            }
        }
        private void InitializeDisplay(ReportConfigRecord monthReportConfigRecord) {
            this.monthReportTemplatePathTextBox.Text = monthReportConfigRecord.TemplateFilePath;
            this.monthReportDirectoryNamePathTextBox.Text = monthReportConfigRecord.DirectoryPath;
            this.monthReportFileNameTextBox.Text = monthReportConfigRecord.FileName;
            this.monthReportSuffixComboBox.SelectedValue = monthReportConfigRecord.Suffix;
            for (var i = 0; i < targetMonthCheckedListBox.Items.Count; i++) {
                // Items are boxed DateTime values, so the as-cast succeeds for each one added by
                // InitializeLayout.
                var targetDay = this.targetMonthCheckedListBox.Items[i] as DateTime?;
                // A month is checked when any saved target day falls in the same year and month;
                // the day part is ignored.
                this.targetMonthCheckedListBox.SetItemChecked(i, (targetDay != null) && (monthReportConfigRecord.TargetDays.Any(item => (item.Year == targetDay.Value.Year) && (item.Month == targetDay.Value.Month))));
            }
        }
        /// <summary>
        /// Returns one tuple per value, in the order Enum.GetValues yields them, pairing the value
        /// with the text from the converter.
        /// </summary>
        private IEnumerable<Tuple<T, string>> CreateDataSource<T>(Func<T, string> converter) {
            var items = new List<Tuple<T, string>>();
            foreach (T item in Enum.GetValues(typeof(T))) {
                items.Add(Tuple.Create<T, string>(item, converter(item)));
            }
            return items;
        }
        #endregion

        #region 入力チェック
        /// <summary>
        /// Throws InvalidOperationException with a resource message at the first rule that fails.
        /// When isPrint is true, the folder, file name and single-month rules are skipped; printing
        /// and closing with OK use that mode.
        /// </summary>
        private void ValidateConfig(bool isPrint) {
            // 入力チェック（チェックの順）
            //   1. 帳票テンプレート
            //   2. 出力先フォルダ
            //   3. ファイル名
            //   4. 連番タイプが「なし」 → 1ファイルしか出力できないのでチェックボックスが1つしか選択できない。
            //   5. 出力対象月
            if (string.IsNullOrEmpty(this.monthReportTemplatePathTextBox.Text)) {
                throw new InvalidOperationException(Properties.Resources.Shared_TemplateHasNotBeenSet);
            }
            if (!File.Exists(this.monthReportTemplatePathTextBox.Text)) {
                throw new InvalidOperationException(Properties.Resources.Shared_TemplateFileNotFound);
            }
            if (!isPrint) {
                if (string.IsNullOrEmpty(this.monthReportDirectoryNamePathTextBox.Text)) {
                    throw new InvalidOperationException(Properties.Resources.Shared_OutputDestinationFolderHasNotBeenSet);
                }
                if (string.IsNullOrEmpty(this.monthReportFileNameTextBox.Text)) {
                    throw new InvalidOperationException(Properties.Resources.Shared_FileNameHasNotBeenSet);
                }
                // Any character from GetInvalidFileNameChars fails the check, path separators
                // included, so the folder has to come from the folder box.
                if (this.monthReportFileNameTextBox.Text.Any(r => Path.GetInvalidFileNameChars().Contains(r))) {
                    throw new InvalidOperationException(Properties.Resources.Shared_InvalidFileName);
                }
                if (((SuffixType)this.monthReportSuffixComboBox.SelectedValue == SuffixType.None) && (this.targetMonthCheckedListBox.CheckedItems.Count > 1)) {
                    throw new InvalidOperationException(Properties.Resources.Shared_CanNotSelectMultipleTargetDaySuffix_None);
                }
            }
            // This rule runs in both modes.
            if (this.targetMonthCheckedListBox.CheckedItems.Count <= 0) {
                throw new InvalidOperationException(Properties.Resources.Shared_TargetDayHasNotBeenSelected);
            }
        }
        /// <summary>
        /// Overwrites every field of the shared record. Callers run ValidateConfig first so that
        /// the suffix cast and the values written are already checked.
        /// </summary>
        private void ReflectConfig() {
            this._monthReportConfigRecord.TemplateFilePath = this.monthReportTemplatePathTextBox.Text;
            this._monthReportConfigRecord.DirectoryPath = this.monthReportDirectoryNamePathTextBox.Text;
            this._monthReportConfigRecord.FileName = this.monthReportFileNameTextBox.Text;
            this._monthReportConfigRecord.Suffix = (SuffixType)this.monthReportSuffixComboBox.SelectedValue;
            this._monthReportConfigRecord.TargetDays.Clear();
            // CheckedItems enumerates in list order, and the list was filled in ascending months,
            // so TargetDays ends up oldest first.
            this._monthReportConfigRecord.TargetDays.AddRange(this.targetMonthCheckedListBox.CheckedItems.Cast<DateTime>());
        }
        #endregion

        #region レポートデータ生成
        /// <summary>
        /// A lazy iterator that reads the config record, not the text boxes, so it only reflects
        /// the user's input after ReflectConfig has run.
        /// </summary>
        private IEnumerable<ReportInfo> CreateReportInfos() {
            // 選択項目順に出力する。
            int number = 1;
            foreach (DateTime time in this.targetMonthCheckedListBox.CheckedItems) {
                // The number starts at 1 and rises by one per checked month, so the third checked
                // month is passed 3. The name is FileName, then the suffix, then ".xlsx".
                string fileName = this._monthReportConfigRecord.FileName + this._monthReportConfigRecord.Suffix.CreateMonthSuffix(number, time) + ".xlsx";
                string dest = Path.Combine(this._monthReportConfigRecord.DirectoryPath, fileName);
                yield return new ReportInfo(this._monthReportConfigRecord.TemplateFilePath, dest, this._memoryFileData, time);
                number++;
            }
        }
        #endregion

        #region イベント処理
        /// <summary>
        /// The picker opens at the current template path, and the text changes only when the user
        /// confirms with OK.
        /// </summary>
        private void MonthReportTemplateReferenceButton_Click(object sender, EventArgs e) {
            using (OpenFileDialog dialog = new OpenFileDialog()) {
                Button button = sender as Button;
                dialog.FileName = this.monthReportTemplatePathTextBox.Text;
                dialog.Filter = Properties.Resources.Shared_ReportTemplateFilter;
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK) {
                    this.monthReportTemplatePathTextBox.Text = dialog.FileName;
                }
            }
        }
        private void MonthReportDirectoryReferenceButton_Click(object sender, EventArgs e) {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog()) {
                // The browser opens at the current folder, and the box is updated only on OK.
                dialog.SelectedPath = this.monthReportDirectoryNamePathTextBox.Text;
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK) {
                    this.monthReportDirectoryNamePathTextBox.Text = dialog.SelectedPath;
                }
            }
        }
        private void PrintButton_Click(object sender, EventArgs e) {
            try {
                this.ValidateConfig(true);
                this.ReflectConfig();
                // Reverse enumerates the whole sequence and hands the reports over latest month
                // first.
                ReportUtil.PrintMonthly(this, this.CreateReportInfos().Reverse());
            } catch (Exception ex) {
                string message = string.Format(Properties.Resources.Shared_FailedPrintFormat, ex.Message);
                MessageBox.Show(
                    this,
                    message,
                    AppConfigUtil.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }
        }
        private void OutputButton_Click(object sender, EventArgs e) {
            try {
                this.ValidateConfig(false);
                this.ReflectConfig();
                // The success message shows only if ExecuteMonthly returns without throwing; any
                // failure, including a validation error, goes to the error box instead.
                ReportUtil.ExecuteMonthly(this, this.CreateReportInfos());
                MessageBox.Show(
                    this,
                    Properties.Resources.MonthReportDialog_FileOutputSuccessMessage,
                    AppConfigUtil.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            } catch (Exception ex) {
                string message = string.Format(Properties.Resources.Shared_FailedOutputFormat, ex.Message);
                MessageBox.Show(
                    this,
                    message,
                    AppConfigUtil.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }
        }
        private void MonthReportDialog_FormClosing(object sender, FormClosingEventArgs e) {
            // Only an OK result is checked. Cancel closes without validating or reflecting.
            if (this.DialogResult == DialogResult.OK) {
                try {
                    // Uses print-mode validation, so the dialog can close with OK without a folder
                    // or file name set.
                    this.ValidateConfig(true);
                    this.ReflectConfig();
                } catch (Exception ex) {
                    MessageBox.Show(
                        this,
                        ex.Message,
                        AppConfigUtil.Title,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    // Cancelling the close keeps the dialog open so the user can correct the
                    // input.
                    e.Cancel = true;
                }
            }
        }
        #endregion
    }
}
