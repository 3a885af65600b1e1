/*
 * Frames Modbus commands with an MBAP header carrying a rolling transaction number. It checks that
 * each reply echoes the number of the frame it answers and has protocol 0. The reply is then
 * reshaped with a CRC and handed to ModbusRTUProtocol.CheckReply.
 */
using System.Collections.Generic;
using System.Linq;
using NorroRio.Communication.Properties;

namespace NorroRio.Communication.Protocol
{
    /// <summary>
    /// Modbus/TCP（MBAP ヘッダ：トランザクション番号、プロトコル番号 0、長さ、ユニット番号）の伝送手順です。
    /// </summary>
    /// <remarks>応答は MBAP ヘッダを外し、RTU と同じ形（末尾に CRC）にして返します。</remarks>
    public class ModbusTCPProtocol : IProtocol
    {
        private ushort _transactionId;

        /// <summary>
        /// 新しいトランザクション番号の MBAP ヘッダをコマンドの前に付けます。
        /// </summary>
        public byte[] CreateFrame(byte[] command)
        {
            // The counter belongs to this instance and wraps from 65535 to 0; the first frame uses
            // 1.
            _transactionId++;
            var header = new[]
            {
                (byte)(_transactionId >> 8), (byte)_transactionId,
                (byte)0, (byte)0,
                (byte)(command.Length >> 8), (byte)command.Length,
            };

            return header.Concat(command).ToArray();
        }

        /// <summary>
        /// MBAP ヘッダの長さからフレームの長さを求めます。
        /// </summary>
        public int GetFrameLength(IList<byte> received)
        {
            // The MBAP length counts the bytes after the first six, so 00 07 means 13 bytes in
            // all.
            return received.Count < 6 ? 0 : 6 + (received[4] << 8 | received[5]);
        }

        /// <summary>
        /// MBAP ヘッダを検査し、送信したコマンドとの対応を確かめて RTU と同じ形の応答にします。
        /// </summary>
        public byte[] GetReply(byte[] sent, byte[] received)
        {
            if (received.Length < 9 || received[0] != sent[0] || received[1] != sent[1] || received[2] != 0 || received[3] != 0)
            {
                throw new CommErrorException(Resources.CommError_InvalidReply);
            }

            // sent[6] and sent[7] are the slave and function that follow the 6-byte header.
            return ModbusRTUProtocol.CheckReply(sent[6], sent[7], ModbusRTUProtocol.AppendCrc(received.Skip(6).ToArray()));
        }
    }
}
