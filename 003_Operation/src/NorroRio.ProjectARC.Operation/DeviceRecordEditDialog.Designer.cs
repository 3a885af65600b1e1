namespace NorroRio.ProjectARC.Operation
{
    partial class DeviceRecordEditDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceRecordEditDialog));
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.retryLabel = new System.Windows.Forms.Label();
            this.retryNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.timeoutNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.commandIntervalNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.commandIntervalLabel = new System.Windows.Forms.Label();
            this.deviceDelayNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.deviceDelayLabel = new System.Windows.Forms.Label();
            this.updateCycleNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.updateCycleLabel = new System.Windows.Forms.Label();
            this.serialDeviceAddressNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.serialdeviceAddressLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.serialPortComboBox = new System.Windows.Forms.ComboBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.serialGroupBox = new System.Windows.Forms.GroupBox();
            this.serialRadioButton = new System.Windows.Forms.RadioButton();
            this.usbRadioButton = new System.Windows.Forms.RadioButton();
            this.usbGroupBox = new System.Windows.Forms.GroupBox();
            this.usbDeviceAddressNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.usbdeviceAddressLabel = new System.Windows.Forms.Label();
            this.ethernetRadioButton = new System.Windows.Forms.RadioButton();
            this.ethernetGroupBox = new System.Windows.Forms.GroupBox();
            this.portNumberNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.portNumberLabel = new System.Windows.Forms.Label();
            this.ipTextBox = new NorroRio.Controls.IpTextBox();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.serialGroupBox.SuspendLayout();
            this.usbGroupBox.SuspendLayout();
            this.ethernetGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            this.nameTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.Name = "nameLabel";
            // 
            // retryLabel
            // 
            resources.ApplyResources(this.retryLabel, "retryLabel");
            this.retryLabel.Name = "retryLabel";
            // 
            // retryNumericTextBox
            // 
            this.retryNumericTextBox.AllowMinus = false;
            this.retryNumericTextBox.DecimalDigits = 2;
            resources.ApplyResources(this.retryNumericTextBox, "retryNumericTextBox");
            this.retryNumericTextBox.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.retryNumericTextBox.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.retryNumericTextBox.Name = "retryNumericTextBox";
            this.retryNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            this.retryNumericTextBox.Validated += new System.EventHandler(this.NumericTextBox_Validated);
            // 
            // timeoutNumericTextBox
            // 
            this.timeoutNumericTextBox.AllowMinus = false;
            this.timeoutNumericTextBox.DecimalDigits = 5;
            resources.ApplyResources(this.timeoutNumericTextBox, "timeoutNumericTextBox");
            this.timeoutNumericTextBox.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.timeoutNumericTextBox.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.timeoutNumericTextBox.Name = "timeoutNumericTextBox";
            this.timeoutNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            this.timeoutNumericTextBox.Validated += new System.EventHandler(this.NumericTextBox_Validated);
            // 
            // timeoutLabel
            // 
            resources.ApplyResources(this.timeoutLabel, "timeoutLabel");
            this.timeoutLabel.Name = "timeoutLabel";
            // 
            // commandIntervalNumericTextBox
            // 
            this.commandIntervalNumericTextBox.AllowMinus = false;
            this.commandIntervalNumericTextBox.DecimalDigits = 5;
            resources.ApplyResources(this.commandIntervalNumericTextBox, "commandIntervalNumericTextBox");
            this.commandIntervalNumericTextBox.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.commandIntervalNumericTextBox.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.commandIntervalNumericTextBox.Name = "commandIntervalNumericTextBox";
            this.commandIntervalNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            this.commandIntervalNumericTextBox.Validated += new System.EventHandler(this.NumericTextBox_Validated);
            // 
            // commandIntervalLabel
            // 
            resources.ApplyResources(this.commandIntervalLabel, "commandIntervalLabel");
            this.commandIntervalLabel.Name = "commandIntervalLabel";
            // 
            // deviceDelayNumericTextBox
            // 
            this.deviceDelayNumericTextBox.AllowMinus = false;
            this.deviceDelayNumericTextBox.DecimalDigits = 5;
            resources.ApplyResources(this.deviceDelayNumericTextBox, "deviceDelayNumericTextBox");
            this.deviceDelayNumericTextBox.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.deviceDelayNumericTextBox.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.deviceDelayNumericTextBox.Name = "deviceDelayNumericTextBox";
            this.deviceDelayNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            this.deviceDelayNumericTextBox.Validated += new System.EventHandler(this.NumericTextBox_Validated);
            // 
            // deviceDelayLabel
            // 
            resources.ApplyResources(this.deviceDelayLabel, "deviceDelayLabel");
            this.deviceDelayLabel.Name = "deviceDelayLabel";
            // 
            // updateCycleNumericTextBox
            // 
            this.updateCycleNumericTextBox.AllowMinus = false;
            this.updateCycleNumericTextBox.DecimalDigits = 4;
            resources.ApplyResources(this.updateCycleNumericTextBox, "updateCycleNumericTextBox");
            this.updateCycleNumericTextBox.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.updateCycleNumericTextBox.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.updateCycleNumericTextBox.Name = "updateCycleNumericTextBox";
            this.updateCycleNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            this.updateCycleNumericTextBox.Validated += new System.EventHandler(this.NumericTextBox_Validated);
            // 
            // updateCycleLabel
            // 
            resources.ApplyResources(this.updateCycleLabel, "updateCycleLabel");
            this.updateCycleLabel.Name = "updateCycleLabel";
            // 
            // serialDeviceAddressNumericTextBox
            // 
            this.serialDeviceAddressNumericTextBox.AllowMinus = false;
            this.serialDeviceAddressNumericTextBox.DecimalDigits = 2;
            resources.ApplyResources(this.serialDeviceAddressNumericTextBox, "serialDeviceAddressNumericTextBox");
            this.serialDeviceAddressNumericTextBox.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.serialDeviceAddressNumericTextBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.serialDeviceAddressNumericTextBox.Name = "serialDeviceAddressNumericTextBox";
            this.serialDeviceAddressNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            // 
            // serialdeviceAddressLabel
            // 
            resources.ApplyResources(this.serialdeviceAddressLabel, "serialdeviceAddressLabel");
            this.serialdeviceAddressLabel.Name = "serialdeviceAddressLabel";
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
            // serialPortComboBox
            // 
            this.serialPortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serialPortComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.serialPortComboBox, "serialPortComboBox");
            this.serialPortComboBox.Name = "serialPortComboBox";
            // 
            // portLabel
            // 
            resources.ApplyResources(this.portLabel, "portLabel");
            this.portLabel.Name = "portLabel";
            // 
            // serialGroupBox
            // 
            this.serialGroupBox.Controls.Add(this.serialDeviceAddressNumericTextBox);
            this.serialGroupBox.Controls.Add(this.serialdeviceAddressLabel);
            this.serialGroupBox.Controls.Add(this.serialPortComboBox);
            this.serialGroupBox.Controls.Add(this.portLabel);
            resources.ApplyResources(this.serialGroupBox, "serialGroupBox");
            this.serialGroupBox.Name = "serialGroupBox";
            this.serialGroupBox.TabStop = false;
            // 
            // serialRadioButton
            // 
            resources.ApplyResources(this.serialRadioButton, "serialRadioButton");
            this.serialRadioButton.Name = "serialRadioButton";
            this.serialRadioButton.TabStop = true;
            this.serialRadioButton.UseVisualStyleBackColor = true;
            this.serialRadioButton.CheckedChanged += new System.EventHandler(this.serialRadioButton_CheckedChanged);
            // 
            // usbRadioButton
            // 
            resources.ApplyResources(this.usbRadioButton, "usbRadioButton");
            this.usbRadioButton.Name = "usbRadioButton";
            this.usbRadioButton.TabStop = true;
            this.usbRadioButton.UseVisualStyleBackColor = true;
            this.usbRadioButton.CheckedChanged += new System.EventHandler(this.usbRadioButton_CheckedChanged);
            // 
            // usbGroupBox
            // 
            this.usbGroupBox.Controls.Add(this.usbDeviceAddressNumericTextBox);
            this.usbGroupBox.Controls.Add(this.usbdeviceAddressLabel);
            resources.ApplyResources(this.usbGroupBox, "usbGroupBox");
            this.usbGroupBox.Name = "usbGroupBox";
            this.usbGroupBox.TabStop = false;
            // 
            // usbDeviceAddressNumericTextBox
            // 
            this.usbDeviceAddressNumericTextBox.AllowMinus = false;
            this.usbDeviceAddressNumericTextBox.DecimalDigits = 1;
            resources.ApplyResources(this.usbDeviceAddressNumericTextBox, "usbDeviceAddressNumericTextBox");
            this.usbDeviceAddressNumericTextBox.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.usbDeviceAddressNumericTextBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.usbDeviceAddressNumericTextBox.Name = "usbDeviceAddressNumericTextBox";
            this.usbDeviceAddressNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            // 
            // usbdeviceAddressLabel
            // 
            resources.ApplyResources(this.usbdeviceAddressLabel, "usbdeviceAddressLabel");
            this.usbdeviceAddressLabel.Name = "usbdeviceAddressLabel";
            // 
            // ethernetRadioButton
            // 
            resources.ApplyResources(this.ethernetRadioButton, "ethernetRadioButton");
            this.ethernetRadioButton.Name = "ethernetRadioButton";
            this.ethernetRadioButton.TabStop = true;
            this.ethernetRadioButton.UseVisualStyleBackColor = true;
            this.ethernetRadioButton.CheckedChanged += new System.EventHandler(this.ethernetRadioButton_CheckedChanged);
            // 
            // ethernetGroupBox
            // 
            this.ethernetGroupBox.Controls.Add(this.portNumberNumericTextBox);
            this.ethernetGroupBox.Controls.Add(this.portNumberLabel);
            this.ethernetGroupBox.Controls.Add(this.ipTextBox);
            this.ethernetGroupBox.Controls.Add(this.ipAddressLabel);
            resources.ApplyResources(this.ethernetGroupBox, "ethernetGroupBox");
            this.ethernetGroupBox.Name = "ethernetGroupBox";
            this.ethernetGroupBox.TabStop = false;
            // 
            // portNumberNumericTextBox
            // 
            this.portNumberNumericTextBox.AllowMinus = false;
            this.portNumberNumericTextBox.DecimalDigits = 5;
            resources.ApplyResources(this.portNumberNumericTextBox, "portNumberNumericTextBox");
            this.portNumberNumericTextBox.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.portNumberNumericTextBox.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.portNumberNumericTextBox.Name = "portNumberNumericTextBox";
            this.portNumberNumericTextBox.ValidateAction = NorroRio.Controls.ValidateRangeAction.Clamp;
            // 
            // portNumberLabel
            // 
            resources.ApplyResources(this.portNumberLabel, "portNumberLabel");
            this.portNumberLabel.Name = "portNumberLabel";
            // 
            // ipTextBox
            // 
            this.ipTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ipTextBox, "ipTextBox");
            this.ipTextBox.Name = "ipTextBox";
            // 
            // ipAddressLabel
            // 
            resources.ApplyResources(this.ipAddressLabel, "ipAddressLabel");
            this.ipAddressLabel.Name = "ipAddressLabel";
            // 
            // DeviceRecordEditDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ethernetRadioButton);
            this.Controls.Add(this.ethernetGroupBox);
            this.Controls.Add(this.usbRadioButton);
            this.Controls.Add(this.usbGroupBox);
            this.Controls.Add(this.serialRadioButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.serialGroupBox);
            this.Controls.Add(this.updateCycleNumericTextBox);
            this.Controls.Add(this.updateCycleLabel);
            this.Controls.Add(this.deviceDelayNumericTextBox);
            this.Controls.Add(this.deviceDelayLabel);
            this.Controls.Add(this.commandIntervalNumericTextBox);
            this.Controls.Add(this.commandIntervalLabel);
            this.Controls.Add(this.timeoutNumericTextBox);
            this.Controls.Add(this.timeoutLabel);
            this.Controls.Add(this.retryNumericTextBox);
            this.Controls.Add(this.retryLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceRecordEditDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceRecordEditDialog_FormClosing);
            this.serialGroupBox.ResumeLayout(false);
            this.serialGroupBox.PerformLayout();
            this.usbGroupBox.ResumeLayout(false);
            this.usbGroupBox.PerformLayout();
            this.ethernetGroupBox.ResumeLayout(false);
            this.ethernetGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label retryLabel;
        private NorroRio.Controls.NumericTextBox retryNumericTextBox;
        private NorroRio.Controls.NumericTextBox timeoutNumericTextBox;
        private System.Windows.Forms.Label timeoutLabel;
        private NorroRio.Controls.NumericTextBox commandIntervalNumericTextBox;
        private System.Windows.Forms.Label commandIntervalLabel;
        private NorroRio.Controls.NumericTextBox deviceDelayNumericTextBox;
        private System.Windows.Forms.Label deviceDelayLabel;
        private NorroRio.Controls.NumericTextBox updateCycleNumericTextBox;
        private System.Windows.Forms.Label updateCycleLabel;
        private NorroRio.Controls.NumericTextBox serialDeviceAddressNumericTextBox;
        private System.Windows.Forms.Label serialdeviceAddressLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ComboBox serialPortComboBox;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.GroupBox serialGroupBox;
        private System.Windows.Forms.RadioButton serialRadioButton;
        private System.Windows.Forms.RadioButton usbRadioButton;
        private System.Windows.Forms.GroupBox usbGroupBox;
        private NorroRio.Controls.NumericTextBox usbDeviceAddressNumericTextBox;
        private System.Windows.Forms.Label usbdeviceAddressLabel;
        private System.Windows.Forms.RadioButton ethernetRadioButton;
        private System.Windows.Forms.GroupBox ethernetGroupBox;
        private NorroRio.Controls.NumericTextBox portNumberNumericTextBox;
        private System.Windows.Forms.Label portNumberLabel;
        private NorroRio.Controls.IpTextBox ipTextBox;
        private System.Windows.Forms.Label ipAddressLabel;
    }
}
