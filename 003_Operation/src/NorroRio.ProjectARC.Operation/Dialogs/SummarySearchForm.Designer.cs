namespace NorroRio.ProjectARC.Operation
{
    partial class SummarySearchForm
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
            this.startTimeLabel = new System.Windows.Forms.Label();
            this.startTimePicker = new System.Windows.Forms.DateTimePicker();
            this.keywordLabel = new System.Windows.Forms.Label();
            this.keywordTextBox = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // startTimeLabel
            // 
            this.startTimeLabel.AutoSize = true;
            this.startTimeLabel.Location = new System.Drawing.Point(12, 17);
            this.startTimeLabel.Name = "startTimeLabel";
            this.startTimeLabel.TabIndex = 0;
            this.startTimeLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.SummarySearchForm_StartTime;
            // 
            // startTimePicker
            // 
            this.startTimePicker.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.startTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.startTimePicker.Location = new System.Drawing.Point(100, 14);
            this.startTimePicker.Name = "startTimePicker";
            this.startTimePicker.Size = new System.Drawing.Size(218, 19);
            this.startTimePicker.TabIndex = 1;
            // 
            // keywordLabel
            // 
            this.keywordLabel.AutoSize = true;
            this.keywordLabel.Location = new System.Drawing.Point(12, 47);
            this.keywordLabel.Name = "keywordLabel";
            this.keywordLabel.TabIndex = 2;
            this.keywordLabel.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.SummarySearchForm_Keyword;
            // 
            // keywordTextBox
            // 
            this.keywordTextBox.Location = new System.Drawing.Point(100, 44);
            this.keywordTextBox.Name = "keywordTextBox";
            this.keywordTextBox.Size = new System.Drawing.Size(218, 19);
            this.keywordTextBox.TabIndex = 3;
            // 
            // searchButton
            // 
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Location = new System.Drawing.Point(162, 80);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 25);
            this.searchButton.TabIndex = 4;
            this.searchButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.SummarySearchForm_SearchButton;
            this.searchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Location = new System.Drawing.Point(243, 80);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 25);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_CloseButton;
            this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SummarySearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 117);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.keywordTextBox);
            this.Controls.Add(this.keywordLabel);
            this.Controls.Add(this.startTimePicker);
            this.Controls.Add(this.startTimeLabel);
            this.AcceptButton = this.searchButton;
            this.CancelButton = this.closeButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "SummarySearchForm";
            this.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.SummarySearchForm_Title;

            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label startTimeLabel;
        private System.Windows.Forms.DateTimePicker startTimePicker;
        private System.Windows.Forms.Label keywordLabel;
        private System.Windows.Forms.TextBox keywordTextBox;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button closeButton;
    }
}
