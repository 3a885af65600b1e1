namespace NorroRio.ProjectARC
{
    /// <summary>
    /// 凡例などの表示位置を表します。
    /// </summary>
    public enum ViewPositionType
    {
        /// <summary>
        /// 表示しない
        /// </summary>
        None,

        /// <summary>
        /// 上
        /// </summary>
        Top,

        /// <summary>
        /// 下
        /// </summary>
        Bottom,

        /// <summary>
        /// 左
        /// </summary>
        Left,

        /// <summary>
        /// 右
        /// </summary>
        Right,

        /// <summary>
        /// 表示しない（<see cref="None"/>と同じ）
        /// </summary>
        Delete = None,
    }
}
