// Stand-in for the maker's device-model plug-ins (not in the project): the PR1000's parameter tables for the parameter
// setting form (IConfigure), over holding registers of the instrument stand-in stubs/modbus-slave.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NorroRio.Communication;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Controls.ProgramGraph;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;

namespace NorroRio.ProjectARC.DeviceModel
{
    public partial class PR1000
    {
        /// <summary>
        /// 1 参照 1 レジスタの読み書き（参照番号 = 40001 + アドレス）です。
        /// </summary>
        private static readonly DeviceFunction[] Word = { DeviceFunction.ReadMemoryHoldingWord, DeviceFunction.WriteMemory };

        /// <summary>
        /// プログラムの読み書き（参照番号 = アドレス）です。
        /// </summary>
        private static readonly DeviceFunction[] ProgramWord = { DeviceFunction.ConfigRead, DeviceFunction.ConfigWrite };

        /// <summary>
        /// プログラムのステップ数です。
        /// </summary>
        private const int ProgramSteps = 8;

        /// <summary>
        /// 設定できることを取得します。
        /// </summary>
        public bool IsEnableConfigure
        {
            get { return true; }
        }

        /// <summary>
        /// 運転に関わるパラメータ（運転モード）を持つことを取得します。
        /// </summary>
        public bool HasRunningParameter
        {
            get { return true; }
        }

        /// <summary>
        /// 機器から読込んだ値を反映中かどうかを取得または設定します。
        /// </summary>
        public bool IsReading { get; set; }

        /// <summary>
        /// 機器へ書込み中かどうかを取得または設定します。
        /// </summary>
        public bool IsWriting { get; set; }

        /// <summary>
        /// 工場出荷時の値のパラメータ一式を新しく作成します。
        /// 設定（基本設定、入力設定）とプログラム（パターン 1）の分類に分かれます。
        /// </summary>
        public ConfigDataSet GetData()
        {
            var settings = new ThreeTreeNode { Text = "設定", Checked = CheckState.Checked };
            settings.Nodes.Add(new ThreeTreeNode { Text = "基本設定", Item = CreateControlTable(), Checked = CheckState.Checked });
            settings.Nodes.Add(new ThreeTreeNode { Text = "入力設定", Item = CreateInputTable(), Checked = CheckState.Checked });
            var program = new ThreeTreeNode { Text = "プログラム", Checked = CheckState.Checked };
            program.Nodes.Add(new ThreeTreeNode { Text = "パターン1", Item = CreateProgramTable(), Checked = CheckState.Checked });
            return new ConfigDataSet(ModelCode, DeviceName, new[] { settings, program });
        }

        /// <summary>
        /// 通信の前に、接続されている機器がこの型番かどうかを識別レジスタで確かめます。
        /// </summary>
        /// <param name="com">通信。</param>
        /// <param name="slaveAddress">局番。</param>
        /// <param name="model">読み取った型番。違う場合は理由。</param>
        /// <returns>この型番の機器であれば true。</returns>
        public bool ValidateModelBeforeComm(ICommunication com, byte slaveAddress, out string model)
        {
            var scanable = new PR1000Scanable(ModelCode);
            if (!com.IsOpen)
            {
                com.Open(false);
            }

            return scanable.ValidateScanReceive(com.CommProcess(scanable.CreateCommand(slaveAddress), 3 + scanable.ReadCount * 2 + 2), out model);
        }

        /// <summary>
        /// ファイルの型番がこの機器の型番と同じかどうかを取得します。
        /// </summary>
        public bool ValidateMatchModelCode(string model)
        {
            return model == ModelCode;
        }

        /// <summary>
        /// ファイルの型番がこの機器で読める（同じシリーズの）型番かどうかを取得します。
        /// </summary>
        public bool ValidateReadableModelCode(string model)
        {
            int inputs;
            char output;
            string message;
            return PR1000Code.TryParse(model, out inputs, out output, out message);
        }

        /// <summary>
        /// 基本設定（Control）: 項目 | 設定値 に SV、運転モード、比例周期（出力 R、V のみ）、タグ名が並びます。
        /// </summary>
        private ConfigDataTable CreateControlTable()
        {
            var table = new ConfigDataTable("Control") { DisplayName = "基本設定" };
            table.Cols.Add(new ConfigDataColumn(table, "Item", true) { Caption = "項目", Width = 120 });
            table.Cols.Add(new ConfigDataColumn(table, "Value") { Caption = "設定値", Width = 120 });
            table.Rows.Add(new ConfigDataRow(table, "Header", true) { Caption = string.Empty });

            var cells = new List<IConfigDataCell>();
            table.Rows.Add(new ConfigDataRow(table, "SV"));
            cells.Add(CreateTenthCell(40151, 25.0m));
            table.Rows.Add(new ConfigDataRow(table, "運転モード"));
            cells.Add(CreateListCell(40152, 0, "停止", "運転"));
            if (_output != 'I')
            {
                table.Rows.Add(new ConfigDataRow(table, "比例周期(秒)"));
                cells.Add(new ConfigDataCell<short>(40153, Word, () => new NumericCellEditor(typeof(short), 3, 0, false) { Minimum = 1, Maximum = 120 },
                    v => 1 <= v && v <= 120, ToBytes, ToShort) { DefaultValue = 30 });
            }

            table.Rows.Add(new ConfigDataRow(table, "タグ名"));
            cells.Add(new ConfigDataCell<string>(40154, Word, () => new TextCellEditor(8), v => v != null && v.Length <= 8 && v.All(c => ' ' <= c && c <= '~'),
                v => Encoding.ASCII.GetBytes(v.PadRight(8)), b => Encoding.ASCII.GetString(b).TrimEnd(' ', '\0')) { DefaultValue = "PR1000" });

            var array = new IConfigDataCell[1, cells.Count];
            for (int row = 0; row < cells.Count; row++)
            {
                array[0, row] = cells[row];
            }

            table.SetCells(array);
            return table;
        }

        /// <summary>
        /// 入力設定（Input）: 項目 | 入力1..n に入力種類、警報種類、警報設定値が並びます。入力種類は先に送ります。
        /// </summary>
        private ConfigDataTable CreateInputTable()
        {
            var cells = new IConfigDataCell[_inputs, 3];
            for (int input = 0; input < _inputs; input++)
            {
                cells[input, 0] = CreateListCell(40161 + input, input < 2 ? (short)0 : (short)2, "K 熱電対", "J 熱電対", "Pt100", "4-20mA");
                cells[input, 1] = CreateListCell(40131 + input, input < 2 ? (short)1 : (short)2, AlarmKinds.Select(r => r.Name).ToArray());
                cells[input, 2] = CreateTenthCell(40141 + input, new[] { 28.0m, 55.0m, -15.0m }[input]);
            }

            var table = new ConfigDataTable("Input", () => Enumerable.Range(0, _inputs).Select(r => cells[r, 0])) { DisplayName = "入力設定" };
            table.Cols.Add(new ConfigDataColumn(table, "Item", true) { Caption = "項目", Width = 120 });
            for (int input = 1; input <= _inputs; input++)
            {
                table.Cols.Add(new ConfigDataColumn(table, "Input" + input) { Caption = "入力" + input, Width = 100 });
            }

            table.Rows.Add(new ConfigDataRow(table, "Header", true) { Caption = string.Empty });
            foreach (var name in new[] { "入力種類", "警報種類", "警報設定値" })
            {
                table.Rows.Add(new ConfigDataRow(table, name));
            }

            table.SetCells(cells);
            return table;
        }

        /// <summary>
        /// パターン1（Pattern1）: 項目 | ステップ1..8 に SV と時間(分) が並び、時間 0 のステップの前までをグラフに描きます。
        /// パターン番号（40401）を書いてから、ステップ（アドレス 410～、420～）を読み書きします。
        /// </summary>
        private static ConfigDataProgramTable CreateProgramTable()
        {
            var table = new ConfigDataProgramTable("Pattern1", new ProgramGraph()) { DisplayName = "パターン1" };
            table.Cols.Add(new ConfigDataColumn(table, "Item", true) { Caption = "項目", Width = 100 });
            for (int step = 1; step <= ProgramSteps; step++)
            {
                table.Cols.Add(new ConfigDataColumn(table, "Step" + step) { Caption = "ステップ" + step, Width = 70 });
            }

            table.Rows.Add(new ConfigDataRow(table, "Header", true) { Caption = string.Empty });
            table.Rows.Add(new ConfigDataRow(table, "SV"));
            table.Rows.Add(new ConfigDataRow(table, "時間(分)"));

            table.PatternCell = new ConfigDataCell<int>(40401, new[] { DeviceFunction.FingerprintWrite }, () => null, v => v == 1,
                v => ToBytes((short)v), b => ToShort(b)) { DefaultValue = 1 };
            // ステップ数は装置にない（時間 0 のステップで終わる）: 送受信しないセル
            table.StepCountCell = new ConfigDataCell<short>(-1, new DeviceFunction[0], () => null, v => true, ToBytes, ToShort);

            var values = new[] { 50.0m, 100.0m, 100.0m, 30.0m };
            var times = new short[] { 30, 60, 30 };
            var cells = new IConfigDataCell[ProgramSteps, 2];
            for (int step = 0; step < ProgramSteps; step++)
            {
                cells[step, 0] = new ConfigDataCell<decimal>(410 + step, ProgramWord, () => new NumericCellEditor(typeof(decimal), 4, 1, true),
                    v => -199.9m <= v && v <= 999.9m, v => ToBytes((short)(v * 10)), b => ToShort(b) / 10m)
                {
                    DefaultValue = step < values.Length ? values[step] : 0m,
                    DisplayFormat = "0.0",
                };
                cells[step, 1] = new ConfigDataCell<short>(420 + step, ProgramWord, () => new NumericCellEditor(typeof(short), 4, 0, false),
                    v => 0 <= v && v <= 9999, ToBytes, ToShort) { DefaultValue = step < times.Length ? times[step] : (short)0 };
                cells[step, 0].ValueChanged += (sender, e) => UpdateGraph(table, cells);
                cells[step, 1].ValueChanged += (sender, e) => UpdateGraph(table, cells);
            }

            table.SetCells(cells);
            UpdateGraph(table, cells);
            return table;
        }

        /// <summary>
        /// 時間 0 のステップの前までをグラフに描きます。
        /// </summary>
        private static void UpdateGraph(ConfigDataProgramTable table, IConfigDataCell[,] cells)
        {
            table.Graph.Steps.Clear();
            for (int step = 0; step < ProgramSteps && (short)cells[step, 1].GetValue() > 0; step++)
            {
                table.Graph.Steps.Add(new ProgramStep((decimal)cells[step, 0].GetValue(), (short)cells[step, 1].GetValue()));
            }

            table.Graph.OnGraphUpdate(EventArgs.Empty);
        }

        /// <summary>
        /// 1 レジスタに 10 倍の整数で持つ、小数 1 桁の値のセルを作成します。
        /// </summary>
        private static ConfigDataCell<decimal> CreateTenthCell(int referenceNo, decimal defaultValue)
        {
            return new ConfigDataCell<decimal>(referenceNo, Word, () => new NumericCellEditor(typeof(decimal), 3, 1, true),
                v => -199.9m <= v && v <= 999.9m, v => ToBytes((short)(v * 10)), b => ToShort(b) / 10m)
            {
                DefaultValue = defaultValue,
                DisplayFormat = "0.0",
            };
        }

        /// <summary>
        /// 番号（0 から）で選ぶ一覧のセルを作成します。
        /// </summary>
        private static ConfigDataCell<short> CreateListCell(int referenceNo, short defaultValue, params string[] items)
        {
            return new ConfigDataCell<short>(referenceNo, Word, () => null, v => 0 <= v && v < items.Length, ToBytes, ToShort)
            {
                DefaultValue = defaultValue,
                DataMap = Enumerable.Range(0, items.Length).ToDictionary(r => (short)r, r => items[r]),
            };
        }
    }
}
