/*
 * Tests data memory files and the analysis files built from them, and holds helpers that build a
 * two-channel file, records for it, and write both to disk; other tests also use these helpers.
 * Each test gets its own temporary folder, which Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Analyzer;
using NorroRio.ProjectARC.Memory;
using Xunit;

namespace ProjectARC.Tests
{
    public class MemoryTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test writes into its own folder.
        /// </summary>
        private readonly string _dir = FormDriver.TempDirectory("MemoryTests");

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        internal static MemoryFile CreateMemoryFile()
        {
            // Two channels with IDs 3 and 5; channel 5 has no unit.
            var header = new MemoryHeader(new GroupHeader(1, "グループ1"), new DataHeader(new[]
            {
                new DataHeaderRecord(3, "温度", "℃", DataFormat.Float),
                new DataHeaderRecord(5, "圧力", null, DataFormat.NonDecimal),
            }));
            // The 5-second interval matches the records that CreateRecord makes at seconds 0 and
            // 5.
            return new MemoryFile(TimeSpan.FromSeconds(5), header);
        }

        internal static MemoryRecord CreateRecord(int second, double value, DataStatus status)
        {
            // Channel 3 carries the value with the given status and alarms; channel 5 carries the
            // negated value, always Empty and without alarms.
            return new MemoryRecord(new DateTime(2024, 4, 1, 12, 0, second), new[]
            {
                new MemoryData(3, value, status, MemoryDataAlarm.Alarm1 | MemoryDataAlarm.Alarm4, "H", "L", null, "警"),
                new MemoryData(5, -value, DataStatus.Empty, MemoryDataAlarm.None, null, null, null, null),
            });
        }

        // データメモリファイルを書く: ヘッダとレコード
        internal static void WriteFile(string path, MemoryFile memoryFile, params MemoryRecord[] records)
        {
            // The serialized header is written first and each record is appended after it, which
            // is the order the reader expects.
            using (var stream = File.Create(path))
            {
                var header = memoryFile.SerielizeHeader();
                stream.Write(header, 0, header.Length);
                foreach (var record in records)
                    memoryFile.WriteRecord(stream, record);
            }
        }

        [Fact]
        public void AnalysisFileHoldsTheRecordedFileAsItsFirstEntry()
        {
            var dmf = Path.Combine(_dir, "data.dmf");
            var licz = Path.Combine(_dir, "data" + Definition.ZilFileExtension);
            WriteFile(dmf, CreateMemoryFile(), CreateRecord(0, 1.5, DataStatus.Normal), CreateRecord(5, 2, DataStatus.Empty));

            // Reading with no analyzers returns the file's data; its first entry is saved as the
            // analysis file.
            FileAnalyzer.Read(new[] { dmf }, new IAnalyzer[0])[0].SaveFile(licz);

            // 先頭エントリ: [名前の長さ Int32][型名][データ長 Int64][.dmf と同じバイト列]
            var bytes = File.ReadAllBytes(licz);
            // Entry layout: an Int32 name length at offset 0, the ASCII type name from offset 4,
            // then an Int64 size, with the data starting at 12 + nameLength. For example, a name
            // length of 30 puts the size at 34 and the data at 42.
            var nameLength = BitConverter.ToInt32(bytes, 0);
            Assert.Equal(typeof(ExMemoryFile).FullName, System.Text.Encoding.ASCII.GetString(bytes, 4, nameLength));
            var size = BitConverter.ToInt64(bytes, 4 + nameLength);
            // The entry's data must equal the .dmf file byte for byte.
            Assert.Equal(File.ReadAllBytes(dmf), bytes.Skip(12 + nameLength).Take((int)size));

            var read = Assert.Single(FileAnalyzer.Read(new[] { licz }, new IAnalyzer[0])).MemoryFileData;
            Assert.Equal(new[] { 1.5, 2 }, read.Records.Select(r => r.Datas[0].Data));
            // The Empty status of the second record survives the round trip through the analysis
            // file.
            Assert.Equal(DataStatus.Empty, read.Records[1].Datas[0].Status);
        }

        [Fact]
        public void FileThatIsNotADataMemoryFileIsRefused()
        {
            // データメモリファイルでないファイル
            var other = Path.Combine(_dir, "other.dmf");
            // Plain CSV text lacks the memory header, so DeserializeHeader is expected to throw
            // InvalidDataException.
            File.WriteAllText(other, "time,value\r\n");
            using (var stream = File.OpenRead(other))
                Assert.Throws<InvalidDataException>(() => MemoryFile.DeserializeHeader(stream));
        }
    }
}
