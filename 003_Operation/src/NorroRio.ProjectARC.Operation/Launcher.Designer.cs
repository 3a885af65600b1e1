namespace NorroRio.ProjectARC.Operation
{
    partial class Launcher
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Launcher));
            this.menuToolStrip = new System.Windows.Forms.ToolStrip();
            this.bookmarkToolButton = new System.Windows.Forms.ToolStripButton();
            this.homeToolButton = new System.Windows.Forms.ToolStripButton();
            this.parameterSettingToolButton = new System.Windows.Forms.ToolStripButton();
            this.dataRecordingToolButton = new System.Windows.Forms.ToolStripButton();
            this.dataAnalysisToolButton = new System.Windows.Forms.ToolStripButton();
            this.analyzerToolStrip = new System.Windows.Forms.ToolStrip();
            this.analysisToolButton = new LauncherButton();
            this.BookmarkToolStrip = new System.Windows.Forms.ToolStrip();
            this.recorderToolStrip = new System.Windows.Forms.ToolStrip();
            this.dataEntryToolButton = new LauncherButton();
            this.groupEntryToolButton = new LauncherButton();
            this.recorderSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.recordingToolButton = new LauncherButton();
            this.recorderStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.groupManagerToolButton = new LauncherButton();
            this.alarmManagerToolButton = new LauncherButton();
            this.recorderSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.memorySettingToolButton = new LauncherDropDownButton();
            this.trendToolButton = new LauncherDropDownButton();
            this.dataListToolButton = new LauncherDropDownButton();
            this.parameterSettingToolStrip = new System.Windows.Forms.ToolStrip();
            this.settingToolButton = new LauncherDropDownButton();
            this.configureSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fileSettingToolButton = new LauncherButton();
            this.newDeviceSettingToolButton = new LauncherButton();
            this.homeToolStrip = new System.Windows.Forms.ToolStrip();
            this.portRegisterToolButton = new LauncherButton();
            this.deviceRegisterToolButton = new LauncherButton();
            this.homeSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.summaryToolButton = new LauncherButton();
            this.deviceStatusToolButton = new LauncherButton();
            this.homeSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.collectionConfigToolButton = new LauncherButton();
            this.autoCollectionToolButton = new LauncherButton();
            this.homeSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.versionToolButton = new LauncherButton();
            this.launcherItemContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFavoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.launcherMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.createShortcutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createShortcutDesktopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createShortcutCustomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.favoriteItemContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeFavoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.favoriteMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.createFavoriteShortcutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFavoriteShortcutDesktopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFavoriteShortcutCustomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolStrip.SuspendLayout();
            this.analyzerToolStrip.SuspendLayout();
            this.recorderToolStrip.SuspendLayout();
            this.parameterSettingToolStrip.SuspendLayout();
            this.homeToolStrip.SuspendLayout();
            this.launcherItemContextMenu.SuspendLayout();
            this.favoriteItemContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuToolStrip
            // 
            resources.ApplyResources(this.menuToolStrip, "menuToolStrip");
            this.menuToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.menuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bookmarkToolButton,
            this.homeToolButton,
            this.parameterSettingToolButton,
            this.dataRecordingToolButton,
            this.dataAnalysisToolButton});
            this.menuToolStrip.Name = "menuToolStrip";
            // 
            // bookmarkToolButton
            // 
            this.bookmarkToolButton.AutoToolTip = false;
            this.bookmarkToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.bookmarkToolButton, "bookmarkToolButton");
            this.bookmarkToolButton.Name = "bookmarkToolButton";
            this.bookmarkToolButton.Click += new System.EventHandler(this.BookmarkToolButton_Click);
            // 
            // homeToolButton
            // 
            this.homeToolButton.AutoToolTip = false;
            this.homeToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.homeToolButton, "homeToolButton");
            this.homeToolButton.Name = "homeToolButton";
            this.homeToolButton.Click += new System.EventHandler(this.HomeToolButton_Click);
            // 
            // parameterSettingToolButton
            // 
            this.parameterSettingToolButton.AutoToolTip = false;
            this.parameterSettingToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.parameterSettingToolButton, "parameterSettingToolButton");
            this.parameterSettingToolButton.Name = "parameterSettingToolButton";
            this.parameterSettingToolButton.Click += new System.EventHandler(this.ParameterSettingToolButton_Click);
            // 
            // dataRecordingToolButton
            // 
            this.dataRecordingToolButton.AutoToolTip = false;
            this.dataRecordingToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.dataRecordingToolButton, "dataRecordingToolButton");
            this.dataRecordingToolButton.Name = "dataRecordingToolButton";
            this.dataRecordingToolButton.Click += new System.EventHandler(this.DataRecordingToolButton_Click);
            // 
            // dataAnalysisToolButton
            // 
            this.dataAnalysisToolButton.AutoToolTip = false;
            this.dataAnalysisToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.dataAnalysisToolButton, "dataAnalysisToolButton");
            this.dataAnalysisToolButton.Name = "dataAnalysisToolButton";
            this.dataAnalysisToolButton.Click += new System.EventHandler(this.DataAnalysisToolButton_Click);
            // 
            // analyzerToolStrip
            // 
            resources.ApplyResources(this.analyzerToolStrip, "analyzerToolStrip");
            this.analyzerToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.analyzerToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.analyzerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.analysisToolButton});
            this.analyzerToolStrip.Name = "analyzerToolStrip";
            // 
            // analysisToolButton
            // 
            this.analysisToolButton.Commands = new string[0];
            this.analysisToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Analysis;
            resources.ApplyResources(this.analysisToolButton, "analysisToolButton");
            this.analysisToolButton.MajorID = "";
            this.analysisToolButton.MinorID = "";
            this.analysisToolButton.Name = "analysisToolButton";
            // 
            // BookmarkToolStrip
            // 
            this.BookmarkToolStrip.AllowItemReorder = true;
            resources.ApplyResources(this.BookmarkToolStrip, "BookmarkToolStrip");
            this.BookmarkToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.BookmarkToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.BookmarkToolStrip.Name = "BookmarkToolStrip";
            // 
            // recorderToolStrip
            // 
            resources.ApplyResources(this.recorderToolStrip, "recorderToolStrip");
            this.recorderToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.recorderToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.recorderToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataEntryToolButton,
            this.groupEntryToolButton,
            this.recorderSeparator1,
            this.recordingToolButton,
            this.recorderStripSeparator2,
            this.groupManagerToolButton,
            this.alarmManagerToolButton,
            this.recorderSeparator2,
            this.memorySettingToolButton,
            this.trendToolButton,
            this.dataListToolButton});
            this.recorderToolStrip.Name = "recorderToolStrip";
            // 
            // dataEntryToolButton
            // 
            this.dataEntryToolButton.Commands = new string[0];
            this.dataEntryToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.NewEntryData;
            resources.ApplyResources(this.dataEntryToolButton, "dataEntryToolButton");
            this.dataEntryToolButton.MajorID = "";
            this.dataEntryToolButton.MinorID = "";
            this.dataEntryToolButton.Name = "dataEntryToolButton";
            // 
            // groupEntryToolButton
            // 
            this.groupEntryToolButton.Commands = new string[0];
            this.groupEntryToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.GroupEdit;
            resources.ApplyResources(this.groupEntryToolButton, "groupEntryToolButton");
            this.groupEntryToolButton.MajorID = "";
            this.groupEntryToolButton.MinorID = "";
            this.groupEntryToolButton.Name = "groupEntryToolButton";
            // 
            // recorderSeparator1
            // 
            this.recorderSeparator1.Name = "recorderSeparator1";
            resources.ApplyResources(this.recorderSeparator1, "recorderSeparator1");
            // 
            // recordingToolButton
            // 
            this.recordingToolButton.Commands = new string[0];
            this.recordingToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.RecordingStart;
            resources.ApplyResources(this.recordingToolButton, "recordingToolButton");
            this.recordingToolButton.MajorID = "";
            this.recordingToolButton.MinorID = "";
            this.recordingToolButton.Name = "recordingToolButton";
            // 
            // recorderStripSeparator2
            // 
            this.recorderStripSeparator2.Name = "recorderStripSeparator2";
            resources.ApplyResources(this.recorderStripSeparator2, "recorderStripSeparator2");
            // 
            // groupManagerToolButton
            // 
            this.groupManagerToolButton.Commands = new string[0];
            this.groupManagerToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.GroupManage;
            resources.ApplyResources(this.groupManagerToolButton, "groupManagerToolButton");
            this.groupManagerToolButton.MajorID = "";
            this.groupManagerToolButton.MinorID = "";
            this.groupManagerToolButton.Name = "groupManagerToolButton";
            // 
            // alarmManagerToolButton
            // 
            this.alarmManagerToolButton.Commands = new string[0];
            this.alarmManagerToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.AlarmView;
            resources.ApplyResources(this.alarmManagerToolButton, "alarmManagerToolButton");
            this.alarmManagerToolButton.MajorID = "";
            this.alarmManagerToolButton.MinorID = "";
            this.alarmManagerToolButton.Name = "alarmManagerToolButton";
            // 
            // recorderSeparator2
            // 
            this.recorderSeparator2.Name = "recorderSeparator2";
            resources.ApplyResources(this.recorderSeparator2, "recorderSeparator2");
            // 
            // memorySettingToolButton
            // 
            this.memorySettingToolButton.Commands = new string[0];
            resources.ApplyResources(this.memorySettingToolButton, "memorySettingToolButton");
            this.memorySettingToolButton.MajorID = "";
            this.memorySettingToolButton.MinorID = "";
            this.memorySettingToolButton.Name = "memorySettingToolButton";
            // 
            // trendToolButton
            // 
            this.trendToolButton.Commands = new string[0];
            this.trendToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Trend;
            resources.ApplyResources(this.trendToolButton, "trendToolButton");
            this.trendToolButton.MajorID = "";
            this.trendToolButton.MinorID = "";
            this.trendToolButton.Name = "trendToolButton";
            // 
            // dataListToolButton
            // 
            this.dataListToolButton.Commands = new string[0];
            this.dataListToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.DataView;
            resources.ApplyResources(this.dataListToolButton, "dataListToolButton");
            this.dataListToolButton.MajorID = "";
            this.dataListToolButton.MinorID = "";
            this.dataListToolButton.Name = "dataListToolButton";
            // 
            // parameterSettingToolStrip
            // 
            resources.ApplyResources(this.parameterSettingToolStrip, "parameterSettingToolStrip");
            this.parameterSettingToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.parameterSettingToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.parameterSettingToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingToolButton,
            this.configureSeparator1,
            this.fileSettingToolButton,
            this.newDeviceSettingToolButton});
            this.parameterSettingToolStrip.Name = "parameterSettingToolStrip";
            // 
            // settingToolButton
            // 
            this.settingToolButton.Commands = new string[0];
            this.settingToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.DeviceSettings;
            resources.ApplyResources(this.settingToolButton, "settingToolButton");
            this.settingToolButton.MajorID = "";
            this.settingToolButton.MinorID = "";
            this.settingToolButton.Name = "settingToolButton";
            // 
            // configureSeparator1
            // 
            this.configureSeparator1.Name = "configureSeparator1";
            resources.ApplyResources(this.configureSeparator1, "configureSeparator1");
            // 
            // fileSettingToolButton
            // 
            this.fileSettingToolButton.Commands = new string[0];
            this.fileSettingToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.FileSetting;
            resources.ApplyResources(this.fileSettingToolButton, "fileSettingToolButton");
            this.fileSettingToolButton.MajorID = "";
            this.fileSettingToolButton.MinorID = "";
            this.fileSettingToolButton.Name = "fileSettingToolButton";
            // 
            // newDeviceSettingToolButton
            // 
            this.newDeviceSettingToolButton.Commands = new string[0];
            this.newDeviceSettingToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.NewDeviceSetting;
            resources.ApplyResources(this.newDeviceSettingToolButton, "newDeviceSettingToolButton");
            this.newDeviceSettingToolButton.MajorID = "";
            this.newDeviceSettingToolButton.MinorID = "";
            this.newDeviceSettingToolButton.Name = "newDeviceSettingToolButton";
            // 
            // homeToolStrip
            // 
            resources.ApplyResources(this.homeToolStrip, "homeToolStrip");
            this.homeToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.homeToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.homeToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.portRegisterToolButton,
            this.deviceRegisterToolButton,
            this.homeSeparator1,
            this.summaryToolButton,
            this.deviceStatusToolButton,
            this.homeSeparator2,
            this.collectionConfigToolButton,
            this.autoCollectionToolButton,
            this.homeSeparator3,
            this.versionToolButton});
            this.homeToolStrip.Name = "homeToolStrip";
            // 
            // portRegisterToolButton
            // 
            this.portRegisterToolButton.AutoToolTip = false;
            this.portRegisterToolButton.Commands = new string[0];
            this.portRegisterToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.NewPort;
            resources.ApplyResources(this.portRegisterToolButton, "portRegisterToolButton");
            this.portRegisterToolButton.MajorID = "";
            this.portRegisterToolButton.MinorID = "";
            this.portRegisterToolButton.Name = "portRegisterToolButton";
            // 
            // deviceRegisterToolButton
            // 
            this.deviceRegisterToolButton.AutoToolTip = false;
            this.deviceRegisterToolButton.Commands = new string[0];
            this.deviceRegisterToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.NewDevice;
            resources.ApplyResources(this.deviceRegisterToolButton, "deviceRegisterToolButton");
            this.deviceRegisterToolButton.MajorID = "";
            this.deviceRegisterToolButton.MinorID = "";
            this.deviceRegisterToolButton.Name = "deviceRegisterToolButton";
            // 
            // homeSeparator1
            // 
            this.homeSeparator1.Name = "homeSeparator1";
            resources.ApplyResources(this.homeSeparator1, "homeSeparator1");
            // 
            // summaryToolButton
            // 
            this.summaryToolButton.Commands = new string[0];
            this.summaryToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.summaryToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Summary;
            resources.ApplyResources(this.summaryToolButton, "summaryToolButton");
            this.summaryToolButton.MajorID = "";
            this.summaryToolButton.MinorID = "";
            this.summaryToolButton.Name = "summaryToolButton";
            // 
            // deviceStatusToolButton
            // 
            this.deviceStatusToolButton.Commands = new string[0];
            this.deviceStatusToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deviceStatusToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.DeviceStatus;
            resources.ApplyResources(this.deviceStatusToolButton, "deviceStatusToolButton");
            this.deviceStatusToolButton.MajorID = "";
            this.deviceStatusToolButton.MinorID = "";
            this.deviceStatusToolButton.Name = "deviceStatusToolButton";
            // 
            // homeSeparator2
            // 
            this.homeSeparator2.Name = "homeSeparator2";
            resources.ApplyResources(this.homeSeparator2, "homeSeparator2");
            // 
            // collectionConfigToolButton
            // 
            this.collectionConfigToolButton.Commands = new string[0];
            this.collectionConfigToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.collectionConfigToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.CollectionConfig;
            resources.ApplyResources(this.collectionConfigToolButton, "collectionConfigToolButton");
            this.collectionConfigToolButton.MajorID = "";
            this.collectionConfigToolButton.MinorID = "";
            this.collectionConfigToolButton.Name = "collectionConfigToolButton";
            // 
            // autoCollectionToolButton
            // 
            this.autoCollectionToolButton.Commands = new string[0];
            this.autoCollectionToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.autoCollectionToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.AutoCollection;
            resources.ApplyResources(this.autoCollectionToolButton, "autoCollectionToolButton");
            this.autoCollectionToolButton.MajorID = "";
            this.autoCollectionToolButton.MinorID = "";
            this.autoCollectionToolButton.Name = "autoCollectionToolButton";
            // 
            // homeSeparator3
            // 
            this.homeSeparator3.Name = "homeSeparator3";
            resources.ApplyResources(this.homeSeparator3, "homeSeparator3");
            // 
            // versionToolButton
            // 
            this.versionToolButton.Commands = new string[0];
            this.versionToolButton.Image = global::NorroRio.ProjectARC.Operation.Properties.Resources.Version;
            resources.ApplyResources(this.versionToolButton, "versionToolButton");
            this.versionToolButton.MajorID = "";
            this.versionToolButton.MinorID = "";
            this.versionToolButton.Name = "versionToolButton";
            // 
            // launcherItemContextMenu
            // 
            this.launcherItemContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFavoriteMenuItem,
            this.launcherMenuSeparator1,
            this.createShortcutMenuItem});
            this.launcherItemContextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(this.launcherItemContextMenu, "launcherItemContextMenu");
            // 
            // addFavoriteMenuItem
            // 
            this.addFavoriteMenuItem.Name = "addFavoriteMenuItem";
            resources.ApplyResources(this.addFavoriteMenuItem, "addFavoriteMenuItem");
            this.addFavoriteMenuItem.Click += new System.EventHandler(this.addFavoriteMenuItem_Click);
            // 
            // launcherMenuSeparator1
            // 
            this.launcherMenuSeparator1.Name = "launcherMenuSeparator1";
            resources.ApplyResources(this.launcherMenuSeparator1, "launcherMenuSeparator1");
            // 
            // createShortcutMenuItem
            // 
            this.createShortcutMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createShortcutDesktopMenuItem,
            this.createShortcutCustomMenuItem});
            this.createShortcutMenuItem.Name = "createShortcutMenuItem";
            resources.ApplyResources(this.createShortcutMenuItem, "createShortcutMenuItem");
            // 
            // createShortcutDesktopMenuItem
            // 
            this.createShortcutDesktopMenuItem.Name = "createShortcutDesktopMenuItem";
            resources.ApplyResources(this.createShortcutDesktopMenuItem, "createShortcutDesktopMenuItem");
            this.createShortcutDesktopMenuItem.Click += new System.EventHandler(this.createShortcutDesktopMenuItem_Click);
            // 
            // createShortcutCustomMenuItem
            // 
            this.createShortcutCustomMenuItem.Name = "createShortcutCustomMenuItem";
            resources.ApplyResources(this.createShortcutCustomMenuItem, "createShortcutCustomMenuItem");
            this.createShortcutCustomMenuItem.Click += new System.EventHandler(this.createShortcutCustomMenuItem_Click);
            // 
            // favoriteItemContextMenu
            // 
            this.favoriteItemContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeFavoriteMenuItem,
            this.favoriteMenuSeparator1,
            this.createFavoriteShortcutMenuItem});
            this.favoriteItemContextMenu.Name = "favoriteItemContextMenu";
            resources.ApplyResources(this.favoriteItemContextMenu, "favoriteItemContextMenu");
            // 
            // removeFavoriteMenuItem
            // 
            this.removeFavoriteMenuItem.Name = "removeFavoriteMenuItem";
            resources.ApplyResources(this.removeFavoriteMenuItem, "removeFavoriteMenuItem");
            this.removeFavoriteMenuItem.Click += new System.EventHandler(this.removeFavoriteMenuItem_Click);
            // 
            // favoriteMenuSeparator1
            // 
            this.favoriteMenuSeparator1.Name = "favoriteMenuSeparator1";
            resources.ApplyResources(this.favoriteMenuSeparator1, "favoriteMenuSeparator1");
            // 
            // createFavoriteShortcutMenuItem
            // 
            this.createFavoriteShortcutMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createFavoriteShortcutDesktopMenuItem,
            this.createFavoriteShortcutCustomMenuItem});
            this.createFavoriteShortcutMenuItem.Name = "createFavoriteShortcutMenuItem";
            resources.ApplyResources(this.createFavoriteShortcutMenuItem, "createFavoriteShortcutMenuItem");
            // 
            // createFavoriteShortcutDesktopMenuItem
            // 
            this.createFavoriteShortcutDesktopMenuItem.Name = "createFavoriteShortcutDesktopMenuItem";
            resources.ApplyResources(this.createFavoriteShortcutDesktopMenuItem, "createFavoriteShortcutDesktopMenuItem");
            this.createFavoriteShortcutDesktopMenuItem.Click += new System.EventHandler(this.createFavoriteShortcutDesktopMenuItem_Click);
            // 
            // createFavoriteShortcutCustomMenuItem
            // 
            this.createFavoriteShortcutCustomMenuItem.Name = "createFavoriteShortcutCustomMenuItem";
            resources.ApplyResources(this.createFavoriteShortcutCustomMenuItem, "createFavoriteShortcutCustomMenuItem");
            this.createFavoriteShortcutCustomMenuItem.Click += new System.EventHandler(this.createFavoriteShortcutCustomMenuItem_Click);
            // 
            // Launcher
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.analyzerToolStrip);
            this.Controls.Add(this.BookmarkToolStrip);
            this.Controls.Add(this.recorderToolStrip);
            this.Controls.Add(this.parameterSettingToolStrip);
            this.Controls.Add(this.homeToolStrip);
            this.Controls.Add(this.menuToolStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Launcher";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Launcher_FormClosed);
            this.Load += new System.EventHandler(this.Launcher_Load);
            this.Shown += new System.EventHandler(this.Launcher_Shown);
            this.menuToolStrip.ResumeLayout(false);
            this.menuToolStrip.PerformLayout();
            this.analyzerToolStrip.ResumeLayout(false);
            this.analyzerToolStrip.PerformLayout();
            this.recorderToolStrip.ResumeLayout(false);
            this.recorderToolStrip.PerformLayout();
            this.parameterSettingToolStrip.ResumeLayout(false);
            this.parameterSettingToolStrip.PerformLayout();
            this.homeToolStrip.ResumeLayout(false);
            this.homeToolStrip.PerformLayout();
            this.launcherItemContextMenu.ResumeLayout(false);
            this.favoriteItemContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip menuToolStrip;
        private System.Windows.Forms.ToolStripButton bookmarkToolButton;
        private System.Windows.Forms.ToolStripButton homeToolButton;
        private System.Windows.Forms.ToolStripButton parameterSettingToolButton;
        private System.Windows.Forms.ToolStripButton dataRecordingToolButton;
        private System.Windows.Forms.ToolStripButton dataAnalysisToolButton;
        private System.Windows.Forms.ToolStrip homeToolStrip;
        private System.Windows.Forms.ToolStrip parameterSettingToolStrip;
        private System.Windows.Forms.ToolStrip recorderToolStrip;
        private System.Windows.Forms.ToolStrip BookmarkToolStrip;
        private System.Windows.Forms.ToolStripSeparator recorderSeparator1;
        private System.Windows.Forms.ToolStripSeparator recorderStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator recorderSeparator2;
        private System.Windows.Forms.ToolStrip analyzerToolStrip;
        private LauncherButton dataEntryToolButton;
        private LauncherButton groupEntryToolButton;
        private LauncherButton recordingToolButton;
        private LauncherButton groupManagerToolButton;
        private LauncherButton alarmManagerToolButton;
        private LauncherButton portRegisterToolButton;
        private LauncherButton deviceRegisterToolButton;
        private LauncherButton analysisToolButton;
        private LauncherDropDownButton memorySettingToolButton;
        private LauncherDropDownButton trendToolButton;
        private LauncherDropDownButton dataListToolButton;
        private System.Windows.Forms.ContextMenuStrip launcherItemContextMenu;
        private System.Windows.Forms.ToolStripMenuItem addFavoriteMenuItem;
        private System.Windows.Forms.ToolStripSeparator launcherMenuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem createShortcutMenuItem;
        private System.Windows.Forms.ContextMenuStrip favoriteItemContextMenu;
        private System.Windows.Forms.ToolStripMenuItem createShortcutDesktopMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createShortcutCustomMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeFavoriteMenuItem;
        private System.Windows.Forms.ToolStripSeparator favoriteMenuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem createFavoriteShortcutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createFavoriteShortcutDesktopMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createFavoriteShortcutCustomMenuItem;
        private LauncherButton summaryToolButton;
        private LauncherButton versionToolButton;
        private System.Windows.Forms.ToolStripSeparator homeSeparator1;
        private System.Windows.Forms.ToolStripSeparator homeSeparator2;
        private LauncherButton deviceStatusToolButton;
        private LauncherButton collectionConfigToolButton;
        private LauncherButton autoCollectionToolButton;
        private System.Windows.Forms.ToolStripSeparator homeSeparator3;
        private LauncherDropDownButton settingToolButton;
        private LauncherButton fileSettingToolButton;
        private LauncherButton newDeviceSettingToolButton;
        private System.Windows.Forms.ToolStripSeparator configureSeparator1;
    }
}
