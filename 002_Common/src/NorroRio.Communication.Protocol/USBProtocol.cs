namespace NorroRio.Communication.Protocol
{
    /// <summary>
    /// USB 接続の伝送手順です。USB の仮想ポートは Modbus RTU のフレームをそのまま運びます。
    /// </summary>
    public class USBProtocol : ModbusRTUProtocol
    {
    }
}
