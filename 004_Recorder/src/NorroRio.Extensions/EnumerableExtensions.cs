/*
 * LINQ-style helpers that mostly run lazily through iterators, except that Differences buffers the
 * whole source first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorroRio.Extensions
{
    /// <summary>
    /// <see cref="IEnumerable{T}"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// キーが重複する要素を除き、キーごとに最初の要素を返します。
        /// </summary>
        public static IEnumerable<T> Distinct<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            // The first item whose key the set has not seen is yielded and later items with the
            // same key are skipped: keys 1, 2, 1 yield the first two items.
            var keys = new HashSet<TKey>();
            foreach (var item in source)
            {
                if (keys.Add(keySelector(item)))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// 条件を満たす要素の後ろで区切り、連続する要素のまとまりに分割します。
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            // Adapts the element-only predicate to the indexed overload, which does the splitting.
            return source.Split((item, index) => predicate(item));
        }

        /// <summary>
        /// 条件（要素とそのインデックス）を満たす要素の後ろで区切り、連続する要素のまとまりに分割します。
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> source, Func<T, int, bool> predicate)
        {
            var part = new List<T>();
            int index = 0;
            foreach (var item in source)
            {
                part.Add(item);
                // The matching item closes its part, so [1, 2, 3, 4] split where the item is 2
                // gives [1, 2] and [3, 4].
                if (predicate(item, index++))
                {
                    yield return part;
                    // A new list is started rather than clearing the old one, so parts already
                    // handed out keep their items.
                    part = new List<T>();
                }
            }

            // Returns leftover items after the last match, and no empty trailing part is produced
            // when the last item matches or the source is empty.
            if (part.Count > 0)
            {
                yield return part;
            }
        }

        /// <summary>
        /// 各要素と、その要素から次の要素までの値の増減を返します。最後の要素の増減は 0 です。
        /// </summary>
        public static IEnumerable<Tuple<T, int>> Differences<T>(this IEnumerable<T> source, Func<T, int> selector)
        {
            // The source is listed first so each element can look at the next; values 3, 5, 4
            // yield (3, 2), (5, -1), (4, 0).
            var items = source.ToList();
            for (int i = 0; i < items.Count; i++)
            {
                int difference = i + 1 < items.Count ? selector(items[i + 1]) - selector(items[i]) : 0;
                yield return Tuple.Create(items[i], difference);
            }
        }

        /// <summary>
        /// シーケンスの末尾に要素を 1 つ連結します。
        /// </summary>
        public static IEnumerable<T> Concat<T>(this IEnumerable<T> source, T item)
        {
            return source.Concat(Enumerable.Repeat(item, 1));
        }

        /// <summary>
        /// 開始インデックスから終了インデックスまで（終了を含む）の要素を返します。
        /// </summary>
        public static IEnumerable<T> Range<T>(this IEnumerable<T> source, int start, int end)
        {
            // The end index is inclusive: start 2 and end 4 take three items, and end below start
            // takes none.
            return source.Skip(start).Take(end - start + 1);
        }

        /// <summary>
        /// 指定した要素の最初のインデックスを返します。見つからないときは -1 を返します。
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> source, T item)
        {
            // Compares with the default equality comparer for T by passing a lambda to the
            // predicate overload.
            return source.IndexOf(r => EqualityComparer<T>.Default.Equals(r, item));
        }

        /// <summary>
        /// 条件を満たす最初の要素のインデックスを返します。見つからないときは -1 を返します。
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            // The index counts only the items enumerated so far, and -1 comes back for an empty
            // source or no match.
            int index = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }
    }
}
