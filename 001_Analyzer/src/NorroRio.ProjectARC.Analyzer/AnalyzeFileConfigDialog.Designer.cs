namespace NorroRio.ProjectARC.Analyzer
{
    partial class AnalyzeFileConfigDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalyzeFileConfigDialog));
            this.analyzeFileNameTextBox = new System.Windows.Forms.TextBox();
            this.analyzeFileNameLabel = new System.Windows.Forms.Label();
            this.analyzeFileDataListFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            this.analyzeFileDataListLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.analyzeFileDataListFlexGridEx)).BeginInit();
            this.SuspendLayout();
            // 
            // analyzeFileNameTextBox
            // 
            resources.ApplyResources(this.analyzeFileNameTextBox, "analyzeFileNameTextBox");
            this.analyzeFileNameTextBox.Name = "analyzeFileNameTextBox";
            // 
            // analyzeFileNameLabel
            // 
            resources.ApplyResources(this.analyzeFileNameLabel, "analyzeFileNameLabel");
            this.analyzeFileNameLabel.Name = "analyzeFileNameLabel";
            // 
            // analyzeFileDataListFlexGridEx
            // 
            resources.ApplyResources(this.analyzeFileDataListFlexGridEx, "analyzeFileDataListFlexGridEx");
            this.analyzeFileDataListFlexGridEx.AllowCellDelete = false;
            this.analyzeFileDataListFlexGridEx.AllowEditing = true;
            this.analyzeFileDataListFlexGridEx.Name = "analyzeFileDataListFlexGridEx";
            this.analyzeFileDataListFlexGridEx.Rows.Count = 1;
            this.analyzeFileDataListFlexGridEx.Rows.DefaultSize = 18;
            this.analyzeFileDataListFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.analyzeFileDataListFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            // 
            // analyzeFileDataListLabel
            // 
            resources.ApplyResources(this.analyzeFileDataListLabel, "analyzeFileDataListLabel");
            this.analyzeFileDataListLabel.Name = "analyzeFileDataListLabel";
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
            // AnalyzeFileConfigDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.analyzeFileDataListLabel);
            this.Controls.Add(this.analyzeFileDataListFlexGridEx);
            this.Controls.Add(this.analyzeFileNameLabel);
            this.Controls.Add(this.analyzeFileNameTextBox);
            this.MinimizeBox = false;
            this.Name = "AnalyzeFileConfigDialog";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AnalyzeFileConfigDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.analyzeFileDataListFlexGridEx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox analyzeFileNameTextBox;
        private System.Windows.Forms.Label analyzeFileNameLabel;
        private NorroRio.ComponentOne.Controls.FlexGridEx analyzeFileDataListFlexGridEx;
        private System.Windows.Forms.Label analyzeFileDataListLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
    }
}
