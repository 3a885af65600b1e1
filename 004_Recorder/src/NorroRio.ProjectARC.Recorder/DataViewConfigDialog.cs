/*
 * Lets the user edit a DataViewConfig. The constructor copies its eight visibility flags, font and
 * six colors into the dialog's controls, and the user changes them through the check boxes and the
 * color and font buttons. Only when the form closes with OK are the values written back into the
 * same config object. Until then, colors live only as the BackColor of read-only text boxes that
 * act as swatches, and the font lives in _currentFont, so Cancel discards every edit.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using NorroRio.ProjectARC.Extentions;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// Display setting dialog for DataView.
    /// </summary>
    public partial class DataViewConfigDialog : Form
    {
        /// <summary>Column number of Value.</summary>
        private const int ValueColumn = 0;
        /// <summary>Column number of Name.</summary>
        private const int NameColumn = 1;
        /// <summary>Row number of DataNumber.</summary>
        private const int DataNumberRow = 1;
        /// <summary>Row number of DataName.</summary>
        private const int DataNameRow = 2;
        /// <summary>Row number of Alarm1Status.</summary>
        private const int Alarm1Row = 3;
        /// <summary>Row number of Alarm2Status.</summary>
        private const int Alarm2Row = 4;
        /// <summary>Row number of Alarm3Status.</summary>
        private const int Alarm3Row = 5;
        /// <summary>Row number of Alarm4Status.</summary>
        private const int Alarm4Row = 6;
        /// <summary>Row number of DataValue.</summary>
        private const int DataValueRow = 7;
        /// <summary>Row number of Unit.</summary>
        private const int UnitRow = 8;
        /// <summary>DataViewConfig.</summary>
        private DataViewConfig _dataViewConfig;
        /// <summary>Current display font.</summary>
        private Font _currentFont;

        /// <summary>
        /// Constructor.
        /// </summary>
        ///
        /// <param name="dataViewConfig">DataViewConfig.</param>
        public DataViewConfigDialog(DataViewConfig dataViewConfig)
        {
            // InitializeComponent must run first, because InitializeDisplay writes into the
            // controls it creates.
            InitializeComponent();

            // The reference is kept so the FormClosed handler can later write the edited values
            // into this object.
            _dataViewConfig = dataViewConfig;

            Initialize(_dataViewConfig);
        }

        /// <summary>
        /// Initializes.
        /// </summary>
        ///
        /// <param name="dataViewConfig">DataViewConfig.</param>
        private void Initialize(DataViewConfig dataViewConfig)
        {
            InitializeDisplay(dataViewConfig);
        }

        /// <summary>
        /// Initializes the display.
        /// </summary>
        ///
        /// <param name="dataViewConfig">DataViewConfig.</param>
        private void InitializeDisplay(DataViewConfig dataViewConfig)
        {
            // Each check box pairs with one visibility flag, and the close handler reads the same
            // boxes back in the same pairing.
            showNumberCheckBox.Checked = dataViewConfig.IsDataNumberView;
            showNameCheckBox.Checked = dataViewConfig.IsDataNameView;
            showAlarm1CheckBox.Checked = dataViewConfig.IsAlarm1StatusView;
            showAlarm2CheckBox.Checked = dataViewConfig.IsAlarm2StatusView;
            showAlarm3CheckBox.Checked = dataViewConfig.IsAlarm3StatusView;
            showAlarm4CheckBox.Checked = dataViewConfig.IsAlarm4StatusView;
            showNumDataCheckBox.Checked = dataViewConfig.IsDataValueView;
            showUnitCheckBox.Checked = dataViewConfig.IsUnitView;

            // The font is held in a field because the text box shows only FontToString's text. The
            // tooltip repeats that text so it can be read in full on hover even if the box is too
            // short.
            _currentFont = dataViewConfig.FontStyle;
            fontTextBox.Text = _currentFont.FontToString();
            fontToolTip.SetToolTip(fontTextBox, fontTextBox.Text);

            // Fore and back colors alike are shown as a box's BackColor. ColorButton_Click edits
            // these values and the close handler reads them back, so the boxes are the only place
            // a pending color is kept.
            unevenForeColorTextBox.BackColor = dataViewConfig.UnevenLineForeColor;
            unevenBackColorTextBox.BackColor = dataViewConfig.UnevenLineBackColor;
            evenForeColorTextBox.BackColor = dataViewConfig.EvenLineForeColor;
            evenBackColorTextBox.BackColor = dataViewConfig.EvenLineBackColor;
            alarmForeColorTextBox.BackColor = dataViewConfig.AlarmForeColor;
            alarmBackColorTextBox.BackColor = dataViewConfig.AlarmBackColor;
        }

        /// <summary>
        /// Processing when a dialog is closed.
        /// </summary>
        ///
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataViewConfigDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any other result, such as the Cancel button's, leaves the config exactly as it was
            // passed in.
            if (DialogResult == DialogResult.OK)
            {
                _dataViewConfig.IsDataNumberView = showNumberCheckBox.Checked;
                _dataViewConfig.IsDataNameView = showNameCheckBox.Checked;
                _dataViewConfig.IsAlarm1StatusView = showAlarm1CheckBox.Checked;
                _dataViewConfig.IsAlarm2StatusView = showAlarm2CheckBox.Checked;
                _dataViewConfig.IsAlarm3StatusView = showAlarm3CheckBox.Checked;
                _dataViewConfig.IsAlarm4StatusView = showAlarm4CheckBox.Checked;
                _dataViewConfig.IsDataValueView = showNumDataCheckBox.Checked;
                _dataViewConfig.IsUnitView = showUnitCheckBox.Checked;
                // This is the last font confirmed in FontButton_Click, or the original font if the
                // font dialog was never confirmed.
                _dataViewConfig.FontStyle = _currentFont;
                _dataViewConfig.UnevenLineForeColor = unevenForeColorTextBox.BackColor;
                _dataViewConfig.UnevenLineBackColor = unevenBackColorTextBox.BackColor;
                _dataViewConfig.EvenLineForeColor = evenForeColorTextBox.BackColor;
                _dataViewConfig.EvenLineBackColor = evenBackColorTextBox.BackColor;
                _dataViewConfig.AlarmForeColor = alarmForeColorTextBox.BackColor;
                _dataViewConfig.AlarmBackColor = alarmBackColorTextBox.BackColor;
            }
        }

        /// <summary>
        /// Color setting button processing.
        /// </summary>
        ///
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            // One handler serves all six color buttons. The map from button Name to swatch box
            // picks which box to read and update, and the six Names must differ or Add throws.
            Dictionary<string, TextBox> dict = new Dictionary<string, TextBox>();
            dict.Add(unevenForeColorButton.Name, unevenForeColorTextBox);
            dict.Add(unevenBackColorButton.Name, unevenBackColorTextBox);
            dict.Add(evenForeColorButton.Name, evenForeColorTextBox);
            dict.Add(evenBackColorButton.Name, evenBackColorTextBox);
            dict.Add(alarmForeColorButton.Name, alarmForeColorTextBox);
            dict.Add(alarmBackColorButton.Name, alarmBackColorTextBox);

            using (ColorDialog colorDialog = new ColorDialog())
            {
                // The cast holds because the designer code wires this handler only to the six
                // color buttons.
                Button button = (Button)sender;

                // The picker opens on the swatch's current color; for example, evenBackColorButton
                // starts from evenBackColorTextBox.BackColor. Cancelling the picker leaves that
                // swatch unchanged.
                colorDialog.Color = dict[button.Name].BackColor;
                DialogResult ret = colorDialog.ShowDialog();
                if (ret == DialogResult.OK)
                {
                    dict[button.Name].BackColor = colorDialog.Color;
                }
            }
        }

        /// <summary>
        /// Font button processing.
        /// </summary>
        ///
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FontButton_Click(object sender, EventArgs e)
        {
            // ShowColor is turned off because only the chosen Font is taken back from this dialog.
            using (FontDialog fontDialog = new FontDialog())
            {
                fontDialog.ShowColor = false;
                // Seeding with the working font makes a second edit start from the last confirmed
                // choice rather than the saved config.
                fontDialog.Font = _currentFont;
                DialogResult result = fontDialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // Only OK replaces the working font and refreshes its text and tooltip.
                    // Nothing reaches the config until the form itself closes with OK.
                    _currentFont = fontDialog.Font;
                    fontTextBox.Text = _currentFont.FontToString();
                    fontToolTip.SetToolTip(fontTextBox, fontTextBox.Text);
                }
            }
        }
    }
}
