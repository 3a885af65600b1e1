/*
 * Scans a range of device addresses on a background task. At each address it tries every
 * configured scan target in turn until one recognizes the reply, and it collects the matches.
 * DoSerial, DoEthernet and DoUSB turn a start address and a count into closures over a local
 * counter and hand them to DoScan, which drives the loop: create a communication object, open it,
 * send each target's scan command, have the target validate the reply, then advance. Progress is
 * reported through Scanning, Scanned and Completed, which are posted to the synchronization
 * context captured when the scan starts. An instance holds one task at a time: a new scan throws
 * until Initialize has cleared the previous task and cancellation source, and the status members
 * throw until a scan has been started.
 */
using NorroRio.Communication;
using NorroRio.ProjectARC.Operation.Communication;
using NorroRio.ProjectARC.Operation.Properties;
using Serial = NorroRio.ProjectARC.Operation.Communication.Serial;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// 스캔 수행 결과 정보입니다.
    /// </summary>
    public class ScanResult
    {
        /// <summary>
        /// 찾은 값이 있는지에 대한 여부를 가져옵니다.
        /// </summary>
        public bool Founds { get; private set; }

        /// <summary>
        /// 모델명을 가져옵니다.
        /// </summary>
        public string Model { get; private set; }

        /// <summary>
        /// 스캔 대상 객체를 가져옵니다.
        /// </summary>
        public IScanable Scanable { get; private set; }

        /// <summary>
        /// <see cref="ScanResult"/>의 새 인스턴스를 초기화 합니다.
        /// </summary>
        /// <param name="founds">찾은 값이 있는지에 대한 여부입니다.</param>
        /// <param name="model">모델명입니다.</param>
        /// <param name="scanable"><see cref="IScanable"/> 구현체입니다.</param>
        private ScanResult(bool founds, string model, IScanable scanable)
        {
            // The constructor is private, so results come only from Create or CreateNone.
            this.Founds = founds;
            this.Model = model;
            this.Scanable = scanable;
        }

        /// <summary>
        /// 스캔 결과 정보를 생성합니다.
        /// </summary>
        /// <param name="model">모델명입니다.</param>
        /// <param name="scanable"><see cref="IScanable"/> 구현체입니다.</param>
        /// <returns><see cref="ScanResult"/> 개체입니다.</returns>
        public static ScanResult Create(string model, IScanable scanable)
        {
            // Used when a target recognized the reply, so Founds is always true here.
            return new ScanResult(true, model, scanable);
        }

        /// <summary>
        /// 찾은 값이 없는 스캔 결과 정보를 생성합니다.
        /// </summary>
        /// <returns><see cref="ScanResult"/> 개체입니다.</returns>
        public static ScanResult CreateNone()
        {
            // Used for every address where no target matched or communication failed; Model is
            // empty and Scanable is null, so check Founds before using either.
            return new ScanResult(false, string.Empty, null);
        }
    }

    /// <summary>
    /// 스캔 ID 장치 이벤트 정보를 표현합니다.
    /// </summary>
    public class ScanningDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// 스캐닝 중인 주소를 가져옵니다.
        /// </summary>
        public IAddress Address { get; private set; }

        /// <summary>
        /// <see cref="ScanningDeviceEventArgs"/> 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        /// <param name="address">스캐닝 중인 주소입니다.</param>
        public ScanningDeviceEventArgs(IAddress address)
        {
            // Carries the address about to be queried; the event is raised before the connection
            // is opened, so it is reported even when opening fails.
            this.Address = address;
        }
    }

    /// <summary>
    /// 스캔 ID 수행 관련 디바이스 기능을 제공합니다.
    /// </summary>
    public class ScanDevice : IDisposable
    {
        /// <summary>
        /// Scan targets tried in order for each address; in DoScan the first one whose validation
        /// accepts the reply wins.
        /// </summary>
        private IEnumerable<IScanable> _scanables;
        /// <summary>
        /// Context captured when a scan starts; all three events are posted to it.
        /// </summary>
        private SynchronizationContext _context;
        /// <summary>
        /// Null until a scan starts and again after Initialize; while it is non-null a new scan
        /// throws.
        /// </summary>
        private Task<IEnumerable<ScanResult>> _task;
        /// <summary>
        /// Created for each scan and passed to the task; Cancel signals it, and the loop polls it
        /// before each address and after each target.
        /// </summary>
        private CancellationTokenSource _cts;      

        #region [ - Properties  - ]

        /// <summary>
        /// Passed as the retry count to every communication object the scan creates; 3 when the
        /// short constructor is used.
        /// </summary>
        public int RetryCount { get; private set; }

        /// <summary>
        /// Passed as the timeout to every communication object; 2000 when the short constructor is
        /// used, and cast to uint for USB.
        /// </summary>
        public int Timeout { get; private set; }

        /// <summary>
        /// 태스크가 초기화되었는지에 대한 여부를 가져옵니다.
        /// </summary>
        public bool IsInitializeTask
        {
            // True when no task exists, that is before the first scan or after Initialize; the
            // other status members throw in that case.
            get { return _task == null; }
        }

        public bool IsCompleted
        {
            get { this.ThrowIfTaskIsNull(); return _task.IsCompleted; }
        }

        public bool IsCanceled
        {
            get { this.ThrowIfTaskIsNull(); return _task.IsCanceled; }
        }

        public bool IsFaulted
        {
            get { this.ThrowIfTaskIsNull(); return _task.IsFaulted; }
        }

        public IEnumerable<ScanResult> Result
        {
            // Reading Result blocks until the task finishes; the task body catches its own
            // exceptions, so a finished scan returns the matches gathered so far even after an
            // error.
            get { this.ThrowIfTaskIsNull(); return _task.Result; }
        }

        #endregion

        #region [ - Events  - ]

        /// <summary>
        /// 해당 장비이 스캐닝 시작 이벤트입니다.
        /// </summary>
        public event EventHandler<ScanningDeviceEventArgs> Scanning;

        protected virtual void OnScanning(ScanningDeviceEventArgs e)
        {
            // The handler field is read when the context runs the callback, not when the callback
            // is queued.
            SendOrPostCallback sendCallback = state =>
                {
                    if (Scanning != null)
                        Scanning(this, e);
                };

            // Post queues the callback, so handlers run on the captured context, such as a UI
            // thread, rather than on the scan task's thread, and the scan does not wait for them.
            _context.Post(sendCallback, null);
        }

        /// <summary>
        /// 해당 장비이 스캐닝 결과 이벤트입니다.
        /// </summary>
        public event EventHandler<ScanDeviceEventArgs> Scanned;

        protected virtual void OnScanned(ScanDeviceEventArgs e)
        {
            SendOrPostCallback sendCallback = state =>
                {
                    if (Scanned != null)
                        Scanned(this, e);
                };

            // Raised once for each address that finishes without a cancel, carrying either the
            // matching result or an empty one.
            _context.Post(sendCallback, null);
        }

        /// <summary>
        /// 모든 스캐닝 완료에 대한 이벤트입니다.
        /// </summary>
        public event EventHandler<ScanCompletedEventArgs> Completed;

        protected virtual void OnCompleted(ScanCompletedEventArgs e)
        {
            SendOrPostCallback sendCallback = state =>
                {
                    if (Completed != null)
                        Completed(this, e);
                };

            // Raised once when the loop ends, whether it ended normally, by cancellation or
            // through an exception caught in the task.
            _context.Post(sendCallback, null);
        }

        #endregion

        #region [ - Constructors  - ]

        /// <summary>
        /// 스캔 ID 수행에 대한 새 인스턴스를 초기화합니다.
        /// </summary>
        public ScanDevice(IEnumerable<IScanable> scanables)
            : this(scanables, 3, 2000)
        {
        }

        /// <summary>
        /// 스캔 ID 수행에 대한 새 인스턴스를 초기화합니다.
        /// </summary>
        public ScanDevice(IEnumerable<IScanable> scanables, int retryCount, int timeout)
        {
            // The sequence is stored as given and enumerated again for every address, so it must
            // yield the same targets each time.
            _scanables = scanables;
            this.RetryCount = retryCount;
            this.Timeout = timeout;
            // No task or cancellation source exists yet, so this only leaves the instance in the
            // not-started state.
            this.Initialize();
        }

        #endregion

        /// <summary>
        /// 장치를 초기화합니다.
        /// </summary>
        public void Initialize()
        {
            // Task.Dispose requires a completed task, so call Initialize only after the scan has
            // finished, for example after Wait returns or Completed has been raised.
            if (_task != null)
            {
                _task.Dispose();
                _task = null;
            }

            // Clearing both fields returns the instance to the not-started state, which lets
            // DoSerial, DoEthernet or DoUSB start another scan.
            if (_cts != null)
            {
                _cts.Dispose();
                _cts = null;
            }
        }

        /// <summary>
        /// 태스크의 초기화 여부를 확인합니다.
        /// </summary>
        private void ThrowIfTaskIsNull()
        {
            // Guards the status, Wait and Cancel members, which all need a started scan.
            if (this.IsInitializeTask)
                throw new InvalidOperationException(Resources.ScanDevice_NotStartScan);
        }

        /// <summary>
        /// 태스크가 수행중인지 확인합니다.
        /// </summary>
        private void ThrowIfRunning()
        {
            // Any existing task, even a finished one, blocks a new scan until Initialize clears
            // it.
            if (!this.IsInitializeTask)
                throw new InvalidOperationException(Resources.ScanDevice_NotStartScan);
        }

        /// <summary>
        /// 태스크가 종료되기 까지 대기합니다.
        /// </summary>
        public void Wait()
        {
            this.ThrowIfTaskIsNull();
            // Blocks the caller until the loop ends; if the task was canceled before its body ran,
            // Wait throws an AggregateException.
            _task.Wait();
        }

        /// <summary>
        /// 장치 스캔을 취소합니다.
        /// </summary>
        public void Cancel()
        {
            this.ThrowIfTaskIsNull();
            // Only requests cancellation; the loop stops at its next check, and Completed then
            // reports the canceled flag.
            _cts.Cancel();
        }

        /// <summary>
        /// ID 스캔을 수행합니다.
        /// </summary>
        /// <param name="createCommunication">통신 클래스 생성자입니다.</param>
        /// <param name="getCurrentSlave">현재 ID를 가져옵니다.</param>
        /// <param name="getCurrentAddress">현재 주소 정보를 가져옵니다.</param>
        /// <param name="doNext">다음 값이 있는지 확인합니다.</param>
        /// <param name="incrementAddress">다음 값으로 이동합니다.</param>
        private void DoScan(Func<ICommunication> createCommunication, Func<byte> getCurrentSlave, Func<IAddress> getCurrentAddress, Func<bool> doNext, Action incrementAddress)
        {
            ThrowIfRunning();
            // Captured on the calling thread before the task starts, so events return to the
            // caller's context; without one, the base context posts callbacks to the thread pool.
            _context = SynchronizationContext.Current ?? new SynchronizationContext();
            _cts = new CancellationTokenSource();

            // Because the token is passed here, a cancel that arrives before the delegate starts
            // leaves the task Canceled, and no Completed event is raised.
            _task = Task<IEnumerable<ScanResult>>.Factory.StartNew(() =>
            {
                List<ScanResult> results = new List<ScanResult>();

                try
                {
                    // doNext and incrementAddress share one counter captured by the public scan
                    // method, so the loop runs count times from the start address.
                    while (doNext())
                    {
                        if (_cts.Token.IsCancellationRequested)
                            break;

                        // A new communication object is made for each address and disposed when
                        // that address is done.
                        using (ICommunication communication = createCommunication())
                        {
                            try
                            {
                                this.OnScanning(new ScanningDeviceEventArgs(getCurrentAddress()));

                                try
                                {
                                    communication.Open(false);
                                }
                                catch (Exception)
                                {
                                    // This is inside the try, so the finally still advances the
                                    // address and closes the connection; no Scanned event is
                                    // raised for an address that cannot be opened.
                                    continue;
                                }

                                // Reported for this address if no target matches.
                                ScanResult result = ScanResult.CreateNone();
                                foreach (IScanable scanable in _scanables)
                                {
                                    // One reference number per read: ReferenceNo 100 with
                                    // ReadCount 3 gives 100, 101 and 102, each paired with the
                                    // target's command data.
                                    var readAddrs = Enumerable.Range(scanable.ScanCommand.ReferenceNo, scanable.ReadCount);
                                    var celsius = readAddrs.Select(r => new CommandCode(r, scanable.ScanCommand.Data));
                                    var protocols = CommandBuilder.CreateCommand(getCurrentSlave(), scanable.Function, celsius);
                                    // Only the first frame built is transmitted.
                                    var transmit = protocols.FirstOrDefault();
                                    byte[] receive = new byte[0];
                                    try
                                    {
                                        receive = communication.CommProcess(transmit, 9999);
                                    }
                                    catch (CommErrorException)
                                    {
                                        // A failed exchange with one target moves on to the next
                                        // target unless a cancel is pending.
                                        if (_cts.Token.IsCancellationRequested)
                                            break;

                                        continue;
                                    }

                                    ScanResult scanResult = this.ValidateReceive(scanable, receive);
                                    if (scanResult.Founds)
                                    {
                                        result = scanResult;
                                        results.Add(scanResult);
                                        // Stops at the first matching target, so each address adds
                                        // at most one entry to results.
                                        break;
                                    }

                                    if (_cts.Token.IsCancellationRequested)
                                        break;
                                }

                                // No Scanned event is raised for the address that was interrupted
                                // by cancellation.
                                if(!_cts.Token.IsCancellationRequested)
                                    this.OnScanned(new ScanDeviceEventArgs(getCurrentAddress(), result));
                            }
                            catch (CommErrorException)
                            {
                                // A CommErrorException that escapes the per-target handling still
                                // reports this address, with an empty result.
                                this.OnScanned(new ScanDeviceEventArgs(getCurrentAddress(), ScanResult.CreateNone()));
                                Console.WriteLine("CommErrorException");
                            }
                            finally
                            {
                                // Runs on every path, including the continue after a failed Open,
                                // so the loop always advances; after this point getCurrentAddress
                                // returns the next address.
                                incrementAddress();
                                communication.Close();
                            }
                        }
                    }

                    // Normal end: the flag tells whether the loop stopped because of a cancel.
                    this.OnCompleted(new ScanCompletedEventArgs(_cts.Token.IsCancellationRequested));
                }
                catch (Exception ex)
                {
                    // Any other exception ends the whole scan; it is handed to Completed, and the
                    // task still completes with the partial results instead of faulting.
                    this.OnCompleted(new ScanCompletedEventArgs(ex));
                }

                return results;
            }, _cts.Token);
        }

        /// <summary>
        /// USB 전용 DEVICE ID SCAN
        /// </summary>
        private void DoUSBScan(Func<ICommunication> createCommunication, Func<byte> getCurrentSlave, Func<IAddress> getCurrentAddress, Func<bool> doNext, Action incrementAddress)
        {
            ThrowIfRunning();
            _context = SynchronizationContext.Current ?? new SynchronizationContext();
            _cts = new CancellationTokenSource();

            _task = Task<IEnumerable<ScanResult>>.Factory.StartNew(() =>
            {
                List<ScanResult> results = new List<ScanResult>();

                try
                {
                    while (doNext())
                    {
                        if (_cts.Token.IsCancellationRequested)
                            break;

                        using (ICommunication communication = createCommunication())
                        {
                            try
                            {
                                var address = getCurrentAddress();
                                this.OnScanning(new ScanningDeviceEventArgs(address));

                                ScanResult result = ScanResult.CreateNone();
                                foreach (IScanable scanable in _scanables)
                                {
                                    var readAddrs = Enumerable.Range(scanable.ScanCommand.ReferenceNo, scanable.ReadCount);
                                    var celsius = readAddrs.Select(r => new CommandCode(r, scanable.ScanCommand.Data));
                                    var protocols = CommandBuilder.CreateCommand(getCurrentSlave(), scanable.Function, celsius);
                                    var transmit = protocols.FirstOrDefault();
                                    byte[] receive = new byte[0];

                                    try
                                    {
                                        receive = communication.CommProcess(transmit, 9999);
                                    }
                                    catch (CommErrorException)
                                    {
                                        continue;
                                    }

                                    ScanResult scanResult = this.ValidateReceive(scanable, receive);
                                    if (scanResult.Founds)
                                    {
                                        result = scanResult;
                                        results.Add(scanResult);
                                    }

                                    if (_cts.Token.IsCancellationRequested)
                                        break;
                                }
                                if (!_cts.Token.IsCancellationRequested)
                                    this.OnScanned(new ScanDeviceEventArgs(getCurrentAddress(), result));
                            }
                            catch (CommErrorException)
                            {
                                this.OnScanned(new ScanDeviceEventArgs(getCurrentAddress(), ScanResult.CreateNone()));
                            }
                            finally
                            {
                                incrementAddress();
                                communication.Close();
                            }
                        }
                    }

                    this.OnCompleted(new ScanCompletedEventArgs(_cts.Token.IsCancellationRequested));
                }
                catch (Exception ex)
                {
                    this.OnCompleted(new ScanCompletedEventArgs(ex));
                }

                return results;
            }, _cts.Token);
        }

        /// <summary>
        /// 직렬 통신을 스캔합니다.
        /// </summary>
        /// <param name="config">포트 정보입니다.</param>
        /// <param name="protocol">수행할 프로토콜입니다.</param>
        /// <param name="fromAddress">시작 주소입니다.</param>
        /// <param name="count">스캔 횟수입니다.</param>
        public void DoSerial(SerialPortConfig config, NorroRio.Communication.Protocol.IProtocol protocol, SerialAddress fromAddress, int count)
        {
            // The counter lives in this method and is shared by the closures below; DoScan changes
            // it only through incrementAddress.
            int currentAddress = fromAddress.Address;

            // The slave id is the low byte of the address, since the cast is unchecked by default.
            Func<byte> getCurrentSlave = () => (byte)currentAddress;

            Func<SerialAddress> getCurrentAddress = () => new SerialAddress(currentAddress);
            // A start of 1 with a count of 3 scans 1, 2 and 3; a count of zero or less scans
            // nothing but still starts a task that raises Completed.
            Func<bool> doNext = () => currentAddress < fromAddress.Address + count;
            Action incrementAddress = () => currentAddress++;
            // A serial connection is created for each address with the same port settings; only
            // the slave id in the command changes.
            Func<ICommunication> createCommunication = () => new Serial(protocol, config.PortName, config.BaudRate, config.Parity, config.DataBits, config.StopBits, this.Timeout,  this.RetryCount);

            this.DoScan(createCommunication, getCurrentSlave, getCurrentAddress, doNext, incrementAddress);
        }

        /// <summary>
        /// 이더넷 통신을 스캔합니다.
        /// </summary>
        /// <param name="protocol">수행할 프로토콜입니다.</param>
        /// <param name="fromAddress">시작 주소입니다.</param>
        /// <param name="count">스캔 횟수입니다.</param>
        public void DoEthernet(NorroRio.Communication.Protocol.IProtocol protocol, EthernetAddress fromAddress, int count)
        {
            // Only the last part of a four-part address is scanned.
            var addressSplit = fromAddress.IpAddress.Split('.');
            // A malformed address returns without starting a task, so the status members keep
            // throwing.
            if (addressSplit.Length != 4)
                return;
            
            int fromAddressNumber;
            if (!int.TryParse(addressSplit[3], out fromAddressNumber))
                return;

            int currentAddress = fromAddressNumber;
            // Every host is queried with slave id 1; the scan varies the host, not the slave.
            Func<byte> getCurrentSlave = () => 0x01;
            // A last part of 10 with a count of 3 yields hosts ending in 10, 11 and 12, all on the
            // start address's port.
            Func<EthernetAddress> getCurrentAddress = () => new EthernetAddress(string.Format("{0}.{1}.{2}.{3}", addressSplit[0], addressSplit[1], addressSplit[2], currentAddress), fromAddress.PortNumber);
            Func<bool> doNext = () => currentAddress < fromAddressNumber + count;
            Action incrementAddress = () => currentAddress++;
            // Each connection targets the current host, rebuilt from the counter.
            Func<ICommunication> createCommunication = () => new Ethernet(protocol, getCurrentAddress().IpAddress, fromAddress.PortNumber, this.Timeout, this.RetryCount);

            this.DoScan(createCommunication, getCurrentSlave, getCurrentAddress, doNext, incrementAddress);
        }

        /// <summary>
        /// USB 통신을 스캔합니다.
        /// </summary>
        /// <param name="protocol">수행할 프로토콜입니다.</param>
        /// <param name="fromAddress">USB 주소입니다.</param>
        /// <param name="count">스캔 횟수입니다.</param>
        public void DoUSB(NorroRio.Communication.Protocol.IProtocol protocol, UsbAddress fromAddress, int count)
        {
            // Same counter pattern as DoSerial: the id selects the device and, cast to a byte, is
            // also the slave id.
            var currentUsbId = fromAddress.Address;
            Func<byte> getCurrentSlave = () => (byte)currentUsbId;
            Func<UsbAddress> getCurrentAddress = () => new UsbAddress(currentUsbId);
            Func<bool> doNext = () => currentUsbId < fromAddress.Address + count;
            Action incrementAddress = () => currentUsbId++;
            // Timeout is cast to uint for this communication type.
            Func<ICommunication> createCommunication = () => new USB(protocol, getCurrentAddress().Address, (uint)this.Timeout, this.RetryCount);

            this.DoScan(createCommunication, getCurrentSlave, getCurrentAddress, doNext, incrementAddress);
        }

        /// <summary>
        /// 응답으로 돌아온 값을 확인하여 스캔 가능한 항목인지 여부를 확인합니다.
        /// </summary>
        /// <param name="scanable"><see cref="IScanable"/> 구현체입니다.</param>
        /// <param name="receive">응답으로 돌아온 정보입니다.</param>
        private ScanResult ValidateReceive(IScanable scanable, byte[] receive)
        {
            string model;
            // The target decides whether the reply identifies it and supplies the model name.
            bool founds = scanable.ValidateScanReceive(receive, out model);
            if (founds)
                return ScanResult.Create(model, scanable);

            return ScanResult.CreateNone();
        }

        /// <summary>
        /// 리소스 정리를 수행합니다.
        /// </summary>
        public void Dispose()
        {
            this.Initialize();
        }
    }
}
