using System.Windows.Forms;

namespace NorroRio.ComponentOne.Controls
{
    /// <summary>
    /// 文字数を制限した文字列編集用のセルエディタを提供します。(パスワード文字は PasswordChar で指定します)
    /// </summary>
    public class TextCellEditor : TextBox
    {
        /// <summary>
        /// 入力できる最大文字数を指定してエディタを初期化します。
        /// </summary>
        /// <param name="maxLength">最大文字数</param>
        public TextCellEditor(int maxLength)
        {
            BorderStyle = BorderStyle.None;
            MaxLength = maxLength;
        }
    }
}
