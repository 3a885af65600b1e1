namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 優先レベル。
    /// </summary>
    public enum PriorityLevel : int
    {
        /// <summary>
        /// 優先レベル1。
        /// </summary>
        PriorityLevel1 = 0,
        /// <summary>
        /// 優先レベル2。
        /// </summary>
        PriorityLevel2,
        /// <summary>
        /// 優先レベル3。
        /// </summary>
        PriorityLevel3,
        /// <summary>
        /// 優先レベル4。
        /// </summary>
        PriorityLevel4
    }
}
