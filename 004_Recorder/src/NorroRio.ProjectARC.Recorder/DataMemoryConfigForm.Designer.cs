namespace NorroRio.ProjectARC.Recorder
{
    partial class DataMemoryConfigForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataMemoryConfigForm));
            this.memoryStartButton = new System.Windows.Forms.Button();
            this.memoryStopButton = new System.Windows.Forms.Button();
            this.directoryNameLabel = new System.Windows.Forms.Label();
            this.directoryNameTextBox = new System.Windows.Forms.TextBox();
            this.directoryReferenceButton = new System.Windows.Forms.Button();
            this.fileNameTextBox = new System.Windows.Forms.TextBox();
            this.fileNameLabel = new System.Windows.Forms.Label();
            this.intervalLabel = new System.Windows.Forms.Label();
            this.intervalValueComboBox = new System.Windows.Forms.ComboBox();
            this.intervalUnitComboBox = new System.Windows.Forms.ComboBox();
            this.memoryModeGroupBox = new System.Windows.Forms.GroupBox();
            this.endTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.startTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.endTimeLabel = new System.Windows.Forms.Label();
            this.startTimeLabel = new System.Windows.Forms.Label();
            this.setTimeRadioButton = new System.Windows.Forms.RadioButton();
            this.manualRadioButton = new System.Windows.Forms.RadioButton();
            this.statusPictureBox = new System.Windows.Forms.PictureBox();
            this.fileSplitGroupBox = new System.Windows.Forms.GroupBox();
            this.dataCountNumericUpDown = new NorroRio.ProjectARC.Controls.NumericUpDownEx();
            this.dataCountRadioButton = new System.Windows.Forms.RadioButton();
            this.everydayDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.onceMonthDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.suffixComboBox = new System.Windows.Forms.ComboBox();
            this.suffixLabel = new System.Windows.Forms.Label();
            this.everydayRadioButton = new System.Windows.Forms.RadioButton();
            this.onceMonthRadioButton = new System.Windows.Forms.RadioButton();
            this.startRadioButton = new System.Windows.Forms.RadioButton();
            this.noneRadioButton = new System.Windows.Forms.RadioButton();
            this.memoryToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.memoryModeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPictureBox)).BeginInit();
            this.fileSplitGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataCountNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // memoryStartButton
            // 
            this.memoryStartButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Play;
            resources.ApplyResources(this.memoryStartButton, "memoryStartButton");
            this.memoryStartButton.Name = "memoryStartButton";
            this.memoryToolTip.SetToolTip(this.memoryStartButton, resources.GetString("memoryStartButton.ToolTip"));
            this.memoryStartButton.UseVisualStyleBackColor = true;
            this.memoryStartButton.Click += new System.EventHandler(this.MemoryStartButton_Click);
            // 
            // memoryStopButton
            // 
            this.memoryStopButton.Image = global::NorroRio.ProjectARC.Recorder.Properties.Resources.Stop;
            resources.ApplyResources(this.memoryStopButton, "memoryStopButton");
            this.memoryStopButton.Name = "memoryStopButton";
            this.memoryToolTip.SetToolTip(this.memoryStopButton, resources.GetString("memoryStopButton.ToolTip"));
            this.memoryStopButton.UseVisualStyleBackColor = true;
            this.memoryStopButton.Click += new System.EventHandler(this.MemoryStopButton_Click);
            // 
            // directoryNameLabel
            // 
            resources.ApplyResources(this.directoryNameLabel, "directoryNameLabel");
            this.directoryNameLabel.Name = "directoryNameLabel";
            // 
            // directoryNameTextBox
            // 
            this.directoryNameTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.directoryNameTextBox, "directoryNameTextBox");
            this.directoryNameTextBox.Name = "directoryNameTextBox";
            this.directoryNameTextBox.ReadOnly = true;
            // 
            // directoryReferenceButton
            // 
            resources.ApplyResources(this.directoryReferenceButton, "directoryReferenceButton");
            this.directoryReferenceButton.Name = "directoryReferenceButton";
            this.directoryReferenceButton.UseVisualStyleBackColor = true;
            this.directoryReferenceButton.Click += new System.EventHandler(this.DirectoryReferenceButton_Click);
            // 
            // fileNameTextBox
            // 
            resources.ApplyResources(this.fileNameTextBox, "fileNameTextBox");
            this.fileNameTextBox.Name = "fileNameTextBox";
            // 
            // fileNameLabel
            // 
            resources.ApplyResources(this.fileNameLabel, "fileNameLabel");
            this.fileNameLabel.Name = "fileNameLabel";
            // 
            // intervalLabel
            // 
            resources.ApplyResources(this.intervalLabel, "intervalLabel");
            this.intervalLabel.Name = "intervalLabel";
            // 
            // intervalValueComboBox
            // 
            this.intervalValueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.intervalValueComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.intervalValueComboBox, "intervalValueComboBox");
            this.intervalValueComboBox.Name = "intervalValueComboBox";
            this.intervalValueComboBox.SelectedValueChanged += new System.EventHandler(this.IntervalValueComboBox_SelectedValueChanged);
            // 
            // intervalUnitComboBox
            // 
            this.intervalUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.intervalUnitComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.intervalUnitComboBox, "intervalUnitComboBox");
            this.intervalUnitComboBox.Name = "intervalUnitComboBox";
            this.intervalUnitComboBox.SelectedValueChanged += new System.EventHandler(this.IntervalUnitComboBox_SelectedValueChanged);
            // 
            // memoryModeGroupBox
            // 
            resources.ApplyResources(this.memoryModeGroupBox, "memoryModeGroupBox");
            this.memoryModeGroupBox.Controls.Add(this.endTimeDateTimePicker);
            this.memoryModeGroupBox.Controls.Add(this.startTimeDateTimePicker);
            this.memoryModeGroupBox.Controls.Add(this.label1);
            this.memoryModeGroupBox.Controls.Add(this.endTimeLabel);
            this.memoryModeGroupBox.Controls.Add(this.startTimeLabel);
            this.memoryModeGroupBox.Controls.Add(this.setTimeRadioButton);
            this.memoryModeGroupBox.Controls.Add(this.manualRadioButton);
            this.memoryModeGroupBox.Name = "memoryModeGroupBox";
            this.memoryModeGroupBox.TabStop = false;
            // 
            // endTimeDateTimePicker
            // 
            resources.ApplyResources(this.endTimeDateTimePicker, "endTimeDateTimePicker");
            this.endTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.endTimeDateTimePicker.Name = "endTimeDateTimePicker";
            this.endTimeDateTimePicker.ShowUpDown = true;
            this.endTimeDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(this.DateTimePicker_Validating);
            // 
            // startTimeDateTimePicker
            // 
            resources.ApplyResources(this.startTimeDateTimePicker, "startTimeDateTimePicker");
            this.startTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.startTimeDateTimePicker.Name = "startTimeDateTimePicker";
            this.startTimeDateTimePicker.ShowUpDown = true;
            this.startTimeDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(this.DateTimePicker_Validating);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // endTimeLabel
            // 
            resources.ApplyResources(this.endTimeLabel, "endTimeLabel");
            this.endTimeLabel.Name = "endTimeLabel";
            // 
            // startTimeLabel
            // 
            resources.ApplyResources(this.startTimeLabel, "startTimeLabel");
            this.startTimeLabel.Name = "startTimeLabel";
            // 
            // setTimeRadioButton
            // 
            resources.ApplyResources(this.setTimeRadioButton, "setTimeRadioButton");
            this.setTimeRadioButton.Name = "setTimeRadioButton";
            this.setTimeRadioButton.TabStop = true;
            this.setTimeRadioButton.UseVisualStyleBackColor = true;
            this.setTimeRadioButton.Click += new System.EventHandler(this.MemoryMode_CheckedChanged);
            // 
            // manualRadioButton
            // 
            resources.ApplyResources(this.manualRadioButton, "manualRadioButton");
            this.manualRadioButton.Name = "manualRadioButton";
            this.manualRadioButton.TabStop = true;
            this.manualRadioButton.UseVisualStyleBackColor = true;
            this.manualRadioButton.CheckedChanged += new System.EventHandler(this.MemoryMode_CheckedChanged);
            this.manualRadioButton.Click += new System.EventHandler(this.MemoryMode_CheckedChanged);
            // 
            // statusPictureBox
            // 
            resources.ApplyResources(this.statusPictureBox, "statusPictureBox");
            this.statusPictureBox.Name = "statusPictureBox";
            this.statusPictureBox.TabStop = false;
            // 
            // fileSplitGroupBox
            // 
            resources.ApplyResources(this.fileSplitGroupBox, "fileSplitGroupBox");
            this.fileSplitGroupBox.Controls.Add(this.dataCountNumericUpDown);
            this.fileSplitGroupBox.Controls.Add(this.dataCountRadioButton);
            this.fileSplitGroupBox.Controls.Add(this.everydayDateTimePicker);
            this.fileSplitGroupBox.Controls.Add(this.onceMonthDateTimePicker);
            this.fileSplitGroupBox.Controls.Add(this.suffixComboBox);
            this.fileSplitGroupBox.Controls.Add(this.suffixLabel);
            this.fileSplitGroupBox.Controls.Add(this.everydayRadioButton);
            this.fileSplitGroupBox.Controls.Add(this.onceMonthRadioButton);
            this.fileSplitGroupBox.Controls.Add(this.startRadioButton);
            this.fileSplitGroupBox.Controls.Add(this.noneRadioButton);
            this.fileSplitGroupBox.Name = "fileSplitGroupBox";
            this.fileSplitGroupBox.TabStop = false;
            // 
            // dataCountNumericUpDown
            // 
            resources.ApplyResources(this.dataCountNumericUpDown, "dataCountNumericUpDown");
            this.dataCountNumericUpDown.Maximum = new decimal(new int[] {
            1080000,
            0,
            0,
            0});
            this.dataCountNumericUpDown.Minimum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.dataCountNumericUpDown.Name = "dataCountNumericUpDown";
            this.dataCountNumericUpDown.Value = new decimal(new int[] {
            1080000,
            0,
            0,
            0});
            // 
            // dataCountRadioButton
            // 
            resources.ApplyResources(this.dataCountRadioButton, "dataCountRadioButton");
            this.dataCountRadioButton.Name = "dataCountRadioButton";
            this.dataCountRadioButton.TabStop = true;
            this.dataCountRadioButton.UseVisualStyleBackColor = true;
            // 
            // everydayDateTimePicker
            // 
            resources.ApplyResources(this.everydayDateTimePicker, "everydayDateTimePicker");
            this.everydayDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.everydayDateTimePicker.Name = "everydayDateTimePicker";
            this.everydayDateTimePicker.ShowUpDown = true;
            // 
            // onceMonthDateTimePicker
            // 
            resources.ApplyResources(this.onceMonthDateTimePicker, "onceMonthDateTimePicker");
            this.onceMonthDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.onceMonthDateTimePicker.Name = "onceMonthDateTimePicker";
            this.onceMonthDateTimePicker.ShowUpDown = true;
            // 
            // suffixComboBox
            // 
            this.suffixComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.suffixComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.suffixComboBox, "suffixComboBox");
            this.suffixComboBox.Name = "suffixComboBox";
            // 
            // suffixLabel
            // 
            resources.ApplyResources(this.suffixLabel, "suffixLabel");
            this.suffixLabel.Name = "suffixLabel";
            // 
            // everydayRadioButton
            // 
            resources.ApplyResources(this.everydayRadioButton, "everydayRadioButton");
            this.everydayRadioButton.Name = "everydayRadioButton";
            this.everydayRadioButton.TabStop = true;
            this.everydayRadioButton.UseVisualStyleBackColor = true;
            this.everydayRadioButton.CheckedChanged += new System.EventHandler(this.FileSplitType_CheckedChanged);
            // 
            // onceMonthRadioButton
            // 
            resources.ApplyResources(this.onceMonthRadioButton, "onceMonthRadioButton");
            this.onceMonthRadioButton.Name = "onceMonthRadioButton";
            this.onceMonthRadioButton.TabStop = true;
            this.onceMonthRadioButton.UseVisualStyleBackColor = true;
            this.onceMonthRadioButton.CheckedChanged += new System.EventHandler(this.FileSplitType_CheckedChanged);
            // 
            // startRadioButton
            // 
            resources.ApplyResources(this.startRadioButton, "startRadioButton");
            this.startRadioButton.Name = "startRadioButton";
            this.startRadioButton.TabStop = true;
            this.startRadioButton.UseVisualStyleBackColor = true;
            this.startRadioButton.CheckedChanged += new System.EventHandler(this.FileSplitType_CheckedChanged);
            // 
            // noneRadioButton
            // 
            resources.ApplyResources(this.noneRadioButton, "noneRadioButton");
            this.noneRadioButton.Name = "noneRadioButton";
            this.noneRadioButton.TabStop = true;
            this.noneRadioButton.UseVisualStyleBackColor = true;
            this.noneRadioButton.CheckedChanged += new System.EventHandler(this.FileSplitType_CheckedChanged);
            // 
            // memoryToolTip
            // 
            this.memoryToolTip.UseAnimation = false;
            // 
            // DataMemoryConfigForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fileSplitGroupBox);
            this.Controls.Add(this.statusPictureBox);
            this.Controls.Add(this.memoryModeGroupBox);
            this.Controls.Add(this.intervalUnitComboBox);
            this.Controls.Add(this.intervalValueComboBox);
            this.Controls.Add(this.intervalLabel);
            this.Controls.Add(this.fileNameTextBox);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.directoryReferenceButton);
            this.Controls.Add(this.directoryNameTextBox);
            this.Controls.Add(this.directoryNameLabel);
            this.Controls.Add(this.memoryStopButton);
            this.Controls.Add(this.memoryStartButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DataMemoryConfigForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataMemoryConfigForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataMemoryConfigDialog_FormClosed);
            this.memoryModeGroupBox.ResumeLayout(false);
            this.memoryModeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPictureBox)).EndInit();
            this.fileSplitGroupBox.ResumeLayout(false);
            this.fileSplitGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataCountNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button memoryStartButton;
        private System.Windows.Forms.Button memoryStopButton;
        private System.Windows.Forms.Label directoryNameLabel;
        private System.Windows.Forms.TextBox directoryNameTextBox;
        private System.Windows.Forms.Button directoryReferenceButton;
        private System.Windows.Forms.TextBox fileNameTextBox;
        private System.Windows.Forms.Label fileNameLabel;
        private System.Windows.Forms.Label intervalLabel;
        private System.Windows.Forms.ComboBox intervalValueComboBox;
        private System.Windows.Forms.ComboBox intervalUnitComboBox;
        private System.Windows.Forms.GroupBox memoryModeGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label endTimeLabel;
        private System.Windows.Forms.Label startTimeLabel;
        private System.Windows.Forms.RadioButton setTimeRadioButton;
        private System.Windows.Forms.RadioButton manualRadioButton;
        private System.Windows.Forms.PictureBox statusPictureBox;
        private System.Windows.Forms.GroupBox fileSplitGroupBox;
        private System.Windows.Forms.ComboBox suffixComboBox;
        private System.Windows.Forms.Label suffixLabel;
        private System.Windows.Forms.RadioButton everydayRadioButton;
        private System.Windows.Forms.RadioButton onceMonthRadioButton;
        private System.Windows.Forms.RadioButton startRadioButton;
        private System.Windows.Forms.RadioButton noneRadioButton;
        private System.Windows.Forms.DateTimePicker startTimeDateTimePicker;
        private System.Windows.Forms.DateTimePicker endTimeDateTimePicker;
        private System.Windows.Forms.DateTimePicker everydayDateTimePicker;
        private System.Windows.Forms.DateTimePicker onceMonthDateTimePicker;
        private System.Windows.Forms.ToolTip memoryToolTip;
        private NorroRio.ProjectARC.Controls.NumericUpDownEx dataCountNumericUpDown;
        private System.Windows.Forms.RadioButton dataCountRadioButton;
    }
}
