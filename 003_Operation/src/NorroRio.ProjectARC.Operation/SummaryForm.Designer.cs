namespace NorroRio.ProjectARC.Operation
{
    partial class SummaryForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryForm));
            this.summaryViewFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sortResetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolStrip = new NorroRio.ProjectARC.Controls.ToolStripEx();
            this.exportToolButton = new System.Windows.Forms.ToolStripButton();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.searchToolButton = new System.Windows.Forms.ToolStripButton();
            this.settingToolButton = new System.Windows.Forms.ToolStripButton();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            this.separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.summaryViewFlexGridEx)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.menuToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // summaryViewFlexGridEx
            // 
            resources.ApplyResources(this.summaryViewFlexGridEx, "summaryViewFlexGridEx");
            this.summaryViewFlexGridEx.AllowCellDelete = false;
            this.summaryViewFlexGridEx.AllowEditing = true;
            this.summaryViewFlexGridEx.AllowFiltering = true;
            this.summaryViewFlexGridEx.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.SingleColumn;
            this.summaryViewFlexGridEx.AutoGenerateColumns = false;
            this.summaryViewFlexGridEx.ContextMenuStrip = this.contextMenuStrip;
            this.summaryViewFlexGridEx.Name = "summaryViewFlexGridEx";
            this.summaryViewFlexGridEx.Rows.Count = 1;
            this.summaryViewFlexGridEx.Rows.DefaultSize = 18;
            this.summaryViewFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
            this.summaryViewFlexGridEx.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.summaryViewFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.summaryViewFlexGridEx.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.AlarmViewFlexGridEx_AfterEdit);
            // 
            // contextMenuStrip
            // 
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortResetMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            // 
            // sortResetMenuItem
            // 
            resources.ApplyResources(this.sortResetMenuItem, "sortResetMenuItem");
            this.sortResetMenuItem.Name = "sortResetMenuItem";
            this.sortResetMenuItem.Click += new System.EventHandler(this.SortResetMenuItem_Click);
            // 
            // menuToolStrip
            // 
            resources.ApplyResources(this.menuToolStrip, "menuToolStrip");
            this.menuToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.menuToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.menuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolButton,
            this.separator1,
            this.searchToolButton,
            this.settingToolButton,
            this.separator2,
            this.deleteButton,
            this.separator3,
            this.printToolButton});
            this.menuToolStrip.Name = "menuToolStrip";
            // 
            // exportToolButton
            // 
            resources.ApplyResources(this.exportToolButton, "exportToolButton");
            this.exportToolButton.AutoToolTip = false;
            this.exportToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Export;
            this.exportToolButton.Name = "exportToolButton";
            this.exportToolButton.Click += new System.EventHandler(this.ExportToolButton_Click);
            // 
            // separator1
            // 
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.Name = "separator1";
            // 
            // searchToolButton
            // 
            resources.ApplyResources(this.searchToolButton, "searchToolButton");
            this.searchToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.searchToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Extraction;
            this.searchToolButton.Name = "searchToolButton";
            this.searchToolButton.Click += new System.EventHandler(this.SearchToolButton_Click);
            // 
            // settingToolButton
            // 
            resources.ApplyResources(this.settingToolButton, "settingToolButton");
            this.settingToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.settingToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Gear;
            this.settingToolButton.Name = "settingToolButton";
            this.settingToolButton.Click += new System.EventHandler(this.SettingToolButton_Click);
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.Name = "separator2";
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Delete;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            this.separator3.Name = "separator3";
            // 
            // printToolButton
            // 
            resources.ApplyResources(this.printToolButton, "printToolButton");
            this.printToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Printer;
            this.printToolButton.Name = "printToolButton";
            this.printToolButton.Click += new System.EventHandler(this.PrintToolButton_Click);
            // 
            // SummaryForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuToolStrip);
            this.Controls.Add(this.summaryViewFlexGridEx);
            this.Name = "SummaryForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SummaryForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.summaryViewFlexGridEx)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.menuToolStrip.ResumeLayout(false);
            this.menuToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public NorroRio.ComponentOne.Controls.FlexGridEx summaryViewFlexGridEx;
        private NorroRio.ProjectARC.Controls.ToolStripEx menuToolStrip;
        private System.Windows.Forms.ToolStripButton exportToolButton;
        private System.Windows.Forms.ToolStripSeparator separator1;
        private System.Windows.Forms.ToolStripButton searchToolButton;
        private System.Windows.Forms.ToolStripButton settingToolButton;
        private System.Windows.Forms.ToolStripSeparator separator2;
        private System.Windows.Forms.ToolStripButton printToolButton;
        private System.Windows.Forms.ToolStripButton deleteButton;
        private System.Windows.Forms.ToolStripSeparator separator3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem sortResetMenuItem;
    }
}
