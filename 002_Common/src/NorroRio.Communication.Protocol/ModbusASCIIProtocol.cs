/*
 * Wraps Modbus commands in the ASCII frame form and turns ASCII replies back into RTU-shaped
 * bytes, so that the RTU reply checks can be reused. GetReply decodes both the sent frame and the
 * reply and verifies the LRC. It then swaps the LRC for a CRC before calling
 * ModbusRTUProtocol.CheckReply.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NorroRio.Communication.Properties;

namespace NorroRio.Communication.Protocol
{
    /// <summary>
    /// Modbus ASCII（':' で始まり、16 進文字、LRC、CR LF で終わる）の伝送手順です。
    /// </summary>
    public class ModbusASCIIProtocol : IProtocol
    {
        /// <summary>
        /// コマンドに LRC を付けて 16 進文字のフレームにします。
        /// </summary>
        public byte[] CreateFrame(byte[] command)
        {
            var text = new StringBuilder(":");
            // Example: command 01 03 00 00 00 02 sums to 6, so the LRC is 0xFA and the frame is
            // ":010300000002FA" followed by CR LF.
            foreach (byte b in command.Concat(new[] { Lrc(command) }))
            {
                text.Append(b.ToString("X2"));
            }

            return Encoding.ASCII.GetBytes(text.Append("\r\n").ToString());
        }

        /// <summary>
        /// LF までをフレームとします。
        /// </summary>
        public int GetFrameLength(IList<byte> received)
        {
            // With no LF received yet, IndexOf gives -1 and this returns 0.
            return received.IndexOf((byte)'\n') + 1;
        }

        /// <summary>
        /// LRC を検査し、送信したコマンドとの対応を確かめて RTU と同じ形の応答にします。
        /// </summary>
        public byte[] GetReply(byte[] sent, byte[] received)
        {
            byte[] command = Decode(sent);
            byte[] reply = Decode(received);
            // Four bytes is the shortest reply accepted: slave, function, one data or
            // exception-code byte, and the LRC. A malformed frame decodes to null and is rejected
            // here too.
            if (reply == null || reply.Length < 4 || Lrc(reply.Take(reply.Length - 1)) != reply[reply.Length - 1])
            {
                throw new CommErrorException(Resources.CommError_ChecksumMismatch);
            }

            // The LRC is dropped and a CRC appended, because CheckReply expects the RTU layout and
            // indexes from the front.
            return ModbusRTUProtocol.CheckReply(command[0], command[1], ModbusRTUProtocol.AppendCrc(reply.Take(reply.Length - 1).ToArray()));
        }

        /// <summary>
        /// LRC（バイトの和の 2 の補数）を求めます。
        /// </summary>
        /// <param name="data">対象のバイト列。</param>
        /// <returns>LRC。</returns>
        private static byte Lrc(IEnumerable<byte> data)
        {
            // For a valid frame, the sum of all bytes including the LRC is 0 modulo 256.
            return (byte)-data.Aggregate(0, (sum, b) => sum + b);
        }

        /// <summary>
        /// ':' と CR LF の間の 16 進文字をバイト列にします。形が違う場合は null。
        /// </summary>
        private static byte[] Decode(byte[] frame)
        {
            string text = Encoding.ASCII.GetString(frame);
            // A frame is ':' plus 2 hex digits per byte plus CR LF, so its length is odd. Example:
            // 7 bytes make 1 + 14 + 2 = 17 characters, and (17 - 3) / 2 gives back 7.
            if (!text.StartsWith(":") || !text.EndsWith("\r\n") || text.Length % 2 != 1)
            {
                return null;
            }

            var bytes = new byte[(text.Length - 3) / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(text.Substring(1 + i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return null;
                }
            }

            return bytes;
        }
    }
}
