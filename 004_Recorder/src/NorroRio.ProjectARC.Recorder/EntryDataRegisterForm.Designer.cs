namespace NorroRio.ProjectARC.Recorder
{
    partial class EntryDataRegisterForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryDataRegisterForm));
            this.menuToolStrip = new System.Windows.Forms.ToolStrip();
            this.editToolButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolButton = new System.Windows.Forms.ToolStripButton();
            this.cutToolButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolButton = new System.Windows.Forms.ToolStripButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.dataListFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            this.EntryDataConfigContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataListFlexGridEx)).BeginInit();
            this.EntryDataConfigContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuToolStrip
            // 
            resources.ApplyResources(this.menuToolStrip, "menuToolStrip");
            this.menuToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.menuToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.menuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolButton,
            this.copyToolButton,
            this.cutToolButton,
            this.pasteToolButton,
            this.deleteToolButton});
            this.menuToolStrip.Name = "menuToolStrip";
            // 
            // editToolButton
            // 
            this.editToolButton.AutoToolTip = false;
            this.editToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Edit;
            resources.ApplyResources(this.editToolButton, "editToolButton");
            this.editToolButton.Name = "editToolButton";
            this.editToolButton.Click += new System.EventHandler(this.editToolButton_Click);
            // 
            // copyToolButton
            // 
            this.copyToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Copy;
            resources.ApplyResources(this.copyToolButton, "copyToolButton");
            this.copyToolButton.Name = "copyToolButton";
            this.copyToolButton.Click += new System.EventHandler(this.copyToolButton_Click);
            // 
            // cutToolButton
            // 
            this.cutToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cutToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Cut;
            resources.ApplyResources(this.cutToolButton, "cutToolButton");
            this.cutToolButton.Name = "cutToolButton";
            this.cutToolButton.Click += new System.EventHandler(this.cutToolButton_Click);
            // 
            // pasteToolButton
            // 
            this.pasteToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pasteToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Paste;
            resources.ApplyResources(this.pasteToolButton, "pasteToolButton");
            this.pasteToolButton.Name = "pasteToolButton";
            this.pasteToolButton.Click += new System.EventHandler(this.pasteToolButton_Click);
            // 
            // deleteToolButton
            // 
            this.deleteToolButton.AutoToolTip = false;
            this.deleteToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Delete;
            resources.ApplyResources(this.deleteToolButton, "deleteToolButton");
            this.deleteToolButton.Name = "deleteToolButton";
            this.deleteToolButton.Click += new System.EventHandler(this.deleteToolButton_Click);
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
            // dataListFlexGridEx
            // 
            this.dataListFlexGridEx.AllowCellDelete = false;
            resources.ApplyResources(this.dataListFlexGridEx, "dataListFlexGridEx");
            this.dataListFlexGridEx.ContextMenuStrip = this.EntryDataConfigContextMenuStrip;
            this.dataListFlexGridEx.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
            this.dataListFlexGridEx.Name = "dataListFlexGridEx";
            this.dataListFlexGridEx.Rows.Count = 2;
            this.dataListFlexGridEx.Rows.DefaultSize = 18;
            this.dataListFlexGridEx.Rows.Fixed = 2;
            this.dataListFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.dataListFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.dataListFlexGridEx.StyleInfo = resources.GetString("dataListFlexGridEx.StyleInfo");
            this.dataListFlexGridEx.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataListFlexGridEx_MouseDoubleClick);
            // 
            // EntryDataConfigContextMenuStrip
            // 
            resources.ApplyResources(this.EntryDataConfigContextMenuStrip, "EntryDataConfigContextMenuStrip");
            this.EntryDataConfigContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolMenuItem,
            this.copyToolMenuItem,
            this.pasteToolMenuItem});
            this.EntryDataConfigContextMenuStrip.Name = "DeviceConfigContextMenuStrip";
            // 
            // cutToolMenuItem
            // 
            this.cutToolMenuItem.Name = "cutToolMenuItem";
            resources.ApplyResources(this.cutToolMenuItem, "cutToolMenuItem");
            this.cutToolMenuItem.Click += new System.EventHandler(this.cutToolButton_Click);
            // 
            // copyToolMenuItem
            // 
            this.copyToolMenuItem.Name = "copyToolMenuItem";
            resources.ApplyResources(this.copyToolMenuItem, "copyToolMenuItem");
            this.copyToolMenuItem.Click += new System.EventHandler(this.copyToolButton_Click);
            // 
            // pasteToolMenuItem
            // 
            this.pasteToolMenuItem.Name = "pasteToolMenuItem";
            resources.ApplyResources(this.pasteToolMenuItem, "pasteToolMenuItem");
            this.pasteToolMenuItem.Click += new System.EventHandler(this.pasteToolButton_Click);
            // 
            // EntryDataRegisterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataListFlexGridEx);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.menuToolStrip);
            this.Name = "EntryDataRegisterForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntryDataRegisterForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EntryDataRegisterForm_FormClosed);
            this.menuToolStrip.ResumeLayout(false);
            this.menuToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataListFlexGridEx)).EndInit();
            this.EntryDataConfigContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStrip menuToolStrip;
        private System.Windows.Forms.ToolStripButton editToolButton;
        private System.Windows.Forms.ToolStripButton deleteToolButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private NorroRio.ComponentOne.Controls.FlexGridEx dataListFlexGridEx;
        private System.Windows.Forms.ToolStripButton copyToolButton;
        private System.Windows.Forms.ToolStripButton cutToolButton;
        private System.Windows.Forms.ToolStripButton pasteToolButton;
        private System.Windows.Forms.ContextMenuStrip EntryDataConfigContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem cutToolMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolMenuItem;
    }
}
