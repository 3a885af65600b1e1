/*
 * Base form for top-most message dialogs. The constructor lays out an optional system icon, a
 * word-wrapped message and a right-aligned row of buttons by hand, then sizes the window to fit
 * them. The first button becomes the accept (Enter) button and the last becomes the cancel (Esc)
 * button. OnFormClosing then makes a close with no result, or with a Cancel result, report the
 * last button's result.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.MessageDialog
{
    /// <summary>
    /// 他のウィンドウより前面に表示するメッセージダイアログの共通部分です。
    /// </summary>
    public abstract class TopMostMessageDialog : Form
    {
        /// <summary>
        /// Spacing is the margin around the icon, message and button row; buttons are separated by
        /// a fixed 6 pixels instead.
        /// </summary>
        private const int Spacing = 12;
        private const int MessageWidth = 400;
        private static readonly Size ButtonSize = new Size(85, 25);

        /// <summary>
        /// メッセージ、アイコン、ボタンを配置します。先頭のボタンが既定のボタンです。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="icon">アイコンの種類</param>
        /// <param name="buttons">ボタン（表示文字列と結果）</param>
        protected TopMostMessageDialog(string message, MessageBoxIcon icon, params Tuple<string, DialogResult>[] buttons)
        {
            // Every bound below is set explicitly, so layout is suspended while controls are added
            // and resumed without running a layout pass.
            SuspendLayout();
            Text = AppConfigUtil.Title;
            TopMost = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            // These start at the margin and move right and down only when an icon is placed, so
            // without an icon the message begins at the left margin.
            int left = Spacing;
            int bottom = Spacing;
            var image = GetIcon(icon);
            if (image != null)
            {
                var iconBox = new PictureBox { Image = image.ToBitmap(), Bounds = new Rectangle(Spacing, Spacing, 32, 32) };
                Controls.Add(iconBox);
                left = iconBox.Right + Spacing;
                bottom = iconBox.Bottom;
            }

            // A zero height with WordBreak wraps the text at 400 pixels and lets the height grow;
            // the label gets 4 extra pixels of width and at least 32 of height, so one line sits
            // centred beside the 32-pixel icon.
            var textSize = TextRenderer.MeasureText(message, Font, new Size(MessageWidth, 0), TextFormatFlags.WordBreak);
            var messageLabel = new Label { Text = message, Bounds = new Rectangle(left, Spacing, textSize.Width + 4, Math.Max(textSize.Height, 32)), TextAlign = ContentAlignment.MiddleLeft };
            Controls.Add(messageLabel);
            // The button row starts one margin below whichever is lower, the icon or the label.
            bottom = Math.Max(bottom, messageLabel.Bottom) + Spacing;

            // Example with two buttons: 2*85 + 1*6 = 176 wide. The form width is the larger of
            // label right + 12 and 176 + 24 = 200. x = width - 12 - 176 places the row against the
            // right margin.
            int buttonsWidth = buttons.Length * ButtonSize.Width + (buttons.Length - 1) * 6;
            int width = Math.Max(messageLabel.Right + Spacing, buttonsWidth + Spacing * 2);
            int x = width - Spacing - buttonsWidth;
            foreach (var item in buttons)
            {
                // TabIndex counts the controls already added, so tab order follows the order of
                // the buttons argument.
                var button = new Button { Text = item.Item1, DialogResult = item.Item2, Bounds = new Rectangle(new Point(x, bottom), ButtonSize), TabIndex = Controls.Count, UseVisualStyleBackColor = true };
                Controls.Add(button);
                x += ButtonSize.Width + 6;
            }

            // Controls keeps insertion order, so the first tuple is the default and the last is
            // the cancel button; with one button it is both. At least one button is required,
            // since First needs an element.
            var defaultButton = Controls.OfType<Button>().First();
            AcceptButton = defaultButton;
            CancelButton = Controls.OfType<Button>().Last();
            ActiveControl = defaultButton;
            // The height is the button row's top plus the button height plus a bottom margin.
            ClientSize = new Size(width, bottom + ButtonSize.Height + Spacing);
            ResumeLayout(false);
        }

        /// <summary>
        /// ボタン以外で閉じた場合は、キャンセルボタンの結果を返します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing with the title-bar X or Esc leaves None or Cancel, which is replaced by the
            // last button's result. A non-last button whose result is Cancel is also reported as
            // the last button's result.
            if (DialogResult == DialogResult.None || DialogResult == DialogResult.Cancel)
            {
                DialogResult = ((Button)CancelButton).DialogResult;
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Only Error, Warning, Information and Question map to system icons. Their enum aliases
        /// (Hand, Stop, Exclamation, Asterisk) share those values; None yields null, so no picture
        /// box is added.
        /// </summary>
        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                default:
                    return null;
            }
        }
    }
}
