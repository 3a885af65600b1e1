using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Analyzer {
    partial class MonthReportDialog {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components = null;

        [SuppressMessage("Minor Code Smell", "S1172:未使用のメソッド パラメーターを削除する必要があります", Justification = "<保留中>")]
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonthReportDialog));
            this.targetMonthCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.monthReportDirectoryReferenceButton = new System.Windows.Forms.Button();
            this.monthReportSuffixComboBox = new System.Windows.Forms.ComboBox();
            this.targetMonthLabel = new System.Windows.Forms.Label();
            this.monthReportSuffixLabel = new System.Windows.Forms.Label();
            this.monthReportFileNameLabel = new System.Windows.Forms.Label();
            this.monthReportFileNameTextBox = new System.Windows.Forms.TextBox();
            this.monthReportDirectoryNamePathLabel = new System.Windows.Forms.Label();
            this.monthReportDirectoryNamePathTextBox = new System.Windows.Forms.TextBox();
            this.monthReportTemplateReferenceButton = new System.Windows.Forms.Button();
            this.monthReportTemplatePathLabel = new System.Windows.Forms.Label();
            this.monthReportTemplatePathTextBox = new System.Windows.Forms.TextBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.outputButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // targetMonthCheckedListBox
            // 
            this.targetMonthCheckedListBox.CheckOnClick = true;
            this.targetMonthCheckedListBox.FormatString = "yyyy/MM";
            this.targetMonthCheckedListBox.FormattingEnabled = true;
            resources.ApplyResources(this.targetMonthCheckedListBox, "targetMonthCheckedListBox");
            this.targetMonthCheckedListBox.Name = "targetMonthCheckedListBox";
            // 
            // monthReportDirectoryReferenceButton
            // 
            resources.ApplyResources(this.monthReportDirectoryReferenceButton, "monthReportDirectoryReferenceButton");
            this.monthReportDirectoryReferenceButton.Name = "monthReportDirectoryReferenceButton";
            this.monthReportDirectoryReferenceButton.UseVisualStyleBackColor = true;
            this.monthReportDirectoryReferenceButton.Click += new System.EventHandler(this.MonthReportDirectoryReferenceButton_Click);
            // 
            // monthReportSuffixComboBox
            // 
            this.monthReportSuffixComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthReportSuffixComboBox.FormattingEnabled = true;
            this.monthReportSuffixComboBox.Items.AddRange(new object[] {
            resources.GetString("monthReportSuffixComboBox.Items"),
            resources.GetString("monthReportSuffixComboBox.Items1"),
            resources.GetString("monthReportSuffixComboBox.Items2")});
            resources.ApplyResources(this.monthReportSuffixComboBox, "monthReportSuffixComboBox");
            this.monthReportSuffixComboBox.Name = "monthReportSuffixComboBox";
            // 
            // targetMonthLabel
            // 
            resources.ApplyResources(this.targetMonthLabel, "targetMonthLabel");
            this.targetMonthLabel.Name = "targetMonthLabel";
            // 
            // monthReportSuffixLabel
            // 
            resources.ApplyResources(this.monthReportSuffixLabel, "monthReportSuffixLabel");
            this.monthReportSuffixLabel.Name = "monthReportSuffixLabel";
            // 
            // monthReportFileNameLabel
            // 
            resources.ApplyResources(this.monthReportFileNameLabel, "monthReportFileNameLabel");
            this.monthReportFileNameLabel.Name = "monthReportFileNameLabel";
            // 
            // monthReportFileNameTextBox
            // 
            resources.ApplyResources(this.monthReportFileNameTextBox, "monthReportFileNameTextBox");
            this.monthReportFileNameTextBox.Name = "monthReportFileNameTextBox";
            // 
            // monthReportDirectoryNamePathLabel
            // 
            resources.ApplyResources(this.monthReportDirectoryNamePathLabel, "monthReportDirectoryNamePathLabel");
            this.monthReportDirectoryNamePathLabel.Name = "monthReportDirectoryNamePathLabel";
            // 
            // monthReportDirectoryNamePathTextBox
            // 
            this.monthReportDirectoryNamePathTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.monthReportDirectoryNamePathTextBox, "monthReportDirectoryNamePathTextBox");
            this.monthReportDirectoryNamePathTextBox.Name = "monthReportDirectoryNamePathTextBox";
            this.monthReportDirectoryNamePathTextBox.ReadOnly = true;
            // 
            // monthReportTemplateReferenceButton
            // 
            resources.ApplyResources(this.monthReportTemplateReferenceButton, "monthReportTemplateReferenceButton");
            this.monthReportTemplateReferenceButton.Name = "monthReportTemplateReferenceButton";
            this.monthReportTemplateReferenceButton.UseVisualStyleBackColor = true;
            this.monthReportTemplateReferenceButton.Click += new System.EventHandler(this.MonthReportTemplateReferenceButton_Click);
            // 
            // monthReportTemplatePathLabel
            // 
            resources.ApplyResources(this.monthReportTemplatePathLabel, "monthReportTemplatePathLabel");
            this.monthReportTemplatePathLabel.Name = "monthReportTemplatePathLabel";
            // 
            // monthReportTemplatePathTextBox
            // 
            this.monthReportTemplatePathTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.monthReportTemplatePathTextBox, "monthReportTemplatePathTextBox");
            this.monthReportTemplatePathTextBox.Name = "monthReportTemplatePathTextBox";
            this.monthReportTemplatePathTextBox.ReadOnly = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // outputButton
            // 
            resources.ApplyResources(this.outputButton, "outputButton");
            this.outputButton.Name = "outputButton";
            this.outputButton.UseVisualStyleBackColor = true;
            this.outputButton.Click += new System.EventHandler(this.OutputButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // MonthReportDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.outputButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.targetMonthCheckedListBox);
            this.Controls.Add(this.monthReportDirectoryReferenceButton);
            this.Controls.Add(this.monthReportTemplatePathLabel);
            this.Controls.Add(this.monthReportSuffixComboBox);
            this.Controls.Add(this.monthReportTemplatePathTextBox);
            this.Controls.Add(this.targetMonthLabel);
            this.Controls.Add(this.monthReportTemplateReferenceButton);
            this.Controls.Add(this.monthReportSuffixLabel);
            this.Controls.Add(this.monthReportDirectoryNamePathTextBox);
            this.Controls.Add(this.monthReportFileNameLabel);
            this.Controls.Add(this.monthReportDirectoryNamePathLabel);
            this.Controls.Add(this.monthReportFileNameTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MonthReportDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MonthReportDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private CheckedListBox targetMonthCheckedListBox;
        private Button monthReportDirectoryReferenceButton;
        private ComboBox monthReportSuffixComboBox;
        private Label targetMonthLabel;
        private Label monthReportSuffixLabel;
        private Label monthReportFileNameLabel;
        private TextBox monthReportFileNameTextBox;
        private Label monthReportDirectoryNamePathLabel;
        private TextBox monthReportDirectoryNamePathTextBox;
        private Button monthReportTemplateReferenceButton;
        private Label monthReportTemplatePathLabel;
        private TextBox monthReportTemplatePathTextBox;
        private Button cancelButton;
        private Button printButton;
        private Button outputButton;
        private Button okButton;
        #endregion
    }
}
