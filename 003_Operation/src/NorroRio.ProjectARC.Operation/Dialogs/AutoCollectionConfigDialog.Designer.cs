namespace NorroRio.ProjectARC.Operation
{
    partial class AutoCollectionConfigDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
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
            this.ftpAddressLabel = new System.Windows.Forms.Label();
            this.ftpAddressTextBox = new System.Windows.Forms.TextBox();
            this.ftpRootDirectoryLabel = new System.Windows.Forms.Label();
            this.ftpRootDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.intervalLabel = new System.Windows.Forms.Label();
            this.intervalComboBox = new System.Windows.Forms.ComboBox();
            this.acquisitionConditionLabel = new System.Windows.Forms.Label();
            this.acquisitionConditionComboBox = new System.Windows.Forms.ComboBox();
            this.saveDirectoryLabel = new System.Windows.Forms.Label();
            this.saveDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.saveConditionLabel = new System.Windows.Forms.Label();
            this.saveConditionComboBox = new System.Windows.Forms.ComboBox();
            this.suffixTypeLabel = new System.Windows.Forms.Label();
            this.suffixTypeComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ftpAddressLabel
            // 
            this.ftpAddressLabel.AutoSize = true;
            this.ftpAddressLabel.Location = new System.Drawing.Point(12, 18);
            this.ftpAddressLabel.Name = "ftpAddressLabel";
            this.ftpAddressLabel.TabIndex = 0;
            this.ftpAddressLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollectionConfigDialog_FTPAddress;
            // 
            // ftpAddressTextBox
            // 
            this.ftpAddressTextBox.Location = new System.Drawing.Point(130, 15);
            this.ftpAddressTextBox.Name = "ftpAddressTextBox";
            this.ftpAddressTextBox.Size = new System.Drawing.Size(260, 19);
            this.ftpAddressTextBox.TabIndex = 1;
            // 
            // ftpRootDirectoryLabel
            // 
            this.ftpRootDirectoryLabel.AutoSize = true;
            this.ftpRootDirectoryLabel.Location = new System.Drawing.Point(12, 47);
            this.ftpRootDirectoryLabel.Name = "ftpRootDirectoryLabel";
            this.ftpRootDirectoryLabel.TabIndex = 2;
            this.ftpRootDirectoryLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollectionConfigDialog_FTPRootDirectory;
            // 
            // ftpRootDirectoryTextBox
            // 
            this.ftpRootDirectoryTextBox.Location = new System.Drawing.Point(130, 44);
            this.ftpRootDirectoryTextBox.Name = "ftpRootDirectoryTextBox";
            this.ftpRootDirectoryTextBox.Size = new System.Drawing.Size(260, 19);
            this.ftpRootDirectoryTextBox.TabIndex = 3;
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Location = new System.Drawing.Point(12, 76);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.TabIndex = 4;
            this.userNameLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollectionConfigDialog_UserName;
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Location = new System.Drawing.Point(130, 73);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(260, 19);
            this.userNameTextBox.TabIndex = 5;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(12, 105);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.TabIndex = 6;
            this.passwordLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollectionConfigDialog_Password;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.Location = new System.Drawing.Point(130, 102);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(260, 19);
            this.passwordTextBox.TabIndex = 7;
            // 
            // intervalLabel
            // 
            this.intervalLabel.AutoSize = true;
            this.intervalLabel.Location = new System.Drawing.Point(12, 134);
            this.intervalLabel.Name = "intervalLabel";
            this.intervalLabel.TabIndex = 8;
            this.intervalLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollectionConfigDialog_Interval;
            // 
            // intervalComboBox
            // 
            this.intervalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.intervalComboBox.FormattingEnabled = true;
            this.intervalComboBox.Location = new System.Drawing.Point(130, 131);
            this.intervalComboBox.Name = "intervalComboBox";
            this.intervalComboBox.Size = new System.Drawing.Size(160, 20);
            this.intervalComboBox.TabIndex = 9;
            // 
            // acquisitionConditionLabel
            // 
            this.acquisitionConditionLabel.AutoSize = true;
            this.acquisitionConditionLabel.Location = new System.Drawing.Point(12, 163);
            this.acquisitionConditionLabel.Name = "acquisitionConditionLabel";
            this.acquisitionConditionLabel.TabIndex = 10;
            this.acquisitionConditionLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollectionConfigDialog_AcquisitionCondition;
            // 
            // acquisitionConditionComboBox
            // 
            this.acquisitionConditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.acquisitionConditionComboBox.FormattingEnabled = true;
            this.acquisitionConditionComboBox.Location = new System.Drawing.Point(130, 160);
            this.acquisitionConditionComboBox.Name = "acquisitionConditionComboBox";
            this.acquisitionConditionComboBox.Size = new System.Drawing.Size(160, 20);
            this.acquisitionConditionComboBox.TabIndex = 11;
            // 
            // saveDirectoryLabel
            // 
            this.saveDirectoryLabel.AutoSize = true;
            this.saveDirectoryLabel.Location = new System.Drawing.Point(12, 192);
            this.saveDirectoryLabel.Name = "saveDirectoryLabel";
            this.saveDirectoryLabel.TabIndex = 12;
            this.saveDirectoryLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollectionConfigDialog_SaveDirectory;
            // 
            // saveDirectoryTextBox
            // 
            this.saveDirectoryTextBox.Location = new System.Drawing.Point(130, 189);
            this.saveDirectoryTextBox.Name = "saveDirectoryTextBox";
            this.saveDirectoryTextBox.Size = new System.Drawing.Size(196, 19);
            this.saveDirectoryTextBox.TabIndex = 13;
            // 
            // browseButton
            // 
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Location = new System.Drawing.Point(332, 187);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(58, 23);
            this.browseButton.TabIndex = 14;
            this.browseButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollectionConfigDialog_BrowseButton;
            this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // saveConditionLabel
            // 
            this.saveConditionLabel.AutoSize = true;
            this.saveConditionLabel.Location = new System.Drawing.Point(12, 221);
            this.saveConditionLabel.Name = "saveConditionLabel";
            this.saveConditionLabel.TabIndex = 15;
            this.saveConditionLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollectionConfigDialog_SaveCondition;
            // 
            // saveConditionComboBox
            // 
            this.saveConditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.saveConditionComboBox.FormattingEnabled = true;
            this.saveConditionComboBox.Location = new System.Drawing.Point(130, 218);
            this.saveConditionComboBox.Name = "saveConditionComboBox";
            this.saveConditionComboBox.Size = new System.Drawing.Size(160, 20);
            this.saveConditionComboBox.TabIndex = 16;
            this.saveConditionComboBox.SelectedIndexChanged += new System.EventHandler(this.SaveConditionComboBox_SelectedIndexChanged);
            // 
            // suffixTypeLabel
            // 
            this.suffixTypeLabel.AutoSize = true;
            this.suffixTypeLabel.Location = new System.Drawing.Point(12, 250);
            this.suffixTypeLabel.Name = "suffixTypeLabel";
            this.suffixTypeLabel.TabIndex = 17;
            this.suffixTypeLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollectionConfigDialog_SuffixType;
            // 
            // suffixTypeComboBox
            // 
            this.suffixTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.suffixTypeComboBox.FormattingEnabled = true;
            this.suffixTypeComboBox.Location = new System.Drawing.Point(130, 247);
            this.suffixTypeComboBox.Name = "suffixTypeComboBox";
            this.suffixTypeComboBox.Size = new System.Drawing.Size(160, 20);
            this.suffixTypeComboBox.TabIndex = 18;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Location = new System.Drawing.Point(234, 286);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 19;
            this.okButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_OKButton;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Location = new System.Drawing.Point(315, 286);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 20;
            this.cancelButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_CancelButton;
            // 
            // AutoCollectionConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 323);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.suffixTypeComboBox);
            this.Controls.Add(this.suffixTypeLabel);
            this.Controls.Add(this.saveConditionComboBox);
            this.Controls.Add(this.saveConditionLabel);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.saveDirectoryTextBox);
            this.Controls.Add(this.saveDirectoryLabel);
            this.Controls.Add(this.acquisitionConditionComboBox);
            this.Controls.Add(this.acquisitionConditionLabel);
            this.Controls.Add(this.intervalComboBox);
            this.Controls.Add(this.intervalLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.userNameLabel);
            this.Controls.Add(this.ftpRootDirectoryTextBox);
            this.Controls.Add(this.ftpRootDirectoryLabel);
            this.Controls.Add(this.ftpAddressTextBox);
            this.Controls.Add(this.ftpAddressLabel);
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "AutoCollectionConfigDialog";
            this.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollectionConfigDialog_Title;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoCollectionConfigDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ftpAddressLabel;
        private System.Windows.Forms.TextBox ftpAddressTextBox;
        private System.Windows.Forms.Label ftpRootDirectoryLabel;
        private System.Windows.Forms.TextBox ftpRootDirectoryTextBox;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label intervalLabel;
        private System.Windows.Forms.ComboBox intervalComboBox;
        private System.Windows.Forms.Label acquisitionConditionLabel;
        private System.Windows.Forms.ComboBox acquisitionConditionComboBox;
        private System.Windows.Forms.Label saveDirectoryLabel;
        private System.Windows.Forms.TextBox saveDirectoryTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Label saveConditionLabel;
        private System.Windows.Forms.ComboBox saveConditionComboBox;
        private System.Windows.Forms.Label suffixTypeLabel;
        private System.Windows.Forms.ComboBox suffixTypeComboBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
