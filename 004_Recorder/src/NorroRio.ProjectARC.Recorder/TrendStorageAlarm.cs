using System;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// トレンド記録での警報発生状態を表します。
    /// </summary>
    [Flags]
    public enum TrendStorageAlarm : byte
    {
        /// <summary>
        /// 警報なし
        /// </summary>
        None = 0x00,

        /// <summary>
        /// 警報１
        /// </summary>
        Alarm1 = 0x01,

        /// <summary>
        /// 警報２
        /// </summary>
        Alarm2 = 0x02,

        /// <summary>
        /// 警報３
        /// </summary>
        Alarm3 = 0x04,

        /// <summary>
        /// 警報４
        /// </summary>
        Alarm4 = 0x08,
    }
}
