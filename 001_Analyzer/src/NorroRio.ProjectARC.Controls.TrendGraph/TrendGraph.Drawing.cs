/*
 * Computes where the plot area, the time axis and each value scale sit inside the control, then
 * draws each part through the resulting GraphLayout. The layout converts times and value ratios
 * into pixel distances and then into points, for both orientations: time along X (horizontal) or
 * along Y (vertical). CreateLayout must run first, because every draw method takes its layout.
 * Time ticks come from the axis setting or the ascending NiceIntervals table, sized so labels
 * don't crowd; value ticks come from AxisScale.GetTicks. Series lines are split at gaps and
 * invalid points, and very dense data is thinned to a few points per pixel column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// トレンドグラフの配置計算と描画を行います。
    /// </summary>
    public partial class TrendGraph
    {
        #region private定数
        /// <summary>
        /// 時間軸の大目盛りに使う間隔の候補
        /// </summary>
        private static readonly TimeSpan[] NiceIntervals =
        {
            TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(10),
            TimeSpan.FromSeconds(15), TimeSpan.FromSeconds(30), TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(2),
            TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(10), TimeSpan.FromMinutes(15), TimeSpan.FromMinutes(30),
            TimeSpan.FromHours(1), TimeSpan.FromHours(2), TimeSpan.FromHours(3), TimeSpan.FromHours(6),
            TimeSpan.FromHours(12), TimeSpan.FromDays(1), TimeSpan.FromDays(2), TimeSpan.FromDays(7),
            TimeSpan.FromDays(14), TimeSpan.FromDays(30), TimeSpan.FromDays(60), TimeSpan.FromDays(90),
            TimeSpan.FromDays(180), TimeSpan.FromDays(365),
        };

        /// <summary>
        /// 時刻の日付部分の書式
        /// </summary>
        private const string DateFormat = "yyyy/MM/dd";

        /// <summary>
        /// 目盛りの大目盛りの長さ（ピクセル）
        /// </summary>
        private const int MajorTickLength = 6;

        /// <summary>
        /// 目盛りの小目盛りの長さ（ピクセル）
        /// </summary>
        private const int MinorTickLength = 3;
        #endregion

        #region 配置
        /// <summary>
        /// 指定した領域での各部の配置を計算します。
        /// </summary>
        private GraphLayout CreateLayout(Rectangle bounds)
        {
            // Horizontal means time runs along X and values along Y; otherwise time runs down Y
            // and values along X.
            bool horizontal = _orientation == Orientation.Horizontal;
            // Only enabled scales take space. Normal scales go left of the plot (or above it in
            // vertical mode); Right scales go right of it (or below it).
            List<AxisScale> normals = this.AxisScales.Where(r => r.Enabled && r.Direction == AxisDirection.Normal).ToList();
            List<AxisScale> rights = this.AxisScales.Where(r => r.Enabled && r.Direction == AxisDirection.Right).ToList();
            // DefaultIfEmpty(0) keeps Max from throwing when no scale is enabled.
            int scaleTextHeight = this.AxisScales.Where(r => r.Enabled).Select(r => r.Font.Height).DefaultIfEmpty(0).Max();
            int timeTextHeight = this.AxisTime.Font.Height;
            List<KeyValuePair<AxisScale, Rectangle>> scales = new List<KeyValuePair<AxisScale, Rectangle>>();
            Rectangle plot;
            Rectangle timeAxis;

            if (horizontal)
            {
                // The left margin is the total width of the Normal scales, but never less than 8
                // px.
                int left = Math.Max(normals.Sum(r => r.Width), 8);
                // The right margin is the total width of the Right scales, but never less than
                // twice the time font height. Example: with no right scales and a 12 px font, it
                // is 24 px.
                int right = Math.Max(rights.Sum(r => r.Width), timeTextHeight * 2);
                // The top margin holds one line of scale text plus 8 px, or half a time-font line
                // plus 4 px, whichever is larger; the scale strips start at bounds.Top, so their
                // unit labels land in this margin.
                int top = Math.Max(scaleTextHeight + 8, timeTextHeight / 2 + 4);
                // Math.Max(1, ...) keeps both plot sides positive even in a tiny control. That
                // matters because PositionToTime divides by TimeLength.
                plot = new Rectangle(
                    bounds.Left + left, bounds.Top + top,
                    Math.Max(1, bounds.Width - left - right), Math.Max(1, bounds.Height - top - this.AxisTime.Width));
                // The time axis is a strip directly under the plot, with height AxisTime.Width.
                timeAxis = new Rectangle(plot.Left, plot.Bottom, plot.Width, this.AxisTime.Width);

                // Normal scales are stacked outward from the plot's left edge, so the first in the
                // list sits next to the plot. Each strip spans from the top of the control down to
                // the plot bottom.
                int x = plot.Left;
                foreach (AxisScale scale in normals)
                {
                    x -= scale.Width;
                    scales.Add(new KeyValuePair<AxisScale, Rectangle>(scale, new Rectangle(x, bounds.Top, scale.Width, plot.Bottom - bounds.Top)));
                }
                // Right scales are stacked outward from the plot's right edge in the same way.
                x = plot.Right;
                foreach (AxisScale scale in rights)
                {
                    scales.Add(new KeyValuePair<AxisScale, Rectangle>(scale, new Rectangle(x, bounds.Top, scale.Width, plot.Bottom - bounds.Top)));
                    x += scale.Width;
                }
            }
            else
            {
                // In vertical mode, Normal scales are stacked above the plot and Right scales
                // below it, while the time axis takes a column AxisTime.Width wide on the left.
                int top = Math.Max(normals.Sum(r => r.Width), timeTextHeight);
                int bottom = Math.Max(rights.Sum(r => r.Width), timeTextHeight * 2);
                // The right side keeps two lines of scale-text height free.
                int right = scaleTextHeight * 2;
                plot = new Rectangle(
                    bounds.Left + this.AxisTime.Width, bounds.Top + top,
                    Math.Max(1, bounds.Width - this.AxisTime.Width - right), Math.Max(1, bounds.Height - top - bottom));
                timeAxis = new Rectangle(bounds.Left, plot.Top, this.AxisTime.Width, plot.Height);

                int y = plot.Top;
                foreach (AxisScale scale in normals)
                {
                    y -= scale.Width;
                    scales.Add(new KeyValuePair<AxisScale, Rectangle>(scale, new Rectangle(plot.Left, y, bounds.Right - plot.Left, scale.Width)));
                }
                y = plot.Bottom;
                foreach (AxisScale scale in rights)
                {
                    scales.Add(new KeyValuePair<AxisScale, Rectangle>(scale, new Rectangle(plot.Left, y, bounds.Right - plot.Left, scale.Width)));
                    y += scale.Width;
                }
            }
            // The layout captures the current view range, so one layout gives consistent
            // conversions for a whole paint pass.
            return new GraphLayout(horizontal, plot, timeAxis, scales, this.GetView());
        }
        #endregion

        #region 目盛り
        /// <summary>
        /// 値の目盛りを描画します。
        /// </summary>
        private void DrawScales(Graphics graphics, GraphLayout layout)
        {
            foreach (KeyValuePair<AxisScale, Rectangle> item in layout.Scales)
            {
                AxisScale scale = item.Key;
                Rectangle bounds = item.Value;
                bool normal = scale.Direction == AxisDirection.Normal;
                List<double> majors = new List<double>();
                List<double> minors = new List<double>();
                // Ticks are requested for the plot's pixel extent in the value direction, so the
                // density can follow the available length.
                scale.GetTicks((int)layout.ScaleLength, majors, minors);

                using (SolidBrush back = new SolidBrush(scale.BackColor))
                using (Pen pen = new Pen(scale.AxisColor))
                using (SolidBrush fore = new SolidBrush(scale.ForeColor))
                using (StringFormat format = new StringFormat())
                {
                    // The background is filled first so the axis line, ticks and labels draw over
                    // it.
                    graphics.FillRectangle(back, bounds);
                    if (layout.Horizontal)
                    {
                        // 縦の目盛り: グラフ領域側の辺に軸線と目盛り、外側に値
                        float edge = normal ? bounds.Right - 1 : bounds.Left;
                        // A Normal scale lies outside the plot's left edge, so its ticks and
                        // labels go left (-1) from its right edge; a Right scale goes rightward
                        // from its left edge.
                        float direction = normal ? -1.0f : 1.0f;
                        graphics.DrawLine(pen, edge, layout.Plot.Top, edge, layout.Plot.Bottom);
                        foreach (double value in minors)
                        {
                            // Value to ratio to pixel distance to point; only Y is used. Example:
                            // ratio 0.5 with ScaleLength 200 gives Plot.Bottom - 100.
                            float y = layout.ToPoint(0.0f, (float)(scale.ToRatio(value) * layout.ScaleLength)).Y;
                            graphics.DrawLine(pen, edge, y, edge + direction * MinorTickLength, y);
                        }
                        // Far alignment makes Normal-scale labels end just left of their tick;
                        // Right-scale labels start just right of it.
                        format.Alignment = normal ? StringAlignment.Far : StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Center;
                        foreach (double value in majors)
                        {
                            float y = layout.ToPoint(0.0f, (float)(scale.ToRatio(value) * layout.ScaleLength)).Y;
                            graphics.DrawLine(pen, edge, y, edge + direction * MajorTickLength, y);
                            // Labels sit 2 px beyond the end of the major tick, 8 px from the edge
                            // in all.
                            graphics.DrawString(value.ToString(scale.Format), scale.Font, fore, edge + direction * (MajorTickLength + 2), y, format);
                        }
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Near;
                        // The unit is centered at the top of the strip.
                        graphics.DrawString(scale.Unit, scale.Font, fore, bounds.Left + bounds.Width / 2.0f, bounds.Top + 2, format);
                    }
                    else
                    {
                        // 横の目盛り: グラフ領域側の辺に軸線と目盛り、外側に値と単位
                        float edge = normal ? bounds.Bottom - 1 : bounds.Top;
                        // In vertical mode the Normal scale lies above the plot, so ticks go up
                        // from its bottom edge; a Right scale goes down from its top edge.
                        float direction = normal ? -1.0f : 1.0f;
                        graphics.DrawLine(pen, layout.Plot.Left, edge, layout.Plot.Right, edge);
                        foreach (double value in minors)
                        {
                            // Only X is used here; the value distance maps to a horizontal offset
                            // from Plot.Left.
                            float x = layout.ToPoint(0.0f, (float)(scale.ToRatio(value) * layout.ScaleLength)).X;
                            graphics.DrawLine(pen, x, edge, x, edge + direction * MinorTickLength);
                        }
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = normal ? StringAlignment.Far : StringAlignment.Near;
                        foreach (double value in majors)
                        {
                            float x = layout.ToPoint(0.0f, (float)(scale.ToRatio(value) * layout.ScaleLength)).X;
                            graphics.DrawLine(pen, x, edge, x, edge + direction * MajorTickLength);
                            graphics.DrawString(value.ToString(scale.Format), scale.Font, fore, x, edge + direction * (MajorTickLength + 2), format);
                        }
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = normal ? StringAlignment.Near : StringAlignment.Far;
                        // The unit sits at the outer right corner of the strip: the top for a
                        // Normal scale, the bottom for a Right one.
                        graphics.DrawString(scale.Unit, scale.Font, fore, bounds.Right - 2, normal ? bounds.Top + 2 : bounds.Bottom - 2, format);
                    }
                }
            }
        }

        /// <summary>
        /// 時間軸を描画します。
        /// </summary>
        private void DrawTimeAxis(Graphics graphics, GraphLayout layout)
        {
            List<DateTime> majors;
            List<DateTime> minors;
            // Returns the chosen major interval along with both tick lists, so the label format
            // can depend on it.
            TimeSpan major = this.GetTimeTicks(graphics, layout, out majors, out minors);
            // Seconds are shown only when the major interval isn't a whole number of minutes.
            // Example: 30 s uses "HH:mm:ss"; 5 min uses "HH:mm".
            string timeFormat = (major.Ticks % TimeSpan.TicksPerMinute == 0) ? "HH:mm" : "HH:mm:ss";
            Font font = this.AxisTime.Font;

            using (Pen pen = new Pen(this.AxisTime.ForeColor))
            using (SolidBrush fore = new SolidBrush(this.AxisTime.ForeColor))
            using (StringFormat format = new StringFormat())
            {
                foreach (DateTime time in minors)
                {
                    // A value distance of 0 puts the point on the plot's time edge: the bottom in
                    // horizontal mode, the left side in vertical mode.
                    PointF p = layout.ToPoint(layout.TimeToPosition(time), 0.0f);
                    if (layout.Horizontal)
                    {
                        graphics.DrawLine(pen, p.X, layout.Plot.Bottom, p.X, layout.Plot.Bottom + MinorTickLength);
                    }
                    else
                    {
                        graphics.DrawLine(pen, layout.Plot.Left - MinorTickLength, p.Y, layout.Plot.Left, p.Y);
                    }
                }

                // The date is added below the time on the first major tick and again only when the
                // date changes. Example: majors at 23:00 and 00:00 both carry a date line.
                DateTime? lastDate = null;
                foreach (DateTime time in majors)
                {
                    PointF p = layout.ToPoint(layout.TimeToPosition(time), 0.0f);
                    string text = time.ToString(timeFormat);
                    // A null lastDate never equals a date, so the first label always gets one.
                    if (lastDate != time.Date)
                    {
                        text += Environment.NewLine + time.ToString(DateFormat);
                        lastDate = time.Date;
                    }
                    if (layout.Horizontal)
                    {
                        graphics.DrawLine(pen, p.X, layout.Plot.Bottom, p.X, layout.Plot.Bottom + MajorTickLength);
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Near;
                        graphics.DrawString(text, font, fore, p.X, layout.Plot.Bottom + MajorTickLength + 2, format);
                    }
                    else
                    {
                        graphics.DrawLine(pen, layout.Plot.Left - MajorTickLength, p.Y, layout.Plot.Left, p.Y);
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = StringAlignment.Center;
                        graphics.DrawString(text, font, fore, layout.Plot.Left - MajorTickLength - 2, p.Y, format);
                    }
                }
            }
        }

        /// <summary>
        /// 時間軸の大目盛りと小目盛りの時刻を求め、大目盛りの間隔を返します。
        /// </summary>
        private TimeSpan GetTimeTicks(Graphics graphics, GraphLayout layout, out List<DateTime> majors, out List<DateTime> minors)
        {
            // Sets the minimum pixel distance between labels: a date-string width plus 12 px
            // across, or two text lines plus 8 px down, because a label can hold both a time and a
            // date.
            float spacing = layout.Horizontal
                ? graphics.MeasureString("0000/00/00", this.AxisTime.Font).Width + 12.0f
                : this.AxisTime.Font.Height * 2 + 8.0f;
            // maxCount is how many labels fit, never less than 1.
            double maxCount = Math.Max(1.0, layout.TimeLength / spacing);
            long visible = layout.View.Visible.Ticks;

            TimeSpan major = this.AxisTime.GetMajorInterval();
            // The axis's own interval is kept unless it is not positive or would give more than
            // maxCount labels.
            if (major <= TimeSpan.Zero || visible / (double)major.Ticks > maxCount)
            {
                // NiceIntervals is ascending, so this picks the smallest interval that fits.
                // Example: a 1 h view, 600 px and 100 px spacing give maxCount 6. Intervals of 1,
                // 2 and 5 min give 60, 30 and 12 labels; 10 min gives 6, which fits.
                major = NiceIntervals.FirstOrDefault(r => visible / (double)r.Ticks <= maxCount);
                // FirstOrDefault returns TimeSpan.Zero when even 365 days gives too many labels.
                // In that case the interval is whole days, rounded up from visible days divided by
                // maxCount.
                if (major == TimeSpan.Zero)
                {
                    major = TimeSpan.FromDays(Math.Ceiling(layout.View.Visible.TotalDays / maxCount));
                }
            }
            TimeSpan minor = GetMinorInterval(major);

            majors = GetTimes(layout.View, major);
            // Minor ticks that land on a major tick are dropped, tested as the offset from
            // midnight modulo the major interval. When the major interval is longer than a day,
            // this test is skipped and all minors are kept.
            minors = GetTimes(layout.View, minor).Where(r => (r - r.Date).Ticks % major.Ticks != 0 || major.Ticks > TimeSpan.TicksPerDay).ToList();
            return major;
        }

        /// <summary>
        /// 大目盛りの間隔を割り切れる小目盛りの間隔を取得します。
        /// </summary>
        private static TimeSpan GetMinorInterval(TimeSpan major)
        {
            // From one hour up, the interval is split in whole minutes, preferring sixths; below
            // an hour it is split in whole seconds, preferring fifths. The first divisor that
            // divides evenly wins. Example: 1 h becomes 10 min; 15 s becomes 3 s.
            long unit = (major >= TimeSpan.FromHours(1.0)) ? TimeSpan.TicksPerMinute : TimeSpan.TicksPerSecond;
            int[] divisors = (major >= TimeSpan.FromHours(1.0)) ? new[] { 6, 4, 5, 3, 2 } : new[] { 5, 6, 4, 3, 2 };
            foreach (int divisor in divisors)
            {
                if (major.Ticks % (unit * divisor) == 0)
                {
                    return TimeSpan.FromTicks(major.Ticks / divisor);
                }
            }
            // When nothing divides evenly, as with 1 s, the minor interval equals the major one,
            // and GetTimeTicks then drops every minor.
            return major;
        }

        /// <summary>
        /// 表示範囲にある、その日の0時から数えて間隔の倍数になる時刻を取得します。
        /// </summary>
        private static List<DateTime> GetTimes(ViewRange view, TimeSpan interval)
        {
            List<DateTime> times = new List<DateTime>();
            // Ticks are aligned to midnight of the view's start date, so labels land on round
            // clock times.
            DateTime origin = view.Start.Date;
            // Ceiling division gives the first multiple of the interval at or after view.Start.
            // Example: 10:07 is 607 min; with 5 min, (607 + 5 - 1) / 5 = 122, so the first tick is
            // 610 min, or 10:10.
            long count = ((view.Start - origin).Ticks + interval.Ticks - 1) / interval.Ticks;
            // A tick exactly at view.End is included.
            for (DateTime time = origin + TimeSpan.FromTicks(interval.Ticks * count); time <= view.End; time += interval)
            {
                times.Add(time);
            }
            return times;
        }
        #endregion

        #region グラフ領域
        /// <summary>
        /// ルール線を描画します。
        /// </summary>
        private void DrawRules(Graphics graphics, GraphLayout layout)
        {
            // Uses the same scale lookup as Series.GetAxisScale: the named scale, otherwise the
            // first one. Value rules are skipped when there is no scale.
            AxisScale scale = this.AxisScales.FirstOrDefault(r => r.Name == this.Rule.AxisScaleName) ?? this.AxisScales.FirstOrDefault();
            if (scale != null && this.Rule.ScaleInterval != RuleInterval.None)
            {
                List<double> majors = new List<double>();
                List<double> minors = new List<double>();
                scale.GetTicks((int)layout.ScaleLength, majors, minors);
                // Value rule lines reuse the scale's tick values, converted to pixel distances
                // along the value direction.
                this.DrawRuleLines(graphics, layout, this.Rule.ScaleInterval,
                    majors.Select(r => (float)(scale.ToRatio(r) * layout.ScaleLength)),
                    minors.Select(r => (float)(scale.ToRatio(r) * layout.ScaleLength)),
                    this.Rule.MajorScaleColor, this.Rule.MinorScaleColor, false);
            }
            if (this.Rule.TimeInterval != RuleInterval.None)
            {
                List<DateTime> majors;
                List<DateTime> minors;
                // Recomputes the time ticks with the same graphics and layout, so the time rules
                // line up with the labelled axis ticks.
                this.GetTimeTicks(graphics, layout, out majors, out minors);
                this.DrawRuleLines(graphics, layout, this.Rule.TimeInterval,
                    majors.Select(r => layout.TimeToPosition(r)), minors.Select(r => layout.TimeToPosition(r)),
                    this.Rule.MajorTimeColor, this.Rule.MinorTimeColor, true);
            }
        }

        /// <summary>
        /// 値方向または時間方向のルール線を描画します。
        /// </summary>
        private void DrawRuleLines(Graphics graphics, GraphLayout layout, RuleInterval interval,
            IEnumerable<float> majors, IEnumerable<float> minors, Color majorColor, Color minorColor, bool time)
        {
            using (Pen majorPen = new Pen(majorColor))
            using (Pen minorPen = new Pen(minorColor))
            {
                // In Dot mode only the major lines are drawn, dotted, and minor lines are skipped.
                // Otherwise minors are drawn first and solid majors go over them.
                if (interval == RuleInterval.Dot)
                {
                    majorPen.DashStyle = DashStyle.Dot;
                }
                else
                {
                    foreach (float position in minors)
                    {
                        this.DrawRuleLine(graphics, layout, minorPen, position, time);
                    }
                }
                foreach (float position in majors)
                {
                    this.DrawRuleLine(graphics, layout, majorPen, position, time);
                }
            }
        }

        private void DrawRuleLine(Graphics graphics, GraphLayout layout, Pen pen, float position, bool time)
        {
            // A time rule spans the full value direction at one time; a value rule spans the full
            // time direction at one value.
            PointF start = time ? layout.ToPoint(position, 0.0f) : layout.ToPoint(0.0f, position);
            PointF end = time ? layout.ToPoint(position, layout.ScaleLength) : layout.ToPoint(layout.TimeLength, position);
            graphics.DrawLine(pen, start, end);
        }

        /// <summary>
        /// データ系列の線とマーカーを描画します。offset が正のときは、その期間前のデータを薄く重ねて描画します。
        /// </summary>
        private void DrawSeries(Graphics graphics, GraphLayout layout, Series series, TimeSpan offset)
        {
            AxisScale scale = series.GetAxisScale();
            PlotDataCollection datas = series.PlotData;
            // A series with no resolvable scale or no points draws nothing.
            if (scale == null || datas.Count == 0)
            {
                return;
            }

            // A positive offset marks the pass that overlays past data: each point is shifted
            // forward by the offset, and no markers are drawn.
            bool preterite = offset > TimeSpan.Zero;
            // The window is moved back by the offset and widened by one point on each side: the
            // point before the view start and the first point after its end. Lines therefore run
            // to both plot edges. Example: with a one-day offset and a view starting at 10:00, the
            // search starts at 10:00 the day before.
            int first = Math.Max(0, datas.LowerBound(layout.View.Start - offset) - 1);
            int last = Math.Min(datas.Count - 1, datas.UpperBound(layout.View.End - offset));
            int count = last - first + 1;
            // Returns early if the index window is empty.
            if (count <= 0)
            {
                return;
            }

            // 描画する点が画素より十分多いときは、画素の列ごとに最初・最小・最大・最後の点に間引く
            bool thinning = count > layout.TimeLength * 2;
            // Thinning, decided just above, applies when there are more than two points per pixel
            // of time length. Example: 1200 points over 500 px exceeds 1000, so thinning is on.
            List<List<PointF>> segments = new List<List<PointF>>();
            List<PointF> segment = new List<PointF>();
            List<KeyValuePair<PlotData, PointF>> markers = new List<KeyValuePair<PlotData, PointF>>();
            ColumnBuffer column = new ColumnBuffer();
            PlotData previous = null;
            // Values are clamped to ten times the plot's value length, so out-of-range points
            // still give steep lines toward the edge at bounded coordinates.
            float limit = layout.ScaleLength * 10.0f;

            for (int i = first; i <= last; i++)
            {
                PlotData data = datas[i];
                // A point that isn't normal is treated like an invalid ratio and breaks the line.
                double ratio = data.IsNormal ? scale.ToRatio(data.Data) : double.NaN;
                // At an invalid point or a time gap, the thinning buffer is flushed and the open
                // segment is closed. An invalid point is skipped and clears previous, so the next
                // valid point starts fresh. A gap point is kept and opens the new segment.
                if (double.IsNaN(ratio) || (previous != null && series.IsGap(data.Time - previous.Time)))
                {
                    column.Flush(segment);
                    if (segment.Count > 0)
                    {
                        segments.Add(segment);
                        segment = new List<PointF>();
                    }
                    if (double.IsNaN(ratio))
                    {
                        previous = null;
                        continue;
                    }
                }
                float position = layout.TimeToPosition(data.Time + offset);
                float value = (float)Math.Min(Math.Max(ratio * layout.ScaleLength, -limit), limit);
                PointF point = layout.ToPoint(position, value);
                if (thinning)
                {
                    // The integer pixel position is the column key; consecutive points in the same
                    // column are collected and reduced on flush.
                    column.Add((int)position, point, layout.Horizontal, segment);
                }
                else
                {
                    segment.Add(point);
                }
                // Markers are collected only for current data, never for the overlaid past data.
                if (!preterite)
                {
                    markers.Add(new KeyValuePair<PlotData, PointF>(data, point));
                }
                previous = data;
            }
            // The final flush is needed, because the last column still sits in the buffer after
            // the loop.
            column.Flush(segment);
            if (segment.Count > 0)
            {
                segments.Add(segment);
            }

            // Past data uses the series color at alpha 80 of 255.
            Color color = preterite ? Color.FromArgb(80, series.Color) : series.Color;
            DashStyle dashStyle = series.Style.ToDashStyle();
            // Custom comes only from the Fine style and means markers only.
            if (dashStyle != DashStyle.Custom)
            {
                using (Pen pen = new Pen(color, series.Width))
                {
                    pen.DashStyle = dashStyle;
                    // Segments with a single point are skipped; such points appear only as
                    // markers.
                    foreach (List<PointF> points in segments.Where(r => r.Count > 1))
                    {
                        graphics.DrawLines(pen, points.ToArray());
                    }
                }
            }

            // 点が詰まっているときは警報のマーカーだけを描画する
            bool drawNormal = count <= layout.TimeLength;
            // Normal markers are drawn only when there is at most one point per pixel of time
            // length; alarm markers are always drawn. A marker whose style is None is never drawn.
            foreach (KeyValuePair<PlotData, PointF> item in markers)
            {
                MarkerInfo marker = series.Markers.GetMarker(item.Key);
                if (marker.Style != MarkerStyle.None && (drawNormal || marker != series.Markers.Normal))
                {
                    marker.Draw(graphics, item.Value);
                }
            }
        }

        /// <summary>
        /// 手書きの図を描画します。
        /// </summary>
        private void DrawScripts(Graphics graphics, GraphLayout layout)
        {
            foreach (ScriptMetaData script in this.Scripts.Where(r => r.Visible))
            {
                foreach (ScriptData data in script.Datas)
                {
                    // A script point's Scale is a percentage of the plot's value length, so 50
                    // puts it midway. Its time goes through TimeToPosition, so drawings move with
                    // the view.
                    PointF[] points = data.Scripts
                        .Select(r => layout.ToPoint(layout.TimeToPosition(r.Time), layout.ScaleLength * r.Scale / 100.0f))
                        .ToArray();
                    // At least two points are needed for a line; single-point strokes are not
                    // drawn.
                    if (points.Length > 1)
                    {
                        using (Pen pen = new Pen(data.Color, data.Width))
                        {
                            pen.StartCap = LineCap.Round;
                            pen.EndCap = LineCap.Round;
                            pen.LineJoin = LineJoin.Round;
                            graphics.DrawLines(pen, points);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// メッセージを描画します。
        /// </summary>
        private void DrawMessages(Graphics graphics, GraphLayout layout)
        {
            foreach (MessageInfo message in this.Messages.Where(r => r.Visible))
            {
                float time = layout.TimeToPosition(message.Time);
                float? scale = message.GetScalePosition(this, layout.ScaleLength);
                // A message is skipped when it has no value-direction position or when its time
                // falls outside the plot.
                if (!scale.HasValue || time < 0.0f || time > layout.TimeLength)
                {
                    continue;
                }

                PointF anchor = layout.ToPoint(time, scale.Value);
                // The box anchor is the message point moved by OffsetTime and OffsetScale, which
                // are pixel distances along the time and value directions.
                PointF boxAnchor = layout.ToPoint(time + message.Position.OffsetTime, scale.Value + message.Position.OffsetScale);
                SizeF size = graphics.MeasureString(message.Text, message.Font);
                // Padding of 6 px across and 4 px down matches the text drawn at +3 and +2.
                size = new SizeF(size.Width + 6.0f, size.Height + 4.0f);
                PointF location;
                // Layout chooses which corner of the box sits at the box anchor. TopLeft places
                // the box's bottom-right corner there; any value not listed places its bottom-left
                // corner there, so the box sits above and right of the anchor.
                switch (message.Position.Layout)
                {
                    case LayoutPosition.TopLeft:
                        location = new PointF(boxAnchor.X - size.Width, boxAnchor.Y - size.Height);
                        break;
                    case LayoutPosition.BottomRight:
                        location = boxAnchor;
                        break;
                    case LayoutPosition.BottomLeft:
                        location = new PointF(boxAnchor.X - size.Width, boxAnchor.Y);
                        break;
                    case LayoutPosition.Center:
                        location = new PointF(boxAnchor.X - size.Width / 2.0f, boxAnchor.Y - size.Height / 2.0f);
                        break;
                    default:
                        location = new PointF(boxAnchor.X, boxAnchor.Y - size.Height);
                        break;
                }
                RectangleF bounds = new RectangleF(location, size);

                // The border pen is at least 1 px wide; it is also used for the leader line.
                using (Pen pen = new Pen(message.Border.Color, Math.Max(1, message.Border.Width)))
                using (SolidBrush back = new SolidBrush(message.BackColor))
                using (SolidBrush fore = new SolidBrush(message.ForeColor))
                {
                    // A leader line is drawn only when the offsets move the box away from the
                    // point; it is drawn first, so the box covers its end.
                    if (anchor != boxAnchor)
                    {
                        graphics.DrawLine(pen, anchor, boxAnchor);
                    }
                    graphics.FillRectangle(back, bounds);
                    graphics.DrawString(message.Text, message.Font, fore, location.X + 3.0f, location.Y + 2.0f);
                    if (message.Border.Style != BorderStyle.None)
                    {
                        // Dash and Dot map to the matching pen styles; any other style is drawn
                        // solid.
                        pen.DashStyle = (message.Border.Style == BorderStyle.Dash) ? DashStyle.Dash
                            : (message.Border.Style == BorderStyle.Dot) ? DashStyle.Dot : DashStyle.Solid;
                        graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                    }
                }
            }
        }

        /// <summary>
        /// カーソルA、B、名前のないカーソルを描画します。
        /// </summary>
        private void DrawCursors(Graphics graphics, GraphLayout layout)
        {
            // Only cursors with a time are drawn, in the order A, B, unnamed.
            foreach (TrendCursor cursor in this.Cursors.Items.Where(r => r.Time.HasValue))
            {
                float position = layout.TimeToPosition(cursor.Time.Value);
                // A cursor whose time lies outside the plot is not drawn, and neither is its
                // label.
                if (position < 0.0f || position > layout.TimeLength)
                {
                    continue;
                }
                PointF start = layout.ToPoint(position, 0.0f);
                PointF end = layout.ToPoint(position, layout.ScaleLength);
                using (Pen pen = new Pen(cursor.Color, cursor.Width))
                using (SolidBrush brush = new SolidBrush(cursor.Color))
                using (SolidBrush text = new SolidBrush(Color.White))
                {
                    graphics.DrawLine(pen, start, end);
                    // An unnamed cursor is drawn as a line only; continue still disposes the pens
                    // and brushes through the using blocks.
                    if (cursor.Name.Length == 0)
                    {
                        continue;
                    }
                    SizeF size = graphics.MeasureString(cursor.Name, this.Font);
                    // In horizontal mode end lies on Plot.Top, so the label is centered on the
                    // line at the top of the plot. In vertical mode it moves to the line's start
                    // on the left edge, centered vertically.
                    RectangleF label = new RectangleF(end.X - size.Width / 2.0f, end.Y, size.Width, size.Height);
                    if (!layout.Horizontal)
                    {
                        label = new RectangleF(start.X, start.Y - size.Height / 2.0f, size.Width, size.Height);
                    }
                    graphics.FillRectangle(brush, label);
                    graphics.DrawString(cursor.Name, this.Font, text, label.Location);
                }
            }
        }
        #endregion

        #region 内部クラス
        /// <summary>
        /// 時間軸の表示範囲を表します。
        /// </summary>
        internal struct ViewRange
        {
            /// <summary>
            /// End is derived from Start and Visible rather than stored. TimeToPosition divides by
            /// Visible.Ticks, so Visible must be positive.
            /// </summary>
            public ViewRange(DateTime rangeStart, DateTime rangeEnd, DateTime start, TimeSpan visible, long step, int position, int maxPosition)
                : this()
            {
                this.RangeStart = rangeStart;
                this.RangeEnd = rangeEnd;
                this.Start = start;
                this.Visible = visible;
                this.Step = step;
                this.Position = position;
                this.MaxPosition = maxPosition;
            }

            /// <summary>時間軸の範囲の開始日時</summary>
            public DateTime RangeStart { get; private set; }

            /// <summary>時間軸の範囲の終了日時</summary>
            public DateTime RangeEnd { get; private set; }

            /// <summary>表示している期間の開始日時</summary>
            public DateTime Start { get; private set; }

            /// <summary>表示している期間の長さ</summary>
            public TimeSpan Visible { get; private set; }

            /// <summary>表示している期間の終了日時</summary>
            public DateTime End { get { return this.Start + this.Visible; } }

            /// <summary>スクロール1段の長さ（タイマー刻み）</summary>
            public long Step { get; private set; }

            /// <summary>スクロール位置</summary>
            public int Position { get; private set; }

            /// <summary>スクロール位置の最大値</summary>
            public int MaxPosition { get; private set; }
        }

        /// <summary>
        /// グラフ各部の配置と、時刻・値から座標への変換を表します。
        /// </summary>
        private sealed class GraphLayout
        {
            /// <summary>
            /// Built once per layout pass and never changed afterwards; all conversions rely on its
            /// Plot rectangle and View.
            /// </summary>
            public GraphLayout(bool horizontal, Rectangle plot, Rectangle timeAxis, List<KeyValuePair<AxisScale, Rectangle>> scales, ViewRange view)
            {
                this.Horizontal = horizontal;
                this.Plot = plot;
                this.TimeAxis = timeAxis;
                this.Scales = scales;
                this.View = view;
            }

            public bool Horizontal { get; private set; }

            public Rectangle Plot { get; private set; }

            public Rectangle TimeAxis { get; private set; }

            public List<KeyValuePair<AxisScale, Rectangle>> Scales { get; private set; }

            public ViewRange View { get; private set; }

            /// <summary>グラフ領域の時間方向の長さ</summary>
            public float TimeLength { get { return this.Horizontal ? this.Plot.Width : this.Plot.Height; } }

            /// <summary>グラフ領域の値方向の長さ</summary>
            public float ScaleLength { get { return this.Horizontal ? this.Plot.Height : this.Plot.Width; } }

            /// <summary>時刻を、グラフ領域の時間方向の原点からの距離に変換します。</summary>
            public float TimeToPosition(DateTime time)
            {
                // Example: with Start 10:00, Visible 1 h and TimeLength 600, the time 10:30 gives
                // 300. Times outside the view give negative values or values above TimeLength.
                return (float)((time - this.View.Start).Ticks / (double)this.View.Visible.Ticks * this.TimeLength);
            }

            /// <summary>グラフ領域の時間方向の原点からの距離を時刻に変換します。</summary>
            public DateTime PositionToTime(float position)
            {
                // The inverse of TimeToPosition, truncated to whole ticks; together with
                // GetTimePosition it turns a mouse point into a time.
                return this.View.Start + TimeSpan.FromTicks((long)(this.View.Visible.Ticks * (double)position / this.TimeLength));
            }

            /// <summary>座標の、グラフ領域の時間方向の原点からの距離を取得します。</summary>
            public float GetTimePosition(Point point)
            {
                // Gives the distance from the plot's left edge in horizontal mode, or from its top
                // edge in vertical mode.
                return this.Horizontal ? point.X - this.Plot.Left : point.Y - this.Plot.Top;
            }

            /// <summary>時間方向と値方向の距離を座標に変換します。</summary>
            public PointF ToPoint(float time, float scale)
            {
                // In horizontal mode values grow upward from Plot.Bottom; in vertical mode they
                // grow rightward from Plot.Left while time runs down from Plot.Top.
                return this.Horizontal
                    ? new PointF(this.Plot.Left + time, this.Plot.Bottom - scale)
                    : new PointF(this.Plot.Left + scale, this.Plot.Top + time);
            }
        }

        /// <summary>
        /// 間引き描画で、1列の画素に入る点の最初・最小・最大・最後を集めます。
        /// </summary>
        private sealed class ColumnBuffer
        {
            /// <summary>
            /// int.MinValue means no column is open, so the first Add never matches it.
            /// </summary>
            private int _column = int.MinValue;
            private readonly List<PointF> _points = new List<PointF>();
            private bool _horizontal;

            public void Add(int column, PointF point, bool horizontal, List<PointF> segment)
            {
                // A point in a new column first flushes the previous column's points into the
                // segment.
                if (column != _column)
                {
                    this.Flush(segment);
                    _column = column;
                }
                _horizontal = horizontal;
                _points.Add(point);
            }

            public void Flush(List<PointF> segment)
            {
                if (_points.Count > 0)
                {
                    // The value coordinate is Y in horizontal mode and X in vertical mode; low and
                    // high are the smallest and largest of these pixel coordinates.
                    Func<PointF, float> value = r => _horizontal ? r.Y : r.X;
                    PointF low = _points.OrderBy(value).First();
                    PointF high = _points.OrderBy(value).Last();
                    // Emits first, low, high and last, in that order; Distinct drops repeats, so a
                    // column holding one point adds it once.
                    foreach (PointF point in new[] { _points[0], low, high, _points[_points.Count - 1] }.Distinct())
                    {
                        segment.Add(point);
                    }
                    _points.Clear();
                }
                // The column is reset even when the buffer was empty, so the next Add always
                // starts a new column.
                _column = int.MinValue;
            }
        }
        #endregion
    }
}
