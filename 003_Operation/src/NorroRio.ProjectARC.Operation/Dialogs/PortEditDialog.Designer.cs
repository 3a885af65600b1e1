namespace NorroRio.ProjectARC.Operation
{
    partial class PortEditDialog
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
            this.portNameLabel = new System.Windows.Forms.Label();
            this.portNameComboBox = new System.Windows.Forms.ComboBox();
            this.transmissionModeLabel = new System.Windows.Forms.Label();
            this.transmissionModeComboBox = new System.Windows.Forms.ComboBox();
            this.baudRateLabel = new System.Windows.Forms.Label();
            this.baudRateComboBox = new System.Windows.Forms.ComboBox();
            this.dataBitsLabel = new System.Windows.Forms.Label();
            this.dataBitsComboBox = new System.Windows.Forms.ComboBox();
            this.parityLabel = new System.Windows.Forms.Label();
            this.parityComboBox = new System.Windows.Forms.ComboBox();
            this.stopBitsLabel = new System.Windows.Forms.Label();
            this.stopBitsComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // portNameLabel
            // 
            this.portNameLabel.AutoSize = true;
            this.portNameLabel.Location = new System.Drawing.Point(12, 18);
            this.portNameLabel.Name = "portNameLabel";
            this.portNameLabel.TabIndex = 0;
            this.portNameLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_PortName;
            // 
            // portNameComboBox
            // 
            this.portNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.portNameComboBox.FormattingEnabled = true;
            this.portNameComboBox.Location = new System.Drawing.Point(120, 15);
            this.portNameComboBox.Name = "portNameComboBox";
            this.portNameComboBox.Size = new System.Drawing.Size(160, 20);
            this.portNameComboBox.TabIndex = 1;
            // 
            // transmissionModeLabel
            // 
            this.transmissionModeLabel.AutoSize = true;
            this.transmissionModeLabel.Location = new System.Drawing.Point(12, 48);
            this.transmissionModeLabel.Name = "transmissionModeLabel";
            this.transmissionModeLabel.TabIndex = 2;
            this.transmissionModeLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_TransmissionMode;
            // 
            // transmissionModeComboBox
            // 
            this.transmissionModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.transmissionModeComboBox.FormattingEnabled = true;
            this.transmissionModeComboBox.Location = new System.Drawing.Point(120, 45);
            this.transmissionModeComboBox.Name = "transmissionModeComboBox";
            this.transmissionModeComboBox.Size = new System.Drawing.Size(160, 20);
            this.transmissionModeComboBox.TabIndex = 3;
            // 
            // baudRateLabel
            // 
            this.baudRateLabel.AutoSize = true;
            this.baudRateLabel.Location = new System.Drawing.Point(12, 78);
            this.baudRateLabel.Name = "baudRateLabel";
            this.baudRateLabel.TabIndex = 4;
            this.baudRateLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_BaudRate;
            // 
            // baudRateComboBox
            // 
            this.baudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudRateComboBox.FormattingEnabled = true;
            this.baudRateComboBox.Location = new System.Drawing.Point(120, 75);
            this.baudRateComboBox.Name = "baudRateComboBox";
            this.baudRateComboBox.Size = new System.Drawing.Size(160, 20);
            this.baudRateComboBox.TabIndex = 5;
            // 
            // dataBitsLabel
            // 
            this.dataBitsLabel.AutoSize = true;
            this.dataBitsLabel.Location = new System.Drawing.Point(12, 108);
            this.dataBitsLabel.Name = "dataBitsLabel";
            this.dataBitsLabel.TabIndex = 6;
            this.dataBitsLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_DataBits;
            // 
            // dataBitsComboBox
            // 
            this.dataBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dataBitsComboBox.FormattingEnabled = true;
            this.dataBitsComboBox.Location = new System.Drawing.Point(120, 105);
            this.dataBitsComboBox.Name = "dataBitsComboBox";
            this.dataBitsComboBox.Size = new System.Drawing.Size(160, 20);
            this.dataBitsComboBox.TabIndex = 7;
            // 
            // parityLabel
            // 
            this.parityLabel.AutoSize = true;
            this.parityLabel.Location = new System.Drawing.Point(12, 138);
            this.parityLabel.Name = "parityLabel";
            this.parityLabel.TabIndex = 8;
            this.parityLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_Parity;
            // 
            // parityComboBox
            // 
            this.parityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parityComboBox.FormattingEnabled = true;
            this.parityComboBox.Location = new System.Drawing.Point(120, 135);
            this.parityComboBox.Name = "parityComboBox";
            this.parityComboBox.Size = new System.Drawing.Size(160, 20);
            this.parityComboBox.TabIndex = 9;
            // 
            // stopBitsLabel
            // 
            this.stopBitsLabel.AutoSize = true;
            this.stopBitsLabel.Location = new System.Drawing.Point(12, 168);
            this.stopBitsLabel.Name = "stopBitsLabel";
            this.stopBitsLabel.TabIndex = 10;
            this.stopBitsLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_StopBits;
            // 
            // stopBitsComboBox
            // 
            this.stopBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stopBitsComboBox.FormattingEnabled = true;
            this.stopBitsComboBox.Location = new System.Drawing.Point(120, 165);
            this.stopBitsComboBox.Name = "stopBitsComboBox";
            this.stopBitsComboBox.Size = new System.Drawing.Size(160, 20);
            this.stopBitsComboBox.TabIndex = 11;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(124, 203);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 12;
            this.okButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_OKButton;
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(205, 203);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 13;
            this.cancelButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_CancelButton;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // PortEditDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(292, 240);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.portNameComboBox);
            this.Controls.Add(this.portNameLabel);
            this.Controls.Add(this.transmissionModeComboBox);
            this.Controls.Add(this.transmissionModeLabel);
            this.Controls.Add(this.baudRateComboBox);
            this.Controls.Add(this.baudRateLabel);
            this.Controls.Add(this.dataBitsComboBox);
            this.Controls.Add(this.dataBitsLabel);
            this.Controls.Add(this.parityComboBox);
            this.Controls.Add(this.parityLabel);
            this.Controls.Add(this.stopBitsComboBox);
            this.Controls.Add(this.stopBitsLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PortEditDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_Title;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PortEditDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label portNameLabel;
        private System.Windows.Forms.ComboBox portNameComboBox;
        private System.Windows.Forms.Label transmissionModeLabel;
        private System.Windows.Forms.ComboBox transmissionModeComboBox;
        private System.Windows.Forms.Label baudRateLabel;
        private System.Windows.Forms.ComboBox baudRateComboBox;
        private System.Windows.Forms.Label dataBitsLabel;
        private System.Windows.Forms.ComboBox dataBitsComboBox;
        private System.Windows.Forms.Label parityLabel;
        private System.Windows.Forms.ComboBox parityComboBox;
        private System.Windows.Forms.Label stopBitsLabel;
        private System.Windows.Forms.ComboBox stopBitsComboBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
