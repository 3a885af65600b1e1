/*
 * Text box that filters typed characters so the text stays a partial decimal number, then on
 * validation parses it, clamps it to Minimum and Maximum and rewrites it with DecimalPlace
 * fraction digits. OnKeyPress checks the text each key would produce against a pattern built from
 * AllowMinus, DecimalDigits and DecimalPlace. Parsing everywhere goes through TryGetValue with the
 * invariant culture, so the decimal point is always a period, and the getters turn unparsable text
 * into 0 or null.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NorroRio.Controls
{
    /// <summary>
    /// 数値だけを入力できるテキストボックスです。
    /// </summary>
    public class NumericTextBox : TextBox
    {
        #region プロパティ

        /// <summary>
        /// 整数部の最大桁数を取得または設定します。
        /// </summary>
        public int DecimalDigits { get; set; } = 9;

        /// <summary>
        /// 小数部の桁数を取得または設定します。0 の場合は整数だけを入力できます。
        /// </summary>
        public int DecimalPlace { get; set; }

        /// <summary>
        /// 負の数を入力できるかどうかを取得または設定します。
        /// </summary>
        public bool AllowMinus { get; set; } = true;

        /// <summary>
        /// 入力できる最小値を取得または設定します。
        /// </summary>
        public decimal Minimum { get; set; } = decimal.MinValue;

        /// <summary>
        /// 入力できる最大値を取得または設定します。
        /// </summary>
        public decimal Maximum { get; set; } = decimal.MaxValue;

        /// <summary>
        /// 検証時に入力値が範囲外の場合の動作を取得または設定します。
        /// </summary>
        public ValidateRangeAction ValidateAction { get; set; }

        #endregion

        /// <summary>
        /// <see cref="NumericTextBox"/> の新しいインスタンスを初期化します。
        /// </summary>
        public NumericTextBox()
        {
            ImeMode = ImeMode.Disable;
        }

        #region 値の設定・取得

        /// <summary>
        /// 整数値を表示します。
        /// </summary>
        /// <param name="value">値</param>
        public void SetValue(int value)
        {
            SetValue((decimal)value);
        }

        /// <summary>
        /// 実数値を表示します。
        /// </summary>
        /// <param name="value">値</param>
        public void SetValue(double value)
        {
            // The cast to decimal throws OverflowException for NaN, infinity or values beyond
            // decimal's range.
            SetValue((decimal)value);
        }

        /// <summary>
        /// 10 進数値を小数部の桁数に合わせて表示します。
        /// </summary>
        /// <param name="value">値</param>
        public void SetValue(decimal value)
        {
            // Rounded to DecimalPlace digits, e.g. 3.14 with DecimalPlace 1 shows 3.1; no clamping
            // happens here.
            Text = Format(value);
        }

        /// <summary>
        /// 入力内容が数値かどうかを取得します。
        /// </summary>
        /// <returns>数値の場合は true</returns>
        public bool IsNumeric()
        {
            decimal value;
            return TryGetValue(out value);
        }

        /// <summary>
        /// 入力値を整数（小数部は切り捨て）で取得します。
        /// </summary>
        /// <returns>入力値。数値でない場合は null</returns>
        public int? GetInt32()
        {
            decimal value;
            // The cast truncates toward zero, so 3.9 gives 3 and -3.9 gives -3.
            return TryGetValue(out value) ? (int)value : (int?)null;
        }

        /// <summary>
        /// 入力値を 10 進数値で取得します。
        /// </summary>
        /// <returns>入力値。数値でない場合は 0</returns>
        public decimal GetDecimalValue()
        {
            decimal value;
            // On failure TryParse leaves value at 0, which is what is returned.
            TryGetValue(out value);
            return value;
        }

        /// <summary>
        /// 入力値を実数値で取得します。
        /// </summary>
        /// <returns>入力値。数値でない場合は 0</returns>
        public double GetDoubleValue()
        {
            return (double)GetDecimalValue();
        }

        #endregion

        #region 入力制御

        /// <summary>
        /// 数字、負号、小数点のうち、入力後も数値の書式になる文字だけを受け付けます。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Control characters such as Backspace pass unchecked, as does any key an earlier
            // handler already handled.
            if (e.Handled || char.IsControl(e.KeyChar))
            {
                return;
            }

            // Builds the text the key would produce by replacing the current selection.
            var text = Text.Substring(0, SelectionStart) + e.KeyChar + Text.Substring(SelectionStart + SelectionLength);
            // Every part is optional, so partial entries such as an empty box, "-", "12." or ".5"
            // pass while typing; e.g. DecimalDigits 9 and DecimalPlace 2 give
            // ^-?[0-9]{0,9}(\.[0-9]{0,2})?$, which rejects a third fraction digit.
            var pattern = string.Format(
                "^{0}[0-9]{{0,{1}}}{2}$",
                AllowMinus ? "-?" : string.Empty,
                DecimalDigits,
                DecimalPlace > 0 ? string.Format(@"(\.[0-9]{{0,{0}}})?", DecimalPlace) : string.Empty);
            e.Handled = !Regex.IsMatch(text, pattern);
        }

        /// <summary>
        /// 入力値を範囲内の値に補正し、小数部の桁数に合わせて表示します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (e.Cancel)
            {
                return;
            }

            decimal value;
            if (TryGetValue(out value))
            {
                Text = Format(Clamp(value));
            }
            else
            {
                // Unparsable text, such as an empty box or a lone "-", becomes 0 clamped into
                // range under Adjust and is cleared otherwise; parsable values are clamped
                // whatever the setting.
                Text = ValidateAction == ValidateRangeAction.Adjust ? Format(Clamp(0m)) : string.Empty;
            }
        }

        #endregion

        #region 補助メソッド

        private bool TryGetValue(out decimal value)
        {
            // Only a leading sign and a decimal point are allowed; group separators, spaces and
            // exponents fail.
            return decimal.TryParse(Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value);
        }

        private decimal Clamp(decimal value)
        {
            // E.g. Minimum 0 and Maximum 100 turn 150 into 100 and -5 into 0.
            return Math.Max(Minimum, Math.Min(Maximum, value));
        }

        private string Format(decimal value)
        {
            return value.ToString("F" + DecimalPlace, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
