/*
 * Maps each AlarmType value to its localized label from the generated resource class. Only the
 * four named members have labels; any other value, such as an integer cast to AlarmType, throws
 * InvalidEnumArgumentException carrying the parameter name, the raw number and the enum type.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Recorder
{
    public static class AlarmTypeExtentions
    {
        /// <summary>
        /// アラーム種別に対する表記名を返します。
        /// </summary>
        /// <param name="alarmType"> アラーム種別 </param>
        public static string GetDisplayName( this AlarmType alarmType )
        {
            switch( alarmType )
            {
                // The member Non is shown with the AlarmType_None resource text.
                case AlarmType.Non:
                    return Properties.Resources.AlarmType_None;

                case AlarmType.UpperLimitAlarm:
                    return Properties.Resources.AlarmType_ComputerAlarmUpper;

                case AlarmType.LowerLimitAlarm:
                    return Properties.Resources.AlarmType_ComputerAlarmLower;

                case AlarmType.DeviceAlarm:
                    return Properties.Resources.AlarmType_DeviceAlarm;

                default:
                    throw new InvalidEnumArgumentException( "alarmType", (int)alarmType, alarmType.GetType() );
            }
        }
    }
}
