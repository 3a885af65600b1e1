using System;

namespace NorroRio.ProjectARC.Memory
{
    /// <summary>
    /// 記録データの警報発生状態を表します。
    /// </summary>
    [Flags]
    public enum MemoryDataAlarm
    {
        /// <summary>警報なし</summary>
        None = 0,

        /// <summary>警報1</summary>
        Alarm1 = 0x01,

        /// <summary>警報2</summary>
        Alarm2 = 0x02,

        /// <summary>警報3</summary>
        Alarm3 = 0x04,

        /// <summary>警報4</summary>
        Alarm4 = 0x08,

        /// <summary>警報1 (<see cref="Alarm1"/> の別名)</summary>
        One = Alarm1,

        /// <summary>警報2 (<see cref="Alarm2"/> の別名)</summary>
        Two = Alarm2,

        /// <summary>警報3 (<see cref="Alarm3"/> の別名)</summary>
        Three = Alarm3,

        /// <summary>警報4 (<see cref="Alarm4"/> の別名)</summary>
        Four = Alarm4,
    }
}
