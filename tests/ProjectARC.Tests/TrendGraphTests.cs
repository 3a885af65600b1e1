/*
 * Checks the trend graph control on its own: which marker an alarmed point is drawn with, and how
 * the time axis spans, scrolls and hit-tests. It also checks where the legend goes in a split
 * container and whether trend settings and attached messages survive serialization. CreateGraph
 * gives the tests one fixed layout: a 600 by 400 graph with a left and a right scale and a
 * 60-sample, one-second time axis starting at T0. That makes times and pixel positions in the
 * asserts exact. Drawing and round trips run in memory, on a Bitmap or a MemoryStream.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Analyzer;
using NorroRio.ProjectARC.Analyzer.Config;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.WindowsForms;
using Xunit;

namespace ProjectARC.Tests
{
    public class TrendGraphTests
    {
        /// <summary>
        /// Fixed start of the time axis, so every expected time is T0 plus whole seconds.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 5, 1, 10, 0, 0);

        private static TrendGraph CreateGraph(int seriesCount)
        {
            var graph = new TrendGraph { Size = new Size(600, 400) };
            graph.AxisScales.Add(new AxisScale { Name = "Axis1" });
            graph.AxisScales.Add(new AxisScale { Name = "Axis2", Direction = AxisDirection.Right });
            graph.AxisTime.AxisType = AxisTimeType.ScrollAndSampling;
            graph.AxisTime.StartTime = T0;
            graph.AxisTime.DataInterval = TimeSpan.FromSeconds(1);
            // With 60 samples one second apart, the displayed span ends at T0 + 60 s, as the axis
            // test asserts.
            graph.AxisTime.DataCount = 60;
            for (int i = 0; i < seriesCount; i++)
            {
                // Series are named S0, S1 and so on; the attached series message refers to S0 by
                // that name.
                graph.Series.Add(new Series { Name = "S" + i, AutoDivide = true, EqualInterval = TimeSpan.FromSeconds(1) });
            }
            return graph;
        }

        /// <summary>
        /// Draws one point at T0 + 30 s and scans the bitmap for the marker colours. No alarm gives
        /// the blue normal marker and Alarm1 the lime marker. Alarm1 together with Alarm2 gives the
        /// red Alarm2 marker, since its priority 0 is taken before Alarm1's priority 1.
        /// </summary>
        [Fact]
        public void AlarmedPointIsDrawnWithItsHighestPriorityAlarmMarker()
        {
            var graph = CreateGraph(1);
            // With no rule lines, the colours the scan finds are expected to come from the point's
            // marker alone.
            graph.Rule.ScaleInterval = RuleInterval.None;
            graph.Rule.TimeInterval = RuleInterval.None;
            Series series = graph.Series[0];
            series.Style = SeriesStyle.Fine;
            series.Markers.Normal.Style = MarkerStyle.SquareSolid;
            series.Markers.Normal.Color = Color.Blue;
            series.Markers.Alarm1.Style = MarkerStyle.CircleSolid;
            series.Markers.Alarm1.Color = Color.Lime;
            series.Markers.Alarm1.Priority = 1;
            series.Markers.Alarm2.Style = MarkerStyle.CircleSolid;
            series.Markers.Alarm2.Color = Color.Red;
            series.Markers.Alarm2.Priority = 0;
            // Every marker, normal and alarm, is set to size 9 so that a drawn marker covers
            // enough pixels to be found.
            foreach (MarkerInfo marker in series.Markers)
            {
                marker.Size = 9;
            }

            // Replaces the series' points with the one given, renders the whole graph, and returns
            // each distinct marker colour found in any pixel.
            Func<PlotData, Color[]> draw = data =>
            {
                series.PlotData.Clear();
                series.PlotData.Add(data);
                using (var bitmap = new Bitmap(600, 400))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        graph.Render(graphics, new Rectangle(0, 0, 600, 400));
                    }
                    var colors = new List<Color>();
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        for (int y = 0; y < bitmap.Height; y++)
                        {
                            Color c = bitmap.GetPixel(x, y);
                            if (c.ToArgb() == Color.Red.ToArgb() || c.ToArgb() == Color.Blue.ToArgb() || c.ToArgb() == Color.Lime.ToArgb())
                            {
                                colors.Add(Color.FromArgb(c.ToArgb()));
                            }
                        }
                    }
                    return colors.Distinct().ToArray();
                }
            };

            Assert.Equal(new[] { Color.Blue.ToArgb() }, draw(new PlotData(T0.AddSeconds(30), 50, false, false, false, false)).Select(r => r.ToArgb()));
            Assert.Equal(new[] { Color.Lime.ToArgb() }, draw(new PlotData(T0.AddSeconds(30), 50, true, false, false, false)).Select(r => r.ToArgb()));
            var both = new PlotData(T0.AddSeconds(30), 50, true, true, false, false);
            Assert.Equal(new[] { Color.Red.ToArgb() }, draw(both).Select(r => r.ToArgb()));
            // GetAlarmDisplay lists the numbers of the point's active alarms, here 1 and 2.
            Assert.Equal("1,2", series.GetAlarmDisplay(both));

            // a point without a value is neither drawn nor counted as normal
            var empty = new PlotData(T0.AddSeconds(30), double.NaN, true, false, false, false);
            // A NaN value is drawn as nothing, even with Alarm1 set.
            Assert.Empty(draw(empty));
            Assert.False(empty.IsNormal);
            Assert.Equal(string.Empty, empty.ToString(DataFormat.Float));
        }

        /// <summary>
        /// Uses the 60-sample axis from CreateGraph to check the span and a 20 s display window
        /// before and after scrolling to the end. It also checks that the view follows a moved
        /// start time, and hit tests on the scales and the plot area.
        /// </summary>
        [Fact]
        public void TimeAxisSpansTheSamplesZoomsScrollsToTheLatestAndHitsAScaleOnClick()
        {
            var graph = CreateGraph(1);
            Assert.Equal(T0.AddSeconds(60), graph.AxisTime.GetDisplayEnd());
            Assert.Equal(TimeSpan.FromSeconds(60), graph.GetView().Visible);

            // a shorter display span scrolls only while manual scrolling is enabled
            graph.AxisTime.Display = TimeSpan.FromSeconds(20);
            graph.EnabledManual = true;
            graph.ManualEnables = ManualEnables.Scroll | ManualEnables.DivideAxis;
            Assert.Equal(T0, graph.GetView().Start);
            // Scrolling to the end keeps the 20 s window, which now ends at T0 + 60 s and so
            // starts at T0 + 40 s.
            graph.ScrollToEnd();
            Assert.Equal(T0.AddSeconds(60), graph.GetView().End);
            Assert.Equal(TimeSpan.FromSeconds(20), graph.GetView().Visible);

            // the recorder moves the start time as data arrives: the view keeps showing the latest samples
            graph.AxisTime.StartTime = T0.AddSeconds(30);
            // The axis still spans 60 samples, so from a start of T0 + 30 s the view ends at T0 +
            // 90 s.
            Assert.Equal(T0.AddSeconds(90), graph.GetView().End);

            // a click on the left strip is a click on the first scale, on the right strip the second
            HitInfo left = graph.HitTest(new Point(40, 200)).First();
            Assert.Equal(HitInfo.HitElements.None, left.Elements);
            // x = 40 lies in the left scale strip: the hit names no graph element, only the first
            // scale as its object.
            Assert.Equal(0, graph.AxisScales.IndexOf((AxisScale)left.Object));
            HitInfo right = graph.HitTest(new Point(graph.Width - 40, 200)).First();
            Assert.Same(graph.AxisScales[1], right.Object);
            // The middle of the graph is plot area.
            Assert.Equal(HitInfo.HitElements.PlotArea, graph.HitTest(new Point(300, 150)).First().Elements);
        }

        /// <summary>
        /// Moves the legend and the graph between the panels of a split container. Left puts the
        /// legend in Panel1 beside the graph, Bottom keeps it in Panel2 under the graph, and Delete
        /// collapses Panel2, leaving the graph in Panel1.
        /// </summary>
        [Fact]
        public void LegendIsPlacedOnTheConfiguredSideOrHidden()
        {
            using (var split = new SplitContainer { Size = new Size(800, 400) })
            {
                var graph = new TrendGraph();
                var legends = new TrendLegends { TrendGraph = graph };
                split.Panel1.Controls.Add(graph);
                split.Panel2.Controls.Add(legends);

                LayoutSupporter.SetPosition(split, graph, legends, ViewPositionType.Left);
                Assert.Equal(Orientation.Vertical, split.Orientation);
                Assert.Same(split.Panel1, legends.Parent);
                Assert.Same(split.Panel2, graph.Parent);
                // The legend panel gets less than half of the 800-pixel width.
                Assert.True(split.SplitterDistance < 400);

                LayoutSupporter.SetPosition(split, graph, legends, ViewPositionType.Bottom);
                Assert.Equal(Orientation.Horizontal, split.Orientation);
                Assert.Same(split.Panel2, legends.Parent);
                Assert.False(split.Panel2Collapsed);

                LayoutSupporter.SetPosition(split, graph, legends, ViewPositionType.Delete);
                Assert.True(split.Panel2Collapsed);
                Assert.Same(split.Panel1, graph.Parent);
            }
        }

        /// <summary>
        /// Round-trips a trend config and attached info through MemoryStreams. Set values come
        /// back, while unset colours read back as null and an unset dot style as Nothing.
        /// </summary>
        [Fact]
        public void TrendSettingsAndAttachedMessagesSurviveTheirFileEntries()
        {
            // the setting dialogs build their combo maps from every enum value
            Enum.GetValues(typeof(MarkerSizeType)).Cast<MarkerSizeType>().ToDictionary(r => r, r => r.GetDisplayName());
            Enum.GetValues(typeof(SeriesStyle)).Cast<SeriesStyle>().ToDictionary(r => r, r => r.GetDisplay());
            Enum.GetValues(typeof(SeriesThickness)).Cast<SeriesThickness>().ToDictionary(r => r, r => r.GetDisplayName());
            Enum.GetValues(typeof(AxisDirection)).Cast<AxisDirection>().ToDictionary(r => r, r => r.GetDisplayName());
            Enum.GetValues(typeof(ScaleDivide)).Cast<ScaleDivide>().ToDictionary(r => r, r => r.GetValue().ToString());

            var config = new TrendConfig();
            // Record 2 sets only its line style and its Alarm3 marker; its dot style is left
            // unset.
            var record = new NorroRio.ProjectARC.Analyzer.TrendSeriesConfigRecord(2) { LineStyle = SeriesStyle.MultipleDash, Alarm3Style = MarkerStyle.Star };
            config.Series.Records.Add(record);
            config.Area.RuleInterval = RuleInterval.Minute;
            config.Axis.Axis2.Divide = ScaleDivide.None;
            var read = new TrendConfig();
            using (var stream = new MemoryStream())
            {
                config.Serialize(stream);
                // Rewound so Deserialize reads from the start of what Serialize wrote.
                stream.Position = 0;
                read.Deserialize(stream);
            }
            var readRecord = read.Series.Records.Single();
            Assert.Equal(MarkerStyle.Nothing, readRecord.DotStyle);
            Assert.Equal(SeriesStyle.MultipleDash, readRecord.LineStyle);
            Assert.Equal(MarkerStyle.Star, readRecord.Alarm3Style);
            Assert.Equal(RuleInterval.Minute, read.Area.RuleInterval);
            Assert.Equal(ScaleDivide.None, read.Axis.Axis2.Divide);

            // Message objects come from their MessageType and are cast to the concrete type that
            // kind produces.
            var scale = (ScaleMessageInfo)MessageType.Scale.Create();
            scale.Text = "上限";
            scale.Time = T0;
            scale.Value = 12.5;
            scale.ScaleName = "Axis2";
            scale.ForeColor = Color.Red;
            scale.Position.Layout = LayoutPosition.Center;
            scale.Border.Style = NorroRio.ProjectARC.Controls.TrendGraph.BorderStyle.Dot;
            var series = (SeriesMessageInfo)MessageType.Series.Create();
            series.Text = "ピーク";
            series.Time = T0.AddMinutes(1);
            series.SeriesName = "S0";
            var info = new TrendAttachedInfo();
            info.MessageList.Add(scale);
            info.MarkerTextList.Add(series);
            // One stroke of two points, at T0 and T0 + 5 s, with scale values 10 and 20.
            info.ScriptImageList.Add(new ScriptMetaData(new List<ScriptData>
            {
                new ScriptData(3, Color.Orange, new List<ScriptInfo> { new ScriptInfo(T0, 10f), new ScriptInfo(T0.AddSeconds(5), 20f) }),
            }));

            // An empty instance that Deserialize fills; the serializer for writing is built around
            // info.
            var attached = new SerializeTrendAttachedInfo();
            using (var stream = new MemoryStream())
            {
                new SerializeTrendAttachedInfo(info).Serialize(stream);
                stream.Position = 0;
                attached.Deserialize(stream);
            }
            var readScale = (ScaleMessageInfo)attached.Info.MessageList.Single();
            Assert.Equal(new object[] { "上限", T0, 12.5, "Axis2", Color.Red.ToArgb(), LayoutPosition.Center },
                new object[] { readScale.Text, readScale.Time, readScale.Value, readScale.ScaleName, readScale.ForeColor.ToArgb(), readScale.Position.Layout });
            Assert.Equal(NorroRio.ProjectARC.Controls.TrendGraph.BorderStyle.Dot, readScale.Border.Style);
            // The back colour was never set and comes back null rather than as a default colour.
            Assert.Null(readScale.SourceBackColor);
            var readSeries = (SeriesMessageInfo)attached.Info.MarkerTextList.Single();
            Assert.Equal("S0", readSeries.SeriesName);
            Assert.Null(readSeries.SourceForeColor);
            ScriptData stroke = attached.Info.ScriptImageList.Single().Datas.Single();
            Assert.Equal(new[] { 10f, 20f }, stroke.Scripts.Select(r => r.Scale));
            Assert.Equal(Color.Orange.ToArgb(), stroke.Color.ToArgb());
        }
    }
}
