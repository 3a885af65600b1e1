namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データメモリのファイル分割方法を表します。
    /// </summary>
    public enum FileSplitType
    {
        /// <summary>
        /// 分割なし
        /// </summary>
        None,

        /// <summary>
        /// 記録開始ごと
        /// </summary>
        Start,

        /// <summary>
        /// 毎月
        /// </summary>
        OnceMonth,

        /// <summary>
        /// 毎日
        /// </summary>
        EveryDay,

        /// <summary>
        /// データ数
        /// </summary>
        DataCount,
    }
}
