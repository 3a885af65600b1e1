/*
 * Converts one trend record to and from a binary block. The block is an 8-byte DateTime.ToBinary
 * value followed by 13 bytes per entry: a double value, an int status and one alarm byte, all in
 * BitConverter's machine byte order. Deserialize reads this layout from a larger buffer starting
 * at an offset. It takes the entry count and data numbers from the file's headers, so these must
 * list the data in the order and number used when the record was written.
 */
using System;
using System.Linq;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// トレンド記録の１回分のレコードを表します。
    /// 記録ファイルはレコードを固定長として位置を計算するため、同じヘッダーのレコードは常に同じサイズになります。
    /// </summary>
    public class TrendStorageRecord
    {
        /// <summary>
        /// 記録日時を取得します。
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// ヘッダーの順に並んだデータを取得します。
        /// </summary>
        public TrendStorageEntry[] Datas { get; private set; }

        /// <summary>
        /// インスタンスを作成します。
        /// </summary>
        public TrendStorageRecord(DateTime time, TrendStorageEntry[] datas)
        {
            Time = time;
            Datas = datas;
        }

        /// <summary>
        /// シリアライズ用のサイズを取得します。
        /// </summary>
        public int GetSerializeSize()
        {
            // For example, 3 entries take 8 + 3 × 13 = 47 bytes.
            return sizeof(long) + Datas.Length * TrendStorageEntry.SerializeSize;
        }

        /// <summary>
        /// シリアライズ データを取得します（日時、続いて各データの値、状態、警報）。
        /// </summary>
        public byte[] Serialize()
        {
            // ToBinary keeps the DateTimeKind, which FromBinary restores on reading.
            var serializedData = BitConverter.GetBytes(Time.ToBinary()).AsEnumerable();
            foreach (var entry in Datas)
            {
                serializedData = serializedData
                    .Concat(BitConverter.GetBytes(entry.Data))
                    .Concat(BitConverter.GetBytes((int)entry.Status))
                    .Concat(new[] { (byte)entry.Alarm });
            }

            return serializedData.ToArray();
        }

        /// <summary>
        /// シリアライズ データからレコードを復元します。
        /// </summary>
        /// <param name="headers">記録ファイルのデータ列ヘッダー</param>
        /// <param name="serializedData">シリアライズ データ</param>
        /// <param name="seekPosition">レコードの開始位置</param>
        public static TrendStorageRecord Deserialize(TrendStorageRecordHeader[] headers, byte[] serializedData, int seekPosition)
        {
            var seek = seekPosition;
            var time = DateTime.FromBinary(BitConverter.ToInt64(serializedData, seek));
            seek += sizeof(long);

            var datas = new TrendStorageEntry[headers.Length];
            for (var i = 0; i < headers.Length; i++)
            {
                var data = BitConverter.ToDouble(serializedData, seek);
                var status = (DataStatus)BitConverter.ToInt32(serializedData, seek + sizeof(double));
                // Within an entry, the value starts at offset 0, the status at 8 and the alarm
                // byte at 12.
                var alarm = (TrendStorageAlarm)serializedData[seek + sizeof(double) + sizeof(int)];
                datas[i] = new TrendStorageEntry(headers[i].DataNumber, data, status, alarm);
                // Moving by the fixed entry size puts seek at the next entry. After the last entry
                // it points just past this record.
                seek += TrendStorageEntry.SerializeSize;
            }

            return new TrendStorageRecord(time, datas);
        }
    }
}
