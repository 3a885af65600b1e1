/*
 * Maps each scroll span unit to its localized display text from the resources. Anything outside
 * Hour and Minute, such as (ScrollSpanUnitType)5, throws InvalidEnumArgumentException with the
 * numeric value.
 */
using NorroRio.ProjectARC.Recorder.Properties;
using System.ComponentModel;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// スクロールスパン単位extentions
    /// </summary>
    public static class ScrollSpanUnitTypeExtentions
    {
        /// <summary>
        /// ユーザー表示用の名前を取得する
        /// </summary>
        /// <param name="scrollSpanUnitType"></param>
        /// <returns></returns>
        public static string GetDisplayName(this ScrollSpanUnitType scrollSpanUnitType)
        {
            switch (scrollSpanUnitType)
            {
                case ScrollSpanUnitType.Hour:
                    return Resources.ScrollSpanUnitType_Hour;
                case ScrollSpanUnitType.Minute:
                    return Resources.ScrollSpanUnitType_Minute;
                default:
                    // Reports the parameter name and raw number, for example 5, so a bad stored
                    // value is easy to spot.
                    throw new InvalidEnumArgumentException("scrollSpanUnitType", (int)scrollSpanUnitType, typeof(ScrollSpanUnitType));
            }
        }
    }
}
