/*
 * Draws a legend for a linked TrendGraph, one row per visible series, with columns that can each
 * be switched on or off: data number, legend line, name, latest value, unit, scale number and
 * alarm. The control subscribes to the graph's Invalidated event, so every repaint request on the
 * graph rebuilds the scroll bar state and repaints the legend. OnPaint rebuilds the rows with
 * GetRows, sizes each column to its widest text, and draws rows starting at the scroll bar value.
 * UpdateScrollBar shows the child VScrollBar only when there are more rows than fit in the client
 * height.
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
    /// 関連付けた<see cref="TrendGraph"/>の表示中の系列を1行ずつ一覧表示する凡例のコントロールです。
    /// 各行にはデータ番号、凡例線、データ名、最新の値、単位、目盛り番号、警報状態を表示します。
    /// </summary>
    public class TrendLegends : Control
    {
        #region private定数
        /// <summary>
        /// 凡例線の長さ（ピクセル）
        /// </summary>
        private const int LegendLineWidth = 40;

        /// <summary>
        /// 列の間隔（ピクセル）
        /// </summary>
        private const int ColumnSpacing = 8;
        #endregion

        #region privateフィールド
        /// <summary>
        /// Linked graph; while it is set, this control stays subscribed to its Invalidated event.
        /// </summary>
        private TrendGraph _trendGraph;
        private bool _showNumber = true;
        private bool _showLegendLine = true;
        private bool _showName = true;
        private bool _showData = true;
        private bool _showUnit = true;
        private bool _showScale = true;
        private bool _showAlarm = true;
        private Color _legendBackColor = Color.White;
        /// <summary>
        /// Rows per page; the setter keeps it at 1 or more, and UpdateScrollBar uses it both as
        /// LargeChange and in Maximum.
        /// </summary>
        private int _scrollLargeChange = 1;
        /// <summary>
        /// While the bar is visible, its Value is the index of the first row drawn.
        /// </summary>
        private readonly VScrollBar _scrollBar;
        #endregion

        #region 初期化
        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        public TrendLegends()
        {
            // ResizeRedraw repaints on every resize, and OptimizedDoubleBuffer with
            // AllPaintingInWmPaint avoids flicker from the full background fill.
            this.SetStyle(
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);

            _scrollBar = new VScrollBar();
            _scrollBar.Dock = DockStyle.Right;
            _scrollBar.Visible = false;
            // Any change of the scroll position only needs a repaint, because OnPaint reads Value
            // directly.
            _scrollBar.ValueChanged += (sender, e) => this.Invalidate();
            this.Controls.Add(_scrollBar);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 凡例を表示するトレンドグラフを取得または設定します。
        /// </summary>
        public TrendGraph TrendGraph
        {
            get { return _trendGraph; }
            set
            {
                // Assigning the same graph again does nothing, so the handler is never attached
                // twice.
                if (!ReferenceEquals(_trendGraph, value))
                {
                    if (_trendGraph != null)
                    {
                        // Detach from the old graph first, so it no longer triggers refreshes of
                        // this legend.
                        _trendGraph.Invalidated -= this.TrendGraph_Invalidated;
                    }
                    _trendGraph = value;
                    if (_trendGraph != null)
                    {
                        _trendGraph.Invalidated += this.TrendGraph_Invalidated;
                    }
                    // The row count may have changed, so the scroll bar is recomputed before the
                    // repaint.
                    this.OnContentChanged();
                }
            }
        }

        /// <summary>
        /// データ番号を表示するかどうかを取得または設定します。
        /// </summary>
        public bool ShowNumber
        {
            get { return _showNumber; }
            set { if (_showNumber != value) { _showNumber = value; this.Invalidate(); } }
        }

        /// <summary>
        /// 凡例線を表示するかどうかを取得または設定します。
        /// </summary>
        public bool ShowLegendLine
        {
            get { return _showLegendLine; }
            set { if (_showLegendLine != value) { _showLegendLine = value; this.Invalidate(); } }
        }

        /// <summary>
        /// データ名を表示するかどうかを取得または設定します。
        /// </summary>
        public bool ShowName
        {
            get { return _showName; }
            set { if (_showName != value) { _showName = value; this.Invalidate(); } }
        }

        /// <summary>
        /// 最新の値を表示するかどうかを取得または設定します。
        /// </summary>
        public bool ShowData
        {
            get { return _showData; }
            set { if (_showData != value) { _showData = value; this.Invalidate(); } }
        }

        /// <summary>
        /// 単位を表示するかどうかを取得または設定します。
        /// </summary>
        public bool ShowUnit
        {
            get { return _showUnit; }
            set { if (_showUnit != value) { _showUnit = value; this.Invalidate(); } }
        }

        /// <summary>
        /// 目盛り番号を表示するかどうかを取得または設定します。
        /// </summary>
        public bool ShowScale
        {
            get { return _showScale; }
            set { if (_showScale != value) { _showScale = value; this.Invalidate(); } }
        }

        /// <summary>
        /// 警報状態を表示するかどうかを取得または設定します。
        /// </summary>
        public bool ShowAlarm
        {
            get { return _showAlarm; }
            set { if (_showAlarm != value) { _showAlarm = value; this.Invalidate(); } }
        }

        /// <summary>
        /// 凡例の背景色を取得または設定します。
        /// </summary>
        public Color LegendBackColor
        {
            get { return _legendBackColor; }
            set { if (_legendBackColor != value) { _legendBackColor = value; this.Invalidate(); } }
        }

        /// <summary>
        /// スクロールバーで1ページ分スクロールする行数を取得または設定します。
        /// </summary>
        public int ScrollLargeChange
        {
            get { return _scrollLargeChange; }
            // The stored value is clamped, so 0 or a negative number stores 1.
            set { if (_scrollLargeChange != value) { _scrollLargeChange = Math.Max(1, value); this.OnContentChanged(); } }
        }
        #endregion

        #region プロテクト
        /// <summary>
        /// 凡例を描画します。
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            using (SolidBrush back = new SolidBrush(_legendBackColor))
            {
                // The background is filled before the empty-row check, so a legend with no rows is
                // still cleared.
                graphics.FillRectangle(back, this.ClientRectangle);
            }

            // Rows are rebuilt from the graph's current data on every paint; nothing is cached
            // between paints.
            List<Row> rows = this.GetRows();
            if (rows.Count == 0)
            {
                return;
            }

            int rowHeight = this.RowHeight;
            // Column widths are measured over all rows, not just the visible ones, so columns keep
            // their positions while scrolling.
            int numberWidth = this.MeasureColumn(graphics, rows.Select(r => r.Number));
            int nameWidth = this.MeasureColumn(graphics, rows.Select(r => r.Name));
            int dataWidth = this.MeasureColumn(graphics, rows.Select(r => r.Data));
            int unitWidth = this.MeasureColumn(graphics, rows.Select(r => r.Unit));
            int scaleWidth = this.MeasureColumn(graphics, rows.Select(r => r.Scale));

            using (SolidBrush fore = new SolidBrush(this.ForeColor))
            using (SolidBrush alarm = new SolidBrush(Color.Red))
            using (StringFormat near = new StringFormat())
            using (StringFormat far = new StringFormat())
            {
                near.LineAlignment = StringAlignment.Center;
                // Left-aligned text (name, unit, alarm) is cut with an ellipsis when it does not
                // fit; right-aligned columns only disable wrapping.
                near.Trimming = StringTrimming.EllipsisCharacter;
                near.FormatFlags = StringFormatFlags.NoWrap;
                far.LineAlignment = StringAlignment.Center;
                far.Alignment = StringAlignment.Far;
                far.FormatFlags = StringFormatFlags.NoWrap;

                int top = 0;
                // The loop stops once top reaches the client height, so a partly visible last row
                // is still drawn. For example, a height of 100 with 18 px rows draws rows at 0,
                // 18, 36, 54, 72 and 90. When the bar is hidden, drawing starts at row 0 whatever
                // Value holds.
                for (int i = _scrollBar.Visible ? _scrollBar.Value : 0; i < rows.Count && top < this.ClientSize.Height; i++)
                {
                    Row row = rows[i];
                    // There is a half spacing (4 px) of left margin, and each shown column moves x
                    // by its width plus 8 px, so hidden columns leave no gap.
                    int x = ColumnSpacing / 2;
                    RectangleF cell;
                    if (_showNumber)
                    {
                        cell = new RectangleF(x, top, numberWidth, rowHeight);
                        graphics.DrawString(row.Number, this.Font, fore, cell, far);
                        x += numberWidth + ColumnSpacing;
                    }
                    if (_showLegendLine)
                    {
                        // The line is drawn at the vertical middle of the row.
                        this.DrawLegendLine(graphics, row.Series, x, top + rowHeight / 2);
                        x += LegendLineWidth + ColumnSpacing;
                    }
                    if (_showName)
                    {
                        cell = new RectangleF(x, top, nameWidth, rowHeight);
                        graphics.DrawString(row.Name, this.Font, fore, cell, near);
                        x += nameWidth + ColumnSpacing;
                    }
                    if (_showData)
                    {
                        cell = new RectangleF(x, top, dataWidth, rowHeight);
                        graphics.DrawString(row.Data, this.Font, fore, cell, far);
                        x += dataWidth + ColumnSpacing;
                    }
                    if (_showUnit)
                    {
                        cell = new RectangleF(x, top, unitWidth, rowHeight);
                        graphics.DrawString(row.Unit, this.Font, fore, cell, near);
                        x += unitWidth + ColumnSpacing;
                    }
                    if (_showScale)
                    {
                        cell = new RectangleF(x, top, scaleWidth, rowHeight);
                        graphics.DrawString(row.Scale, this.Font, fore, cell, far);
                        x += scaleWidth + ColumnSpacing;
                    }
                    if (_showAlarm)
                    {
                        // The alarm column takes whatever width is left, at least 1 px, and is
                        // drawn in red.
                        cell = new RectangleF(x, top, Math.Max(1, this.ClientSize.Width - x), rowHeight);
                        graphics.DrawString(row.Alarm, this.Font, alarm, cell, near);
                    }
                    top += rowHeight;
                }
            }
        }

        /// <summary>
        /// サイズが変わったときにスクロールバーを更新します。
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdateScrollBar();
        }

        /// <summary>
        /// フォントが変わったときに行の高さを更新します。
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.OnContentChanged();
        }

        /// <summary>
        /// マウスホイールで行をスクロールします。
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (_scrollBar.Visible)
            {
                // This is the highest Value a user can reach. With Maximum = count - visibleRows +
                // LargeChange - 1 it equals count - visibleRows. For example, 10 rows with 4
                // visible and LargeChange 1 give Maximum 6 and a top value of 6, which shows rows
                // 6 to 9.
                int maximum = _scrollBar.Maximum - _scrollBar.LargeChange + 1;
                // Each wheel event moves exactly one row whatever the size of Delta. Wheel up
                // (positive Delta) lowers Value, and the result is clamped to the range 0 to
                // maximum.
                _scrollBar.Value = Math.Min(Math.Max(0, _scrollBar.Value - Math.Sign(e.Delta)), maximum);
            }
        }
        #endregion

        #region プライベート
        /// <summary>
        /// 1行の高さを取得します。
        /// </summary>
        private int RowHeight
        {
            // The row height is the font height plus 6 px of padding; it changes when the font
            // changes, which is why OnFontChanged refreshes the content.
            get { return this.Font.Height + 6; }
        }

        /// <summary>
        /// Any invalidation of the graph, even a partial one, triggers a full legend refresh.
        /// </summary>
        private void TrendGraph_Invalidated(object sender, InvalidateEventArgs e)
        {
            this.OnContentChanged();
        }

        private void OnContentChanged()
        {
            this.UpdateScrollBar();
            this.Invalidate();
        }

        /// <summary>
        /// 行数が表示できる数を超えたときにスクロールバーを表示します。
        /// </summary>
        private void UpdateScrollBar()
        {
            int count = this.GetRows().Count;
            // This counts whole rows only, with at least 1, so a client area shorter than one row
            // still avoids division-by-zero layouts and counts one row.
            int visibleRows = Math.Max(1, this.ClientSize.Height / this.RowHeight);
            // The bar is needed only when the rows exceed what fits. For example, 5 rows in a 100
            // px area with 18 px rows (5 fit) shows no bar.
            bool show = count > visibleRows;
            if (show)
            {
                _scrollBar.Minimum = 0;
                _scrollBar.SmallChange = 1;
                _scrollBar.LargeChange = _scrollLargeChange;
                // LargeChange - 1 is added so the reachable maximum Value is count - visibleRows,
                // the last position that still fills the page.
                _scrollBar.Maximum = count - visibleRows + _scrollLargeChange - 1;
                // When series are removed or the control grows, the position is pulled back so the
                // last page stays filled.
                if (_scrollBar.Value > count - visibleRows)
                {
                    _scrollBar.Value = count - visibleRows;
                }
            }
            // Visible is set only when it changes, which avoids needless layout work on the docked
            // child.
            if (_scrollBar.Visible != show)
            {
                _scrollBar.Visible = show;
            }
        }

        /// <summary>
        /// 表示中の系列の行を取得します。
        /// </summary>
        private List<Row> GetRows()
        {
            List<Row> rows = new List<Row>();
            if (_trendGraph == null)
            {
                return rows;
            }
            // Only visible series are listed, in the order of the graph's Series collection.
            foreach (Series series in _trendGraph.Series.Where(r => r.Visible))
            {
                // The latest value is the last plot point; a series with no points gets null and
                // an empty value column.
                PlotData last = (series.PlotData.Count > 0) ? series.PlotData[series.PlotData.Count - 1] : null;
                AxisScale scale = series.GetAxisScale();
                rows.Add(new Row
                {
                    Series = series,
                    Number = series.Legend.Number.ToString(),
                    Name = series.Legend.Text ?? string.Empty,
                    Data = (last != null) ? last.ToString(series.Legend.Format) : string.Empty,
                    Unit = series.Legend.Unit ?? string.Empty,
                    Scale = (scale != null) ? (scale.Index + 1).ToString() : string.Empty,
                    Alarm = series.GetAlarmDisplay(last),
                });
            }
            return rows;
        }

        private int MeasureColumn(Graphics graphics, IEnumerable<string> texts)
        {
            // Widths are rounded up so text is not clipped by truncation. DefaultIfEmpty yields 0
            // for an empty sequence instead of Max throwing.
            return (int)Math.Ceiling(texts.Select(r => graphics.MeasureString(r, this.Font).Width).DefaultIfEmpty(0.0f).Max());
        }

        /// <summary>
        /// 系列の線の種類、色、太さで凡例線を描画し、中央に通常マーカーを描画します。
        /// </summary>
        private void DrawLegendLine(Graphics graphics, Series series, int x, int y)
        {
            // The container makes the smoothing and offset settings apply only to this line and
            // marker, and EndContainer restores the earlier settings.
            GraphicsContainer container = graphics.BeginContainer();
            try
            {
                graphics.SmoothingMode = _trendGraph.Series.SmoothingMode;
                graphics.PixelOffsetMode = _trendGraph.Series.PixelOffsetMode;
                DashStyle dashStyle = series.Style.ToDashStyle();
                // For a Custom dash style no line is drawn, but the marker is still drawn.
                if (dashStyle != DashStyle.Custom)
                {
                    using (Pen pen = new Pen(series.Color, series.Width))
                    {
                        pen.DashStyle = dashStyle;
                        graphics.DrawLine(pen, x, y, x + LegendLineWidth, y);
                    }
                }
                // The normal marker is centred on the line, 20 px from its left end.
                series.Markers.Normal.Draw(graphics, x + LegendLineWidth / 2, y);
            }
            finally
            {
                graphics.EndContainer(container);
            }
        }
        #endregion

        #region 内部クラス
        /// <summary>
        /// 凡例の1行分の表示内容です。
        /// </summary>
        private sealed class Row
        {
            /// <summary>
            /// This keeps the series so DrawLegendLine can read its color, width, style and
            /// markers.
            /// </summary>
            public Series Series { get; set; }

            public string Number { get; set; }

            public string Name { get; set; }

            public string Data { get; set; }

            public string Unit { get; set; }

            public string Scale { get; set; }

            public string Alarm { get; set; }
        }
        #endregion
    }
}
