/*
 * Carries the reason data memory recording stopped to handlers of the stop event. The reason is
 * set once, in the constructor.
 */
using System;
using NorroRio.ProjectARC;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データメモリで記録が停止したイベント引数
    /// </summary>
    public class DataMemoryStoppedEventArgs : EventArgs
    {
        /// <summary>
        /// 停止の理由
        /// </summary>
        public DataMemoryStoppedReason Reason { get; private set; }

        /// <summary>
        /// The reason cannot change after construction because its setter is private.
        /// </summary>
        public DataMemoryStoppedEventArgs(DataMemoryStoppedReason reason)
        {
            Reason = reason;
        }
    }
}
