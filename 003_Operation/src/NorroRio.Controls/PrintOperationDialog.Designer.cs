namespace NorroRio.Controls
{
    partial class PrintOperationDialog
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
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.printToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.portraitToolButton = new System.Windows.Forms.ToolStripButton();
            this.landscapeToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.previousToolButton = new System.Windows.Forms.ToolStripButton();
            this.pageToolLabel = new System.Windows.Forms.ToolStripLabel();
            this.nextToolButton = new System.Windows.Forms.ToolStripButton();
            this.closeToolButton = new System.Windows.Forms.ToolStripButton();
            this.previewPictureBox = new System.Windows.Forms.PictureBox();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolButton,
            this.toolSeparator1,
            this.portraitToolButton,
            this.landscapeToolButton,
            this.toolSeparator2,
            this.previousToolButton,
            this.pageToolLabel,
            this.nextToolButton,
            this.closeToolButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(784, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // printToolButton
            // 
            this.printToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.printToolButton.Name = "printToolButton";
            this.printToolButton.Text = "印刷(&P)...";
            this.printToolButton.Click += new System.EventHandler(this.PrintToolButton_Click);
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = "toolSeparator1";
            // 
            // portraitToolButton
            // 
            this.portraitToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.portraitToolButton.Name = "portraitToolButton";
            this.portraitToolButton.Text = "縦(&V)";
            this.portraitToolButton.Click += new System.EventHandler(this.PortraitToolButton_Click);
            // 
            // landscapeToolButton
            // 
            this.landscapeToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.landscapeToolButton.Name = "landscapeToolButton";
            this.landscapeToolButton.Text = "横(&H)";
            this.landscapeToolButton.Click += new System.EventHandler(this.LandscapeToolButton_Click);
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "toolSeparator2";
            // 
            // previousToolButton
            // 
            this.previousToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.previousToolButton.Name = "previousToolButton";
            this.previousToolButton.Text = "< 前へ";
            this.previousToolButton.Click += new System.EventHandler(this.PreviousToolButton_Click);
            // 
            // pageToolLabel
            // 
            this.pageToolLabel.Name = "pageToolLabel";
            this.pageToolLabel.Text = "0 / 0";
            // 
            // nextToolButton
            // 
            this.nextToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.nextToolButton.Name = "nextToolButton";
            this.nextToolButton.Text = "次へ >";
            this.nextToolButton.Click += new System.EventHandler(this.NextToolButton_Click);
            // 
            // closeToolButton
            // 
            this.closeToolButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.closeToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.closeToolButton.Name = "closeToolButton";
            this.closeToolButton.Text = "閉じる(&C)";
            this.closeToolButton.Click += new System.EventHandler(this.CloseToolButton_Click);
            // 
            // previewPictureBox
            // 
            this.previewPictureBox.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.previewPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPictureBox.Location = new System.Drawing.Point(0, 25);
            this.previewPictureBox.Name = "previewPictureBox";
            this.previewPictureBox.Padding = new System.Windows.Forms.Padding(8);
            this.previewPictureBox.Size = new System.Drawing.Size(784, 536);
            this.previewPictureBox.TabIndex = 1;
            this.previewPictureBox.TabStop = false;
            this.previewPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PreviewPictureBox_Paint);
            this.previewPictureBox.Resize += new System.EventHandler(this.PreviewPictureBox_Resize);
            // 
            // PrintOperationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.previewPictureBox);
            this.Controls.Add(this.toolStrip);
            this.MinimizeBox = false;
            this.Name = "PrintOperationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "印刷プレビュー";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton printToolButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator1;
        private System.Windows.Forms.ToolStripButton portraitToolButton;
        private System.Windows.Forms.ToolStripButton landscapeToolButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator2;
        private System.Windows.Forms.ToolStripButton previousToolButton;
        private System.Windows.Forms.ToolStripLabel pageToolLabel;
        private System.Windows.Forms.ToolStripButton nextToolButton;
        private System.Windows.Forms.ToolStripButton closeToolButton;
        private System.Windows.Forms.PictureBox previewPictureBox;
    }
}
