/*
 * Maps each StringCompareType member handled here to its localized display text in Resources. Any
 * other value, such as an undefined integer cast to the enum, raises InvalidEnumArgumentException.
 */
using System.ComponentModel;
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 文字列比較タイプの拡張メソッドを提供します。
    /// </summary>
    public static class StringCompareTypeExtentions
    {
        /// <summary>
        /// 指定された文字列比較種類コードの表示名を取得します。
        /// </summary>
        /// <param name="stringCompareType">文字列比較種類コード</param>
        /// <returns>指定された文字列比較種類コードの表示名</returns>
        public static string GetDisplayName(this StringCompareType stringCompareType)
        {
            switch (stringCompareType)
            {
                case StringCompareType.All:
                    return Resources.StringCompareType_All;
                case StringCompareType.Contain:
                    return Resources.StringCompareType_Contain;
                case StringCompareType.Match:
                    return Resources.StringCompareType_Match;
                case StringCompareType.NotContain:
                    return Resources.StringCompareType_NotContain;
                default:
                    // The exception carries the parameter name, the numeric value and the enum
                    // type, so the unexpected value can be identified.
                    throw new InvalidEnumArgumentException(
                        "stringCompareType",
                        (int)stringCompareType,
                        stringCompareType.GetType());
            }
        }
    }
}
