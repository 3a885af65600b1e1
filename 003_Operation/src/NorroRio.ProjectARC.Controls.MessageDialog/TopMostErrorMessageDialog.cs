using System;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.MessageDialog
{
    /// <summary>
    /// 最前面に表示するエラー・警告のメッセージダイアログです。
    /// </summary>
    public class TopMostErrorMessageDialog : TopMostMessageDialog
    {
        /// <summary>
        /// <see cref="TopMostErrorMessageDialog"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="icon">アイコンの種類</param>
        public TopMostErrorMessageDialog(string message, MessageBoxIcon icon)
            : base(message, icon, Tuple.Create("OK", DialogResult.OK))
        {
        }
    }
}
