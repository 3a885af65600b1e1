/*
 * Formats fonts for display.
 */
using System.Drawing;

namespace NorroRio.ProjectARC.Extentions
{
    /// <summary>
    /// 表示用の文字列を作るメソッドのクラスです。
    /// </summary>
    public static class StringExtentions
    {
        /// <summary>
        /// フォントを「名前, サイズ」の表示文字列にします。
        /// </summary>
        public static string FontToString(this Font font)
        {
            // Definition.FontFormat receives the font name as argument 0 and the size in points as
            // argument 1.
            return string.Format(Definition.FontFormat, font.Name, font.Size);
        }
    }
}
