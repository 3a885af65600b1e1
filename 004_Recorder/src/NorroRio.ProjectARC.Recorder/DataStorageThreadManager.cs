/*
 * Runs a single background loop that calls Update, about every 10 ms, on each data memory worker
 * and trend storage manager. The singleton subscribes to the periodic communication's Initialized
 * event, which rebuilds both lists from the group configuration and starts the loop. It also
 * subscribes to StopCommunication, which asks the loop to end. Initialize must supply the
 * configuration source before Initialized fires, because that handler calls the delegate directly.
 * Callers reach the lists through read-only wrappers that share the lists' lock, and can start or
 * stop trend storage by group index.
 */
using NorroRio.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データ保存スレッドマネージャクラス
    /// </summary>
    public class DataStorageThreadManager : IDisposable
    {
        /// <summary>
        /// スレッド
        /// </summary>
        private Task _task;

        /// <summary>
        /// グループ設定取得
        /// </summary>
        private Func<EntryGroupConfig> _getGroupConfig;

        /// <summary>
        /// データメモリワーカー（同期オブジェクト）
        /// </summary>
        private readonly object _syncObject = new object();

        /// <summary>
        /// データメモリワーカー
        /// </summary>
        private SynchronizedCollection<DataMemoryWorker> _dataMemoryWorkers = new SynchronizedCollection<DataMemoryWorker>();

        /// <summary>
        /// トレンドファイルストレージマネージャー
        /// </summary>
        private SynchronizedCollection<TrendStorageManager> _trendStorageManagers = new SynchronizedCollection<TrendStorageManager>();

        /// <summary>
        /// インスタンス
        /// </summary>
        private static DataStorageThreadManager _instance;

        /// <summary>
        /// 静的コンストラクタ
        /// </summary>
        static DataStorageThreadManager()
        {
            // Creating the instance eagerly means the communication event subscriptions in the
            // private constructor exist as soon as the type is first used.
            _instance = new DataStorageThreadManager();
        }

        /// <summary>
        /// インスタンス
        /// </summary>
        public static DataStorageThreadManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// データメモリコレクション
        /// </summary>
        public SynchronizedReadOnlyCollection<DataMemoryWorker> DataMemoryWorkers
        {
            get
            {
                // The returned wrapper uses the same SyncRoot as the inner list, so the worker
                // loop and UI readers synchronize on one lock object.
                lock (_dataMemoryWorkers.SyncRoot)
                {
                    return new SynchronizedReadOnlyCollection<DataMemoryWorker>(
                        _dataMemoryWorkers.SyncRoot, _dataMemoryWorkers);
                }
            }
        }

        /// <summary>
        /// トレンドファイルストレージマネージャーコレクション
        /// </summary>
        public SynchronizedReadOnlyCollection<TrendStorageManager> TrendStorageManagers
        {
            get
            {
                lock (_trendStorageManagers.SyncRoot)
                {
                    return new SynchronizedReadOnlyCollection<TrendStorageManager>(
                        _trendStorageManagers.SyncRoot, _trendStorageManagers);
                }
            }
        }

        /// <summary>
        /// スレッド終了のタイムアウト時間
        /// </summary>
        public TimeSpan AbortTimeout { get; set; }

        /// <summary>
        /// スレッド実行中か
        /// </summary>
        public bool IsRunning
        {
            // This is true from StartNew until Abort disposes and nulls the task. Stop only raises
            // IsExit, so after a Stop this stays true even though the loop has ended.
            get { return _task != null; }
        }

        /// <summary>
        /// スレッドを終了する
        /// </summary>
        public bool IsExit { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DataStorageThreadManager()
        {
            // This is the default wait before Abort falls back to waiting without a limit.
            AbortTimeout = TimeSpan.FromSeconds(3);

            Recording.PeriodicCommunication.Instance.Initialized += (sender, e) =>
            {
                // This rebuilds every worker and manager from the current configuration each time
                // communication is initialized.
                StartNew(_getGroupConfig());
            };

            Recording.PeriodicCommunication.Instance.StopCommunication += (sender, e) =>
            {
                // This only signals the loop. The loop then clears its workers and managers itself
                // on its next pass.
                Stop();
            };
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="getGroupConfig"></param>
        public void Initialize(Func<EntryGroupConfig> getGroupConfig)
        {
            _getGroupConfig = getGroupConfig;
        }

        /// <summary>
        /// スレッドを開始する
        /// 事前に終了スレッドが実行中の場合は終了しきるまで待つ
        /// </summary>
        /// <param name="groupConfig"></param>
        private void StartNew(EntryGroupConfig groupConfig)
        {
            // スレッド終了
            Abort();

            // Abort has already waited for any previous loop to finish, so old workers are
            // disposed only after nothing is updating them.
            ClearMemoryWorker();

            foreach (var groupConfigRecord in groupConfig.Groups)
            {
                // A group with no entry data gets no worker, so GetDataMemoryWorker returns null
                // for its index.
                if (groupConfigRecord.CanDataMemory)
                {
                    // データメモリワーカー生成
                    var dataMemoryWorker = new DataMemoryWorker(groupConfigRecord);
                    _dataMemoryWorkers.Add(dataMemoryWorker);
                }
            }

            ClearStorageManager();

            foreach (var groupConfigRecord in groupConfig.Groups)
            {
                if (groupConfigRecord.CanTrendStorage)
                {
                    // トレンドファイルストレージマネージャー
                    var trendStorageManager = new TrendStorageManager(groupConfigRecord);
                    // Each manager is started on creation, before the loop begins calling Update
                    // on it.
                    trendStorageManager.Start();
                    _trendStorageManagers.Add(trendStorageManager);
                }
            }

            // Abort and Stop leave IsExit true. Without this reset, the new loop would exit on its
            // first check.
            IsExit = false;

            // The loop runs as a task. Its handle is kept so Abort can wait for it and IsRunning
            // can report it.
            _task = Task.Factory.StartNew(DoThread, groupConfig);
        }

        /// <summary>
        /// スレッドを停止する
        /// </summary>
        private void Stop()
        {
            IsExit = true;
        }
        /// <summary>
        /// トレンド記録管理クラスの取得
        /// </summary>
        /// <param name="groupIndex"></param>
        /// <returns></returns>
        public TrendStorageManager GetTrendStorageManager(int groupIndex)
        {
            // This returns null when no manager exists for the index, for example for a group
            // whose CanTrendStorage was false.
            return TrendStorageManagers.FirstOrDefault(r => r.GroupIndex == groupIndex);
        }
        /// <summary>
        /// データメモリワーカーの取得
        /// </summary>
        /// <param name="groupIndex"></param>
        /// <returns></returns>
        public DataMemoryWorker GetDataMemoryWorker(int groupIndex)
        {
            return DataMemoryWorkers.FirstOrDefault(r => r.GroupIndex == groupIndex);
        }
        /// <summary>
        /// トレンド記録開始
        /// </summary>
        /// <param name="groupIndex"></param>
        public void StartTrendStorage(int groupIndex)
        {
            var manager = GetTrendStorageManager(groupIndex);
            // An unknown index, or a group without trend storage, is silently ignored.
            if (manager != null)
            {
                manager.Start();
            }
        }
        /// <summary>
        /// トレンド記録停止
        /// </summary>
        /// <param name="groupIndex"></param>
        public void StopTrendStorage(int groupIndex)
        {
            // Like StartTrendStorage, this does nothing when no manager matches the index.
            var manager = GetTrendStorageManager(groupIndex);
            if (manager != null)
            {
                manager.Stop();
            }
        }

        /// <summary>
        /// スレッド本体
        /// </summary>
        /// <param name="state"></param>
        private void DoThread(object state)
        {
            // The thread gets the configured culture so that formatting inside the Update calls
            // follows the application setting, not the thread-pool default.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(AppConfigUtil.Culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(AppConfigUtil.Culture);

            while (IsExit == false)
            {
                // Each pass sleeps 10 ms, then updates every worker, then every storage manager.
                // IsExit is checked only between passes.
                Thread.Sleep(10);

                foreach (var worker in DataMemoryWorkers)
                {
                    worker.Update();
                }
                foreach (var storageManager in TrendStorageManagers)
                {
                    storageManager.Update();
                }
            }

            // Once the exit flag is seen, the loop disposes its workers and empties both lists, so
            // a Stop alone releases them.
            ClearMemoryWorker();

            ClearStorageManager();
        }

        /// <summary>
        /// メモリワーカーのクリア
        /// </summary>
        private void ClearMemoryWorker()
        {
            // Workers are disposed before the list is emptied, because once they are cleared
            // nothing else holds them.
            foreach (var worker in _dataMemoryWorkers)
            {
                worker.Dispose();
            }
            _dataMemoryWorkers.Clear();
        }

        /// <summary>
        /// ストレージマネージャのクリア
        /// </summary>
        private void ClearStorageManager()
        {
            // This only removes the managers from the list; nothing else is called on them here.
            _trendStorageManagers.Clear();
        }

        /// <summary>
        /// スレッドを終了する
        /// </summary>
        private void Abort()
        {
            Abort(AbortTimeout);
        }

        /// <summary>
        /// スレッドを終了する
        /// </summary>
        /// <param name="timeout"></param>
        private void Abort(TimeSpan timeout)
        {
            // When no loop has been started, this does nothing.
            if (_task != null)
            {
                IsExit = true;

                // An exception thrown by the loop surfaces from Wait and is discarded, so the task
                // is still disposed and the field cleared.
                try
                {
                    // After the timeout passes, the second Wait has no limit. Abort therefore
                    // returns only once the loop has ended, and the timeout just splits the wait
                    // in two.
                    if (!_task.Wait(timeout))
                    {
                        _task.Wait();
                    }
                }
                catch
                {

                }
                _task.Dispose();
                _task = null;
            }
        }
        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose()
        {
            // The loop is stopped first so it is no longer touching the lists while they are
            // cleared.
            Abort();
            ClearMemoryWorker();
            ClearStorageManager();
        }
    }
}
