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
        private readonly string _dir = FormDriver.TempDirectory("MemoryTests");

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static MemoryFile CreateMemoryFile(string unit, DataFormat format)
        {
            var header = new MemoryHeader(new GroupHeader(1, "グループ1"), new DataHeader(new[]
            {
                new DataHeaderRecord(3, "温度", unit, format),
                new DataHeaderRecord(5, "圧力", null, DataFormat.NonDecimal),
            }));
            return new MemoryFile(TimeSpan.FromSeconds(5), header);
        }

        private static MemoryRecord CreateRecord(int second, double value, DataStatus status)
        {
            return new MemoryRecord(new DateTime(2024, 4, 1, 12, 0, second), new[]
            {
                new MemoryData(3, value, status, MemoryDataAlarm.Alarm1 | MemoryDataAlarm.Alarm4, "H", "L", null, "警"),
                new MemoryData(5, -value, DataStatus.Empty, MemoryDataAlarm.None, null, null, null, null),
            });
        }

        // DataMemoryWorker.OpenStream/WriteRecord と同じ手順: ヘッダ作成 (または照合)、FileMode.Open で開いて追記
        internal static void AppendLikeDataMemoryWorker(string path, MemoryFile memoryFile, params MemoryRecord[] records)
        {
            var fileInfo = new FileInfo(path);
            if (!fileInfo.Exists || fileInfo.Length == 0L)
            {
                var buff = memoryFile.SerielizeHeader();
                using (var fs = fileInfo.Create())
                    fs.Write(buff, 0, buff.Length);
            }
            else
            {
                using (var stream = fileInfo.OpenRead())
                    Assert.Equal(memoryFile.Interval, MemoryFile.DeserializeHeader(stream).Interval);
            }

            using (var stream = fileInfo.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
            {
                foreach (var record in records)
                    memoryFile.WriteRecord(stream, record);
            }
        }

        [Fact]
        public void RecordedFilesAreReadBackByTheAnalyzerWithValuesStatusAndAlarms()
        {
            // 1 つ目のファイルに記録し、開き直して追記、分割後の 2 つ目のファイルに記録
            var memoryFile = CreateMemoryFile("℃", DataFormat.Float);
            var first = Path.Combine(_dir, "data_1.dmf");
            var second = Path.Combine(_dir, "data_2.dmf");
            AppendLikeDataMemoryWorker(first, memoryFile, CreateRecord(0, 1.5, DataStatus.Normal), CreateRecord(5, 2.25, DataStatus.Normal));
            AppendLikeDataMemoryWorker(first, memoryFile, CreateRecord(10, double.NaN, DataStatus.DecisionMaking));
            AppendLikeDataMemoryWorker(second, memoryFile, CreateRecord(15, 4, DataStatus.Normal));

            Assert.Equal(4m, new FileAnalyzer().GetMemoryRecordCount(new[] { first, second }));
            var infos = FileAnalyzer.Read(new[] { second, first }, new IAnalyzer[0]);

            var read = Assert.Single(infos).MemoryFileData;
            Assert.Equal(TimeSpan.FromSeconds(5), read.Interval);
            Assert.Equal("グループ1", read.Header.Group.Name);
            Assert.Equal(new[] { 3, 5 }, read.Header.Data.Records.Select(r => r.Number));
            Assert.Equal("℃", read.Header.Data.Records[0].Unit);
            Assert.Equal(DataFormat.Float, read.Header.Data.Records[0].Format);
            Assert.Equal(new[] { 0, 5, 10, 15 }, read.Records.Select(r => r.Time.Second));
            var data = read.Records[0].Datas[0];
            Assert.Equal(1.5, data.Data);
            Assert.Equal(DataStatus.Normal, data.Status);
            Assert.True(data.Alarm.HasFlag(MemoryDataAlarm.One) && data.Alarm.HasFlag(MemoryDataAlarm.Four) && !data.Alarm.HasFlag(MemoryDataAlarm.Two));
            Assert.Equal("警", data.Alarm4Name);
            Assert.Equal(-2.25, read.Records[1].Datas[1].Data);
            Assert.Equal(DataStatus.Empty, read.Records[1].Datas[1].Status);
            Assert.Equal(MemoryDataAlarm.None, read.Records[1].Datas[1].Alarm);
            Assert.True(double.IsNaN(read.Records[2].Datas[0].Data));
            Assert.Equal(DataStatus.DecisionMaking, read.Records[2].Datas[0].Status);
            Assert.Equal(4, read.Records[3].Datas[0].Data);
        }

        [Fact]
        public void AnalysisFileHoldsTheRecordedFileAsItsFirstEntry()
        {
            var dmf = Path.Combine(_dir, "data.dmf");
            var licz = Path.Combine(_dir, "data" + Definition.ZilFileExtension);
            AppendLikeDataMemoryWorker(dmf, CreateMemoryFile("℃", DataFormat.Float), CreateRecord(0, 1.5, DataStatus.Normal), CreateRecord(5, 2, DataStatus.Empty));

            FileAnalyzer.Read(new[] { dmf }, new IAnalyzer[0])[0].SaveFile(licz);

            // 先頭エントリ: [名前の長さ Int32][型名][データ長 Int64][.dmf と同じバイト列]
            var bytes = File.ReadAllBytes(licz);
            var nameLength = BitConverter.ToInt32(bytes, 0);
            Assert.Equal(typeof(ExMemoryFile).FullName, System.Text.Encoding.ASCII.GetString(bytes, 4, nameLength));
            var size = BitConverter.ToInt64(bytes, 4 + nameLength);
            Assert.Equal(File.ReadAllBytes(dmf), bytes.Skip(12 + nameLength).Take((int)size));

            var read = Assert.Single(FileAnalyzer.Read(new[] { licz }, new IAnalyzer[0])).MemoryFileData;
            Assert.Equal(new[] { 1.5, 2 }, read.Records.Select(r => r.Datas[0].Data));
            Assert.Equal(DataStatus.Empty, read.Records[1].Datas[0].Status);
        }

        [Fact]
        public void FileThatIsNotADataMemoryFileIsRefused()
        {
            // データメモリファイルでないファイル
            var other = Path.Combine(_dir, "other.dmf");
            File.WriteAllText(other, "time,value\r\n");
            using (var stream = File.OpenRead(other))
                Assert.Throws<InvalidDataException>(() => MemoryFile.DeserializeHeader(stream));
        }
    }
}
