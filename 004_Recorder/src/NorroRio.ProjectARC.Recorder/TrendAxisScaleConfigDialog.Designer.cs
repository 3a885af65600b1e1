namespace NorroRio.ProjectARC.Recorder
{
    partial class TrendAxisScaleConfigDialog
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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendAxisScaleConfigDialog));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.scaleFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            ((System.ComponentModel.ISupportInitialize)(this.scaleFlexGridEx)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // scaleFlexGridEx
            // 
            this.scaleFlexGridEx.AllowCellDelete = false;
            this.scaleFlexGridEx.AllowEditing = true;
            this.scaleFlexGridEx.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            resources.ApplyResources(this.scaleFlexGridEx, "scaleFlexGridEx");
            this.scaleFlexGridEx.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.scaleFlexGridEx.Name = "scaleFlexGridEx";
            this.scaleFlexGridEx.Rows.Count = 1;
            this.scaleFlexGridEx.Rows.DefaultSize = 18;
            this.scaleFlexGridEx.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.scaleFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.KeepCurrentCellVisible;
            this.scaleFlexGridEx.ShowCellLabels = true;
            this.scaleFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.scaleFlexGridEx.StyleInfo = resources.GetString("scaleFlexGridEx.StyleInfo");
            this.scaleFlexGridEx.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.ScaleFlexGridEx_CellButtonClick);
            this.scaleFlexGridEx.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.scaleFlexGridEx_CellChanged);
            this.scaleFlexGridEx.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.ScaleFlexGridEx_OwnerDrawCell);
            // 
            // TrendAxisScaleConfigDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scaleFlexGridEx);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrendAxisScaleConfigDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrendAxisScaleConfigDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.scaleFlexGridEx)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private NorroRio.ComponentOne.Controls.FlexGridEx scaleFlexGridEx;
    }
}
