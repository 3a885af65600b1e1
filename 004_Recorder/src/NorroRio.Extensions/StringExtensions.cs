/*
 * Converts strings to typed values through TypeDescriptor converters, choosing between current and
 * invariant culture; ConvertToNullable also maps blank text to null.
 */
using System.ComponentModel;
using System.Globalization;

namespace NorroRio.Extensions
{
    /// <summary>
    /// <see cref="string"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// 文字列を現在のカルチャで指定した型の値に変換します。
        /// </summary>
        public static T ConvertTo<T>(this string text)
        {
            // Uses the current culture, so the same text can parse differently on machines with
            // other regional settings.
            return text.ConvertTo<T>(false);
        }

        /// <summary>
        /// 文字列を指定した型の値に変換します。<paramref name="invariantCulture"/> が true のときはインバリアントカルチャで変換します。
        /// </summary>
        public static T ConvertTo<T>(this string text, bool invariantCulture)
        {
            var culture = invariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, culture, text);
        }

        /// <summary>
        /// 文字列を指定した型の値に変換します。空の文字列は null になります。
        /// </summary>
        public static T? ConvertToNullable<T>(this string text) where T : struct
        {
            // Null, empty and whitespace-only text give null before any conversion is tried, and
            // other text uses the current culture.
            return string.IsNullOrWhiteSpace(text) ? (T?)null : text.ConvertTo<T>();
        }
    }
}
