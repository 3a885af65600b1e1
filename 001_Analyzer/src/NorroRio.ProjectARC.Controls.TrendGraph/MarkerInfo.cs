/*
 * Controls how the plot points of a data series are marked. A MarkerInfo holds one marker's shape,
 * color, size and priority, draws itself centered on a point, and reports every effective change
 * to its owning Series as "Markers" through OnPropertyChanged. MarkerCollection owns one normal
 * marker and four alarm markers, picks for each point which one to draw from that point's active
 * alarms, and enumerates them in a fixed order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// プロット点に描画するマーカーの設定を表します。
    /// </summary>
    public class MarkerInfo
    {
        private MarkerStyle _style;
        private Color _color;
        private float _size;
        private int _priority;
        /// <summary>
        /// The series that receives every change notification; it is set once at construction.
        /// </summary>
        private readonly Series _owner;

        internal MarkerInfo(Series owner, MarkerStyle style, Color color, float size, int priority)
        {
            _owner = owner;
            _style = style;
            _color = color;
            _size = size;
            _priority = priority;
        }

        /// <summary>
        /// マーカーの形状を取得または設定します。
        /// </summary>
        public MarkerStyle Style
        {
            get { return _style; }
            set { if (_style != value) { _style = value; this.OnChanged(); } }
        }

        /// <summary>
        /// マーカーの色を取得または設定します。
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { if (_color != value) { _color = value; this.OnChanged(); } }
        }

        /// <summary>
        /// マーカーの大きさ（ピクセル）を取得または設定します。
        /// </summary>
        public float Size
        {
            get { return _size; }
            set { if (_size != value) { _size = value; this.OnChanged(); } }
        }

        /// <summary>
        /// 警報マーカーの優先度を取得または設定します。複数の警報が発生している点には、値の小さい警報のマーカーを描画します。
        /// </summary>
        public int Priority
        {
            get { return _priority; }
            set { if (_priority != value) { _priority = value; this.OnChanged(); } }
        }

        /// <summary>
        /// 指定した位置を中心にマーカーを描画します。
        /// </summary>
        public void Draw(Graphics graphics, int x, int y)
        {
            this.Draw(graphics, new PointF(x, y));
        }

        internal void Draw(Graphics graphics, PointF center)
        {
            // A square of side Size centered on the point: size 5 at (10, 10) gives a 5 by 5 box
            // starting at (7.5, 7.5).
            RectangleF bounds = new RectangleF(center.X - _size / 2.0f, center.Y - _size / 2.0f, _size, _size);
            _style.Draw(graphics, _color, new RectangleF[] { bounds });
        }

        private void OnChanged()
        {
            _owner.OnPropertyChanged("Markers");
        }
    }

    /// <summary>
    /// データ系列の通常マーカーと警報1～4のマーカーをまとめて表します。
    /// </summary>
    public class MarkerCollection : IEnumerable<MarkerInfo>
    {
        private readonly MarkerInfo[] _alarms;

        internal MarkerCollection(Series owner)
        {
            // The normal marker starts black at size 5 with style None, and has the largest
            // possible priority value.
            this.Normal = new MarkerInfo(owner, MarkerStyle.None, Color.Black, 5.0f, int.MaxValue);
            _alarms = new MarkerInfo[4];
            for (int i = 0; i < _alarms.Length; i++)
            {
                // Alarms 1 to 4 get priorities 3, 2, 1 and 0, so by default the higher-numbered
                // alarm wins; each starts red at size 7 with style None.
                _alarms[i] = new MarkerInfo(owner, MarkerStyle.None, Color.Red, 7.0f, _alarms.Length - 1 - i);
            }
        }

        /// <summary>
        /// 警報の発生していない点のマーカーを取得します。
        /// </summary>
        public MarkerInfo Normal { get; private set; }

        /// <summary>
        /// 警報1が発生している点のマーカーを取得します。
        /// </summary>
        public MarkerInfo Alarm1 { get { return _alarms[0]; } }

        /// <summary>
        /// 警報2が発生している点のマーカーを取得します。
        /// </summary>
        public MarkerInfo Alarm2 { get { return _alarms[1]; } }

        /// <summary>
        /// 警報3が発生している点のマーカーを取得します。
        /// </summary>
        public MarkerInfo Alarm3 { get { return _alarms[2]; } }

        /// <summary>
        /// 警報4が発生している点のマーカーを取得します。
        /// </summary>
        public MarkerInfo Alarm4 { get { return _alarms[3]; } }

        /// <summary>
        /// 指定した点に描画するマーカーを取得します。発生中の警報のうち形状が設定された最も優先度の高いマーカー、なければ通常マーカーです。
        /// </summary>
        internal MarkerInfo GetMarker(PlotData data)
        {
            // Alarms are numbered from 1 in PlotData and from 0 here. An active alarm counts only
            // if its style is set; among those the smallest Priority wins, and a tie keeps the
            // lower-numbered alarm. Example: alarms 1 and 3 active, both with styles set and
            // default priorities 3 and 1, pick Alarm3.
            MarkerInfo result = null;
            for (int i = 0; i < _alarms.Length; i++)
            {
                MarkerInfo marker = _alarms[i];
                if (data.GetAlarm(i + 1) && marker.Style != MarkerStyle.None
                    && (result == null || marker.Priority < result.Priority))
                {
                    result = marker;
                }
            }
            // If no alarm qualifies, the normal marker is returned even when its style is None.
            return result ?? this.Normal;
        }

        /// <summary>
        /// 通常マーカー、警報1～4のマーカーの順に列挙します。
        /// </summary>
        public IEnumerator<MarkerInfo> GetEnumerator()
        {
            yield return this.Normal;
            foreach (MarkerInfo marker in _alarms)
            {
                yield return marker;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator reuses the generic iterator, so both yield the same five
            // markers.
            return this.GetEnumerator();
        }
    }
}
