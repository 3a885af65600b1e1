namespace NorroRio.ProjectARC.Analyzer
{
    partial class ExtractionDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractionDialog));
            this.clearButton = new System.Windows.Forms.Button();
            this.extractionButton = new System.Windows.Forms.Button();
            this.dataKindComboBox = new System.Windows.Forms.ComboBox();
            this.areaComboBox = new System.Windows.Forms.ComboBox();
            this.designatedNumericTextBox = new NorroRio.Controls.NumericTextBox();
            this.endTimeLabel = new System.Windows.Forms.Label();
            this.startTimeLabel = new System.Windows.Forms.Label();
            this.dataSelectFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            this.designateConditionLabel = new System.Windows.Forms.Label();
            this.dataLabel = new System.Windows.Forms.Label();
            this.designateConditonComboBox = new System.Windows.Forms.ComboBox();
            this.areaLabel = new System.Windows.Forms.Label();
            this.designateValueLabel = new System.Windows.Forms.Label();
            this.expansionButton = new System.Windows.Forms.Button();
            this.conditionLabel = new System.Windows.Forms.Label();
            this.kindLabel = new System.Windows.Forms.Label();
            this.label = new System.Windows.Forms.Label();
            this.conditionKindComboBox = new System.Windows.Forms.ComboBox();
            this.startTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.endTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.designatedMessageTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataSelectFlexGridEx)).BeginInit();
            this.SuspendLayout();
            // 
            // clearButton
            // 
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.Name = "clearButton";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // extractionButton
            // 
            resources.ApplyResources(this.extractionButton, "extractionButton");
            this.extractionButton.Name = "extractionButton";
            this.extractionButton.UseVisualStyleBackColor = true;
            this.extractionButton.Click += new System.EventHandler(this.ExtractionButton_Click);
            // 
            // dataKindComboBox
            // 
            this.dataKindComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dataKindComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.dataKindComboBox, "dataKindComboBox");
            this.dataKindComboBox.Name = "dataKindComboBox";
            // 
            // areaComboBox
            // 
            this.areaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.areaComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.areaComboBox, "areaComboBox");
            this.areaComboBox.Name = "areaComboBox";
            // 
            // designatedNumericTextBox
            // 
            this.designatedNumericTextBox.DecimalDigits = 5;
            this.designatedNumericTextBox.DecimalPlace = 3;
            resources.ApplyResources(this.designatedNumericTextBox, "designatedNumericTextBox");
            this.designatedNumericTextBox.Name = "designatedNumericTextBox";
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
            // dataSelectFlexGridEx
            // 
            this.dataSelectFlexGridEx.AllowCellDelete = false;
            this.dataSelectFlexGridEx.AllowEditing = true;
            this.dataSelectFlexGridEx.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            resources.ApplyResources(this.dataSelectFlexGridEx, "dataSelectFlexGridEx");
            this.dataSelectFlexGridEx.ExtendLastCol = true;
            this.dataSelectFlexGridEx.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
            this.dataSelectFlexGridEx.Name = "dataSelectFlexGridEx";
            this.dataSelectFlexGridEx.Rows.Count = 0;
            this.dataSelectFlexGridEx.Rows.DefaultSize = 18;
            this.dataSelectFlexGridEx.Rows.Fixed = 0;
            this.dataSelectFlexGridEx.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataSelectFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.dataSelectFlexGridEx.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.dataSelectFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.dataSelectFlexGridEx.StyleInfo = resources.GetString("dataSelectFlexGridEx.StyleInfo");
            // 
            // designateConditionLabel
            // 
            resources.ApplyResources(this.designateConditionLabel, "designateConditionLabel");
            this.designateConditionLabel.Name = "designateConditionLabel";
            // 
            // dataLabel
            // 
            resources.ApplyResources(this.dataLabel, "dataLabel");
            this.dataLabel.Name = "dataLabel";
            // 
            // designateConditonComboBox
            // 
            this.designateConditonComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.designateConditonComboBox, "designateConditonComboBox");
            this.designateConditonComboBox.Name = "designateConditonComboBox";
            // 
            // areaLabel
            // 
            resources.ApplyResources(this.areaLabel, "areaLabel");
            this.areaLabel.Name = "areaLabel";
            // 
            // designateValueLabel
            // 
            resources.ApplyResources(this.designateValueLabel, "designateValueLabel");
            this.designateValueLabel.Name = "designateValueLabel";
            // 
            // expansionButton
            // 
            this.expansionButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.Expansion;
            resources.ApplyResources(this.expansionButton, "expansionButton");
            this.expansionButton.Name = "expansionButton";
            this.expansionButton.UseVisualStyleBackColor = true;
            this.expansionButton.Click += new System.EventHandler(this.DetailButton_Click);
            // 
            // conditionLabel
            // 
            resources.ApplyResources(this.conditionLabel, "conditionLabel");
            this.conditionLabel.Name = "conditionLabel";
            // 
            // kindLabel
            // 
            resources.ApplyResources(this.kindLabel, "kindLabel");
            this.kindLabel.Name = "kindLabel";
            // 
            // label
            // 
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            // 
            // conditionKindComboBox
            // 
            this.conditionKindComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.conditionKindComboBox, "conditionKindComboBox");
            this.conditionKindComboBox.Name = "conditionKindComboBox";
            // 
            // startTimeDateTimePicker
            // 
            resources.ApplyResources(this.startTimeDateTimePicker, "startTimeDateTimePicker");
            this.startTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.startTimeDateTimePicker.Name = "startTimeDateTimePicker";
            this.startTimeDateTimePicker.ShowUpDown = true;
            // 
            // endTimeDateTimePicker
            // 
            resources.ApplyResources(this.endTimeDateTimePicker, "endTimeDateTimePicker");
            this.endTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.endTimeDateTimePicker.Name = "endTimeDateTimePicker";
            this.endTimeDateTimePicker.ShowUpDown = true;
            // 
            // designatedMessageTextBox
            // 
            resources.ApplyResources(this.designatedMessageTextBox, "designatedMessageTextBox");
            this.designatedMessageTextBox.Name = "designatedMessageTextBox";
            // 
            // ExtractionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.designatedMessageTextBox);
            this.Controls.Add(this.dataKindComboBox);
            this.Controls.Add(this.areaComboBox);
            this.Controls.Add(this.designatedNumericTextBox);
            this.Controls.Add(this.endTimeLabel);
            this.Controls.Add(this.startTimeLabel);
            this.Controls.Add(this.dataSelectFlexGridEx);
            this.Controls.Add(this.designateConditionLabel);
            this.Controls.Add(this.dataLabel);
            this.Controls.Add(this.designateConditonComboBox);
            this.Controls.Add(this.areaLabel);
            this.Controls.Add(this.designateValueLabel);
            this.Controls.Add(this.expansionButton);
            this.Controls.Add(this.conditionLabel);
            this.Controls.Add(this.kindLabel);
            this.Controls.Add(this.label);
            this.Controls.Add(this.conditionKindComboBox);
            this.Controls.Add(this.startTimeDateTimePicker);
            this.Controls.Add(this.endTimeDateTimePicker);
            this.Controls.Add(this.extractionButton);
            this.Controls.Add(this.clearButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExtractionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExtractionDialog_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataSelectFlexGridEx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Button extractionButton;
        private System.Windows.Forms.ComboBox dataKindComboBox;
        private System.Windows.Forms.ComboBox areaComboBox;
        private NorroRio.Controls.NumericTextBox designatedNumericTextBox;
        private System.Windows.Forms.Label endTimeLabel;
        private System.Windows.Forms.Label startTimeLabel;
        private NorroRio.ComponentOne.Controls.FlexGridEx dataSelectFlexGridEx;
        private System.Windows.Forms.Label designateConditionLabel;
        private System.Windows.Forms.Label dataLabel;
        private System.Windows.Forms.ComboBox designateConditonComboBox;
        private System.Windows.Forms.Label areaLabel;
        private System.Windows.Forms.Label designateValueLabel;
        private System.Windows.Forms.Button expansionButton;
        private System.Windows.Forms.Label conditionLabel;
        private System.Windows.Forms.Label kindLabel;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.ComboBox conditionKindComboBox;
        private System.Windows.Forms.DateTimePicker startTimeDateTimePicker;
        private System.Windows.Forms.DateTimePicker endTimeDateTimePicker;
        private System.Windows.Forms.TextBox designatedMessageTextBox;
    }
}
