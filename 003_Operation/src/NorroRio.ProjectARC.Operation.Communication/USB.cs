using System;
using NorroRio.Communication;
using NorroRio.Communication.Properties;
using NorroRio.Communication.Protocol;

namespace NorroRio.ProjectARC.Operation.Communication
{
    /// <summary>
    /// USB で機器と通信します。USB ドライバーがない環境では使えず、開くと <see cref="NotSupportedException"/> をスローします（画面も USB を選ばせません）。
    /// </summary>
    public class USB : ICommunication
    {
        /// <summary>
        /// <see cref="USB"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="protocol">伝送手順。</param>
        /// <param name="address">USB アドレス。</param>
        /// <param name="timeout">応答待ち時間（ミリ秒）。</param>
        /// <param name="retry">リトライ回数。</param>
        public USB(IProtocol protocol, int address, uint timeout, int retry)
        {
        }

        /// <summary>
        /// 通信の種類を取得します。
        /// </summary>
        public CommunicateType Type
        {
            get { return CommunicateType.Usb; }
        }

        /// <summary>
        /// 常に false を返します。
        /// </summary>
        public bool IsOpen
        {
            get { return false; }
        }

        /// <summary>
        /// USB は使えないため <see cref="NotSupportedException"/> をスローします。
        /// </summary>
        public void Open(bool retry)
        {
            throw new NotSupportedException(Resources.USB_NotSupported);
        }

        /// <summary>
        /// 何もしません。
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// 何もしません。
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 開いていないため <see cref="CommErrorException"/> をスローします。
        /// </summary>
        public byte[] CommProcess(byte[] command, int receiveLength)
        {
            throw new CommErrorException(Resources.CommError_NotOpen);
        }
    }
}
