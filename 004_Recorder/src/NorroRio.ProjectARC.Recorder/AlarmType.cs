namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// 警報の判定方法を表します。
    /// </summary>
    public enum AlarmType
    {
        /// <summary>
        /// なし
        /// </summary>
        Non,

        /// <summary>
        /// 上限警報(PC判定)
        /// </summary>
        UpperLimitAlarm,

        /// <summary>
        /// 下限警報(PC判定)
        /// </summary>
        LowerLimitAlarm,

        /// <summary>
        /// 機器警報
        /// </summary>
        DeviceAlarm,
    }
}
