/*
 * List and single-item helpers that yield their results lazily.
 */
using System.Collections.Generic;
using System.Linq;

namespace NorroRio.ProjectARC.Extentions
{
    /// <summary>
    /// コレクションの機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class CollectionExtentions
    {
        /// <summary>
        /// リストを先頭から指定した要素数ずつのリストに分割します。最後のリストは要素数が少ないことがあります。
        /// </summary>
        public static IEnumerable<List<T>> Divide<T>(this List<T> list, int size)
        {
            // Five items with size 2 give [0, 1], [2, 3] and [4], each chunk a new list, and an
            // empty list gives no chunks.
            for (int index = 0; index < list.Count; index += size)
            {
                yield return list.Skip(index).Take(size).ToList();
            }
        }

        /// <summary>
        /// 要素を 1 つだけ含むシーケンスを返します。
        /// </summary>
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            // Lazily wraps one item, including null, as a one-element sequence.
            yield return item;
        }
    }
}
