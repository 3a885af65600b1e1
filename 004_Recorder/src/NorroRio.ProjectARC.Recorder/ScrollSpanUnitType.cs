namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// トレンドのスクロール期間の単位を表します。
    /// </summary>
    public enum ScrollSpanUnitType
    {
        /// <summary>
        /// 時間
        /// </summary>
        Hour,

        /// <summary>
        /// 分
        /// </summary>
        Minute,
    }
}
