namespace NorroRio.ProjectARC.Recorder
{
    partial class DataViewForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataViewForm));
            this.dataViewFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            this.menuToolStrip = new System.Windows.Forms.ToolStrip();
            this.restartToolButton = new System.Windows.Forms.ToolStripButton();
            this.suspendToolButton = new System.Windows.Forms.ToolStripButton();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInToolButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutToolButton = new System.Windows.Forms.ToolStripButton();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.settingToolButton = new System.Windows.Forms.ToolStripButton();
            this.printToolButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewFlexGridEx)).BeginInit();
            this.menuToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataViewFlexGridEx
            // 
            resources.ApplyResources(this.dataViewFlexGridEx, "dataViewFlexGridEx");
            this.dataViewFlexGridEx.Name = "dataViewFlexGridEx";
            this.dataViewFlexGridEx.Rows.Count = 1;
            this.dataViewFlexGridEx.Rows.DefaultSize = 18;
            this.dataViewFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
            this.dataViewFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.dataViewFlexGridEx.TabStop = false;
            this.dataViewFlexGridEx.DoubleClick += new System.EventHandler(this.DataViewFlexGridEx_DoubleClick);
            // 
            // menuToolStrip
            // 
            resources.ApplyResources(this.menuToolStrip, "menuToolStrip");
            this.menuToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.menuToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.menuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restartToolButton,
            this.suspendToolButton,
            this.separator1,
            this.zoomInToolButton,
            this.zoomOutToolButton,
            this.separator2,
            this.settingToolButton,
            this.printToolButton});
            this.menuToolStrip.Name = "menuToolStrip";
            // 
            // restartToolButton
            // 
            this.restartToolButton.AutoToolTip = false;
            this.restartToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.restartToolButton, "restartToolButton");
            this.restartToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Update;
            this.restartToolButton.Name = "restartToolButton";
            this.restartToolButton.Click += new System.EventHandler(this.RestartToolButton_Click);
            // 
            // suspendToolButton
            // 
            this.suspendToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.suspendToolButton, "suspendToolButton");
            this.suspendToolButton.Name = "suspendToolButton";
            this.suspendToolButton.Click += new System.EventHandler(this.SuspendToolButton_Click);
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            resources.ApplyResources(this.separator1, "separator1");
            // 
            // zoomInToolButton
            // 
            this.zoomInToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.ZoomIn;
            resources.ApplyResources(this.zoomInToolButton, "zoomInToolButton");
            this.zoomInToolButton.Name = "zoomInToolButton";
            this.zoomInToolButton.Click += new System.EventHandler(this.ZoomInToolButton_Click);
            // 
            // zoomOutToolButton
            // 
            this.zoomOutToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOutToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.ZoomOut;
            resources.ApplyResources(this.zoomOutToolButton, "zoomOutToolButton");
            this.zoomOutToolButton.Name = "zoomOutToolButton";
            this.zoomOutToolButton.Click += new System.EventHandler(this.ZoomOutToolButton_Click);
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            resources.ApplyResources(this.separator2, "separator2");
            // 
            // settingToolButton
            // 
            this.settingToolButton.AutoToolTip = false;
            this.settingToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.settingToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Gear;
            resources.ApplyResources(this.settingToolButton, "settingToolButton");
            this.settingToolButton.Name = "settingToolButton";
            this.settingToolButton.Click += new System.EventHandler(this.SettingToolButton_Click);
            // 
            // printToolButton
            // 
            this.printToolButton.AutoToolTip = false;
            this.printToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Printer;
            resources.ApplyResources(this.printToolButton, "printToolButton");
            this.printToolButton.Name = "printToolButton";
            this.printToolButton.Click += new System.EventHandler(this.PrintToolButton_Click);
            // 
            // DataViewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuToolStrip);
            this.Controls.Add(this.dataViewFlexGridEx);
            this.Name = "DataViewForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataViewForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataViewFlexGridEx)).EndInit();
            this.menuToolStrip.ResumeLayout(false);
            this.menuToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        private NorroRio.ComponentOne.Controls.FlexGridEx dataViewFlexGridEx;
        private System.Windows.Forms.ToolStrip menuToolStrip;
        private System.Windows.Forms.ToolStripButton restartToolButton;
        private System.Windows.Forms.ToolStripButton suspendToolButton;
        private System.Windows.Forms.ToolStripButton zoomInToolButton;
        private System.Windows.Forms.ToolStripButton zoomOutToolButton;
        private System.Windows.Forms.ToolStripButton printToolButton;
        private System.Windows.Forms.ToolStripButton settingToolButton;
        private System.Windows.Forms.ToolStripSeparator separator1;
        private System.Windows.Forms.ToolStripSeparator separator2;
    }
}
