
namespace NorroRio.ProjectARC.Analyzer.Controls
{
    /// <summary>
    /// In BarGraph, UserFinished still refreshes on cursor move, show and hide.
    /// </summary>
    public enum UpdateMode
    {
        /// <summary>
        /// 機能しません。
        /// </summary>
        None,
        /// <summary>
        /// Updated イベントを常に発生させます。
        /// </summary>
        Always,
        /// <summary>
        /// イベント駆動ではないため、ユーザーが明示的に Finished() を呼び出し、この処理を終了する必要があります
        /// </summary>
        UserFinished
    }
}
