/*
 * Event data carrying the trend record that was just added. The DateTime constructor is used when
 * nothing was recorded: it gives a record with that time and an empty entry array rather than
 * null.
 */
using System;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// トレンド記録の更新イベントのデータを表します。
    /// </summary>
    public class TrendStorageUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// 追加されたレコードを取得します。記録しなかったときはデータを持たないその日時のレコードです。
        /// </summary>
        public TrendStorageRecord Record { get; private set; }

        /// <summary>
        /// レコードを追加したときのインスタンスを作成します。
        /// </summary>
        public TrendStorageUpdateEventArgs(TrendStorageRecord record)
        {
            Record = record;
        }

        /// <summary>
        /// レコードを追加しなかったときのインスタンスを作成します。
        /// </summary>
        public TrendStorageUpdateEventArgs(DateTime time)
            : this(new TrendStorageRecord(time, new TrendStorageEntry[0]))
        {
        }
    }
}
