/*
 * Maps the thickness enum to a Japanese display name and to a pen width in pixels. Thin is 1, x1
 * is 2 and Thickness2 is 4. Both methods throw InvalidEnumArgumentException for a value outside
 * the enum.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// 線の太さを表します。
    /// </summary>
    public enum SeriesThickness
    {
        /// <summary>
        /// 細線（1ピクセル）
        /// </summary>
        Thin,

        /// <summary>
        /// 標準（2ピクセル）
        /// </summary>
        x1,

        /// <summary>
        /// 太線（標準の2倍、4ピクセル）
        /// </summary>
        Thickness2,
    }

    /// <summary>
    /// <see cref="SeriesThickness"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class SeriesThicknessExtentions
    {
        /// <summary>
        /// 線の太さの表示名を取得します。
        /// </summary>
        public static string GetDisplayName(this SeriesThickness thickness)
        {
            switch (thickness)
            {
                case SeriesThickness.Thin:
                    return "細線";
                case SeriesThickness.x1:
                    return "標準";
                case SeriesThickness.Thickness2:
                    return "太線";
                default:
                    throw new InvalidEnumArgumentException("thickness", (int)thickness, typeof(SeriesThickness));
            }
        }

        /// <summary>
        /// 線の太さをピクセル数で取得します。
        /// </summary>
        public static int GetValue(this SeriesThickness thickness)
        {
            switch (thickness)
            {
                // Each step doubles the previous width: 1, 2, 4.
                case SeriesThickness.Thin:
                    return 1;
                case SeriesThickness.x1:
                    return 2;
                case SeriesThickness.Thickness2:
                    return 4;
                default:
                    throw new InvalidEnumArgumentException("thickness", (int)thickness, typeof(SeriesThickness));
            }
        }
    }
}
