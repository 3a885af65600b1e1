/*
 * Modal dialog that edits the legend settings of one entry group's trend. The constructor copies
 * the current legend into check boxes, radio buttons, a font text box and two color swatches, and
 * the font and color buttons change only this working copy. Nothing reaches the group record until
 * the form closes with DialogResult OK, when the closing handler writes every value back, so
 * Cancel or the window's close box discards the edits. The master check box enables or disables
 * all other editors, and when it is cleared the legend direction is stored as None.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NorroRio.ProjectARC.Extentions;

namespace NorroRio.ProjectARC.Recorder
{
    public partial class TrendLegendConfigDialog : Form
    {
        private const int ValueColumn = 0;
        private const int NameColumn = 1;

        private const int DataNumberRow = 1;
        private const int LegendRow = 2;
        private const int DataNameRow = 3;
        private const int NumDataRow = 4;
        private const int UnitRow = 5;
        private const int ScaleBoardNumberRow = 6;
        private const int AlarmStatusRow = 7;

        /// <summary>
        /// The group whose TrendConfig.Legend is read on open and overwritten on OK; the dialog
        /// edits that legend object in place rather than returning a copy.
        /// </summary>
        private EntryGroupConfigRecord _groupRecord;

        /// <summary>
        /// Working font, held apart from the text box because the box shows only a string form of
        /// it; it is written to the legend on OK.
        /// </summary>
        private System.Drawing.Font _currentFont;

        public TrendLegendConfigDialog(EntryGroupConfigRecord groupRecord)
        {
            // The controls must exist before Initialize fills them, so this call comes first.
            this.InitializeComponent();

            this._groupRecord = groupRecord;

            this.Initialize(this._groupRecord.TrendConfig.Legend);
        }

        private void Initialize(TrendLegendConfig Legend)
        {
            this.InitializeDisplay(Legend);

        }

        private void InitializeDisplay(TrendLegendConfig Legend)
        {
            this.showNumberCheckBox.Checked = Legend.ShowDataNumber;
            this.showLegendCheckBox.Checked = Legend.ShowLegendLine;
            this.showNameCheckBox.Checked = Legend.ShowDataName;
            this.showNameCheckBox.Checked = Legend.ShowDataName;
            this.showNumDataValueCheckBox.Checked = Legend.ShowData;
            this.showUnitCheckBox.Checked = Legend.ShowUnit;
            this.showScaleCheckBox.Checked = Legend.ShowAxisScaleIndex;
            this.showAlarmCheckBox.Checked = Legend.ShowAlarmStatus;

            this._currentFont = Legend.Font;
            this.fontTextBox.Text = this._currentFont.FontToString();

            // The tooltip mirrors the box text, and FontButton_Click refreshes both together.
            this.fontToolTip.SetToolTip(this.fontTextBox, this.fontTextBox.Text);

            // The color text boxes act as swatches: their BackColor holds the chosen color, and
            // both ColorButton_Click and the closing handler read it from there.
            this.backColorTextBox.BackColor = Legend.BackColor;
            this.foreColorTextBox.BackColor = Legend.ForeColor;

            // Checked is set to true first, so any of the four known directions leaves the legend
            // enabled; only the default branch clears it again. Each change fires
            // ShowNumDataCheckBox_CheckedChanged, which keeps the other controls in step.
            this.showNumDataLegendCheckBox.Checked = true;

            switch (Legend.Direction)
            {
                case ViewPositionType.Top:
                    this.topRadioButton.Checked = true;
                    break;
                case ViewPositionType.Bottom:
                    this.bottomRadioButton.Checked = true;
                    break;
                case ViewPositionType.Left:
                    this.leftRadioButton.Checked = true;
                    break;
                case ViewPositionType.Right:
                    this.rightRadioButton.Checked = true;
                    break;
                // A direction outside the four positions, such as None, clears the master check
                // box, and the radio buttons keep their designer default of Top.
                default:
                    this.showNumDataLegendCheckBox.Checked = false;
                    break;
            }
        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
            // Maps each color button's Name to the text box whose BackColor it edits, so one
            // handler serves both buttons. The handler is wired only to these two buttons, and any
            // other sender would find no key.
            var collection = new Dictionary<string, TextBox>();
            collection.Add(this.foreColorButton.Name, this.foreColorTextBox);
            collection.Add(this.backColorButton.Name, this.backColorTextBox);

            using (var ColorDialog = new ColorDialog())
            {
                var Button = (Button)sender;
                // The dialog opens on the current swatch color, and the swatch changes only on OK,
                // so cancelling leaves it as it was.
                ColorDialog.Color = collection[Button.Name].BackColor;
                var dialogResult = ColorDialog.ShowDialog();
                if (dialogResult == DialogResult.OK) collection[Button.Name].BackColor = ColorDialog.Color;
            }
        }

        private void ShowNumDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool Enabled = this.showNumDataLegendCheckBox.Checked;

            // All legend editors follow the master check box. Disabled controls keep their values,
            // and the closing handler still saves them on OK.
            this.drawStreamGroupBox.Enabled = Enabled;
            this.showGroupBox.Enabled = Enabled;

            this.label7.Enabled = Enabled;
            this.fontTextBox.Enabled = Enabled;
            this.fontButton.Enabled = Enabled;

            this.foreColorLabel.Enabled = Enabled;
            this.foreColorTextBox.Enabled = Enabled;
            this.foreColorButton.Enabled = Enabled;

            this.backColorLabel.Enabled = Enabled;
            this.backColorTextBox.Enabled = Enabled;
            this.backColorButton.Enabled = Enabled;
        }

        private void TrendLegendConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK result commits. The OK button's DialogResult is set in the designer, so
            // pressing it closes the form and reaches this branch.
            if (this.DialogResult == DialogResult.OK)
            {
                this._groupRecord.TrendConfig.Legend.Font = this._currentFont;
                this._groupRecord.TrendConfig.Legend.BackColor = this.backColorTextBox.BackColor;
                this._groupRecord.TrendConfig.Legend.ForeColor = this.foreColorTextBox.BackColor;
                this._groupRecord.TrendConfig.Legend.ShowDataNumber = this.showNumberCheckBox.Checked;
                this._groupRecord.TrendConfig.Legend.ShowLegendLine = this.showLegendCheckBox.Checked;
                this._groupRecord.TrendConfig.Legend.ShowDataName = this.showNameCheckBox.Checked;
                this._groupRecord.TrendConfig.Legend.ShowData = this.showNumDataValueCheckBox.Checked;
                this._groupRecord.TrendConfig.Legend.ShowUnit = this.showUnitCheckBox.Checked;
                this._groupRecord.TrendConfig.Legend.ShowAxisScaleIndex = this.showScaleCheckBox.Checked;
                this._groupRecord.TrendConfig.Legend.ShowAlarmStatus = this.showAlarmCheckBox.Checked;

                // When the master box is cleared, the direction is stored as None whichever radio
                // button is selected. Otherwise the first checked radio button, tested in the
                // order top, bottom, left, right, decides the direction.
                if (!this.showNumDataLegendCheckBox.Checked)
                {
                    this._groupRecord.TrendConfig.Legend.Direction = ViewPositionType.None;
                }
                else if (this.topRadioButton.Checked)
                {
                    this._groupRecord.TrendConfig.Legend.Direction = ViewPositionType.Top;
                }
                else if (this.bottomRadioButton.Checked)
                {
                    this._groupRecord.TrendConfig.Legend.Direction = ViewPositionType.Bottom;
                }
                else if (this.leftRadioButton.Checked)
                {
                    this._groupRecord.TrendConfig.Legend.Direction = ViewPositionType.Left;
                }
                else if (this.rightRadioButton.Checked)
                {
                    this._groupRecord.TrendConfig.Legend.Direction = ViewPositionType.Right;
                }
            }
        }

        private void FontButton_Click(object sender, EventArgs e)
        {
            using (var FontDialog = new FontDialog())
            {
                // With ShowColor off, the dialog offers no text color choice, and only the font is
                // taken back.
                FontDialog.ShowColor = false;
                FontDialog.Font = this._currentFont;
                var res = FontDialog.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    // On OK the working font, the text box and the tooltip are updated together;
                    // on cancel all three stay as they were.
                    this._currentFont = FontDialog.Font;
                    this.fontTextBox.Text = this._currentFont.FontToString();
                    this.fontToolTip.SetToolTip(this.fontTextBox, this.fontTextBox.Text);
                }
            }
        }
    }
}
