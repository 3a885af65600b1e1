/*
 * Defines the two sides a value scale can be drawn on, and gives each side a Japanese display
 * label.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// 目盛りを表示する側を表します。
    /// </summary>
    public enum AxisDirection
    {
        /// <summary>
        /// グラフ領域の左側（縦方向の表示では上側）
        /// </summary>
        Normal,

        /// <summary>
        /// グラフ領域の右側（縦方向の表示では下側）
        /// </summary>
        Right,
    }

    /// <summary>
    /// <see cref="AxisDirection"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class AxisDirectionExtentions
    {
        /// <summary>
        /// 目盛りを表示する側の表示名を取得します。
        /// </summary>
        public static string GetDisplayName(this AxisDirection direction)
        {
            switch (direction)
            {
                case AxisDirection.Normal:
                    return "左";
                case AxisDirection.Right:
                    return "右";
                default:
                    // Any value other than the two members, such as an integer cast to
                    // AxisDirection, gets no label and raises InvalidEnumArgumentException with
                    // the argument name and its numeric value.
                    throw new InvalidEnumArgumentException("direction", (int)direction, typeof(AxisDirection));
            }
        }
    }
}
