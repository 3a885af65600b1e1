/*
 * A borderless text box for numeric cells takes its range and maximum text length from the value
 * type and digit counts given to the constructor, and then filters typed characters in OnKeyPress.
 * Integer value types force zero decimal places, which turns off the decimal separator key and
 * shrinks both Maximum and MaxLength. Changing AllowExponent widens the accepted keys and
 * recomputes the length limit through UpdateMaxLength.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace NorroRio.ComponentOne.Controls
{
    /// <summary>
    /// 数値編集用のセルエディタを提供します。(数値以外の文字は入力できません)
    /// </summary>
    public class NumericCellEditor : TextBox
    {
        private readonly bool _isInteger;
        private readonly int _integerDigits;
        private bool _allowExponent;

        /// <summary>
        /// 値の型と桁数を指定してエディタを初期化します。
        /// </summary>
        /// <param name="valueType">値の型 (整数型の場合は小数点を入力できません)</param>
        /// <param name="integerDigits">整数部の桁数</param>
        /// <param name="decimalPlace">小数部の桁数</param>
        /// <param name="allowMinus">負の値を許可するかどうか</param>
        public NumericCellEditor(Type valueType, int integerDigits, int decimalPlace, bool allowMinus)
        {
            var code = Type.GetTypeCode(valueType);
            // SByte through UInt64 are contiguous in TypeCode, so this range covers exactly the
            // eight integer types, while Char, Single, Double and Decimal fall outside it.
            _isInteger = code >= TypeCode.SByte && code <= TypeCode.UInt64;
            _integerDigits = integerDigits;
            DecimalPlace = _isInteger ? 0 : decimalPlace;
            // Largest value with the given digits: 3 integer digits and 2 decimal places give 1000
            // - 0.01 = 999.99, and an integer type with 3 digits gives 1000 - 1 = 999, so
            // DecimalPlace must already be set here.
            Maximum = (decimal)Math.Pow(10, integerDigits) - (decimal)Math.Pow(10, -DecimalPlace);
            Minimum = allowMinus ? -Maximum : 0m;
            ExponentMinimum = 0.0000000000000000000000000001m;
            ExponentMaximum = 10000000000000000000000000000m;
            BorderStyle = BorderStyle.None;
            UpdateMaxLength();
        }

        /// <summary>
        /// 最小値を取得または設定します。
        /// </summary>
        public decimal Minimum { get; set; }

        /// <summary>
        /// 最大値を取得または設定します。
        /// </summary>
        public decimal Maximum { get; set; }

        /// <summary>
        /// 小数部の桁数を取得します。
        /// </summary>
        public int DecimalPlace { get; private set; }

        /// <summary>
        /// 指数表記 (例: 1.5e+03) の入力を許可するかどうかを取得または設定します。
        /// </summary>
        public bool AllowExponent
        {
            get { return _allowExponent; }
            set
            {
                _allowExponent = value;
                UpdateMaxLength();
            }
        }

        /// <summary>
        /// 指数表記の場合の最小値を取得または設定します。
        /// </summary>
        public decimal ExponentMinimum { get; set; }

        /// <summary>
        /// 指数表記の場合の最大値を取得または設定します。
        /// </summary>
        public decimal ExponentMaximum { get; set; }

        /// <summary>
        /// 数値に使えない文字の入力を取り消します。
        /// </summary>
        /// <param name="e">イベント引数情報</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var format = NumberFormatInfo.CurrentInfo;
            string text = e.KeyChar.ToString();
            // Minimum and AllowExponent are read on each key press, so later changes to them apply
            // at once; with exponents the minus sign is accepted so text such as e-03 can be
            // typed.
            bool isValid = char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)
                || (text == format.NegativeSign && (Minimum < 0 || AllowExponent))
                || (text == format.NumberDecimalSeparator && DecimalPlace > 0)
                || (AllowExponent && (text == "e" || text == "E" || text == format.PositiveSign));
            if (!isValid)
            {
                // Marking the event handled drops the character, and base.OnKeyPress still runs so
                // KeyPress subscribers see the key.
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 指数表記でない場合に、桁数から最大文字数を設定します。
        /// </summary>
        private void UpdateMaxLength()
        {
            // One character for a sign plus the integer digits, plus the separator and decimals
            // when there are any: 3 digits and 2 decimals give 1 + 3 + 3 = 7, enough for -999.99.
            MaxLength = AllowExponent ? 32767 : 1 + _integerDigits + (DecimalPlace > 0 ? DecimalPlace + 1 : 0);
        }
    }
}
