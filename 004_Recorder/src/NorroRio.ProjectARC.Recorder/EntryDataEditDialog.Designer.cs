namespace NorroRio.ProjectARC.Recorder
{
    partial class EntryDataEditDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataNumberLabel = new System.Windows.Forms.Label();
            this.dataNumberTextBox = new System.Windows.Forms.TextBox();
            this.deviceLabel = new System.Windows.Forms.Label();
            this.deviceComboBox = new System.Windows.Forms.ComboBox();
            this.parameterLabel = new System.Windows.Forms.Label();
            this.parameterComboBox = new System.Windows.Forms.ComboBox();
            this.dataNameLabel = new System.Windows.Forms.Label();
            this.dataNameTextBox = new System.Windows.Forms.TextBox();
            this.unitLabel = new System.Windows.Forms.Label();
            this.unitTextBox = new System.Windows.Forms.TextBox();
            this.formatLabel = new System.Windows.Forms.Label();
            this.formatComboBox = new System.Windows.Forms.ComboBox();
            this.alarmGroupBox = new System.Windows.Forms.GroupBox();
            this.alarm1Label = new System.Windows.Forms.Label();
            this.alarm1MemberComboBox = new System.Windows.Forms.ComboBox();
            this.alarm1ValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.alarm2Label = new System.Windows.Forms.Label();
            this.alarm2MemberComboBox = new System.Windows.Forms.ComboBox();
            this.alarm2ValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.alarm3Label = new System.Windows.Forms.Label();
            this.alarm3MemberComboBox = new System.Windows.Forms.ComboBox();
            this.alarm3ValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.alarm4Label = new System.Windows.Forms.Label();
            this.alarm4MemberComboBox = new System.Windows.Forms.ComboBox();
            this.alarm4ValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupGroupBox = new System.Windows.Forms.GroupBox();
            this.groupCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.alarmGroupBox.SuspendLayout();
            this.groupGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarm1ValueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm2ValueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm3ValueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm4ValueNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // dataNumberLabel
            // 
            this.dataNumberLabel.Location = new System.Drawing.Point(12, 18);
            this.dataNumberLabel.Name = "dataNumberLabel";
            this.dataNumberLabel.Text = "データ番号";
            this.dataNumberLabel.TabIndex = 0;
            this.dataNumberLabel.AutoSize = true;
            // 
            // dataNumberTextBox
            // 
            this.dataNumberTextBox.Location = new System.Drawing.Point(110, 15);
            this.dataNumberTextBox.Name = "dataNumberTextBox";
            this.dataNumberTextBox.Size = new System.Drawing.Size(80, 19);
            this.dataNumberTextBox.TabIndex = 1;
            this.dataNumberTextBox.ReadOnly = true;
            // 
            // deviceLabel
            // 
            this.deviceLabel.Location = new System.Drawing.Point(12, 46);
            this.deviceLabel.Name = "deviceLabel";
            this.deviceLabel.Text = "機器";
            this.deviceLabel.TabIndex = 2;
            this.deviceLabel.AutoSize = true;
            // 
            // deviceComboBox
            // 
            this.deviceComboBox.Location = new System.Drawing.Point(110, 43);
            this.deviceComboBox.Name = "deviceComboBox";
            this.deviceComboBox.Size = new System.Drawing.Size(330, 20);
            this.deviceComboBox.TabIndex = 3;
            this.deviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // parameterLabel
            // 
            this.parameterLabel.Location = new System.Drawing.Point(12, 74);
            this.parameterLabel.Name = "parameterLabel";
            this.parameterLabel.Text = "対象データ";
            this.parameterLabel.TabIndex = 4;
            this.parameterLabel.AutoSize = true;
            // 
            // parameterComboBox
            // 
            this.parameterComboBox.Location = new System.Drawing.Point(110, 71);
            this.parameterComboBox.Name = "parameterComboBox";
            this.parameterComboBox.Size = new System.Drawing.Size(330, 20);
            this.parameterComboBox.TabIndex = 5;
            this.parameterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // dataNameLabel
            // 
            this.dataNameLabel.Location = new System.Drawing.Point(12, 102);
            this.dataNameLabel.Name = "dataNameLabel";
            this.dataNameLabel.Text = "データ名";
            this.dataNameLabel.TabIndex = 6;
            this.dataNameLabel.AutoSize = true;
            // 
            // dataNameTextBox
            // 
            this.dataNameTextBox.Location = new System.Drawing.Point(110, 99);
            this.dataNameTextBox.Name = "dataNameTextBox";
            this.dataNameTextBox.Size = new System.Drawing.Size(330, 19);
            this.dataNameTextBox.TabIndex = 7;
            this.dataNameTextBox.MaxLength = 30;
            // 
            // unitLabel
            // 
            this.unitLabel.Location = new System.Drawing.Point(12, 130);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Text = "単位";
            this.unitLabel.TabIndex = 8;
            this.unitLabel.AutoSize = true;
            // 
            // unitTextBox
            // 
            this.unitTextBox.Location = new System.Drawing.Point(110, 127);
            this.unitTextBox.Name = "unitTextBox";
            this.unitTextBox.Size = new System.Drawing.Size(120, 19);
            this.unitTextBox.TabIndex = 9;
            this.unitTextBox.MaxLength = 10;
            // 
            // formatLabel
            // 
            this.formatLabel.Location = new System.Drawing.Point(12, 158);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Text = "表示形式";
            this.formatLabel.TabIndex = 10;
            this.formatLabel.AutoSize = true;
            // 
            // formatComboBox
            // 
            this.formatComboBox.Location = new System.Drawing.Point(110, 155);
            this.formatComboBox.Name = "formatComboBox";
            this.formatComboBox.Size = new System.Drawing.Size(160, 20);
            this.formatComboBox.TabIndex = 11;
            this.formatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // alarmGroupBox
            // 
            this.alarmGroupBox.Location = new System.Drawing.Point(12, 189);
            this.alarmGroupBox.Name = "alarmGroupBox";
            this.alarmGroupBox.Size = new System.Drawing.Size(428, 142);
            this.alarmGroupBox.Text = "警報";
            this.alarmGroupBox.TabIndex = 12;
            this.alarmGroupBox.Controls.Add(this.alarm1Label);
            this.alarmGroupBox.Controls.Add(this.alarm1MemberComboBox);
            this.alarmGroupBox.Controls.Add(this.alarm1ValueNumericUpDown);
            this.alarmGroupBox.Controls.Add(this.alarm2Label);
            this.alarmGroupBox.Controls.Add(this.alarm2MemberComboBox);
            this.alarmGroupBox.Controls.Add(this.alarm2ValueNumericUpDown);
            this.alarmGroupBox.Controls.Add(this.alarm3Label);
            this.alarmGroupBox.Controls.Add(this.alarm3MemberComboBox);
            this.alarmGroupBox.Controls.Add(this.alarm3ValueNumericUpDown);
            this.alarmGroupBox.Controls.Add(this.alarm4Label);
            this.alarmGroupBox.Controls.Add(this.alarm4MemberComboBox);
            this.alarmGroupBox.Controls.Add(this.alarm4ValueNumericUpDown);
            // 
            // alarm1Label
            // 
            this.alarm1Label.Location = new System.Drawing.Point(12, 25);
            this.alarm1Label.Name = "alarm1Label";
            this.alarm1Label.Text = "警報1";
            this.alarm1Label.TabIndex = 13;
            this.alarm1Label.AutoSize = true;
            // 
            // alarm1MemberComboBox
            // 
            this.alarm1MemberComboBox.Location = new System.Drawing.Point(70, 22);
            this.alarm1MemberComboBox.Name = "alarm1MemberComboBox";
            this.alarm1MemberComboBox.Size = new System.Drawing.Size(200, 20);
            this.alarm1MemberComboBox.TabIndex = 14;
            this.alarm1MemberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // alarm1ValueNumericUpDown
            // 
            this.alarm1ValueNumericUpDown.Location = new System.Drawing.Point(280, 22);
            this.alarm1ValueNumericUpDown.Name = "alarm1ValueNumericUpDown";
            this.alarm1ValueNumericUpDown.Size = new System.Drawing.Size(136, 19);
            this.alarm1ValueNumericUpDown.TabIndex = 15;
            this.alarm1ValueNumericUpDown.DecimalPlaces = 4;
            this.alarm1ValueNumericUpDown.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.alarm1ValueNumericUpDown.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.alarm1ValueNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // alarm2Label
            // 
            this.alarm2Label.Location = new System.Drawing.Point(12, 53);
            this.alarm2Label.Name = "alarm2Label";
            this.alarm2Label.Text = "警報2";
            this.alarm2Label.TabIndex = 16;
            this.alarm2Label.AutoSize = true;
            // 
            // alarm2MemberComboBox
            // 
            this.alarm2MemberComboBox.Location = new System.Drawing.Point(70, 50);
            this.alarm2MemberComboBox.Name = "alarm2MemberComboBox";
            this.alarm2MemberComboBox.Size = new System.Drawing.Size(200, 20);
            this.alarm2MemberComboBox.TabIndex = 17;
            this.alarm2MemberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // alarm2ValueNumericUpDown
            // 
            this.alarm2ValueNumericUpDown.Location = new System.Drawing.Point(280, 50);
            this.alarm2ValueNumericUpDown.Name = "alarm2ValueNumericUpDown";
            this.alarm2ValueNumericUpDown.Size = new System.Drawing.Size(136, 19);
            this.alarm2ValueNumericUpDown.TabIndex = 18;
            this.alarm2ValueNumericUpDown.DecimalPlaces = 4;
            this.alarm2ValueNumericUpDown.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.alarm2ValueNumericUpDown.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.alarm2ValueNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // alarm3Label
            // 
            this.alarm3Label.Location = new System.Drawing.Point(12, 81);
            this.alarm3Label.Name = "alarm3Label";
            this.alarm3Label.Text = "警報3";
            this.alarm3Label.TabIndex = 19;
            this.alarm3Label.AutoSize = true;
            // 
            // alarm3MemberComboBox
            // 
            this.alarm3MemberComboBox.Location = new System.Drawing.Point(70, 78);
            this.alarm3MemberComboBox.Name = "alarm3MemberComboBox";
            this.alarm3MemberComboBox.Size = new System.Drawing.Size(200, 20);
            this.alarm3MemberComboBox.TabIndex = 20;
            this.alarm3MemberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // alarm3ValueNumericUpDown
            // 
            this.alarm3ValueNumericUpDown.Location = new System.Drawing.Point(280, 78);
            this.alarm3ValueNumericUpDown.Name = "alarm3ValueNumericUpDown";
            this.alarm3ValueNumericUpDown.Size = new System.Drawing.Size(136, 19);
            this.alarm3ValueNumericUpDown.TabIndex = 21;
            this.alarm3ValueNumericUpDown.DecimalPlaces = 4;
            this.alarm3ValueNumericUpDown.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.alarm3ValueNumericUpDown.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.alarm3ValueNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // alarm4Label
            // 
            this.alarm4Label.Location = new System.Drawing.Point(12, 109);
            this.alarm4Label.Name = "alarm4Label";
            this.alarm4Label.Text = "警報4";
            this.alarm4Label.TabIndex = 22;
            this.alarm4Label.AutoSize = true;
            // 
            // alarm4MemberComboBox
            // 
            this.alarm4MemberComboBox.Location = new System.Drawing.Point(70, 106);
            this.alarm4MemberComboBox.Name = "alarm4MemberComboBox";
            this.alarm4MemberComboBox.Size = new System.Drawing.Size(200, 20);
            this.alarm4MemberComboBox.TabIndex = 23;
            this.alarm4MemberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // alarm4ValueNumericUpDown
            // 
            this.alarm4ValueNumericUpDown.Location = new System.Drawing.Point(280, 106);
            this.alarm4ValueNumericUpDown.Name = "alarm4ValueNumericUpDown";
            this.alarm4ValueNumericUpDown.Size = new System.Drawing.Size(136, 19);
            this.alarm4ValueNumericUpDown.TabIndex = 24;
            this.alarm4ValueNumericUpDown.DecimalPlaces = 4;
            this.alarm4ValueNumericUpDown.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.alarm4ValueNumericUpDown.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.alarm4ValueNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupGroupBox
            // 
            this.groupGroupBox.Location = new System.Drawing.Point(12, 339);
            this.groupGroupBox.Name = "groupGroupBox";
            this.groupGroupBox.Size = new System.Drawing.Size(428, 112);
            this.groupGroupBox.Text = "所属グループ";
            this.groupGroupBox.TabIndex = 25;
            this.groupGroupBox.Controls.Add(this.groupCheckedListBox);
            // 
            // groupCheckedListBox
            // 
            this.groupCheckedListBox.Location = new System.Drawing.Point(3, 15);
            this.groupCheckedListBox.Name = "groupCheckedListBox";
            this.groupCheckedListBox.Size = new System.Drawing.Size(422, 94);
            this.groupCheckedListBox.TabIndex = 26;
            this.groupCheckedListBox.CheckOnClick = true;
            this.groupCheckedListBox.ColumnWidth = 140;
            this.groupCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupCheckedListBox.MultiColumn = true;
            this.groupCheckedListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(284, 461);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.TabIndex = 27;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(365, 461);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.TabIndex = 28;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // EntryDataEditDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(452, 496);
            this.Controls.Add(this.dataNumberLabel);
            this.Controls.Add(this.dataNumberTextBox);
            this.Controls.Add(this.deviceLabel);
            this.Controls.Add(this.deviceComboBox);
            this.Controls.Add(this.parameterLabel);
            this.Controls.Add(this.parameterComboBox);
            this.Controls.Add(this.dataNameLabel);
            this.Controls.Add(this.dataNameTextBox);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.unitTextBox);
            this.Controls.Add(this.formatLabel);
            this.Controls.Add(this.formatComboBox);
            this.Controls.Add(this.alarmGroupBox);
            this.Controls.Add(this.groupGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntryDataEditDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "データ登録";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntryDataEditDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.alarm1ValueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm2ValueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm3ValueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm4ValueNumericUpDown)).EndInit();
            this.alarmGroupBox.ResumeLayout(false);
            this.alarmGroupBox.PerformLayout();
            this.groupGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label dataNumberLabel;
        private System.Windows.Forms.TextBox dataNumberTextBox;
        private System.Windows.Forms.Label deviceLabel;
        private System.Windows.Forms.ComboBox deviceComboBox;
        private System.Windows.Forms.Label parameterLabel;
        private System.Windows.Forms.ComboBox parameterComboBox;
        private System.Windows.Forms.Label dataNameLabel;
        private System.Windows.Forms.TextBox dataNameTextBox;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.TextBox unitTextBox;
        private System.Windows.Forms.Label formatLabel;
        private System.Windows.Forms.ComboBox formatComboBox;
        private System.Windows.Forms.GroupBox alarmGroupBox;
        private System.Windows.Forms.Label alarm1Label;
        private System.Windows.Forms.ComboBox alarm1MemberComboBox;
        private System.Windows.Forms.NumericUpDown alarm1ValueNumericUpDown;
        private System.Windows.Forms.Label alarm2Label;
        private System.Windows.Forms.ComboBox alarm2MemberComboBox;
        private System.Windows.Forms.NumericUpDown alarm2ValueNumericUpDown;
        private System.Windows.Forms.Label alarm3Label;
        private System.Windows.Forms.ComboBox alarm3MemberComboBox;
        private System.Windows.Forms.NumericUpDown alarm3ValueNumericUpDown;
        private System.Windows.Forms.Label alarm4Label;
        private System.Windows.Forms.ComboBox alarm4MemberComboBox;
        private System.Windows.Forms.NumericUpDown alarm4ValueNumericUpDown;
        private System.Windows.Forms.GroupBox groupGroupBox;
        private System.Windows.Forms.CheckedListBox groupCheckedListBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
