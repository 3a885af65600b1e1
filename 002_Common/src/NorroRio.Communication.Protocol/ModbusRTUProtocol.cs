/*
 * Frames Modbus commands by appending a CRC-16 and checks binary replies. GetFrameLength predicts
 * a reply's total length from its first bytes. GetReply verifies the CRC, and then CheckReply
 * matches the slave and function against the sent command. The ASCII and TCP protocols also use
 * CheckReply and AppendCrc after reshaping their replies into this form.
 */
using System.Collections.Generic;
using System.Linq;
using NorroRio.Communication.Properties;

namespace NorroRio.Communication.Protocol
{
    /// <summary>
    /// Modbus RTU（バイナリ、末尾に CRC-16）の伝送手順です。
    /// </summary>
    public class ModbusRTUProtocol : IProtocol
    {
        /// <summary>
        /// コマンドの末尾に CRC を付けます。
        /// </summary>
        public byte[] CreateFrame(byte[] command)
        {
            return AppendCrc(command);
        }

        /// <summary>
        /// ファンクションとバイト数からフレームの長さを求めます。
        /// </summary>
        public int GetFrameLength(IList<byte> received)
        {
            if (received.Count < 2)
            {
                // While fewer than 2 bytes are in, the function code is unknown and 0 is returned.
                return 0;
            }

            byte functionCode = received[1];
            if ((functionCode & 0x80) != 0)
            {
                // An exception reply is slave, function with bit 7 set, exception code and 2 CRC
                // bytes.
                return 5;
            }

            switch (functionCode)
            {
                case 0x05:
                case 0x06:
                case 0x0F:
                case 0x10:
                    // Write replies echo the address and the value or count: 1 + 1 + 2 + 2 + 2 CRC
                    // = 8.
                    return 8;
                default:
                    // Read replies carry a byte count at index 2; for 4 data bytes the length is 3
                    // + 4 + 2 = 9.
                    return received.Count < 3 ? 0 : 3 + received[2] + 2;
            }
        }

        /// <summary>
        /// CRC を検査し、送信したコマンドとの対応を確かめます。
        /// </summary>
        public byte[] GetReply(byte[] sent, byte[] received)
        {
            // The CRC is recomputed over all but the last two bytes, and the whole result is
            // compared with the reply.
            if (received.Length < 4 || !AppendCrc(received.Take(received.Length - 2).ToArray()).SequenceEqual(received))
            {
                throw new CommErrorException(Resources.CommError_ChecksumMismatch);
            }

            return CheckReply(sent[0], sent[1], received);
        }

        /// <summary>
        /// 応答の局番とファンクションが送信したコマンドと対応するか確かめます。
        /// </summary>
        /// <param name="slave">送信した局番。</param>
        /// <param name="functionCode">送信したファンクションコード。</param>
        /// <param name="reply">応答。</param>
        /// <returns>応答。</returns>
        internal static byte[] CheckReply(byte slave, byte functionCode, byte[] reply)
        {
            // The exception check runs first. An exception reply's function differs from the sent
            // one, so it would otherwise be reported as an invalid reply and its exception code
            // would be lost.
            if (reply[0] == slave && reply[1] == (functionCode | 0x80))
            {
                throw new CommErrorException(string.Format(Resources.CommError_ExceptionReplyFormat, reply[2]));
            }

            if (reply[0] != slave || reply[1] != functionCode)
            {
                throw new CommErrorException(Resources.CommError_InvalidReply);
            }

            return reply;
        }

        /// <summary>
        /// 末尾に CRC-16（多項式 0xA001、初期値 0xFFFF、下位バイトが先）を付けたバイト列を返します。
        /// </summary>
        /// <param name="data">対象のバイト列。</param>
        /// <returns>CRC を付けたバイト列。</returns>
        internal static byte[] AppendCrc(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }

            // Example: 01 03 00 00 00 01 gets CRC 0x0A84, appended low byte first as 84 0A.
            return data.Concat(new[] { (byte)crc, (byte)(crc >> 8) }).ToArray();
        }
    }
}
