namespace NorroRio.ProjectARC.Configure
{
    partial class ParameterSettingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterSettingForm));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.categorySelectTreeView = new NorroRio.ProjectARC.Controls.ThreeStateTreeView.ThreeTreeView();
            this.graphPictureBox = new System.Windows.Forms.PictureBox();
            this.parameterEditFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            this.DeviceConfigContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new NorroRio.ProjectARC.Controls.ToolStripEx();
            this.newFileToolButton = new System.Windows.Forms.ToolStripButton();
            this.openFileToolButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolButton = new System.Windows.Forms.ToolStripButton();
            this.cutToolButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToolButton = new System.Windows.Forms.ToolStripButton();
            this.importToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.devParamPrintToolButton = new System.Windows.Forms.ToolStripButton();
            this.devParamOutputToolButton = new System.Windows.Forms.ToolStripButton();
            this.configDataToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterEditFlexGridEx)).BeginInit();
            this.DeviceConfigContextMenuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.categorySelectTreeView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.graphPictureBox);
            this.splitContainer.Panel2.Controls.Add(this.parameterEditFlexGridEx);
            // 
            // categorySelectTreeView
            // 
            resources.ApplyResources(this.categorySelectTreeView, "categorySelectTreeView");
            this.categorySelectTreeView.HideSelection = false;
            this.categorySelectTreeView.Name = "categorySelectTreeView";
            this.categorySelectTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.CategorySelectTreeView_AfterSelect);
            // 
            // graphPictureBox
            // 
            resources.ApplyResources(this.graphPictureBox, "graphPictureBox");
            this.graphPictureBox.Name = "graphPictureBox";
            this.graphPictureBox.TabStop = false;
            this.graphPictureBox.SizeChanged += new System.EventHandler(this.GraphPictureBox_SizeChanged);
            // 
            // parameterEditFlexGridEx
            // 
            this.parameterEditFlexGridEx.AllowCellDelete = false;
            this.parameterEditFlexGridEx.AllowEditing = true;
            this.parameterEditFlexGridEx.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            resources.ApplyResources(this.parameterEditFlexGridEx, "parameterEditFlexGridEx");
            this.parameterEditFlexGridEx.ContextMenuStrip = this.DeviceConfigContextMenuStrip;
            this.parameterEditFlexGridEx.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.parameterEditFlexGridEx.Name = "parameterEditFlexGridEx";
            this.parameterEditFlexGridEx.Rows.DefaultSize = 18;
            this.parameterEditFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.parameterEditFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.parameterEditFlexGridEx.MouseEnterCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.parameterEditFlexGridEx_MouseEnterCell);
            this.parameterEditFlexGridEx.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.ParameterEditFlexGridEx_StartEdit);
            this.parameterEditFlexGridEx.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.ParameterEditFlexGridEx_AfterEdit);
            this.parameterEditFlexGridEx.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.ParameterEditFlexGridEx_ValidateEdit);
            this.parameterEditFlexGridEx.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.parameterEditFlexGridEx_OwnerDrawCell);
            // 
            // DeviceConfigContextMenuStrip
            // 
            resources.ApplyResources(this.DeviceConfigContextMenuStrip, "DeviceConfigContextMenuStrip");
            this.DeviceConfigContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolMenuItem,
            this.copyToolMenuItem,
            this.pasteToolMenuItem});
            this.DeviceConfigContextMenuStrip.Name = "DeviceConfigContextMenuStrip";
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
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFileToolButton,
            this.openFileToolButton,
            this.saveToolButton,
            this.toolSeparator1,
            this.copyToolButton,
            this.cutToolButton,
            this.pasteToolButton,
            this.toolSeparator2,
            this.exportToolButton,
            this.importToolButton,
            this.toolSeparator3,
            this.printToolButton,
            this.toolSeparator4,
            this.helpToolButton,
            this.toolSeparator5,
            this.devParamPrintToolButton,
            this.devParamOutputToolButton});
            this.toolStrip.Name = "toolStrip";
            // 
            // newFileToolButton
            // 
            this.newFileToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newFileToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.NewFile;
            resources.ApplyResources(this.newFileToolButton, "newFileToolButton");
            this.newFileToolButton.Name = "newFileToolButton";
            this.newFileToolButton.Click += new System.EventHandler(this.newFileToolButton_Click);
            // 
            // openFileToolButton
            // 
            this.openFileToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openFileToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.Folder;
            resources.ApplyResources(this.openFileToolButton, "openFileToolButton");
            this.openFileToolButton.Name = "openFileToolButton";
            this.openFileToolButton.Click += new System.EventHandler(this.openFileToolButton_Click);
            // 
            // saveToolButton
            // 
            this.saveToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.Save;
            resources.ApplyResources(this.saveToolButton, "saveToolButton");
            this.saveToolButton.Name = "saveToolButton";
            this.saveToolButton.Click += new System.EventHandler(this.saveToolButton_Click);
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = "toolSeparator1";
            resources.ApplyResources(this.toolSeparator1, "toolSeparator1");
            // 
            // copyToolButton
            // 
            this.copyToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.Copy;
            resources.ApplyResources(this.copyToolButton, "copyToolButton");
            this.copyToolButton.Name = "copyToolButton";
            this.copyToolButton.Click += new System.EventHandler(this.copyToolButton_Click);
            // 
            // cutToolButton
            // 
            this.cutToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cutToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.Cut;
            resources.ApplyResources(this.cutToolButton, "cutToolButton");
            this.cutToolButton.Name = "cutToolButton";
            this.cutToolButton.Click += new System.EventHandler(this.cutToolButton_Click);
            // 
            // pasteToolButton
            // 
            this.pasteToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pasteToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.Paste;
            resources.ApplyResources(this.pasteToolButton, "pasteToolButton");
            this.pasteToolButton.Name = "pasteToolButton";
            this.pasteToolButton.Click += new System.EventHandler(this.pasteToolButton_Click);
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "toolSeparator2";
            resources.ApplyResources(this.toolSeparator2, "toolSeparator2");
            // 
            // exportToolButton
            // 
            this.exportToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.Export1;
            resources.ApplyResources(this.exportToolButton, "exportToolButton");
            this.exportToolButton.Name = "exportToolButton";
            this.exportToolButton.Click += new System.EventHandler(this.ExportToolButton_Click);
            // 
            // importToolButton
            // 
            this.importToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.Import1;
            resources.ApplyResources(this.importToolButton, "importToolButton");
            this.importToolButton.Name = "importToolButton";
            this.importToolButton.Click += new System.EventHandler(this.ImportToolButton_Click);
            // 
            // toolSeparator3
            // 
            this.toolSeparator3.Name = "toolSeparator3";
            resources.ApplyResources(this.toolSeparator3, "toolSeparator3");
            // 
            // printToolButton
            // 
            this.printToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.Printer;
            resources.ApplyResources(this.printToolButton, "printToolButton");
            this.printToolButton.Name = "printToolButton";
            this.printToolButton.Click += new System.EventHandler(this.PrintToolButton_Click);
            // 
            // toolSeparator4
            // 
            this.toolSeparator4.Name = "toolSeparator4";
            resources.ApplyResources(this.toolSeparator4, "toolSeparator4");
            // 
            // helpToolButton
            // 
            this.helpToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.Help;
            resources.ApplyResources(this.helpToolButton, "helpToolButton");
            this.helpToolButton.Name = "helpToolButton";
            // 
            // toolSeparator5
            // 
            this.toolSeparator5.Name = "toolSeparator5";
            resources.ApplyResources(this.toolSeparator5, "toolSeparator5");
            // 
            // devParamPrintToolButton
            // 
            this.devParamPrintToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.devParamPrintToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.PramListPrintpng;
            this.devParamPrintToolButton.Name = "devParamPrintToolButton";
            resources.ApplyResources(this.devParamPrintToolButton, "devParamPrintToolButton");
            this.devParamPrintToolButton.Click += new System.EventHandler(this.DevParamPrintToolButton_Click);
            // 
            // devParamOutputToolButton
            // 
            this.devParamOutputToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.devParamOutputToolButton.Image = global::NorroRio.ProjectARC.Configure.Properties.Resources.CsvOutput;
            resources.ApplyResources(this.devParamOutputToolButton, "devParamOutputToolButton");
            this.devParamOutputToolButton.Name = "devParamOutputToolButton";
            this.devParamOutputToolButton.Click += new System.EventHandler(this.DevParamOutputToolButton_Click);
            // 
            // ParameterSettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Name = "ParameterSettingForm";
            this.Shown += new System.EventHandler(this.ParameterSettingForm_Shown);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.graphPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterEditFlexGridEx)).EndInit();
            this.DeviceConfigContextMenuStrip.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NorroRio.ProjectARC.Controls.ToolStripEx toolStrip;
        private System.Windows.Forms.ToolStripButton newFileToolButton;
        private System.Windows.Forms.ToolStripButton openFileToolButton;
        private System.Windows.Forms.ToolStripButton saveToolButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator1;
        private System.Windows.Forms.ToolStripButton cutToolButton;
        private System.Windows.Forms.SplitContainer splitContainer;
        private NorroRio.ProjectARC.Controls.ThreeStateTreeView.ThreeTreeView categorySelectTreeView;
        private System.Windows.Forms.ToolStripButton copyToolButton;
        private System.Windows.Forms.ToolStripButton pasteToolButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator2;
        private System.Windows.Forms.ToolStripButton exportToolButton;
        private System.Windows.Forms.ToolStripButton importToolButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator3;
        private System.Windows.Forms.ToolStripButton printToolButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator4;
        private System.Windows.Forms.ToolStripButton helpToolButton;
        private System.Windows.Forms.ContextMenuStrip DeviceConfigContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem cutToolMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolMenuItem;
        private NorroRio.ComponentOne.Controls.FlexGridEx parameterEditFlexGridEx;
        private System.Windows.Forms.PictureBox graphPictureBox;
        private System.Windows.Forms.ToolTip configDataToolTip;
        private System.Windows.Forms.ToolStripButton devParamPrintToolButton;
        private System.Windows.Forms.ToolStripButton devParamOutputToolButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator5;
    }
}
