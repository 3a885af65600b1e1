/*
 * Models vertical cursors that mark a time on the trend graph, plus the set of three cursors a
 * graph owns. Setters act only on a real change. Each raises its specific events and then asks the
 * graph to redraw. Moved fires only when the graph calls OnMoved. Each cursor reads series values
 * through Series.GetPlotData. CursorCollection creates cursors A (blue), B (green) and an unnamed
 * red one. It also extracts, per series, the points lying between A and B.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// トレンドグラフ上でドラッグして時刻を指す縦線のカーソルを表します。
    /// </summary>
    public class TrendCursor
    {
        private readonly TrendGraph _graph;
        private Color _color;
        private float _width = 1.0f;
        /// <summary>
        /// Null means the cursor is hidden and not drawn.
        /// </summary>
        private DateTime? _time;

        internal TrendCursor(TrendGraph graph, string name, Color color)
        {
            _graph = graph;
            this.Name = name;
            _color = color;
        }

        /// <summary>
        /// 時刻が変更されたときに発生します（ドラッグ中も発生します）。
        /// </summary>
        public event EventHandler TimeChanged;

        /// <summary>
        /// 色が変更されたときに発生します。
        /// </summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// ユーザーがカーソルのドラッグを終えたときに発生します。
        /// </summary>
        public event EventHandler Moved;

        /// <summary>
        /// カーソルが表示されたとき（時刻が設定されたとき）に発生します。
        /// </summary>
        public event EventHandler Shown;

        /// <summary>
        /// カーソルが非表示になったとき（時刻が null になったとき）に発生します。
        /// </summary>
        public event EventHandler Hidden;

        /// <summary>
        /// カーソルの名前（"A"、"B"）を取得します。
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// カーソルの色を取得または設定します。
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                if (_color != value)
                {
                    _color = value;
                    Raise(this.ColorChanged);
                    // ColorChanged runs before the redraw request, so its subscribers see the new
                    // color first.
                    _graph.OnModelChanged();
                }
            }
        }

        /// <summary>
        /// カーソルの線の太さを取得または設定します。
        /// </summary>
        public float Width
        {
            get { return _width; }
            set { if (_width != value) { _width = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// カーソルの指す時刻を取得または設定します。null のときカーソルは表示されません。
        /// </summary>
        public DateTime? Time
        {
            get { return _time; }
            set
            {
                if (_time != value)
                {
                    // Both flags are computed from the old value before it is overwritten.
                    // Example: null to 10:00 sets shown; 10:00 to null sets hidden; 10:00 to 11:00
                    // sets neither.
                    bool shown = !_time.HasValue && value.HasValue;
                    bool hidden = _time.HasValue && !value.HasValue;
                    _time = value;
                    // Order of events: TimeChanged always, then Shown or Hidden, then the redraw
                    // request.
                    Raise(this.TimeChanged);
                    if (shown)
                    {
                        Raise(this.Shown);
                    }
                    if (hidden)
                    {
                        Raise(this.Hidden);
                    }
                    _graph.OnModelChanged();
                }
            }
        }

        /// <summary>
        /// 各系列のカーソル位置の値（カーソルの時刻以前で最後のプロット点）を取得します。
        /// カーソルが非表示のときや値がないときは、その系列の値が null になります。
        /// </summary>
        public IDictionary<Series, PlotData> GetPlotData()
        {
            // Every series in the graph gets a key. Its value is null when the cursor is hidden or
            // when GetPlotData finds no value, for example before the first point or inside a gap.
            Dictionary<Series, PlotData> result = new Dictionary<Series, PlotData>();
            foreach (Series series in _graph.Series)
            {
                result[series] = _time.HasValue ? series.GetPlotData(_time.Value) : null;
            }
            return result;
        }

        /// <summary>
        /// Raised only when the graph calls this; changing Time alone never fires Moved.
        /// </summary>
        internal void OnMoved()
        {
            Raise(this.Moved);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// トレンドグラフのカーソルAとカーソルBを表します。
    /// </summary>
    public class CursorCollection
    {
        internal CursorCollection(TrendGraph graph)
        {
            this.CursorA = new TrendCursor(graph, "A", Color.Blue);
            this.CursorB = new TrendCursor(graph, "B", Color.Green);
            // The empty name is what makes DrawCursors draw this cursor as a line without a label.
            this.Cursor = new TrendCursor(graph, string.Empty, Color.Red);
            this.Graph = graph;
        }

        private TrendGraph Graph { get; set; }

        /// <summary>
        /// カーソルAを取得します。
        /// </summary>
        public TrendCursor CursorA { get; private set; }

        /// <summary>
        /// カーソルBを取得します。
        /// </summary>
        public TrendCursor CursorB { get; private set; }

        /// <summary>
        /// 名前のない（ラベルを描画しない）カーソルを取得します。一覧表示の行など、解析以外の時刻を指すのに使います。
        /// </summary>
        public TrendCursor Cursor { get; private set; }

        /// <summary>
        /// 各系列のカーソルAとカーソルBの間（両端を含む）のプロット点を取得します。
        /// どちらかのカーソルが非表示のときは、各系列とも点がありません。
        /// </summary>
        public IDictionary<Series, IEnumerable<PlotData>> GetPlotDatas()
        {
            Dictionary<Series, IEnumerable<PlotData>> result = new Dictionary<Series, IEnumerable<PlotData>>();
            DateTime? a = this.CursorA.Time;
            DateTime? b = this.CursorB.Time;
            foreach (Series series in this.Graph.Series)
            {
                if (a.HasValue && b.HasValue)
                {
                    // The two times are ordered so either cursor may be the earlier one.
                    DateTime start = (a.Value <= b.Value) ? a.Value : b.Value;
                    DateTime end = (a.Value <= b.Value) ? b.Value : a.Value;
                    // LowerBound at the start and UpperBound at the end include points exactly on
                    // either cursor. Example: with times [10, 20, 30, 40], A = 35 and B = 15 give
                    // start 15 and end 35. That yields first = 1 and last = 3, so the points at 20
                    // and 30 are taken.
                    int first = series.PlotData.LowerBound(start);
                    int last = series.PlotData.UpperBound(end);
                    // ToList takes a snapshot, so later edits to PlotData don't change the
                    // returned sequence.
                    result[series] = series.PlotData.Skip(first).Take(last - first).ToList();
                }
                else
                {
                    // With either cursor hidden, each series still has a key, but its sequence is
                    // empty.
                    result[series] = Enumerable.Empty<PlotData>();
                }
            }
            return result;
        }

        /// <summary>
        /// カーソルA、カーソルB、名前のないカーソルを列挙します。
        /// </summary>
        internal IEnumerable<TrendCursor> Items
        {
            // The order A, B, unnamed is also the drawing order, so the unnamed cursor paints over
            // the others.
            get { return new[] { this.CursorA, this.CursorB, this.Cursor }; }
        }
    }
}
