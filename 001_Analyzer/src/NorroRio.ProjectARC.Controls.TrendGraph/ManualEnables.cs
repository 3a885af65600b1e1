using System;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// ユーザーの手動操作で許可する機能を表します。
    /// </summary>
    [Flags]
    public enum ManualEnables
    {
        /// <summary>
        /// 許可しない
        /// </summary>
        None = 0,

        /// <summary>
        /// スクロールバーによる時間軸のスクロール
        /// </summary>
        Scroll = 1,

        /// <summary>
        /// 時間軸のドラッグによる表示期間の変更
        /// </summary>
        DivideAxis = 2,
    }
}
