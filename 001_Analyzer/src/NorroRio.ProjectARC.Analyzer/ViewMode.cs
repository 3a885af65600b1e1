namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// データ表示モード。
    /// </summary>
    public enum ViewMode : int
    {
        /// <summary>
        /// すべて。
        /// </summary>
        All = 0,
        /// <summary>
        /// 通常モード。
        /// </summary>
        Normal,
        /// <summary>
        /// AB間モード。
        /// </summary>
        CursorAB,
    }
}
