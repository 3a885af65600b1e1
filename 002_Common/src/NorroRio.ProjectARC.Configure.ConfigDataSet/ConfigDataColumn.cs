/*
 * Describes one column of a configuration table: its name, caption, width, grid display flags and
 * alignment, plus a link back to the owning table. No cells are stored here. GetCell and GetCells
 * find them through the table's indexers, either by this column's position in the table's column
 * collection or by its name paired with a row's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    public class ConfigDataColumn
    {
        private ConfigDataTable _table;
        public string Name { get; private set; }
        public string Caption { get; set; }
        public bool IsFixed { get; private set; }
        public int Width { get; set; }
        public IConfigDataTable Table { get { return _table; } }
        public bool AllowMerge { get; set; }
        public bool Visible { get; set; }
        public bool AllowEditing { get; set; }

        public C1.Win.C1FlexGrid.TextAlignEnum TextAlign { get; set; }


        public ConfigDataColumn(ConfigDataTable table)
            : this(table, string.Empty) { }
        public ConfigDataColumn(ConfigDataTable table, string columnName)
            : this(table, columnName, false) { }
        public ConfigDataColumn(ConfigDataTable table, string columnName, bool isFixed)
            : this(table, columnName, isFixed, true) { }
        public ConfigDataColumn(ConfigDataTable table, string columnName, bool isFixed, bool allowMerge)
            : this(table, columnName, isFixed, allowMerge, null) { }
        /// <summary>
        /// The shorter constructors chain to this one with these defaults: empty name, not fixed,
        /// merge allowed and no alignment. Caption always starts empty, and Visible and
        /// AllowEditing always start true.
        /// </summary>
        public ConfigDataColumn(ConfigDataTable table, string columnName, bool isFixed, bool allowMerge, C1.Win.C1FlexGrid.TextAlignEnum? textAlign)
        {
            this.Name = columnName;
            this.IsFixed = isFixed;
            this._table = table;
            this.Caption = string.Empty;
            this.AllowMerge = allowMerge;
            this.Visible = true;
            this.AllowEditing = true;
            // When textAlign is null, TextAlign keeps its enum default value.
            if (textAlign != null)
            {
                this.TextAlign = (C1.Win.C1FlexGrid.TextAlignEnum)textAlign;
            }
        }

        public IConfigDataCell GetCell(int rowIndex)
        {
            // The column index is this column's position in Table.Cols, so a column that is not in
            // that collection passes -1.
            return Table[Table.Cols.IndexOf(this), rowIndex];
        }

        public IConfigDataCell GetCell(ConfigDataRow row)
        {
            return Table[this.Name, row.Name];
        }

        public IEnumerable<IConfigDataCell> GetCells()
        {
            return GetCells(0);
        }

        public IEnumerable<IConfigDataCell> GetCells(int startIndex)
        {
            // This check runs before the iterator starts, so a table with no rows throws even for
            // startIndex 0. With 5 rows, startIndex 2 yields rows 2 to 4.
            if (Table.Rows.List.Count() <= startIndex) { throw new ArgumentOutOfRangeException("startIndex"); }

            return GetCells(startIndex, Table.Rows.List.Count() - startIndex);
        }

        public IEnumerable<IConfigDataCell> GetCells(int startIndex, int count)
        {
            // These checks are inside an iterator, so they run on the first MoveNext rather than
            // when GetCells is called.
            if (Table.Rows.List.Count() <= startIndex) { throw new ArgumentOutOfRangeException("startIndex"); }
            if (Table.Rows.List.Count() < startIndex + count) { throw new ArgumentOutOfRangeException("count"); }

            for (int i = startIndex; i < startIndex + count; i++)
            {
                yield return GetCell(i);
            }
        }


    }
}
