/*
 * Gives each interval unit its localized display name, whether it is enabled for a license type,
 * and the interval values offered for it. Date, hour and minute are enabled only for the Trial
 * license, while seconds are enabled for every license. Seconds also gain a 30 option only under
 * Trial. A value outside the four units throws InvalidEnumArgumentException, which reports the
 * parameter name and the raw integer value.
 */
using System.Collections.Generic;
using System.ComponentModel;

using NorroRio.ProjectARC.License;
using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    ///  拡張メソッド
    /// </summary>
    public static class IntervalUnitTypeExtentions
    {
        /// <summary>
        /// 表示名の取得
        /// </summary>
        /// <returns></returns>
        public static string GetDisplayName(this IntervalUnitType intervalUnitType)
        {
            switch (intervalUnitType)
            {
                case IntervalUnitType.Date:
                    // The Date unit is shown using the day resource string.
                    return Resources.IntervalUnitType_Day;

                case IntervalUnitType.Hour:
                    return Resources.IntervalUnitType_Hour;

                case IntervalUnitType.Minute:
                    return Resources.IntervalUnitType_Minute;

                case IntervalUnitType.Second:
                    return Resources.IntervalUnitType_Second;

                default:
                    throw new InvalidEnumArgumentException("intervalUnitType", (int)intervalUnitType, intervalUnitType.GetType());
            }
        }
        /// <summary>
        /// ライセンス有効か確認
        /// </summary>
        /// <param name="type"></param>
        /// <param name="license"></param>
        /// <returns></returns>
        public static bool GetLicenseEnabled(this IntervalUnitType type, LicenseType license)
        {
            switch (type)
            {
                case IntervalUnitType.Date:
                case IntervalUnitType.Hour:
                case IntervalUnitType.Minute:
                    // For these three units, any license other than Trial gets false.
                    return license == LicenseType.Trial;

                case IntervalUnitType.Second:
                    // Seconds are always available, so every license has at least one usable unit.
                    return true;
                default:
                    throw new InvalidEnumArgumentException("type", (int)type, type.GetType());
            }
        }
        /// <summary>
        /// サポートしている間隔の取得
        /// </summary>
        /// <param name="type"></param>
        /// <param name="license"></param>
        /// <returns></returns>
        public static IEnumerable<int> GetSupportInterval(this IntervalUnitType type, LicenseType license)
        {
            // This is an iterator, so its body runs only when the sequence is enumerated. An
            // unknown type throws at enumeration, not at the call.
            switch (type)
            {
                case IntervalUnitType.Date:
                    yield return 1;
                    break;

                case IntervalUnitType.Hour:
                    // The hour choices are 1, 4, 6, 8 and 12.
                    yield return 1;
                    yield return 4;
                    yield return 6;
                    yield return 8;
                    yield return 12;
                    break;

                case IntervalUnitType.Minute:
                    yield return 1;
                    yield return 5;
                    yield return 10;
                    yield return 30;
                    break;

                case IntervalUnitType.Second:
                    yield return 1;
                    yield return 5;
                    yield return 10;

                    // For example, Second with Trial yields 1, 5, 10 and 30, while any other
                    // license yields only 1, 5 and 10.
                    if (license == LicenseType.Trial)
                    {
                        yield return 30;
                    }
                    break;
                default:
                    throw new InvalidEnumArgumentException("type", (int)type, type.GetType());
            }
        }
    }
}
