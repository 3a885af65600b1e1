using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NorroRio.Communication;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Controls.ProgramGraph;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;

namespace ProjectARC.Tests
{
    /// <summary>
    /// The tests' own device model (a test double, not a stand-in of the program): an IConfigure whose GetData builds a
    /// fresh parameter set as a device-model plug-in does. A normal table (numeric, list and text cells; the decimal
    /// point is a priority cell, sent first) and a program table (pattern 1: SV and time of 5 steps, drawn by a
    /// ProgramGraph). All values are holding registers the instrument stand-in keeps.
    /// </summary>
    internal sealed class ConfigureTestDevice : IConfigure
    {
        /// <summary>Read and write of one register a reference (reference no. = 40001 + address).</summary>
        private static readonly DeviceFunction[] Word = { DeviceFunction.ReadMemoryHoldingWord, DeviceFunction.WriteMemory };

        /// <summary>Program read and write (reference no. = address).</summary>
        private static readonly DeviceFunction[] ProgramWord = { DeviceFunction.ConfigRead, DeviceFunction.ConfigWrite };

        public ConfigureTestDevice(string deviceName = "TC", string modelCode = "TC100")
        {
            DeviceName = deviceName;
            ModelCode = modelCode;
            DisplayName = "Device1";
        }

        /// <summary>The parameter set GetData built last.</summary>
        public ConfigDataSet LastData { get; private set; }

        public ConfigDataSet GetData()
        {
            var settings = new ThreeTreeNode { Text = "設定", Checked = CheckState.Checked };
            settings.Nodes.Add(new ThreeTreeNode { Text = "基本設定", Item = CreateBasicTable(), Checked = CheckState.Checked });
            var program = new ThreeTreeNode { Text = "プログラム" };
            program.Nodes.Add(new ThreeTreeNode { Text = "パターン1", Item = CreateProgramTable() });
            LastData = new ConfigDataSet(ModelCode, DeviceName, new[] { settings, program });
            return LastData;
        }

        /// <summary>Table "Basic": 項目 | 設定値 over the rows SV, 運転モード, タグ名, 小数点位置.</summary>
        private static ConfigDataTable CreateBasicTable()
        {
            var point = new ConfigDataCell<short>(40210, Word, () => new NumericCellEditor(typeof(short), 1, 0, false),
                v => 0 <= v && v <= 3, ToBytes, ToShort) { DefaultValue = 1 };
            var table = new ConfigDataTable("Basic", () => new[] { point }) { DisplayName = "基本設定" };
            table.Cols.Add(new ConfigDataColumn(table, "Item", true) { Caption = "項目", Width = 120 });
            table.Cols.Add(new ConfigDataColumn(table, "Value") { Caption = "設定値", Width = 120 });
            table.Rows.Add(new ConfigDataRow(table, "Header", true) { Caption = string.Empty });
            foreach (var name in new[] { "SV", "運転モード", "タグ名", "小数点位置" })
            {
                table.Rows.Add(new ConfigDataRow(table, name));
            }

            var sv = new ConfigDataCell<short>(40201, Word, () => new NumericCellEditor(typeof(short), 4, 0, true),
                v => -1999 <= v && v <= 9999, ToBytes, ToShort) { DefaultValue = 100 };
            var mode = new ConfigDataCell<short>(40202, Word, () => null, v => 0 <= v && v <= 2, ToBytes, ToShort)
            {
                DataMap = new Dictionary<short, string> { { 0, "停止" }, { 1, "運転" }, { 2, "自動" } },
            };
            var tag = new ConfigDataCell<string>(40203, Word, () => new TextCellEditor(8), v => v != null && v.Length <= 8,
                v => Encoding.ASCII.GetBytes(v.PadRight(8).Substring(0, 8)), b => Encoding.ASCII.GetString(b).TrimEnd(' ', '\0'))
            {
                DefaultValue = "TAG",
            };
            table.SetCells(new IConfigDataCell[,] { { sv, mode, tag, point } });
            return table;
        }

        /// <summary>Program table "Pattern1": 項目 | ステップ1..5 over the rows SV, 時間(分).</summary>
        private static ConfigDataProgramTable CreateProgramTable()
        {
            var table = new ConfigDataProgramTable("Pattern1", new ProgramGraph()) { DisplayName = "パターン1" };
            table.Cols.Add(new ConfigDataColumn(table, "Item", true) { Caption = "項目", Width = 100 });
            for (int step = 1; step <= 5; step++)
            {
                table.Cols.Add(new ConfigDataColumn(table, "Step" + step) { Caption = "ステップ" + step, Width = 70 });
            }

            table.Rows.Add(new ConfigDataRow(table, "Header", true) { Caption = string.Empty });
            table.Rows.Add(new ConfigDataRow(table, "SV"));
            table.Rows.Add(new ConfigDataRow(table, "時間(分)"));

            // パターン番号を書いてから、そのパターンのステップを読み書きする
            table.PatternCell = new ConfigDataCell<int>(40300, new[] { DeviceFunction.FingerprintWrite }, () => null, v => true,
                v => ToBytes((short)v), b => ToShort(b)) { DefaultValue = 1 };
            // ステップ数の設定はない（UpdateReceiveData が参照するので送受信しないセルを置く）
            table.StepCountCell = new ConfigDataCell<short>(-1, new DeviceFunction[0], () => null, v => true, ToBytes, ToShort);
            var cells = new IConfigDataCell[5, 2];
            for (int step = 0; step < 5; step++)
            {
                cells[step, 0] = new ConfigDataCell<short>(310 + step, ProgramWord, () => new NumericCellEditor(typeof(short), 4, 0, true),
                    v => -1999 <= v && v <= 9999, ToBytes, ToShort);
                cells[step, 1] = new ConfigDataCell<short>(320 + step, ProgramWord, () => new NumericCellEditor(typeof(short), 4, 0, false),
                    v => 0 <= v && v <= 9999, ToBytes, ToShort);
                cells[step, 0].ValueChanged += (sender, e) => UpdateGraph(table, cells);
                cells[step, 1].ValueChanged += (sender, e) => UpdateGraph(table, cells);
            }

            table.SetCells(cells);
            return table;
        }

        /// <summary>Draws the steps up to the first one of time 0.</summary>
        private static void UpdateGraph(ConfigDataProgramTable table, IConfigDataCell[,] cells)
        {
            table.Graph.Steps.Clear();
            for (int step = 0; step < 5 && (short)cells[step, 1].GetValue() > 0; step++)
            {
                table.Graph.Steps.Add(new ProgramStep((short)cells[step, 0].GetValue(), (short)cells[step, 1].GetValue()));
            }

            table.Graph.OnGraphUpdate(EventArgs.Empty);
        }

        private static byte[] ToBytes(short value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        private static short ToShort(byte[] bytes)
        {
            return (short)(bytes[0] << 8 | bytes[1]);
        }

        public string DisplayName { get; set; }
        public string ModelCode { get; private set; }
        public string DeviceName { get; private set; }
        public DeviceType DeviceType { get { return DeviceType.Controller; } }
        public bool CanParameterConfig { get { return true; } }
        public int DefaultCommandInterval { get { return 0; } }
        public int DefaultDeviceDelay { get { return 0; } }
        public int DefaultRetryCount { get { return 2; } }
        public int DefaultTimeout { get { return 2000; } }
        public int DefaultUpdateCycle { get { return 1000; } }
        public bool HasFTPServer { get { return false; } }
        public bool HasWebSite { get { return false; } }
        public DeviceCommType SupportedCommunication { get { return DeviceCommType.Ethernet; } }
        public bool IsEnableConfigure { get { return true; } }
        public bool PrintConfigSupported { get { return false; } }
        public bool CsvOutputSupported { get { return false; } }
        public bool HasRunningParameter { get { return false; } }
        public bool IsReading { get; set; }
        public bool IsWriting { get; set; }

        public bool ValidateModelBeforeComm(ICommunication com, byte slaveAddress, out string model)
        {
            model = ModelCode;
            return true;
        }

        public bool ValidateMatchModelCode(string model)
        {
            return model == ModelCode;
        }

        public bool ValidateReadableModelCode(string model)
        {
            return false;
        }

        public PrintDocument GetPrintDocument(ConfigDataSet dataSet)
        {
            throw new NotSupportedException();
        }

        public string GetCsv(ConfigDataSet dataSet)
        {
            throw new NotSupportedException();
        }
    }
}
