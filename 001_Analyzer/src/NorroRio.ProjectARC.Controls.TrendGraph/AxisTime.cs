/*
 * Holds the trend graph's time axis settings: the axis mode, the covered time range, the sample
 * spacing, the major tick interval and the axis look. Each setter stores a value only when it
 * changes and then calls TrendGraph.OnModelChanged. GetDisplayEnd and GetMajorInterval derive the
 * end of the range and the tick spacing from these settings, according to the mode. The graph
 * starts and ends time-span drags through the internal On methods, which raise the public drag
 * events with the graph as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// 時間軸の種類を表します。
    /// </summary>
    public enum AxisTimeType
    {
        /// <summary>
        /// <see cref="AxisTime.StartTime"/>から<see cref="AxisTime.EndTime"/>までを表示する
        /// </summary>
        Scroll,

        /// <summary>
        /// <see cref="AxisTime.StartTime"/>から<see cref="AxisTime.DataInterval"/>ごとの<see cref="AxisTime.DataCount"/>個のサンプルを表示する
        /// </summary>
        ScrollAndSampling,
    }

    /// <summary>
    /// トレンドグラフの時間軸を表します。
    /// </summary>
    public class AxisTime
    {
        private readonly TrendGraph _graph;
        private AxisTimeType _axisType = AxisTimeType.Scroll;
        /// <summary>
        /// Starts at 0, so sampling mode covers no time until DataCount is set.
        /// </summary>
        private int _dataCount;
        private TimeSpan _dataInterval = TimeSpan.FromSeconds(1.0);
        private int _majorSpanCount;
        /// <summary>
        /// Starts at zero, so the tick interval comes from MajorSpanCount until this is set.
        /// </summary>
        private TimeSpan _majorInterval = TimeSpan.Zero;
        private TimeSpan _display = TimeSpan.Zero;
        /// <summary>
        /// These defaults are fixed when the axis is created: midnight of that day through one hour
        /// later.
        /// </summary>
        private DateTime _startTime = DateTime.Today;
        private DateTime _endTime = DateTime.Today.AddHours(1.0);
        private int _width = 55;
        private Color _backColor = Color.White;
        private Color _foreColor = Color.Black;
        private Font _font = Control.DefaultFont;

        /// <summary>
        /// Every effective setter calls this graph, so it must not be null.
        /// </summary>
        internal AxisTime(TrendGraph graph)
        {
            _graph = graph;
        }

        /// <summary>
        /// ユーザーが時間軸のドラッグで表示期間の変更を始めたときに発生します。
        /// </summary>
        public event EventHandler BegineDragTimeSpan;

        /// <summary>
        /// ユーザーが時間軸のドラッグで表示期間の変更を終えたときに発生します。
        /// </summary>
        public event EventHandler<ResultEventArgs> EndDragTimeSpan;

        /// <summary>
        /// 時間軸の種類を取得または設定します。
        /// </summary>
        public AxisTimeType AxisType
        {
            get { return _axisType; }
            set { if (_axisType != value) { _axisType = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 表示するサンプル数を取得または設定します（<see cref="AxisTimeType.ScrollAndSampling"/>）。
        /// </summary>
        public int DataCount
        {
            get { return _dataCount; }
            set { if (_dataCount != value) { _dataCount = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// サンプルの時間間隔を取得または設定します。
        /// </summary>
        public TimeSpan DataInterval
        {
            get { return _dataInterval; }
            set { if (_dataInterval != value) { _dataInterval = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 大目盛り1つあたりのサンプル数を取得または設定します。<see cref="MajorInterval"/>が設定されていないときに使います。
        /// </summary>
        public int MajorSpanCount
        {
            get { return _majorSpanCount; }
            set { if (_majorSpanCount != value) { _majorSpanCount = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 大目盛りの時間間隔を取得または設定します。<see cref="TimeSpan.Zero"/>のときは<see cref="MajorSpanCount"/>から決めます。
        /// </summary>
        public TimeSpan MajorInterval
        {
            get { return _majorInterval; }
            set { if (_majorInterval != value) { _majorInterval = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// グラフ領域に表示する期間を取得または設定します。<see cref="TimeSpan.Zero"/>または時間軸の範囲より長いときは範囲全体を表示します。
        /// </summary>
        public TimeSpan Display
        {
            get { return _display; }
            set { if (_display != value) { _display = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 時間軸の範囲の開始日時を取得または設定します。
        /// </summary>
        public DateTime StartTime
        {
            get { return _startTime; }
            set { if (_startTime != value) { _startTime = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 時間軸の範囲の終了日時を取得または設定します（<see cref="AxisTimeType.Scroll"/>）。
        /// </summary>
        public DateTime EndTime
        {
            get { return _endTime; }
            set { if (_endTime != value) { _endTime = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 時間軸の高さ（縦方向の表示では幅）をピクセルで取得または設定します。
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { if (_width != value) { _width = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// グラフ領域の外側の背景色を取得または設定します。
        /// </summary>
        public Color BackColor
        {
            get { return _backColor; }
            set { if (_backColor != value) { _backColor = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 時刻の文字色を取得または設定します。
        /// </summary>
        public Color ForeColor
        {
            get { return _foreColor; }
            set { if (_foreColor != value) { _foreColor = value; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 時刻のフォントを取得または設定します。
        /// </summary>
        public Font Font
        {
            get { return _font; }
            // A null font is stored as Control.DefaultFont.
            set { if (_font != value) { _font = value ?? Control.DefaultFont; _graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 時間軸の範囲の終了日時を取得します。
        /// </summary>
        public DateTime GetDisplayEnd()
        {
            if (_axisType == AxisTimeType.ScrollAndSampling)
            {
                // Sampling mode ignores EndTime and takes StartTime plus DataInterval times
                // DataCount: start 10:00, interval 1 s and count 600 give 10:10. A negative count
                // counts as 0, so the end equals the start.
                return _startTime + TimeSpan.FromTicks(_dataInterval.Ticks * Math.Max(0, _dataCount));
            }
            // Returned as stored, with no check that it comes after StartTime.
            return _endTime;
        }

        /// <summary>
        /// 大目盛りの時間間隔を取得します。
        /// </summary>
        internal TimeSpan GetMajorInterval()
        {
            // An explicit positive MajorInterval wins; a zero or negative value counts as unset.
            if (_majorInterval > TimeSpan.Zero)
            {
                return _majorInterval;
            }
            if (_majorSpanCount > 0 && _dataInterval > TimeSpan.Zero)
            {
                // Otherwise the interval spans that many samples: DataInterval 1 s with
                // MajorSpanCount 60 gives one minute.
                return TimeSpan.FromTicks(_dataInterval.Ticks * _majorSpanCount);
            }
            // Zero when neither setting gives a positive interval, for example when MajorSpanCount
            // is 0.
            return TimeSpan.Zero;
        }

        internal void OnBegineDragTimeSpan()
        {
            EventHandler handler = this.BegineDragTimeSpan;
            if (handler != null)
            {
                // Handlers receive the graph, not this axis, as the sender.
                handler(_graph, EventArgs.Empty);
            }
        }

        internal void OnEndDragTimeSpan(bool result)
        {
            EventHandler<ResultEventArgs> handler = this.EndDragTimeSpan;
            if (handler != null)
            {
                // The drag outcome flag is passed to handlers inside ResultEventArgs.
                handler(_graph, new ResultEventArgs(result));
            }
        }
    }
}
