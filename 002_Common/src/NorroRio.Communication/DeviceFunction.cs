/*
 * Describes each supported Modbus access as one value whose low byte is the function code and
 * whose high byte picks a variant. From that value it derives the code sent on the wire, whether
 * the access writes or handles bits, the bytes per reference number, and the reference base that
 * CommandBuilder subtracts to get the address. GetFunctionCode, IsWriteFunction and IsBitFunction
 * look only at the low byte. GetDataLength and GetRelativeNum switch on the whole value, so
 * variants share a wire code but differ in length and base.
 */
namespace NorroRio.Communication
{
    /// <summary>
    /// 機器へのアクセス方法（Modbus ファンクション）を表します。
    /// </summary>
    /// <remarks>
    /// 値の下位バイトが Modbus のファンクションコード、上位バイトが同じコードの別の扱い（参照番号の基準、1 参照あたりのデータ長）です。
    /// 同じアクセス方法の別名は同じ値にしてあり、どの名前で作ったコマンドの応答も同じ名前で判別できます。
    /// 応答のファンクションコードから機能を引く側は値の小さい方を採るため、上位バイト 0 が各コードの標準の扱いです。
    /// </remarks>
    public enum DeviceFunction
    {
        /// <summary>コイル読込（0x01、参照番号 1 から）。</summary>
        ReadOutputSignal = 0x01,
        /// <summary>
        /// Aliases hold the same value, so every method here gives them the same results as
        /// ReadOutputSignal.
        /// </summary>
        ReadRelay = ReadOutputSignal,
        ReadWriteMemory = ReadOutputSignal,
        ResetRead = ReadOutputSignal,

        /// <summary>入力ステータス読込（0x02、参照番号 10001 から）。</summary>
        ReadInputSignal = 0x02,
        ReadContact = ReadInputSignal,
        ReadInputBytes = ReadInputSignal,

        /// <summary>保持レジスタ読込（0x03、1 ワード、参照番号 40001 から）。</summary>
        ReadHoldRegister = 0x03,
        ReadHolding = ReadHoldRegister,
        ReadMemoryHoldingWord = ReadHoldRegister,
        NormalRead = ReadHoldRegister,

        /// <summary>入力レジスタ読込（0x04、2 ワード、参照番号 30001 から）。</summary>
        ReadInputAssembly = 0x04,

        /// <summary>コイル 1 点書込（0x05、参照番号 1 から）。</summary>
        PresetCoil = 0x05,
        UpdateCoil = PresetCoil,
        WriteBit = PresetCoil,

        /// <summary>保持レジスタ 1 点書込（0x06、1 ワード、参照番号 40001 から）。</summary>
        PresetHoldRegister = 0x06,
        WriteHolding = PresetHoldRegister,
        WriteInt = PresetHoldRegister,
        StepWrite = PresetHoldRegister,

        /// <summary>コイル複数書込（0x0F、参照番号 1 から）。</summary>
        MultipleCoil = 0x0F,
        WriteByte = MultipleCoil,

        /// <summary>保持レジスタ複数書込（0x10、1 ワード、参照番号 40001 から）。</summary>
        MultipleHoldRegister = 0x10,
        WriteMultipleHoldings = MultipleHoldRegister,
        WriteMemory = MultipleHoldRegister,
        FingerprintWrite = MultipleHoldRegister,

        /// <summary>保持レジスタ読込（0x03、1 ワード、6 桁の参照番号 400001 から）。</summary>
        ReadExtendHoldRegister = 0x0103,
        /// <summary>
        /// High byte 0x01 still sends code 0x03; only the reference base differs, 400001.
        /// </summary>
        ReadMemoryEx2 = ReadExtendHoldRegister,
        SafetyRead = ReadExtendHoldRegister,

        /// <summary>保持レジスタ読込（0x03、1 ワード、参照番号 = アドレス）。</summary>
        UpdateHoldRegister = 0x0203,
        /// <summary>
        /// Config and ConfigRead fall to GetRelativeNum's default of 0, so the reference number is
        /// sent as the address.
        /// </summary>
        Config = UpdateHoldRegister,
        ConfigRead = UpdateHoldRegister,

        /// <summary>保持レジスタ読込（0x03、2 ワード、参照番号 40001 から）。</summary>
        ReadWriteHoldRegister = 0x0303,
        ReadMemoryFloat = ReadWriteHoldRegister,

        /// <summary>入力レジスタ読込（0x04、2 ワード、参照番号 = アドレス）。</summary>
        ReadRegister = 0x0104,

        /// <summary>入力レジスタ読込（0x04、1 ワード、参照番号 30001 から）。</summary>
        ReadInRegister = 0x0204,
        ReadCurrentWord = ReadInRegister,

        /// <summary>保持レジスタ複数書込（0x10、1 ワード、6 桁の参照番号 400001 から）。</summary>
        WriteMemoryEx2 = 0x0110,

        /// <summary>保持レジスタ複数書込（0x10、1 ワード、参照番号 = アドレス）。</summary>
        ConfigWrite = 0x0210,

        /// <summary>保持レジスタ複数書込（0x10、2 ワード、参照番号 40001 から）。</summary>
        Coefficient = 0x0310,
    }

    /// <summary>
    /// <see cref="DeviceFunction"/> の拡張メソッドを提供します。
    /// </summary>
    public static class DeviceFunctionExtensions
    {
        /// <summary>
        /// Modbus のファンクションコードを取得します。
        /// </summary>
        public static byte GetFunctionCode(this DeviceFunction function)
        {
            // Masking the low byte, ReadExtendHoldRegister 0x0103 gives 0x03 and ConfigWrite
            // 0x0210 gives 0x10.
            return (byte)((int)function & 0xFF);
        }

        /// <summary>
        /// 書込みのファンクションかどうかを取得します。
        /// </summary>
        public static bool IsWriteFunction(this DeviceFunction function)
        {
            // The low byte decides, so write variants such as ConfigWrite and Coefficient count as
            // writes.
            switch (function.GetFunctionCode())
            {
                case 0x05:
                case 0x06:
                case 0x0F:
                case 0x10:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// ビット（コイル、入力ステータス）を扱うファンクションかどうかを取得します。
        /// </summary>
        internal static bool IsBitFunction(this DeviceFunction function)
        {
            // The register codes 0x03, 0x04, 0x06 and 0x10 are never bit functions, whatever the
            // variant.
            switch (function.GetFunctionCode())
            {
                case 0x01:
                case 0x02:
                case 0x05:
                case 0x0F:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 参照番号 1 つあたりのデータ長（バイト）を取得します。ビットは 1 ワードで受け渡します。
        /// </summary>
        /// <remarks>2 ワードの機能では 1 参照が連続する 2 レジスタを占めるため、機種側は参照番号を 2 つおきに振ります。</remarks>
        public static int GetDataLength(this DeviceFunction function)
        {
            // Only these four values take 4 bytes; every other value, bit functions included,
            // takes 2. Example: two codes of ReadWriteHoldRegister make 8 bytes, which
            // CreateFrames requests as 4 registers.
            switch (function)
            {
                case DeviceFunction.ReadInputAssembly:
                case DeviceFunction.ReadWriteHoldRegister:
                case DeviceFunction.ReadRegister:
                case DeviceFunction.Coefficient:
                    return 4;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// 参照番号の基準（アドレス 0 の参照番号）を取得します。参照番号 = アドレス + 基準です。
        /// </summary>
        public static int GetRelativeNum(this DeviceFunction function)
        {
            // The switch is on the whole value, so unlisted variants such as ReadRegister 0x0104,
            // UpdateHoldRegister 0x0203 and ConfigWrite 0x0210 take the default of 0.
            switch (function)
            {
                case DeviceFunction.ReadOutputSignal:
                case DeviceFunction.PresetCoil:
                case DeviceFunction.MultipleCoil:
                    return 1;
                case DeviceFunction.ReadInputSignal:
                    // Example: reference 10005 gives address 4.
                    return 10001;
                case DeviceFunction.ReadInputAssembly:
                case DeviceFunction.ReadInRegister:
                    return 30001;
                case DeviceFunction.ReadHoldRegister:
                case DeviceFunction.PresetHoldRegister:
                case DeviceFunction.MultipleHoldRegister:
                case DeviceFunction.ReadWriteHoldRegister:
                case DeviceFunction.Coefficient:
                    return 40001;
                case DeviceFunction.ReadExtendHoldRegister:
                case DeviceFunction.WriteMemoryEx2:
                    // Example: ReadExtendHoldRegister with reference 400101 gives address 100.
                    return 400001;
                default:
                    return 0;
            }
        }
    }
}
