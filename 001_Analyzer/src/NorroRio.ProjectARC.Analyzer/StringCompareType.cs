namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 文字列比較方式。
    /// </summary>
    public enum StringCompareType : int
    {
        /// <summary>
        /// すべて。
        /// </summary>
        All = 0,
        /// <summary>
        /// 完全一致。
        /// </summary>
        Match,
        /// <summary>
        /// 含む。
        /// </summary>
        Contain,
        /// <summary>
        /// 含まない。
        /// </summary>
        NotContain
    }
}
