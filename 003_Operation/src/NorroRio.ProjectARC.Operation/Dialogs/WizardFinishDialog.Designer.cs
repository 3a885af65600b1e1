namespace NorroRio.ProjectARC.Operation
{
    partial class WizardFinishDialog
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
            this.messageLabel = new System.Windows.Forms.Label();
            this.deviceNameLabel = new System.Windows.Forms.Label();
            this.deviceNameTextBox = new System.Windows.Forms.TextBox();
            this.modelCodeLabel = new System.Windows.Forms.Label();
            this.modelCodeTextBox = new System.Windows.Forms.TextBox();
            this.backButton = new System.Windows.Forms.Button();
            this.finishButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(356, 48);
            this.messageLabel.TabIndex = 0;
            // 
            // deviceNameLabel
            // 
            this.deviceNameLabel.AutoSize = true;
            this.deviceNameLabel.Location = new System.Drawing.Point(12, 73);
            this.deviceNameLabel.Name = "deviceNameLabel";
            this.deviceNameLabel.TabIndex = 1;
            this.deviceNameLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.WizardFinishDialog_DeviceName;
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.ReadOnly = true;
            this.deviceNameTextBox.TabStop = false;
            this.deviceNameTextBox.Location = new System.Drawing.Point(100, 70);
            this.deviceNameTextBox.Name = "deviceNameTextBox";
            this.deviceNameTextBox.Size = new System.Drawing.Size(268, 19);
            this.deviceNameTextBox.TabIndex = 2;
            // 
            // modelCodeLabel
            // 
            this.modelCodeLabel.AutoSize = true;
            this.modelCodeLabel.Location = new System.Drawing.Point(12, 101);
            this.modelCodeLabel.Name = "modelCodeLabel";
            this.modelCodeLabel.TabIndex = 3;
            this.modelCodeLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_ModelName;
            // 
            // modelCodeTextBox
            // 
            this.modelCodeTextBox.ReadOnly = true;
            this.modelCodeTextBox.TabStop = false;
            this.modelCodeTextBox.Location = new System.Drawing.Point(100, 98);
            this.modelCodeTextBox.Name = "modelCodeTextBox";
            this.modelCodeTextBox.Size = new System.Drawing.Size(268, 19);
            this.modelCodeTextBox.TabIndex = 4;
            // 
            // backButton
            // 
            this.backButton.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Location = new System.Drawing.Point(131, 135);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 25);
            this.backButton.TabIndex = 5;
            this.backButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.WizardFinishDialog_BackButton;
            // 
            // finishButton
            // 
            this.finishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.finishButton.UseVisualStyleBackColor = true;
            this.finishButton.Location = new System.Drawing.Point(212, 135);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(75, 25);
            this.finishButton.TabIndex = 6;
            this.finishButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.WizardFinishDialog_FinishButton;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Location = new System.Drawing.Point(293, 135);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_CancelButton;
            // 
            // WizardFinishDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 172);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.finishButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.modelCodeTextBox);
            this.Controls.Add(this.modelCodeLabel);
            this.Controls.Add(this.deviceNameTextBox);
            this.Controls.Add(this.deviceNameLabel);
            this.Controls.Add(this.messageLabel);
            this.AcceptButton = this.finishButton;
            this.CancelButton = this.cancelButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "WizardFinishDialog";
            this.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.WizardFinishDialog_Title;

            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Label deviceNameLabel;
        private System.Windows.Forms.TextBox deviceNameTextBox;
        private System.Windows.Forms.Label modelCodeLabel;
        private System.Windows.Forms.TextBox modelCodeTextBox;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button finishButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
