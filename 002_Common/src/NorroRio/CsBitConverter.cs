/*
 * Reads a 32-bit float from four bytes of an array in a stated byte order, reordering them to the
 * machine's order before BitConverter reads them.
 */
using System;

namespace NorroRio
{
    /// <summary>
    /// バイトの並び順を指定してバイト配列と数値を変換します。
    /// </summary>
    public static class CsBitConverter
    {
        /// <summary>
        /// バイトの並び順を表します。
        /// </summary>
        public enum Endianness
        {
            /// <summary>下位バイトが先。</summary>
            LittleEndian,

            /// <summary>上位バイトが先（Modbus のレジスタ順）。</summary>
            BigEndian,
        }

        /// <summary>
        /// 指定位置の 4 バイトを単精度浮動小数点数に変換します。
        /// </summary>
        /// <param name="value">バイト配列。</param>
        /// <param name="startIndex">開始位置。</param>
        /// <param name="endianness">バイトの並び順。</param>
        /// <returns>変換した値。</returns>
        public static float ToSingle(byte[] value, int startIndex, Endianness endianness)
        {
            var bytes = new byte[4];
            // Copying first keeps the reversal from changing the caller's array; Array.Copy throws
            // if fewer than four bytes follow startIndex.
            Array.Copy(value, startIndex, bytes, 0, 4);
            // Reverses only when the requested order differs from the machine's, e.g. big-endian
            // data on a little-endian machine.
            if ((endianness == Endianness.LittleEndian) != BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return BitConverter.ToSingle(bytes, 0);
        }
    }
}
