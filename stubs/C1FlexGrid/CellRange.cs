// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): CellRange and the MergedRanges collection.
using System;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    /// <summary>A rectangle of cells of a grid (made by C1FlexGrid.GetCellRange, Selection, GetMergedRange).</summary>
    public struct CellRange
    {
        private readonly C1FlexGrid _grid;
        /// <summary>
        /// The corners are private and read-only in this stub, unlike C1FlexGrid, whose CellRange
        /// exposes them as the public fields r1, c1, r2 and c2.
        /// </summary>
        private readonly int _r1;
        private readonly int _c1;
        private readonly int _r2;
        private readonly int _c2;

        internal CellRange(C1FlexGrid grid, int r1, int c1, int r2, int c2)
        {
            _grid = grid;
            _r1 = r1;
            _c1 = c1;
            _r2 = r2;
            _c2 = c2;
        }

        public int TopRow
        {
            get { return Math.Min(_r1, _r2); }
        }

        public int BottomRow
        {
            get { return Math.Max(_r1, _r2); }
        }

        public int LeftCol
        {
            get { return Math.Min(_c1, _c2); }
        }

        public int RightCol
        {
            get { return Math.Max(_c1, _c2); }
        }

        /// <summary>True when the range lies inside its grid.</summary>
        public bool IsValid
        {
            get
            {
                return _grid != null && TopRow >= 0 && LeftCol >= 0
                    && BottomRow < _grid.Rows.Count && RightCol < _grid.Cols.Count;
            }
        }

        internal bool IsSingleCell
        {
            get { return _r1 == _r2 && _c1 == _c2; }
        }

        internal bool Contains(int row, int col)
        {
            return row >= TopRow && row <= BottomRow && col >= LeftCol && col <= RightCol;
        }
    }

    /// <summary>The ranges merged while AllowMerging is Custom.</summary>
    public class CellRangeCollection
    {
        private readonly C1FlexGrid _grid;
        private readonly List<CellRange> _list = new List<CellRange>();

        internal CellRangeCollection(C1FlexGrid grid)
        {
            _grid = grid;
        }

        public int Add(CellRange range)
        {
            _list.Add(range);
            _grid.Invalidate();
            return _list.Count - 1;
        }

        internal CellRange? Find(int row, int col)
        {
            foreach (var range in _list)
            {
                if (range.Contains(row, col))
                {
                    return range;
                }
            }
            return null;
        }
    }
}
