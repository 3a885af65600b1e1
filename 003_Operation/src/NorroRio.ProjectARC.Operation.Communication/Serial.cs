/*
 * Serial link behind ICommunication. Settings are stored at construction and applied in Open,
 * which creates a SerialPort if none was supplied and opens it with optional retries. CommProcess
 * wraps a command into a frame through the protocol, writes it and reads bytes until the protocol
 * reports a complete frame, resending the whole exchange on failure. A port passed in can be
 * shared by several instances; only a port this instance created is disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using NorroRio.Communication;
using NorroRio.Communication.Properties;
using NorroRio.Communication.Protocol;

namespace NorroRio.ProjectARC.Operation.Communication
{
    /// <summary>
    /// シリアルポート（Modbus RTU / ASCII）で機器と通信します。
    /// </summary>
    public class Serial : ICommunication
    {
        /// <summary>
        /// Fixed at construction: true only when no port was supplied, and it alone decides whether
        /// Dispose disposes the port.
        /// </summary>
        private readonly bool _ownsPort;
        private readonly IProtocol _protocol;
        private readonly string _portName;
        private readonly int _baudRate;
        private readonly Parity _parity;
        private readonly int _dataBits;
        private readonly StopBits _stopBits;
        private readonly int _timeout;
        private readonly int _retry;
        /// <summary>
        /// Null until Open when the port is owned; Dispose nulls it again so a later Open creates a
        /// fresh port.
        /// </summary>
        private SerialPort _port;

        /// <summary>
        /// 専用のシリアルポートで通信する <see cref="Serial"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="protocol">伝送手順。</param>
        /// <param name="portName">ポート名。</param>
        /// <param name="baudRate">ボーレート。</param>
        /// <param name="parity">パリティ。</param>
        /// <param name="dataBits">データビット。</param>
        /// <param name="stopBits">ストップビット。</param>
        /// <param name="timeout">応答待ち時間（ミリ秒）。</param>
        /// <param name="retry">リトライ回数。</param>
        public Serial(IProtocol protocol, string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, int timeout, int retry)
            : this(null, protocol, portName, baudRate, parity, dataBits, stopBits, timeout, retry)
        {
        }

        /// <summary>
        /// 同じポートにつながる機器と共有するシリアルポートで通信する <see cref="Serial"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="port">共有するシリアルポート。null の場合は専用のポートを作成します。</param>
        /// <param name="protocol">伝送手順。</param>
        /// <param name="portName">ポート名。</param>
        /// <param name="baudRate">ボーレート。</param>
        /// <param name="parity">パリティ。</param>
        /// <param name="dataBits">データビット。</param>
        /// <param name="stopBits">ストップビット。</param>
        /// <param name="timeout">応答待ち時間（ミリ秒）。</param>
        /// <param name="retry">リトライ回数。</param>
        public Serial(SerialPort port, IProtocol protocol, string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, int timeout, int retry)
        {
            _port = port;
            _ownsPort = port == null;
            _protocol = protocol;
            _portName = portName;
            _baudRate = baudRate;
            _parity = parity;
            _dataBits = dataBits;
            _stopBits = stopBits;
            _timeout = timeout;
            _retry = retry;
        }

        /// <summary>
        /// 通信の種類を取得します。
        /// </summary>
        public CommunicateType Type
        {
            get { return CommunicateType.Serial; }
        }

        /// <summary>
        /// ポートが開いているかどうかを取得します。
        /// </summary>
        public bool IsOpen
        {
            // False before the first Open and after Dispose of an owned port.
            get { return _port != null && _port.IsOpen; }
        }

        /// <summary>
        /// ポートを開きます。共有するポートが既に開いている場合はそのまま使います。
        /// </summary>
        /// <param name="retry">開けなかったときにリトライ回数まで開き直す場合は true。</param>
        public void Open(bool retry)
        {
            if (_port == null)
            {
                _port = new SerialPort();
            }

            // An already open shared port is used as is, so the settings of whichever instance
            // opened it stay in effect.
            if (_port.IsOpen)
            {
                return;
            }

            _port.PortName = _portName;
            _port.BaudRate = _baudRate;
            _port.Parity = _parity;
            _port.DataBits = _dataBits;
            _port.StopBits = _stopBits;

            // Example: retry true and _retry 2 gives attempts 0, 1 and 2, then the third failure
            // is thrown as CommErrorException. With retry false the first failure throws. There is
            // no delay between attempts, and exceptions other than IOException and
            // UnauthorizedAccessException propagate unwrapped.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    _port.Open();
                    return;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    if (!retry || attempt >= _retry)
                    {
                        throw new CommErrorException(string.Format(Resources.CommError_OpenFailedFormat, _portName, ex.Message), ex);
                    }
                }
            }
        }

        /// <summary>
        /// ポートを閉じます。
        /// </summary>
        public void Close()
        {
            if (IsOpen)
            {
                // On a shared port this also closes it for every other instance using it.
                _port.Close();
            }
        }

        /// <summary>
        /// ポートを閉じ、専用のポートであれば破棄します。再び <see cref="Open"/> できます。
        /// </summary>
        public void Dispose()
        {
            Close();
            // An owned port is disposed and forgotten so Open works again; a shared port is only
            // closed.
            if (_ownsPort && _port != null)
            {
                _port.Dispose();
                _port = null;
            }
        }

        /// <summary>
        /// コマンドを送信し、応答を受信します。応答がないか正しくない場合はリトライ回数まで送り直します。
        /// </summary>
        /// <param name="command">コマンド（局番、ファンクション、データ）。</param>
        /// <param name="receiveLength">応答の長さの目安（応答の終わりは伝送手順が求めます）。</param>
        /// <returns>応答（局番、ファンクション、データ、CRC 2 バイト）。</returns>
        public byte[] CommProcess(byte[] command, int receiveLength)
        {
            if (!IsOpen)
            {
                throw new CommErrorException(Resources.CommError_NotOpen);
            }

            // The frame is built once and resent unchanged on each attempt.
            byte[] frame = _protocol.CreateFrame(command);
            CommErrorException error = null;
            // The exchange runs _retry + 1 times; only CommErrorException, from Receive or
            // GetReply, causes a resend, while other exceptions leave at once.
            for (int attempt = 0; attempt <= _retry; attempt++)
            {
                // Stale input is discarded first, so a late reply to an earlier attempt is not
                // read as this attempt's reply.
                _port.DiscardInBuffer();
                _port.Write(frame, 0, frame.Length);
                try
                {
                    return _protocol.GetReply(frame, Receive());
                }
                catch (CommErrorException ex)
                {
                    error = ex;
                }
            }

            // After the last attempt, the most recent failure is rethrown.
            throw error;
        }

        /// <summary>
        /// フレーム 1 つ分を受信します。
        /// </summary>
        private byte[] Receive()
        {
            var received = new List<byte>();
            var watch = Stopwatch.StartNew();
            int length;
            // GetFrameLength returns 0 while the length is still unknown; reading continues until
            // the known length is reached. Example: once the header shows an 8-byte frame, the
            // loop ends at the eighth byte.
            while ((length = _protocol.GetFrameLength(received)) == 0 || received.Count < length)
            {
                // _timeout covers the whole frame, not each byte. Example: with 1000 ms and 700
                // elapsed, the next ReadByte waits at most 300 ms.
                int remaining = _timeout - (int)watch.ElapsedMilliseconds;
                if (remaining <= 0)
                {
                    throw new CommErrorException(Resources.CommError_NoReply);
                }

                _port.ReadTimeout = remaining;
                try
                {
                    received.Add((byte)_port.ReadByte());
                }
                catch (TimeoutException)
                {
                    throw new CommErrorException(Resources.CommError_NoReply);
                }
            }

            return received.ToArray();
        }
    }
}
