/*
 * Gives each print-span option a display label, and throws InvalidEnumArgumentException for any
 * value that is not defined.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// トレンド印刷の対象期間を表します。
    /// </summary>
    public enum PrintSpan
    {
        /// <summary>
        /// 全データ
        /// </summary>
        All,

        /// <summary>
        /// 表示中の期間
        /// </summary>
        Display,

        /// <summary>
        /// 開始日時と終了日時を指定
        /// </summary>
        Custom,
    }

    /// <summary>
    /// <see cref="PrintSpan"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class PrintSpanExtentions
    {
        /// <summary>
        /// 印刷期間の表示名を取得します。
        /// </summary>
        public static string GetDisplayName(this PrintSpan span)
        {
            // The labels are fixed literals, so a new member needs its own case here or it will
            // throw.
            switch (span)
            {
                case PrintSpan.All:
                    return "全データ";
                case PrintSpan.Display:
                    return "表示期間";
                case PrintSpan.Custom:
                    return "期間指定";
                default:
                    throw new InvalidEnumArgumentException("span", (int)span, typeof(PrintSpan));
            }
        }
    }
}
