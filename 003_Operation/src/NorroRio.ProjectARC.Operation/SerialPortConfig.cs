using System.IO.Ports;
using NorroRio.Communication;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// 登録したシリアルポートの設定を表します。
    /// </summary>
    public class SerialPortConfig : IPortConfig
    {
        /// <summary>
        /// このポートにつながる機器が共有するシリアルポート。
        /// </summary>
        private SerialPort _port;

        /// <summary>
        /// ポート名（/dev/ttyS0、COM1 など）を取得または設定します。
        /// </summary>
        public string PortName { get; set; }

        /// <summary>
        /// 通信ポート名を取得します。<see cref="PortName"/>と同じです。
        /// </summary>
        public string Name
        {
            get { return this.PortName; }
        }

        /// <summary>
        /// 通信タイプを取得します。
        /// </summary>
        public CommunicateType CommType
        {
            get { return CommunicateType.Serial; }
        }

        /// <summary>
        /// 伝送モードを取得または設定します。
        /// </summary>
        public TransmissionMode TransmissionMode { get; set; }

        /// <summary>
        /// ボーレートを取得または設定します。
        /// </summary>
        public int BaudRate { get; set; }

        /// <summary>
        /// データビットを取得または設定します。
        /// </summary>
        public int DataBits { get; set; }

        /// <summary>
        /// パリティを取得または設定します。
        /// </summary>
        public Parity Parity { get; set; }

        /// <summary>
        /// ストップビットを取得または設定します。
        /// </summary>
        public StopBits StopBits { get; set; }

        /// <summary>
        /// <see cref="SerialPortConfig"/>の新しいインスタンスを初期化します。
        /// </summary>
        public SerialPortConfig() : this(string.Empty) { }

        /// <summary>
        /// ポート名を指定して<see cref="SerialPortConfig"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="portName">ポート名。</param>
        public SerialPortConfig(string portName)
        {
            this.PortName = portName;
            this.TransmissionMode = TransmissionMode.RTU;
            this.BaudRate = 9600;
            this.DataBits = 8;
            this.Parity = Parity.None;
            this.StopBits = StopBits.One;
        }

        /// <summary>
        /// このポートにつながる機器が共有するシリアルポートを取得します。設定は開くときに適用されます。
        /// </summary>
        public SerialPort GetPort()
        {
            if (_port == null)
            {
                _port = new SerialPort();
            }

            return _port;
        }
    }
}
