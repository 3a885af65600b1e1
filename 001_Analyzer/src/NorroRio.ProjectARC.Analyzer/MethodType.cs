namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 圧縮方式。
    /// </summary>
    public enum MethodType : int
    {
        /// <summary>
        /// 変化点なし。
        /// </summary>
        Match = 0,
        /// <summary>
        /// 最大値サンプリング方式。
        /// </summary>
        Large,
        /// <summary>
        /// 最小値サンプリング方式。
        /// </summary>
        Small
    }
}
