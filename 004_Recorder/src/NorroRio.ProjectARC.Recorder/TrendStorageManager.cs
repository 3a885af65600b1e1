/*
 * Keeps a bounded series of periodic trend samples for one entry group, both in memory and in a
 * binary file whose path comes from the group number. The constructor reuses an existing file only
 * when its header matches the group's sample count, interval and entry list. Otherwise it starts
 * fresh storage based on today and rewrites the file with just a header. Update is polled
 * repeatedly: once the scheduled time passes, it jumps to the latest due slot. If Start was
 * called, it samples DataMap, stores and appends the record, trims the oldest beyond BufferSize
 * and raises DataAdded; otherwise DataAdded carries only the time.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.Recorder
{
    public class TrendStorageManager
    {
        // イベントキー　
        public event EventHandler<TrendStorageUpdateEventArgs> DataAdded;

        protected EntryGroupConfigRecord _groupRecord;

        public int GroupIndex { get { return _groupRecord.GroupIndex; } }
        /// <summary>
        /// The one-based group number is what selects the storage file path.
        /// </summary>
        public int GroupNumber { get { return GroupIndex + 1; } }
        public DateTime NextUpdate { get; private set; }


        public int BufferSize { get { return StorageData.BufferSize; } }
        public TimeSpan Interval { get { return StorageData.Interval; } }
        public DateTime BaseTime { get { return StorageData.BaseTime; } }

        protected TrendStorageData StorageData { get; private set; }
        public bool IsRunning { get; private set; }

        protected virtual void OnDataAdded(TrendStorageUpdateEventArgs e)
        {
            if (DataAdded != null)
            {
                DataAdded(this, e);
            }
        }

        // メンバ　
        protected readonly string _filePath = string.Empty;

        // 起動処理　
        public TrendStorageManager(EntryGroupConfigRecord groupConfigRecord)
        {
            _groupRecord = groupConfigRecord;

            _filePath = DirectoryHierarchy.GetTrendStoragePath(GroupNumber);

            // ファイル情報　
            var fileInfo = new FileInfo(_filePath);

            // ヘッダーの読み込みを試みる　
            if (fileInfo.Exists)
            {
                // Any exception while reading the header or the records lands in the catch, which
                // treats the file as unusable.
                try
                {
                    // インスタンス化　
                    using (var fs = fileInfo.OpenRead())
                    {
                        var sdata = TrendStorageData.DeserializeHeader(fs);

                        // 識別子の読み込み　
                        // 現在の構成情報と、ファイルの一致するか検証　
                        if (ValidateHeader(groupConfigRecord, sdata))
                        {
                            // OKなら設定　
                            StorageData = sdata;

                            // 記録情報を展開　
                            StorageData.LoadRecoeds(fs);
                        }
                    }
                }
                catch
                {
                    // エラー、つまりヘッダーが読めない　→　つまり　→　無効　→　新規作成へ　
                    StorageData = null;
                }
            }

            if (StorageData == null)
            {
                // ボディーの作成　
                StorageData = TrendStorageData.FromGroupRecord(DateTime.Today, groupConfigRecord);

                if (fileInfo.Exists)
                {
                    // 　つまりヘッダーが読めない、無効なファイルなので削除　
                    fileInfo.Delete(); // ゴミファイルの削除　　
                }

                // ファイルの作成　　
                CreateFile(fileInfo);
            }

            IsRunning = false;

            {
                //次回更新時刻の計算　
                var last = StorageData.BaseTime;

                // With no stored records the schedule counts from BaseTime; otherwise it counts
                // from the last record's time.
                var record = StorageData.Records.LastOrDefault();
                if (record != null)
                {
                    last = record.Time;
                }

                // 次回更新時刻の取得　
                var lastSpan = DateTime.Now - last;

                // 区間的にひとつ先　
                int span = (int)Math.Ceiling(lastSpan.TotalSeconds / StorageData.Interval.TotalSeconds);
                // Elapsed time is rounded up to whole intervals. For example, with a 60 s
                // interval, last 10:00:00 and now 10:02:30, 150/60 = 2.5 rounds up to 3, giving
                // NextUpdate 10:03:00. If now falls exactly on a slot, that slot is due
                // immediately.
                NextUpdate = last + TimeSpan.FromSeconds(StorageData.Interval.TotalSeconds * span);
            }
        }

        // ValidateHeader　
        private bool ValidateHeader(EntryGroupConfigRecord groupConfigRecord, TrendStorageData storageData)
        {
            // The stored sample count and interval must match exactly. The entry count must match
            // next, then each entry by position in data number, device model code and parameter
            // name, so reordering entries invalidates the file.
            if (storageData.BufferSize != groupConfigRecord.TorendConfig.SampleCount
                || storageData.Interval != groupConfigRecord.TorendConfig.GetInterval())
            {
                return false;
            }

            var entrys = groupConfigRecord.EntryDatas;
            if (storageData.Headers.Length != entrys.Count)
            {
                return false;
            }

            for (int i = 0; i < entrys.Count; i++)
            {
                var header = storageData.Headers[i];
                var entry = entrys[i];

                if (header.DataNumber != entry.DataNumber
                    || header.DeviceModel != entry.DeviceRecordConfig.ModelCode
                    || header.ParameterName != entry.RecordData.Name)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Start and Stop only toggle the flag read by Update; the schedule keeps advancing while
        /// stopped.
        /// </summary>
        public void Start()
        {
            IsRunning = true;
        }

        public void Stop()
        {
            IsRunning = false;
        }

        public IEnumerable<TrendStorageRecord> GetRecords()
        {
            return StorageData.Records;
        }

        internal void Update()
        {
            // 経過時間チェック　
            if (DateTime.Now >= NextUpdate)
            {
                // データの読み込みを試みる　
                // 読み込み時刻と、次回更新時刻を更新　
                var time = NextUpdate;
                // Missed slots are skipped: time ends as the latest slot not after now, and
                // NextUpdate becomes the one after it. For example, with a 60 s interval,
                // NextUpdate 10:01 and now 10:03:20, time is 10:03, NextUpdate is 10:04, and
                // nothing is recorded for 10:01 or 10:02.
                NextUpdate += StorageData.Interval;

                while (DateTime.Now >= NextUpdate)
                {
                    time = NextUpdate;
                    NextUpdate += StorageData.Interval;
                }

                if (IsRunning)
                {
                    try
                    {
                        var entryInfo = _groupRecord.EntryDatas
                            .Select(r => new { r.DataIndex, r.DataNumber });

                        // DataEntryの取得　
                        var datas = DataMap.Instance
                            .GetDatas(entryInfo.Select(r => r.DataIndex));

                        // 取得したデータをもとに、トレンドの記録情報の作成　
                        var entries = entryInfo.Zip(datas, (r1, r2) => TrendStorageEntry.FromDataEntry(r1.DataNumber, r2));
                        var record = new TrendStorageRecord(time, entries.ToArray());

                        // 読み込んだデータを保管　
                        StorageData.Add(record);

                        // 記録情報のファイル書き込み　
                        WriteRecord(record);

                        // 容量を超えた記録情報は消す　
                        if (StorageData.Records.Count > StorageData.BufferSize)
                        {
                            StorageData.RemoveAtFirst();
                        }

                        // データ読み込みイベントを発行　
                        OnDataAdded(new TrendStorageUpdateEventArgs(record));
                    }
                    catch
                    {
                        // 記録情報の生成に失敗したら黙って捨てる　
                        OnDataAdded(new TrendStorageUpdateEventArgs(time));
                    }
                }
                else
                {
                    OnDataAdded(new TrendStorageUpdateEventArgs(time));
                }
            }
        }

        // ファイルの作成　
        private void CreateFile()
        {
            CreateFile(new FileInfo(_filePath));
        }

        /// <summary>
        /// Creates the directory if needed, then replaces any existing file with one holding only
        /// the serialized header; records are appended later by WriteRecord.
        /// </summary>
        private void CreateFile(FileInfo fileInfo)
        {
            if (!fileInfo.Directory.Exists)
            {
                fileInfo.Directory.Create();
            }

            // ヘッダーの生成　
            var headerBuf = StorageData.SerielizeHeader();

            // ファイルへのひっつぎ　
            using (var fileStream = fileInfo.Create())
            {
                fileStream.Seek(0, SeekOrigin.Begin);
                fileStream.Write(headerBuf, 0, headerBuf.Length);
            }
        }

        /// <summary>
        /// Recreates a header-only file if it has disappeared, then opens it exclusively. Increment
        /// runs on StorageData before WriteRecord writes the record through the same stream, which
        /// is closed after each record.
        /// </summary>
        private void WriteRecord(TrendStorageRecord record)
        {
            // ファイアイルの存在チェック　
            var fileInfo = new FileInfo(_filePath);
            if (!fileInfo.Exists)
            {
                // 存在しないなら作成　
                CreateFile(fileInfo);
            }

            // ファイルに追記　
            using (var fs = fileInfo.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                StorageData.Increment();
                StorageData.WriteRecord(fs, record);
            }
        }
    }
}
