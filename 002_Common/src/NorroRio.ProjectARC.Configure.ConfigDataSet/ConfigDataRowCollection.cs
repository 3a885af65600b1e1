/*
 * Holds a table's rows in order and rejects any add or insert whose name is already present. Rows
 * can be found by position, by object or by name, and the name indexer accepts only a single
 * match. Every change raises CollectionChenged with Add, Remove or Refresh, passing the affected
 * row or sequence as the element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    public class ConfigDataRowCollection
    {
        private List<ConfigDataRow> _list;
        public int Count { get { return _list.Count; } }

        public IEnumerable<ConfigDataRow> List
        {
            // Returns a read-only view of the live list, so callers see later changes but cannot
            // modify it through this property.
            get { return _list.AsReadOnly(); }
        }

        public ConfigDataRow this[int index]
        {
            get { return _list[index]; }
        }
        public ConfigDataRow this[string rowName]
        {
            get
            {
                // Returns the row only when exactly one has this name. A duplicate or missing name
                // throws ArgumentException, each case with its own message.
                var item = _list.FindAll(r => r.Name.Equals(rowName));
                if (item.Count() == 1)
                {
                    return item[0];
                }
                else if (item.Count() > 1)
                {
                    throw new ArgumentException(Properties.Resources.ConfigDataRowCollection_ArgumentMultiFound, "rowName");
                }
                else
                {
                    throw new ArgumentException(Properties.Resources.ConfigDataRowCollection_ArgumentNotFound, "rowName");
                }
            }
        }

        public ConfigDataRowCollection()
            : this(new List<ConfigDataRow>())
        {
        }

        /// <summary>
        /// Stores a reference to the caller's list, not a copy. Anything added to that list
        /// directly bypasses the duplicate-name check and raises no event.
        /// </summary>
        public ConfigDataRowCollection(List<ConfigDataRow> list)
        {
            _list = list;
        }

        public int IndexOf(ConfigDataRow row)
        {
            return _list.IndexOf(row);

        }

        public int IndexOf(string rowName)
        {
            // A missing or duplicated name throws here, so this never returns -1 for a name.
            var item = this[rowName];
            return _list.IndexOf(item);

        }

        public bool Contains(ConfigDataRow row)
        {
            return _list.Contains(row);
        }

        public bool Exists(string rowName)
        {
            return _list.Exists(r => r.Name.Equals(rowName));
        }

        /// <summary>
        /// Counts every row flagged IsFixed, wherever it sits in the list.
        /// </summary>
        public int FixedCount()
        {
            return _list.Count(r => r.IsFixed);
        }

        public event CollectionChangeEventHandler CollectionChenged;

        private void OnCollectionChenged(CollectionChangeAction action, object element)
        {
            if (CollectionChenged != null)
            {
                CollectionChenged(this, new CollectionChangeEventArgs(action, element));
            }
        }

        public void Add(ConfigDataRow row)
        {
            if (!_list.Exists(r => r.Name == row.Name))
            {
                _list.Add(row);

                OnCollectionChenged(CollectionChangeAction.Add, row);
            }
            else
            {
                // A duplicate name throws ArgumentOutOfRangeException, with the name given as the
                // actual value.
                throw (new ArgumentOutOfRangeException("row", row.Name, Properties.Resources.ConfigDataRowCollection_ArgumentMultiFound));
            }

        }
        public void Add(IEnumerable<ConfigDataRow> rows)
        {
            int cnt = _list.Count;
            foreach (var row in rows)
            {
                // Each check sees the rows added earlier in this loop, so two rows with the same
                // name in rows also trip it. After a throw, the rows already added remain and no
                // Refresh event is raised.
                if (!_list.Exists(r => r.Name == row.Name))
                {
                    _list.Add(row);

                }
                else
                {
                    throw (new ArgumentOutOfRangeException("row", row.Name, Properties.Resources.ConfigDataRowCollection_ArgumentMultiFound));
                }
            }

            if (cnt < _list.Count)
            {
                // A single Refresh covers the batch and carries the passed sequence. It is skipped
                // when nothing was added, for example when rows is empty.
                OnCollectionChenged(CollectionChangeAction.Refresh, rows);
            }

        }

        public void Clear()
        {
            var rows = _list.GetEnumerator();
            _list.Clear();

            // Refresh is raised after the list has been emptied, even if it was already empty.
            OnCollectionChenged(CollectionChangeAction.Refresh, rows);
        }

        public void InsertAt(ConfigDataRow row, int pos)
        {
            if (!_list.Exists(r => r.Name == row.Name))
            {
                // A pos below 0 or above Count throws from List.Insert. A pos equal to Count
                // places the row at the end.
                _list.Insert(pos, row);
                OnCollectionChenged(CollectionChangeAction.Add, row);
            }
            else
            {
                throw (new ArgumentOutOfRangeException("row", row.Name, Properties.Resources.ConfigDataRowCollection_ArgumentMultiFound));
            }
        }

        public bool Remove(ConfigDataRow row)
        {
            bool b = _list.Remove(row);
            // Remove is announced whether or not the row was found. Check the returned bool to
            // know.
            OnCollectionChenged(CollectionChangeAction.Remove, row);

            return b;
        }

        public void RemoveAt(int index)
        {
            // Looks up the row by index first, so a bad index throws before any change. The row is
            // then removed as an object.
            var row = this[index];
            _list.Remove(row);
            OnCollectionChenged(CollectionChangeAction.Remove, row);
        }
    }
}
