using NorroRio.Communication;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// USB での接続を表します。機器の番号は機器ごとの<see cref="UsbAddress"/>が持ちます。
    /// </summary>
    public class UsbPortConfig : IPortConfig
    {
        /// <summary>
        /// 通信ポート名を取得します。
        /// </summary>
        public string Name
        {
            get { return "USB"; }
        }

        /// <summary>
        /// 通信タイプを取得します。
        /// </summary>
        public CommunicateType CommType
        {
            get { return CommunicateType.Usb; }
        }
    }
}
