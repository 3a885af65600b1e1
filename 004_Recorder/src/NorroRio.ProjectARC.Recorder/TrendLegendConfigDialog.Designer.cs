namespace NorroRio.ProjectARC.Recorder
{
    partial class TrendLegendConfigDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox showNumDataLegendCheckBox;
        private System.Windows.Forms.GroupBox showGroupBox;
        private System.Windows.Forms.CheckBox showLegendCheckBox;
        private System.Windows.Forms.CheckBox showUnitCheckBox;
        private System.Windows.Forms.CheckBox showNumDataValueCheckBox;
        private System.Windows.Forms.CheckBox showAlarmCheckBox;
        private System.Windows.Forms.CheckBox showScaleCheckBox;
        private System.Windows.Forms.CheckBox showNameCheckBox;
        private System.Windows.Forms.CheckBox showNumberCheckBox;
        private System.Windows.Forms.GroupBox drawStreamGroupBox;
        private System.Windows.Forms.RadioButton rightRadioButton;
        private System.Windows.Forms.RadioButton leftRadioButton;
        private System.Windows.Forms.RadioButton bottomRadioButton;
        private System.Windows.Forms.RadioButton topRadioButton;
        private System.Windows.Forms.Button fontButton;
        private System.Windows.Forms.TextBox fontTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button backColorButton;
        private System.Windows.Forms.TextBox backColorTextBox;
        private System.Windows.Forms.Label backColorLabel;
        private System.Windows.Forms.Button foreColorButton;
        private System.Windows.Forms.TextBox foreColorTextBox;
        private System.Windows.Forms.Label foreColorLabel;
        private System.Windows.Forms.ToolTip fontToolTip;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendLegendConfigDialog));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.showNumDataLegendCheckBox = new System.Windows.Forms.CheckBox();
            this.showGroupBox = new System.Windows.Forms.GroupBox();
            this.showLegendCheckBox = new System.Windows.Forms.CheckBox();
            this.showUnitCheckBox = new System.Windows.Forms.CheckBox();
            this.showNumDataValueCheckBox = new System.Windows.Forms.CheckBox();
            this.showAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.showScaleCheckBox = new System.Windows.Forms.CheckBox();
            this.showNameCheckBox = new System.Windows.Forms.CheckBox();
            this.showNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.drawStreamGroupBox = new System.Windows.Forms.GroupBox();
            this.rightRadioButton = new System.Windows.Forms.RadioButton();
            this.leftRadioButton = new System.Windows.Forms.RadioButton();
            this.bottomRadioButton = new System.Windows.Forms.RadioButton();
            this.topRadioButton = new System.Windows.Forms.RadioButton();
            this.fontButton = new System.Windows.Forms.Button();
            this.fontTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.backColorButton = new System.Windows.Forms.Button();
            this.backColorTextBox = new System.Windows.Forms.TextBox();
            this.backColorLabel = new System.Windows.Forms.Label();
            this.foreColorButton = new System.Windows.Forms.Button();
            this.foreColorTextBox = new System.Windows.Forms.TextBox();
            this.foreColorLabel = new System.Windows.Forms.Label();
            this.fontToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.showGroupBox.SuspendLayout();
            this.drawStreamGroupBox.SuspendLayout();
            this.SuspendLayout();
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
            // showNumDataLegendCheckBox
            // 
            resources.ApplyResources(this.showNumDataLegendCheckBox, "showNumDataLegendCheckBox");
            this.showNumDataLegendCheckBox.Name = "showNumDataLegendCheckBox";
            this.showNumDataLegendCheckBox.UseVisualStyleBackColor = true;
            this.showNumDataLegendCheckBox.CheckedChanged += new System.EventHandler(this.ShowNumDataCheckBox_CheckedChanged);
            // 
            // showGroupBox
            // 
            this.showGroupBox.Controls.Add(this.showLegendCheckBox);
            this.showGroupBox.Controls.Add(this.showUnitCheckBox);
            this.showGroupBox.Controls.Add(this.showNumDataValueCheckBox);
            this.showGroupBox.Controls.Add(this.showAlarmCheckBox);
            this.showGroupBox.Controls.Add(this.showScaleCheckBox);
            this.showGroupBox.Controls.Add(this.showNameCheckBox);
            this.showGroupBox.Controls.Add(this.showNumberCheckBox);
            resources.ApplyResources(this.showGroupBox, "showGroupBox");
            this.showGroupBox.Name = "showGroupBox";
            this.showGroupBox.TabStop = false;
            // 
            // showLegendCheckBox
            // 
            resources.ApplyResources(this.showLegendCheckBox, "showLegendCheckBox");
            this.showLegendCheckBox.Name = "showLegendCheckBox";
            this.showLegendCheckBox.UseVisualStyleBackColor = true;
            // 
            // showUnitCheckBox
            // 
            resources.ApplyResources(this.showUnitCheckBox, "showUnitCheckBox");
            this.showUnitCheckBox.Name = "showUnitCheckBox";
            this.showUnitCheckBox.UseVisualStyleBackColor = true;
            // 
            // showNumDataValueCheckBox
            // 
            resources.ApplyResources(this.showNumDataValueCheckBox, "showNumDataValueCheckBox");
            this.showNumDataValueCheckBox.Name = "showNumDataValueCheckBox";
            this.showNumDataValueCheckBox.UseVisualStyleBackColor = true;
            // 
            // showAlarmCheckBox
            // 
            resources.ApplyResources(this.showAlarmCheckBox, "showAlarmCheckBox");
            this.showAlarmCheckBox.Name = "showAlarmCheckBox";
            this.showAlarmCheckBox.UseVisualStyleBackColor = true;
            // 
            // showScaleCheckBox
            // 
            resources.ApplyResources(this.showScaleCheckBox, "showScaleCheckBox");
            this.showScaleCheckBox.Name = "showScaleCheckBox";
            this.showScaleCheckBox.UseVisualStyleBackColor = true;
            // 
            // showNameCheckBox
            // 
            resources.ApplyResources(this.showNameCheckBox, "showNameCheckBox");
            this.showNameCheckBox.Name = "showNameCheckBox";
            this.showNameCheckBox.UseVisualStyleBackColor = true;
            // 
            // showNumberCheckBox
            // 
            resources.ApplyResources(this.showNumberCheckBox, "showNumberCheckBox");
            this.showNumberCheckBox.Name = "showNumberCheckBox";
            this.showNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // drawStreamGroupBox
            // 
            this.drawStreamGroupBox.Controls.Add(this.rightRadioButton);
            this.drawStreamGroupBox.Controls.Add(this.leftRadioButton);
            this.drawStreamGroupBox.Controls.Add(this.bottomRadioButton);
            this.drawStreamGroupBox.Controls.Add(this.topRadioButton);
            resources.ApplyResources(this.drawStreamGroupBox, "drawStreamGroupBox");
            this.drawStreamGroupBox.Name = "drawStreamGroupBox";
            this.drawStreamGroupBox.TabStop = false;
            // 
            // rightRadioButton
            // 
            resources.ApplyResources(this.rightRadioButton, "rightRadioButton");
            this.rightRadioButton.Name = "rightRadioButton";
            this.rightRadioButton.UseVisualStyleBackColor = true;
            // 
            // leftRadioButton
            // 
            resources.ApplyResources(this.leftRadioButton, "leftRadioButton");
            this.leftRadioButton.Name = "leftRadioButton";
            this.leftRadioButton.UseVisualStyleBackColor = true;
            // 
            // bottomRadioButton
            // 
            resources.ApplyResources(this.bottomRadioButton, "bottomRadioButton");
            this.bottomRadioButton.Name = "bottomRadioButton";
            this.bottomRadioButton.UseVisualStyleBackColor = true;
            // 
            // topRadioButton
            // 
            resources.ApplyResources(this.topRadioButton, "topRadioButton");
            this.topRadioButton.Checked = true;
            this.topRadioButton.Name = "topRadioButton";
            this.topRadioButton.TabStop = true;
            this.topRadioButton.UseVisualStyleBackColor = true;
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
            // foreColorButton
            // 
            resources.ApplyResources(this.foreColorButton, "foreColorButton");
            this.foreColorButton.Name = "foreColorButton";
            this.foreColorButton.UseVisualStyleBackColor = true;
            this.foreColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // foreColorTextBox
            // 
            this.foreColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.foreColorTextBox, "foreColorTextBox");
            this.foreColorTextBox.Name = "foreColorTextBox";
            this.foreColorTextBox.ReadOnly = true;
            this.foreColorTextBox.TabStop = false;
            // 
            // foreColorLabel
            // 
            resources.ApplyResources(this.foreColorLabel, "foreColorLabel");
            this.foreColorLabel.Name = "foreColorLabel";
            // 
            // TrendLegendConfigDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fontButton);
            this.Controls.Add(this.fontTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.backColorButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.backColorTextBox);
            this.Controls.Add(this.showNumDataLegendCheckBox);
            this.Controls.Add(this.backColorLabel);
            this.Controls.Add(this.showGroupBox);
            this.Controls.Add(this.foreColorButton);
            this.Controls.Add(this.drawStreamGroupBox);
            this.Controls.Add(this.foreColorTextBox);
            this.Controls.Add(this.foreColorLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrendLegendConfigDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrendLegendConfigDialog_FormClosing);
            this.showGroupBox.ResumeLayout(false);
            this.showGroupBox.PerformLayout();
            this.drawStreamGroupBox.ResumeLayout(false);
            this.drawStreamGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
