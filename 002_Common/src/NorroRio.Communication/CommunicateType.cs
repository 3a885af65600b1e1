/*
 * Names the connection kinds, the flags for what a device supports and the serial transmission
 * modes. Extensions give a fixed configuration name and a display name.
 */
using NorroRio.Communication.Properties;

namespace NorroRio.Communication
{
    /// <summary>
    /// 通信の種類を表します。
    /// </summary>
    public enum CommunicateType
    {
        /// <summary>シリアル（COM ポート）。</summary>
        Serial = 0,
        /// <summary>
        /// An alias shares its value, so switches and comparisons cannot tell COM from Serial.
        /// </summary>
        COM = Serial,

        /// <summary>USB。</summary>
        Usb = 1,
        USB = Usb,

        /// <summary>イーサネット（Modbus/TCP）。</summary>
        Ethernet = 2,
        Lan = Ethernet,
        Tcp = Ethernet,
    }

    /// <summary>
    /// 機器が対応する通信の種類を表します。
    /// </summary>
    [System.Flags]
    public enum DeviceCommType
    {
        /// <summary>シリアル。</summary>
        Serial = 1,

        /// <summary>USB。</summary>
        Usb = 2,
        /// <summary>
        /// The values are single bits, so support for Serial and Ethernet combines to 5.
        /// </summary>
        USB = Usb,

        /// <summary>イーサネット。</summary>
        Ethernet = 4,
    }

    /// <summary>
    /// シリアル通信の伝送モードを表します。
    /// </summary>
    public enum TransmissionMode
    {
        /// <summary>Modbus RTU。</summary>
        RTU = 0,

        /// <summary>Modbus ASCII。</summary>
        ASCII = 1,
    }

    /// <summary>
    /// 通信の種類の拡張メソッドを提供します。
    /// </summary>
    public static class CommunicateTypeExtensions
    {
        /// <summary>
        /// 設定ファイルやコマンドラインに書く名前を取得します（別名ではなく代表の名前）。
        /// </summary>
        public static string GetName(this CommunicateType type)
        {
            // Aliases share values and Enum.ToString may return any of their names, so the
            // returned name is fixed here.
            switch (type)
            {
                case CommunicateType.Serial:
                    return "Serial";
                case CommunicateType.Usb:
                    return "Usb";
                // Ethernet and its aliases land here, as does any undefined value.
                default:
                    return "Ethernet";
            }
        }

        /// <summary>
        /// 画面に表示する名前を取得します。
        /// </summary>
        public static string GetDisplayName(this TransmissionMode mode)
        {
            // Any value other than ASCII, undefined ones included, shows the RTU name.
            return mode == TransmissionMode.ASCII ? Resources.TransmissionMode_ASCII : Resources.TransmissionMode_RTU;
        }
    }
}
