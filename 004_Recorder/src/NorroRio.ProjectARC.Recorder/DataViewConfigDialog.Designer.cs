namespace NorroRio.ProjectARC.Recorder
{
    partial class DataViewConfigDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataViewConfigDialog));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.unevenLineGroupBox = new System.Windows.Forms.GroupBox();
            this.unevenBackColorButton = new System.Windows.Forms.Button();
            this.unevenBackColorTextBox = new System.Windows.Forms.TextBox();
            this.unevenBackColorLabel = new System.Windows.Forms.Label();
            this.unevenForeColorButton = new System.Windows.Forms.Button();
            this.unevenForeColorTextBox = new System.Windows.Forms.TextBox();
            this.unevenForeColorLabel = new System.Windows.Forms.Label();
            this.evenLineGroupBox = new System.Windows.Forms.GroupBox();
            this.evenBackColorButton = new System.Windows.Forms.Button();
            this.evenBackColorTextBox = new System.Windows.Forms.TextBox();
            this.evenBackColorLabel = new System.Windows.Forms.Label();
            this.evenForeColorButton = new System.Windows.Forms.Button();
            this.evenForeColorTextBox = new System.Windows.Forms.TextBox();
            this.evenForeColorLabel = new System.Windows.Forms.Label();
            this.AlarmGroupBox = new System.Windows.Forms.GroupBox();
            this.alarmBackColorButton = new System.Windows.Forms.Button();
            this.alarmBackColorTextBox = new System.Windows.Forms.TextBox();
            this.alarmBackColorLabel = new System.Windows.Forms.Label();
            this.alarmForeColorButton = new System.Windows.Forms.Button();
            this.alarmForeColorTextBox = new System.Windows.Forms.TextBox();
            this.alarmForeColorLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.fontButton = new System.Windows.Forms.Button();
            this.fontTextBox = new System.Windows.Forms.TextBox();
            this.showGroupBox = new System.Windows.Forms.GroupBox();
            this.showUnitCheckBox = new System.Windows.Forms.CheckBox();
            this.showNumDataCheckBox = new System.Windows.Forms.CheckBox();
            this.showAlarm4CheckBox = new System.Windows.Forms.CheckBox();
            this.showAlarm3CheckBox = new System.Windows.Forms.CheckBox();
            this.showAlarm2CheckBox = new System.Windows.Forms.CheckBox();
            this.showAlarm1CheckBox = new System.Windows.Forms.CheckBox();
            this.showNameCheckBox = new System.Windows.Forms.CheckBox();
            this.showNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.fontToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.unevenLineGroupBox.SuspendLayout();
            this.evenLineGroupBox.SuspendLayout();
            this.AlarmGroupBox.SuspendLayout();
            this.showGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // unevenLineGroupBox
            // 
            this.unevenLineGroupBox.Controls.Add(this.unevenBackColorButton);
            this.unevenLineGroupBox.Controls.Add(this.unevenBackColorTextBox);
            this.unevenLineGroupBox.Controls.Add(this.unevenBackColorLabel);
            this.unevenLineGroupBox.Controls.Add(this.unevenForeColorButton);
            this.unevenLineGroupBox.Controls.Add(this.unevenForeColorTextBox);
            this.unevenLineGroupBox.Controls.Add(this.unevenForeColorLabel);
            resources.ApplyResources(this.unevenLineGroupBox, "unevenLineGroupBox");
            this.unevenLineGroupBox.Name = "unevenLineGroupBox";
            this.unevenLineGroupBox.TabStop = false;
            // 
            // unevenBackColorButton
            // 
            resources.ApplyResources(this.unevenBackColorButton, "unevenBackColorButton");
            this.unevenBackColorButton.Name = "unevenBackColorButton";
            this.unevenBackColorButton.UseVisualStyleBackColor = true;
            this.unevenBackColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // unevenBackColorTextBox
            // 
            this.unevenBackColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.unevenBackColorTextBox, "unevenBackColorTextBox");
            this.unevenBackColorTextBox.Name = "unevenBackColorTextBox";
            this.unevenBackColorTextBox.ReadOnly = true;
            this.unevenBackColorTextBox.TabStop = false;
            // 
            // unevenBackColorLabel
            // 
            resources.ApplyResources(this.unevenBackColorLabel, "unevenBackColorLabel");
            this.unevenBackColorLabel.Name = "unevenBackColorLabel";
            // 
            // unevenForeColorButton
            // 
            resources.ApplyResources(this.unevenForeColorButton, "unevenForeColorButton");
            this.unevenForeColorButton.Name = "unevenForeColorButton";
            this.unevenForeColorButton.UseVisualStyleBackColor = true;
            this.unevenForeColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // unevenForeColorTextBox
            // 
            this.unevenForeColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.unevenForeColorTextBox, "unevenForeColorTextBox");
            this.unevenForeColorTextBox.Name = "unevenForeColorTextBox";
            this.unevenForeColorTextBox.ReadOnly = true;
            this.unevenForeColorTextBox.TabStop = false;
            // 
            // unevenForeColorLabel
            // 
            resources.ApplyResources(this.unevenForeColorLabel, "unevenForeColorLabel");
            this.unevenForeColorLabel.Name = "unevenForeColorLabel";
            // 
            // evenLineGroupBox
            // 
            this.evenLineGroupBox.Controls.Add(this.evenBackColorButton);
            this.evenLineGroupBox.Controls.Add(this.evenBackColorTextBox);
            this.evenLineGroupBox.Controls.Add(this.evenBackColorLabel);
            this.evenLineGroupBox.Controls.Add(this.evenForeColorButton);
            this.evenLineGroupBox.Controls.Add(this.evenForeColorTextBox);
            this.evenLineGroupBox.Controls.Add(this.evenForeColorLabel);
            resources.ApplyResources(this.evenLineGroupBox, "evenLineGroupBox");
            this.evenLineGroupBox.Name = "evenLineGroupBox";
            this.evenLineGroupBox.TabStop = false;
            // 
            // evenBackColorButton
            // 
            resources.ApplyResources(this.evenBackColorButton, "evenBackColorButton");
            this.evenBackColorButton.Name = "evenBackColorButton";
            this.evenBackColorButton.UseVisualStyleBackColor = true;
            this.evenBackColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // evenBackColorTextBox
            // 
            this.evenBackColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.evenBackColorTextBox, "evenBackColorTextBox");
            this.evenBackColorTextBox.Name = "evenBackColorTextBox";
            this.evenBackColorTextBox.ReadOnly = true;
            this.evenBackColorTextBox.TabStop = false;
            // 
            // evenBackColorLabel
            // 
            resources.ApplyResources(this.evenBackColorLabel, "evenBackColorLabel");
            this.evenBackColorLabel.Name = "evenBackColorLabel";
            // 
            // evenForeColorButton
            // 
            resources.ApplyResources(this.evenForeColorButton, "evenForeColorButton");
            this.evenForeColorButton.Name = "evenForeColorButton";
            this.evenForeColorButton.UseVisualStyleBackColor = true;
            this.evenForeColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // evenForeColorTextBox
            // 
            this.evenForeColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.evenForeColorTextBox, "evenForeColorTextBox");
            this.evenForeColorTextBox.Name = "evenForeColorTextBox";
            this.evenForeColorTextBox.ReadOnly = true;
            this.evenForeColorTextBox.TabStop = false;
            // 
            // evenForeColorLabel
            // 
            resources.ApplyResources(this.evenForeColorLabel, "evenForeColorLabel");
            this.evenForeColorLabel.Name = "evenForeColorLabel";
            // 
            // AlarmGroupBox
            // 
            this.AlarmGroupBox.Controls.Add(this.alarmBackColorButton);
            this.AlarmGroupBox.Controls.Add(this.alarmBackColorTextBox);
            this.AlarmGroupBox.Controls.Add(this.alarmBackColorLabel);
            this.AlarmGroupBox.Controls.Add(this.alarmForeColorButton);
            this.AlarmGroupBox.Controls.Add(this.alarmForeColorTextBox);
            this.AlarmGroupBox.Controls.Add(this.alarmForeColorLabel);
            resources.ApplyResources(this.AlarmGroupBox, "AlarmGroupBox");
            this.AlarmGroupBox.Name = "AlarmGroupBox";
            this.AlarmGroupBox.TabStop = false;
            // 
            // alarmBackColorButton
            // 
            resources.ApplyResources(this.alarmBackColorButton, "alarmBackColorButton");
            this.alarmBackColorButton.Name = "alarmBackColorButton";
            this.alarmBackColorButton.UseVisualStyleBackColor = true;
            this.alarmBackColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // alarmBackColorTextBox
            // 
            this.alarmBackColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.alarmBackColorTextBox, "alarmBackColorTextBox");
            this.alarmBackColorTextBox.Name = "alarmBackColorTextBox";
            this.alarmBackColorTextBox.ReadOnly = true;
            this.alarmBackColorTextBox.TabStop = false;
            // 
            // alarmBackColorLabel
            // 
            resources.ApplyResources(this.alarmBackColorLabel, "alarmBackColorLabel");
            this.alarmBackColorLabel.Name = "alarmBackColorLabel";
            // 
            // alarmForeColorButton
            // 
            resources.ApplyResources(this.alarmForeColorButton, "alarmForeColorButton");
            this.alarmForeColorButton.Name = "alarmForeColorButton";
            this.alarmForeColorButton.UseVisualStyleBackColor = true;
            this.alarmForeColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // alarmForeColorTextBox
            // 
            this.alarmForeColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.alarmForeColorTextBox, "alarmForeColorTextBox");
            this.alarmForeColorTextBox.Name = "alarmForeColorTextBox";
            this.alarmForeColorTextBox.ReadOnly = true;
            this.alarmForeColorTextBox.TabStop = false;
            // 
            // alarmForeColorLabel
            // 
            resources.ApplyResources(this.alarmForeColorLabel, "alarmForeColorLabel");
            this.alarmForeColorLabel.Name = "alarmForeColorLabel";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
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
            // showGroupBox
            // 
            this.showGroupBox.Controls.Add(this.showUnitCheckBox);
            this.showGroupBox.Controls.Add(this.showNumDataCheckBox);
            this.showGroupBox.Controls.Add(this.showAlarm4CheckBox);
            this.showGroupBox.Controls.Add(this.showAlarm3CheckBox);
            this.showGroupBox.Controls.Add(this.showAlarm2CheckBox);
            this.showGroupBox.Controls.Add(this.showAlarm1CheckBox);
            this.showGroupBox.Controls.Add(this.showNameCheckBox);
            this.showGroupBox.Controls.Add(this.showNumberCheckBox);
            resources.ApplyResources(this.showGroupBox, "showGroupBox");
            this.showGroupBox.Name = "showGroupBox";
            this.showGroupBox.TabStop = false;
            // 
            // showUnitCheckBox
            // 
            resources.ApplyResources(this.showUnitCheckBox, "showUnitCheckBox");
            this.showUnitCheckBox.Name = "showUnitCheckBox";
            this.showUnitCheckBox.UseVisualStyleBackColor = true;
            // 
            // showNumDataCheckBox
            // 
            resources.ApplyResources(this.showNumDataCheckBox, "showNumDataCheckBox");
            this.showNumDataCheckBox.Name = "showNumDataCheckBox";
            this.showNumDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // showAlarm4CheckBox
            // 
            resources.ApplyResources(this.showAlarm4CheckBox, "showAlarm4CheckBox");
            this.showAlarm4CheckBox.Name = "showAlarm4CheckBox";
            this.showAlarm4CheckBox.UseVisualStyleBackColor = true;
            // 
            // showAlarm3CheckBox
            // 
            resources.ApplyResources(this.showAlarm3CheckBox, "showAlarm3CheckBox");
            this.showAlarm3CheckBox.Name = "showAlarm3CheckBox";
            this.showAlarm3CheckBox.UseVisualStyleBackColor = true;
            // 
            // showAlarm2CheckBox
            // 
            resources.ApplyResources(this.showAlarm2CheckBox, "showAlarm2CheckBox");
            this.showAlarm2CheckBox.Name = "showAlarm2CheckBox";
            this.showAlarm2CheckBox.UseVisualStyleBackColor = true;
            // 
            // showAlarm1CheckBox
            // 
            resources.ApplyResources(this.showAlarm1CheckBox, "showAlarm1CheckBox");
            this.showAlarm1CheckBox.Name = "showAlarm1CheckBox";
            this.showAlarm1CheckBox.UseVisualStyleBackColor = true;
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
            // DataViewConfigDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.showGroupBox);
            this.Controls.Add(this.fontButton);
            this.Controls.Add(this.fontTextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.unevenLineGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.evenLineGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.AlarmGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataViewConfigDialog";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataViewConfigDialog_FormClosed);
            this.unevenLineGroupBox.ResumeLayout(false);
            this.unevenLineGroupBox.PerformLayout();
            this.evenLineGroupBox.ResumeLayout(false);
            this.evenLineGroupBox.PerformLayout();
            this.AlarmGroupBox.ResumeLayout(false);
            this.AlarmGroupBox.PerformLayout();
            this.showGroupBox.ResumeLayout(false);
            this.showGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.GroupBox unevenLineGroupBox;
        private System.Windows.Forms.Label unevenForeColorLabel;
        private System.Windows.Forms.Button unevenBackColorButton;
        private System.Windows.Forms.TextBox unevenBackColorTextBox;
        private System.Windows.Forms.Label unevenBackColorLabel;
        private System.Windows.Forms.Button unevenForeColorButton;
        private System.Windows.Forms.TextBox unevenForeColorTextBox;
        private System.Windows.Forms.GroupBox evenLineGroupBox;
        private System.Windows.Forms.Button evenBackColorButton;
        private System.Windows.Forms.TextBox evenBackColorTextBox;
        private System.Windows.Forms.Label evenBackColorLabel;
        private System.Windows.Forms.Button evenForeColorButton;
        private System.Windows.Forms.TextBox evenForeColorTextBox;
        private System.Windows.Forms.Label evenForeColorLabel;
        private System.Windows.Forms.GroupBox AlarmGroupBox;
        private System.Windows.Forms.Button alarmBackColorButton;
        private System.Windows.Forms.TextBox alarmBackColorTextBox;
        private System.Windows.Forms.Label alarmBackColorLabel;
        private System.Windows.Forms.Button alarmForeColorButton;
        private System.Windows.Forms.TextBox alarmForeColorTextBox;
        private System.Windows.Forms.Label alarmForeColorLabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button fontButton;
        private System.Windows.Forms.TextBox fontTextBox;
        private System.Windows.Forms.GroupBox showGroupBox;
        private System.Windows.Forms.CheckBox showNumberCheckBox;
        private System.Windows.Forms.CheckBox showNameCheckBox;
        private System.Windows.Forms.CheckBox showAlarm1CheckBox;
        private System.Windows.Forms.CheckBox showAlarm4CheckBox;
        private System.Windows.Forms.CheckBox showAlarm3CheckBox;
        private System.Windows.Forms.CheckBox showAlarm2CheckBox;
        private System.Windows.Forms.CheckBox showUnitCheckBox;
        private System.Windows.Forms.CheckBox showNumDataCheckBox;
        private System.Windows.Forms.ToolTip fontToolTip;
    }
}
