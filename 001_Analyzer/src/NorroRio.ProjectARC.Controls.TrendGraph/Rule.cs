/*
 * Rule holds the grid-line settings and PlotArea holds the plot background, both owned by the
 * graph passed to their internal constructors. Every setter compares the new value with the
 * current one and calls the graph's OnModelChanged only when it differs, so assigning the same
 * value triggers nothing. HitInfo pairs an element kind with the object found at a location and is
 * built only inside the assembly. HitElements.None has the same value as AxisScale, so the two
 * cannot be told apart.
 */
using System.Drawing;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// グラフ領域に引くルール線（目盛り線）の設定を表します。
    /// </summary>
    public class Rule
    {
        /// <summary>
        /// Every setter dereferences this graph and the constructor does not check it, so it must
        /// not be null.
        /// </summary>
        private readonly TrendGraph _graph;
        /// <summary>
        /// By default both directions use Minute, major lines are Gray and minor lines are
        /// Gainsboro.
        /// </summary>
        private RuleInterval _scaleInterval = RuleInterval.Minute;
        private RuleInterval _timeInterval = RuleInterval.Minute;
        /// <summary>
        /// This starts as null, so AxisScaleName reads as null until it is set.
        /// </summary>
        private string _axisScaleName;
        private Color _majorScaleColor = Color.Gray;
        private Color _minorScaleColor = Color.Gainsboro;
        private Color _majorTimeColor = Color.Gray;
        private Color _minorTimeColor = Color.Gainsboro;

        internal Rule(TrendGraph graph)
        {
            _graph = graph;
        }

        /// <summary>
        /// 値方向のルール線の間隔を取得または設定します。
        /// </summary>
        public RuleInterval ScaleInterval
        {
            get { return _scaleInterval; }
            // The equality check keeps repeated assignments from calling OnModelChanged again.
            set { if (_scaleInterval != value) { _scaleInterval = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 時間方向のルール線の間隔を取得または設定します。
        /// </summary>
        public RuleInterval TimeInterval
        {
            get { return _timeInterval; }
            set { if (_timeInterval != value) { _timeInterval = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 値方向のルール線の位置を決める目盛りの名前を取得または設定します。
        /// </summary>
        public string AxisScaleName
        {
            get { return _axisScaleName; }
            // The string comparison is ordinal by value, so only a different name triggers a
            // notification.
            set { if (_axisScaleName != value) { _axisScaleName = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 値方向の大目盛りのルール線の色を取得または設定します。
        /// </summary>
        public Color MajorScaleColor
        {
            get { return _majorScaleColor; }
            set { if (_majorScaleColor != value) { _majorScaleColor = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 値方向の小目盛りのルール線の色を取得または設定します。
        /// </summary>
        public Color MinorScaleColor
        {
            get { return _minorScaleColor; }
            set { if (_minorScaleColor != value) { _minorScaleColor = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 時間方向の大目盛りのルール線の色を取得または設定します。
        /// </summary>
        public Color MajorTimeColor
        {
            get { return _majorTimeColor; }
            set { if (_majorTimeColor != value) { _majorTimeColor = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 時間方向の小目盛りのルール線の色を取得または設定します。
        /// </summary>
        public Color MinorTimeColor
        {
            get { return _minorTimeColor; }
            set { if (_minorTimeColor != value) { _minorTimeColor = value; _graph.OnModelChanged(); } }
        }
    }

    /// <summary>
    /// トレンドグラフのグラフ領域（データを描画する領域）を表します。
    /// </summary>
    public class PlotArea
    {
        private readonly TrendGraph _graph;
        private Color _backColor = Color.White;

        internal PlotArea(TrendGraph graph)
        {
            _graph = graph;
        }

        /// <summary>
        /// グラフ領域の背景色を取得または設定します。
        /// </summary>
        public Color BackColor
        {
            get { return _backColor; }
            // This follows the same rule as Rule, notifying the graph only when the colour
            // actually changes.
            set { if (_backColor != value) { _backColor = value; _graph.OnModelChanged(); } }
        }
    }

    /// <summary>
    /// トレンドグラフ上の位置にある要素を表します。
    /// </summary>
    public class HitInfo
    {
        /// <summary>
        /// 要素の種類を表します。
        /// </summary>
        public enum HitElements
        {
            /// <summary>
            /// 目盛り（<see cref="HitInfo.Object"/>は<see cref="AxisScale"/>）
            /// </summary>
            AxisScale,

            /// <summary>
            /// 時間軸（<see cref="HitInfo.Object"/>は<see cref="TrendGraph.AxisTime"/>）
            /// </summary>
            AxisTime,

            /// <summary>
            /// グラフ領域（<see cref="HitInfo.Object"/>は<see cref="TrendGraph.PlotArea"/>）
            /// </summary>
            PlotArea,

            /// <summary>
            /// カーソル（<see cref="HitInfo.Object"/>は<see cref="TrendCursor"/>）
            /// </summary>
            Cursor,

            /// <summary>
            /// 目盛り（<see cref="AxisScale"/>と同じ）
            /// </summary>
            None = AxisScale,
        }

        /// <summary>
        /// Both values are stored as given. The documented type of obj depends on elements, for
        /// example a TrendCursor for Cursor.
        /// </summary>
        internal HitInfo(HitElements elements, object obj)
        {
            this.Elements = elements;
            this.Object = obj;
        }

        /// <summary>
        /// 要素の種類を取得します。
        /// </summary>
        public HitElements Elements { get; private set; }

        /// <summary>
        /// 要素のオブジェクトを取得します。
        /// </summary>
        public object Object { get; private set; }
    }
}
