namespace NorroRio.ProjectARC.Operation
{
    partial class DeviceScanDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceScanDialog));
            this.ethernetRadioButton = new System.Windows.Forms.RadioButton();
            this.portNumberNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.portNumberLabel = new System.Windows.Forms.Label();
            this.ipRangeMinTextBox = new NorroRio.Controls.IpTextBox();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.usbRadioButton = new System.Windows.Forms.RadioButton();
            this.serialRadioButton = new System.Windows.Forms.RadioButton();
            this.serialAddressMinNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.serialAddressLabel = new System.Windows.Forms.Label();
            this.timeoutNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.retryNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.retryLabel = new System.Windows.Forms.Label();
            this.serialAddressMaxNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.rangeLabel1 = new System.Windows.Forms.Label();
            this.scanConditionGroupBox = new System.Windows.Forms.GroupBox();
            this.usbPanel = new System.Windows.Forms.Panel();
            this.usbAddressLabel = new System.Windows.Forms.Label();
            this.rangeLabel3 = new System.Windows.Forms.Label();
            this.usbAddressMinNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.usbAddressMaxNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.serialPanel = new System.Windows.Forms.Panel();
            this.serialPortComboBox = new System.Windows.Forms.ComboBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.ethernetPanel = new System.Windows.Forms.Panel();
            this.ipRangeMaxTextBox = new NorroRio.Controls.IpTextBox();
            this.rangeLabel2 = new System.Windows.Forms.Label();
            this.scanButton = new System.Windows.Forms.Button();
            this.deviceFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            this.closeButton = new System.Windows.Forms.Button();
            this.scanConditionGroupBox.SuspendLayout();
            this.usbPanel.SuspendLayout();
            this.serialPanel.SuspendLayout();
            this.ethernetPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceFlexGridEx)).BeginInit();
            this.SuspendLayout();
            // 
            // ethernetRadioButton
            // 
            resources.ApplyResources(this.ethernetRadioButton, "ethernetRadioButton");
            this.ethernetRadioButton.Name = "ethernetRadioButton";
            this.ethernetRadioButton.TabStop = true;
            this.ethernetRadioButton.UseVisualStyleBackColor = true;
            this.ethernetRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // portNumberNumericTextBox
            // 
            resources.ApplyResources(this.portNumberNumericTextBox, "portNumberNumericTextBox");
            this.portNumberNumericTextBox.AllowMinus = false;
            this.portNumberNumericTextBox.DecimalDigits = 5;
            this.portNumberNumericTextBox.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.portNumberNumericTextBox.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.portNumberNumericTextBox.Name = "portNumberNumericTextBox";
            this.portNumberNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            // 
            // portNumberLabel
            // 
            resources.ApplyResources(this.portNumberLabel, "portNumberLabel");
            this.portNumberLabel.Name = "portNumberLabel";
            // 
            // ipRangeMinTextBox
            // 
            resources.ApplyResources(this.ipRangeMinTextBox, "ipRangeMinTextBox");
            this.ipRangeMinTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ipRangeMinTextBox.Name = "ipRangeMinTextBox";
            this.ipRangeMinTextBox.Validated += new System.EventHandler(this.IpRangeTextBox_Validated);
            // 
            // ipAddressLabel
            // 
            resources.ApplyResources(this.ipAddressLabel, "ipAddressLabel");
            this.ipAddressLabel.Name = "ipAddressLabel";
            // 
            // usbRadioButton
            // 
            resources.ApplyResources(this.usbRadioButton, "usbRadioButton");
            this.usbRadioButton.Name = "usbRadioButton";
            this.usbRadioButton.TabStop = true;
            this.usbRadioButton.UseVisualStyleBackColor = true;
            this.usbRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // serialRadioButton
            // 
            resources.ApplyResources(this.serialRadioButton, "serialRadioButton");
            this.serialRadioButton.Name = "serialRadioButton";
            this.serialRadioButton.TabStop = true;
            this.serialRadioButton.UseVisualStyleBackColor = true;
            this.serialRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // serialAddressMinNumericTextBox
            // 
            resources.ApplyResources(this.serialAddressMinNumericTextBox, "serialAddressMinNumericTextBox");
            this.serialAddressMinNumericTextBox.AllowMinus = false;
            this.serialAddressMinNumericTextBox.DecimalDigits = 2;
            this.serialAddressMinNumericTextBox.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.serialAddressMinNumericTextBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.serialAddressMinNumericTextBox.Name = "serialAddressMinNumericTextBox";
            this.serialAddressMinNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            // 
            // serialAddressLabel
            // 
            resources.ApplyResources(this.serialAddressLabel, "serialAddressLabel");
            this.serialAddressLabel.Name = "serialAddressLabel";
            // 
            // timeoutNumericTextBox
            // 
            resources.ApplyResources(this.timeoutNumericTextBox, "timeoutNumericTextBox");
            this.timeoutNumericTextBox.AllowMinus = false;
            this.timeoutNumericTextBox.DecimalDigits = 5;
            this.timeoutNumericTextBox.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.timeoutNumericTextBox.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.timeoutNumericTextBox.Name = "timeoutNumericTextBox";
            this.timeoutNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            // 
            // timeoutLabel
            // 
            resources.ApplyResources(this.timeoutLabel, "timeoutLabel");
            this.timeoutLabel.Name = "timeoutLabel";
            // 
            // retryNumericTextBox
            // 
            resources.ApplyResources(this.retryNumericTextBox, "retryNumericTextBox");
            this.retryNumericTextBox.AllowMinus = false;
            this.retryNumericTextBox.DecimalDigits = 2;
            this.retryNumericTextBox.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.retryNumericTextBox.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.retryNumericTextBox.Name = "retryNumericTextBox";
            this.retryNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            // 
            // retryLabel
            // 
            resources.ApplyResources(this.retryLabel, "retryLabel");
            this.retryLabel.Name = "retryLabel";
            // 
            // serialAddressMaxNumericTextBox
            // 
            resources.ApplyResources(this.serialAddressMaxNumericTextBox, "serialAddressMaxNumericTextBox");
            this.serialAddressMaxNumericTextBox.AllowMinus = false;
            this.serialAddressMaxNumericTextBox.DecimalDigits = 2;
            this.serialAddressMaxNumericTextBox.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.serialAddressMaxNumericTextBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.serialAddressMaxNumericTextBox.Name = "serialAddressMaxNumericTextBox";
            this.serialAddressMaxNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            // 
            // rangeLabel1
            // 
            resources.ApplyResources(this.rangeLabel1, "rangeLabel1");
            this.rangeLabel1.Name = "rangeLabel1";
            // 
            // scanConditionGroupBox
            // 
            resources.ApplyResources(this.scanConditionGroupBox, "scanConditionGroupBox");
            this.scanConditionGroupBox.Controls.Add(this.usbPanel);
            this.scanConditionGroupBox.Controls.Add(this.serialPanel);
            this.scanConditionGroupBox.Controls.Add(this.ethernetPanel);
            this.scanConditionGroupBox.Controls.Add(this.retryNumericTextBox);
            this.scanConditionGroupBox.Controls.Add(this.ethernetRadioButton);
            this.scanConditionGroupBox.Controls.Add(this.retryLabel);
            this.scanConditionGroupBox.Controls.Add(this.timeoutLabel);
            this.scanConditionGroupBox.Controls.Add(this.usbRadioButton);
            this.scanConditionGroupBox.Controls.Add(this.timeoutNumericTextBox);
            this.scanConditionGroupBox.Controls.Add(this.serialRadioButton);
            this.scanConditionGroupBox.Name = "scanConditionGroupBox";
            this.scanConditionGroupBox.TabStop = false;
            // 
            // usbPanel
            // 
            resources.ApplyResources(this.usbPanel, "usbPanel");
            this.usbPanel.Controls.Add(this.usbAddressLabel);
            this.usbPanel.Controls.Add(this.rangeLabel3);
            this.usbPanel.Controls.Add(this.usbAddressMinNumericTextBox);
            this.usbPanel.Controls.Add(this.usbAddressMaxNumericTextBox);
            this.usbPanel.Name = "usbPanel";
            // 
            // usbAddressLabel
            // 
            resources.ApplyResources(this.usbAddressLabel, "usbAddressLabel");
            this.usbAddressLabel.Name = "usbAddressLabel";
            // 
            // rangeLabel3
            // 
            resources.ApplyResources(this.rangeLabel3, "rangeLabel3");
            this.rangeLabel3.Name = "rangeLabel3";
            // 
            // usbAddressMinNumericTextBox
            // 
            resources.ApplyResources(this.usbAddressMinNumericTextBox, "usbAddressMinNumericTextBox");
            this.usbAddressMinNumericTextBox.AllowMinus = false;
            this.usbAddressMinNumericTextBox.DecimalDigits = 1;
            this.usbAddressMinNumericTextBox.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.usbAddressMinNumericTextBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.usbAddressMinNumericTextBox.Name = "usbAddressMinNumericTextBox";
            this.usbAddressMinNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            // 
            // usbAddressMaxNumericTextBox
            // 
            resources.ApplyResources(this.usbAddressMaxNumericTextBox, "usbAddressMaxNumericTextBox");
            this.usbAddressMaxNumericTextBox.AllowMinus = false;
            this.usbAddressMaxNumericTextBox.DecimalDigits = 1;
            this.usbAddressMaxNumericTextBox.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.usbAddressMaxNumericTextBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.usbAddressMaxNumericTextBox.Name = "usbAddressMaxNumericTextBox";
            this.usbAddressMaxNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            // 
            // serialPanel
            // 
            resources.ApplyResources(this.serialPanel, "serialPanel");
            this.serialPanel.Controls.Add(this.serialPortComboBox);
            this.serialPanel.Controls.Add(this.portLabel);
            this.serialPanel.Controls.Add(this.serialAddressLabel);
            this.serialPanel.Controls.Add(this.rangeLabel1);
            this.serialPanel.Controls.Add(this.serialAddressMinNumericTextBox);
            this.serialPanel.Controls.Add(this.serialAddressMaxNumericTextBox);
            this.serialPanel.Name = "serialPanel";
            // 
            // serialPortComboBox
            // 
            resources.ApplyResources(this.serialPortComboBox, "serialPortComboBox");
            this.serialPortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serialPortComboBox.FormattingEnabled = true;
            this.serialPortComboBox.Name = "serialPortComboBox";
            // 
            // portLabel
            // 
            resources.ApplyResources(this.portLabel, "portLabel");
            this.portLabel.Name = "portLabel";
            // 
            // ethernetPanel
            // 
            resources.ApplyResources(this.ethernetPanel, "ethernetPanel");
            this.ethernetPanel.Controls.Add(this.ipAddressLabel);
            this.ethernetPanel.Controls.Add(this.ipRangeMaxTextBox);
            this.ethernetPanel.Controls.Add(this.ipRangeMinTextBox);
            this.ethernetPanel.Controls.Add(this.rangeLabel2);
            this.ethernetPanel.Controls.Add(this.portNumberLabel);
            this.ethernetPanel.Controls.Add(this.portNumberNumericTextBox);
            this.ethernetPanel.Name = "ethernetPanel";
            // 
            // ipRangeMaxTextBox
            // 
            resources.ApplyResources(this.ipRangeMaxTextBox, "ipRangeMaxTextBox");
            this.ipRangeMaxTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ipRangeMaxTextBox.Name = "ipRangeMaxTextBox";
            this.ipRangeMaxTextBox.Validated += new System.EventHandler(this.IpRangeTextBox_Validated);
            // 
            // rangeLabel2
            // 
            resources.ApplyResources(this.rangeLabel2, "rangeLabel2");
            this.rangeLabel2.Name = "rangeLabel2";
            // 
            // scanButton
            // 
            resources.ApplyResources(this.scanButton, "scanButton");
            this.scanButton.Name = "scanButton";
            this.scanButton.UseVisualStyleBackColor = true;
            this.scanButton.Click += new System.EventHandler(this.ScanButton_Click);
            // 
            // deviceFlexGridEx
            // 
            resources.ApplyResources(this.deviceFlexGridEx, "deviceFlexGridEx");
            this.deviceFlexGridEx.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.deviceFlexGridEx.Name = "deviceFlexGridEx";
            this.deviceFlexGridEx.Rows.Count = 1;
            this.deviceFlexGridEx.Rows.DefaultSize = 18;
            this.deviceFlexGridEx.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.deviceFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.deviceFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.deviceFlexGridEx.Click += new System.EventHandler(this.DeviceFlexGridEx_Click);
            this.deviceFlexGridEx.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DeviceFlexGridEx_MouseMove);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // DeviceScanDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.deviceFlexGridEx);
            this.Controls.Add(this.scanButton);
            this.Controls.Add(this.scanConditionGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceScanDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.scanConditionGroupBox.ResumeLayout(false);
            this.scanConditionGroupBox.PerformLayout();
            this.usbPanel.ResumeLayout(false);
            this.usbPanel.PerformLayout();
            this.serialPanel.ResumeLayout(false);
            this.serialPanel.PerformLayout();
            this.ethernetPanel.ResumeLayout(false);
            this.ethernetPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceFlexGridEx)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton ethernetRadioButton;
        private NorroRio.Controls.NumericTextBox portNumberNumericTextBox;
        private System.Windows.Forms.Label portNumberLabel;
        private NorroRio.Controls.IpTextBox ipRangeMinTextBox;
        private System.Windows.Forms.Label ipAddressLabel;
        private System.Windows.Forms.RadioButton usbRadioButton;
        private System.Windows.Forms.RadioButton serialRadioButton;
        private NorroRio.Controls.NumericTextBox serialAddressMinNumericTextBox;
        private System.Windows.Forms.Label serialAddressLabel;
        private NorroRio.Controls.NumericTextBox timeoutNumericTextBox;
        private System.Windows.Forms.Label timeoutLabel;
        private NorroRio.Controls.NumericTextBox retryNumericTextBox;
        private System.Windows.Forms.Label retryLabel;
        private NorroRio.Controls.NumericTextBox serialAddressMaxNumericTextBox;
        private System.Windows.Forms.Label rangeLabel1;
        private System.Windows.Forms.GroupBox scanConditionGroupBox;
        private NorroRio.Controls.IpTextBox ipRangeMaxTextBox;
        private System.Windows.Forms.Label rangeLabel2;
        private System.Windows.Forms.Button scanButton;
        private NorroRio.ComponentOne.Controls.FlexGridEx deviceFlexGridEx;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.ComboBox serialPortComboBox;
        private System.Windows.Forms.Panel serialPanel;
        private System.Windows.Forms.Panel ethernetPanel;
        private System.Windows.Forms.Panel usbPanel;
        private System.Windows.Forms.Label usbAddressLabel;
        private System.Windows.Forms.Label rangeLabel3;
        private NorroRio.Controls.NumericTextBox usbAddressMinNumericTextBox;
        private NorroRio.Controls.NumericTextBox usbAddressMaxNumericTextBox;
        private System.Windows.Forms.Button closeButton;
    }
}
