/*
 * Keeps a table of pattern and step configuration cells, saves them to XML, turns them into device
 * command records and applies the device's replies back to the cells. CellsWriter and CellsReader
 * store each cell by its reference code, with row 0 cells written as StepNo markers that set the
 * step for the cells after them. CreateReadCommand or CreateWriteCommand fill the inherited
 * _commandRecords, and the Get*Commands methods group those records, or cells from the
 * GetDefaultStepInfos and GetStepInfos delegates, by DeviceFunction. Replies enter through
 * AddReceiveDatas and AddReceiveData, which only reach records a Create*Command call has already
 * built, and UpdateReceiveData then writes them into the cells.
 */
namespace NorroRio.ProjectARC.Configure.ConfigDataSet {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;
	using System.ComponentModel;
	using NorroRio.Communication;
	using NorroRio.ProjectARC.Controls.ProgramGraph;
	using NorroRio.ProjectARC.Extentions;

	public class ConfigDataProgramTable : ConfigDataTable {

		public ProgramGraph Graph { get; private set; }

		public IConfigDataCell PatternCell { get; set; }

		public IConfigDataCell StepCountCell { get; set; }

		public IConfigDataCell StepCell { get; set; }

		/// <summary>
		/// Only entries of _commandRecords that are ProgramableCommandRecord instances are
		/// returned; records of any other type are filtered out.
		/// </summary>
		public IEnumerable<ProgramableCommandRecord> Records { get => this._commandRecords.Select(r => r as ProgramableCommandRecord).Where(r => r != null); }

		/// <summary>
		/// When true, commands are built from the per-step cells the delegates return; when false,
		/// from this table's own grid of rows and columns.
		/// </summary>
		public bool isStepsTable { get; set; }

		public ConfigDataProgramTable(string tableName) : this(tableName, new ProgramGraph()) { }

		public ConfigDataProgramTable(string tableName, ProgramGraph graph) : this(tableName, null, graph) { }

		public ConfigDataProgramTable(string tableName, Func<IEnumerable<IConfigDataCell>> priorityCells, ProgramGraph graph) : base(tableName, priorityCells) {
			// Every constructor chain ends here, so every instance is marked as a pattern table.
			this.IsPatternTable = true;
			this.Graph = graph;
		}

		/// <summary>
		/// Called by AddReceiveData with the raw bytes of each reply for StepCountCell, even when
		/// no record matched that reply.
		/// </summary>
		public Action<byte[]> StepChanged;

		/// <summary>
		/// Keyed by step number; CreateReadCommand, CreateWriteCommand and GetReadStepCommands read
		/// step cells from it in steps tables.
		/// </summary>
		public Func<Dictionary<short, IEnumerable<IConfigDataCell>>> GetDefaultStepInfos;

		/// <summary>
		/// Keyed by step number; GetWriteStepCommands and UpdateReceiveData read step cells from it
		/// in steps tables.
		/// </summary>
		public Func<Dictionary<short, IEnumerable<IConfigDataCell>>> GetStepInfos;


		/// <summary>
		/// For step 0 it scans the whole grid row by row and returns the first cell with refCode;
		/// for any other step it searches only the column whose index equals stepNo. It returns
		/// null when nothing matches.
		/// </summary>
		private IConfigDataCell FindCell(int refCode, int stepNo) {
			IConfigDataCell cell = null;
			// 目前 Pattern Table 與 Timer Table 中的 Steps Table 的 Step No 資料為 0， Step Table 為 1 到 10
			if (stepNo == 0) {
				for (int row = 0; row < this.Rows.Count; row++) {
					for (int col = 0; col < this.Cols.Count; col++) {
						IConfigDataCell c = this[col, row];
						if (c != null && c.ReferenceCode == refCode) {
							cell = c;
							break;
						}
					}
					if (cell != null) break;
				}
			} else {
				for (int row = 0; row < this.Rows.Count; row++) {
					IConfigDataCell c = this[stepNo, row];
					if (c != null && c.ReferenceCode == refCode) {
						cell = c;
						break;
					}
				}
			}
			return cell;
		}

		/// <summary>
		/// stepNo persists across Cell elements: a Cell followed by StepNo only changes the current
		/// step, while a Cell followed by Value is looked up in the column of the current step.
		/// </summary>
		protected override void CellsReader(XmlReader reader) {
			int stepNo = 0;
			while (reader.IsStartElement("Cell")) {
				reader.ReadStartElement("Cell");
				if (!reader.IsEmptyElement) {
					int refCode = reader.ReadContentAsInt();

					reader.ReadEndElement();

					// 目前　Step Table　的 stepNo = 1 到 10
					if (reader.IsStartElement("StepNo")) {
						reader.ReadStartElement("StepNo");
						stepNo = reader.ReadContentAsInt();
						reader.ReadEndElement();
					} else {
						// A reference code with no matching cell has its Value element skipped, so
						// reading goes on with the next Cell.
						IConfigDataCell cell = this.FindCell(refCode, stepNo);
						if (cell != null) {
							reader.ReadStartElement("Value");
							if (cell.DataType == typeof(EndCellObject)) {
								string data = reader.ReadContentAsString();
								// The text is compared with the ToString of an EndCellObject
								// holding 3276.7; on a match that value is kept, otherwise the
								// text is parsed as a decimal, so "12.5" gives Value 12.5.
								EndCellObject obj = new EndCellObject { Value = 3276.7m };
								if (data != obj.ToString()) {
									TypeConverter tc = TypeDescriptor.GetConverter(typeof(decimal));
									object value = tc.ConvertFromString(data);
									obj.Value = (decimal)value;
								}
								cell.SetValue(obj);
							} else {
								TypeConverter tc = TypeDescriptor.GetConverter(cell.DataType);
								object value = tc.ConvertFromString(reader.ReadContentAsString());
								cell.SetValue(value);
							}
							reader.ReadEndElement();
						} else {
							reader.Skip();
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks column by column, so a row 0 cell in column 3 writes StepNo 3 and the later cells
		/// in that column are read back through FindCell in column 3; column 0 writes StepNo 0,
		/// which makes FindCell search the whole grid.
		/// </summary>
		protected override void CellsWriter(XmlWriter writer) {
			for (int col = 0; col < Cols.Count; col++) {
				for (int row = 0; row < Rows.Count; row++) {
					IConfigDataCell cell = this[col, row];
					if (cell != null) {
						writer.WriteStartElement("Cell");
						writer.WriteValue(cell.ReferenceCode);
						writer.WriteEndElement();
						// 目前第一列為 StepNo，col = StepNo 值
						// 目前　Step Table　的 StepNo = 1 到 10
						if (row == 0) {
							writer.WriteStartElement("StepNo");
							writer.WriteValue(col);
							writer.WriteEndElement();
						} else {
							writer.WriteStartElement("Value");
							TypeConverter tc = TypeDescriptor.GetConverter(cell.DataType);
							writer.WriteValue(tc.ConvertToString(cell.GetValue()));
							writer.WriteEndElement();
						}
					}
				}
			}
		}

		/// <summary>
		/// PatternCell's value must be a boxed int for this cast to succeed. PatternCell is added
		/// first, as step 0, when its reference code is not negative. Steps tables then add every
		/// cell from GetDefaultStepInfos under its step key, and other tables add each grid cell
		/// except PatternCell and cells with negative reference codes.
		/// </summary>
		public override void CreateReadCommand() {
			this._commandRecords.Clear();
			int patternNo = (int)PatternCell.GetValue();

			if (0 <= PatternCell.ReferenceCode) {
				this.Add(PatternCell, PatternCell.GetCommandValue(), patternNo, 0);
			}

			if (isStepsTable) {
				if (GetDefaultStepInfos != null) {
					var steps = GetDefaultStepInfos.Invoke();

					foreach (var kvp in steps) {
						foreach (var cell in kvp.Value) {
							this.Add(cell, cell.GetCommandValue(), patternNo, kvp.Key);
						}
					}
				}
			} else {
				foreach (ConfigDataRow row in this.Rows.List) {
					foreach (ConfigDataColumn col in this.Cols.List) {
						IConfigDataCell cell = this[col, row];
						if (cell != null && !this.PatternCell.Equals(cell) && 0 <= cell.ReferenceCode) {
							this.Add(cell, cell.GetCommandValue(), patternNo, 0);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same order as CreateReadCommand, but only cells whose Validate returns true are added;
		/// PatternCell is added without that check.
		/// </summary>
		public override void CreateWriteCommand() {
			this._commandRecords.Clear();
			int patternNo = (int)PatternCell.GetValue();

			if (0 <= PatternCell.ReferenceCode) {
				this.Add(PatternCell, PatternCell.GetCommandValue(), patternNo, 0);
			}

			if (isStepsTable) {
				if (GetDefaultStepInfos != null) {
					var steps = GetDefaultStepInfos.Invoke();

					foreach (var kvp in steps) {
						foreach (var cell in kvp.Value) {
							if (cell.Validate()) { // 判斷是否變更
								this.Add(cell, cell.GetCommandValue(), patternNo, kvp.Key);
							}
						}
					}
				}
			} else {
				foreach (ConfigDataRow row in this.Rows.List) {
					foreach (ConfigDataColumn col in this.Cols.List) {
						IConfigDataCell cell = this[col, row];
						if (cell != null && cell.Validate() && !this.PatternCell.Equals(cell) && 0 <= cell.ReferenceCode) {
							this.Add(cell, cell.GetCommandValue(), patternNo, 0);
						}
					}
				}
			}
		}

		/// <summary>
		/// Each chunk that Divide makes from cmd gets the next reference number, so three chunks
		/// from a cell with ReferenceCode 100 become records 100, 101 and 102.
		/// </summary>
		private void Add(IConfigDataCell cell, byte[] cmd, int patternNo, int stepNo) {
			int refNo = cell.ReferenceCode;
			foreach (var cmdList in cmd.ToList().Divide(SplitCommandSize)) {
				this._commandRecords.Add(new ProgramableCommandRecord(cell, refNo, cmdList.ToArray(), patternNo, stepNo));
				refNo++;
			}
		}

		/// <summary>
		/// PatternCell records go under FingerprintWrite and StepCountCell records under
		/// ConfigRead, and both use pattern number 0.
		/// </summary>
		public Dictionary<DeviceFunction, List<PriorityCommandCode>> GetReadStepCountCommands() {
			Dictionary<DeviceFunction, List<PriorityCommandCode>> cmds = new Dictionary<DeviceFunction, List<PriorityCommandCode>>();
			var allRecords = this.Records.Where(r => r.Cell.Equals(PatternCell));
			cmds.Add(DeviceFunction.FingerprintWrite, allRecords.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.FingerprintWrite)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, 0)).ToList());
			allRecords = this.Records.Where(r => r.Cell.Equals(StepCountCell));
			cmds.Add(DeviceFunction.ConfigRead, allRecords.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ConfigRead)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, 0)).ToList());
			return cmds;
		}

		/// <summary>
		/// Only records that still lack ReceiveData are included, so calling again after some
		/// replies asks only for the rest. A record appears under every function its cell lists.
		/// </summary>
		public override Dictionary<DeviceFunction, List<PriorityCommandCode>> GetReadCommands() {
			Dictionary<DeviceFunction, List<PriorityCommandCode>> cmds = new Dictionary<DeviceFunction, List<PriorityCommandCode>>();
			var allRecords = this.Records.Where(r => r.ReceiveData == null);
			cmds.Add(DeviceFunction.ConfigRead, allRecords.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ConfigRead)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.PatternNo)).ToList());
			cmds.Add(DeviceFunction.ResetRead, allRecords.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ResetRead)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.PatternNo)).ToList());
			cmds.Add(DeviceFunction.NormalRead, allRecords.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.NormalRead)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.PatternNo)).ToList());
			cmds.Add(DeviceFunction.SafetyRead, allRecords.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.SafetyRead)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.PatternNo)).ToList());
			return cmds;
		}

		/// <summary>
		/// Builds one dictionary per step from GetDefaultStepInfos. FingerprintWrite carries the
		/// pattern value, then the step number as two reversed BitConverter bytes, so step 3 on a
		/// little-endian machine is sent as 00 03. ConfigRead leaves out StepCell itself. The list
		/// is empty when the table is not a steps table or the delegate is null.
		/// </summary>
		public IEnumerable<Dictionary<DeviceFunction, List<PriorityCommandCode>>> GetReadStepCommands() {
			List<Dictionary<DeviceFunction, List<PriorityCommandCode>>> result = new List<Dictionary<DeviceFunction, List<PriorityCommandCode>>>();
			if (isStepsTable) {
				if (GetDefaultStepInfos != null) {
					var steps = GetDefaultStepInfos.Invoke();
					Dictionary<DeviceFunction, List<PriorityCommandCode>> cmds;
					List<PriorityCommandCode> listCmds;

					foreach (var kvp in steps) {
						cmds = new Dictionary<DeviceFunction, List<PriorityCommandCode>>();
						listCmds = new List<PriorityCommandCode>();
						listCmds.Add(new PriorityCommandCode(PatternCell.ReferenceCode, PatternCell.GetCommandValue(), 0));
						listCmds.Add(new PriorityCommandCode(StepCell.ReferenceCode, BitConverter.GetBytes(kvp.Key).Reverse().ToArray(), 0));

						cmds.Add(DeviceFunction.FingerprintWrite, listCmds);
						cmds.Add(DeviceFunction.ConfigRead, kvp.Value.Where(r => r.FunctionCode.Contains(DeviceFunction.ConfigRead) && r.ReferenceCode != StepCell.ReferenceCode).Select(r => new PriorityCommandCode(r.ReferenceCode, r.GetCommandValue(), 0)).ToList());
						cmds.Add(DeviceFunction.ResetRead, kvp.Value.Where(r => r.FunctionCode.Contains(DeviceFunction.ResetRead)).Select(r => new PriorityCommandCode(r.ReferenceCode, r.GetCommandValue(), 0)).ToList());
						cmds.Add(DeviceFunction.NormalRead, kvp.Value.Where(r => r.FunctionCode.Contains(DeviceFunction.NormalRead)).Select(r => new PriorityCommandCode(r.ReferenceCode, r.GetCommandValue(), 0)).ToList());
						cmds.Add(DeviceFunction.SafetyRead, kvp.Value.Where(r => r.FunctionCode.Contains(DeviceFunction.SafetyRead)).Select(r => new PriorityCommandCode(r.ReferenceCode, r.GetCommandValue(), 0)).ToList());

						result.Add(cmds);
					}

				}
			}
			return result;
		}

		/// <summary>
		/// Pattern and step count records are returned together under FingerprintWrite, in Records
		/// order.
		/// </summary>
		public Dictionary<DeviceFunction, List<PriorityCommandCode>> GetWriteStepCountCommands() {
			Dictionary<DeviceFunction, List<PriorityCommandCode>> cmds = new Dictionary<DeviceFunction, List<PriorityCommandCode>>();
			var allRecords = this.Records.Where(r => r.Cell.Equals(PatternCell) || r.Cell.Equals(StepCountCell));
			cmds.Add(DeviceFunction.FingerprintWrite, allRecords.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.FingerprintWrite)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, 0)).ToList());
			return cmds;
		}

		/// <summary>
		/// Pattern and step count cells are left out, because GetWriteStepCountCommands sends them.
		/// Only cells that pass Validate and have IsUpdateByNeed set are kept.
		/// </summary>
		public override Dictionary<DeviceFunction, List<PriorityCommandCode>> GetWriteCommands() {
			Dictionary<DeviceFunction, List<PriorityCommandCode>> cmds = new Dictionary<DeviceFunction, List<PriorityCommandCode>>();
			var allRecords = this.Records.Where(r => r.Cell.Validate() && r.Cell.IsUpdateByNeed && !r.Cell.Equals(PatternCell) && !r.Cell.Equals(StepCountCell));
			cmds.Add(DeviceFunction.FingerprintWrite, allRecords.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.FingerprintWrite)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, 0)).ToList());
			cmds.Add(DeviceFunction.ConfigWrite, allRecords.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ConfigWrite)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, 0)).ToList());
			return cmds;
		}

		/// <summary>
		/// Builds one dictionary per step from the current values in GetStepInfos instead of from
		/// records, so these bytes are not split by SplitCommandSize. Each step begins with a
		/// StepWrite pair that selects the pattern and then the step.
		/// </summary>
		public IEnumerable<Dictionary<DeviceFunction, List<PriorityCommandCode>>> GetWriteStepCommands() {
			List<Dictionary<DeviceFunction, List<PriorityCommandCode>>> result = new List<Dictionary<DeviceFunction, List<PriorityCommandCode>>>();
			if (isStepsTable) {
				// 從當前的 UI 取得 StepInfo 的資料
				if (this.GetStepInfos != null) {
					var steps = GetStepInfos.Invoke();
					Dictionary<DeviceFunction, List<PriorityCommandCode>> cmds;
					List<PriorityCommandCode> listCmds;

					foreach (var kvp in steps) {
						cmds = new Dictionary<DeviceFunction, List<PriorityCommandCode>>();

						// Begin Step Write Command
						//   Write 1. PatternCell Reference Code
						//         2. 写入需開啟的 Step (Step Number)
						listCmds = new List<PriorityCommandCode>();
						listCmds.Add(new PriorityCommandCode(PatternCell.ReferenceCode, PatternCell.GetCommandValue(), 0));
						listCmds.Add(new PriorityCommandCode(StepCell.ReferenceCode, BitConverter.GetBytes(kvp.Key).Reverse().ToArray(), 0));
						cmds.Add(DeviceFunction.StepWrite, listCmds);
						// End Step Write Command

						cmds.Add(DeviceFunction.FingerprintWrite, kvp.Value.Where(r => r.FunctionCode.Contains(DeviceFunction.FingerprintWrite)).Select(r => new PriorityCommandCode(r.ReferenceCode, r.GetCommandValue(), 0)).ToList());
						cmds.Add(DeviceFunction.ConfigWrite, kvp.Value.Where(r => r.FunctionCode.Contains(DeviceFunction.ConfigWrite)).Select(r => new PriorityCommandCode(r.ReferenceCode, r.GetCommandValue(), 0)).ToList());
						result.Add(cmds);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Replies for PatternCell and StepCell are dropped here. Any other reply is stored on
		/// every record whose reference number and step both match, and on none if nothing matches.
		/// </summary>
		public void AddReceiveData(int refNo, byte[] cmd, int stepNo) {
			// Control the PatternCell by UI event
			if (this.PatternCell != null && refNo == this.PatternCell.ReferenceCode) {
				return;
			}

			// Control the StepCell by UI event
			if (this.StepCell != null && refNo == this.StepCell.ReferenceCode) {
				return;
			}

			if (this.StepCountCell != null && refNo == this.StepCountCell.ReferenceCode) {
				this.Records.ToList().ForEach(r => {
					if (r.ReferenceNo == refNo && r.StepNo == stepNo) {
						r.ReceiveData = cmd;
					}
				});
				if (this.StepChanged != null) {
					this.StepChanged.Invoke(cmd);
				}
			} else {
				this.Records.ToList().ForEach(r => {
					if (r.ReferenceNo == refNo && r.StepNo == stepNo) {
						r.ReceiveData = cmd;
					}
				});
			}
		}

		/// <summary>
		/// Splits the reply the same way Add splits commands, so chunk i is sent to reference
		/// number cellRefNo plus i and lands on the record Add created for that chunk.
		/// </summary>
		public void AddReceiveDatas(int cellRefNo, byte[] cmd, int stepNo) {
			int refNo = cellRefNo;
			foreach (var cmdList in cmd.ToList().Divide(SplitCommandSize)) {
				this.AddReceiveData(refNo, cmdList.ToArray(), stepNo);
				refNo++;
			}
		}

		/// <summary>
		/// For tables that are not steps tables, StepCountCell records are applied one by one
		/// first. The other cells then get their chunks joined in ReferenceNo order, so received
		/// chunks 100 and 101 form one byte array for that cell.
		/// </summary>
		public override void UpdateReceiveData() {
			if (!this.isStepsTable) {
				var allRecords = this.Records.Where(r => r.ReceiveData != null && this.StepCountCell.Equals(r.Cell));
				foreach (var record in allRecords) {
					record.Cell.SetCommandValue(record.ReceiveData);
				}
				allRecords = this.Records.Where(r => r.ReceiveData != null && !this.StepCountCell.Equals(r.Cell));
				var groups = allRecords.GroupBy(r => r.Cell);
				foreach (var group in groups) {
					List<byte> data = new List<byte>();
					group.OrderBy(r => r.ReferenceNo).ToList().ForEach(r => data.AddRange(r.ReceiveData));
					group.Key.SetCommandValue(data.ToArray());
				}
			} else {
				if (this.GetStepInfos != null) {
					var steps = GetStepInfos.Invoke();
					foreach (var info in steps) {
						foreach (var cell in info.Value) {
							// Only a record whose reference number equals the cell's own reference
							// code and whose step matches is used, and only the first one found.
							var record = this.Records.FirstOrDefault(r => r.ReferenceNo == cell.ReferenceCode && r.StepNo == info.Key && r.ReceiveData != null);
							if (record != null) {
								cell.SetCommandValue(record.ReceiveData);
								// This blocks the calling thread for 100 ms after each applied
								// cell, so ten updated cells take at least one second.
								System.Threading.Thread.Sleep(100);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// This removes all command records, not just their received data, so the Get*Commands
		/// methods return empty lists until CreateReadCommand or CreateWriteCommand runs again.
		/// </summary>
		public override void ClearReceiveData() {
			this._commandRecords.Clear();
		}
	}
}
