namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// デバイスステータスを表す列挙型です。
    /// </summary>
    public enum DeviceStatus
    {
        /// <summary>
        /// 読み込み中
        /// </summary>
        Waiting,

        /// <summary>
        /// 成功
        /// </summary>
        Success,

        /// <summary>
        /// 失敗
        /// </summary>
        Failure,

        /// <summary>
        /// 成功（<see cref="Success"/>と同じ）
        /// </summary>
        Successful = Success
    }
}
