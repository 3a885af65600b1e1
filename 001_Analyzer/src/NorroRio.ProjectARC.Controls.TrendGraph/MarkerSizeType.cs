/*
 * Gives each of the three marker sizes a display label and an edge length in pixels, using two
 * switch statements that must list the same members. Both methods throw
 * InvalidEnumArgumentException for any value outside the defined members, such as an integer cast
 * to the enum. A new member therefore has to be added to both switches, or one of the methods will
 * throw for it.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// マーカーの大きさを表します。
    /// </summary>
    public enum MarkerSizeType
    {
        /// <summary>
        /// 極小（3ピクセル）
        /// </summary>
        Narrow1,

        /// <summary>
        /// 小（5ピクセル）
        /// </summary>
        Small,

        /// <summary>
        /// 中（7ピクセル）
        /// </summary>
        Middle,
    }

    /// <summary>
    /// <see cref="MarkerSizeType"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class MarkerSizeTypeExtentions
    {
        /// <summary>
        /// マーカーの大きさの表示名を取得します。
        /// </summary>
        public static string GetDisplayName(this MarkerSizeType size)
        {
            // The labels are fixed literals and are not localized, so the enum member alone
            // decides the text.
            switch (size)
            {
                case MarkerSizeType.Narrow1:
                    return "極小";
                case MarkerSizeType.Small:
                    return "小";
                case MarkerSizeType.Middle:
                    return "中";
                default:
                    throw new InvalidEnumArgumentException("size", (int)size, typeof(MarkerSizeType));
            }
        }

        /// <summary>
        /// マーカーの大きさをピクセル数で取得します。
        /// </summary>
        public static int GetValue(this MarkerSizeType size)
        {
            // These pixel values should match the sizes written in the enum's summaries, so change
            // both together. For example, Small gives 5, which callers can use as the width and
            // height of each marker rectangle.
            switch (size)
            {
                case MarkerSizeType.Narrow1:
                    return 3;
                case MarkerSizeType.Small:
                    return 5;
                case MarkerSizeType.Middle:
                    return 7;
                default:
                    throw new InvalidEnumArgumentException("size", (int)size, typeof(MarkerSizeType));
            }
        }
    }
}
