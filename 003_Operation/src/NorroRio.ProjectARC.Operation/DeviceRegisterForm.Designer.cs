namespace NorroRio.ProjectARC.Operation
{
    partial class DeviceRegisterForm
    {
        /// <summary>
        /// 必要なデザイナー変数.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップ.
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true.</param>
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
        /// デザイナー サポートに必要なメソッド.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceRegisterForm));
            this.menuToolStrip = new System.Windows.Forms.ToolStrip();
            this.directEntryToolButton = new System.Windows.Forms.ToolStripButton();
            this.modelAddToolButton = new System.Windows.Forms.ToolStripButton();
            this.deviceScanToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.configEditToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolButton = new System.Windows.Forms.ToolStripButton();
            this.cutToolButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolButton = new System.Windows.Forms.ToolStripButton();
            this.DeleteToolButton = new System.Windows.Forms.ToolStripButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.DeviceConfigContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceRecordFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            this.menuToolStrip.SuspendLayout();
            this.DeviceConfigContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceRecordFlexGridEx)).BeginInit();
            this.SuspendLayout();
            // 
            // menuToolStrip
            // 
            resources.ApplyResources(this.menuToolStrip, "menuToolStrip");
            this.menuToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.menuToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.menuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.directEntryToolButton,
            this.modelAddToolButton,
            this.deviceScanToolButton,
            this.toolStripSeparator1,
            this.configEditToolButton,
            this.toolSeparator1,
            this.copyToolButton,
            this.cutToolButton,
            this.pasteToolButton,
            this.DeleteToolButton});
            this.menuToolStrip.Name = "menuToolStrip";
            // 
            // directEntryToolButton
            // 
            resources.ApplyResources(this.directEntryToolButton, "directEntryToolButton");
            this.directEntryToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.directEntryToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Input;
            this.directEntryToolButton.Name = "directEntryToolButton";
            this.directEntryToolButton.Click += new System.EventHandler(this.directEntryToolButton_Click);
            // 
            // modelAddToolButton
            // 
            resources.ApplyResources(this.modelAddToolButton, "modelAddToolButton");
            this.modelAddToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.modelAddToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Add;
            this.modelAddToolButton.Name = "modelAddToolButton";
            this.modelAddToolButton.Click += new System.EventHandler(this.modelAddToolButton_Click);
            // 
            // deviceScanToolButton
            // 
            resources.ApplyResources(this.deviceScanToolButton, "deviceScanToolButton");
            this.deviceScanToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deviceScanToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Scan;
            this.deviceScanToolButton.Name = "deviceScanToolButton";
            this.deviceScanToolButton.Click += new System.EventHandler(this.deviceScanToolButton_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // configEditToolButton
            // 
            resources.ApplyResources(this.configEditToolButton, "configEditToolButton");
            this.configEditToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.configEditToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Settings;
            this.configEditToolButton.Name = "configEditToolButton";
            this.configEditToolButton.Click += new System.EventHandler(this.configEditToolButton_Click);
            // 
            // toolSeparator1
            // 
            resources.ApplyResources(this.toolSeparator1, "toolSeparator1");
            this.toolSeparator1.Name = "toolSeparator1";
            // 
            // copyToolButton
            // 
            resources.ApplyResources(this.copyToolButton, "copyToolButton");
            this.copyToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Copy;
            this.copyToolButton.Name = "copyToolButton";
            this.copyToolButton.Click += new System.EventHandler(this.copyToolButton_Click);
            // 
            // cutToolButton
            // 
            resources.ApplyResources(this.cutToolButton, "cutToolButton");
            this.cutToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cutToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Cut;
            this.cutToolButton.Name = "cutToolButton";
            this.cutToolButton.Click += new System.EventHandler(this.cutToolButton_Click);
            // 
            // pasteToolButton
            // 
            resources.ApplyResources(this.pasteToolButton, "pasteToolButton");
            this.pasteToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pasteToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Paste;
            this.pasteToolButton.Name = "pasteToolButton";
            this.pasteToolButton.Click += new System.EventHandler(this.pasteToolButton_Click);
            // 
            // DeleteToolButton
            // 
            resources.ApplyResources(this.DeleteToolButton, "DeleteToolButton");
            this.DeleteToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeleteToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Delete;
            this.DeleteToolButton.Name = "DeleteToolButton";
            this.DeleteToolButton.Click += new System.EventHandler(this.DeleteToolButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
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
            resources.ApplyResources(this.cutToolMenuItem, "cutToolMenuItem");
            this.cutToolMenuItem.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Cut;
            this.cutToolMenuItem.Name = "cutToolMenuItem";
            this.cutToolMenuItem.Click += new System.EventHandler(this.cutToolButton_Click);
            // 
            // copyToolMenuItem
            // 
            resources.ApplyResources(this.copyToolMenuItem, "copyToolMenuItem");
            this.copyToolMenuItem.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Copy;
            this.copyToolMenuItem.Name = "copyToolMenuItem";
            this.copyToolMenuItem.Click += new System.EventHandler(this.copyToolButton_Click);
            // 
            // pasteToolMenuItem
            // 
            resources.ApplyResources(this.pasteToolMenuItem, "pasteToolMenuItem");
            this.pasteToolMenuItem.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Paste;
            this.pasteToolMenuItem.Name = "pasteToolMenuItem";
            this.pasteToolMenuItem.Click += new System.EventHandler(this.pasteToolButton_Click);
            // 
            // deviceRecordFlexGridEx
            // 
            resources.ApplyResources(this.deviceRecordFlexGridEx, "deviceRecordFlexGridEx");
            this.deviceRecordFlexGridEx.ContextMenuStrip = this.DeviceConfigContextMenuStrip;
            this.deviceRecordFlexGridEx.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
            this.deviceRecordFlexGridEx.Name = "deviceRecordFlexGridEx";
            this.deviceRecordFlexGridEx.Rows.Count = 11;
            this.deviceRecordFlexGridEx.Rows.DefaultSize = 18;
            this.deviceRecordFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
            this.deviceRecordFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.deviceRecordFlexGridEx.DoubleClick += new System.EventHandler(this.deviceRecordFlexGridEx_DoubleClick);
            // 
            // DeviceRegisterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.deviceRecordFlexGridEx);
            this.Controls.Add(this.menuToolStrip);
            this.Name = "DeviceRegisterForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceRegisterForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DeviceRegisterForm_FormClosed);
            this.menuToolStrip.ResumeLayout(false);
            this.menuToolStrip.PerformLayout();
            this.DeviceConfigContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deviceRecordFlexGridEx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip menuToolStrip;
        private System.Windows.Forms.ToolStripButton directEntryToolButton;
        private System.Windows.Forms.ToolStripButton modelAddToolButton;
        private System.Windows.Forms.ToolStripButton deviceScanToolButton;
        private System.Windows.Forms.ToolStripButton DeleteToolButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator1;
        private System.Windows.Forms.ToolStripButton configEditToolButton;
        private System.Windows.Forms.ToolStripButton copyToolButton;
        private System.Windows.Forms.ToolStripButton cutToolButton;
        private System.Windows.Forms.ToolStripButton pasteToolButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ContextMenuStrip DeviceConfigContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem cutToolMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolMenuItem;
        private NorroRio.ComponentOne.Controls.FlexGridEx deviceRecordFlexGridEx;
    }
}
