namespace NorroRio.ProjectARC
{
    /// <summary>
    /// トレンドのスクロール方法を表します。
    /// </summary>
    public enum ScrollMode
    {
        /// <summary>
        /// 最新のデータを追って自動でスクロールする
        /// </summary>
        Auto,

        /// <summary>
        /// 指定した期間ごとにスクロールする
        /// </summary>
        TimeSpan,

        /// <summary>
        /// 最新のデータを追って自動でスクロールする（<see cref="Auto"/>と同じ）
        /// </summary>
        Observe = Auto,
    }
}
