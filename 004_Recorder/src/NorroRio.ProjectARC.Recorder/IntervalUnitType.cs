namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データメモリの記録間隔の単位を表します。
    /// </summary>
    public enum IntervalUnitType
    {
        /// <summary>
        /// 日
        /// </summary>
        Date,

        /// <summary>
        /// 時間
        /// </summary>
        Hour,

        /// <summary>
        /// 分
        /// </summary>
        Minute,

        /// <summary>
        /// 秒
        /// </summary>
        Second,

        /// <summary>
        /// 日（<see cref="Date"/>と同じ）
        /// </summary>
        Day = Date,
    }
}
