/*
 * Keeps one process-wide, fixed-length table of DataEntry slots, sized from the license limit and
 * filled with empty entries by Clear. Writers replace slots singly, as a run from a start index,
 * or by a dictionary, and each SetData or SetDatas call raises Update with the changed indices
 * once the lock is released. Readers take the same lock, and the GetDatas iterators hold it for as
 * long as the caller enumerates.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NorroRio.ProjectARC.License;

namespace NorroRio.ProjectARC.Recorder.Recording
{
    public partial class DataMap
    {
        public static readonly int DataCount =
            LicenseUtil.Info.Recorder.DatasLimit;

        private readonly object _syncObject = new object();

        /// <summary>
        /// Static fields initialize in text order and the constructor's Clear reads DataCount, so
        /// this must stay below DataCount or the table would start empty.
        /// </summary>
        private static DataMap _instance = new DataMap();
        private SynchronizedCollection<DataEntry> _entries
            = new SynchronizedCollection<DataEntry>();

        public static DataMap Instance
        {
            get { return _instance; }
        }

        public SynchronizedReadOnlyCollection<DataEntry> Entries
        {
            get
            {
                lock (_syncObject)
                {
                    // The wrapper locks _entries.SyncRoot, not _syncObject.
                    return new SynchronizedReadOnlyCollection<DataEntry>(
                        _entries.SyncRoot, _entries);
                }
            }
        }

        public event EventHandler<DataMapUpdateEventArgs> Update;

        private DataMap()
        {
            Clear();
        }

        public bool IsAllEmpty()
        {
            // Returns true for a table with zero slots.
            return Entries.All(r => r.Status == DataStatus.Empty);
        }
    }

    public partial class DataMap
    {
        public void Clear()
        {
            lock (_syncObject)
            {
                _entries.Clear();

                // Refilling keeps every index from 0 to DataCount-1 valid; Clear raises no Update.
                for (int i = 0; i < DataCount; ++i)
                {
                    _entries.Add(DataEntry.GetInstance(DataStatus.Empty));
                }
            }
        }

        public void SetData(int index, DataEntry entry)
        {
            lock (_syncObject)
            {
                _entries[index] = entry;
            }

            // Raised after the lock is released, so handlers do not hold up other readers or
            // writers.
            OnUpdate(new DataMapUpdateEventArgs(index, entry));
        }
        public void SetDatas(IEnumerable<DataEntry> entries)
        {
            SetDatas(0, entries);
        }
        public void SetDatas(int from, IEnumerable<DataEntry> entries)
        {
            lock (_syncObject)
            {
                int index = from;
                // There is no bounds check: from 8 with three entries needs DataCount of at least
                // 11, and a failure midway leaves earlier slots replaced and raises no event.
                foreach (var entry in entries)
                {
                    _entries[index] = entry;
                    ++index;
                }
            }

            {
                // Enumerates entries again, so the sequence must yield the same items each time;
                // from 3 with entries A and B gives {3: A, 4: B}.
                var dic = Enumerable.Range(from, entries.Count()).Zip(entries, (Index, Data) => new { Index, Data }).ToDictionary(r => r.Index, r => r.Data);

                OnUpdate(new DataMapUpdateEventArgs(dic));
            }
        }
        public void SetDatas(IDictionary<int, DataEntry> entries)
        {
            lock (_syncObject)
            {
                foreach (var index in entries.Keys)
                {
                    _entries[index] = entries[index];
                }
            }

            OnUpdate(new DataMapUpdateEventArgs(entries));
        }

        protected virtual void OnUpdate(DataMapUpdateEventArgs e)
        {
            if (Update != null)
            {
                Update(this, e);
            }
        }
    }

    public partial class DataMap
    {
        public DataEntry GetData(int index)
        {
            lock (_syncObject)
            {
                return _entries[index];
            }
        }
        public IEnumerable<DataEntry> GetDatas()
        {
            lock (_syncObject)
            {
                // As an iterator, this takes the lock on the first MoveNext and holds it until
                // enumeration ends or the enumerator is disposed.
                foreach (var data in _entries)
                {
                    yield return data;
                }
            }
        }
        public IEnumerable<DataEntry> GetDatas(int from, int count)
        {
            lock (_syncObject)
            {
                // From 2 with count 3 yields slots 2, 3 and 4; an index past the end throws only
                // when that element is reached.
                for (int i = from; i < (from + count); ++i)
                {
                    yield return _entries[i];
                }
            }
        }
        public IEnumerable<DataEntry> GetDatas(IEnumerable<int> indices)
        {
            lock (_syncObject)
            {
                foreach (var index in indices)
                {
                    yield return _entries[index];
                }
            }
        }
    }
}
