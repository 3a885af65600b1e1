/*
 * Holds one timestamped set of data values and turns it into the length-prefixed bytes that
 * MemoryFile.WriteRecord appends and MemoryFile.DeserializeRecord reads back.
 */
using System;
using System.IO;

namespace NorroRio.ProjectARC.Memory
{
    /// <summary>
    /// データメモリファイルの 1 回分の記録を表します。
    /// </summary>
    public class MemoryRecord
    {
        /// <summary>
        /// 記録時刻を取得します。
        /// </summary>
        public DateTime Time
        {
            get;
            private set;
        }

        /// <summary>
        /// 各データの値 (ヘッダのデータ定義順) を取得します。
        /// </summary>
        public MemoryData[] Datas
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="time">記録時刻</param>
        /// <param name="datas">各データの値</param>
        public MemoryRecord(DateTime time, MemoryData[] datas)
        {
            this.Time = time;
            this.Datas = datas;
        }

        /// <summary>
        /// レコードをファイル上のバイト列 (先頭に以降のバイト数) に変換します。
        /// </summary>
        /// <returns>レコードのバイト列</returns>
        public byte[] Serialize()
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                // 長さは最後に書き戻す
                writer.Write(0);
                writer.Write(this.Time.ToBinary());
                writer.Write(this.Datas.Length);
                // Each data must be written in the same field order that DeserializeRecord reads.
                foreach (var data in this.Datas)
                {
                    writer.Write(data.DataNumber);
                    writer.Write(data.Data);
                    writer.Write((int)data.Status);
                    writer.Write((int)data.Alarm);
                    MemoryFile.WriteString(writer, data.Alarm1Name);
                    MemoryFile.WriteString(writer, data.Alarm2Name);
                    MemoryFile.WriteString(writer, data.Alarm3Name);
                    MemoryFile.WriteString(writer, data.Alarm4Name);
                }

                // Writing at position 0 overwrites the placeholder in place; the stream length
                // does not change.
                writer.Seek(0, SeekOrigin.Begin);
                // The prefix excludes its own 4 bytes. Example: one data with four null alarm
                // names is 8 for the time, 4 for the count and 36 for the data (4 number, 8 value,
                // 4 status, 4 alarm, 4×4 for null strings), which is 48. The stream is then 52
                // long and 48 is written.
                writer.Write((int)stream.Length - sizeof(int));
                writer.Flush();

                return stream.ToArray();
            }
        }
    }
}
