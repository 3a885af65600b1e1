/*
 * Holds the list of entry groups. The counted constructor pre-fills it with groups indexed from
 * zero, whose names come from a resource format filled with the one-based number.
 */
using System.Collections.Generic;

using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC.Recorder
{
    public class EntryGroupConfig
    {
        public List<EntryGroupConfigRecord> Groups
        {
            get;
            private set;
        }

        public EntryGroupConfig()
        {
            this.Groups = new List<EntryGroupConfigRecord>();
        }

        public EntryGroupConfig(int initializeGroupCount)
            : this()
        {
            // For i = 0 the record gets index 0 and a name formatted with 1, and a count of zero
            // or less leaves the list empty.
            for (int i = 0; i < initializeGroupCount; i++)
            {
                this.Groups.Add(new EntryGroupConfigRecord(i, string.Format(
                    Resources.EntryGroupConfig_GroupFormat, i + 1)));
            }
        }
    }
}
