/*
 * Describes an Ethernet connection with a fixed name and communication type; it holds no state, so
 * all instances report the same values.
 */
using NorroRio.Communication;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// イーサネット（Modbus/TCP）での接続を表します。接続先は機器ごとの<see cref="EthernetAddress"/>が持ちます。
    /// </summary>
    public class EthernetPortConfig : IPortConfig
    {
        /// <summary>
        /// 通信ポート名を取得します。
        /// </summary>
        public string Name
        {
            get { return "Ethernet"; }
        }

        /// <summary>
        /// 通信タイプを取得します。
        /// </summary>
        public CommunicateType CommType
        {
            get { return CommunicateType.Ethernet; }
        }
    }
}
