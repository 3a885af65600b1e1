/*
 * Defines the alarm states and maps each one to localized display text from the project resources.
 * GetDisplayName returns the matching resource string and throws InvalidEnumArgumentException for
 * any value outside the five members, such as an integer cast to the enum.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>警報状態</summary>
    public enum AlarmCondition
    {
        /// <summary>警報</summary>
        Alarm,

        Alarm1,

        Alarm2,

        Alarm3,

        Alarm4,
    }

    /// <summary>警報状態に関する拡張機能メソッドが定義されています</summary>
    public static class AlarmConditionExtentions
    {
        /// <summary>表示名を取得します</summary>
        public static string GetDisplayName(this AlarmCondition alarmCondition)
        {
            // Each case returns directly, so only unmatched values reach the throw below; a member
            // added to the enum without a case here will throw.
            switch (alarmCondition)
            {
                case AlarmCondition.Alarm: return Properties.Resources.AlarmCondition_AlarmOccurring;
                case AlarmCondition.Alarm1: return Properties.Resources.AlarmCondition_Alarm1Occurring;
                case AlarmCondition.Alarm2: return Properties.Resources.AlarmCondition_Alarm2Occurring;
                case AlarmCondition.Alarm3: return Properties.Resources.AlarmCondition_Alarm3Occurring;
                case AlarmCondition.Alarm4: return Properties.Resources.AlarmCondition_Alarm4Occurring;
            }

            throw new InvalidEnumArgumentException("alarmCondition", (int)alarmCondition, alarmCondition.GetType());
        }
    }
}
