using NorroRio.Controls;

namespace NorroRio.ProjectARC.Extentions
{
    /// <summary>
    /// <see cref="NumericTextBox"/> の拡張メソッドです。
    /// </summary>
    public static class NumericTextBoxExtentions
    {
        /// <summary>
        /// 入力値を整数で取得します。
        /// </summary>
        /// <param name="textBox">対象のテキストボックス</param>
        /// <returns>入力値。数値でない場合は 0</returns>
        public static int GetInt32Value(this NumericTextBox textBox)
        {
            return textBox.GetInt32() ?? 0;
        }
    }
}
