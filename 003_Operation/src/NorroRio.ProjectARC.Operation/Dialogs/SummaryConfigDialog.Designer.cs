namespace NorroRio.ProjectARC.Operation
{
    partial class SummaryConfigDialog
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
            this.bufferSampleCountLabel = new System.Windows.Forms.Label();
            this.bufferSampleCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.foreColorLabel = new System.Windows.Forms.Label();
            this.backColorLabel = new System.Windows.Forms.Label();
            this.informationLabel = new System.Windows.Forms.Label();
            this.informationForeColorButton = new System.Windows.Forms.Button();
            this.informationBackColorButton = new System.Windows.Forms.Button();
            this.warningLabel = new System.Windows.Forms.Label();
            this.warningForeColorButton = new System.Windows.Forms.Button();
            this.warningBackColorButton = new System.Windows.Forms.Button();
            this.errorLabel = new System.Windows.Forms.Label();
            this.errorForeColorButton = new System.Windows.Forms.Button();
            this.errorBackColorButton = new System.Windows.Forms.Button();
            this.fontLabel = new System.Windows.Forms.Label();
            this.fontTextBox = new System.Windows.Forms.TextBox();
            this.fontButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bufferSampleCountLabel
            // 
            this.bufferSampleCountLabel.AutoSize = true;
            this.bufferSampleCountLabel.Location = new System.Drawing.Point(12, 17);
            this.bufferSampleCountLabel.Name = "bufferSampleCountLabel";
            this.bufferSampleCountLabel.TabIndex = 0;
            this.bufferSampleCountLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.SummaryConfigDialog_BufferSampleCount;
            // 
            // bufferSampleCountNumericUpDown
            // 
            this.bufferSampleCountNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.bufferSampleCountNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.bufferSampleCountNumericUpDown.Location = new System.Drawing.Point(110, 15);
            this.bufferSampleCountNumericUpDown.Name = "bufferSampleCountNumericUpDown";
            this.bufferSampleCountNumericUpDown.Size = new System.Drawing.Size(80, 19);
            this.bufferSampleCountNumericUpDown.TabIndex = 1;
            // 
            // foreColorLabel
            // 
            this.foreColorLabel.AutoSize = true;
            this.foreColorLabel.Location = new System.Drawing.Point(110, 50);
            this.foreColorLabel.Name = "foreColorLabel";
            this.foreColorLabel.TabIndex = 2;
            this.foreColorLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.SummaryConfigDialog_ForeColor;
            // 
            // backColorLabel
            // 
            this.backColorLabel.AutoSize = true;
            this.backColorLabel.Location = new System.Drawing.Point(190, 50);
            this.backColorLabel.Name = "backColorLabel";
            this.backColorLabel.TabIndex = 3;
            this.backColorLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.SummaryConfigDialog_BackColor;
            // 
            // informationLabel
            // 
            this.informationLabel.AutoSize = true;
            this.informationLabel.Location = new System.Drawing.Point(12, 76);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.TabIndex = 4;
            // 
            // informationForeColorButton
            // 
            this.informationForeColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.informationForeColorButton.UseVisualStyleBackColor = false;
            this.informationForeColorButton.Location = new System.Drawing.Point(110, 70);
            this.informationForeColorButton.Name = "informationForeColorButton";
            this.informationForeColorButton.Size = new System.Drawing.Size(70, 25);
            this.informationForeColorButton.TabIndex = 5;
            this.informationForeColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // informationBackColorButton
            // 
            this.informationBackColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.informationBackColorButton.UseVisualStyleBackColor = false;
            this.informationBackColorButton.Location = new System.Drawing.Point(190, 70);
            this.informationBackColorButton.Name = "informationBackColorButton";
            this.informationBackColorButton.Size = new System.Drawing.Size(70, 25);
            this.informationBackColorButton.TabIndex = 6;
            this.informationBackColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // warningLabel
            // 
            this.warningLabel.AutoSize = true;
            this.warningLabel.Location = new System.Drawing.Point(12, 107);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.TabIndex = 7;
            // 
            // warningForeColorButton
            // 
            this.warningForeColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.warningForeColorButton.UseVisualStyleBackColor = false;
            this.warningForeColorButton.Location = new System.Drawing.Point(110, 101);
            this.warningForeColorButton.Name = "warningForeColorButton";
            this.warningForeColorButton.Size = new System.Drawing.Size(70, 25);
            this.warningForeColorButton.TabIndex = 8;
            this.warningForeColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // warningBackColorButton
            // 
            this.warningBackColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.warningBackColorButton.UseVisualStyleBackColor = false;
            this.warningBackColorButton.Location = new System.Drawing.Point(190, 101);
            this.warningBackColorButton.Name = "warningBackColorButton";
            this.warningBackColorButton.Size = new System.Drawing.Size(70, 25);
            this.warningBackColorButton.TabIndex = 9;
            this.warningBackColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.errorLabel.Location = new System.Drawing.Point(12, 138);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.TabIndex = 10;
            // 
            // errorForeColorButton
            // 
            this.errorForeColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.errorForeColorButton.UseVisualStyleBackColor = false;
            this.errorForeColorButton.Location = new System.Drawing.Point(110, 132);
            this.errorForeColorButton.Name = "errorForeColorButton";
            this.errorForeColorButton.Size = new System.Drawing.Size(70, 25);
            this.errorForeColorButton.TabIndex = 11;
            this.errorForeColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // errorBackColorButton
            // 
            this.errorBackColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.errorBackColorButton.UseVisualStyleBackColor = false;
            this.errorBackColorButton.Location = new System.Drawing.Point(190, 132);
            this.errorBackColorButton.Name = "errorBackColorButton";
            this.errorBackColorButton.Size = new System.Drawing.Size(70, 25);
            this.errorBackColorButton.TabIndex = 12;
            this.errorBackColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // fontLabel
            // 
            this.fontLabel.AutoSize = true;
            this.fontLabel.Location = new System.Drawing.Point(12, 172);
            this.fontLabel.Name = "fontLabel";
            this.fontLabel.TabIndex = 13;
            this.fontLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.SummaryConfigDialog_Font;
            // 
            // fontTextBox
            // 
            this.fontTextBox.ReadOnly = true;
            this.fontTextBox.TabStop = false;
            this.fontTextBox.Location = new System.Drawing.Point(110, 169);
            this.fontTextBox.Name = "fontTextBox";
            this.fontTextBox.Size = new System.Drawing.Size(180, 19);
            this.fontTextBox.TabIndex = 14;
            // 
            // fontButton
            // 
            this.fontButton.UseVisualStyleBackColor = true;
            this.fontButton.Location = new System.Drawing.Point(296, 167);
            this.fontButton.Name = "fontButton";
            this.fontButton.Size = new System.Drawing.Size(40, 23);
            this.fontButton.TabIndex = 15;
            this.fontButton.Text = "...";
            this.fontButton.Click += new System.EventHandler(this.FontButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Location = new System.Drawing.Point(180, 208);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 16;
            this.okButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_OKButton;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Location = new System.Drawing.Point(261, 208);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 17;
            this.cancelButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_CancelButton;
            // 
            // SummaryConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 245);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.fontButton);
            this.Controls.Add(this.fontTextBox);
            this.Controls.Add(this.fontLabel);
            this.Controls.Add(this.errorBackColorButton);
            this.Controls.Add(this.errorForeColorButton);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.warningBackColorButton);
            this.Controls.Add(this.warningForeColorButton);
            this.Controls.Add(this.warningLabel);
            this.Controls.Add(this.informationBackColorButton);
            this.Controls.Add(this.informationForeColorButton);
            this.Controls.Add(this.informationLabel);
            this.Controls.Add(this.backColorLabel);
            this.Controls.Add(this.foreColorLabel);
            this.Controls.Add(this.bufferSampleCountNumericUpDown);
            this.Controls.Add(this.bufferSampleCountLabel);
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "SummaryConfigDialog";
            this.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.SummaryConfigDialog_Title;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SummaryConfigDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label bufferSampleCountLabel;
        private System.Windows.Forms.NumericUpDown bufferSampleCountNumericUpDown;
        private System.Windows.Forms.Label foreColorLabel;
        private System.Windows.Forms.Label backColorLabel;
        private System.Windows.Forms.Label informationLabel;
        private System.Windows.Forms.Button informationForeColorButton;
        private System.Windows.Forms.Button informationBackColorButton;
        private System.Windows.Forms.Label warningLabel;
        private System.Windows.Forms.Button warningForeColorButton;
        private System.Windows.Forms.Button warningBackColorButton;
        private System.Windows.Forms.Label errorLabel;
        private System.Windows.Forms.Button errorForeColorButton;
        private System.Windows.Forms.Button errorBackColorButton;
        private System.Windows.Forms.Label fontLabel;
        private System.Windows.Forms.TextBox fontTextBox;
        private System.Windows.Forms.Button fontButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
