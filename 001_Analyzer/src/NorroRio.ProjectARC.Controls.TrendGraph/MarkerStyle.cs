/*
 * Draws one marker shape centred in each rectangle of an array using GDI+ calls. One 1-pixel pen
 * and one solid brush are created per call and reused for every rectangle. Outline styles use the
 * pen and solid styles use the brush. Diamonds and triangles go through a private helper that
 * either fills or outlines the polygon. The alias members Nothing and Circle have the same values
 * as None and CircleBlank, so they are drawn the same way and reach the same switch cases.
 */
using System.ComponentModel;
using System.Drawing;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// プロット点に描画するマーカーの形状を表します。
    /// </summary>
    public enum MarkerStyle
    {
        /// <summary>
        /// 描画しない
        /// </summary>
        None,

        /// <summary>
        /// 点
        /// </summary>
        Dot,

        /// <summary>
        /// 丸（白抜き）
        /// </summary>
        CircleBlank,

        /// <summary>
        /// 丸（塗りつぶし）
        /// </summary>
        CircleSolid,

        /// <summary>
        /// 四角（白抜き）
        /// </summary>
        SquareBlank,

        /// <summary>
        /// 四角（塗りつぶし）
        /// </summary>
        SquareSolid,

        /// <summary>
        /// ひし形（白抜き）
        /// </summary>
        RhoBlank,

        /// <summary>
        /// ひし形（塗りつぶし）
        /// </summary>
        RhoSolid,

        /// <summary>
        /// 三角（白抜き）
        /// </summary>
        TriangleBlank,

        /// <summary>
        /// 三角（塗りつぶし）
        /// </summary>
        TriangleSolid,

        /// <summary>
        /// 星
        /// </summary>
        Star,

        /// <summary>
        /// 十字
        /// </summary>
        CrossLine,

        /// <summary>
        /// ×印
        /// </summary>
        XLine,

        /// <summary>
        /// 描画しない（<see cref="None"/>と同じ）
        /// </summary>
        Nothing = None,

        /// <summary>
        /// 丸（<see cref="CircleBlank"/>と同じ）
        /// </summary>
        Circle = CircleBlank,
    }

    /// <summary>
    /// <see cref="MarkerStyle"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class MarkerStyleExtentions
    {
        /// <summary>
        /// 指定した各領域にマーカーを描画します。
        /// </summary>
        /// <param name="style">マーカーの形状</param>
        /// <param name="graphics">描画先</param>
        /// <param name="color">マーカーの色</param>
        /// <param name="rectangles">マーカーを描画する領域</param>
        public static void Draw(this MarkerStyle style, Graphics graphics, Color color, RectangleF[] rectangles)
        {
            // None returns before the pen and brush are allocated and before the array is read, so
            // nothing is drawn.
            if (style == MarkerStyle.None)
            {
                return;
            }

            // The using blocks dispose the pen and brush when the loop ends, including when the
            // default case throws partway through the array.
            using (Pen pen = new Pen(color, 1.0f))
            using (SolidBrush brush = new SolidBrush(color))
            {
                foreach (RectangleF r in rectangles)
                {
                    // The centre is computed once per rectangle and is shared by the Dot, diamond,
                    // triangle, star and cross cases.
                    float cx = r.Left + r.Width / 2.0f;
                    float cy = r.Top + r.Height / 2.0f;
                    switch (style)
                    {
                        case MarkerStyle.Dot:
                            {
                                // The dot diameter is half the shorter side, with a floor of 2
                                // pixels. For example, a 7x7 rectangle gives 3.5, and a 3x3
                                // rectangle gives 1.5, which is raised to 2. The dot is then
                                // centred on the rectangle's centre.
                                float d = System.Math.Max(2.0f, System.Math.Min(r.Width, r.Height) / 2.0f);
                                graphics.FillEllipse(brush, cx - d / 2.0f, cy - d / 2.0f, d, d);
                                break;
                            }
                        case MarkerStyle.CircleBlank:
                            // The ellipse is drawn to fit the rectangle, so a square rectangle
                            // gives a circle and a non-square one gives an oval.
                            graphics.DrawEllipse(pen, r);
                            break;
                        case MarkerStyle.CircleSolid:
                            graphics.FillEllipse(brush, r);
                            break;
                        case MarkerStyle.SquareBlank:
                            // This uses the float overload with separate components because the
                            // rectangle is a RectangleF.
                            graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                            break;
                        case MarkerStyle.SquareSolid:
                            graphics.FillRectangle(brush, r);
                            break;
                        case MarkerStyle.RhoBlank:
                        case MarkerStyle.RhoSolid:
                            {
                                // The four diamond vertices sit at the midpoints of the top,
                                // right, bottom and left edges, listed clockwise from the top.
                                PointF[] points =
                                {
                                    new PointF(cx, r.Top), new PointF(r.Right, cy),
                                    new PointF(cx, r.Bottom), new PointF(r.Left, cy),
                                };
                                DrawPolygon(graphics, pen, brush, points, style == MarkerStyle.RhoSolid);
                                break;
                            }
                        case MarkerStyle.TriangleBlank:
                        case MarkerStyle.TriangleSolid:
                            {
                                // The apex is at the top centre and the base runs along the bottom
                                // edge, so the triangle points up.
                                PointF[] points =
                                {
                                    new PointF(cx, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom),
                                };
                                DrawPolygon(graphics, pen, brush, points, style == MarkerStyle.TriangleSolid);
                                break;
                            }
                        case MarkerStyle.Star:
                            {
                                // The star has ten vertices that alternate between an outer radius
                                // of 0.5 and an inner radius of 0.2 of the rectangle's size. Each
                                // step turns by 36 degrees, starting at -90 degrees. Because
                                // screen y grows downward, i=0 lands at (cx, cy - 0.5*height), the
                                // top edge.
                                PointF[] points = new PointF[10];
                                for (int i = 0; i < points.Length; i++)
                                {
                                    double angle = System.Math.PI * i / 5.0 - System.Math.PI / 2.0;
                                    float radius = (i % 2 == 0) ? 0.5f : 0.2f;
                                    points[i] = new PointF(
                                        cx + (float)(System.Math.Cos(angle) * r.Width * radius),
                                        cy + (float)(System.Math.Sin(angle) * r.Height * radius));
                                }
                                // The star is only ever outlined, and no filled variant exists.
                                graphics.DrawPolygon(pen, points);
                                break;
                            }
                        case MarkerStyle.CrossLine:
                            // Both strokes of the cross span the full rectangle through its
                            // centre.
                            graphics.DrawLine(pen, cx, r.Top, cx, r.Bottom);
                            graphics.DrawLine(pen, r.Left, cy, r.Right, cy);
                            break;
                        case MarkerStyle.XLine:
                            graphics.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
                            graphics.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
                            break;
                        default:
                            // Only values outside the defined members reach this case, so those
                            // markers are never drawn.
                            throw new InvalidEnumArgumentException("style", (int)style, typeof(MarkerStyle));
                    }
                }
            }
        }

        /// <summary>
        /// A solid shape is filled without an outline, and a blank shape is outlined with the
        /// 1-pixel pen.
        /// </summary>
        private static void DrawPolygon(Graphics graphics, Pen pen, Brush brush, PointF[] points, bool solid)
        {
            if (solid)
            {
                graphics.FillPolygon(brush, points);
            }
            else
            {
                graphics.DrawPolygon(pen, points);
            }
        }
    }
}
