/*
 * Holds one alarm row: the entry data index and name, the alarm number, the accrual date, the
 * level and group names, and the value already formatted as text. The constructor fixes every
 * field except the two flags, which stay settable so the same row can be updated in place.
 */
using System;

namespace NorroRio.ProjectARC.Recorder
{
    public class AlarmManageInfo
    {
        public int EntryDataIndex
        {
            get;
            private set;
        }

        public int AlarmNumber
        {
            get;
            private set;
        }

        public DateTime AccrualDate
        {
            get;
            private set;
        }

        public Boolean IsConfirmed
        {
            get;
            set;
        }

        public Boolean IsAccrual
        {
            get;
            set;
        }

        public String AlarmLevelName
        {
            get;
            private set;
        }

        public String GroupsName
        {
            get;
            private set;
        }

        public String EntryDataName
        {
            get;
            private set;
        }

        /// <summary>
        /// The value is kept as a string, so no numeric comparison or unit handling happens on this
        /// object.
        /// </summary>
        public String DataValue
        {
            get;
            private set;
        }

        /// <summary>
        /// Arguments are stored as given, with no null or range checks.
        /// </summary>
        public AlarmManageInfo(int entryDataIndex, int alarmNumber, DateTime accrualDate, bool isConfirmed,
            bool isAccrual, string alarmLevelName, string groupsName, string entryDataName, string dataValue)
        {
            this.EntryDataIndex   = entryDataIndex;
            this.AlarmNumber      = alarmNumber;
            this.AccrualDate      = accrualDate;
            this.IsConfirmed      = isConfirmed;
            this.IsAccrual        = isAccrual;
            this.AlarmLevelName   = alarmLevelName;
            this.GroupsName       = groupsName;
            this.EntryDataName    = entryDataName;
            this.DataValue        = dataValue;
        }
    }
}
