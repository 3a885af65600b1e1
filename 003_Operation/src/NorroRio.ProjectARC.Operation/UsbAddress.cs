using NorroRio.Communication;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// USB で接続する機器の番号を表します。
    /// </summary>
    public class UsbAddress : IAddress
    {
        /// <summary>
        /// 機器の番号を取得または設定します。
        /// </summary>
        public int Address { get; set; }

        /// <summary>
        /// <see cref="UsbAddress"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="address">機器の番号。</param>
        public UsbAddress(int address)
        {
            this.Address = address;
        }

        /// <summary>
        /// 接続情報名を取得します。
        /// </summary>
        public string AddressName
        {
            get { return this.Address.ToString(); }
        }

        /// <summary>
        /// 通信タイプを取得します。
        /// </summary>
        public CommunicateType CommType
        {
            get { return CommunicateType.Usb; }
        }

        /// <summary>
        /// ステーション番号を取得します。
        /// </summary>
        public byte GetSlaveAddress()
        {
            return (byte)this.Address;
        }
    }
}
