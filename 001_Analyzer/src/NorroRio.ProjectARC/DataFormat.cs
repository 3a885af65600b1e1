/*
 * Maps the two display formats for measured values to numeric format strings and to Japanese
 * display names. Both methods switch on the value and throw InvalidEnumArgumentException for any
 * other number.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// 計測データの表示形式を表します。
    /// </summary>
    public enum DataFormat
    {
        /// <summary>
        /// 小数点なし
        /// </summary>
        NonDecimal,

        /// <summary>
        /// 浮動小数点
        /// </summary>
        Float,
    }

    /// <summary>
    /// <see cref="DataFormat"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class DataFormatExtentions
    {
        /// <summary>
        /// 表示形式に対応する数値の書式文字列を取得します。
        /// </summary>
        public static string GetFormat(this DataFormat format)
        {
            switch (format)
            {
                case DataFormat.NonDecimal:
                    // The custom format "0" shows no decimals, e.g. 12.3 becomes "12".
                    return "0";
                case DataFormat.Float:
                    // One decimal is always shown, plus up to five more when they are non-zero: 5
                    // gives "5.0" and 1.23456789 gives "1.234568".
                    return "0.0#####";
                default:
                    // An undefined value, such as an unchecked integer cast by
                    // MemoryFile.DeserializeHeader, lands here.
                    throw new InvalidEnumArgumentException("format", (int)format, format.GetType());
            }
        }

        /// <summary>
        /// 表示形式を人間に分かりやすい名称として取得します。
        /// </summary>
        public static string GetDisplayName(this DataFormat format)
        {
            switch (format)
            {
                case DataFormat.NonDecimal:
                    return "小数点なし";
                case DataFormat.Float:
                    return "小数点あり";
                default:
                    throw new InvalidEnumArgumentException("format", (int)format, format.GetType());
            }
        }
    }
}
