/*
 * Places a trend graph and its legend in the two panels of a SplitContainer according to a
 * ViewPositionType. Left or Top puts the legend in Panel1; Right, Bottom or any other value puts
 * it in Panel2. With Left, Right, Top or Bottom, both panels are shown and the split direction is
 * set. The legend panel keeps its size when the container is resized, and the splitter starts with
 * the legend taking a quarter of the container. With any other value, the legend's panel is
 * collapsed and only the graph shows. Layout is suspended for the whole change and always resumed.
 */
using System;
using System.Windows.Forms;
using NorroRio.ProjectARC.Controls.TrendGraph;

namespace NorroRio.ProjectARC.WindowsForms
{
    /// <summary>
    /// トレンドグラフと凡例の配置を支援します。
    /// </summary>
    public static class LayoutSupporter
    {
        /// <summary>
        /// 凡例の幅の、分割コンテナーの幅に対する割合
        /// </summary>
        private const double LegendRatio = 0.25;

        /// <summary>
        /// 分割コンテナーの一方にトレンドグラフを、もう一方に凡例を指定した位置で配置します。
        /// 表示しない位置のときは凡例のパネルを折りたたみます。
        /// </summary>
        /// <param name="splitContainer">配置先の分割コンテナー</param>
        /// <param name="trendGraph">トレンドグラフ</param>
        /// <param name="trendLegends">凡例（<see cref="TrendLegends"/>、解析の凡例やグラフ）</param>
        /// <param name="position">凡例の表示位置</param>
        public static void SetPosition(SplitContainer splitContainer, TrendGraph trendGraph, Control trendLegends, ViewPositionType position)
        {
            splitContainer.SuspendLayout();
            try
            {
                bool legendFirst = (position == ViewPositionType.Left || position == ViewPositionType.Top);
                SplitterPanel graphPanel = legendFirst ? splitContainer.Panel2 : splitContainer.Panel1;
                SplitterPanel legendPanel = legendFirst ? splitContainer.Panel1 : splitContainer.Panel2;

                trendGraph.Dock = DockStyle.Fill;
                trendLegends.Dock = DockStyle.Fill;
                // A control is only moved when its parent differs, so calling again with the same
                // position does not re-add anything.
                if (trendGraph.Parent != graphPanel)
                {
                    graphPanel.Controls.Add(trendGraph);
                }
                if (trendLegends.Parent != legendPanel)
                {
                    legendPanel.Controls.Add(trendLegends);
                }

                switch (position)
                {
                    case ViewPositionType.Left:
                    case ViewPositionType.Right:
                        splitContainer.Orientation = Orientation.Vertical;
                        break;
                    case ViewPositionType.Top:
                    case ViewPositionType.Bottom:
                        splitContainer.Orientation = Orientation.Horizontal;
                        break;
                    default:
                        // Here legendFirst is false, so the legend sits in Panel2, and collapsing
                        // that panel leaves only the graph visible.
                        splitContainer.Panel1Collapsed = false;
                        splitContainer.Panel2Collapsed = true;
                        // The finally block still runs ResumeLayout on this early return.
                        return;
                }

                splitContainer.Panel1Collapsed = false;
                splitContainer.Panel2Collapsed = false;
                // Fixing the legend's panel means that when the container is resized, the graph's
                // panel takes up the change.
                splitContainer.FixedPanel = legendFirst ? FixedPanel.Panel1 : FixedPanel.Panel2;

                int length = (splitContainer.Orientation == Orientation.Vertical) ? splitContainer.Width : splitContainer.Height;
                int legendLength = (int)(length * LegendRatio);
                // For example, a width of 800 with a 4-pixel splitter gives a legend of 200. On
                // the right, the distance is 800 − 200 − 4 = 596; on the left, it is 200.
                int distance = legendFirst ? legendLength : length - legendLength - splitContainer.SplitterWidth;
                int maximum = length - splitContainer.Panel2MinSize - splitContainer.SplitterWidth;
                // The distance is clamped between Panel1MinSize and the largest value that still
                // leaves Panel2MinSize. When no such value exists, the splitter is left where it
                // was.
                if (maximum >= splitContainer.Panel1MinSize)
                {
                    splitContainer.SplitterDistance = Math.Min(Math.Max(distance, splitContainer.Panel1MinSize), maximum);
                }
            }
            finally
            {
                splitContainer.ResumeLayout();
            }
        }
    }
}
