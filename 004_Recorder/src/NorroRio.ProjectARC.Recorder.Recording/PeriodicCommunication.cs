/*
 * Polls recording devices on a background task and writes the decoded values into a data map.
 * Initialize turns the configured entries into per-device parameter lists and a set of pre-built
 * read commands, each covering a run of close reference numbers, then starts the polling task.
 * Start, Pause and Stop only change the IsRunning and IsExit flags that this loop reads. On each
 * pass the loop visits every device whose recording interval has elapsed, may check its scan model
 * once, sends its commands, splits each reply into per-parameter byte arrays and decodes them,
 * primary parameters first. Results and failures are reported through the Communicated event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NorroRio.Communication;
using NorroRio.Extensions;
using NorroRio.Log;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC.Recorder.Recording
{
    /// <summary>
    /// A singleton reached through Instance, since the constructor is private. Initialize must run
    /// before Start, Stop or Pause, which otherwise throw InvalidOperationException.
    /// </summary>
    public class PeriodicCommunication : IDisposable
    {
        /// <summary>
        /// The polling loop holds this lock for a whole pass over the devices, so two passes never
        /// overlap even if more than one polling task exists.
        /// </summary>
        private readonly object _syncObject = new object();

        private DataMapManager _dataMapManager;
        /// <summary>
        /// Created when the type is initialized, before any configuration exists; Initialize
        /// supplies the rest.
        /// </summary>
        private static readonly PeriodicCommunication _instance = new PeriodicCommunication();
        private Task _task;
        /// <summary>
        /// Per-device settings that the polling loop looks up by device. Every device that owns
        /// entries must have a key here, or Initialize throws KeyNotFoundException.
        /// </summary>
        private IDictionary<IRecorder, InitializeParams> _initializeParams;
        /// <summary>
        /// Scan-model check result per device. Each Initialize resets it to Untested for every key
        /// of the initialize parameters. The loop skips a device marked Failed until the next
        /// Initialize.
        /// </summary>
        private Dictionary<IRecorder, ValidateModelStatus> _modelValidateStatus = new Dictionary<IRecorder, ValidateModelStatus>();
        /// <summary>
        /// A flat list of read commands for all devices. The loop groups it by device and
        /// communication object, and the open and close helpers take their distinct communication
        /// objects from it.
        /// </summary>
        private CommInformation[] _commInfos;
        /// <summary>
        /// The parameters to decode for each device. PrimaryParams are decoded first and passed as
        /// context when Params are decoded.
        /// </summary>
        private DeviceParams[] _deviceParams;
        private EntryConfig _dataConfig;

        public static PeriodicCommunication Instance
        {
            get { return _instance; }
        }

        public bool IsRunning { get; private set; }

        /// <summary>
        /// Set by Stop, Abort and the loop's final cleanup. Once it is true, the loop ends after
        /// its current pass, and Start does nothing until Initialize clears it.
        /// </summary>
        public bool IsExit { get; private set; }

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// True while the loop is inside a pass over the devices; Pause and WaitIdle poll it to
        /// learn when the current pass has drained.
        /// </summary>
        public bool IsProcessing { get; private set; }

        /// <summary>
        /// The most recent exception from a device pass or a scan check; a later successful pass
        /// does not clear it.
        /// </summary>
        public Exception LastCommErrorException { get; private set; }

        #region Event
        public event EventHandler Initialized;

        /// <summary>
        /// Each On method raises its event synchronously on the thread that calls it. Communicated
        /// and Finished are raised from the background polling task, and the other events from the
        /// caller's thread.
        /// </summary>
        protected virtual void OnInitialized(EventArgs e)
        {
            if (Initialized != null)
            {
                Initialized(this, e);
            }
        }

        public event EventHandler StartCommunication;

        protected virtual void OnStartCommunication(EventArgs e)
        {
            if (StartCommunication != null)
            {
                StartCommunication(this, e);
            }
        }

        public event EventHandler PauseCommunication;

        protected virtual void OnPauseCommunication(EventArgs e)
        {
            if (PauseCommunication != null)
            {
                PauseCommunication(this, e);
            }
        }

        public event EventHandler StopCommunication;

        protected virtual void OnStopCommunication(EventArgs e)
        {
            if (StopCommunication != null)
            {
                StopCommunication(this, e);
            }
        }

        /// <summary>
        /// Raised once per attempted device pass, with a success flag; after a failure,
        /// LastCommErrorException holds the cause.
        /// </summary>
        public event EventHandler<CommunicationEventArgs> Communicated;

        protected virtual void OnCommunicated(CommunicationEventArgs e)
        {
            if (Communicated != null)
            {
                Communicated(this, e);
            }
        }

        /// <summary>
        /// Raised from the loop's finally block whenever the polling task ends, whether through
        /// Stop, Abort or an exception that escapes the loop.
        /// </summary>
        public event EventHandler Finished;

        protected virtual void OnFinished(EventArgs e)
        {
            if (Finished != null)
            {
                Finished(this, e);
            }
        }
        #endregion Event

        /// <summary>
        /// Pairs a device with its primary parameters and its full decode list, which holds the
        /// record data plus alarm members and their status parameters, as built in Initialize.
        /// </summary>
        private class DeviceParams
        {
            internal IRecorder Device
            {
                get;
                private set;
            }

            internal IParameterInfo[] PrimaryParams
            {
                get;
                private set;
            }

            internal IParameterInfo[] Params
            {
                get;
                private set;
            }

            internal DeviceParams(IRecorder device, IParameterInfo[] primaryParams, IParameterInfo[] mainParams)
            {
                Device = device;
                PrimaryParams = primaryParams;
                Params = mainParams;
            }
        }

        /// <summary>
        /// One read command for one device, with the parameters it covers and the logic that cuts
        /// its reply back into bytes for each parameter.
        /// </summary>
        private class CommInformation
        {
            /// <summary>
            /// The reference number of the first data item in the reply; the item at position i
            /// belongs to reference _referenceStart + i.
            /// </summary>
            private readonly int _referenceStart;

            public IRecorder Device { get; private set; }
            public ICommunication CommObject { get; private set; }
            public byte[] Command { get; private set; }
            /// <summary>
            /// The reply byte count passed to CommProcess when this command is sent.
            /// </summary>
            public int ReceiveLength { get; private set; }
            public IParameterInfo[] ParamInfos { get; private set; }

            /// <summary>
            /// paramInfos is turned into an array at once, so the lazy range filter from
            /// CreateCommInfos is evaluated here.
            /// </summary>
            public CommInformation(IRecorder device, ICommunication commObject, byte[] command, IEnumerable<IParameterInfo> paramInfos, int referenceStart)
            {
                _referenceStart = referenceStart;

                Device = device;
                CommObject = commObject;
                Command = command;
                ParamInfos = paramInfos.ToArray();

                // 受信データ長 = 送信デバイス(1byte) + ファンクション(1byte) + 受信バイト長(1byte) + データ * 受信バイト長(n) + CRC(2byte)
                var function = Enum.GetValues(typeof(DeviceFunction)).Cast<DeviceFunction>().FirstOrDefault(r => r.GetFunctionCode() == command[1]);
                // The function is found by matching byte 1 of the command against each
                // DeviceFunction's code. References shared by several parameters are counted once;
                // for example, three distinct references with a data length of 2 give 3 + 3 * 2 +
                // 2 = 11 bytes.
                ReceiveLength = 3 + ParamInfos.Distinct(r => r.ReferenceNo).Count() * function.GetDataLength() + 2;
            }

            /// <summary>
            /// Chooses how to split from the function code in byte 1 of the reply. Holding
            /// functions use 2-byte items, input-assembly and register reads use 4-byte items, and
            /// contact and relay reads use one bit per reference.
            /// </summary>
            public IDictionary<IParameterInfo, byte[]> DivideReceives(byte[] receives)
            {
                var function = Enum.GetValues(typeof(DeviceFunction)).Cast<DeviceFunction>().FirstOrDefault(r => r.GetFunctionCode() == receives[1]);

                switch (function)
                {
                    case DeviceFunction.ReadHolding:
                    case DeviceFunction.WriteHolding:
                    case DeviceFunction.WriteMultipleHoldings:
                        return DivideAnalogDataReceives(receives, 2);
                    case DeviceFunction.ReadInputAssembly:
                    case DeviceFunction.ReadRegister:
                        return DivideAnalogDataReceives(receives, 4);
                    case DeviceFunction.ReadContact:
                    case DeviceFunction.ReadRelay:
                        return DivideDigitalDataReceives(receives);
                }

                // Any other function code gives null.
                return null;
            }

            /// <summary>
            /// Bytes after the three-byte header are cut into chunks where the predicate marks
            /// every size-th byte, and chunk n gets reference _referenceStart + n. Only parameters
            /// whose ReferenceNo matches a chunk are returned, so surplus trailing chunks are
            /// dropped. Example: start 40, size 2, data 01 02 03 04 gives 40 → 01 02 and 41 → 03
            /// 04.
            /// </summary>
            private IDictionary<IParameterInfo, byte[]> DivideAnalogDataReceives(byte[] receives, int size)
            {
                // This sequence is lazy, so each Any and First call below enumerates it again.
                var referenceDatas = receives.Skip(3).Split((r, index) => (index + 1) % size == 0)
                                             .Select((r, index) => new
                                                                   {
                                                                       Reference = _referenceStart + index,
                                                                       Data = r.ToArray(),
                                                                   });

                // The keys are the parameter objects themselves, so parameters that share a
                // reference number each receive the same chunk.
                var divideParamInfo = ParamInfos.Where(r => referenceDatas.Any(r3 => r3.Reference == r.ReferenceNo)).ToDictionary(r => r, r => referenceDatas.First(r2 => r2.Reference == r.ReferenceNo).Data);

                return divideParamInfo;
            }

            /// <summary>
            /// Byte 2 gives the number of data bytes. Each byte is expanded into eight flags, least
            /// significant bit first, and bit i gets reference _referenceStart + i.
            /// </summary>
            private IDictionary<IParameterInfo, byte[]> DivideDigitalDataReceives(byte[] receives)
            {
                var length = receives[2];
                var dataBytes = receives.Skip(3).ToArray();
                var masks = new int[] { 1, 2, 4, 8, 16, 32, 64, 128 };
                var referenceDatas = Enumerable.Empty<Tuple<int, byte[]>>();

                // Example: with start 0 and one data byte 0x05, reference 0 is true, 1 is false, 2
                // is true, and 3 to 7 are false.
                for (int i = 0; i < length * masks.Length; i++)
                {
                    var dataByte = dataBytes[i / masks.Length];
                    var mask = masks[i % masks.Length];

                    // Each flag is stored as the one-byte array that BitConverter produces for a
                    // bool.
                    referenceDatas = referenceDatas.Concat(Tuple.Create<int, byte[]>(_referenceStart + i, BitConverter.GetBytes((dataByte & mask) == mask)));
                }

                // Unlike the analog split, every parameter must be covered: First throws
                // InvalidOperationException if a ReferenceNo lies outside the bits received.
                var divideParamInfo = ParamInfos.ToDictionary(r => r, r => referenceDatas.First(r2 => r2.Item1 == r.ReferenceNo).Item2);

                return divideParamInfo;
            }
        }

        private PeriodicCommunication()
        {
            IsRunning = false;
            IsExit = false;
            IsInitialized = false;
            IsProcessing = false;
        }

        /// <summary>
        /// Only entries that belong to at least one group are polled. They are grouped by device,
        /// and alarm members and their status parameters are added to both the decode list and the
        /// command list. Each call starts a new polling task.
        /// </summary>
        public void Initialize(EntryConfig dataConfig, IDictionary<IRecorder, InitializeParams> initializeParams)
        {
            // A lazy query that is evaluated twice: once for _deviceParams and once by the loop
            // below.
            var deviceParamInfo = dataConfig.EntryData.EntryDatas
                        .Where(r => dataConfig.EntryGroup.Groups.Any(r2 => r2.EntryDatas.Contains(r)))
                        .GroupBy(r => r.DeviceRecordConfig)
                        .Select(r => new
                                     {
                                         Device = r.Key,
                                         PrimaryParams = r.SelectMany(r2 => r2.RecordData.PrimaryParams).Distinct(),
                                         Params = r.Select(r2 => r2.RecordData).Distinct(),
                                         AlarmParams = r.SelectMany(r2 => r2.GetDeviceAlarms().Select(r3 => r3.AlarmMember.ParameterInfo)).Distinct(),
                                     });
            // 内部で使用している機器情報の初期化
            _deviceParams = deviceParamInfo.Select(r => new DeviceParams(r.Device, r.PrimaryParams.ToArray(), r.Params.Cast<IParameterInfo>().Concat(r.AlarmParams).Concat(r.AlarmParams.Select(r2 => r2.StatusParam)).ToArray())).ToArray();

            // 各デバイス毎の通信情報を作成する
            IEnumerable<CommInformation> commInfos = Enumerable.Empty<CommInformation>();
            foreach (var deviceParam in deviceParamInfo)
            {
                // Throws KeyNotFoundException when a device with entries has no initialize
                // parameters.
                var initPara = initializeParams[deviceParam.Device];
                var infoParamInfos = deviceParam.Params.Concat(deviceParam.PrimaryParams).Concat(deviceParam.AlarmParams).Concat(deviceParam.AlarmParams.Select(r => r.StatusParam));
                // CreateCommInfos is an iterator, so its commands are only built when
                // commInfos.ToArray runs below.
                commInfos = commInfos.Concat(CreateCommInfos(deviceParam.Device, initPara, infoParamInfos));
            }

            _dataConfig = dataConfig;
            _commInfos = commInfos.ToArray();
            _initializeParams = initializeParams;
            // Every configured device starts as Untested, so the loop checks its scan model on its
            // first due pass.
            _modelValidateStatus.Clear();
            foreach (var device in _initializeParams.Keys)
            {
                _modelValidateStatus.Add(device, ValidateModelStatus.Untested);
            }
            
            _dataMapManager = new DataMapManager(dataConfig.EntryData);

            // Clears an earlier Stop so Start works again. IsRunning stays false, so the new task
            // idles until Start is called.
            IsExit = false;
            IsRunning = false;
            IsInitialized = true;

            OnInitialized(EventArgs.Empty);
            _task = Task.Factory.StartNew(DoThread);
        }

        /// <summary>
        /// Groups parameters by supported function and sorts each group by reference number. Each
        /// group is split wherever two neighbouring references differ by more than one, and
        /// CommandBuilder builds commands for each run. Example: references 10, 11, 12 and 20 of
        /// one function give the runs 10 to 12 and 20.
        /// </summary>
        private IEnumerable<CommInformation> CreateCommInfos(IRecorder device,  InitializeParams initializeParam, IEnumerable<IParameterInfo> parameterInfos)
        {
            var primaryParamGroups = parameterInfos.GroupBy(r => r.SupportedFunction);

            foreach (var paramGroup in primaryParamGroups)
            {
                var functionCode = paramGroup.Key;
                var splitParameters = paramGroup.OrderBy(r => r.ReferenceNo)
                                                .Differences(r => r.ReferenceNo) // 隣り合う要素同士の処理対象値の増減を出す
                                                .Split(r => r.Item2 > 1) // 値の増減が1より大きかったら処理対象値として前が最後とし後を次の先頭とする
                                                .Select(r => r.Select(r2 => r2.Item1)); // 処理対象値を抽出

                foreach (var parameters in splitParameters)
                {
                    // Parameters that share a reference number produce one command code;
                    // CreateCommand may return several commands for one run.
                    var commands = CommandBuilder.CreateCommand(initializeParam.Slave, functionCode, parameters.Select(r => new CommandCode(r.ReferenceNo, new byte[0])).Distinct(r => r.ReferenceNo));

                    for (int commandsIndex = 0; commandsIndex < commands.Count(); commandsIndex++)
                    {
                        // Command k of a run starts at the run's lowest reference plus k times
                        // DataDivideSpan and covers parameters in [start, start + DataDivideSpan).
                        // For example, with a span of 100, a run from 5 to 150 gives commands
                        // starting at 5 and 105.
                        var referenceNo = parameters.Min(r => r.ReferenceNo) + commandsIndex * CommandBuilder.DataDivideSpan;
                        yield return new CommInformation(device, initializeParam.CommObject, commands.ElementAt(commandsIndex), parameters.Where(r => r.ReferenceNo >= referenceNo && r.ReferenceNo < referenceNo + CommandBuilder.DataDivideSpan), referenceNo);
                    }
                }
            }
        }

        /// <summary>
        /// インスタンスの初期化が終わっているかを検証する
        /// </summary>
        private void ValidateInitialized()
        {
            if (!IsInitialized)
            {
                throw new InvalidOperationException(Resources.PeriodicCommunication_NotInitializedInstance);
            }
        }

        /// <summary>
        /// 通信（データ記録）を開始する
        /// </summary>
        public void Start()
        {
            // Any failure, including a missing Initialize, is logged to the summary and then
            // thrown again to the caller.
            try
            {
                ValidateInitialized();

                // After Stop, IsExit stays true, so Start does nothing until Initialize runs
                // again.
                if (!IsExit)
                {
                    IsRunning = true;
                    OnStartCommunication(EventArgs.Empty);
                    SummaryManager.Instance.AddRecord(EventType.Information, Classification.Recording, string.Empty, Definition.SuccessStartMessageFormat);
                }
            }
            catch (Exception ex)
            {
                var detailMessage = string.Format(Definition.FailedStartMessageFormat, !string.IsNullOrEmpty(ex.Message) ? ex.Message.Replace(Environment.NewLine, Definition.Space) : Definition.NonDetailText);
                SummaryManager.Instance.AddRecord(EventType.Error, Classification.Recording, string.Empty, detailMessage);

                throw ex;
            }
        }
        
        /// <summary>
        /// 通信（データ記録）を停止する
        /// </summary>
        public void Stop()
        {
            // Setting IsExit ends the polling loop after its current pass; the loop's own cleanup
            // then closes every connection and raises Finished.
            ValidateInitialized();

            IsExit = true;
            IsRunning = false;
            OnStopCommunication(EventArgs.Empty);
        }

        /// <summary>
        /// 通信（データ記録）を一時停止する
        /// </summary>
        public void Pause()
        {
            // Unlike Stop, this leaves the polling task alive, and it resumes when Start sets
            // IsRunning again.
            ValidateInitialized();

            IsRunning = false;
            OnPauseCommunication(EventArgs.Empty);

            SummaryManager.Instance.AddRecord(EventType.Information, Classification.Recording, string.Empty, Definition.SuccessPauseMessageFormat);

            // Spins without sleeping until no pass is running. If Start is called before that
            // happens, the spin continues until the flags fall again.
            var task = Task.Factory.StartNew(() =>
                                             {
                                                 do
                                                 {
                                                 } while (IsRunning || IsProcessing);
                                             });

            // Closes every connection once the loop is idle and ignores any close errors.
            task.ContinueWith(t =>
                              {
                                  try
                                  {
                                      try
                                      {
                                          // 通信を切る
                                          CloseAll();
                                      }
                                      catch
                                      {
                                      }
                                  }
                                  finally
                                  {
                                      task.Dispose();
                                      task = null;
                                  }
                              });
        }

        /// <summary>
        /// Runs on the background task started by Initialize. Every 10 ms it takes the lock and,
        /// while running, visits each device group; a device is polled only when its own
        /// recording-interval stopwatch has elapsed. The loop ends when IsExit becomes true, and
        /// the finally block closes connections, resets the flags and raises Finished.
        /// </summary>
        private void DoThread()
        {
            try
            {
                // The polling thread takes its culture from the application setting.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(AppConfigUtil.Culture);
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(AppConfigUtil.Culture);

                // Each device must use a single communication object. A second group for the same
                // device would make the Add below throw on the duplicate key, and the task would
                // end.
                var deviceCommGroups = _commInfos.GroupBy(r => new { r.Device, r.CommObject });
                var lastDevieRecordTimes = new Dictionary<IRecorder, Stopwatch>();

                foreach (var deviceCommGroup in deviceCommGroups)
                {
                    // The stopwatches start now, so each device's first poll comes one recording
                    // interval after the task starts.
                    lastDevieRecordTimes.Add(deviceCommGroup.Key.Device, Stopwatch.StartNew());
                }

                do
                {
                    // The short sleep keeps the outer loop from spinning while it is idle or
                    // paused.
                    Thread.Sleep(10);

                    // 初期化前はスキップ
                    if (!IsInitialized)
                    {
                        continue;
                    }

                    lock (_syncObject)
                    {
                        if (!IsRunning)
                        {
                            // Inside the do-while, continue jumps to the IsExit check, so a paused
                            // loop still exits on Stop.
                            continue;
                        }

                        IsProcessing = true;

                        foreach (var group in deviceCommGroups)
                        {
                            // Lets Pause or Stop cut a pass short between devices.
                            if (!IsRunning)
                            {
                                break;
                            }

                            var device = group.Key.Device;
                            var initPara = _initializeParams[device];

                            var lastRecordTime = lastDevieRecordTimes[device];

                            // 記録間隔以内は次のデバイスへ
                            if (lastRecordTime.Elapsed < initPara.RecordingInterval)
                            {
                                // This device is not due yet, so the loop moves to the next
                                // device.
                                continue;
                            }

                            // The stopwatch restarts before communication, so the interval is
                            // measured from the start of each attempt, failed attempts included.
                            lastRecordTime.Restart();

                            try
                            {
                                // デバイス間隔待機
                                Wait(initPara.DeviceInterval);

                                // 通信オブジェクトが開いていないなら、ここで開く
                                if (!group.Key.CommObject.IsOpen)
                                {
                                    // Connections open on a device's first due pass. TCP
                                    // connections reopen on every pass because the finally block
                                    // below closes them.
                                    group.Key.CommObject.Open(true);
                                }

                                // スキャンモデルの検証前であり、機器のスキャンモデルが設定されている場合、スキャンモデルの検証を実施する
                                if (_modelValidateStatus[device] == ValidateModelStatus.Untested
                                    && device.CreateScanable() != null)
                                {
                                    // The scan command reads ReadCount references starting at the
                                    // scan command's reference, and only the first built command
                                    // is sent.
                                    var scanable = device.CreateScanable();
                                    var commandCodes = Enumerable.Range(scanable.ScanCommand.ReferenceNo, scanable.ReadCount).Select(r => new CommandCode(r, scanable.ScanCommand.Data));
                                    var scanCommand = CommandBuilder.CreateCommand(initPara.Slave, scanable.Function, commandCodes).FirstOrDefault();
                                    var scanReceive = new byte[0];

                                    try
                                    {
                                        scanReceive = group.Key.CommObject.CommProcess(scanCommand, 9999);
                                    }
                                    catch (CommErrorException ex)
                                    {
                                        ex.StackTrace.TraceError();

                                        LastCommErrorException = ex;
                                        OnCommunicated(new CommunicationEventArgs(device, false));
                                        // The status stays Untested, so the check is retried on
                                        // the device's next due pass; the finally block still
                                        // runs.
                                        continue;
                                    }

                                    // A failed check marks the device Failed and logs a warning
                                    // naming every group that holds an entry for it, joined by
                                    // commas.
                                    var validateStatus = scanable.ValidateScanReceive(scanReceive, out var errorMessage);
                                    if (validateStatus)
                                    {
                                        _modelValidateStatus[device] = ValidateModelStatus.Completed;
                                    }
                                    else
                                    {
                                        _modelValidateStatus[device] = ValidateModelStatus.Failed;
                                        var relationGroup = _dataConfig.EntryGroup.Groups.Where(r => r.EntryDatas.Any(r2 => r2.DeviceRecordConfig == device));
                                        var groupName = string.Join(",", relationGroup.Select(r => r.GroupName));
                                        var detailMessage = string.Format(Definition.AccrualCommErrorMessageFormat, device.DisplayName, Resources.PeriodicCommunication_SummaryMessage_ValidateModelFailed);
                                        SummaryManager.Instance.AddRecord(EventType.Warning, Classification.Recording, groupName, detailMessage);
                                    }
                                }

                                // スキャンモデルの検証で失敗した機器は記録対象から外す
                                if (_modelValidateStatus[device] == ValidateModelStatus.Failed)
                                {
                                    // Failed devices are skipped on every later pass until
                                    // Initialize resets the statuses; the stopwatch restart and
                                    // the TCP close still happen.
                                    continue;
                                }
                                var receiveDatas = new Dictionary<IParameterInfo, byte[]>();

                                // デバイス毎に用意したコマンドで通信する
                                foreach (var commands in group)
                                {
                                    // Commands run in their built order. An exception from any of
                                    // them abandons the whole device pass, so no values from that
                                    // pass are stored.
                                    byte[] receives = commands.CommObject.CommProcess(commands.Command, commands.ReceiveLength);
                                    
                                    // Each parameter may come from only one command in the group,
                                    // because Add below throws on a repeated key and the pass then
                                    // counts as failed.
                                    var divideReceives = commands.DivideReceives(receives);

                                    foreach (var receive in divideReceives)
                                    {
                                        receiveDatas.Add(receive.Key, receive.Value);
                                    }

                                    // 次のコマンド送信までの間隔を待つ。
                                    Wait(initPara.CommandInterval);
                                }

                                // Primary values are decoded first with no context, and each main
                                // parameter is then decoded with them. A parameter missing from
                                // the replies maps to null.
                                var primaryDatas = _deviceParams.Where(r => r.Device == device).SelectMany(r => r.PrimaryParams).ToDictionary(r => r, r => receiveDatas.ContainsKey(r) ? r.GetData(receiveDatas[r], null) : null);
                                var dataDatas = _deviceParams.Where(r => r.Device == device).SelectMany(r => r.Params).ToDictionary(r => r, r => receiveDatas.ContainsKey(r) ? r.GetData(receiveDatas[r], primaryDatas) : null);

                                _dataMapManager.Update(dataDatas, primaryDatas);
                                OnCommunicated(new CommunicationEventArgs(device, true));
                            }
                            catch (Exception ex)
                            {
                                ex.StackTrace.TraceError();

                                // On any failure, every main parameter of the device is written as
                                // null with an empty primary set.
                                var primaryDatas = new Dictionary<IParameterInfo, object>();
                                var dataDatas = _deviceParams.Where(r => r.Device == device).SelectMany(r => r.Params).ToDictionary(r => r, r => (object)null);

                                _dataMapManager.Update(dataDatas, primaryDatas);

                                LastCommErrorException = ex;
                                
                                OnCommunicated(new CommunicationEventArgs(device, false));
                                continue;
                            }
                            finally
                            {
                                // TCPなら通信終了とみなして切断
                                if (group.Key.CommObject.Type == CommunicateType.Tcp)
                                {
                                    // TCP connections close after each device pass, whether it
                                    // succeeded or failed; other connection types stay open until
                                    // Pause or the end of the loop.
                                    group.Key.CommObject.Close();
                                }
                            }
                        }

                        // Not reached if an exception escapes the pass; the finally block below
                        // resets the flag in that case.
                        IsProcessing = false;
                    }
                } while (!IsExit);
            }
            finally
            {
                // IsInitialized is never cleared in this class, so the cleanup runs whenever
                // Initialize has been called.
                if (IsInitialized)
                {
                    CloseAll();

                    IsExit = true;
                    IsRunning = false;
                    IsProcessing = false;
                }

                // Raised even when the cleanup is skipped.
                OnFinished(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 指定した時間の待機処理（システム再起動などによって時間の進みが飛んでも問題なく指定した時間まで待機する）
        /// </summary>
        /// <param name="wait">待機する時間</param>
        private void Wait(TimeSpan wait)
        {
            // Busy-waits on a monotonic Stopwatch rather than the wall clock, keeping one CPU core
            // busy. A zero or negative wait returns at once.
            var sw = Stopwatch.StartNew();

            do
            {
            } while (sw.Elapsed < wait);
        }

        /// <summary>
        /// 通信が終了したか、あるいはタイムアウトするまで待機する
        /// </summary>
        public bool WaitIdle(TimeSpan timeout)
        {
            // Spins until nothing is running or processing and no communication object is open, or
            // until the timeout passes.
            var sw = Stopwatch.StartNew();

            do
            {
                if (!IsRunning && !IsProcessing)
                {
                    if (!_commInfos.Any(r => r.CommObject.IsOpen))
                    {
                        break;
                    }
                }
            } while (sw.Elapsed < timeout);

            sw.Stop();

            // The result ignores open connections, so it can be true at timeout even while a
            // connection is still open.
            return !IsRunning && !IsProcessing;
        }
        
        private void Abort()
        {
            // A timeout of -1 ms makes Task.Wait block with no limit.
            Abort(TimeSpan.FromMilliseconds(-1));
        }

        private void Abort(TimeSpan timeout)
        {
            if (_task != null)
            {
                // Ends the loop after its current pass.
                IsExit = true;

                try
                {
                    // The continuation disposes the task and clears the field once the task
                    // completes.
                    _task.ContinueWith(task =>
                                       {
                                           _task.Dispose();
                                           _task = null;
                                       });

                    // Exceptions from the wait, including any the task itself threw, are ignored.
                    _task.Wait(timeout);
                }
                catch
                {
                }
            }
        }

        private IEnumerable<ICommunication> GetCommObjects()
        {
            // Distinct merges command entries that share a connection, so each connection is
            // opened or closed once.
            return _commInfos.Select(r => r.CommObject).Distinct();
        }

        private void OpenAll()
        {
            var commObjects = GetCommObjects();

            foreach (var commObject in commObjects)
            {
                if (!commObject.IsOpen)
                {
                    commObject.Open(true);
                }
            }
        }

        private void CloseAll()
        {
            var commObjects = GetCommObjects();

            foreach (var commObject in commObjects)
            {
                if (commObject.IsOpen)
                {
                    try
                    {
                        // Errors are swallowed so that one failed close does not stop the others.
                        commObject.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }

        public void Dispose()
        {
            // Gives the polling task up to five seconds to finish; connections are closed by the
            // loop's own cleanup when it ends.
            Abort(TimeSpan.FromSeconds(5));
        }
    }
}
