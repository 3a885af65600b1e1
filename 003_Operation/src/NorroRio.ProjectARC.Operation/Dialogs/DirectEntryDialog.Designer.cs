namespace NorroRio.ProjectARC.Operation
{
    partial class DirectEntryDialog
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
            this.modelCodeLabel = new System.Windows.Forms.Label();
            this.modelCodeTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // modelCodeLabel
            // 
            this.modelCodeLabel.AutoSize = true;
            this.modelCodeLabel.Location = new System.Drawing.Point(12, 18);
            this.modelCodeLabel.Name = "modelCodeLabel";
            this.modelCodeLabel.TabIndex = 0;
            this.modelCodeLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_ModelName;
            // 
            // modelCodeTextBox
            // 
            this.modelCodeTextBox.Location = new System.Drawing.Point(80, 15);
            this.modelCodeTextBox.Name = "modelCodeTextBox";
            this.modelCodeTextBox.Size = new System.Drawing.Size(208, 19);
            this.modelCodeTextBox.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Location = new System.Drawing.Point(132, 50);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 2;
            this.okButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_OKButton;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Location = new System.Drawing.Point(213, 50);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_CancelButton;
            // 
            // DirectEntryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 87);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.modelCodeTextBox);
            this.Controls.Add(this.modelCodeLabel);
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "DirectEntryDialog";
            this.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.DirectEntryDialog_Title;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DirectEntryDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label modelCodeLabel;
        private System.Windows.Forms.TextBox modelCodeTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
