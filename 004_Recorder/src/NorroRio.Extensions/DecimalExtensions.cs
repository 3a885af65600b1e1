/*
 * Adds an inclusive range check for decimals, so a value equal to minimum or maximum counts as
 * inside.
 */
namespace NorroRio.Extensions
{
    /// <summary>
    /// <see cref="decimal"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class DecimalExtensions
    {
        /// <summary>
        /// 値が最小値以上、最大値以下の範囲にあるかを判定します。
        /// </summary>
        public static bool IsRanged(this decimal value, decimal minimum, decimal maximum)
        {
            return minimum <= value && value <= maximum;
        }
    }
}
