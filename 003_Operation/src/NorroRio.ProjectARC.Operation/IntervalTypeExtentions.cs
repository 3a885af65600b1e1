/*
 * Turns each of the seven IntervalType values into its localized display text and its length in
 * milliseconds. Both methods switch over the same seven members, and any other value, such as a
 * member added to the enum without a case here or an out-of-range integer cast to the enum, throws
 * InvalidEnumArgumentException naming the parameter, its number and the enum type.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// <see cref="IntervalType"/>列挙型に対する拡張メソッドを定義します。
    /// </summary>
    public static class IntervalTypeExtentions
    {
        /// <summary>
        /// 列挙項目の表示名である日本語を検索します。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetDisplayName(this IntervalType type)
        {
            // Text is read from Properties.Resources rather than stored here, so changing the
            // wording means editing the resource entries.
            switch (type)
            {
                case IntervalType.Interval_10Minute:
                    return Properties.Resources.IntervalType_10Minute;
                case IntervalType.Interval_30Minute:
                    return Properties.Resources.IntervalType_30Minute;
                case IntervalType.Interval_1Hour:
                    return Properties.Resources.IntervalType_1Hour;
                case IntervalType.Interval_4Hour:
                    return Properties.Resources.IntervalType_4Hour;
                case IntervalType.Interval_8Hour:
                    return Properties.Resources.IntervalType_8Hour;
                case IntervalType.Interval_12Hour:
                    return Properties.Resources.IntervalType_12Hour;
                case IntervalType.Interval_1Day:
                    return Properties.Resources.IntervalType_1Day;

                default:
                    // Passing the raw integer and the enum type puts the rejected value into the
                    // exception message.
                    throw new InvalidEnumArgumentException("type", (int)type, type.GetType());
            }
        }

        /// <summary>
        /// 列挙項目に相当するミリ秒数を返します。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int GetMilisecond(this IntervalType type)
        {
            // The largest result, one day at 86,400,000, is far below int.MaxValue
            // (2,147,483,647), so int holds every case; any longer interval added here must stay
            // under about 24.8 days.
            switch (type)
            {
                case IntervalType.Interval_10Minute:
                    return 600000; // 10 Min(1000ミリ秒 * 60 * 10) = 600,000
                case IntervalType.Interval_30Minute:
                    return 1800000; // 30 Min(1000ミリ秒 * 60 * 30) = 1,800,000
                case IntervalType.Interval_1Hour:
                    return 3600000; // 1 H(1000ミリ秒 * 60 * 60) = 3,600,000
                case IntervalType.Interval_4Hour:
                    return 14400000; // 4 H(1000ミリ秒 * 60 * 60 * 4) = 14,400,000
                case IntervalType.Interval_8Hour:
                    return 28800000; // 8 H(1000ミリ秒 * 60 * 60 * 8) = 28,800,000
                case IntervalType.Interval_12Hour:
                    return 43200000; // 12 H(1000ミリ秒 * 60 * 60 * 12) = 43,200,000
                case IntervalType.Interval_1Day:
                    return 86400000; // 1 D(1000ミリ秒 * 60 * 60 * 24) = 86,400,000
                default:
                    throw new InvalidEnumArgumentException("type", (int)type, type.GetType());
            }
        }
    }
}
