/*
 * Holds a table's columns in order and keeps their names unique: every add or insert rejects a
 * name that is already present. Columns can be found by index, by object or by name, and the name
 * indexer requires exactly one match. Each change raises CollectionChenged with Add, Remove or
 * Refresh, so listeners can keep a view in step with the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    public class ConfigDataColumnCollection
    {
        private List<ConfigDataColumn> _list;
        public int Count { get { return _list.Count; } }

        public IEnumerable<ConfigDataColumn> List
        {
            // Returns a read-only wrapper over the live list. Callers see later changes but cannot
            // add or remove through it.
            get { return _list.AsReadOnly(); }
        }

        public ConfigDataColumn this[int index]
        {
            get { return _list[index]; }
        }
        public ConfigDataColumn this[string colName]
        {
            get
            {
                // A single match is returned. Two or more matches throw ArgumentException, and so
                // does no match, each with its own resource message.
                var item = _list.FindAll(r => r.Name.Equals(colName));
                if (item.Count() == 1)
                {
                    return item[0];
                }
                else if (item.Count() > 1)
                {
                    throw new ArgumentException(Properties.Resources.ConfigDataColumnCollection_ArgumentMultiFound, "colName");
                }
                else
                {
                    throw new ArgumentException(Properties.Resources.ConfigDataColumnCollection_ArgumentNotFound, "colName");
                }
            }
        }

        public ConfigDataColumnCollection()
            : this(new List<ConfigDataColumn>())
        {
        }


        /// <summary>
        /// Keeps the given list itself, not a copy. Changes made to it elsewhere show up here
        /// without raising any event.
        /// </summary>
        public ConfigDataColumnCollection(List<ConfigDataColumn> list)
        {
            _list = list;
        }

        public int IndexOf(ConfigDataColumn col)
        {
            return _list.IndexOf(col);

        }

        public int IndexOf(string colName)
        {
            // Goes through the name indexer, so a missing or duplicated name throws instead of
            // returning -1.
            var item = this[colName];
            return _list.IndexOf(item);

        }

        public bool Contains(ConfigDataColumn col)
        {
            return _list.Contains(col);
        }

        public bool Exists(string colName)
        {
            return _list.Exists(r => r.Name.Equals(colName));
        }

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

        public void Add(ConfigDataColumn col)
        {
            if (!_list.Exists(r => r.Name == col.Name))
            {
                _list.Add(col);

                OnCollectionChenged(CollectionChangeAction.Add, col);
            }
            else
            {
                // A duplicate name is reported as ArgumentOutOfRangeException, with the name as
                // the actual value.
                throw (new ArgumentOutOfRangeException("col", col.Name, Properties.Resources.ConfigDataColumnCollection_ArgumentMultiFound));
            }

        }

        public void Add(IEnumerable<ConfigDataColumn> cols)
        {
            int cnt = _list.Count;
            // Each column is checked against the list as it has grown so far, so duplicates inside
            // cols are caught too. When a duplicate throws, the columns added before it stay in
            // the list and no event is raised.
            foreach (var col in cols)
            {
                if (!_list.Exists(r => r.Name == col.Name))
                {
                    _list.Add(col);


                }
                else
                {
                    throw (new ArgumentOutOfRangeException("col", col.Name, Properties.Resources.ConfigDataColumnCollection_ArgumentMultiFound));
                }
            }

            if (cnt < _list.Count)
            {
                // Raises one Refresh event for the whole batch, with the passed sequence as the
                // element, and only if at least one column was added.
                OnCollectionChenged(CollectionChangeAction.Refresh, cols);
            }

        }

        public void Clear()
        {
            var cols = _list.GetEnumerator();
            _list.Clear();

            OnCollectionChenged(CollectionChangeAction.Refresh, cols);
        }

        public void InsertAt(ConfigDataColumn col, int pos)
        {
            if (!_list.Exists(r => r.Name == col.Name))
            {
                // List.Insert throws if pos is negative or greater than Count. A pos equal to
                // Count appends the column.
                _list.Insert(pos, col);
                OnCollectionChenged(CollectionChangeAction.Add, col);
            }
            else
            {
                throw (new ArgumentOutOfRangeException("col", col.Name, Properties.Resources.ConfigDataColumnCollection_ArgumentMultiFound));
            }
        }

        public bool Remove(ConfigDataColumn col)
        {
            bool b = _list.Remove(col);
            // The event is raised even when col was not in the list. The return value tells
            // whether anything was removed.
            OnCollectionChenged(CollectionChangeAction.Remove, col);

            return b;
        }

        public void RemoveAt(int index)
        {
            // An out-of-range index throws from the list before any event is raised. The column is
            // then removed by reference.
            var row = this[index];
            _list.Remove(row);
            OnCollectionChenged(CollectionChangeAction.Remove, row);
        }
    }
}
