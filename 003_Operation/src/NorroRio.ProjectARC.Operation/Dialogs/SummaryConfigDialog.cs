/*
 * Edits the summary display settings: how many records are kept, the foreground and background
 * colours for information, warning and error lines, and the font. Each colour is held as the
 * BackColor of its button and the font in a field. All values are copied to the summary
 * configuration only when the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorroRio.ProjectARC.Extentions;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// サマリーの表示設定（保持する件数、行の色、フォント）のダイアログです。OK で閉じたときに編集内容を設定に反映します。
    /// </summary>
    public partial class SummaryConfigDialog : Form
    {
        /// <summary>
        /// サマリーの設定。
        /// </summary>
        private SummaryConfig _summaryConfig;

        /// <summary>
        /// 選んだフォント。
        /// </summary>
        private Font _font;

        /// <summary>
        /// <see cref="SummaryConfigDialog"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="summaryConfig">サマリーの設定。</param>
        public SummaryConfigDialog(SummaryConfig summaryConfig)
        {
            InitializeComponent();

            _summaryConfig = summaryConfig;

            informationLabel.Text = EventType.Information.GetDisplayName();
            warningLabel.Text = EventType.Warning.GetDisplayName();
            errorLabel.Text = EventType.Error.GetDisplayName();

            // NumericUpDown.Value throws when set outside Minimum..Maximum, so the stored count is
            // clamped first. For example, with a range of 1 to 1000, a stored 0 shows as 1 and
            // 5000 as 1000.
            bufferSampleCountNumericUpDown.Value = Math.Min(Math.Max(summaryConfig.BufferSampleCount, (int)bufferSampleCountNumericUpDown.Minimum), (int)bufferSampleCountNumericUpDown.Maximum);
            informationForeColorButton.BackColor = summaryConfig.InformationLineForeColor;
            informationBackColorButton.BackColor = summaryConfig.InformationLineBackColor;
            warningForeColorButton.BackColor = summaryConfig.WarningLineForeColor;
            warningBackColorButton.BackColor = summaryConfig.WarningLineBackColor;
            errorForeColorButton.BackColor = summaryConfig.ErrorLineForeColor;
            errorBackColorButton.BackColor = summaryConfig.ErrorLineBackColor;
            SetFont(summaryConfig.FontStyle);
        }

        /// <summary>
        /// フォントを選んで表示します。
        /// </summary>
        private void SetFont(Font font)
        {
            // The font object is kept separately because the text box shows only its text form.
            _font = font;
            fontTextBox.Text = font.FontToString();
        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
            // One handler serves all six colour buttons. The sender tells which one, and its
            // BackColor is both the colour dialog's starting colour and the stored result.
            var button = (Button)sender;
            using (var dialog = new ColorDialog())
            {
                dialog.Color = button.BackColor;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    button.BackColor = dialog.Color;
                }
            }
        }

        private void FontButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new FontDialog())
            {
                // The font dialog opens on the current choice; Cancel leaves _font as it was.
                dialog.Font = _font;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SetFont(dialog.Font);
                }
            }
        }

        private void SummaryConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // The control's value already lies within its range, so the saved count stays
                // within the same bounds.
                _summaryConfig.BufferSampleCount = (int)bufferSampleCountNumericUpDown.Value;
                _summaryConfig.InformationLineForeColor = informationForeColorButton.BackColor;
                _summaryConfig.InformationLineBackColor = informationBackColorButton.BackColor;
                _summaryConfig.WarningLineForeColor = warningForeColorButton.BackColor;
                _summaryConfig.WarningLineBackColor = warningBackColorButton.BackColor;
                _summaryConfig.ErrorLineForeColor = errorForeColorButton.BackColor;
                _summaryConfig.ErrorLineBackColor = errorBackColorButton.BackColor;
                _summaryConfig.FontStyle = _font;
            }
        }
    }
}
