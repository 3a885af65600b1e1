namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データメモリが停止した理由を表します。
    /// </summary>
    public enum DataMemoryStoppedReason
    {
        /// <summary>
        /// 操作による停止
        /// </summary>
        Manual,

        /// <summary>
        /// ライセンスで許可された記録数に達したことによる停止
        /// </summary>
        License,
    }
}
