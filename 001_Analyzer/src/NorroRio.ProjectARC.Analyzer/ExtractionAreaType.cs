namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 抽出対象範囲。
    /// </summary>
    public enum ExtractionAreaType : int
    {
        /// <summary>
        /// 全レコード。
        /// </summary>
        All = 0,
        /// <summary>
        /// AB間カーソルの範囲。
        /// </summary>
        ABCursor,
        /// <summary>
        /// グラフ表示範囲。
        /// </summary>
        CurrentView,
        /// <summary>
        /// 指定範囲。
        /// </summary>
        Designate
    }
}
