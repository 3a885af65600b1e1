/*
 * Implements a Windows Forms trend graph control that owns its axes, series, rule lines, plot
 * area, cursors, messages and scripts, and redraws whenever any of them reports a change through
 * OnModelChanged. GetView turns the time axis range, the display span and the scroll step count
 * into the visible window. CreateLayout maps that window onto pixels, and painting, hit testing
 * and mouse handling all work from that layout. Left-button drags either move a cursor, snapping
 * it to the nearest plotted point, or stretch the time axis to change the display span. The span
 * drag keeps the window's start time fixed. One scroll bar, chosen by orientation, mirrors the
 * scroll position whenever manual scrolling is enabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// 計測データの時間変化を描画するトレンドグラフのコントロールです。
    /// 時間軸、最大4本の値の目盛り、データ系列、ルール線、カーソルA/B、メッセージと手書き線を描画します。
    /// </summary>
    public partial class TrendGraph : Control
    {
        #region private定数
        /// <summary>
        /// カーソルをつかめる距離（ピクセル）
        /// </summary>
        private const int CursorHitMargin = 4;

        /// <summary>
        /// 時間軸のドラッグで表示期間を計算する基準の最小距離（ピクセル）
        /// </summary>
        private const float MinimumDragDistance = 10.0f;
        #endregion

        #region privateフィールド
        /// <summary>
        /// Switching orientation changes which edge takes the scroll bar, which bar is used and
        /// which direction drag distances are measured in.
        /// </summary>
        private Orientation _orientation = Orientation.Horizontal;
        private bool _enabledManual;
        private ManualEnables _manualEnables = ManualEnables.None;
        private int _scrollLargeChange = 10;
        /// <summary>
        /// Stored unclamped at the top end; GetView limits it to MaxPosition each time the view is
        /// computed.
        /// </summary>
        private int _scrollPosition;
        private readonly HScrollBar _hScrollBar;
        private readonly VScrollBar _vScrollBar;
        private bool _scrollBarShown;
        /// <summary>
        /// Set while UpdateScrollBar writes to a bar, so the resulting ValueChanged event is not
        /// fed back into ScrollPosition.
        /// </summary>
        private bool _updatingScrollBar;

        /// <summary>
        /// Drag state: a non-null _dragCursor means a cursor drag is in progress, and _draggingSpan
        /// means a time-axis span drag is in progress; OnMouseDown sets at most one of them.
        /// </summary>
        private TrendCursor _dragCursor;
        private bool _draggingSpan;
        private bool _dragChanged;
        /// <summary>
        /// Pixel distance along the time axis where the span drag began, together with the span and
        /// view start captured at that moment; every later move is scaled against these, not
        /// against the previous move.
        /// </summary>
        private float _dragOrigin;
        private TimeSpan _dragDisplay;
        private DateTime _dragViewStart;
        #endregion

        #region 初期化
        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        public TrendGraph()
        {
            // Double buffering with all painting done in WM_PAINT avoids flicker, and ResizeRedraw
            // repaints the whole control on resize.
            this.SetStyle(
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);

            // These objects receive the control before the scroll bars below exist, which is why
            // OnModelChanged checks _hScrollBar for null.
            this.AxisScales = new AxisScaleCollection(this);
            this.AxisTime = new AxisTime(this);
            this.Series = new SeriesCollection(this);
            this.Rule = new Rule(this);
            this.PlotArea = new PlotArea(this);
            this.Cursors = new CursorCollection(this);
            this.Messages = new ObservableCollection<MessageInfo>();
            // Any add, remove or replace in Messages or Scripts triggers a scroll bar update and a
            // repaint.
            this.Messages.CollectionChanged += (sender, e) => this.OnModelChanged();
            this.Scripts = new ObservableCollection<ScriptMetaData>();
            this.Scripts.CollectionChanged += (sender, e) => this.OnModelChanged();

            // Both bars are created hidden; UpdateScrollBar shows at most the one matching the
            // orientation.
            _hScrollBar = new HScrollBar();
            _hScrollBar.Visible = false;
            _hScrollBar.ValueChanged += this.ScrollBar_ValueChanged;
            _vScrollBar = new VScrollBar();
            _vScrollBar.Visible = false;
            _vScrollBar.ValueChanged += this.ScrollBar_ValueChanged;
            this.Controls.Add(_hScrollBar);
            this.Controls.Add(_vScrollBar);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 値の目盛りの一覧を取得します。
        /// </summary>
        public AxisScaleCollection AxisScales { get; private set; }

        /// <summary>
        /// 時間軸を取得します。
        /// </summary>
        public AxisTime AxisTime { get; private set; }

        /// <summary>
        /// データ系列の一覧を取得します。
        /// </summary>
        public SeriesCollection Series { get; private set; }

        /// <summary>
        /// ルール線の設定を取得します。
        /// </summary>
        public Rule Rule { get; private set; }

        /// <summary>
        /// グラフ領域を取得します。
        /// </summary>
        public PlotArea PlotArea { get; private set; }

        /// <summary>
        /// カーソルA、カーソルB、名前のないカーソルを取得します。
        /// </summary>
        public CursorCollection Cursors { get; private set; }

        /// <summary>
        /// グラフ領域に表示するメッセージの一覧を取得します。
        /// </summary>
        public ObservableCollection<MessageInfo> Messages { get; private set; }

        /// <summary>
        /// グラフ領域に表示する手書きの図の一覧を取得します。
        /// </summary>
        public ObservableCollection<ScriptMetaData> Scripts { get; private set; }

        /// <summary>
        /// 時間軸の向きを取得または設定します。Horizontal は時間が左から右、Vertical は上から下に進みます。
        /// </summary>
        public Orientation Orientation
        {
            get { return _orientation; }
            set { if (_orientation != value) { _orientation = value; this.OnModelChanged(); } }
        }

        /// <summary>
        /// ユーザーの手動操作（<see cref="ManualEnables"/>）を許可するかどうかを取得または設定します。
        /// </summary>
        public bool EnabledManual
        {
            get { return _enabledManual; }
            set { if (_enabledManual != value) { _enabledManual = value; this.OnModelChanged(); } }
        }

        /// <summary>
        /// 手動操作で許可する機能を取得または設定します。
        /// </summary>
        public ManualEnables ManualEnables
        {
            get { return _manualEnables; }
            set { if (_manualEnables != value) { _manualEnables = value; this.OnModelChanged(); } }
        }

        /// <summary>
        /// 表示期間1つ分のスクロールの段数を取得または設定します。
        /// </summary>
        public int ScrollLargeChange
        {
            get { return _scrollLargeChange; }
            // Clamped to at least 1 because GetView and OnMouseMove divide the visible span by
            // this value.
            set { if (_scrollLargeChange != value) { _scrollLargeChange = Math.Max(1, value); this.OnModelChanged(); } }
        }

        /// <summary>
        /// 時間軸の範囲の先頭から表示位置までのスクロールの段数を取得または設定します。
        /// </summary>
        public int ScrollPosition
        {
            get { return _scrollPosition; }
            // Only negative values are clamped here; values past the end are limited when GetView
            // computes the view.
            set { if (_scrollPosition != value) { _scrollPosition = Math.Max(0, value); this.OnModelChanged(); } }
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// 時間軸の範囲の最後が表示されるようにスクロールします。
        /// </summary>
        public void ScrollToEnd()
        {
            // Writes the field directly and then raises one model change; MaxPosition comes from
            // the view at the current span and step count.
            _scrollPosition = this.GetView().MaxPosition;
            this.OnModelChanged();
        }

        /// <summary>
        /// 指定した位置にある要素を手前のものから順に取得します。
        /// </summary>
        public IEnumerable<HitInfo> HitTest(Point point)
        {
            // Results are in front-to-back order: cursors, then the plot area, then any scale
            // rectangles, then the time axis.
            GraphLayout layout = this.CreateLayout(this.GetGraphBounds());
            List<HitInfo> result = new List<HitInfo>();
            if (layout.Plot.Contains(point))
            {
                float position = layout.GetTimePosition(point);
                foreach (TrendCursor cursor in this.Cursors.Items)
                {
                    // A cursor is hit within the larger of 4 px or half its width plus 2 px along
                    // the time direction; for example, a cursor 10 px wide is hit within 7 px.
                    if (cursor.Time.HasValue
                        && Math.Abs(layout.TimeToPosition(cursor.Time.Value) - position) <= Math.Max(CursorHitMargin, cursor.Width / 2.0f + 2.0f))
                    {
                        result.Add(new HitInfo(HitInfo.HitElements.Cursor, cursor));
                    }
                }
                result.Add(new HitInfo(HitInfo.HitElements.PlotArea, this.PlotArea));
            }
            foreach (KeyValuePair<AxisScale, Rectangle> scale in layout.Scales)
            {
                if (scale.Value.Contains(point))
                {
                    result.Add(new HitInfo(HitInfo.HitElements.AxisScale, scale.Key));
                }
            }
            if (layout.TimeAxis.Contains(point))
            {
                result.Add(new HitInfo(HitInfo.HitElements.AxisTime, this.AxisTime));
            }
            return result;
        }
        #endregion

        #region 内部メソッド
        /// <summary>
        /// 描画内容が変わったときに呼び出され、スクロールバーを更新して再描画します。
        /// </summary>
        internal void OnModelChanged()
        {
            // A change raised before the scroll bars are created, or after disposal, is ignored.
            if (this.IsDisposed || _hScrollBar == null)
            {
                return;
            }
            this.UpdateScrollBar();
            this.Invalidate();
        }

        /// <summary>
        /// 現在の表示範囲を取得します。
        /// </summary>
        internal ViewRange GetView()
        {
            DateTime rangeStart = this.AxisTime.StartTime;
            DateTime rangeEnd = this.AxisTime.GetDisplayEnd();
            // An empty or inverted range is widened to one minute so the divisions below never see
            // a zero range.
            if (rangeEnd <= rangeStart)
            {
                rangeEnd = rangeStart + TimeSpan.FromMinutes(1.0);
            }
            long range = (rangeEnd - rangeStart).Ticks;
            long display = this.AxisTime.Display.Ticks;
            // The visible span is the display span when it is positive and shorter than the range;
            // otherwise the whole range is visible and MaxPosition becomes 0.
            long visible = (display > 0 && display < range) ? display : range;
            long step = Math.Max(1L, visible / _scrollLargeChange);
            // Ceiling division lets the last position reach the range end. For example, a 60 min
            // range with a 10 min display and 10 steps gives a 1 min step and MaxPosition 50. The
            // int.MaxValue / 2 cap leaves headroom for the addition of LargeChange when the scroll
            // bar Maximum is set.
            int maxPosition = (int)Math.Min(int.MaxValue / 2, (range - visible + step - 1) / step);
            int position = Math.Min(Math.Max(0, _scrollPosition), maxPosition);
            DateTime start = rangeStart + TimeSpan.FromTicks(step * position);
            // Because of the rounded-up step count, the last position can overshoot the range end;
            // the window is then pulled back so it ends exactly at rangeEnd.
            if ((start - rangeStart).Ticks + visible > range)
            {
                start = rangeEnd - TimeSpan.FromTicks(visible);
            }
            return new ViewRange(rangeStart, rangeEnd, start, TimeSpan.FromTicks(visible), step, position, maxPosition);
        }

        /// <summary>
        /// 指定した領域にグラフ全体を描画します。
        /// </summary>
        internal void Render(Graphics graphics, Rectangle bounds)
        {
            GraphLayout layout = this.CreateLayout(bounds);
            using (SolidBrush brush = new SolidBrush(this.AxisTime.BackColor))
            {
                // The time axis back color fills the whole bounds, so it also serves as the
                // background behind the scales and the time axis.
                graphics.FillRectangle(brush, bounds);
            }
            this.DrawScales(graphics, layout);
            this.DrawTimeAxis(graphics, layout);
            using (SolidBrush brush = new SolidBrush(this.PlotArea.BackColor))
            {
                graphics.FillRectangle(brush, layout.Plot);
            }

            // Saving the graphics state lets the clip, smoothing mode and pixel offset mode set
            // below be undone even if drawing throws.
            System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
            try
            {
                graphics.SetClip(layout.Plot);
                this.DrawRules(graphics, layout);
                graphics.SmoothingMode = this.Series.SmoothingMode;
                graphics.PixelOffsetMode = this.Series.PixelOffsetMode;
                // Preterite copies are drawn first so that the current series, drawn afterwards,
                // paint over them.
                if (this.Series.ShowPreterite)
                {
                    foreach (Series series in this.Series.Where(r => r.Visible))
                    {
                        this.DrawSeries(graphics, layout, series, this.Series.PreteriteSpan);
                    }
                }
                foreach (Series series in this.Series.Where(r => r.Visible))
                {
                    this.DrawSeries(graphics, layout, series, TimeSpan.Zero);
                }
                // Scripts, messages and cursors are drawn last, in that order, so cursors appear
                // on top of everything else in the plot.
                this.DrawScripts(graphics, layout);
                this.DrawMessages(graphics, layout);
                this.DrawCursors(graphics, layout);
            }
            finally
            {
                graphics.Restore(state);
            }
            using (Pen pen = new Pen(Color.DimGray))
            {
                // The border is drawn after the clip is restored, and is 1 px smaller because
                // DrawRectangle draws the right and bottom edges outside the given width and
                // height.
                graphics.DrawRectangle(pen, layout.Plot.X, layout.Plot.Y, layout.Plot.Width - 1, layout.Plot.Height - 1);
            }
        }
        #endregion

        #region プロテクト
        /// <summary>
        /// グラフを描画します。
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.Render(e.Graphics, this.GetGraphBounds());
        }

        /// <summary>
        /// サイズが変わったときにスクロールバーを配置し直します。
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // ResizeRedraw already repaints the control; this call moves and resizes the visible
            // scroll bar to the new client size.
            this.UpdateScrollBar();
        }

        /// <summary>
        /// カーソルのドラッグ、または時間軸のドラッグによる表示期間の変更を始めます。
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // A cursor hit takes priority over the time axis, so a cursor drag starts even when
            // the time-axis span drag is enabled.
            List<HitInfo> hits = this.HitTest(e.Location).ToList();
            HitInfo cursorHit = hits.FirstOrDefault(r => r.Elements == HitInfo.HitElements.Cursor);
            if (cursorHit != null)
            {
                _dragCursor = (TrendCursor)cursorHit.Object;
                // Capturing the mouse keeps move and up events arriving while the pointer is
                // outside the control.
                this.Capture = true;
            }
            else if (this.CanDragTimeSpan && hits.Any(r => r.Elements == HitInfo.HitElements.AxisTime))
            {
                GraphLayout layout = this.CreateLayout(this.GetGraphBounds());
                // The origin is floored at MinimumDragDistance so the ratio computed in
                // OnMouseMove never divides by zero or by a tiny distance near the axis start.
                _dragOrigin = Math.Max(MinimumDragDistance, layout.GetTimePosition(e.Location));
                _dragDisplay = layout.View.Visible;
                _dragViewStart = layout.View.Start;
                _dragChanged = false;
                _draggingSpan = true;
                this.Capture = true;
                this.AxisTime.OnBegineDragTimeSpan();
            }
        }

        /// <summary>
        /// ドラッグ中のカーソルの時刻、または表示期間を更新します。
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            GraphLayout layout = this.CreateLayout(this.GetGraphBounds());
            if (_dragCursor != null)
            {
                // The position is clamped to the time axis length, so a cursor dragged past either
                // end stops at the edge; SnapTime then moves it to a plotted point inside the
                // view.
                float position = Math.Min(Math.Max(0.0f, layout.GetTimePosition(e.Location)), layout.TimeLength);
                _dragCursor.Time = this.SnapTime(layout.PositionToTime(position), layout.View);
            }
            else if (_draggingSpan)
            {
                float position = Math.Max(MinimumDragDistance, layout.GetTimePosition(e.Location));
                long minimum = Math.Max(TimeSpan.TicksPerSecond, this.AxisTime.DataInterval.Ticks * 2);
                long range = (layout.View.RangeEnd - layout.View.RangeStart).Ticks;
                // The span scales inversely with drag distance. For example, with a 10 min span
                // grabbed at 100 px, dragging to 200 px gives 5 min (zoom in), and dragging back
                // to 50 px gives 20 min.
                long visible = (long)(_dragDisplay.Ticks * (double)_dragOrigin / position);
                // The span stays between one second, or twice the data interval if that is larger,
                // and the full range.
                visible = Math.Min(Math.Max(visible, minimum), range);
                if (visible != layout.View.Visible.Ticks)
                {
                    this.AxisTime.Display = TimeSpan.FromTicks(visible);
                    long step = Math.Max(1L, visible / _scrollLargeChange);
                    // The position is recomputed with the new step so the window keeps the start
                    // time it had at mouse down, rounded down to a whole step.
                    this.ScrollPosition = (int)Math.Min(int.MaxValue / 2, (_dragViewStart - layout.View.RangeStart).Ticks / step);
                    _dragChanged = true;
                }
            }
            else
            {
                // With no drag in progress, the mouse pointer shows a resize shape over anything
                // that can be dragged.
                List<HitInfo> hits = this.HitTest(e.Location).ToList();
                bool horizontal = _orientation == Orientation.Horizontal;
                if (hits.Any(r => r.Elements == HitInfo.HitElements.Cursor)
                    || (this.CanDragTimeSpan && hits.Any(r => r.Elements == HitInfo.HitElements.AxisTime)))
                {
                    this.Cursor = horizontal ? System.Windows.Forms.Cursors.SizeWE : System.Windows.Forms.Cursors.SizeNS;
                }
                else
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        /// <summary>
        /// ドラッグを終えます。
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_dragCursor != null)
            {
                TrendCursor cursor = _dragCursor;
                // The drag field is cleared before OnMoved runs, so anything that handler triggers
                // sees no cursor drag in progress.
                _dragCursor = null;
                this.Capture = false;
                cursor.OnMoved();
            }
            else if (_draggingSpan)
            {
                _draggingSpan = false;
                this.Capture = false;
                // The end notification reports whether any move actually changed the span during
                // this drag.
                this.AxisTime.OnEndDragTimeSpan(_dragChanged);
            }
        }
        #endregion

        #region プライベート
        /// <summary>
        /// 時間軸のドラッグで表示期間を変えられるかどうかを取得します。
        /// </summary>
        private bool CanDragTimeSpan
        {
            get { return _enabledManual && (_manualEnables & ManualEnables.DivideAxis) != 0; }
        }

        /// <summary>
        /// スクロールバーを除いたグラフの描画領域を取得します。
        /// </summary>
        private Rectangle GetGraphBounds()
        {
            Rectangle bounds = this.ClientRectangle;
            if (_scrollBarShown)
            {
                if (_orientation == Orientation.Horizontal)
                {
                    // Space is removed only on the edge used by the current orientation: the
                    // bottom for horizontal and the right side for vertical.
                    bounds.Height -= _hScrollBar.Height;
                }
                else
                {
                    bounds.Width -= _vScrollBar.Width;
                }
            }
            return bounds;
        }

        /// <summary>
        /// 表示範囲に合わせてスクロールバーを表示、配置します。
        /// </summary>
        private void UpdateScrollBar()
        {
            ViewRange view = this.GetView();
            bool horizontal = _orientation == Orientation.Horizontal;
            // The bar appears only when manual scrolling is enabled and there is something to
            // scroll to.
            bool show = _enabledManual && (_manualEnables & ManualEnables.Scroll) != 0 && view.MaxPosition > 0;
            ScrollBar bar = horizontal ? (ScrollBar)_hScrollBar : _vScrollBar;
            ScrollBar other = horizontal ? (ScrollBar)_vScrollBar : _hScrollBar;

            _updatingScrollBar = true;
            try
            {
                if (show)
                {
                    bar.Minimum = 0;
                    bar.SmallChange = 1;
                    bar.LargeChange = _scrollLargeChange;
                    // A Windows Forms scroll bar can reach at most Maximum − LargeChange + 1, so
                    // this Maximum lets Value reach exactly MaxPosition.
                    bar.Maximum = view.MaxPosition + _scrollLargeChange - 1;
                    bar.Value = view.Position;
                    bar.Bounds = horizontal
                        ? new Rectangle(0, this.ClientSize.Height - bar.Height, this.ClientSize.Width, bar.Height)
                        : new Rectangle(this.ClientSize.Width - bar.Width, 0, bar.Width, this.ClientSize.Height);
                }
                // Visibility is written only when it differs, which avoids needless layout work on
                // every model change.
                if (bar.Visible != show)
                {
                    bar.Visible = show;
                }
                if (other.Visible)
                {
                    other.Visible = false;
                }
                // GetGraphBounds reads this flag to subtract the bar's size from the drawing area.
                _scrollBarShown = show;
            }
            finally
            {
                _updatingScrollBar = false;
            }
        }

        private void ScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (!_updatingScrollBar)
            {
                // User scrolling goes through the property setter, which triggers OnModelChanged
                // and therefore a repaint.
                this.ScrollPosition = ((ScrollBar)sender).Value;
            }
        }

        /// <summary>
        /// 時刻を、表示中の系列で最も近いプロット点の時刻に合わせます。
        /// </summary>
        private DateTime SnapTime(DateTime time, ViewRange view)
        {
            DateTime result = time;
            long nearest = long.MaxValue;
            foreach (Series series in this.Series.Where(r => r.Visible))
            {
                // Only the element at the index LowerBound returns and the element just before it
                // are examined in each visible series.
                int index = series.PlotData.LowerBound(time);
                for (int i = index - 1; i <= index; i++)
                {
                    if (i >= 0 && i < series.PlotData.Count)
                    {
                        DateTime candidate = series.PlotData[i].Time;
                        long distance = Math.Abs((candidate - time).Ticks);
                        // Candidates outside the view are skipped. If no candidate qualifies, the
                        // time is returned unchanged. On equal distances the earlier series wins,
                        // because the comparison is strict.
                        if (distance < nearest && candidate >= view.Start && candidate <= view.End)
                        {
                            nearest = distance;
                            result = candidate;
                        }
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
