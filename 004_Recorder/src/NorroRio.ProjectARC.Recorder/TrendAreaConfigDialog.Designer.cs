namespace NorroRio.ProjectARC.Recorder
{
    partial class TrendAreaConfigDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendAreaConfigDialog));
            this.scrollModeGroupBox = new System.Windows.Forms.GroupBox();
            this.scrollTimeUnitComboBox = new System.Windows.Forms.ComboBox();
            this.autoRadioButton = new System.Windows.Forms.RadioButton();
            this.scrollTimeComboBox = new System.Windows.Forms.ComboBox();
            this.timeRadioButton = new System.Windows.Forms.RadioButton();
            this.drawStreamGroupBox = new System.Windows.Forms.GroupBox();
            this.verticalRadioButton = new System.Windows.Forms.RadioButton();
            this.horizontalRadioButton = new System.Windows.Forms.RadioButton();
            this.comparingTrendGroupBox = new System.Windows.Forms.GroupBox();
            this.comparingTimeUnitComboBox = new System.Windows.Forms.ComboBox();
            this.hiddenRadioButton = new System.Windows.Forms.RadioButton();
            this.comparingTimeComboBox = new System.Windows.Forms.ComboBox();
            this.viewRadioButton = new System.Windows.Forms.RadioButton();
            this.backColorButton = new System.Windows.Forms.Button();
            this.backColorTextBox = new System.Windows.Forms.TextBox();
            this.backColorLabel = new System.Windows.Forms.Label();
            this.axisTimeForeColorButton = new System.Windows.Forms.Button();
            this.axisTimeForeColorTextBox = new System.Windows.Forms.TextBox();
            this.axisTimeForeColorLabel = new System.Windows.Forms.Label();
            this.boarderSelectLabel = new System.Windows.Forms.Label();
            this.boarderSelectComboBox = new System.Windows.Forms.ComboBox();
            this.referenceScaleComboBox = new System.Windows.Forms.ComboBox();
            this.referenceScaleLabel = new System.Windows.Forms.Label();
            this.boarderColorButton = new System.Windows.Forms.Button();
            this.boarderColorTextBox = new System.Windows.Forms.TextBox();
            this.boarderColorLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.fontButton = new System.Windows.Forms.Button();
            this.fontTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.fontToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.scrollModeGroupBox.SuspendLayout();
            this.drawStreamGroupBox.SuspendLayout();
            this.comparingTrendGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // scrollModeGroupBox
            // 
            this.scrollModeGroupBox.Controls.Add(this.scrollTimeUnitComboBox);
            this.scrollModeGroupBox.Controls.Add(this.autoRadioButton);
            this.scrollModeGroupBox.Controls.Add(this.scrollTimeComboBox);
            this.scrollModeGroupBox.Controls.Add(this.timeRadioButton);
            resources.ApplyResources(this.scrollModeGroupBox, "scrollModeGroupBox");
            this.scrollModeGroupBox.Name = "scrollModeGroupBox";
            this.scrollModeGroupBox.TabStop = false;
            // 
            // scrollTimeUnitComboBox
            // 
            this.scrollTimeUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scrollTimeUnitComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.scrollTimeUnitComboBox, "scrollTimeUnitComboBox");
            this.scrollTimeUnitComboBox.Name = "scrollTimeUnitComboBox";
            this.scrollTimeUnitComboBox.SelectedValueChanged += new System.EventHandler(this.ScrollTimeUnitComboBox_SelectedValueChanged);
            // 
            // autoRadioButton
            // 
            resources.ApplyResources(this.autoRadioButton, "autoRadioButton");
            this.autoRadioButton.Name = "autoRadioButton";
            this.autoRadioButton.TabStop = true;
            this.autoRadioButton.UseVisualStyleBackColor = true;
            this.autoRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // scrollTimeComboBox
            // 
            this.scrollTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scrollTimeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.scrollTimeComboBox, "scrollTimeComboBox");
            this.scrollTimeComboBox.Name = "scrollTimeComboBox";
            // 
            // timeRadioButton
            // 
            resources.ApplyResources(this.timeRadioButton, "timeRadioButton");
            this.timeRadioButton.Name = "timeRadioButton";
            this.timeRadioButton.TabStop = true;
            this.timeRadioButton.UseVisualStyleBackColor = true;
            this.timeRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // drawStreamGroupBox
            // 
            this.drawStreamGroupBox.Controls.Add(this.verticalRadioButton);
            this.drawStreamGroupBox.Controls.Add(this.horizontalRadioButton);
            resources.ApplyResources(this.drawStreamGroupBox, "drawStreamGroupBox");
            this.drawStreamGroupBox.Name = "drawStreamGroupBox";
            this.drawStreamGroupBox.TabStop = false;
            // 
            // verticalRadioButton
            // 
            resources.ApplyResources(this.verticalRadioButton, "verticalRadioButton");
            this.verticalRadioButton.Name = "verticalRadioButton";
            this.verticalRadioButton.TabStop = true;
            this.verticalRadioButton.UseVisualStyleBackColor = true;
            // 
            // horizontalRadioButton
            // 
            resources.ApplyResources(this.horizontalRadioButton, "horizontalRadioButton");
            this.horizontalRadioButton.Name = "horizontalRadioButton";
            this.horizontalRadioButton.TabStop = true;
            this.horizontalRadioButton.UseVisualStyleBackColor = true;
            // 
            // comparingTrendGroupBox
            // 
            this.comparingTrendGroupBox.Controls.Add(this.comparingTimeUnitComboBox);
            this.comparingTrendGroupBox.Controls.Add(this.hiddenRadioButton);
            this.comparingTrendGroupBox.Controls.Add(this.comparingTimeComboBox);
            this.comparingTrendGroupBox.Controls.Add(this.viewRadioButton);
            resources.ApplyResources(this.comparingTrendGroupBox, "comparingTrendGroupBox");
            this.comparingTrendGroupBox.Name = "comparingTrendGroupBox";
            this.comparingTrendGroupBox.TabStop = false;
            // 
            // comparingTimeUnitComboBox
            // 
            this.comparingTimeUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comparingTimeUnitComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.comparingTimeUnitComboBox, "comparingTimeUnitComboBox");
            this.comparingTimeUnitComboBox.Name = "comparingTimeUnitComboBox";
            this.comparingTimeUnitComboBox.SelectedValueChanged += new System.EventHandler(this.ComparingTimeUnitComboBox_SelectedValueChanged);
            // 
            // hiddenRadioButton
            // 
            resources.ApplyResources(this.hiddenRadioButton, "hiddenRadioButton");
            this.hiddenRadioButton.Name = "hiddenRadioButton";
            this.hiddenRadioButton.TabStop = true;
            this.hiddenRadioButton.UseVisualStyleBackColor = true;
            this.hiddenRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // comparingTimeComboBox
            // 
            this.comparingTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comparingTimeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.comparingTimeComboBox, "comparingTimeComboBox");
            this.comparingTimeComboBox.Name = "comparingTimeComboBox";
            // 
            // viewRadioButton
            // 
            resources.ApplyResources(this.viewRadioButton, "viewRadioButton");
            this.viewRadioButton.Name = "viewRadioButton";
            this.viewRadioButton.TabStop = true;
            this.viewRadioButton.UseVisualStyleBackColor = true;
            this.viewRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // backColorButton
            // 
            resources.ApplyResources(this.backColorButton, "backColorButton");
            this.backColorButton.Name = "backColorButton";
            this.backColorButton.UseVisualStyleBackColor = true;
            this.backColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // backColorTextBox
            // 
            this.backColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.backColorTextBox, "backColorTextBox");
            this.backColorTextBox.Name = "backColorTextBox";
            this.backColorTextBox.ReadOnly = true;
            this.backColorTextBox.TabStop = false;
            // 
            // backColorLabel
            // 
            resources.ApplyResources(this.backColorLabel, "backColorLabel");
            this.backColorLabel.Name = "backColorLabel";
            // 
            // axisTimeForeColorButton
            // 
            resources.ApplyResources(this.axisTimeForeColorButton, "axisTimeForeColorButton");
            this.axisTimeForeColorButton.Name = "axisTimeForeColorButton";
            this.axisTimeForeColorButton.UseVisualStyleBackColor = true;
            this.axisTimeForeColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // axisTimeForeColorTextBox
            // 
            this.axisTimeForeColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.axisTimeForeColorTextBox, "axisTimeForeColorTextBox");
            this.axisTimeForeColorTextBox.Name = "axisTimeForeColorTextBox";
            this.axisTimeForeColorTextBox.ReadOnly = true;
            this.axisTimeForeColorTextBox.TabStop = false;
            // 
            // axisTimeForeColorLabel
            // 
            resources.ApplyResources(this.axisTimeForeColorLabel, "axisTimeForeColorLabel");
            this.axisTimeForeColorLabel.Name = "axisTimeForeColorLabel";
            // 
            // boarderSelectLabel
            // 
            resources.ApplyResources(this.boarderSelectLabel, "boarderSelectLabel");
            this.boarderSelectLabel.Name = "boarderSelectLabel";
            // 
            // boarderSelectComboBox
            // 
            this.boarderSelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.boarderSelectComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.boarderSelectComboBox, "boarderSelectComboBox");
            this.boarderSelectComboBox.Name = "boarderSelectComboBox";
            // 
            // referenceScaleComboBox
            // 
            this.referenceScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.referenceScaleComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.referenceScaleComboBox, "referenceScaleComboBox");
            this.referenceScaleComboBox.Name = "referenceScaleComboBox";
            // 
            // referenceScaleLabel
            // 
            resources.ApplyResources(this.referenceScaleLabel, "referenceScaleLabel");
            this.referenceScaleLabel.Name = "referenceScaleLabel";
            // 
            // boarderColorButton
            // 
            resources.ApplyResources(this.boarderColorButton, "boarderColorButton");
            this.boarderColorButton.Name = "boarderColorButton";
            this.boarderColorButton.UseVisualStyleBackColor = true;
            this.boarderColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // boarderColorTextBox
            // 
            this.boarderColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.boarderColorTextBox, "boarderColorTextBox");
            this.boarderColorTextBox.Name = "boarderColorTextBox";
            this.boarderColorTextBox.ReadOnly = true;
            this.boarderColorTextBox.TabStop = false;
            // 
            // boarderColorLabel
            // 
            resources.ApplyResources(this.boarderColorLabel, "boarderColorLabel");
            this.boarderColorLabel.Name = "boarderColorLabel";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // fontButton
            // 
            resources.ApplyResources(this.fontButton, "fontButton");
            this.fontButton.Name = "fontButton";
            this.fontButton.UseVisualStyleBackColor = true;
            this.fontButton.Click += new System.EventHandler(this.FontButton_Click);
            // 
            // fontTextBox
            // 
            this.fontTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.fontTextBox, "fontTextBox");
            this.fontTextBox.Name = "fontTextBox";
            this.fontTextBox.ReadOnly = true;
            this.fontTextBox.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // TrendAreaConfigDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fontButton);
            this.Controls.Add(this.fontTextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.boarderColorButton);
            this.Controls.Add(this.boarderColorTextBox);
            this.Controls.Add(this.boarderColorLabel);
            this.Controls.Add(this.referenceScaleComboBox);
            this.Controls.Add(this.referenceScaleLabel);
            this.Controls.Add(this.boarderSelectComboBox);
            this.Controls.Add(this.boarderSelectLabel);
            this.Controls.Add(this.axisTimeForeColorButton);
            this.Controls.Add(this.axisTimeForeColorTextBox);
            this.Controls.Add(this.axisTimeForeColorLabel);
            this.Controls.Add(this.backColorButton);
            this.Controls.Add(this.backColorTextBox);
            this.Controls.Add(this.backColorLabel);
            this.Controls.Add(this.comparingTrendGroupBox);
            this.Controls.Add(this.drawStreamGroupBox);
            this.Controls.Add(this.scrollModeGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrendAreaConfigDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrendAreaConfigDialog_FormClosing);
            this.scrollModeGroupBox.ResumeLayout(false);
            this.scrollModeGroupBox.PerformLayout();
            this.drawStreamGroupBox.ResumeLayout(false);
            this.drawStreamGroupBox.PerformLayout();
            this.comparingTrendGroupBox.ResumeLayout(false);
            this.comparingTrendGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox scrollModeGroupBox;
        private System.Windows.Forms.RadioButton autoRadioButton;
        private System.Windows.Forms.RadioButton timeRadioButton;
        private System.Windows.Forms.GroupBox drawStreamGroupBox;
        private System.Windows.Forms.RadioButton verticalRadioButton;
        private System.Windows.Forms.RadioButton horizontalRadioButton;
        private System.Windows.Forms.ComboBox scrollTimeUnitComboBox;
        private System.Windows.Forms.ComboBox scrollTimeComboBox;
        private System.Windows.Forms.GroupBox comparingTrendGroupBox;
        private System.Windows.Forms.ComboBox comparingTimeUnitComboBox;
        private System.Windows.Forms.RadioButton hiddenRadioButton;
        private System.Windows.Forms.ComboBox comparingTimeComboBox;
        private System.Windows.Forms.RadioButton viewRadioButton;
        private System.Windows.Forms.Button backColorButton;
        private System.Windows.Forms.TextBox backColorTextBox;
        private System.Windows.Forms.Label backColorLabel;
        private System.Windows.Forms.Button axisTimeForeColorButton;
        private System.Windows.Forms.TextBox axisTimeForeColorTextBox;
        private System.Windows.Forms.Label axisTimeForeColorLabel;
        private System.Windows.Forms.Label boarderSelectLabel;
        private System.Windows.Forms.ComboBox boarderSelectComboBox;
        private System.Windows.Forms.ComboBox referenceScaleComboBox;
        private System.Windows.Forms.Label referenceScaleLabel;
        private System.Windows.Forms.Button boarderColorButton;
        private System.Windows.Forms.TextBox boarderColorTextBox;
        private System.Windows.Forms.Label boarderColorLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button fontButton;
        private System.Windows.Forms.TextBox fontTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolTip fontToolTip;
    }
}
