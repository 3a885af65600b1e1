/*
 * Maps the line-kind enum to a GDI+ DashStyle and to a Japanese display name. Fine maps to
 * DashStyle.Custom, which the drawing code treats as "draw no line", so markers alone remain. Line
 * and Solid draw the same solid pen. A value outside the enum throws InvalidEnumArgumentException
 * in both methods.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// データ系列の線の種類を表します。
    /// </summary>
    public enum SeriesStyle
    {
        /// <summary>
        /// 線を描画しない（マーカーのみ）
        /// </summary>
        Fine,

        /// <summary>
        /// 折れ線
        /// </summary>
        Line,

        /// <summary>
        /// 実線
        /// </summary>
        Solid,

        /// <summary>
        /// 破線
        /// </summary>
        Dash,

        /// <summary>
        /// 一点鎖線
        /// </summary>
        SingleDash,

        /// <summary>
        /// 二点鎖線
        /// </summary>
        MultipleDash,

        /// <summary>
        /// 点線
        /// </summary>
        RoundDot,
    }

    /// <summary>
    /// <see cref="SeriesStyle"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class SeriesStyleExtentions
    {
        /// <summary>
        /// 線の種類をペンの破線スタイルに変換します。線を描画しない種類は<see cref="DashStyle.Custom"/>になります。
        /// </summary>
        public static DashStyle ToDashStyle(this SeriesStyle style)
        {
            switch (style)
            {
                case SeriesStyle.Fine:
                    // Custom serves as a sentinel here: DrawSeries skips the line entirely when it
                    // sees this value.
                    return DashStyle.Custom;
                case SeriesStyle.Line:
                // Both kinds share the solid pen; they differ only in their display names.
                case SeriesStyle.Solid:
                    return DashStyle.Solid;
                case SeriesStyle.Dash:
                    return DashStyle.Dash;
                case SeriesStyle.SingleDash:
                    return DashStyle.DashDot;
                case SeriesStyle.MultipleDash:
                    return DashStyle.DashDotDot;
                case SeriesStyle.RoundDot:
                    return DashStyle.Dot;
                default:
                    // Any undefined numeric value, such as one obtained by casting, throws here.
                    throw new InvalidEnumArgumentException("style", (int)style, typeof(SeriesStyle));
            }
        }

        /// <summary>
        /// 線の種類の表示名を取得します。
        /// </summary>
        public static string GetDisplay(this SeriesStyle style)
        {
            switch (style)
            {
                // These names are the strings shown to users when choosing a line kind.
                case SeriesStyle.Fine:
                    return "なし";
                case SeriesStyle.Line:
                    return "折れ線";
                case SeriesStyle.Solid:
                    return "実線";
                case SeriesStyle.Dash:
                    return "破線";
                case SeriesStyle.SingleDash:
                    return "一点鎖線";
                case SeriesStyle.MultipleDash:
                    return "二点鎖線";
                case SeriesStyle.RoundDot:
                    return "点線";
                default:
                    throw new InvalidEnumArgumentException("style", (int)style, typeof(SeriesStyle));
            }
        }
    }
}
