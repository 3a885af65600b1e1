// Stand-in for the maker's device-model plug-ins (not in the project): the PR1000, a program controller with 1-3 inputs
// that can be recorded (IRecorder) and configured (IConfigure, in PR1000.Configure.cs and PR1000.Print.cs). Its registers
// are those of the instrument stand-in stubs/modbus-slave.

using System;
using System.Collections.Generic;
using System.Linq;
using NorroRio.Communication;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.DeviceModel
{
    /// <summary>
    /// PR1000 シリーズの機器です。入力ごとに測定値 PV（40101～、×10）、その状態（40111～、0 が正常）、
    /// 警報（発生 40121～、種類 40131～、設定値 40141～）を持ち、出力の操作量 MV（30001、浮動小数点）を持ちます。
    /// </summary>
    public partial class PR1000 : IRecorder, IConfigure
    {
        /// <summary>
        /// 装置の警報種類（0 なし、1 上限、2 下限）ごとの警報情報です。
        /// </summary>
        private static readonly AlarmInfo[] AlarmKinds =
        {
            new AlarmInfo(0, "-", "警報なし"),
            new AlarmInfo(1, "H", "上限警報"),
            new AlarmInfo(2, "L", "下限警報"),
        };

        private readonly int _inputs;
        private readonly char _output;
        private readonly ParameterInfo[] _parameters;

        /// <summary>
        /// 型番を指定して機器を初期化します。
        /// </summary>
        /// <param name="modelCode">正しい型番（<see cref="PR1000Factory.ValidateCode"/>）。</param>
        internal PR1000(string modelCode)
        {
            string message;
            PR1000Code.TryParse(modelCode, out _inputs, out _output, out message);
            ModelCode = modelCode;
            DisplayName = string.Empty;
            _parameters = Enumerable.Range(1, _inputs).Select(CreateMeasuredValue)
                .Concat(new[] { new ParameterInfo("MV", 30001, DeviceFunction.ReadInputAssembly, typeof(double), (r, primaries) => (double)CsBitConverter.ToSingle(r, 0, CsBitConverter.Endianness.BigEndian)) })
                .ToArray();
        }

        /// <summary>
        /// 入力の測定値を、その状態と警報とともに作成します。
        /// </summary>
        /// <param name="input">入力番号（1 から）。</param>
        private static ParameterInfo CreateMeasuredValue(int input)
        {
            var kind = new AlarmStatusParameterInfo(string.Format("警報{0}種類", input), 40130 + input, DeviceFunction.ReadHolding,
                r => ToShort(r) >= 0 && ToShort(r) < AlarmKinds.Length ? AlarmKinds[ToShort(r)] : AlarmInfo.Unknown);
            var alarm = new AlarmParameterInfo(string.Format("警報{0}", input), 40120 + input, DeviceFunction.ReadHolding, kind, r => ToShort(r) != 0);
            var status = new ParameterInfo(string.Format("PV{0}状態", input), 40110 + input, DeviceFunction.ReadHolding, typeof(short), (r, primaries) => ToShort(r));
            return new ParameterInfo(string.Format("PV{0}", input), 40100 + input, DeviceFunction.ReadHolding, typeof(double),
                new[] { alarm }, new[] { status }, (r, primaries) => ToShort(r) / 10.0, (data, primaries) => GetStatus(status, primaries));
        }

        /// <summary>
        /// 測定値の状態レジスタから状態を判定します。読めなかった場合は値から判定します。
        /// </summary>
        private static DataStatus GetStatus(ParameterInfo status, IDictionary<IParameterInfo, object> primaries)
        {
            object value;
            if (primaries == null || !primaries.TryGetValue(status, out value) || value == null)
            {
                return DataStatus.DecisionMaking;
            }

            return (short)value == 0 ? DataStatus.Normal : DataStatus.Empty;
        }

        private static short ToShort(byte[] bytes)
        {
            return (short)(bytes[0] << 8 | bytes[1]);
        }

        private static byte[] ToBytes(short value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        #region IDevice

        /// <summary>
        /// 利用者が付けた表示名を取得または設定します。
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 型番を取得します。
        /// </summary>
        public string ModelCode { get; private set; }

        /// <summary>
        /// シリーズ名を取得します。
        /// </summary>
        public string DeviceName
        {
            get { return PR1000Code.Series; }
        }

        /// <summary>
        /// 機器の種類（調節計）を取得します。
        /// </summary>
        public DeviceType DeviceType
        {
            get { return DeviceType.Controller; }
        }

        /// <summary>
        /// パラメータ設定ができるかどうかを取得します。
        /// </summary>
        public bool CanParameterConfig
        {
            get { return true; }
        }

        /// <summary>
        /// 既定のコマンド間隔（ミリ秒）を取得します。
        /// </summary>
        public int DefaultCommandInterval
        {
            get { return 20; }
        }

        /// <summary>
        /// 既定の機器間隔（ミリ秒）を取得します。
        /// </summary>
        public int DefaultDeviceDelay
        {
            get { return 0; }
        }

        /// <summary>
        /// 既定のリトライ回数を取得します。
        /// </summary>
        public int DefaultRetryCount
        {
            get { return 3; }
        }

        /// <summary>
        /// 既定のタイムアウト（ミリ秒）を取得します。
        /// </summary>
        public int DefaultTimeout
        {
            get { return 1000; }
        }

        /// <summary>
        /// 既定の更新周期（ミリ秒）を取得します。
        /// </summary>
        public int DefaultUpdateCycle
        {
            get { return 1000; }
        }

        /// <summary>
        /// FTP サーバーを持たないことを取得します。
        /// </summary>
        public bool HasFTPServer
        {
            get { return false; }
        }

        /// <summary>
        /// Web サイトを持たないことを取得します。
        /// </summary>
        public bool HasWebSite
        {
            get { return false; }
        }

        /// <summary>
        /// 対応する通信（シリアル、イーサネット）を取得します。
        /// </summary>
        public DeviceCommType SupportedCommunication
        {
            get { return DeviceCommType.Serial | DeviceCommType.Ethernet; }
        }

        #endregion

        #region IRecorder

        /// <summary>
        /// 記録できるパラメータ（PV1～PVn、MV）を取得します。
        /// </summary>
        public IEnumerable<ParameterInfo> SupportedParameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// 記録の前にこの型番の機器かどうかを確かめる読込みを作成します。
        /// </summary>
        public IScanable CreateScanable()
        {
            return new PR1000Scanable(ModelCode);
        }

        #endregion
    }
}
