/*
 * Tool strip that lets one click on an inactive form both activate the form and reach the clicked
 * item, by rewriting the WM_MOUSEACTIVATE reply.
 */
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls
{
    /// <summary>
    /// フォームが非アクティブなときも、最初のクリックでボタンが動作するツールストリップです。
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int MA_ACTIVATE = 1;
        private const int MA_ACTIVATEANDEAT = 2;

        /// <summary>
        /// アクティブ化のクリックを破棄せず、ボタンに渡します。
        /// </summary>
        /// <param name="m">ウィンドウメッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // Base handling runs first; only an activate-and-discard reply is changed to activate,
            // and every other message passes through unchanged.
            base.WndProc(ref m);
            if (m.Msg == WM_MOUSEACTIVATE && m.Result == (System.IntPtr)MA_ACTIVATEANDEAT)
            {
                m.Result = (System.IntPtr)MA_ACTIVATE;
            }
        }
    }
}
