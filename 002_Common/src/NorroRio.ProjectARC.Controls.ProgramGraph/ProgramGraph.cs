/*
 * Turns a list of program steps into a line-chart bitmap of value against elapsed time. Callers
 * fill Steps and call OnGraphUpdate, which renders Graph at GraphSize and raises GraphUpdate; a
 * changed GraphSize does the same, and GetPrintGraphImage renders a separate image at any size.
 * Both drawing paths read steps through GetSteps, so steps from the first END step onward are
 * never drawn. Draw builds matching lists of cumulative times and values that both start at 0,
 * fits the value range to round grid intervals from GetScaleStep, and maps both onto the plot
 * rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace NorroRio.ProjectARC.Controls.ProgramGraph
{
    /// <summary>
    /// プログラム（パターン）のステップを折れ線で表したグラフ画像を作成します。
    /// 装置側で <see cref="Steps"/> を設定し、
    /// <see cref="OnGraphUpdate"/> を呼ぶと <see cref="Graph"/> を描き直して <see cref="GraphUpdate"/> を発生させます。
    /// </summary>
    public class ProgramGraph
    {
        private Size _graphSize = new Size(400, 200);

        /// <summary>
        /// <see cref="ProgramGraph"/> の新しいインスタンスを初期化します。
        /// </summary>
        public ProgramGraph()
        {
            Font = SystemFonts.DefaultFont;
            DecimalPlace = 1;
            // Steps is a list the caller fills in place; nothing is redrawn until OnGraphUpdate is
            // called.
            Steps = new List<ProgramStep>();
        }

        #region プロパティ・イベント

        /// <summary>
        /// グラフが描き直されたときに発生します。
        /// </summary>
        public event EventHandler GraphUpdate;

        /// <summary>
        /// 目盛の文字のフォントを取得または設定します。
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// 値の目盛の小数部の桁数を取得または設定します。
        /// </summary>
        public int DecimalPlace { get; set; }

        /// <summary>
        /// ステップの一覧を取得します。END のステップ以降は描画しません。
        /// </summary>
        public IList<ProgramStep> Steps { get; private set; }

        /// <summary>
        /// グラフ画像の大きさを取得または設定します。変更するとグラフを描き直します。
        /// </summary>
        public Size GraphSize
        {
            get
            {
                return _graphSize;
            }
            set
            {
                // Redraws only on an actual change, so assigning the same size raises no
                // GraphUpdate.
                if (_graphSize != value)
                {
                    _graphSize = value;
                    OnGraphUpdate(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// <see cref="GraphSize"/> の大きさのグラフ画像を取得します。
        /// </summary>
        public Image Graph { get; private set; }

        #endregion

        #region メソッド

        /// <summary>
        /// グラフを描き直して <see cref="GraphUpdate"/> を発生させます。
        /// </summary>
        /// <param name="e">イベント引数</param>
        public void OnGraphUpdate(EventArgs e)
        {
            // Graph is replaced on every call and becomes null when either dimension of GraphSize
            // is zero or negative.
            Graph = Draw(_graphSize);
            GraphUpdate?.Invoke(this, e);
        }

        /// <summary>
        /// 印刷用のグラフ画像を作成します。
        /// </summary>
        /// <param name="bounds">印刷範囲</param>
        /// <returns>グラフ画像。ステップがない場合は null</returns>
        public Image GetPrintGraphImage(Rectangle bounds)
        {
            // Drawn separately from Graph at the bounds size, so the print image does not depend
            // on GraphSize.
            return ExistStep() ? Draw(bounds.Size) : null;
        }

        /// <summary>
        /// 描画するステップがあるかどうかを取得します。
        /// </summary>
        /// <returns>ステップがある場合は true</returns>
        public bool ExistStep()
        {
            return GetSteps().Any();
        }

        private IEnumerable<ProgramStep> GetSteps()
        {
            // TakeWhile stops at the first END step, so that step and every later one are excluded
            // even if later ones are ordinary; an END first step leaves nothing to draw.
            return Steps.TakeWhile(step => !step.IsEnd);
        }

        #endregion

        #region 描画

        /// <summary>
        /// 0 から各ステップの値までを結ぶ折れ線と目盛を描画します。
        /// 横軸は経過時間（時間がすべて 0 の場合はステップ番号）、縦軸は値です。
        /// </summary>
        private Image Draw(Size size)
        {
            // A zero or negative size cannot back a Bitmap, so no image is produced.
            if (size.Width <= 0 || size.Height <= 0)
            {
                return null;
            }

            var steps = GetSteps().ToList();
            // If any step has a positive time the axis is elapsed time; otherwise every step gets
            // width 1 and the labels show step numbers.
            bool timeAxis = steps.Any(step => step.Time > 0);
            var times = new List<decimal> { 0m };
            foreach (var step in steps)
            {
                // times holds cumulative boundaries from 0, one more entry than steps; e.g. times
                // 10, 0, 5 give 0, 10, 10, 15, and a negative time counts as 0. With all times 0
                // and three steps it is 0, 1, 2, 3.
                times.Add(times.Last() + (timeAxis ? Math.Max(0m, step.Time) : 1m));
            }
            var values = new List<decimal> { 0m };
            // The leading 0 matches the leading 0 in times, so the line starts from value 0 at
            // time 0.
            values.AddRange(steps.Select(step => step.Value));

            decimal minimum = values.Min();
            decimal maximum = values.Max();
            // A flat range, including no steps where the only value is 0, is widened by 1 each way
            // so the range, and the divisor in toY, is never zero.
            if (minimum == maximum)
            {
                minimum -= 1;
                maximum += 1;
            }
            decimal margin = (maximum - minimum) / 20;
            // Pads the range by a twentieth on each side, asks for about five intervals, then
            // snaps both ends outward to multiples of the interval; e.g. values 0, 50, 100 give
            // margin 5, rough step 22, interval 50 and an axis from -50 to 150.
            decimal scaleStep = GetScaleStep((maximum - minimum + margin * 2) / 5);
            minimum = Math.Floor((minimum - margin) / scaleStep) * scaleStep;
            maximum = Math.Ceiling((maximum + margin) / scaleStep) * scaleStep;
            // At least 1 so toX never divides by zero when there are no steps.
            decimal totalTime = Math.Max(times.Last(), 1m);

            string format = "F" + DecimalPlace;
            var image = new Bitmap(size.Width, size.Height);
            using (var graphics = Graphics.FromImage(image))
            using (var gridPen = new Pen(Color.LightGray) { DashStyle = DashStyle.Dot })
            using (var linePen = new Pen(Color.RoyalBlue, 2f))
            {
                graphics.Clear(Color.White);
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                float textHeight = graphics.MeasureString("0", Font).Height;
                float labelWidth = new[] { minimum, maximum }.Max(value => graphics.MeasureString(value.ToString(format), Font).Width);
                float lastTimeWidth = graphics.MeasureString(times.Last().ToString("0.##"), Font).Width;
                // Leaves room for the widest value label on the left, step numbers above, time
                // labels below, and half the last time label (at least 10 pixels) on the right so
                // it is not clipped.
                var plot = RectangleF.FromLTRB(labelWidth + 6, textHeight + 4, size.Width - Math.Max(10, lastTimeWidth / 2 + 2), size.Height - textHeight - 6);
                if (plot.Width <= 0 || plot.Height <= 0)
                {
                    // Too small to plot: the white background is returned without axes or line.
                    return image;
                }

                Func<decimal, float> toX = time => plot.Left + (float)(time / totalTime) * plot.Width;
                // Higher values map upward: minimum lands on plot.Bottom and maximum on plot.Top.
                Func<decimal, float> toY = value => plot.Bottom - (float)((value - minimum) / (maximum - minimum)) * plot.Height;

                // 値の目盛
                for (decimal value = minimum; value <= maximum; value += scaleStep)
                {
                    // Both ends are multiples of scaleStep and decimal adds exactly, so the last
                    // grid line falls on maximum; each label sits right-aligned left of the plot,
                    // centred on its line.
                    float y = toY(value);
                    graphics.DrawLine(gridPen, plot.Left, y, plot.Right, y);
                    var text = value.ToString(format);
                    var textSize = graphics.MeasureString(text, Font);
                    graphics.DrawString(text, Font, Brushes.Black, plot.Left - textSize.Width - 2, y - textSize.Height / 2);
                }

                // ステップの区切り、ステップ番号、時間の目盛
                float lastLabelRight = float.MinValue;
                for (int i = 0; i < times.Count; i++)
                {
                    float x = toX(times[i]);
                    graphics.DrawLine(gridPen, x, plot.Top, x, plot.Bottom);
                    var timeText = timeAxis ? times[i].ToString("0.##") : i.ToString();
                    var timeSize = graphics.MeasureString(timeText, Font);
                    // A time label is skipped when its left edge would overlap the last drawn
                    // label, so crowded boundaries show only some labels.
                    if (x - timeSize.Width / 2 > lastLabelRight)
                    {
                        graphics.DrawString(timeText, Font, Brushes.Black, x - timeSize.Width / 2, plot.Bottom + 2);
                        lastLabelRight = x + timeSize.Width / 2;
                    }
                    if (i > 0)
                    {
                        var number = i.ToString();
                        var numberSize = graphics.MeasureString(number, Font);
                        // Step number i is centred over the segment between boundaries i-1 and i,
                        // above the plot, and drawn only when that segment is wider than the text.
                        float center = (toX(times[i - 1]) + x) / 2;
                        if (x - toX(times[i - 1]) > numberSize.Width)
                        {
                            graphics.DrawString(number, Font, Brushes.DimGray, center - numberSize.Width / 2, plot.Top - numberSize.Height - 1);
                        }
                    }
                }
                graphics.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);

                // 折れ線
                if (steps.Count > 0)
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // times and values both have one entry more than steps, so the shared index
                    // pairs them.
                    var points = times.Select((time, i) => new PointF(toX(time), toY(values[i]))).ToArray();
                    graphics.DrawLines(linePen, points);
                }
            }
            return image;
        }

        /// <summary>
        /// 目盛の間隔を、指定の幅以上で 1・2・5 × 10 のべき乗の値に丸めます。
        /// </summary>
        private static decimal GetScaleStep(decimal roughStep)
        {
            // magnitude is the power of ten not above roughStep; e.g. 22 gives 10 and 3.5 gives 1.
            decimal magnitude = (decimal)Math.Pow(10, Math.Floor(Math.Log10((double)roughStep)));
            // The first of 1, 2 and 5 times magnitude that reaches roughStep wins: 22 becomes 50
            // because 10 and 20 are smaller; an exact power of ten is returned as is.
            foreach (var factor in new[] { 1m, 2m, 5m })
            {
                if (factor * magnitude >= roughStep)
                {
                    return factor * magnitude;
                }
            }
            // Used when none of the three factors reaches roughStep.
            return 10m * magnitude;
        }

        #endregion
    }
}
