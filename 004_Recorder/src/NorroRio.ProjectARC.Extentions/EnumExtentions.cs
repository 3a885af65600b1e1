/*
 * Enum helpers for reading a value's name and for listing every value of an enum type with a
 * display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorroRio.ProjectARC.Extentions
{
    /// <summary>
    /// 列挙型の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class EnumExtentions
    {
        /// <summary>
        /// 列挙値の名前を取得します。
        /// </summary>
        public static string GetName(this Enum value)
        {
            // Enum.GetName returns null for a value that has no named member.
            return Enum.GetName(value.GetType(), value);
        }

        /// <summary>
        /// 列挙型のすべての値と、値から作った表示文字列の組を取得します。
        /// </summary>
        public static IEnumerable<Tuple<T, string>> GetEnumMenber<T>(Func<T, string> converter)
        {
            // Enum.GetValues throws when T is not an enum type, and the converter runs only as the
            // result is enumerated.
            return Enum.GetValues(typeof(T)).Cast<T>().Select(item => Tuple.Create(item, converter(item)));
        }
    }
}
