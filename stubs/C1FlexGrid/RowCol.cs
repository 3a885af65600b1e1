// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): Row, Column and their collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    /// <summary>What rows and columns share: visibility, editing, merging and styles.</summary>
    public class RowCol
    {
        internal readonly C1FlexGrid _grid;
        internal int _index;
        private bool _visible = true;
        private bool _allowMerging;
        internal CellStyle _style;
        internal CellStyle _styleFixed;

        internal RowCol(C1FlexGrid grid)
        {
            _grid = grid;
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; _grid.LayoutChanged(); }
        }

        public bool AllowEditing { get; set; } = true;

        /// <summary>Whether equal adjacent cells of this row or column merge (AllowMerging Free/FixedOnly).</summary>
        public bool AllowMerging
        {
            get { return _allowMerging; }
            set { _allowMerging = value; _grid.Invalidate(); }
        }

        /// <summary>Alignment of the fixed cells.</summary>
        public TextAlignEnum TextAlignFixed
        {
            get { return _styleFixed != null ? _styleFixed.TextAlign : _grid.Styles.Fixed.TextAlign; }
            set { (_styleFixed ?? (_styleFixed = _grid.NewStyle())).TextAlign = value; }
        }

        /// <summary>Style of the scrollable cells (made on first use).</summary>
        public CellStyle Style
        {
            get { return _style ?? (_style = _grid.NewStyle()); }
            set { _style = value; _grid.Invalidate(); }
        }
    }

    /// <summary>A grid row; its cells hold data, user data, a style and an image.</summary>
    public class Row : RowCol
    {
        internal readonly Dictionary<Column, CellData> _cells = new Dictionary<Column, CellData>();
        private int _height = -1;

        internal Row(C1FlexGrid grid)
            : base(grid)
        {
        }

        public C1FlexGrid Grid
        {
            get { return _grid; }
        }

        public int Index
        {
            get { return _index; }
        }

        /// <summary>The data of the cell in this row and the given column.</summary>
        public object this[int col]
        {
            get { return _grid.GetData(_index, col); }
            set { _grid.SetData(_index, col, value); }
        }

        public object UserData { get; set; }

        /// <summary>Height in pixels (Rows.DefaultSize until set).</summary>
        public int Height
        {
            get { return _height < 0 ? _grid.Rows.DefaultSize : _height; }
            set { _height = value; _grid.LayoutChanged(); }
        }

        /// <summary>Text of the row's cell in the first fixed column (none without a fixed column).</summary>
        public string Caption
        {
            set
            {
                if (_grid.Cols.Fixed > 0) _grid.SetData(_index, 0, value);
            }
        }

        /// <summary>Top in pixels from the top of the grid, not counting scrolling.</summary>
        public int Top
        {
            get { return _grid.RowTop(_index); }
        }

        public int Bottom
        {
            get { return _grid.RowTop(_index + 1); }
        }
    }

    /// <summary>A grid column.</summary>
    public class Column : RowCol
    {
        private int _width = -1;
        private string _caption;
        private string _comboList;
        private IDictionary _imageMap;

        internal Column(C1FlexGrid grid)
            : base(grid)
        {
        }

        /// <summary>The data of the cell in this column and the given row.</summary>
        public object this[int row]
        {
            get { return _grid.GetData(row, _index); }
        }

        public string Name { get; set; }

        /// <summary>Text of the column's cell in the first fixed row.</summary>
        public string Caption
        {
            get { return _grid.Rows.Fixed > 0 ? Convert.ToString(_grid.GetData(0, _index)) : _caption; }
            set
            {
                if (_grid.Rows.Fixed > 0) _grid.SetData(0, _index, value);
                else _caption = value;
            }
        }

        /// <summary>Width in pixels (75 until set).</summary>
        public int Width
        {
            get { return _width < 0 ? C1FlexGrid.DefaultColumnWidth : _width; }
            set { _width = value; _grid.LayoutChanged(); }
        }

        public bool IsVisible
        {
            get { return Visible && Width > 0; }
        }

        /// <summary>The style the column is displayed with (its Style).</summary>
        public CellStyle StyleDisplay
        {
            get { return Style; }
        }

        public Type DataType
        {
            get { return _style != null ? _style.DataType : null; }
            set { Style.DataType = value; }
        }

        public IDictionary DataMap
        {
            get { return _style != null ? _style.DataMap : null; }
            set { Style.DataMap = value; }
        }

        public string Format
        {
            get { return _style != null ? _style.Format : null; }
            set { Style.Format = value; }
        }

        public Control Editor
        {
            get { return _style != null ? _style.Editor : null; }
            set { Style.Editor = value; }
        }

        public TextAlignEnum TextAlign
        {
            get { return Style.TextAlign; }
            set { Style.TextAlign = value; }
        }

        /// <summary>"..." puts an ellipsis button in the cursor cell that raises CellButtonClick.</summary>
        public string ComboList
        {
            get { return _comboList; }
            set { _comboList = value; _grid.Invalidate(); }
        }

        /// <summary>Maps cell values to images shown in the cells.</summary>
        public IDictionary ImageMap
        {
            get { return _imageMap; }
            set { _imageMap = value; _grid.Invalidate(); }
        }

        /// <summary>Left in pixels from the left of the grid, not counting scrolling.</summary>
        public int Left
        {
            get { return _grid.ColLeft(_index); }
        }

        public int Right
        {
            get { return _grid.ColLeft(_index + 1); }
        }
    }

    /// <summary>What the row and column collections share: the items, their count and the fixed ones.</summary>
    public class RowColCollection<T> where T : RowCol
    {
        internal readonly C1FlexGrid _grid;
        internal readonly List<T> _list = new List<T>();
        private readonly Func<T> _create;
        private int _fixed;

        internal RowColCollection(C1FlexGrid grid, Func<T> create)
        {
            _grid = grid;
            _create = create;
        }

        public T this[int index]
        {
            get { return _list[index]; }
        }

        public int Count
        {
            get { return _list.Count; }
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException("value");
                if (value < _list.Count)
                {
                    _list.RemoveRange(value, _list.Count - value);
                }
                while (_list.Count < value)
                {
                    var item = _create();
                    item._index = _list.Count;
                    _list.Add(item);
                }
                _fixed = Math.Min(_fixed, value);
                _grid.StructureChanged();
            }
        }

        /// <summary>Number of fixed (header) rows at the top, or columns at the left.</summary>
        public int Fixed
        {
            get { return _fixed; }
            set
            {
                if (value > Count) Count = value;
                _fixed = value;
                _grid.StructureChanged();
            }
        }
    }

    /// <summary>The rows of a grid.</summary>
    public class RowCollection : RowColCollection<Row>, IEnumerable
    {
        private int _defaultSize = 18;

        internal RowCollection(C1FlexGrid grid)
            : base(grid, () => new Row(grid))
        {
        }

        /// <summary>Height of rows whose Height is not set.</summary>
        public int DefaultSize
        {
            get { return _defaultSize; }
            set { _defaultSize = value; _grid.LayoutChanged(); }
        }

        /// <summary>Inserts an empty row at the index.</summary>
        public Row Insert(int index)
        {
            var row = new Row(_grid);
            _list.Insert(index, row);
            Reindex(index);
            _grid.StructureChanged();
            return row;
        }

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        internal void Reindex(int from)
        {
            for (int i = from; i < _list.Count; i++) _list[i]._index = i;
        }
    }

    /// <summary>The columns of a grid.</summary>
    public class ColumnCollection : RowColCollection<Column>
    {
        private int _frozen;

        internal ColumnCollection(C1FlexGrid grid)
            : base(grid, () => new Column(grid))
        {
        }

        /// <summary>The column of that Name, or null.</summary>
        public Column this[string name]
        {
            get { return _list.FirstOrDefault(c => c.Name == name); }
        }

        /// <summary>Number of scrollable columns after the fixed ones that don't scroll sideways.</summary>
        public int Frozen
        {
            get { return _frozen; }
            set { _frozen = value; _grid.LayoutChanged(); }
        }

        /// <summary>Adds a column at the right.</summary>
        public Column Add()
        {
            Count++;
            return _list[_list.Count - 1];
        }
    }

    /// <summary>What a cell holds.</summary>
    internal sealed class CellData
    {
        public object Data;
        public object UserData;
        public CellStyle Style;
        public Image Image;
    }
}
