namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// サフィックス種別。
    /// </summary>
    public enum SuffixType : int
    {
        /// <summary>
        /// サフィックスなし。
        /// </summary>
        None = 0,
        /// <summary>
        /// 連番。
        /// </summary>
        SequenceNumber,
        /// <summary>
        /// 日付。
        /// </summary>
        DateTimeDay        
    }
}
