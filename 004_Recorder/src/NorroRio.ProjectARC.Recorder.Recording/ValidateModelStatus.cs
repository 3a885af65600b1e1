namespace NorroRio.ProjectARC.Recorder.Recording
{
    /// <summary>
    /// 記録の前に行う機種確認の状態を表します。
    /// </summary>
    public enum ValidateModelStatus
    {
        /// <summary>未確認。</summary>
        Untested,

        /// <summary>確認済み。</summary>
        Completed,

        /// <summary>機種が異なる。</summary>
        Failed,
    }
}
