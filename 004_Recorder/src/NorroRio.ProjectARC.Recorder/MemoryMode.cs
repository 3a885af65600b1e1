namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データメモリの記録動作モードを表します。
    /// </summary>
    public enum MemoryMode
    {
        /// <summary>
        /// 手動
        /// </summary>
        Manual = 0,

        /// <summary>
        /// 時刻指定
        /// </summary>
        SetTime = 1,
    }
}
