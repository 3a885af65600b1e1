namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データメモリのファイル名に付け加える文字列の種別を表します。
    /// </summary>
    public enum SuffixType
    {
        /// <summary>
        /// 通し番号
        /// </summary>
        SequenceNumber,

        /// <summary>
        /// 日時(年月日時分秒)
        /// </summary>
        DateTimeFull,

        /// <summary>
        /// 日時(年月日時分)
        /// </summary>
        DateTimeMinute,

        /// <summary>
        /// 日時(年月日時)
        /// </summary>
        DateTimeHour,

        /// <summary>
        /// 日時(年月日)
        /// </summary>
        DateTimeDay,

        /// <summary>
        /// 日時(年月)
        /// </summary>
        DateTimeMonth,
    }
}
