/*
 * Records one group of data entries into a binary memory file on a timed schedule. Initialize
 * builds the file path and header from the group configuration, and Start, once the user confirms,
 * sets IsRunning and the first Status. Update is called again and again; when the next sample time
 * is reached it reads the current values from DataMap, writes one record and may switch to a new
 * file by the split rules. The stream opens on the first write and stays open until a split, a
 * waiting period, an error, a stop or Dispose. Each Status change raises StatusChanged, which also
 * adds summary log entries.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC.Memory;
using NorroRio.ProjectARC.Recorder.Recording;
using NorroRio.ProjectARC.Recorder.Properties;
using NorroRio.ProjectARC.License;

namespace NorroRio.ProjectARC.Recorder
{
    public class DataMemoryWorker : IDisposable
    {
        /// <summary>
        /// Used when the configured file name has no extension, both when building the path and
        /// when probing sequence-numbered files.
        /// </summary>
        protected const string DefaultExtension = ".dmf";

        /// <summary>
        /// Counts the Update passes that reached the write step since the last Initialize or
        /// data-count split. It drives both the data-count split and the license sample limit.
        /// </summary>
        private int _memoryCounter;
        protected EntryGroupConfigRecord _groupRecord;
        /// <summary>
        /// Open write stream to CurrentFilePath, or null when closed. Only OpenStream sets it, and
        /// only CloseStream releases it.
        /// </summary>
        private Stream _currentStream;

        #region Properties

        protected DataMemoryConfigRecord MemoryConfig
        {
            get { return _groupRecord.DataMemoryConfigRecord; }
        }

        public int GroupIndex
        {
            get { return _groupRecord.GroupIndex; }
        }

        public int GroupNumber
        {
            // One-based number for display, e.g. GroupIndex 0 gives 1.
            get { return this.GroupIndex + 1; }
        }


        /// <summary>
        /// 次のデータ取得時間
        /// </summary>
        public DateTime? NextUpdate
        {
            get;
            private set;
        }

        public string CurrentFilePath
        {
            get;
            private set;
        }

        /// <summary>
        /// Time the current file path was last chosen; IsUpdateFileName compares it with the daily
        /// or monthly split time.
        /// </summary>
        public DateTime LastUpdateFileName
        {
            get;
            private set;
        }

        /// <summary>
        /// Built in Initialize from the interval and the group's headers; it serializes the header
        /// for new files and writes each record to the stream.
        /// </summary>
        protected MemoryFile MemoryFile
        {
            get;
            private set;
        }

        #region IsRunning プロパティ
        public bool IsRunning
        {
            get;
            private set;
        }
        #endregion

        private DataMemoryStatus _status;
        public DataMemoryStatus Status
        {
            get { return _status; }
            // Undefined enum values throw. StatusChanged is raised only on a real change, so
            // assigning the same status again, as Update does after every write, raises nothing.
            private set 
            {
                //http://blogs.msdn.com/b/ribbon/archive/2008/06/16/enum-validation-in-net-vs-c-vs-windows-api.aspx
                if (!Enum.IsDefined(value.GetType(), value)) { throw new InvalidEnumArgumentException("value", (int)value, value.GetType()); }

                if (_status != value)
                {
                    var oldStatus = _status;
                    _status = value;
                    OnStatusChanged(new DataMemoryStatusChangedEventArgs(oldStatus, value));
                }
            }
        }

        /// <summary>
        /// エラー発生時間
        /// </summary>
        public DateTime? LastErrorTime
        {
            get;
            private set;
        }

        /// <summary>
        /// 発生したエラー
        /// </summary>
        public Exception LastError
        {
            get;
            private set;
        }

        #endregion

        #region Event
        public event EventHandler BeforeStart;
        protected virtual void OnBeforeStart(EventArgs e)
        {
            if (BeforeStart != null)
                BeforeStart(this, e);
        }

        public event EventHandler Starting;
        protected virtual void OnStarting(EventArgs e)
        {
            if (Starting != null)
                Starting(this, e);
        }

        public event EventHandler BeforeStop;
        protected virtual void OnBeforeStop(EventArgs e)
        {
            if (BeforeStop != null)
                BeforeStop(this, e);
        }
        public event EventHandler<DataMemoryStoppedEventArgs> Stopping;
        protected virtual void OnStopping(DataMemoryStoppedEventArgs e)
        {
            if (Stopping != null)
                Stopping(this, e);

            // デフォルトだけど、 Stopping の Cancel フラグの有無に関わらずに、
            // ライセンス情報による停止メッセージのみ常に表示
            if (e.Reason == DataMemoryStoppedReason.License)
            {
                var launcher = Application.OpenForms["Launcher"];
                if (launcher != null)
                {
                    // BeginInvoke queues the message box on the Launcher form's UI thread, with
                    // that form as owner, so the caller is not blocked; when no open form is named
                    // Launcher, no message is shown.
                    launcher.BeginInvoke((MethodInvoker)delegate
                    {
                        var message = Resources.DataMemory_SummaryMessage_StopOfLicense;
                        MessageBox.Show(launcher, message, AppConfigUtil.Title + Definition.Space + _groupRecord.GroupName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    });
                }
            }
        }

        public event EventHandler<DataMemoryStoppedEventArgs> Stopped;
        protected virtual void OnStopped(DataMemoryStoppedEventArgs e)
        {
            if (Stopped != null)
                Stopped(this, e);
        }

        public event EventHandler<DataMemoryStatusChangedEventArgs> StatusChanged;
        protected virtual void OnStatusChanged(DataMemoryStatusChangedEventArgs e)
        {
            if (StatusChanged != null)
                StatusChanged(this, e);

            // The order of branches matters: any change out of Stop logs a start, even a change to
            // Error. A change to Stop logs a stop. Only otherwise is an error or an Error-to-Write
            // recovery logged.
            if (e.OldStatus == DataMemoryStatus.Stop)
            {
                SummaryManager.Instance.AddRecord(EventType.Normal, Classification.Memory, _groupRecord.GroupName, Definition.SuccessStartMessageFormat);
            }
            else if (e.NewStatus == DataMemoryStatus.Stop)
            {
                SummaryManager.Instance.AddRecord(EventType.Normal, Classification.Memory, _groupRecord.GroupName, Definition.SuccessStopMessageFormat);
            }
            else if (e.NewStatus == DataMemoryStatus.Error)
            {
                // Relies on LastError being set before Status becomes Error, as Update does.
                // Newlines become spaces so the summary entry stays on one line.
                var detail = !string.IsNullOrEmpty(LastError.Message) ? LastError.Message.Replace(Environment.NewLine, Definition.Space) : Definition.NonDetailText;
                var message = string.Format(Definition.MemoryErrorAccrualMessageFormat, detail);
                SummaryManager.Instance.AddRecord(EventType.Error, Classification.Memory, _groupRecord.GroupName, message);
            }
            else if (e.OldStatus == DataMemoryStatus.Error && e.NewStatus == DataMemoryStatus.Write)
            {
                var message = Definition.MemoryReleaseAccrualMessageFormat;
                SummaryManager.Instance.AddRecord(EventType.Normal, Classification.Memory, _groupRecord.GroupName, message);
            }
        }
        #endregion

        #region constructor
        public DataMemoryWorker(EntryGroupConfigRecord groupConfigRecord)
        {
            Initialize(groupConfigRecord);
        }
        #endregion

        /// <summary>
        /// Returns an empty string when files are not split. Otherwise it returns an underscore
        /// plus either the next free sequence number or the current local time, cut to the
        /// precision of the suffix type, e.g. yyyyMMddHH for DateTimeHour.
        /// </summary>
        private string GetSuffix()
        {
            string suffix = string.Empty;

            if (MemoryConfig.FileSplitType != FileSplitType.None)
            {
                suffix += "_";
                switch (MemoryConfig.SuffixType)
                {
                    case SuffixType.SequenceNumber: 
                        suffix += GetSuffixOfIncrement(MemoryConfig.DirectoryName, MemoryConfig.FileName);
                        break;

                    case SuffixType.DateTimeFull:
                        suffix += DateTime.Now.ToString("yyyyMMddHHmmss"); 
                        break;

                    case SuffixType.DateTimeMinute:
                        suffix += DateTime.Now.ToString("yyyyMMddHHmm");
                        break;

                    case SuffixType.DateTimeHour: 
                        suffix += DateTime.Now.ToString("yyyyMMddHH"); 
                        break;

                    case SuffixType.DateTimeDay:
                        suffix += DateTime.Now.ToString("yyyyMMdd");
                        break;

                    case SuffixType.DateTimeMonth: 
                        suffix += DateTime.Now.ToString("yyyyMM"); 
                        break;

                    default:
                        throw new InvalidOperationException(Resources.DataMemoryWorker_InvalidValueProperty);
                }
            }

            return suffix;
        }

        private string GetSuffixOfIncrement(string directory, string baseFileName)
        {
            return GetSuffixOfIncrement(directory, baseFileName, 1);
        }

        /// <summary>
        /// Counts up from begineNumber to the first n for which name_n plus extension does not
        /// exist in the directory. Example: data.dmf, with data_1.dmf and data_2.dmf present, gives
        /// "3". A missing directory, or any exception, gives begineNumber.
        /// </summary>
        private string GetSuffixOfIncrement(string directory, string baseFileName, int begineNumber)
        {
            string fileName = Path.GetFileNameWithoutExtension(baseFileName);
            string extension = Path.GetExtension(baseFileName);
            if (string.IsNullOrWhiteSpace(extension))
                extension = DefaultExtension;

            try
            {
                var directorInfo = new DirectoryInfo(directory);
                if (directorInfo.Exists)
                {
                    int n = begineNumber - 1;
                    string path = string.Empty;
                    do
                    {
                       n++;
                       path = Path.Combine(directory, string.Format("{0}_{1}", fileName, n.ToString() + extension));
                    }
                    while (File.Exists(path));

                    return n.ToString();
                }
                else
                {
                    return begineNumber.ToString();
                }
            }
            catch
            {
                return begineNumber.ToString();
            }
        }

        /// <summary>
        /// Example: FileName "log" with no extension and sequence suffix "_3" gives log_3.dmf under
        /// DirectoryName. GetFullPath makes the result absolute.
        /// </summary>
        public string GetFilePath()
        {
            string directory = MemoryConfig.DirectoryName;
            string filen = Path.GetFileNameWithoutExtension(MemoryConfig.FileName);
            string suffix = GetSuffix();
            string extension = Path.GetExtension(MemoryConfig.FileName);

            if (string.IsNullOrWhiteSpace(extension))
                extension = DefaultExtension;

            return Path.GetFullPath(Path.Combine(directory, string.Format("{0}{1}", filen, suffix + extension)));
        }

        #region 便利関数

        private bool CanWrite()
        {
            return CanWrite(MemoryConfig.MemoryMode);
        }

        /// <summary>
        /// Only Manual and SetTime are accepted; any other mode throws.
        /// </summary>
        private bool CanWrite(MemoryMode mode)
        {
            switch (mode)
            {
                case MemoryMode.Manual:
                    return CanWriteOfManual();

                case MemoryMode.SetTime:
                    return CanWriteOfTime();

                default:
                    throw new InvalidEnumArgumentException("mode", (int)mode, mode.GetType());
            }
        }

        /// <summary>
        /// 手動記録中かどうか
        /// </summary>
        /// <returns></returns>
        private bool CanWriteOfManual()
        {
            // 手動記録中かどうかはIsRunningで取れる
            return true;
        }

        /// <summary>
        /// 設定時間記録中かどうか
        /// </summary>
        /// <returns></returns>
        private bool CanWriteOfTime()
        {
            // Compares the current time with today's start and end times of day taken from the
            // configuration.
            bool result = false;
            DateTime now = DateTime.Now;
            DateTime start = DateTime.Today + MemoryConfig.MemoryStartTime.TimeOfDay;
            DateTime end = DateTime.Today + MemoryConfig.MemoryEndTime.TimeOfDay;

            // A start later than the end means the window wraps past midnight, e.g. 22:00 to
            // 06:00. Then 23:00 passes the first test, 05:00 passes the second, and 12:00 passes
            // neither.
            if (start > end)
            {
                if (now >= DateTime.Today + MemoryConfig.MemoryStartTime.TimeOfDay &&
                    now >= DateTime.Today + MemoryConfig.MemoryStartTime.TimeOfDay &&
                    now <= DateTime.Today.AddDays(1) + MemoryConfig.MemoryEndTime.TimeOfDay)
                    result = true;

                if (now <= DateTime.Today + MemoryConfig.MemoryEndTime.TimeOfDay)
                    result = true;
            }
            else
            {
                // In a same-day window both ends are inclusive.
                if (now >= DateTime.Today + MemoryConfig.MemoryStartTime.TimeOfDay &&
                    now <= DateTime.Today + MemoryConfig.MemoryEndTime.TimeOfDay)
                    result = true;
            }

            return result;
        }

        /// <summary>
        /// データ記録時間の更新を行う。
        /// ファイルの分割条件に達しているか、設定時刻で掛け軸ファイルの変更を行う。
        /// </summary>
        /// <returns></returns>
        private bool IsUpdateFileName()
        {
            // Decides whether the current file should be closed and a new path chosen, based on
            // the split type.
            switch (MemoryConfig.FileSplitType)
            {
                case FileSplitType.EveryDay:
                    // Today's split time is moved to tomorrow if the file was already renamed at
                    // or after it. Example: split at 00:00 and a rename at 09:00 today make the
                    // target tomorrow 00:00, so no second split happens today.
                    DateTime FileNameDateTimeEveryDay = DateTime.Today + MemoryConfig.EveryDaySetDateTime.TimeOfDay;
                    if (LastUpdateFileName >= FileNameDateTimeEveryDay)
                        FileNameDateTimeEveryDay += TimeSpan.FromDays(1);
                    return FileNameDateTimeEveryDay < DateTime.Now;

                case FileSplitType.OnceMonth:
                    // The configured day is clamped to the month's length, e.g. day 31 in a 30-day
                    // month gives the 30th. After a rename on or past that time, the target moves
                    // one month on.
                    int day = Math.Min(MemoryConfig.MonthSetDateTime.Day, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month));
                    DateTime FileNameDateTimeOnceMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, day);
                    FileNameDateTimeOnceMonth += MemoryConfig.MonthSetDateTime.TimeOfDay;
                    if (LastUpdateFileName >= FileNameDateTimeOnceMonth)
                        FileNameDateTimeOnceMonth = FileNameDateTimeOnceMonth.AddMonths(1);
                    return FileNameDateTimeOnceMonth < DateTime.Now;

                case FileSplitType.None:
                case FileSplitType.Start:
                case FileSplitType.DataCount:
                    // True once entry count times records written reaches DataCount, e.g. 4
                    // entries with DataCount 100 split after 25 records. The counter reset here
                    // also restarts the count that the license check in Update compares.
                    if (_groupRecord.EntryDatas.Count * _memoryCounter >= MemoryConfig.DataCount)
                    {
                        _memoryCounter = 0;
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                default:
                    return false;
            }
        }
        #endregion


        /// <summary>
        /// True only when the file's interval matches and every header record matches the
        /// configured entry at the same position by number, name, unit and format.
        /// </summary>
        private bool ValidateHeader(EntryGroupConfigRecord groupConfigRecord, MemoryFile memoryFile)
        {
            if (memoryFile.Interval != groupConfigRecord.DataMemoryConfigRecord.GetIntarval())
                return false;

            var records = groupConfigRecord.EntryDatas;
            if (memoryFile.Header.Data.Records.Length != records.Count)
                return false;

            for (int i = 0; i < records.Count; i++)
            {
                var header = memoryFile.Header.Data.Records[i];
                var record = records[i];
                if (header.Number != record.DataNumber || header.Name != record.DataName || header.Unit != record.DisplayUnit || header.Format != record.DisplayFormat)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Resets all runtime state and fixes the file path now, so a sequence or time suffix is
        /// taken at this moment. Setting Status to Stop raises StatusChanged only if the status was
        /// different before.
        /// </summary>
        public void Initialize(EntryGroupConfigRecord groupConfigRecord)
        {
            _groupRecord = groupConfigRecord;
            CurrentFilePath = GetFilePath();
            LastUpdateFileName = DateTime.Now;

            var groupHeader = new GroupHeader(_groupRecord.GroupIndex + 1, _groupRecord.GroupName);
            var dataHeader = new DataHeader(from r in _groupRecord.EntryDatas
                                            select new DataHeaderRecord(r.DataNumber, r.DataName, r.DisplayUnit, r.DisplayFormat));
            var memoryHeader = new MemoryHeader(groupHeader, dataHeader);
            MemoryFile = new MemoryFile(MemoryConfig.GetMemoryInterval(), memoryHeader);

            _memoryCounter = 0;
            IsRunning = false;
            Status = DataMemoryStatus.Stop;
            NextUpdate = null;
            LastErrorTime = null;
            LastError = null;
        }

        /// <summary>
        /// BeforeStart is always raised. Only when ConfirmStart returns true is the worker
        /// re-initialized with the given configuration and set to Write or Waiting by the schedule.
        /// Initialize sets Stop first, so the change away from it logs a start.
        /// </summary>
        public void Start(IWin32Window owner, EntryGroupConfigRecord groupConfigRecord)
        {
            this.OnBeforeStart(EventArgs.Empty);

            var handled = DataMemoryUtil.ConfirmStart(owner, groupConfigRecord);
            if (handled)
            {
                Initialize(groupConfigRecord);

                IsRunning = true;
                if (CanWrite())
                    Status = DataMemoryStatus.Write;
                else
                    Status = DataMemoryStatus.Waiting;
                
                this.OnStarting(EventArgs.Empty);
            }
        }

        public void Stop(IWin32Window owner)
        {
            this.OnBeforeStop(EventArgs.Empty);

            var handled = DataMemoryUtil.ConfirmStop(owner, _groupRecord);
            if (handled)
            {
                this.StopBase(DataMemoryStoppedReason.Manual);
            }
        }

        /// <summary>
        /// IsRunning is cleared first, so Update does nothing afterwards. Stopping is raised before
        /// Status becomes Stop, and the stream is closed before Stopped is raised.
        /// </summary>
        private void StopBase(DataMemoryStoppedReason reason)
        {
            IsRunning = false;
            OnStopping(new DataMemoryStoppedEventArgs(reason));
            Status = DataMemoryStatus.Stop;
            CloseStream();
            OnStopped(new DataMemoryStoppedEventArgs(reason));
        }

        internal void Update()
        {
            // Update は DataMemoryManager で停止中でも呼ばれる事があるため、
            // 停止中は何もしないで抜ける (v5.0.0.43に合わせ)
            if (!this.IsRunning)
                return;

            // データの記録と
            // データの記録中止
            var update = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            // The sample time is the current time cut to whole seconds. Entering the write window
            // starts the schedule at that second. Leaving it clears NextUpdate and closes the
            // file, so the next write reopens it.
            if (NextUpdate == null && CanWrite())
            {
                NextUpdate = update;
                if (IsRunning) // 二重Buffer改善により LoadFormからデータメモリ制御追加
                    Status = DataMemoryStatus.Write;
            }
            if (NextUpdate != null && !CanWrite())
            {
                // Waiting
                NextUpdate = null;
                if (IsRunning) // 二重Buffer改善により LoadFormからデータメモリ制御追加
                    Status = DataMemoryStatus.Waiting;
                CloseStream();
            }

            // Skips missed ticks: date ends as the latest scheduled time not after update, and
            // NextUpdate as the first time after it. Example: with a 1 s interval, NextUpdate
            // 10:00:00 and update 10:00:03 give date 10:00:03 and NextUpdate 10:00:04; one record
            // is written.
            if (NextUpdate != null && update >= NextUpdate)
            {
                try
                {
                    var date = NextUpdate.Value;
                    NextUpdate += MemoryConfig.GetMemoryInterval();
                    while (update >= NextUpdate)
                    {
                        date = NextUpdate.Value;
                        NextUpdate += MemoryConfig.GetMemoryInterval();
                    }

                    // ファイルの分割
                    if (IsUpdateFileName())
                    {
                        CloseStream();
                        CurrentFilePath = GetFilePath();
                        LastUpdateFileName = update;
                    }

                    // On failure the sample time and exception are kept, Status becomes Error and
                    // the stream is reopened. Errors from the reopen are ignored, which leaves the
                    // stream null so the next WriteRecord calls OpenStream again.
                    try
                    {
                        var ie = from r in _groupRecord.EntryDatas
                                 select new { r.DataIndex, r.DataNumber };
                        var items = DataMap.Instance.GetDatas(from r in ie
                                                              select r.DataIndex);//データバッファ(本番or模擬データ)から記録用情報を取得

                        // Pairs each configured data number with the value at the same position in
                        // the returned sequence.
                        var zip = ie.Zip(items, (r1, r2) => CreateMemoryData(r1.DataNumber, r2));//記録ファイル内のサーコン変更しても変更前情報を記録する番号情報を付与

                        var record = new MemoryRecord(date, zip.ToArray());                
                        WriteRecord(record);
                        Status = DataMemoryStatus.Write;
                    } 
                    catch (Exception ex)
                    {
                        LastErrorTime = date;
                        LastError = ex;
                        Status = DataMemoryStatus.Error;
                        try
                        {
                            CloseStream();
                            OpenStream();
                        } 
                        catch (Exception) { }
                    }
                }
                finally 
                {
                    // Runs even when the write failed, so failed samples also count. Once the
                    // license sets MemorySamples and the counter reaches it, recording stops with
                    // the License reason.
                    _memoryCounter++;

                    var recorder = LicenseUtil.Info.Recorder;
                    if (recorder.MemorySamples != null && recorder.MemorySamples <= _memoryCounter)
                    {
                        StopBase(DataMemoryStoppedReason.License);

                        var accrural = string.Format(Definition.AccrualMessageFormat, Resources.DataMemory_SummaryMessage_StopOfLicense);
                        SummaryManager.Instance.AddRecord(EventType.Normal, Classification.Memory, _groupRecord.GroupName, accrural);
                    }
                }
            }

        }

        /// <summary>
        /// Combines the active alarms into one bit mask, e.g. alarms 1 and 3 give Alarm1 | Alarm3.
        /// The four alarm short names are copied whether or not each alarm is active.
        /// </summary>
        private MemoryData CreateMemoryData(int dataNumber, DataEntry dataEntry)
        {
            var data = dataEntry.Data;
            var stat = dataEntry.Status;
            var alarm = MemoryDataAlarm.None;
            if (dataEntry.Alarm1.Status)
                alarm |= MemoryDataAlarm.Alarm1;
            if (dataEntry.Alarm2.Status)
                alarm |= MemoryDataAlarm.Alarm2;
            if (dataEntry.Alarm3.Status)
                alarm |= MemoryDataAlarm.Alarm3;
            if (dataEntry.Alarm4.Status)
                alarm |= MemoryDataAlarm.Alarm4;

            var aName1 = dataEntry.Alarm1.Info.ShortName;
            var aName2 = dataEntry.Alarm2.Info.ShortName;
            var aName3 = dataEntry.Alarm3.Info.ShortName;
            var aName4 = dataEntry.Alarm4.Info.ShortName;

            return new MemoryData(dataNumber, data, stat, alarm, aName1, aName2, aName3, aName4);
        }

        private void CreateFile()
        {
            CreateFile(new FileInfo(CurrentFilePath));
        }

        /// <summary>
        /// Creates a missing directory, then creates or truncates the file and writes only the
        /// serialized header; records go through the stream that OpenStream opens afterwards.
        /// </summary>
        private void CreateFile(FileInfo fileInfo) {
            // ディレクトリが存在しない場合は作成する
            // ディレクトリの存在チェック
            if (!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            var buff = MemoryFile.SerielizeHeader();
            using (var fs = fileInfo.Create())
            {
                fs.Seek(0, SeekOrigin.Begin);
                fs.Write(buff, 0, buff.Length);
            }
        }

        private void WriteRecord(MemoryRecord record)
        {
            if (_currentStream == null)
                OpenStream();

            MemoryFile.WriteRecord(_currentStream, record);
        }

        /// <summary>
        /// A missing or empty file gets a fresh header. An existing file must have a header
        /// matching the current configuration, or InvalidMemoryHeaderException is thrown and no
        /// stream is opened.
        /// </summary>
        private void OpenStream()
        {
            CloseStream();

            var fileInfo = new FileInfo(CurrentFilePath);
            if (!fileInfo.Exists || fileInfo.Length == 0L)
            {
                // Create file
                CreateFile(fileInfo);
            }
            else
            {
                // Check file header
                using (var stream = fileInfo.OpenRead())
                {
                    var memFile = MemoryFile.DeserializeHeader(stream);
                    if (!ValidateHeader(_groupRecord, memFile))
                    {
                        //サーコンが模擬接続中で、実データ接続に切り替えた時に
                        //モデルが異なってしまい、ヘッダ情報が違うと例外がとんでしまう
                        throw new InvalidMemoryHeaderException(Resources.DataMemoryWorker_DifferentFileHeader);
                    }
                }
            }

            // Opened for read and write while others may only read, and held until CloseStream.
            _currentStream = fileInfo.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
        }

        /// <summary>
        /// IOExceptions while closing are swallowed. The field is cleared in every case, so the
        /// next write opens the file again.
        /// </summary>
        private void CloseStream()
        {
            if (_currentStream != null)
            {
                try
                {
                    using (_currentStream)
                        _currentStream.Close();
                }
                catch (System.IO.IOException)
                {
                }
                finally
                {
                    _currentStream = null;
                }
            }
        }

        /// <summary>
        /// Only closes the stream; no stop events are raised and Status is unchanged.
        /// </summary>
        public void Dispose()
        {
            CloseStream();
        } 
    }
}
