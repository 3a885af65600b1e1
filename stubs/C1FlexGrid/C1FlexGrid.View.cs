// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid.C1FlexGrid): layout, scrolling, painting, mouse, keyboard
// and editing (see C1FlexGrid.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGrid
    {
        private const int ButtonWidth = 16;
        private const int FilterGlyphWidth = 12;

        private HScrollBar _hScroll;
        private VScrollBar _vScroll;
        private ScrollBars _scrollBars = ScrollBars.Both;
        private int[] _rowY = { 0 };
        private int[] _colX = { 0 };
        private bool _layoutDirty = true;
        private bool _barsDirty = true;
        private bool _barsPosted;
        private bool _settingBars;
        private int _scrollX;
        private int _scrollY;
        private int _extendExtra;
        private int _updateCount;

        private int _row = -1;
        private int _col = -1;
        private int _rowSel = -1;
        private int _colSel = -1;
        private int _hoverRow = -1;
        private int _hoverCol = -1;
        private bool _dragSelecting;
        private int _resizeCol = -1;
        private int _resizeStartX;
        private int _resizeStartWidth;
        private bool _resizeCursorShown;
        private ToolTip _labelTip;

        private Control _editor;
        private Row _editRow;
        private Column _editCol;
        private TextBox _textBox;
        private ComboBox _comboBox;
        private object[] _comboKeys;
        private bool _finishing;

        private void InitializeView()
        {
            _hScroll = new HScrollBar { Visible = false, TabStop = false };
            _vScroll = new VScrollBar { Visible = false, TabStop = false };
            _hScroll.Scroll += (sender, e) => OnScrollBar(e, true);
            _vScroll.Scroll += (sender, e) => OnScrollBar(e, false);
            Controls.Add(_hScroll);
            Controls.Add(_vScroll);
        }

        #region Selection and scrolling

        /// <summary>Row of the cursor cell (-1 when the grid has no scrollable cell).</summary>
        public int Row
        {
            // Row, like Col below, can only be read in this stub. In C1FlexGrid, setting Row or
            // Col moves the cursor; here the cursor moves only through Select, the mouse and the
            // keyboard.
            get { return _row; }
        }

        /// <summary>Column of the cursor cell.</summary>
        public int Col
        {
            get { return _col; }
        }

        /// <summary>Row at the other end of the selection.</summary>
        public int RowSel
        {
            get { return _rowSel; }
        }

        /// <summary>The selected range (whole rows in the Row and RowRange modes).</summary>
        public CellRange Selection
        {
            get
            {
                if (_row < 0) return new CellRange(this, -1, -1, -1, -1);
                if (_selectionMode == SelectionModeEnum.Default) return new CellRange(this, _row, _col, _rowSel, _colSel);
                return new CellRange(this, _row, _cols.Fixed, _rowSel, _cols.Count - 1);
            }
        }

        /// <summary>Moves the cursor to a cell, scrolling it into view when show is true.</summary>
        public void Select(int row, int col, bool show)
        {
            SetSelection(row, col, row, col);
            if (show) EnsureVisible(_row, _col);
        }

        /// <summary>Selects a range; the cursor goes to (row1, col1).</summary>
        public void Select(int row1, int col1, int row2, int col2)
        {
            SetSelection(row1, col1, row2, col2);
            if ((ScrollOptions & (ScrollFlags.AlwaysVisible | ScrollFlags.KeepCurrentCellVisible)) != 0) EnsureVisible(_row, _col);
        }

        /// <summary>Scroll offsets, as negative numbers of pixels.</summary>
        public Point ScrollPosition
        {
            get { return new Point(-_scrollX, -_scrollY); }
            set { SetScroll(-value.X, -value.Y); }
        }

        /// <summary>Which scroll bars may appear (they appear when the cells don't fit).</summary>
        public ScrollBars ScrollBars
        {
            get { return _scrollBars; }
            set { _scrollBars = value; LayoutChanged(); }
        }

        /// <summary>What lies under the mouse pointer.</summary>
        public HitTestInfo HitTest()
        {
            return HitTestPoint(PointToClient(MousePosition));
        }

        private void SetSelection(int row1, int col1, int row2, int col2)
        {
            _row = row1;
            _col = col1;
            _rowSel = _selectionMode == SelectionModeEnum.Row ? row1 : row2;
            _colSel = col2;
            ClampCursor();
            Invalidate();
        }

        /// <summary>Keeps the cursor on a scrollable cell while there is one.</summary>
        private void ClampCursor()
        {
            int rowFirst = _rows.Fixed, colFirst = _cols.Fixed;
            if (_rows.Count <= rowFirst || _cols.Count <= colFirst)
            {
                _row = _col = _rowSel = _colSel = -1;
                return;
            }
            _row = Math.Max(rowFirst, Math.Min(_rows.Count - 1, _row));
            _col = Math.Max(colFirst, Math.Min(_cols.Count - 1, _col));
            _rowSel = Math.Max(rowFirst, Math.Min(_rows.Count - 1, _rowSel));
            _colSel = Math.Max(colFirst, Math.Min(_cols.Count - 1, _colSel));
        }

        private void SetScroll(int x, int y)
        {
            if (_barsDirty) UpdateScrollBars();
            var view = ViewRect;
            x = Math.Max(0, Math.Min(x, _colX[_cols.Count] - view.Width));
            y = Math.Max(0, Math.Min(y, _rowY[_rows.Count] - view.Height));
            if (x == _scrollX && y == _scrollY) return;
            FinishEditing(true);
            _scrollX = x;
            _scrollY = y;
            SetBarValues();
            Invalidate();
        }

        private void OnScrollBar(ScrollEventArgs e, bool horizontal)
        {
            if (_settingBars) return;
            if ((ScrollOptions & ScrollFlags.DelayedScroll) != 0 && e.Type == ScrollEventType.ThumbTrack) return;
            if (horizontal) SetScroll(e.NewValue, _scrollY);
            else SetScroll(_scrollX, e.NewValue);
        }

        private void EnsureVisible(int row, int col)
        {
            if (!IsCellValid(row, col)) return;
            if (_barsDirty) UpdateScrollBars();
            var view = ViewRect;
            int x = _scrollX, y = _scrollY;
            if (row >= _rows.Fixed)
            {
                int fixedHeight = _rowY[_rows.Fixed];
                if (_rowY[row + 1] - y > view.Height) y = _rowY[row + 1] - view.Height;
                if (_rowY[row] - y < fixedHeight) y = _rowY[row] - fixedHeight;
            }
            if (col >= NonScrollCols)
            {
                int fixedWidth = _colX[NonScrollCols];
                if (_colX[col + 1] - x > view.Width) x = _colX[col + 1] - view.Width;
                if (_colX[col] - x < fixedWidth) x = _colX[col] - fixedWidth;
            }
            SetScroll(x, y);
        }

        #endregion

        #region Layout

        /// <summary>Stops redrawing and layout until EndUpdate.</summary>
        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0) _updateCount--;
            if (_updateCount == 0) LayoutChanged();
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        /// <summary>Sets a column's width to fit its text (plus extraSpace pixels).</summary>
        public void AutoSizeCol(int col)
        {
            AutoSizeCol(col, 0);
        }

        public void AutoSizeCol(int col, int extraSpace)
        {
            int width = 0;
            Measure(g =>
            {
                for (int r = 0; r < _rows.Count; r++)
                {
                    if (!_rows[r].Visible || !GetMergedRange(r, col).IsSingleCell) continue;
                    var style = GetDisplayStyle(r, col, Mark.None);
                    var image = CellImage(r, col);
                    int w = (int)Math.Ceiling(g.MeasureString(FormatValue(GetData(r, col), style), style.Font).Width) + 6;
                    if (image != null) w += image.Width + 2;
                    width = Math.Max(width, w);
                }
            });
            _cols[col].Width = width + extraSpace;
        }

        /// <summary>Sets a row's height to fit its text.</summary>
        public void AutoSizeRow(int row)
        {
            int height = 0;
            Measure(g =>
            {
                for (int c = 0; c < _cols.Count; c++)
                {
                    if (!_cols[c].Visible) continue;
                    var style = GetDisplayStyle(row, c, Mark.None);
                    var text = FormatValue(GetData(row, c), style);
                    height = Math.Max(height, (int)Math.Ceiling(g.MeasureString(text.Length > 0 ? text : "Ag", style.Font).Height) + 4);
                }
            });
            _rows[row].Height = height;
        }

        private static void Measure(Action<Graphics> action)
        {
            using (var bitmap = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bitmap))
            {
                action(g);
            }
        }

        /// <summary>Columns that don't scroll sideways (fixed and frozen).</summary>
        private int NonScrollCols
        {
            get { return Math.Min(_cols.Count, _cols.Fixed + _cols.Frozen); }
        }

        /// <summary>The area the cells are drawn in (the client area less the scroll bars).</summary>
        private Rectangle ViewRect
        {
            get
            {
                var size = ClientSize;
                return new Rectangle(0, 0, size.Width - (_vScroll.Visible ? _vScroll.Width : 0), size.Height - (_hScroll.Visible ? _hScroll.Height : 0));
            }
        }

        internal void StructureChanged()
        {
            if (_cols == null || _rows == null) return;
            if (_editor != null && !EditCellExists()) FinishEditing(false);
            ClampCursor();
            _hoverRow = _hoverCol = -1;
            LayoutChanged();
        }

        internal void LayoutChanged()
        {
            _layoutDirty = true;
            _barsDirty = true;
            if (_updateCount > 0) return;
            Invalidate();
            if (IsHandleCreated && !_barsPosted)
            {
                _barsPosted = true;
                BeginInvoke((MethodInvoker)(() =>
                {
                    _barsPosted = false;
                    if (_barsDirty) UpdateScrollBars();
                }));
            }
        }

        private void EnsureLayout()
        {
            if (!_layoutDirty || _cols == null) return;
            _rowY = new int[_rows.Count + 1];
            for (int r = 0; r < _rows.Count; r++)
            {
                var row = _rows[r];
                _rowY[r + 1] = _rowY[r] + (row.Visible ? Math.Max(0, row.Height) : 0);
            }
            _colX = new int[_cols.Count + 1];
            for (int c = 0; c < _cols.Count; c++)
            {
                var col = _cols[c];
                _colX[c + 1] = _colX[c] + (col.Visible ? Math.Max(0, col.Width) : 0);
            }
            _layoutDirty = false;
        }

        internal int RowTop(int index)
        {
            EnsureLayout();
            return _rowY[Math.Min(index, _rows.Count)];
        }

        internal int ColLeft(int index)
        {
            EnsureLayout();
            return _colX[Math.Min(index, _cols.Count)];
        }

        private void UpdateScrollBars()
        {
            if (_cols == null) return;
            EnsureLayout();
            _barsDirty = false;
            var size = ClientSize;
            int totalWidth = _colX[_cols.Count], totalHeight = _rowY[_rows.Count];
            bool allowH = _scrollBars == ScrollBars.Horizontal || _scrollBars == ScrollBars.Both;
            bool allowV = _scrollBars == ScrollBars.Vertical || _scrollBars == ScrollBars.Both;
            int barWidth = SystemInformation.VerticalScrollBarWidth, barHeight = SystemInformation.HorizontalScrollBarHeight;
            bool needV = allowV && totalHeight > size.Height;
            bool needH = allowH && totalWidth > size.Width - (needV ? barWidth : 0);
            if (needH && !needV) needV = allowV && totalHeight > size.Height - barHeight;
            int viewWidth = Math.Max(0, size.Width - (needV ? barWidth : 0));
            int viewHeight = Math.Max(0, size.Height - (needH ? barHeight : 0));

            _settingBars = true;
            try
            {
                _vScroll.Visible = needV;
                _hScroll.Visible = needH;
                if (needV) _vScroll.Bounds = new Rectangle(viewWidth, 0, barWidth, viewHeight);
                if (needH) _hScroll.Bounds = new Rectangle(0, viewHeight, viewWidth, barHeight);
            }
            finally
            {
                _settingBars = false;
            }
            _scrollX = Math.Max(0, Math.Min(_scrollX, totalWidth - viewWidth));
            _scrollY = Math.Max(0, Math.Min(_scrollY, totalHeight - viewHeight));
            _extendExtra = _extendLastCol ? Math.Max(0, viewWidth - totalWidth) : 0;
            SetBarValues();
            if (_editor != null) PlaceEditor();
            Invalidate();
        }

        private void SetBarValues()
        {
            var view = ViewRect;
            _settingBars = true;
            try
            {
                SetBar(_hScroll, _scrollX, _colX[_cols.Count] - view.Width, view.Width - _colX[NonScrollCols], 20);
                SetBar(_vScroll, _scrollY, _rowY[_rows.Count] - view.Height, view.Height - _rowY[_rows.Fixed], _rows.DefaultSize);
            }
            finally
            {
                _settingBars = false;
            }
        }

        private static void SetBar(ScrollBar bar, int value, int range, int page, int step)
        {
            page = Math.Max(1, page);
            bar.Minimum = 0;
            bar.Maximum = Math.Max(0, range) + page - 1;
            bar.LargeChange = page;
            bar.SmallChange = Math.Max(1, step);
            bar.Value = Math.Max(0, Math.Min(value, Math.Max(0, range)));
        }

        private int LastVisibleCol
        {
            get
            {
                for (int c = _cols.Count - 1; c >= 0; c--)
                {
                    if (_colX[c + 1] > _colX[c]) return c;
                }
                return -1;
            }
        }

        private int ScreenX(int col)
        {
            return _colX[col] - (col >= NonScrollCols ? _scrollX : 0);
        }

        private int ScreenY(int row)
        {
            return _rowY[row] - (row >= _rows.Fixed ? _scrollY : 0);
        }

        private int DisplayWidth(int col)
        {
            return _colX[col + 1] - _colX[col] + (col == LastVisibleCol ? _extendExtra : 0);
        }

        private Rectangle RangeRect(CellRange range)
        {
            EnsureLayout();
            int left = ScreenX(range.LeftCol), top = ScreenY(range.TopRow);
            int right = ScreenX(range.RightCol) + DisplayWidth(range.RightCol);
            int bottom = ScreenY(range.BottomRow) + _rowY[range.BottomRow + 1] - _rowY[range.BottomRow];
            return new Rectangle(left, top, right - left, bottom - top);
        }

        private HitTestInfo HitTestPoint(Point point)
        {
            EnsureLayout();
            if (!ViewRect.Contains(point)) return new HitTestInfo(HitTestTypeEnum.None, -1, -1);
            int fixedHeight = _rowY[_rows.Fixed];
            int row = point.Y < fixedHeight
                ? FindIndex(_rowY, 0, _rows.Fixed, point.Y)
                : FindIndex(_rowY, _rows.Fixed, _rows.Count, point.Y + _scrollY);
            int fixedWidth = _colX[NonScrollCols];
            int col = point.X < fixedWidth
                ? FindIndex(_colX, 0, NonScrollCols, point.X)
                : FindIndex(_colX, NonScrollCols, _cols.Count, point.X + _scrollX);
            if (col < 0 && _extendExtra > 0 && point.X + _scrollX < _colX[_cols.Count] + _extendExtra) col = LastVisibleCol;
            if (row < 0 || col < 0) return new HitTestInfo(HitTestTypeEnum.None, row, col);
            var type = row < _rows.Fixed ? HitTestTypeEnum.ColumnHeader : col < _cols.Fixed ? HitTestTypeEnum.RowHeader : HitTestTypeEnum.Cell;
            return new HitTestInfo(type, row, col);
        }

        /// <summary>The index i in [first, end) with positions[i] &lt;= value &lt; positions[i + 1], or -1.</summary>
        private static int FindIndex(int[] positions, int first, int end, int value)
        {
            if (first >= end || value < positions[first] || value >= positions[end]) return -1;
            int low = first + 1, high = end;
            while (low < high)
            {
                int middle = (low + high) / 2;
                if (positions[middle] > value) high = middle;
                else low = middle + 1;
            }
            return low - 1;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateScrollBars();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_cols != null) UpdateScrollBars();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            _rows.DefaultSize = Font.Height + 6;
            StyleChanged();
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_barsDirty) UpdateScrollBars();
            EnsureLayout();
            var g = e.Graphics;
            var view = ViewRect;
            using (var brush = new SolidBrush(SystemColors.AppWorkspace))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
            int fixedRows = _rows.Fixed, nonScrollCols = NonScrollCols;
            int fixedHeight = Math.Min(_rowY[fixedRows], view.Height), fixedWidth = Math.Min(_colX[nonScrollCols], view.Width);
            PaintRegion(g, new Rectangle(0, 0, fixedWidth, fixedHeight), 0, fixedRows, 0, nonScrollCols);
            PaintRegion(g, new Rectangle(fixedWidth, 0, view.Width - fixedWidth, fixedHeight), 0, fixedRows, nonScrollCols, _cols.Count);
            PaintRegion(g, new Rectangle(0, fixedHeight, fixedWidth, view.Height - fixedHeight), fixedRows, _rows.Count, 0, nonScrollCols);
            PaintRegion(g, new Rectangle(fixedWidth, fixedHeight, view.Width - fixedWidth, view.Height - fixedHeight), fixedRows, _rows.Count, nonScrollCols, _cols.Count);
            base.OnPaint(e);
        }

        private void PaintRegion(Graphics g, Rectangle clip, int rowFirst, int rowEnd, int colFirst, int colEnd)
        {
            if (clip.Width <= 0 || clip.Height <= 0 || rowFirst >= rowEnd || colFirst >= colEnd) return;
            var state = g.Save();
            g.SetClip(clip);
            var drawn = new HashSet<long>();
            bool merging = AllowMerging != AllowMergingEnum.None || AllowMergingFixed != AllowMergingEnum.None;
            int r0 = FirstVisible(_rowY, rowFirst, rowEnd, clip.Top + (rowFirst >= _rows.Fixed ? _scrollY : 0));
            int c0 = FirstVisible(_colX, colFirst, colEnd, clip.Left + (colFirst >= NonScrollCols ? _scrollX : 0));
            for (int r = r0; r < rowEnd && ScreenY(r) < clip.Bottom; r++)
            {
                if (_rowY[r + 1] == _rowY[r]) continue;
                for (int c = c0; c < colEnd && ScreenX(c) < clip.Right; c++)
                {
                    if (_colX[c + 1] == _colX[c]) continue;
                    var range = merging ? GetMergedRange(r, c) : new CellRange(this, r, c, r, c);
                    if (!range.IsSingleCell && !drawn.Add(((long)range.TopRow << 32) | (uint)range.LeftCol)) continue;
                    PaintCell(g, range.TopRow, range.LeftCol, RangeRect(range));
                }
            }
            g.Restore(state);
        }

        /// <summary>The first index in [first, end) whose item ends after the position.</summary>
        private static int FirstVisible(int[] positions, int first, int end, int position)
        {
            int low = first, high = end;
            while (low < high)
            {
                int middle = (low + high) / 2;
                if (positions[middle + 1] > position) high = middle;
                else low = middle + 1;
            }
            return low;
        }

        private void PaintCell(Graphics g, int row, int col, Rectangle bounds)
        {
            var style = GetDisplayStyle(row, col, MarkOf(row, col));
            string text = FormatValue(GetData(row, col), style);
            var image = CellImage(row, col);
            bool handled = false;
            if (_drawMode == DrawModeEnum.OwnerDraw)
            {
                var state = g.Save();
                var e = new OwnerDrawCellEventArgs(this, g, row, col, bounds, style, text, image);
                OnOwnerDrawCell(e);
                g.Restore(state);
                handled = e.Handled;
                text = e.Text;
            }
            if (!handled) DrawCellParts(g, row, col, bounds, style, text, image, DrawAll);

            if (HasButton(row, col))
            {
                var button = ButtonRect(bounds);
                ControlPaint.DrawButton(g, button, ButtonState.Normal);
                if (IsEllipsisCell(row, col))
                {
                    using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    {
                        g.DrawString("...", Font, SystemBrushes.ControlText, button, format);
                    }
                }
                else
                {
                    int x = button.Left + button.Width / 2, y = button.Top + button.Height / 2;
                    g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
                }
            }
            if (_allowFiltering && row == _rows.Fixed - 1)
            {
                var glyph = FilterGlyphRect(bounds);
                HashSet<string> hidden;
                var brush = _filters.TryGetValue(col, out hidden) && hidden.Count > 0 ? SystemBrushes.Highlight : SystemBrushes.ControlDark;
                int x = glyph.Left + glyph.Width / 2, y = glyph.Top + glyph.Height / 2;
                g.FillPolygon(brush, new[] { new Point(x - 4, y - 3), new Point(x + 4, y - 3), new Point(x, y + 2) });
            }
            if (row == _row && col == _col && Focused && _selectionMode == SelectionModeEnum.Default)
            {
                ControlPaint.DrawFocusRectangle(g, new Rectangle(bounds.Left + 1, bounds.Top + 1, bounds.Width - 3, bounds.Height - 3));
            }
        }

        /// <summary>Draws parts of a cell (the grid's default drawing; OwnerDrawCellEventArgs.DrawCell calls it).</summary>
        internal void DrawCellParts(Graphics g, int row, int col, Rectangle bounds, CellStyle style, string text, Image image, DrawCellFlags flags)
        {
            if ((flags & DrawCellFlags.Background) != 0)
            {
                using (var brush = new SolidBrush(style.BackColor))
                {
                    g.FillRectangle(brush, bounds);
                }
            }
            if ((flags & DrawContent) != 0)
            {
                var state = g.Save();
                g.IntersectClip(bounds);
                DrawContentPart(g, row, col, bounds, style, text, image);
                g.Restore(state);
            }
            if ((flags & DrawCellFlags.Border) != 0)
            {
                using (var pen = new Pen(style.Border.Color))
                {
                    g.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
                    g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                }
            }
        }

        private void DrawContentPart(Graphics g, int row, int col, Rectangle bounds, CellStyle style, string text, Image image)
        {
            var content = new Rectangle(bounds.Left + 2, bounds.Top, bounds.Width - 5, bounds.Height - 1);
            if (HasButton(row, col)) content.Width -= ButtonWidth;
            if (_allowFiltering && row == _rows.Fixed - 1) content.Width -= FilterGlyphWidth;
            object value = IsCellValid(row, col) ? GetData(row, col) : null;
            if (IsCheckCell(row, col))
            {
                var box = new Rectangle(content.Left + (content.Width - 13) / 2, content.Top + (content.Height - 13) / 2, 13, 13);
                DrawCheckBox(g, box, (bool)value, CanEdit(row, col));
                return;
            }
            if (image != null)
            {
                if (style.ImageAlign == ImageAlignEnum.Scale)
                {
                    float scale = Math.Min((float)content.Width / image.Width, (float)content.Height / image.Height);
                    var size = new SizeF(image.Width * scale, image.Height * scale);
                    g.DrawImage(image, new RectangleF(content.Left + (content.Width - size.Width) / 2, content.Top + (content.Height - size.Height) / 2, size.Width, size.Height));
                }
                else
                {
                    int height = Math.Min(image.Height, content.Height);
                    int width = image.Height > 0 ? image.Width * height / image.Height : image.Width;
                    g.DrawImage(image, new Rectangle(content.Left, content.Top + (content.Height - height) / 2, width, height));
                    content.X += width + 2;
                    content.Width -= width + 2;
                }
            }
            if (style.Display == DisplayEnum.ImageOnly || string.IsNullOrEmpty(text)) return;
            using (var format = new StringFormat(StringFormatFlags.NoWrap))
            using (var brush = new SolidBrush(style.ForeColor))
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.Alignment = Alignment(style.TextAlign, value);
                g.DrawString(text, style.Font, brush, content, format);
            }
        }

        private static StringAlignment Alignment(TextAlignEnum align, object value)
        {
            switch (align)
            {
                case TextAlignEnum.LeftCenter: return StringAlignment.Near;
                case TextAlignEnum.CenterCenter: return StringAlignment.Center;
                case TextAlignEnum.RightCenter: return StringAlignment.Far;
                default:
                    bool isNumber = value != null && !(value is Enum) && (value is DateTime || Type.GetTypeCode(value.GetType()) >= TypeCode.SByte && Type.GetTypeCode(value.GetType()) <= TypeCode.Decimal);
                    return isNumber ? StringAlignment.Far : StringAlignment.Near;
            }
        }

        private static void DrawCheckBox(Graphics g, Rectangle box, bool isChecked, bool enabled)
        {
            g.FillRectangle(enabled ? SystemBrushes.Window : SystemBrushes.Control, box);
            g.DrawRectangle(SystemPens.ControlDarkDark, box.Left, box.Top, box.Width - 1, box.Height - 1);
            if (!isChecked) return;
            using (var pen = new Pen(enabled ? SystemColors.WindowText : SystemColors.GrayText, 2))
            {
                g.DrawLines(pen, new[] { new Point(box.Left + 3, box.Top + 6), new Point(box.Left + 5, box.Top + 9), new Point(box.Left + 10, box.Top + 3) });
            }
        }

        private Mark MarkOf(int row, int col)
        {
            if (_row < 0 || IsFixedCell(row, col)) return Mark.None;
            if (_highLight != HighLightEnum.Always && !ContainsFocus) return Mark.None;
            if (row < Math.Min(_row, _rowSel) || row > Math.Max(_row, _rowSel)) return Mark.None;
            if (_selectionMode == SelectionModeEnum.Default && (col < Math.Min(_col, _colSel) || col > Math.Max(_col, _colSel))) return Mark.None;
            return row == _row && col == _col ? Mark.Focus : Mark.Highlight;
        }

        private bool HasButton(int row, int col)
        {
            return row == _row && col == _col && _editor == null && CanEdit(row, col) && (IsEllipsisCell(row, col) || IsComboCell(row, col));
        }

        private static Rectangle ButtonRect(Rectangle bounds)
        {
            return new Rectangle(bounds.Right - ButtonWidth - 1, bounds.Top, ButtonWidth, bounds.Height - 1);
        }

        private static Rectangle FilterGlyphRect(Rectangle bounds)
        {
            return new Rectangle(bounds.Right - FilterGlyphWidth - 1, bounds.Top, FilterGlyphWidth, bounds.Height - 1);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion

        #region Mouse and keyboard

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_editor != null && !FinishEditing(true))
            {
                base.OnMouseDown(e);
                return;
            }
            if (!Focused) Focus();
            if (e.Button == MouseButtons.Left)
            {
                var hit = HitTestPoint(e.Location);
                int resizeCol = ResizeColumnAt(e.Location);
                if (resizeCol >= 0)
                {
                    _resizeCol = resizeCol;
                    _resizeStartX = e.X;
                    _resizeStartWidth = _cols[resizeCol].Width;
                }
                else if (hit.Type == HitTestTypeEnum.ColumnHeader)
                {
                    var bounds = RangeRect(GetMergedRange(hit.Row, hit.Column));
                    if (_allowFiltering && hit.Row == _rows.Fixed - 1 && FilterGlyphRect(bounds).Contains(e.Location)) ShowFilterMenu(hit.Column, e.Location);
                    else if (AllowSorting != AllowSortingEnum.None) Sort(hit.Column);
                }
                else if (hit.Type == HitTestTypeEnum.RowHeader)
                {
                    SetSelection(hit.Row, _cols.Fixed, hit.Row, _cols.Count - 1);
                }
                else if (hit.Type == HitTestTypeEnum.Cell)
                {
                    if (HasButton(hit.Row, hit.Column) && ButtonRect(RangeRect(GetMergedRange(hit.Row, hit.Column))).Contains(e.Location))
                    {
                        ButtonClick(hit.Row, hit.Column);
                    }
                    else
                    {
                        if ((ModifierKeys & Keys.Shift) != 0 && _row >= 0) SetSelection(_row, _col, hit.Row, hit.Column);
                        else SetSelection(hit.Row, hit.Column, hit.Row, hit.Column);
                        _dragSelecting = _selectionMode != SelectionModeEnum.Row;
                        if (IsCheckCell(hit.Row, hit.Column)) ToggleCheck(hit.Row, hit.Column);
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_resizeCol >= 0)
            {
                _cols[_resizeCol].Width = Math.Max(4, _resizeStartWidth + e.X - _resizeStartX);
            }
            else if (_dragSelecting && e.Button == MouseButtons.Left)
            {
                var hit = HitTestPoint(e.Location);
                if (hit.Type == HitTestTypeEnum.Cell && (hit.Row != _rowSel || hit.Column != _colSel))
                {
                    SetSelection(_row, _col, hit.Row, hit.Column);
                }
            }
            else
            {
                bool inResizeZone = ResizeColumnAt(e.Location) >= 0;
                if (inResizeZone && !_resizeCursorShown) Cursor = Cursors.VSplit;
                else if (!inResizeZone && _resizeCursorShown) Cursor = Cursors.Default;
                _resizeCursorShown = inResizeZone;

                var hit = HitTestPoint(e.Location);
                if (hit.Row >= 0 && hit.Column >= 0 && (hit.Row != _hoverRow || hit.Column != _hoverCol))
                {
                    _hoverRow = hit.Row;
                    _hoverCol = hit.Column;
                    if (ShowCellLabels) ShowCellLabel(hit.Row, hit.Column);
                    Raise(MouseEnterCell, new RowColEventArgs(hit.Row, hit.Column));
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _resizeCol = -1;
            _dragSelecting = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            var hit = HitTestPoint(e.Location);
            if (e.Button == MouseButtons.Left && hit.Type == HitTestTypeEnum.Cell) StartEditing(hit.Row, hit.Column, null, true);
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            SetScroll(_scrollX, _scrollY - e.Delta / 120 * SystemInformation.MouseWheelScrollLines * _rows.DefaultSize);
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || _row < 0) return;
            int page = Math.Max(1, (ViewRect.Height - _rowY[_rows.Fixed]) / Math.Max(1, _rows.DefaultSize));
            // Enter is not handled here, so it leaves the cursor in place. In C1FlexGrid,
            // KeyActionEnter moves the cursor down by default.
            switch (e.KeyCode)
            {
                case Keys.Up: MoveCursor(-1, 0, e.Shift); break;
                case Keys.Down: MoveCursor(1, 0, e.Shift); break;
                case Keys.Left: MoveCursor(0, -1, e.Shift); break;
                case Keys.Right: MoveCursor(0, 1, e.Shift); break;
                case Keys.PageUp: MoveCursor(-page, 0, e.Shift); break;
                case Keys.PageDown: MoveCursor(page, 0, e.Shift); break;
                case Keys.Home: MoveCursor(e.Control ? -_rows.Count : 0, -_cols.Count, e.Shift); break;
                case Keys.End: MoveCursor(e.Control ? _rows.Count : 0, _cols.Count, e.Shift); break;
                case Keys.F2: StartEditing(_row, _col, null, true); break;
                case Keys.Space:
                    if (IsCheckCell(_row, _col)) ToggleCheck(_row, _col);
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || _row < 0 || char.IsControl(e.KeyChar) || e.KeyChar == ' ' && IsCheckCell(_row, _col)) return;
            if (IsComboCell(_row, _col)) StartEditing(_row, _col, null, true);
            else StartEditing(_row, _col, e.KeyChar.ToString(), false);
            e.Handled = true;
        }

        /// <summary>Moves the cursor (or the selection's other end) over visible scrollable cells.</summary>
        private void MoveCursor(int rows, int cols, bool extend)
        {
            int row = extend ? _rowSel : _row, col = extend ? _colSel : _col;
            row = Step(row, rows, _rows.Fixed, _rows.Count, r => _rows[r].Visible);
            col = Step(col, cols, _cols.Fixed, _cols.Count, c => _cols[c].Visible);
            if (extend && _selectionMode != SelectionModeEnum.Row) SetSelection(_row, _col, row, col);
            else SetSelection(row, col, row, col);
            EnsureVisible(extend ? _rowSel : _row, extend ? _colSel : _col);
        }

        private static int Step(int index, int count, int first, int end, Func<int, bool> visible)
        {
            int direction = Math.Sign(count);
            for (int i = index; count != 0; )
            {
                i += direction;
                if (i < first || i >= end) break;
                if (!visible(i)) continue;
                index = i;
                count -= direction;
            }
            return index;
        }

        /// <summary>The column whose right border (in a fixed row) is at the point, or -1.</summary>
        private int ResizeColumnAt(Point point)
        {
            EnsureLayout();
            // Only column borders in fixed rows are found here, for any AllowResizing value other
            // than None. In C1FlexGrid, AllowResizing set to Rows or Both also lets rows be
            // resized by dragging their borders.
            if (AllowResizing == AllowResizingEnum.None || point.Y >= _rowY[_rows.Fixed] || !ViewRect.Contains(point)) return -1;
            for (int c = _cols.Count - 1; c >= 0; c--)
            {
                if (_colX[c + 1] == _colX[c]) continue;
                if (Math.Abs(point.X - (ScreenX(c) + DisplayWidth(c))) <= 2) return c;
            }
            return -1;
        }

        private void ShowCellLabel(int row, int col)
        {
            if (_labelTip == null) _labelTip = new ToolTip();
            var range = GetMergedRange(row, col);
            var style = GetDisplayStyle(range.TopRow, range.LeftCol, Mark.None);
            string text = FormatValue(GetData(range.TopRow, range.LeftCol), style);
            bool cut = false;
            Measure(g => cut = g.MeasureString(text, style.Font).Width + 6 > RangeRect(range).Width);
            _labelTip.SetToolTip(this, cut ? text : null);
        }

        #endregion

        #region Editing

        /// <summary>The control editing a cell, or null when no cell is being edited.</summary>
        public Control Editor
        {
            get { return _editor; }
        }

        private bool CanEdit(int row, int col)
        {
            return AllowEditing && IsCellValid(row, col) && !IsFixedCell(row, col) && _rows[row].AllowEditing && _cols[col].AllowEditing;
        }

        /// <summary>Cells holding a bool (without a DataMap) show a check box.</summary>
        private bool IsCheckCell(int row, int col)
        {
            return IsCellValid(row, col) && !IsFixedCell(row, col) && GetData(row, col) is bool && GetDisplayStyle(row, col, Mark.None).DataMap == null;
        }

        private bool IsEllipsisCell(int row, int col)
        {
            return _cols[col].ComboList == "...";
        }

        /// <summary>Cells with a DataMap, or an enum type, and no editor control are edited with the grid's combo box.</summary>
        private bool IsComboCell(int row, int col)
        {
            // In this stub, combo cells come only from a DataMap or an enum type, and a
            // Column.ComboList of items separated by "|" gives no drop-down. In C1FlexGrid, such a
            // list is edited with a drop-down of those items.
            var style = GetDisplayStyle(row, col, Mark.None);
            if (style.Editor != null) return false;
            if (style.DataMap != null) return true;
            var value = GetData(row, col);
            var type = style.DataType ?? (value != null ? value.GetType() : null);
            return type != null && type.IsEnum;
        }

        private void ButtonClick(int row, int col)
        {
            if (IsEllipsisCell(row, col)) Raise(CellButtonClick, new RowColEventArgs(row, col));
            else StartEditing(row, col, null, true);
        }

        private void ToggleCheck(int row, int col)
        {
            if (!CanEdit(row, col)) return;
            var start = new RowColEventArgs(row, col);
            Raise(StartEdit, start);
            if (start.Cancel) return;
            SetData(row, col, !(bool)GetData(row, col));
            Raise(AfterEdit, new RowColEventArgs(row, col));
        }

        /// <summary>Opens the cell's editor: its style's Editor control, the grid's combo box or the grid's text box.</summary>
        private bool StartEditing(int row, int col, string firstText, bool dropDown)
        {
            if (!CanEdit(row, col) || IsCheckCell(row, col) || IsEllipsisCell(row, col)) return false;
            if (_editor != null && !FinishEditing(true)) return false;
            var start = new RowColEventArgs(row, col);
            Raise(StartEdit, start);
            if (start.Cancel) return false;
            EnsureVisible(row, col);

            var style = GetDisplayStyle(row, col, Mark.None);
            var value = GetData(row, col);
            var editor = style.Editor;
            if (editor == null && IsComboCell(row, col))
            {
                editor = PrepareComboBox(style, value);
            }
            else
            {
                if (editor == null)
                {
                    editor = _textBox ?? (_textBox = new TextBox { BorderStyle = BorderStyle.None });
                    editor.Font = style.Font;
                }
                editor.Text = firstText ?? FormatValue(value, style, false);
            }
            _editor = editor;
            _editRow = _rows[row];
            _editCol = _cols[col];
            PlaceEditor();
            if (editor.Parent != this) Controls.Add(editor);
            Raise(SetupEditor, new RowColEventArgs(row, col));
            editor.Visible = true;
            editor.BringToFront();
            editor.Focus();
            var textBox = editor as TextBoxBase;
            if (textBox != null)
            {
                if (firstText != null) textBox.SelectionStart = textBox.TextLength;
                else textBox.SelectAll();
            }
            editor.PreviewKeyDown += Editor_PreviewKeyDown;
            editor.KeyDown += Editor_KeyDown;
            editor.Leave += Editor_Leave;
            var comboBox = editor as ComboBox;
            if (comboBox != null)
            {
                comboBox.SelectionChangeCommitted += Editor_SelectionDone;
                comboBox.DropDownClosed += Editor_SelectionDone;
                if (dropDown) comboBox.DroppedDown = true;
            }
            Invalidate();
            return true;
        }

        private ComboBox PrepareComboBox(CellStyle style, object value)
        {
            if (_comboBox == null) _comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            object[] items;
            var map = style.DataMap;
            if (map != null)
            {
                _comboKeys = map.Keys.Cast<object>().ToArray();
                items = _comboKeys.Select(k => (object)Convert.ToString(map[k], CultureInfo.CurrentCulture)).ToArray();
            }
            else
            {
                var type = style.DataType ?? value.GetType();
                _comboKeys = Enum.GetValues(type).Cast<object>().Distinct().ToArray();
                items = _comboKeys;
            }
            _comboBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
            _comboBox.Font = style.Font;
            _comboBox.Items.Clear();
            _comboBox.Items.AddRange(items);
            _comboBox.SelectedIndex = Array.FindIndex(_comboKeys, k => Equals(k, value));
            return _comboBox;
        }

        private void PlaceEditor()
        {
            if (!EditCellExists()) return;
            var bounds = RangeRect(GetMergedRange(_editRow._index, _editCol._index));
            _editor.Bounds = Rectangle.Intersect(bounds, ViewRect);
        }

        private bool EditCellExists()
        {
            int row = _editRow._index, col = _editCol._index;
            return row < _rows.Count && _rows[row] == _editRow && col < _cols.Count && _cols[col] == _editCol;
        }

        /// <summary>Ends the edit; with commit, ValidateEdit may keep the editor open (false), else the value is stored.</summary>
        private bool FinishEditing(bool commit)
        {
            if (_editor == null) return true;
            if (_finishing) return false;
            _finishing = true;
            try
            {
                bool exists = EditCellExists();
                int row = _editRow._index, col = _editCol._index;
                if (commit && exists)
                {
                    var validate = new ValidateEditEventArgs(row, col);
                    if (ValidateEdit != null) ValidateEdit(this, validate);
                    if (validate.Cancel)
                    {
                        _editor.Focus();
                        return false;
                    }
                    object value;
                    if (TryGetEditorValue(row, col, out value)) SetData(row, col, value);
                }
                var editor = _editor;
                editor.PreviewKeyDown -= Editor_PreviewKeyDown;
                editor.KeyDown -= Editor_KeyDown;
                editor.Leave -= Editor_Leave;
                var comboBox = editor as ComboBox;
                if (comboBox != null)
                {
                    comboBox.SelectionChangeCommitted -= Editor_SelectionDone;
                    comboBox.DropDownClosed -= Editor_SelectionDone;
                }
                _editor = null;
                if (editor.ContainsFocus) Focus();
                editor.Visible = false;
                Controls.Remove(editor);
                if (exists) Raise(AfterEdit, new RowColEventArgs(row, col));
                Invalidate();
                return true;
            }
            finally
            {
                _finishing = false;
            }
        }

        private bool TryGetEditorValue(int row, int col, out object value)
        {
            var old = GetData(row, col);
            if (_editor == _comboBox)
            {
                int index = _comboBox.SelectedIndex;
                value = index >= 0 ? _comboKeys[index] : old;
                return index >= 0;
            }
            try
            {
                value = ParseText(_editor.Text, old, GetDisplayStyle(row, col, Mark.None));
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException || ex is NotSupportedException)
            {
                value = old;
                return false;
            }
        }

        /// <summary>Converts edited text to the cell's type (DataMap key, DataType, or the type of the old value).</summary>
        private static object ParseText(string text, object old, CellStyle style)
        {
            var map = style.DataMap;
            if (map != null)
            {
                foreach (DictionaryEntry entry in map)
                {
                    if (Convert.ToString(entry.Value, CultureInfo.CurrentCulture) == text) return entry.Key;
                }
            }
            var type = style.DataType ?? (old != null ? old.GetType() : typeof(string));
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string) || type == typeof(object)) return text;
            if (string.IsNullOrEmpty(text)) return null;
            if (type.IsEnum) return Enum.Parse(type, text, true);
            var code = Type.GetTypeCode(type);
            if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
            {
                decimal number;
                if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                {
                    if (code <= TypeCode.UInt64 && number != decimal.Truncate(number)) throw new FormatException(text);
                    return Convert.ChangeType(number, type, CultureInfo.CurrentCulture);
                }
                return Convert.ChangeType(double.Parse(text, NumberStyles.Float, CultureInfo.CurrentCulture), type, CultureInfo.CurrentCulture);
            }
            return TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.CurrentCulture, text);
        }

        private void Editor_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape || e.KeyCode == Keys.Tab) e.IsInputKey = true;
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            int move = 0;
            switch (e.KeyCode)
            {
                case Keys.Enter:
                case Keys.Tab:
                    FinishEditing(true);
                    break;
                case Keys.Escape:
                    FinishEditing(false);
                    break;
                case Keys.Up:
                case Keys.Down:
                    if (sender is ComboBox) return;
                    move = e.KeyCode == Keys.Up ? -1 : 1;
                    if (!FinishEditing(true)) move = 0;
                    break;
                default:
                    return;
            }
            e.Handled = true;
            e.SuppressKeyPress = true;
            if (move != 0) MoveCursor(move, 0, false);
        }

        private void Editor_Leave(object sender, EventArgs e)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                var comboBox = _editor as ComboBox;
                if (_editor == sender && !_editor.ContainsFocus && (comboBox == null || !comboBox.DroppedDown)) FinishEditing(true);
            }));
        }

        private void Editor_SelectionDone(object sender, EventArgs e)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                var comboBox = _editor as ComboBox;
                if (_editor == sender && comboBox != null && !comboBox.DroppedDown) FinishEditing(true);
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_textBox != null) _textBox.Dispose();
                if (_comboBox != null) _comboBox.Dispose();
                if (_labelTip != null) _labelTip.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
