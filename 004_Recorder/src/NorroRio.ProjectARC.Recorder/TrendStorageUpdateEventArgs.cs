using System;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// トレンド記録の更新イベントのデータを表します。
    /// </summary>
    public class TrendStorageUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// 更新日時を取得します。
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// 追加されたレコードを取得します。記録しなかったときは null です。
        /// </summary>
        public TrendStorageRecord Record { get; private set; }

        /// <summary>
        /// レコードを追加したときのインスタンスを作成します。
        /// </summary>
        public TrendStorageUpdateEventArgs(TrendStorageRecord record)
        {
            Time = record.Time;
            Record = record;
        }

        /// <summary>
        /// レコードを追加しなかったときのインスタンスを作成します。
        /// </summary>
        public TrendStorageUpdateEventArgs(DateTime time)
        {
            Time = time;
        }
    }
}
