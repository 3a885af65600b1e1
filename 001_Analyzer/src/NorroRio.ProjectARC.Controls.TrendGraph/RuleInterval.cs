/*
 * Gives each grid-line interval option a display label, and throws InvalidEnumArgumentException
 * for any value that is not defined.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// グラフ領域に引くルール線（目盛り線）の間隔を表します。
    /// </summary>
    public enum RuleInterval
    {
        /// <summary>
        /// ルール線を引かない
        /// </summary>
        None,

        /// <summary>
        /// 大目盛りと小目盛りに実線を引く
        /// </summary>
        Minute,

        /// <summary>
        /// 大目盛りに点線を引く
        /// </summary>
        Dot,
    }

    /// <summary>
    /// <see cref="RuleInterval"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class RuleIntervalExtentions
    {
        /// <summary>
        /// ルール線の間隔の表示名を取得します。
        /// </summary>
        public static string GetDisplayName(this RuleInterval interval)
        {
            // Each defined member has a fixed literal label, and a new member needs its own case
            // here or it will throw.
            switch (interval)
            {
                case RuleInterval.None:
                    return "なし";
                case RuleInterval.Minute:
                    return "細かい目盛り";
                case RuleInterval.Dot:
                    return "点線";
                default:
                    throw new InvalidEnumArgumentException("interval", (int)interval, typeof(RuleInterval));
            }
        }
    }
}
