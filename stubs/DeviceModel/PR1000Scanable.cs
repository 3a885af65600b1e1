// Stand-in for the maker's device-model plug-ins (not in the project): how a PR1000 is recognised by its identification
// registers (the instrument stand-in stubs/modbus-slave answers them).

using System.Linq;
using NorroRio.Communication;

namespace NorroRio.ProjectARC.DeviceModel
{
    /// <summary>
    /// 識別レジスタ（40001 シリーズ識別 1000、40002 ソフトウェアバージョン、40003 入力点数、40004 出力種類）を読んで
    /// PR1000 シリーズの機器を識別します。装置スキャンではどの型番も、記録前の確認では指定の型番だけを受け付けます。
    /// </summary>
    public class PR1000Scanable : IScanable
    {
        /// <summary>
        /// シリーズ識別レジスタの値です。
        /// </summary>
        private const int SeriesIdentification = 1000;

        /// <summary>
        /// 識別レジスタから型番を読み取れないときの理由です。
        /// </summary>
        internal const string NotReadableModelCodeMessage = "接続されている装置の識別情報から、モデルコードを取得できませんでした。";

        private readonly string _modelCode;

        /// <summary>
        /// PR1000 シリーズのどの型番も受け付ける識別を初期化します。
        /// </summary>
        public PR1000Scanable()
            : this(null)
        {
        }

        /// <summary>
        /// 指定の型番だけを受け付ける識別を初期化します。
        /// </summary>
        /// <param name="modelCode">型番。null の場合はどの型番も受け付けます。</param>
        internal PR1000Scanable(string modelCode)
        {
            _modelCode = modelCode;
        }

        /// <summary>
        /// 識別の読込みに使うファンクションを取得します。
        /// </summary>
        public DeviceFunction Function
        {
            get { return DeviceFunction.ReadHolding; }
        }

        /// <summary>
        /// 読込む参照番号の数を取得します。
        /// </summary>
        public int ReadCount
        {
            get { return 4; }
        }

        /// <summary>
        /// 読込みの先頭の参照番号とデータを取得します。
        /// </summary>
        public CommandCode ScanCommand
        {
            get { return new CommandCode(40001, new byte[0]); }
        }

        /// <summary>
        /// 局番を指定して識別の読込みコマンドを作成します。
        /// </summary>
        /// <param name="slave">局番。</param>
        internal byte[] CreateCommand(byte slave)
        {
            var codes = Enumerable.Range(ScanCommand.ReferenceNo, ReadCount).Select(r => new CommandCode(r, ScanCommand.Data));
            return CommandBuilder.CreateCommand(slave, Function, codes).First();
        }

        /// <summary>
        /// 応答から型番を組み立てます。
        /// </summary>
        /// <param name="receive">応答（局番、ファンクション、バイト数、データ）。</param>
        /// <param name="model">型番。識別できない場合は理由。</param>
        /// <returns>受け付ける型番の機器であれば true。</returns>
        public bool ValidateScanReceive(byte[] receive, out string model)
        {
            model = NotReadableModelCodeMessage;
            if (receive == null || receive.Length < 3 + ReadCount * 2 || receive[1] != Function.GetFunctionCode() || receive[2] != ReadCount * 2
                || Word(receive, 0) != SeriesIdentification)
            {
                return false;
            }

            int inputs = Word(receive, 2);
            int output = Word(receive, 3);
            if (inputs < 1 || PR1000Code.MaxInputs < inputs || PR1000Code.Outputs.Length <= output)
            {
                return false;
            }

            model = PR1000Code.Create(inputs, PR1000Code.Outputs[output]);
            if (_modelCode != null && model != _modelCode)
            {
                model = string.Format("接続されている装置の型番 {0} は {1} と異なります。", model, _modelCode);
                return false;
            }

            return true;
        }

        private static int Word(byte[] receive, int index)
        {
            return receive[3 + index * 2] << 8 | receive[4 + index * 2];
        }
    }
}
