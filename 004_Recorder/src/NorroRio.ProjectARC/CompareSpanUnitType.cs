using System.ComponentModel;
using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// 比較データの期間の単位を表します。
    /// </summary>
    public enum CompareSpanUnitType
    {
        /// <summary>
        /// 月（最大12）
        /// </summary>
        MonthLastDay,

        /// <summary>
        /// 日（最大31）
        /// </summary>
        WeekLastDay,

        /// <summary>
        /// 時間（最大23）
        /// </summary>
        OneDay,

        /// <summary>
        /// 月（<see cref="MonthLastDay"/>と同じ）
        /// </summary>
        Month = MonthLastDay,

        /// <summary>
        /// 日（<see cref="WeekLastDay"/>と同じ）
        /// </summary>
        Date = WeekLastDay,

        /// <summary>
        /// 日（<see cref="WeekLastDay"/>と同じ）
        /// </summary>
        Week = WeekLastDay,

        /// <summary>
        /// 時間（<see cref="OneDay"/>と同じ）
        /// </summary>
        Hour = OneDay,
    }

    /// <summary>
    /// <see cref="CompareSpanUnitType"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class CompareSpanUnitTypeExtentions
    {
        /// <summary>
        /// 指定した<see cref="CompareSpanUnitType"/>を人間に分かりやすい名称として取得します。
        /// </summary>
        public static string GetDisplayName(this CompareSpanUnitType unitType)
        {
            switch (unitType)
            {
                case CompareSpanUnitType.Month:
                    return Resources.CompareSpanUnitType_Month;
                case CompareSpanUnitType.Date:
                    return Resources.CompareSpanUnitType_Day;
                case CompareSpanUnitType.Hour:
                    return Resources.CompareSpanUnitType_Hour;
                default:
                    throw new InvalidEnumArgumentException("unitType", (int)unitType, unitType.GetType());
            }
        }
    }
}
