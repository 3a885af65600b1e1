/*
 * Holds one data value of a trend record: its data number, value, status and alarm flags. It is
 * built directly or from a live DataEntry through FromDataEntry. Only the value, status and alarm
 * are serialized, 13 bytes in all, and TrendStorageRecord steps through a stored record in units
 * of SerializeSize.
 */
using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// トレンド記録の１点分のデータを表します。
    /// </summary>
    public class TrendStorageEntry
    {
        /// <summary>
        /// シリアライズしたときのサイズ（データ値 8 + 状態 4 + 警報 1 バイト）。データ番号はヘッダーに持ちます。
        /// </summary>
        public const int SerializeSize = sizeof(double) + sizeof(int) + sizeof(byte);

        /// <summary>
        /// データ番号を取得します。
        /// </summary>
        public int DataNumber { get; private set; }

        /// <summary>
        /// データ値を取得します。
        /// </summary>
        public double Data { get; private set; }

        /// <summary>
        /// データの状態を取得します。
        /// </summary>
        public DataStatus Status { get; private set; }

        /// <summary>
        /// 警報の発生状態を取得します。
        /// </summary>
        public TrendStorageAlarm Alarm { get; private set; }

        /// <summary>
        /// インスタンスを作成します。
        /// </summary>
        public TrendStorageEntry(int dataNumber, double data, DataStatus status, TrendStorageAlarm alarm)
        {
            DataNumber = dataNumber;
            Data = data;
            Status = status;
            Alarm = alarm;
        }

        /// <summary>
        /// データマップの現在値からインスタンスを作成します。
        /// </summary>
        public static TrendStorageEntry FromDataEntry(int dataNumber, DataEntry entry)
        {
            // Each alarm whose Status is set adds its own bit. For example, alarms 1 and 3 active
            // give Alarm1 | Alarm3, and no active alarm leaves None.
            var alarm = TrendStorageAlarm.None;
            if (entry.Alarm1.Status)
                alarm |= TrendStorageAlarm.Alarm1;
            if (entry.Alarm2.Status)
                alarm |= TrendStorageAlarm.Alarm2;
            if (entry.Alarm3.Status)
                alarm |= TrendStorageAlarm.Alarm3;
            if (entry.Alarm4.Status)
                alarm |= TrendStorageAlarm.Alarm4;

            return new TrendStorageEntry(dataNumber, entry.Data, entry.Status, alarm);
        }
    }
}
