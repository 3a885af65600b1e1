/*
 * Suffix choices: a sequence number, or a date-time cut to the minute, hour, day or month.
 */
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    public enum CollectionSuffixType
    {
        SequenceNumber,

        DateTimeMinute,

        DateTimeHour,

        DateTimeDay,

        DateTimeMonth
    }
}
