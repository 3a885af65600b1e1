namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// アラーム条件。
    /// </summary>
    public enum AlarmCondition : int
    {
        /// <summary>
        /// アラーム。
        /// </summary>
        Alarm = 0,
        /// <summary>
        /// Alarm 1。
        /// </summary>
        Alarm1,
        /// <summary>
        /// Alarm 2。
        /// </summary>
        Alarm2,
        /// <summary>
        /// Alarm 3。
        /// </summary>
        Alarm3,
        /// <summary>
        /// Alarm 4。
        /// </summary>
        Alarm4
    }
}
