/*
 * Carries a data memory status before and after a change, both set once in the constructor, so a
 * handler can compare the two values.
 */
using System;

namespace NorroRio.ProjectARC.Recorder
{
    public class DataMemoryStatusChangedEventArgs : EventArgs
    {
        public DataMemoryStatus OldStatus { get; private set; }

        public DataMemoryStatus NewStatus { get; private set; }

        public DataMemoryStatusChangedEventArgs(DataMemoryStatus oldStatus, DataMemoryStatus newStatus)
        {
            OldStatus = oldStatus;
            NewStatus = newStatus;
        }
    }
}
