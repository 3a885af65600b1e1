/*
 * Keeps the application's event log as one shared, thread-safe list, newest record first.
 * AddRecord timestamps a record, then under a lock inserts it at the front and trims the oldest
 * records past the limit. It then raises RecordAdded outside the lock on the calling thread.
 * Readers get array copies, and records can be removed or given a comment by their ID.
 */
using System;
using System.Collections.Generic;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// アプリケーションのイベントを記録するサマリーを管理します。記録は新しい順に保持し、件数が上限を超えると古いものから削除します。
    /// </summary>
    public class SummaryManager
    {
        /// <summary>
        /// 保持する記録の既定の上限件数
        /// </summary>
        private const int DefaultListMax = 500;

        /// <summary>
        /// The private constructor and this static field make Instance the only SummaryManager.
        /// </summary>
        private static readonly SummaryManager _instance = new SummaryManager();

        private readonly object _syncObject = new object();
        private readonly List<SummaryRecord> _records = new List<SummaryRecord>();
        private int _listMax = DefaultListMax;

        /// <summary>
        /// 記録が追加されたときに発生します。記録したスレッドで発生します。
        /// </summary>
        public event EventHandler<SummaryEventArgs> RecordAdded;

        /// <summary>
        /// 唯一のインスタンスを取得します。
        /// </summary>
        public static SummaryManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 記録を新しい順に取得します。
        /// </summary>
        public IEnumerable<SummaryRecord> SummaryRecords
        {
            get
            {
                lock (_syncObject)
                {
                    // Returning a copy lets callers enumerate while other threads add or delete
                    // records, without the lock being held.
                    return _records.ToArray();
                }
            }
        }

        /// <summary>
        /// 保持する記録の上限件数を設定します。上限を超えた古い記録は削除します。
        /// </summary>
        public int ListMax
        {
            set
            {
                lock (_syncObject)
                {
                    _listMax = value;
                    // Lowering the limit trims at once. The value must not be negative, since
                    // RemoveRange would then throw.
                    this.RemoveOverRecords();
                }
            }
        }

        private SummaryManager()
        {
        }

        /// <summary>
        /// 記録を追加します。
        /// </summary>
        public void AddRecord(EventType eventType, Classification classification, string groupName, string content)
        {
            // The record and its time stamp are created before taking the lock, so the stamp is
            // the call time.
            var record = new SummaryRecord(eventType, DateTime.Now, classification, groupName, content);

            lock (_syncObject)
            {
                _records.Insert(0, record);
                this.RemoveOverRecords();
            }

            // Raising the event after leaving the lock keeps other threads from waiting on the
            // lock while handlers run. The record is already in the list when handlers see it,
            // though with a limit of zero it has already been trimmed.
            this.OnRecordAdded(new SummaryEventArgs(record));
        }

        /// <summary>
        /// 指定した ID の記録を削除します。
        /// </summary>
        public void DeleteRecord(Guid id)
        {
            lock (_syncObject)
            {
                _records.RemoveAll(record => record.ID == id);
            }
        }

        /// <summary>
        /// 指定した ID の記録にコメントを設定します。
        /// </summary>
        public void SetComment(Guid id, string comment)
        {
            lock (_syncObject)
            {
                // An unknown ID finds null and leaves everything unchanged.
                SummaryRecord target = _records.Find(record => record.ID == id);
                if (target != null)
                {
                    target.Comment = comment;
                }
            }
        }

        /// <summary>
        /// <see cref="RecordAdded"/>イベントを発生させます。
        /// </summary>
        protected virtual void OnRecordAdded(SummaryEventArgs e)
        {
            EventHandler<SummaryEventArgs> handler = this.RecordAdded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RemoveOverRecords()
        {
            // Callers must hold _syncObject. Because the newest record is at index 0, cutting from
            // index _listMax drops the oldest: with 502 records and a limit of 500,
            // RemoveRange(500, 2) removes the last two.
            if (_records.Count > _listMax)
            {
                _records.RemoveRange(_listMax, _records.Count - _listMax);
            }
        }
    }
}
