/*
 * Builds Modbus request bytes (slave, function, address, then count or data) from reference
 * numbers. CreateCommand groups the codes into runs and chunks. CreateFrames turns each chunk into
 * one request, or into one request per code for single writes, using DeviceFunction's code and
 * reference base. Frame and Word lay the bytes out big-endian.
 */
using System.Collections.Generic;
using System.Linq;
using NorroRio.Extensions;

namespace NorroRio.Communication
{
    /// <summary>
    /// 機器へ送るコマンド（局番、ファンクション、アドレス、数またはデータ）を作成します。
    /// </summary>
    public static class CommandBuilder
    {
        /// <summary>
        /// 1 つのコマンドで扱う参照番号の最大数です。
        /// </summary>
        public const int DataDivideSpan = 32;

        /// <summary>
        /// コマンドを作成します。参照番号が連続する間を 1 つのコマンドにまとめ、<see cref="DataDivideSpan"/> ごとに分けます。
        /// </summary>
        /// <param name="slave">局番。</param>
        /// <param name="function">ファンクション。</param>
        /// <param name="codes">参照番号と書込むデータ。</param>
        /// <returns>送信順のコマンド。</returns>
        public static IEnumerable<byte[]> CreateCommand(byte slave, DeviceFunction function, IEnumerable<CommandCode> codes)
        {
            // Runs are split where the difference between reference numbers is not 1, and again
            // where index + 1 is a multiple of DataDivideSpan. ToList runs the whole pipeline at
            // once, so every frame is built before returning.
            return codes.Differences(r => r.ReferenceNo)
                        .Split(r => r.Item2 != 1)
                        .SelectMany(run => run.Select(r => r.Item1).Split((r, index) => (index + 1) % DataDivideSpan == 0))
                        .SelectMany(chunk => CreateFrames(slave, function, chunk.ToList()))
                        .ToList();
        }

        /// <summary>
        /// 連続する参照番号のコマンドを作成します。1 点書込みは参照番号ごとに 1 コマンドです。
        /// </summary>
        private static IEnumerable<byte[]> CreateFrames(byte slave, DeviceFunction function, List<CommandCode> codes)
        {
            byte functionCode = function.GetFunctionCode();
            // The address is the first code's reference number minus the base, e.g.
            // ReadHoldRegister with 40011 gives 10.
            int address = codes[0].ReferenceNo - function.GetRelativeNum();

            switch (functionCode)
            {
                case 0x05:
                    return codes.Select(r => Frame(slave, functionCode, r.ReferenceNo - function.GetRelativeNum(),
                                                   r.Data.Any(b => b != 0) ? new byte[] { 0xFF, 0x00 } : new byte[] { 0x00, 0x00 }));
                case 0x06:
                    return codes.Select(r => Frame(slave, functionCode, r.ReferenceNo - function.GetRelativeNum(), r.Data));
                case 0x0F:
                    {
                        var bits = new byte[(codes.Count + 7) / 8];
                        for (int i = 0; i < codes.Count; i++)
                        {
                            if (codes[i].Data.Any(b => b != 0))
                            {
                                // Coils pack LSB first: code i sets bit i % 8 of byte i / 8, so 10
                                // coils need 2 bytes.
                                bits[i / 8] |= (byte)(1 << (i % 8));
                            }
                        }

                        return new[] { Frame(slave, functionCode, address, Word(codes.Count).Concat(new[] { (byte)bits.Length }).Concat(bits).ToArray()) };
                    }
                case 0x10:
                    {
                        var data = codes.SelectMany(r => r.Data).ToArray();
                        // The register count is the data byte count over 2, e.g. 3 codes of 2
                        // bytes give 6 bytes and a count of 3.
                        return new[] { Frame(slave, functionCode, address, Word(data.Length / 2).Concat(new[] { (byte)data.Length }).Concat(data).ToArray()) };
                    }
                default:
                    {
                        // Bit reads count points and register reads count words: 2 codes of a
                        // 4-byte function ask for 4 registers.
                        int count = function.IsBitFunction() ? codes.Count : codes.Count * function.GetDataLength() / 2;
                        return new[] { Frame(slave, functionCode, address, Word(count)) };
                    }
            }
        }

        private static byte[] Frame(byte slave, byte functionCode, int address, byte[] data)
        {
            return new[] { slave, functionCode }.Concat(Word(address)).Concat(data).ToArray();
        }

        private static byte[] Word(int value)
        {
            // Big-endian, keeping only the low 16 bits: Word(10) is 00 0A.
            return new[] { (byte)(value >> 8), (byte)value };
        }
    }
}
