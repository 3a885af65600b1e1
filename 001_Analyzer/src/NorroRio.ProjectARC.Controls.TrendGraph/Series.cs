/*
 * Holds one data series: its display settings, its time-ordered plot points, its markers and its
 * legend, and routes every change back to the graph. Property setters act only when the value
 * actually changes. They then call OnPropertyChanged, which goes through the owning
 * SeriesCollection; the collection raises its PropertyChanged event and asks the graph to redraw.
 * Edits to PlotDataCollection instead call OnDataChanged, which reaches the graph's OnModelChanged
 * without raising that event. A series with no Owner keeps its settings silently. The binary
 * searches in PlotDataCollection assume ascending time order, and GetPlotData and IsGap build on
 * them for cursor lookup and for breaking lines.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// トレンドグラフに描画する1つのデータ系列を表します。
    /// </summary>
    public class Series
    {
        private string _name;
        private bool _visible = true;
        private bool _autoDivide;
        /// <summary>
        /// Zero, the default, turns gap detection off in IsGap, whatever AutoDivide says.
        /// </summary>
        private TimeSpan _equalInterval = TimeSpan.Zero;
        private string _axisScaleName;
        private SeriesStyle _style = SeriesStyle.Line;
        private Color _color = Color.Black;
        private float _width = 1.0f;

        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        public Series()
        {
            // Each child receives this series so its own changes can be reported through
            // OnPropertyChanged or OnDataChanged.
            this.Markers = new MarkerCollection(this);
            this.PlotData = new PlotDataCollection(this);
            this.Legend = new SeriesLegend(this);
        }

        /// <summary>
        /// 所属するコレクションを取得します。
        /// </summary>
        internal SeriesCollection Owner { get; set; }

        /// <summary>
        /// 系列名を取得または設定します。
        /// </summary>
        public string Name
        {
            get { return _name; }
            // Assigning the current value raises nothing; only a real change notifies the owner.
            set { if (_name != value) { _name = value; this.OnPropertyChanged("Name"); } }
        }

        /// <summary>
        /// コレクション内の位置を取得します。コレクションに属していないときは -1 です。
        /// </summary>
        public int Index
        {
            // Found by a linear IndexOf on the owner, so the value shifts when earlier series are
            // removed; a detached series gives -1.
            get { return (this.Owner != null) ? this.Owner.IndexOf(this) : -1; }
        }

        /// <summary>
        /// 表示するかどうかを取得または設定します。
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { if (_visible != value) { _visible = value; this.OnPropertyChanged("Visible"); } }
        }

        /// <summary>
        /// <see cref="EqualInterval"/>を超えてデータが途切れたところで線を分けるかどうかを取得または設定します。
        /// </summary>
        public bool AutoDivide
        {
            get { return _autoDivide; }
            set { if (_autoDivide != value) { _autoDivide = value; this.OnPropertyChanged("AutoDivide"); } }
        }

        /// <summary>
        /// データの記録間隔を取得または設定します。
        /// </summary>
        public TimeSpan EqualInterval
        {
            get { return _equalInterval; }
            set { if (_equalInterval != value) { _equalInterval = value; this.OnPropertyChanged("EqualInterval"); } }
        }

        /// <summary>
        /// 値の位置を決める目盛りの名前を取得または設定します。
        /// </summary>
        public string AxisScaleName
        {
            get { return _axisScaleName; }
            set { if (_axisScaleName != value) { _axisScaleName = value; this.OnPropertyChanged("AxisScaleName"); } }
        }

        /// <summary>
        /// 線の種類を取得または設定します。
        /// </summary>
        public SeriesStyle Style
        {
            get { return _style; }
            set { if (_style != value) { _style = value; this.OnPropertyChanged("Style"); } }
        }

        /// <summary>
        /// 線の色を取得または設定します。
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { if (_color != value) { _color = value; this.OnPropertyChanged("Color"); } }
        }

        /// <summary>
        /// 線の太さを取得または設定します。
        /// </summary>
        public float Width
        {
            get { return _width; }
            set { if (_width != value) { _width = value; this.OnPropertyChanged("Width"); } }
        }

        /// <summary>
        /// 通常と警報1～4のマーカーを取得します。
        /// </summary>
        public MarkerCollection Markers { get; private set; }

        /// <summary>
        /// プロット点の一覧（時刻の古い順）を取得します。
        /// </summary>
        public PlotDataCollection PlotData { get; private set; }

        /// <summary>
        /// 凡例に表示する情報を取得します。
        /// </summary>
        public SeriesLegend Legend { get; private set; }

        /// <summary>
        /// 値の位置を決める目盛りを取得します。<see cref="AxisScaleName"/>の目盛りがないときは最初の目盛り、目盛りがなければ null です。
        /// </summary>
        public AxisScale GetAxisScale()
        {
            // A detached series, or one whose collection has no graph, has no scales to search and
            // yields null.
            TrendGraph graph = (this.Owner != null) ? this.Owner.Graph : null;
            if (graph == null)
            {
                return null;
            }
            // The first scale whose Name equals AxisScaleName wins. When no name matches, the
            // first scale is used. When the graph has no scales at all, both lookups give null.
            return graph.AxisScales.FirstOrDefault(r => r.Name == _axisScaleName) ?? graph.AxisScales.FirstOrDefault();
        }

        /// <summary>
        /// プロット点で発生している警報の番号を表示文字列（例: "1,3"）で取得します。警報がなければ空文字列です。
        /// </summary>
        public string GetAlarmDisplay(PlotData data)
        {
            if (data == null)
            {
                return string.Empty;
            }
            // Tests alarm numbers 1 to 4 in order and joins those that are set. For example,
            // alarms 1 and 3 give "1,3". With no alarms the join of an empty sequence is the empty
            // string.
            return string.Join(",", Enumerable.Range(1, 4).Where(r => data.GetAlarm(r)));
        }

        /// <summary>
        /// 2つのプロット点の間隔で線が途切れるかどうかを取得します。
        /// </summary>
        internal bool IsGap(TimeSpan span)
        {
            // A span counts as a gap only when AutoDivide is on, EqualInterval is positive and the
            // span is longer than 1.5 times the interval, computed in integer ticks. Example: with
            // a 10 s interval, 16 s is a gap but exactly 15 s is not.
            return _autoDivide && _equalInterval > TimeSpan.Zero
                && span.Ticks > _equalInterval.Ticks + _equalInterval.Ticks / 2;
        }

        /// <summary>
        /// 指定した時刻の値（その時刻以前で最後のプロット点）を取得します。データが途切れているときやないときは null です。
        /// </summary>
        internal PlotData GetPlotData(DateTime time)
        {
            // UpperBound gives the first index whose Time is later than time, so subtracting one
            // gives the last point at or before time. The result is -1 when the list is empty or
            // every point is later.
            int index = this.PlotData.UpperBound(time) - 1;
            if (index < 0)
            {
                return null;
            }
            PlotData data = this.PlotData[index];
            // Even when an earlier point exists, a time farther from it than the gap threshold
            // returns null. A cursor placed inside a break therefore shows no value.
            return this.IsGap(time - data.Time) ? null : data;
        }

        /// <summary>
        /// Forwards to the owner, which raises the collection's PropertyChanged with this series as
        /// sender and then requests a redraw; nothing happens while the series is detached.
        /// </summary>
        internal void OnPropertyChanged(string propertyName)
        {
            if (this.Owner != null)
            {
                this.Owner.OnItemPropertyChanged(this, propertyName);
            }
        }

        /// <summary>
        /// Requests a redraw directly, without raising PropertyChanged; this needs both an owner
        /// and a graph.
        /// </summary>
        internal void OnDataChanged()
        {
            if (this.Owner != null && this.Owner.Graph != null)
            {
                this.Owner.Graph.OnModelChanged();
            }
        }
    }

    /// <summary>
    /// データ系列の凡例に表示する情報を表します。
    /// </summary>
    public class SeriesLegend
    {
        private readonly Series _owner;
        private int _number;
        private string _text;
        private DataFormat _format;
        private string _unit;

        internal SeriesLegend(Series owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// データ番号を取得または設定します。
        /// </summary>
        public int Number
        {
            get { return _number; }
            // Every legend field reports the single property name "Legend" to the owning series,
            // so listeners can't tell which field changed.
            set { if (_number != value) { _number = value; _owner.OnPropertyChanged("Legend"); } }
        }

        /// <summary>
        /// データ名を取得または設定します。
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { if (_text != value) { _text = value; _owner.OnPropertyChanged("Legend"); } }
        }

        /// <summary>
        /// 値の表示形式を取得または設定します。
        /// </summary>
        public DataFormat Format
        {
            get { return _format; }
            set { if (_format != value) { _format = value; _owner.OnPropertyChanged("Legend"); } }
        }

        /// <summary>
        /// 単位を取得または設定します。
        /// </summary>
        public string Unit
        {
            get { return _unit; }
            set { if (_unit != value) { _unit = value; _owner.OnPropertyChanged("Legend"); } }
        }
    }

    /// <summary>
    /// データ系列のプロット点の一覧を表します。点は時刻の古い順に追加します。
    /// </summary>
    public class PlotDataCollection : Collection<PlotData>
    {
        private readonly Series _owner;

        /// <summary>
        /// Backed by a plain List; inserts are not sorted, so callers must add points in ascending
        /// time order for UpperBound and LowerBound to be correct.
        /// </summary>
        internal PlotDataCollection(Series owner)
            : base(new List<PlotData>())
        {
            _owner = owner;
        }

        /// <summary>
        /// 指定した時刻より後の最初の点の位置を取得します。
        /// </summary>
        internal int UpperBound(DateTime time)
        {
            // Binary search over the half-open range [low, high). Example: with times [1, 2, 2,
            // 3], UpperBound(2) returns 3, the index just past the last 2. It returns Count when
            // no point is later.
            int low = 0;
            int high = this.Count;
            while (low < high)
            {
                int middle = (low + high) / 2;
                if (this.Items[middle].Time <= time)
                {
                    low = middle + 1;
                }
                else
                {
                    high = middle;
                }
            }
            return low;
        }

        /// <summary>
        /// 指定した時刻以降の最初の点の位置を取得します。
        /// </summary>
        internal int LowerBound(DateTime time)
        {
            // The same search, but with a strict comparison, so it stops at the first point not
            // earlier than time. Example: with times [1, 2, 2, 3], LowerBound(2) returns 1.
            int low = 0;
            int high = this.Count;
            while (low < high)
            {
                int middle = (low + high) / 2;
                if (this.Items[middle].Time < time)
                {
                    low = middle + 1;
                }
                else
                {
                    high = middle;
                }
            }
            return low;
        }

        /// <summary>
        /// Every insert, replace, remove and clear notifies once. Adding n points one by one
        /// therefore requests n redraws.
        /// </summary>
        protected override void InsertItem(int index, PlotData item)
        {
            base.InsertItem(index, item);
            _owner.OnDataChanged();
        }

        protected override void SetItem(int index, PlotData item)
        {
            base.SetItem(index, item);
            _owner.OnDataChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _owner.OnDataChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _owner.OnDataChanged();
        }
    }
}
