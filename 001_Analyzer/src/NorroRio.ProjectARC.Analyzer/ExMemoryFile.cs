/*
 * Adapts a MemoryFile to the ICompress contract: Serialize writes the header bytes from
 * SerielizeHeader and then each record's bytes in the order of Records, and Deserialize replaces
 * the held MemoryFile with one read from the stream.
 */
using System;
using System.IO;
using NorroRio.ProjectARC.Memory;

namespace NorroRio.ProjectARC.Analyzer
{
    public class ExMemoryFile : ICompress
    {
        private MemoryFile _memory;
        public MemoryFile Memory
        {
            get { return _memory; }
        }

        /// <summary>
        /// Leaves Memory null, so Deserialize must run before Serialize, which dereferences it.
        /// </summary>
        public ExMemoryFile()
            : this(null)
        { 
        }
        public ExMemoryFile(MemoryFile memory)
        {
            _memory = memory;
        }

        #region ICompress メンバ

        public void Serialize(Stream stream)
        {
            var serializeHeader = _memory.SerielizeHeader();
            stream.Write(serializeHeader, 0, serializeHeader.Length);

            byte[] record;
            foreach (var rec in _memory.Records)
            {
                record = rec.Serialize();
                stream.Write(record, 0, record.Length);
            }
        }

        public void Deserialize(Stream stream)
        {
            _memory = MemoryFile.Read(stream);
        }

        #endregion

        #region Utility

        /// <summary>
        /// Counts records straight from the stream through MemoryFile and neither reads nor changes
        /// Memory.
        /// </summary>
        public decimal GetRecordCount(Stream stream)
        {
            return MemoryFile.GetRecordCount(stream);
        }

        #endregion
    }
}
