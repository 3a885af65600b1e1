using System;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.MessageDialog
{
    /// <summary>
    /// 最前面に表示する確認ダイアログです。ShowDialog は Yes または No を返します。
    /// </summary>
    public class TopMostConfirmMessageDialog : TopMostMessageDialog
    {
        /// <summary>
        /// <see cref="TopMostConfirmMessageDialog"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">確認メッセージ</param>
        public TopMostConfirmMessageDialog(string message)
            : base(message, MessageBoxIcon.Question, Tuple.Create("はい(&Y)", DialogResult.Yes), Tuple.Create("いいえ(&N)", DialogResult.No))
        {
        }
    }
}
