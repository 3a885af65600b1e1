/*
 * A modal dialog where the user picks a template, an output folder, a base file name, a suffix
 * type and a set of days, then writes or prints one daily report for each checked day. The
 * constructor fills the controls from a MemoryFile and preselects values from a
 * ReportConfigRecord. The MemoryFile supplies one list entry per calendar day between its earliest
 * and latest record. Output, print and closing with OK all run ValidateConfig and then
 * ReflectConfig, which writes the control values back into the caller's own ReportConfigRecord
 * instance. CreateReportInfos reads that record, so it must run after ReflectConfig.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC.Analyzer.Properties;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.Memory;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 日報出力ダイアログ クラスを表します。
    /// </summary>
    public class DayReportDialog : Form
    {
        /// <summary>
        /// レポート情報
        /// </summary>
        private MemoryFile _memoryFileData;

        /// <summary>
        /// 日報出力設定
        /// </summary>
        private ReportConfigRecord _dayReportConfigRecord;

        /// <summary>
        /// デザイナ変数
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 出力対象の日付一覧
        /// </summary>
        private CheckedListBox targetDayCheckedListBox;

        /// <summary>
        /// 日報出力先参照ボタン
        /// </summary>
        private Button dayReportDirectoryReferenceButton;

        /// <summary>
        /// 日報付加情報選択コンボツクス
        /// </summary>
        private ComboBox dayReportSuffixComboBox;

        /// <summary>
        /// 出力対象の日付ラベル
        /// </summary>
        private Label targetDateLabel;

        /// <summary>
        /// 日報付加情報ラベル
        /// </summary>
        private Label dayReportSuffixLabel;

        /// <summary>
        /// 日報ファイル名ラベル
        /// </summary>
        private Label dayReportFileNameLabel;

        /// <summary>
        /// 日報ファイル名テキストボックス
        /// </summary>
        private TextBox dayReportFileNameTextBox;

        /// <summary>
        /// 日報出力先フォルダパスラベル
        /// </summary>
        private Label dayReportDirectoryNamePathLabel;

        /// <summary>
        /// 日報出力先フォルダパステキストボックス
        /// </summary>
        private TextBox dayReportDirectoryNamePathTextBox;

        /// <summary>
        /// 日報テンプレート参照ボタン
        /// </summary>
        private Button dayReportTemplateReferenceButton;

        /// <summary>
        /// 日報テンプレートパスラベル
        /// </summary>
        private Label dayReportTemplatePathLabel;

        /// <summary>
        /// 日報テンプレートパステキストボックス
        /// </summary>
        private TextBox dayReportTemplatePathTextBox;

        /// <summary>
        /// 出力ボタン
        /// </summary>
        private Button outputButton;

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private Button cancelButton;

        /// <summary>
        /// 印刷ボタン
        /// </summary>
        private Button printButton;

        /// <summary>
        /// 決定ボタン
        /// </summary>
        private Button okButton;

        /// <summary>
        /// インスタンスを生成します。
        /// </summary>
        /// <param name="memoryFileData">レポート情報</param>
        /// <param name="dayReportConfigRecord">日報出力条件</param>
        public DayReportDialog(MemoryFile memoryFileData, ReportConfigRecord dayReportConfigRecord)
        {
            // The designer code has to run first because it creates the controls that Initialize
            // fills; before it runs, every control field is null.
            InitializeComponent();

            _memoryFileData = memoryFileData;
            _dayReportConfigRecord = dayReportConfigRecord;

            Initialize(_memoryFileData, _dayReportConfigRecord);
        }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="memoryFileData">レポート情報</param>
        /// <param name="dayReportConfigRecord">日報出力条件</param>
        private void Initialize(MemoryFile memoryFileData, ReportConfigRecord dayReportConfigRecord)
        {
            // Layout must come before display because the day items and the combo data source must
            // exist before the stored selection and checked days can be applied to them.
            InitializeLayout(memoryFileData);
            InitializeDisplay(dayReportConfigRecord);
        }

        /// <summary>
        /// レイアウトの初期化を行います。
        /// </summary>
        /// <param name="memoryFileData">レポート情報</param>
        private void InitializeLayout(MemoryFile memoryFileData)
        {
            // 日報付加情報
            dayReportSuffixComboBox.SetDataSource(CreateDataSource<SuffixType>(item => item.GetDayReportName()));

            // ファイルの最終時間から出力対象の日付項目としてセット

            var memoryRecords = memoryFileData.Records.OrderBy(item => item.Time);
            // With no records the day list stays empty, so ValidateConfig later rejects every
            // action because no day can be checked.
            if (memoryRecords.Count() > 0)
            {
                // The sequence is sorted by Time, so the last element gives the latest day and the
                // first the earliest, both cut to midnight by Date; OrderBy is deferred, so each
                // Count and ElementAt call sorts again.
                var endDate = memoryRecords.ElementAt(memoryRecords.Count() - 1).Time.Date;
                var startDate = memoryRecords.ElementAt(0).Time.Date;

                // Both end days and every day between them are listed, even days with no record;
                // records from the 3rd at 23:00 to the 5th at 01:00 give three items: the 3rd, 4th
                // and 5th.
                for (var targetDay = startDate; targetDay <= endDate; targetDay = targetDay.AddDays(1))
                {
                    // Items are boxed DateTime values at midnight, added unchecked;
                    // InitializeDisplay checks them, and CheckedItems are later cast back to
                    // DateTime.
                    targetDayCheckedListBox.Items.Add(targetDay, false);
                }
            }
        }

        /// <summary>
        /// 出力項目の初期化を行います。
        /// </summary>
        /// <param name="dayReportConfigRecord">日報出力条件</param>
        private void InitializeDisplay(ReportConfigRecord dayReportConfigRecord)
        {
            dayReportTemplatePathTextBox.Text = dayReportConfigRecord.TemplateFilePath;
            dayReportDirectoryNamePathTextBox.Text = dayReportConfigRecord.DirectoryPath;
            dayReportFileNameTextBox.Text = dayReportConfigRecord.FileName;
            dayReportSuffixComboBox.SelectedValue = dayReportConfigRecord.Suffix;

            for (var index = 0; index < targetDayCheckedListBox.Items.Count; index++)
            {
                // The as-cast yields null for any item that is not a DateTime, and such an item
                // stays unchecked.
                var targetDay = targetDayCheckedListBox.Items[index] as DateTime?;
                // A day is checked only if it exactly equals a stored target day, so a stored
                // value with a time part never matches the midnight items; stored days outside the
                // file's range have no item and are dropped when ReflectConfig next rewrites
                // TargetDays.
                targetDayCheckedListBox.SetItemChecked(
                    index,
                    targetDay != null && dayReportConfigRecord.TargetDays.Any(item => item == targetDay.Value));
            }
        }

        /// <summary>
        /// コンボボックスに表示するデータソースを作成します。
        /// </summary>
        /// <typeparam name="T">データソースの型</typeparam>
        /// <param name="converter">データ変換メソッド</param>
        /// <returns>コンボボックスに表示するデータソース</returns>
        private IEnumerable<Tuple<T, string>> CreateDataSource<T>(Func<T, string> converter)
        {
            var dataSource = new List<Tuple<T, string>>();

            // Enum.GetValues returns one entry per enum member, and throws ArgumentException if T
            // is not an enum type.
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                // Each enum value is paired with its display text from the converter, and this
                // pair is what the combo box is bound to.
                dataSource.Add(Tuple.Create(item, converter.Invoke(item)));
            }

            return dataSource;
        }

        /// <summary>
        /// 設定内容を検証を行います。
        /// </summary>
        /// <param name="isPrint">印刷検証するかしないか</param>
        /// <exception cref="InvalidOperationException">検証失敗</exception>
        private void ValidateConfig(bool isPrint)
        {
            // The template checks apply to both printing and file output.
            if (string.IsNullOrEmpty(dayReportTemplatePathTextBox.Text))
            {
                throw new InvalidOperationException(Resources.Shared_TemplateHasNotBeenSet);
            }

            if (!File.Exists(dayReportTemplatePathTextBox.Text))
            {
                throw new InvalidOperationException(Resources.Shared_TemplateFileNotFound);
            }

            // Folder, file name and suffix rules only matter when files are written, so printing
            // skips them.
            if (!isPrint)
            {
                if (string.IsNullOrEmpty(dayReportDirectoryNamePathTextBox.Text))
                {
                    throw new InvalidOperationException(Resources.Shared_OutputDestinationFolderHasNotBeenSet);
                }

                if (string.IsNullOrEmpty(dayReportFileNameTextBox.Text))
                {
                    throw new InvalidOperationException(Resources.Shared_FileNameHasNotBeenSet);
                }

                // Every character is checked against the platform's invalid file name characters,
                // so path separators in the name are rejected as well.
                if (dayReportFileNameTextBox.Text.Any(r => Path.GetInvalidFileNameChars().Contains(r)))
                {
                    throw new InvalidOperationException(Resources.Shared_InvalidFileName);
                }

                // With SuffixType.None only one day may be checked; the cast assumes SelectedValue
                // holds a SuffixType.
                if ((SuffixType)dayReportSuffixComboBox.SelectedValue == SuffixType.None &&
                    targetDayCheckedListBox.CheckedItems.Count > 1)
                {
                    throw new InvalidOperationException(Resources.Shared_CanNotSelectMultipleTargetDaySuffix_None);
                }
            }

            // This check runs after the others, so a missing path or name is reported before a
            // missing day selection.
            if (targetDayCheckedListBox.CheckedItems.Count <= 0)
            {
                throw new InvalidOperationException(Resources.Shared_TargetDayHasNotBeenSelected);
            }
        }

        /// <summary>
        /// 設定内容の反映を行います。
        /// </summary>
        private void ReflectConfig()
        {
            // This mutates the caller's record in place. It is only called after validation
            // passes, so rejected entries are never stored.
            _dayReportConfigRecord.TemplateFilePath = dayReportTemplatePathTextBox.Text;
            _dayReportConfigRecord.DirectoryPath = dayReportDirectoryNamePathTextBox.Text;
            _dayReportConfigRecord.FileName = dayReportFileNameTextBox.Text;
            _dayReportConfigRecord.Suffix = (SuffixType)dayReportSuffixComboBox.SelectedValue;
            // Clear followed by AddRange replaces the whole list with the checked days, kept in
            // list order with the earliest first.
            _dayReportConfigRecord.TargetDays.Clear();
            _dayReportConfigRecord.TargetDays.AddRange(targetDayCheckedListBox.CheckedItems.Cast<DateTime>());
        }

        /// <summary>
        /// 作成する日報情報を列挙する
        /// </summary>
        /// <returns>作成する日報情報</returns>
        private IEnumerable<ReportInfo> CreateReportInfos()
        {
            // Checked days are numbered from 1 in list order, and each number is passed with its
            // day to CreateDaySuffix; three checked days get 1, 2 and 3.
            var number = 1;
            // This is a lazy iterator, so CheckedItems and the record are read when the sequence
            // is enumerated, not when the method is called.
            foreach (DateTime time in targetDayCheckedListBox.CheckedItems)
            {
                // The file name is the base name, then the suffix, then ".xlsx", and it is
                // combined with the output folder.
                var fileName = _dayReportConfigRecord.FileName +
                               _dayReportConfigRecord.Suffix.CreateDaySuffix(number, time) + ".xlsx";
                var dest = Path.Combine(_dayReportConfigRecord.DirectoryPath, fileName);
                yield return new ReportInfo(_dayReportConfigRecord.TemplateFilePath, dest, _memoryFileData, time);

                number++;
            }
        }

        #region イベント

        /// <summary>
        /// 日報テンプレート参照ボタン押下時の処理を行います。
        /// </summary>
        /// <param name="sender">入力ソース</param>
        /// <param name="e">イベント パラメータ</param>
        private void DayReportTemplateReferenceButton_Click(object sender, EventArgs e)
        {
            // The template text box is read-only, so this button is the only way to change the
            // template path in the dialog.
            using (var fileDialog = new OpenFileDialog())
            {
                // The current path prefills the picker, and the text changes only on OK, so
                // cancelling keeps the previous path.
                fileDialog.FileName = dayReportTemplatePathTextBox.Text;
                fileDialog.Filter = Resources.Shared_ReportTemplateFilter;
                var result = fileDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    dayReportTemplatePathTextBox.Text = fileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// 日報出力先参照ボタン押下時の処理を行います。
        /// </summary>
        /// <param name="sender">入力ソース</param>
        /// <param name="e">イベント パラメータ</param>
        private void DayReportDirectoryReferenceButton_Click(object sender, EventArgs e)
        {
            using (var fileDialog = new FolderBrowserDialog())
            {
                // The folder text box is also read-only; the existing path seeds the browser and
                // is replaced only on OK.
                fileDialog.SelectedPath = dayReportDirectoryNamePathTextBox.Text;
                var result = fileDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    dayReportDirectoryNamePathTextBox.Text = fileDialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// 出力ボタン押下時の処理を行います。
        /// </summary>
        /// <param name="sender">入力ソース</param>
        /// <param name="e">イベント パラメータ</param>
        private void OutputButton_Click(object sender, EventArgs e)
        {
            try
            {
                // An exception from validation, from saving the settings or from report generation
                // lands in the catch below and is shown as a failure; the dialog stays open.
                ValidateConfig(false);

                // Settings are stored before generation, so they remain in the record even if
                // ExecuteDaily then throws.
                ReflectConfig();

                ReportUtil.ExecuteDaily(this, CreateReportInfos());

                MessageBox.Show(
                    this,
                    Resources.DayReportDialog_FileOutputSuccessMessage,
                    AppConfigUtil.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                var message = string.Format(Resources.Shared_FailedOutputFormat, ex.Message);
                MessageBox.Show(this, message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 印刷ボタン押下時の処理を行います。
        /// </summary>
        /// <param name="sender">入力ソース</param>
        /// <param name="e">イベント パラメータ</param>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            try
            {
                ValidateConfig(true);

                ReflectConfig();

                // Reverse hands the reports to printing from the last checked day to the first.
                ReportUtil.PrintDaily(this, CreateReportInfos().Reverse());
            }
            catch (Exception ex)
            {
                var message = string.Format(Resources.Shared_FailedPrintFormat, ex.Message);
                MessageBox.Show(this, message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// ダイアログを閉じた時の処理を行います。
        /// </summary>
        /// <param name="sender">入力ソース</param>
        /// <param name="e">イベント パラメータ</param>
        private void DayReportDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close with OK is validated and saved, and it uses print-mode rules, so a
            // folder and file name are not required; any other result closes without touching the
            // record.
            if (DialogResult == DialogResult.OK)
            {
                try
                {
                    ValidateConfig(true);
                    ReflectConfig();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Cancelling the close keeps the dialog open so the user can correct the
                    // entries.
                    e.Cancel = true;
                }
            }
        }

        #endregion

        #region デザイナ

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed on an explicit Dispose call, not from the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(DayReportDialog));
            targetDayCheckedListBox = new CheckedListBox();
            dayReportDirectoryReferenceButton = new Button();
            dayReportSuffixComboBox = new ComboBox();
            targetDateLabel = new Label();
            dayReportSuffixLabel = new Label();
            dayReportFileNameLabel = new Label();
            dayReportFileNameTextBox = new TextBox();
            dayReportDirectoryNamePathLabel = new Label();
            dayReportDirectoryNamePathTextBox = new TextBox();
            dayReportTemplateReferenceButton = new Button();
            dayReportTemplatePathLabel = new Label();
            dayReportTemplatePathTextBox = new TextBox();
            outputButton = new Button();
            cancelButton = new Button();
            printButton = new Button();
            okButton = new Button();
            SuspendLayout();
            // 
            // targetDayCheckedListBox
            // 
            targetDayCheckedListBox.CheckOnClick = true;
            targetDayCheckedListBox.FormattingEnabled = true;
            resources.ApplyResources(targetDayCheckedListBox, "targetDayCheckedListBox");
            targetDayCheckedListBox.Name = "targetDayCheckedListBox";
            // 
            // DayReportDirectoryReferenceButton
            // 
            resources.ApplyResources(dayReportDirectoryReferenceButton, "dayReportDirectoryReferenceButton");
            dayReportDirectoryReferenceButton.Name = "dayReportDirectoryReferenceButton";
            dayReportDirectoryReferenceButton.UseVisualStyleBackColor = true;
            dayReportDirectoryReferenceButton.Click += new EventHandler(DayReportDirectoryReferenceButton_Click);
            // 
            // dayReportSuffixComboBox
            // 
            dayReportSuffixComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            dayReportSuffixComboBox.FormattingEnabled = true;
            dayReportSuffixComboBox.Items.AddRange(new object[]
                                                  {
                                                      resources.GetString("dayReportSuffixComboBox.Items"),
                                                      resources.GetString("dayReportSuffixComboBox.Items1"),
                                                      resources.GetString("dayReportSuffixComboBox.Items2")
                                                  });
            resources.ApplyResources(dayReportSuffixComboBox, "dayReportSuffixComboBox");
            dayReportSuffixComboBox.Name = "dayReportSuffixComboBox";
            // 
            // targetDateLabel
            // 
            resources.ApplyResources(targetDateLabel, "targetDateLabel");
            targetDateLabel.Name = "targetDateLabel";
            // 
            // DayReportSuffixLabel
            // 
            resources.ApplyResources(dayReportSuffixLabel, "dayReportSuffixLabel");
            dayReportSuffixLabel.Name = "dayReportSuffixLabel";
            // 
            // DayReportFileNameLabel
            // 
            resources.ApplyResources(dayReportFileNameLabel, "dayReportFileNameLabel");
            dayReportFileNameLabel.Name = "dayReportFileNameLabel";
            // 
            // DayReportFileNameTextBox
            // 
            resources.ApplyResources(dayReportFileNameTextBox, "dayReportFileNameTextBox");
            dayReportFileNameTextBox.Name = "dayReportFileNameTextBox";
            // 
            // DayReportDirectoryNamePathLabel
            // 
            resources.ApplyResources(dayReportDirectoryNamePathLabel, "dayReportDirectoryNamePathLabel");
            dayReportDirectoryNamePathLabel.Name = "dayReportDirectoryNamePathLabel";
            // 
            // DayReportDirectoryNamePathTextBox
            // 
            dayReportDirectoryNamePathTextBox.BackColor = SystemColors.Window;
            resources.ApplyResources(dayReportDirectoryNamePathTextBox, "dayReportDirectoryNamePathTextBox");
            dayReportDirectoryNamePathTextBox.Name = "dayReportDirectoryNamePathTextBox";
            dayReportDirectoryNamePathTextBox.ReadOnly = true;
            // 
            // DayReportTemplateReferenceButton
            // 
            resources.ApplyResources(dayReportTemplateReferenceButton, "dayReportTemplateReferenceButton");
            dayReportTemplateReferenceButton.Name = "dayReportTemplateReferenceButton";
            dayReportTemplateReferenceButton.UseVisualStyleBackColor = true;
            dayReportTemplateReferenceButton.Click += new EventHandler(DayReportTemplateReferenceButton_Click);
            // 
            // DayReportTemplatePathLabel
            // 
            resources.ApplyResources(dayReportTemplatePathLabel, "dayReportTemplatePathLabel");
            dayReportTemplatePathLabel.Name = "dayReportTemplatePathLabel";
            // 
            // DayReportTemplatePathTextBox
            // 
            dayReportTemplatePathTextBox.BackColor = SystemColors.Window;
            resources.ApplyResources(dayReportTemplatePathTextBox, "dayReportTemplatePathTextBox");
            dayReportTemplatePathTextBox.Name = "dayReportTemplatePathTextBox";
            dayReportTemplatePathTextBox.ReadOnly = true;
            // 
            // outputButton
            // 
            resources.ApplyResources(outputButton, "outputButton");
            outputButton.Name = "outputButton";
            outputButton.UseVisualStyleBackColor = true;
            outputButton.Click += new EventHandler(OutputButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // printButton
            // 
            resources.ApplyResources(printButton, "printButton");
            printButton.Name = "printButton";
            printButton.UseVisualStyleBackColor = true;
            printButton.Click += new EventHandler(PrintButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            // 
            // DayReportDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(okButton);
            Controls.Add(printButton);
            Controls.Add(outputButton);
            Controls.Add(cancelButton);
            Controls.Add(targetDayCheckedListBox);
            Controls.Add(dayReportDirectoryReferenceButton);
            Controls.Add(dayReportSuffixComboBox);
            Controls.Add(targetDateLabel);
            Controls.Add(dayReportSuffixLabel);
            Controls.Add(dayReportFileNameLabel);
            Controls.Add(dayReportFileNameTextBox);
            Controls.Add(dayReportDirectoryNamePathLabel);
            Controls.Add(dayReportDirectoryNamePathTextBox);
            Controls.Add(dayReportTemplateReferenceButton);
            Controls.Add(dayReportTemplatePathLabel);
            Controls.Add(dayReportTemplatePathTextBox);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DayReportDialog";
            ShowInTaskbar = false;
            FormClosing += DayReportDialog_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
