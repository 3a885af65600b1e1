/*
 * Event payload for a data-map update: a dictionary from data index to entry, whose keys also
 * serve as the set of changed indices that Contains checks a record against.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorroRio.ProjectARC.Recorder.Recording
{
    public class DataMapUpdateEventArgs : EventArgs
    {
        public IEnumerable<int> Indices
        {
            get { return this.Datas.Keys; }
        }

        public IDictionary<int, DataEntry> Datas
        {
            get;
            private set;
        }

        /// <summary>
        /// Builds a one-pair dictionary from an anonymous array, e.g. (5, entry) gives Datas {5:
        /// entry} and Indices {5}.
        /// </summary>
        public DataMapUpdateEventArgs(int index, DataEntry entry)
            : this(new[] { new { index, entry } }.ToDictionary(e => e.index, e => e.entry))
        { /* NOP */ }

        public DataMapUpdateEventArgs(IDictionary<int, DataEntry> datas)
        {
            this.Datas = datas;
        }

        public bool Contains(EntryDataConfigRecord record)
        {
            return this.Indices.Contains(record.DataIndex);
        }
    }
}
