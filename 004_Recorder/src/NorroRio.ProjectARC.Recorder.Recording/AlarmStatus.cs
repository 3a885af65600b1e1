/*
 * Immutable pair of an alarm flag and its AlarmInfo; both constructors are private, so instances
 * come only from Create or Empty.
 */
namespace NorroRio.ProjectARC.Recorder.Recording
{
    public class AlarmStatus
    {
        /// <summary>
        /// Shared default with Status false and Info set to AlarmInfo.Unknown.
        /// </summary>
        public static readonly AlarmStatus Empty = new AlarmStatus();

        public bool Status { get; private set; }
        public AlarmInfo Info { get; private set; }

        private AlarmStatus() :
            this(false, AlarmInfo.Unknown)
        {
        }
        private AlarmStatus(bool status, AlarmInfo alarmInfo)
        {
            Status = status;
            Info = alarmInfo;
        }

        public static AlarmStatus Create(bool status, AlarmInfo alarmInfo)
        {
            return new AlarmStatus(status, alarmInfo);
        }
    }
}
