/*
 * Describes one row of a configuration table, in the same way as the column class: name, caption,
 * height, display flags and a link to the owning table. Cells are found through the table's
 * indexers, either by this row's index in Table.Rows or by the row and column names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    public class ConfigDataRow
    {
        /// <summary>
        /// Every new row starts at this height. Callers can change it later through Height.
        /// </summary>
        private const int DefaultRowHeight = 19;

        private ConfigDataTable _table;
        public string Name { get; private set; }
        public string Caption { get; set; }
        public bool IsFixed { get; set; }
        public int Height { get; set; }
        public IConfigDataTable Table { get { return _table; } }
        public bool AllowMerge { get; set; }
        public bool Visible { get; set; }
        public bool AllowEditing { get; set; }

        public ConfigDataRow(ConfigDataTable table) : this(table, string.Empty) { }
        public ConfigDataRow(ConfigDataTable table, string rowName) : this(table, rowName, false) { }
        public ConfigDataRow(ConfigDataTable table, string rowName, bool isFixed) : this(table, rowName, isFixed, true) { }
        public ConfigDataRow(ConfigDataTable table, string rowName, bool isFixed, bool allowMerge)
        {
            this.Name = rowName;
            this.IsFixed = isFixed;
            this._table = table;
            // A column's caption starts empty, but a row's caption starts as its name.
            this.Caption = this.Name;
            this.Height = DefaultRowHeight;
            this.AllowMerge = allowMerge;
            this.Visible = true;
            this.AllowEditing = true;
        }

        public IConfigDataCell GetCell(int colIndex)
        {
            // Passes the column index first, then this row's index in Table.Rows. A row that is
            // not in that collection passes -1 as the row index.
            return Table[colIndex, this.Table.Rows.IndexOf(this)];
        }

        public IConfigDataCell GetCell(ConfigDataColumn col)
        {
            return Table[col.Name, this.Name];
        }

        public IEnumerable<IConfigDataCell> GetCells()
        {
            return GetCells(0);
        }

        public IEnumerable<IConfigDataCell> GetCells(int startIndex)
        {
            // This check runs eagerly, so a table with no columns throws even for startIndex 0.
            // With 4 columns, startIndex 1 yields columns 1 to 3.
            if (Table.Cols.List.Count() <= startIndex) { throw new ArgumentOutOfRangeException("startIndex"); }

            return GetCells(startIndex, Table.Cols.List.Count() - startIndex);
        }

        public IEnumerable<IConfigDataCell> GetCells(int startIndex, int count)
        {
            if (Table.Cols.List.Count() <= startIndex) { throw new ArgumentOutOfRangeException("startIndex"); }
            if (Table.Cols.List.Count() < startIndex + count) { throw new ArgumentOutOfRangeException("count"); }

            for (int i = startIndex; i < startIndex + count; i++)
            {
                yield return GetCell(i);
            }
        }

    }
}
