/*
 * Shows a modal dialog for editing the print settings held in a PrintInfo: title, font, print
 * span, custom start and end times, and page span and major interval in minutes. The constructor
 * builds the controls, fills the span combo box from the PrintSpan enum, then copies the PrintInfo
 * values into the controls. The font the user picks is kept in a field until the dialog closes.
 * When the form closes with DialogResult.OK, the inputs are validated. Valid values are written
 * back into the stored PrintInfo; otherwise closing is cancelled and a warning is shown.
 */
#region Using Declarations

using System;
using System.Drawing;
using System.Windows.Forms;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Extentions;
using NorroRio.Controls;
using System.Collections.Generic;
using NorroRio.ProjectARC.Analyzer.Properties;

#endregion Using Declarations

namespace NorroRio.ProjectARC.Analyzer
{
    public class PrintInfoSettingDialog : Form
    {
        #region Member Variables

        /// <summary>
        /// Settings object read when the dialog opens and written only when it closes with OK and
        /// the inputs pass validation.
        /// </summary>
        private PrintInfo _printInfo;
        /// <summary>
        /// Font picked in the font dialog, held here until a valid OK close copies it into
        /// _printInfo.
        /// </summary>
        private Font _currentFont;

        #endregion Member Variables
        
        #region Constructors & Destructor

        public PrintInfoSettingDialog(PrintInfo printInfo)
        {
            InitializeComponent();

            _printInfo = printInfo;
            Initialize(_printInfo);
        }

        #endregion Constructors & Destructor

        #region Methods

        /// <summary>
        /// Layout must run before display, so the span combo box already has its items and its
        /// change handler when InitializeDisplay sets SelectedValue. A selection change made there
        /// then reaches the handler that enables or disables the custom time controls.
        /// </summary>
        private void Initialize(PrintInfo printInfo)
        {
            InitializeLayout();
            InitializeDisplay(printInfo);
        }

        private void InitializeLayout()
        {
            var dataSource = CreateDataSource<PrintSpan>(item => item.GetDisplayName());
            printSpanComboBox.SetDataSource(dataSource);
            printSpanComboBox.SelectedValueChanged += PrintSpanComboBox_SelectedValueChanged;
        }

        private void InitializeDisplay(PrintInfo printInfo)
        {
            titleTextBox.Text = printInfo.Title;
            // The tooltip repeats the full title, which may be wider than the box.
            toolTip.SetToolTip(titleTextBox, titleTextBox.Text);

            _currentFont = printInfo.Font;
            fontTextBox.Text = _currentFont.FontToString();
            toolTip.SetToolTip(fontTextBox, fontTextBox.Text);
             
            printSpanComboBox.SelectedValue = printInfo.Span;
            startTimeDateTimePicker.Value = printInfo.StartTime;
            endTimeDateTimePicker.Value = printInfo.EndTime;
            // Durations are shown in minutes, e.g. a SpanOfPage of 1 hour 30 minutes appears as
            // 90.
            pageSpanNumericTextBox.SetValue(printInfo.SpanOfPage.TotalMinutes);
            intervalNumericTextBox.SetValue(printInfo.MajorInterval.TotalMinutes);
        }

        /// <summary>
        /// Pairs each value of enum T, in Enum.GetValues order, with the string from converter. T
        /// must be an enum type, or Enum.GetValues throws.
        /// </summary>
        private IEnumerable<Tuple<T, string>> CreateDataSource<T>(Func<T, string> converter)
        {
            var ret = new List<Tuple<T, string>>();

            foreach (var item in Enum.GetValues(typeof(T)))
            {
                ret.Add(Tuple.Create((T)item, (converter(((T)item)))));
            }

            return ret;
        }

        /// <summary>
        /// Checks run in order and the first failure sets the message: page span, then interval,
        /// then start before end for the Custom span. Equal start and end times fail. An empty
        /// message means valid, so the method returns true only when no check set one.
        /// </summary>
        private bool ValidateContents(out string message)
        {
            var custom = (PrintSpan)printSpanComboBox.SelectedValue == PrintSpan.Custom;
            var startTime = startTimeDateTimePicker.Value;
            var endTime = endTimeDateTimePicker.Value;
            
            if (pageSpanNumericTextBox.GetInt32Value() <= 0)
            {
                message = Resources.PrintInfoSettingDialog_Validate_PageSpan;
            }
            else if (intervalNumericTextBox.GetInt32Value() <= 0)
            {
                message = Resources.PrintInfoSettingDialog_Validate_Interval;
            }
            else if (custom && startTime >= endTime)
            {
                message = Resources.PrintInfoSettingDialog_Validate_CustomSetting;
            }
            else
            {
                message = string.Empty;
            }

            return string.IsNullOrEmpty(message);
        }

        #endregion Methods

        #region Event Handlers

        /// <summary>
        /// Refreshes the tooltip once an edited title has been validated, so it matches the new
        /// text.
        /// </summary>
        private void TitleTextBox_Validated(object sender, EventArgs e)
        {
            toolTip.SetToolTip(titleTextBox, titleTextBox.Text);
        }

        /// <summary>
        /// The start and end time controls are editable only when the span is Custom; every other
        /// span leaves them disabled.
        /// </summary>
        private void PrintSpanComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            var custom = (PrintSpan)printSpanComboBox.SelectedValue == PrintSpan.Custom;
            startTimeLabel.Enabled = custom;
            startTimeDateTimePicker.Enabled = custom;
            label.Enabled = custom;
            endTimeLabel.Enabled = custom;
            endTimeDateTimePicker.Enabled = custom;
        }

		/// <summary>
		/// Only an OK from the font dialog replaces _currentFont and the shown text; cancelling
		/// keeps the previous font.
		/// </summary>
		private void FontButton_Click(object sender, EventArgs e)
		{
			using(FontDialog fontDialog = new FontDialog())
			{
				fontDialog.ShowColor = false;
				fontDialog.Font = _currentFont;
				var ret = fontDialog.ShowDialog(this);
				if (ret == DialogResult.OK)
				{
					_currentFont = fontDialog.Font;
					fontTextBox.Text = _currentFont.FontToString();
                    toolTip.SetToolTip(fontTextBox, fontTextBox.Text);
				}
			}
		}

		/// <summary>
		/// Validation runs only for an OK close, which the print button triggers through its
		/// DialogResult. Cancel closes without touching _printInfo.
		/// </summary>
		private void PrintInfoSettingDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
		    if (DialogResult == DialogResult.OK)
		    {
		        string message;
		        var result = ValidateContents(out message);
                if (result)
                {
                    _printInfo.Title = titleTextBox.Text;
                    _printInfo.Font = _currentFont;
                    _printInfo.Span = (PrintSpan)printSpanComboBox.SelectedValue;
                    _printInfo.StartTime = startTimeDateTimePicker.Value;
                    _printInfo.EndTime = endTimeDateTimePicker.Value;
                    // Entered minutes become TimeSpans, e.g. 90 becomes 1 hour 30 minutes.
                    _printInfo.SpanOfPage = TimeSpan.FromMinutes(pageSpanNumericTextBox.GetDoubleValue());
                    _printInfo.MajorInterval = TimeSpan.FromMinutes(intervalNumericTextBox.GetDoubleValue());
                }
                else
                {
                    // Cancelling the close keeps the dialog open so the user can correct the value
                    // named in the message.
                    e.Cancel = true;
                    MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
		    }
		}

		/// <summary>
		/// Removes the handler attached in InitializeLayout.
		/// </summary>
		private void PrintInfoSettingDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
            printSpanComboBox.SelectedValueChanged -= PrintSpanComboBox_SelectedValueChanged;
		}

        #endregion Event Handlers

        #region Designer

        private System.ComponentModel.IContainer components;
        private TextBox titleTextBox;
        private Label titleLabel;
        private Button fontButton;
        private TextBox fontTextBox;
        private Label fontLabel;
        private ComboBox printSpanComboBox;
        private Label printSpanLabel;
        private Label endTimeLabel;
        private Label startTimeLabel;
        private Label label;
        private DateTimePicker startTimeDateTimePicker;
        private DateTimePicker endTimeDateTimePicker;
        private Label intervalLabel;
        private Label pageSpanLabel;
        private NumericTextBox pageSpanNumericTextBox;
        private Label pageSpanUnitLabel;
        private Label intervalUnitLabel;
        private NumericTextBox intervalNumericTextBox;
        private Button cancelButton;
        private Button printButton;
        private ToolTip toolTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with their text and layout taken from resources. The page span box
        /// is limited to 10 to 15000 and the interval box to 1 to 15000. The print and cancel
        /// buttons set DialogResult to OK and Cancel, which FormClosing checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintInfoSettingDialog));
            this.titleTextBox = new TextBox();
            this.titleLabel = new Label();
            this.fontButton = new Button();
            this.fontTextBox = new TextBox();
            this.fontLabel = new Label();
            this.printSpanComboBox = new ComboBox();
            this.printSpanLabel = new Label();
            this.endTimeLabel = new Label();
            this.startTimeLabel = new Label();
            this.label = new Label();
            this.startTimeDateTimePicker = new DateTimePicker();
            this.endTimeDateTimePicker = new DateTimePicker();
            this.intervalLabel = new Label();
            this.pageSpanLabel = new Label();
            this.pageSpanNumericTextBox = new NumericTextBox();
            this.pageSpanUnitLabel = new Label();
            this.intervalUnitLabel = new Label();
            this.intervalNumericTextBox = new NumericTextBox();
            this.cancelButton = new Button();
            this.printButton = new Button();
            this.toolTip = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // titleTextBox
            // 
            resources.ApplyResources(this.titleTextBox, "titleTextBox");
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Validated += new EventHandler(this.TitleTextBox_Validated);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // fontButton
            // 
            resources.ApplyResources(this.fontButton, "fontButton");
            this.fontButton.Name = "fontButton";
            this.fontButton.UseVisualStyleBackColor = true;
            this.fontButton.Click += new EventHandler(this.FontButton_Click);
            // 
            // fontTextBox
            // 
            this.fontTextBox.BackColor = SystemColors.Window;
            resources.ApplyResources(this.fontTextBox, "fontTextBox");
            this.fontTextBox.Name = "fontTextBox";
            this.fontTextBox.ReadOnly = true;
            this.fontTextBox.TabStop = false;
            // 
            // fontLabel
            // 
            resources.ApplyResources(this.fontLabel, "fontLabel");
            this.fontLabel.Name = "fontLabel";
            // 
            // printSpanComboBox
            // 
            this.printSpanComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.printSpanComboBox.FormattingEnabled = true;
            this.printSpanComboBox.Items.AddRange(new object[] {
            resources.GetString("printSpanComboBox.Items"),
            resources.GetString("printSpanComboBox.Items1"),
            resources.GetString("printSpanComboBox.Items2")});
            resources.ApplyResources(this.printSpanComboBox, "printSpanComboBox");
            this.printSpanComboBox.Name = "printSpanComboBox";
            // 
            // printSpanLabel
            // 
            resources.ApplyResources(this.printSpanLabel, "printSpanLabel");
            this.printSpanLabel.Name = "printSpanLabel";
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
            // label
            // 
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            // 
            // startTimeDateTimePicker
            // 
            resources.ApplyResources(this.startTimeDateTimePicker, "startTimeDateTimePicker");
            this.startTimeDateTimePicker.Format = DateTimePickerFormat.Custom;
            this.startTimeDateTimePicker.Name = "startTimeDateTimePicker";
            // 
            // endTimeDateTimePicker
            // 
            resources.ApplyResources(this.endTimeDateTimePicker, "endTimeDateTimePicker");
            this.endTimeDateTimePicker.Format = DateTimePickerFormat.Custom;
            this.endTimeDateTimePicker.Name = "endTimeDateTimePicker";
            // 
            // intervalLabel
            // 
            resources.ApplyResources(this.intervalLabel, "intervalLabel");
            this.intervalLabel.Name = "intervalLabel";
            // 
            // pageSpanLabel
            // 
            resources.ApplyResources(this.pageSpanLabel, "pageSpanLabel");
            this.pageSpanLabel.Name = "pageSpanLabel";
            // 
            // pageSpanNumericTextBox
            // 
            this.pageSpanNumericTextBox.AllowMinus = false;
            this.pageSpanNumericTextBox.DecimalDigits = 5;
            resources.ApplyResources(this.pageSpanNumericTextBox, "pageSpanNumericTextBox");
            this.pageSpanNumericTextBox.Maximum = new decimal(new int[] { 15000, 0, 0, 0 });
            this.pageSpanNumericTextBox.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.pageSpanNumericTextBox.Name = "pageSpanNumericTextBox";
            this.pageSpanNumericTextBox.ValidateAction = ValidateRangeAction.Adjust;
            // 
            // pageSpanUnitLabel
            // 
            resources.ApplyResources(this.pageSpanUnitLabel, "pageSpanUnitLabel");
            this.pageSpanUnitLabel.Name = "pageSpanUnitLabel";
            // 
            // intervalUnitLabel
            // 
            resources.ApplyResources(this.intervalUnitLabel, "intervalUnitLabel");
            this.intervalUnitLabel.Name = "intervalUnitLabel";
            // 
            // intervalNumericTextBox
            // 
            this.intervalNumericTextBox.AllowMinus = false;
            this.intervalNumericTextBox.DecimalDigits = 5;
            resources.ApplyResources(this.intervalNumericTextBox, "intervalNumericTextBox");
            this.intervalNumericTextBox.Maximum = new decimal(new int[] { 15000, 0, 0, 0 });
            this.intervalNumericTextBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.intervalNumericTextBox.Name = "intervalNumericTextBox";
            this.intervalNumericTextBox.ValidateAction = ValidateRangeAction.Adjust;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // printButton
            // 
            this.printButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.UseVisualStyleBackColor = true;
            // 
            // PrintInfoSettingDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.intervalUnitLabel);
            this.Controls.Add(this.intervalNumericTextBox);
            this.Controls.Add(this.pageSpanUnitLabel);
            this.Controls.Add(this.pageSpanNumericTextBox);
            this.Controls.Add(this.intervalLabel);
            this.Controls.Add(this.pageSpanLabel);
            this.Controls.Add(this.endTimeLabel);
            this.Controls.Add(this.startTimeLabel);
            this.Controls.Add(this.label);
            this.Controls.Add(this.startTimeDateTimePicker);
            this.Controls.Add(this.endTimeDateTimePicker);
            this.Controls.Add(this.printSpanComboBox);
            this.Controls.Add(this.printSpanLabel);
            this.Controls.Add(this.fontButton);
            this.Controls.Add(this.fontTextBox);
            this.Controls.Add(this.fontLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.titleTextBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintInfoSettingDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.PrintInfoSettingDialog_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.PrintInfoSettingDialog_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
