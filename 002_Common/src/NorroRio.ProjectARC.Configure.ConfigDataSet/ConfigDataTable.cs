/*
 * Keeps a grid of configuration cells keyed by row and column objects and turns it into device
 * commands, then writes the device's replies back into the cells. The Rows and Cols collections
 * raise change events that keep the cell dictionary's keys matching their contents.
 * CreateReadCommand or CreateWriteCommand fills the shared command record list first; the
 * Get*Commands methods then group those records by device function, AddReceiveData and
 * AddReceiveDatas attach replies, and UpdateReceiveData pushes the joined reply bytes into each
 * cell. ReadXml and WriteXml save and restore cell values as Cell/Value element pairs inside an
 * element named after the table.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using NorroRio.Communication;
using NorroRio.Extensions;
using NorroRio.Log;
using NorroRio.ProjectARC.Extentions;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet {
	/// <summary>
	/// Implements IXmlSerializable, so an XmlSerializer calls ReadXml and WriteXml here instead of
	/// mapping the properties, and GetSchema returns null.
	/// </summary>
	public class ConfigDataTable : System.Xml.Serialization.IXmlSerializable, IConfigDataTable {
		/// <summary>
		/// Cell store: the outer key is the row and the inner key is the column, and a slot holds
		/// null until a cell is assigned. The row handler creates each inner dictionary with one
		/// entry per existing column, and the column handler adds or removes that column in every
		/// row's dictionary.
		/// </summary>
		private Dictionary<ConfigDataRow, Dictionary<ConfigDataColumn, IConfigDataCell>> _cells;
		private ConfigDataColumnCollection _cols;
		private ConfigDataRowCollection _rows;
		/// <summary>
		/// Maps a priority number to a provider of cells. GetPriorityCells calls every provider
		/// again, so the set can change between calls, and the key becomes the Priority of each
		/// record built from those cells.
		/// </summary>
		private IDictionary<int, Func<IEnumerable<IConfigDataCell>>> _priorityCells;
		private Func<IEnumerable<IConfigDataCell>> _syncCells;
		private Func<IEnumerable<IConfigDataTable>> _syncTables;
		/// <summary>
		/// Built by CreateReadCommand or CreateWriteCommand, filled with replies by AddReceiveData,
		/// and emptied by those create methods and by ClearReceiveData.
		/// </summary>
		protected List<ICommandRecord> _commandRecords;

		public bool IsPatternTable { get; protected set; }
		public string TableName { get; private set; }
		public string DisplayName { get; set; }

		/// <summary>テーブル列情報</summary>
		public ConfigDataColumnCollection Cols {
			get { return _cols; }
			// A null value is ignored and the previous collection stays. After subscribing, a
			// Refresh event with no element runs the handler's reconcile branch so the existing
			// rows match the new column set.
			set {
				if (value != null) {
					_cols = value;
					_cols.CollectionChenged += new CollectionChangeEventHandler(ColsCollection_Chenged);
					// 列情報の初期化
					ColsCollection_Chenged(_cols, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
				}
			}
		}

		/// <summary>テーブル行情報</summary>
		public ConfigDataRowCollection Rows {
			get { return _rows; }
			// A null value is ignored. The Refresh call makes _cells hold one entry per row in the
			// new collection and drops entries for rows that are not in it.
			set {
				if (value != null) {
					_rows = value;
					_rows.CollectionChenged += new CollectionChangeEventHandler(RowsCollection_Chenged);
					// 行情報の初期化
					RowsCollection_Chenged(_rows, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
				}
			}
		}

		/// <summary>列序位置、行序位置を指定し、セル情報を参照、設定する</summary>
		/// <param name="colIndex">列序位置</param>
		/// <param name="rowIndex">行序位置</param>
		public IConfigDataCell this[int colIndex, int rowIndex] {
			// Indices are positions in the Cols and Rows collections, so position 0 is the first
			// column or row, including any fixed ones.
			get { return this[_cols[colIndex], _rows[rowIndex]]; }
			set { this[_cols[colIndex], _rows[rowIndex]] = value; }
		}

		/// <summary>列、行の名称を指定し、セル情報を参照、設定する</summary>
		/// <param name="colName">列名称</param>
		/// <param name="rowName">行名称</param>
		public IConfigDataCell this[string colName, string rowName] {
			get { return this[_cols[colName], _rows[rowName]]; }
			set { this[_cols[colName], _rows[rowName]] = value; }
		}

		/// <summary>列、行情報を指定し、セル情報を参照、設定する</summary>
		/// <param name="col">列情報</param>
		/// <param name="row">行情報</param>
		public IConfigDataCell this[ConfigDataColumn col, ConfigDataRow row] {
			get {
				// The Dictionary indexers throw KeyNotFoundException when the row has no entry in
				// _cells or the column is missing from that row; an empty slot returns null.
				return this._cells[row][col];
			}

			// Assigning null does nothing, so this indexer cannot empty a slot. A cell that is
			// stored is first told its column and row, and the outer lookup still throws for an
			// unknown row.
			set {
				if (value != null) {
					value.Column = col;
					value.Row = row;
					this._cells[row][col] = value;
				}
			}
		}

		public IEnumerable<ICommandRecord> CommandRecords {
			get {
				// Returns a read-only wrapper over the live list, so it reflects later create and
				// clear calls.
				return _commandRecords.AsReadOnly();
			}
		}
		public int SplitCommandSize { get; set; }
		public virtual IEnumerable<NorroRio.ProjectARC.Configure.CommandRecord> Records {
			get {
				// Keeps only records that are CommandRecord instances, and the query runs again
				// each time it is enumerated.
				return _commandRecords
					.Select(r => r as CommandRecord)
					.Where(r => r != null);
			}
		}

		public bool HasReadSyncTable { get; set; }

		/// <summary>
		/// Raised only through OnUpdate.
		/// </summary>
		public event Action Update;

		/// <summary>
		/// 列、行定義無で初期化(引き当て無し)
		/// </summary>
		/// <param name="tableName">テーブル名称</param>
		public ConfigDataTable(string tableName)
			: this(tableName, null) { }

		/// <summary>
		/// 列、行定義無で初期化(引き当て無し)
		/// </summary>
		/// <param name="tableName">テーブル名称</param>
		/// <param name="priorityCells">優先引き当てセル、引当時&更新時に優先的に参照し、先行送信する</param> 
		public ConfigDataTable(string tableName, Func<IEnumerable<IConfigDataCell>> priorityCells)
			: this(tableName, priorityCells, null) { }

		/// <summary>
		/// 列、行定義無で初期化
		/// </summary>
		/// <param name="tableName">テーブル名称</param>
		/// <param name="syncCells">引当対象セル</param>
		public ConfigDataTable(string tableName, Func<IEnumerable<IConfigDataCell>> priorityCells, Func<IEnumerable<IConfigDataCell>> syncCells)
			: this(tableName, priorityCells, syncCells, null) { }

		/// <summary>
		/// 列、行定義無で初期化
		/// </summary>
		/// <param name="tableName">テーブル名称</param>
		/// <param name="syncCells">引当対象セル</param>
		/// <param name="syncTables">引当対象テーブル参照データベース</param>
		public ConfigDataTable(string tableName, Func<IEnumerable<IConfigDataCell>> priorityCells, Func<IEnumerable<IConfigDataCell>> syncCells, Func<IEnumerable<IConfigDataTable>> syncTables)
			: this(tableName, ToPriorityCells(priorityCells), syncCells, syncTables) { }

		/// <summary>
		/// 列、行定義無で初期化
		/// </summary>
		/// <param name="tableName">テーブル名称</param>
		/// <param name="syncCells">引当対象セル</param>
		/// <param name="syncTables">引当対象テーブル参照データベース</param>
		public ConfigDataTable(string tableName, IDictionary<int, Func<IEnumerable<IConfigDataCell>>> priorityCells, Func<IEnumerable<IConfigDataCell>> syncCells, Func<IEnumerable<IConfigDataTable>> syncTables) {
			// Every shorter constructor ends here. Passing no priority provider leaves
			// _priorityCells null, and GetPriorityCells then returns an empty dictionary.
			this.TableName = tableName;
			this.IsPatternTable = false;
			_priorityCells = priorityCells;
			_syncCells = syncCells;
			_syncTables = syncTables;
			// This must come before the Rows and Cols setters because their change handlers read
			// _cells.
			this._cells = new Dictionary<ConfigDataRow, Dictionary<ConfigDataColumn, IConfigDataCell>>();
			this.DisplayName = string.Empty;
			// 初期化して列、行を設定
			Rows = new ConfigDataRowCollection();
			Cols = new ConfigDataColumnCollection();
			// コマンドレコードの初期化
			this._commandRecords = new List<ICommandRecord>();
			this.SplitCommandSize = 2; // 分割送信するサイズ(単位：コマンドバイト数)
			this.HasReadSyncTable = false;
		}

		/// <summary>
		/// Wraps a single provider under priority 0, so the three-argument constructors give all
		/// their priority cells the same priority.
		/// </summary>
		private static IDictionary<int, Func<IEnumerable<IConfigDataCell>>> ToPriorityCells(Func<IEnumerable<IConfigDataCell>> priorityCells) {
			if (priorityCells != null) {
				return new Dictionary<int, Func<IEnumerable<IConfigDataCell>>>() { { 0, priorityCells } };
			}
			return null;
		}

		/// <summary>テーブルセットする</summary>
		/// <param name="cells">セルコレクション</param>
		public void SetCells(IConfigDataCell[,] cells) {
			// 固定列範囲調査
			int offsetRow = _rows.FixedCount(); // 固定行数
			// The array's first dimension is columns and its second is rows, and both are placed
			// after the fixed columns and rows. With one fixed row and one fixed column,
			// cells[0,0] goes to position [1,1].
			int offsetCol = _cols.FixedCount(); // 固定列数

			// テーブル設定
			for (int c = cells.GetLowerBound(0); c <= cells.GetUpperBound(0); c++) {
				for (int r = cells.GetLowerBound(1); r <= cells.GetUpperBound(1); r++) {
					// Null array entries are skipped by the indexer, so a hole in the array leaves
					// the existing cell in place.
					this[c + offsetCol, r + offsetRow] = cells[c, r];
				}
			}
		}

		/// <summary>テーブルから指定した参照コードのセルを検索する</summary>
		/// <param name="refCode">参照コード</param>
		/// <returns>検索したセル、登録されていない場合はnull(検索値無し)</returns>
		public IConfigDataCell FindCell(int refCode) {
			// The break leaves only the row loop. The column loop continues, so a match in a later
			// column replaces an earlier one. The result is the first matching row within the last
			// column that has a match, or null.
			IConfigDataCell result = null;
			for (int c = 0; c < _cols.Count; c++) {
				for (int r = 0; r < _rows.Count; r++) {
					// テーブルの存在チェック,参照番号チェック,例外見落としたので強制回避
					if (this[c, r] != null && this[c, r].ReferenceCode == refCode) {
						result = this[c, r];
						break;
					}
				}
			}
			return result;
		}

		public IEnumerable<IConfigDataCell> FindAllCell(int refCode) {
			// Collects every match column by column, and top to bottom within each column.
			List<IConfigDataCell> result = new List<IConfigDataCell>();
			for (int c = 0; c < _cols.Count; c++) {
				for (int r = 0; r < _rows.Count; r++) {
					// テーブルの存在チェック,参照番号チェック,例外見落としたので強制回避
					if (this[c, r] != null && this[c, r].ReferenceCode == refCode) {
						result.Add(this[c, r]);
					}
				}
			}
			return result;
		}

		/// <summary>行コレクション変更イベントハンドラ</summary>
		/// <param name="sender">呼び出し元コントロール</param>
		/// <param name="e">行情報変更時引数</param>
		public void RowsCollection_Chenged(object sender, CollectionChangeEventArgs e) {
			// On Add, a row that is already present is left as it is; a new row gets a null slot
			// for each current column.
			if (e.Action == CollectionChangeAction.Add) { // 要素の追加
				var row = e.Element as ConfigDataRow;
				if (row != null && !_cells.ContainsKey(row)) {
					Dictionary<ConfigDataColumn, IConfigDataCell> list = new Dictionary<ConfigDataColumn, IConfigDataCell>();
					foreach (var col in _cols.List) {
						list.Add(col, default(IConfigDataCell));
					}
					_cells.Add(row, list);
				}
			} else if (e.Action == CollectionChangeAction.Remove) { // 要素の削除
				var row = e.Element as ConfigDataRow;
				// Removing a row discards all of its cells.
				if (row != null && _cells.ContainsKey(row)) {
					_cells.Remove(row);
				}
			} else { // その他
				// Any other action, such as Refresh, reconciles both ways: missing rows are added
				// with empty slots, and keys no longer in _rows are removed.
				foreach (var row in _rows.List) {
					// 追加分を設定する
					if (!_cells.ContainsKey(row)) {
						Dictionary<ConfigDataColumn, IConfigDataCell> list = new Dictionary<ConfigDataColumn, IConfigDataCell>();
						foreach (var col in _cols.List) {
							list.Add(col, default(IConfigDataCell));
						}
						_cells.Add(row, list);
					}
				}
				// Stale keys are collected first because removing from a Dictionary while
				// enumerating it throws InvalidOperationException.
				List<ConfigDataRow> deletedKeys = new List<ConfigDataRow>();
				foreach (var cell in _cells) {
					if (!_rows.Contains(cell.Key)) {
						deletedKeys.Add(cell.Key);
					}
				}
				// 削除分を設定する
				foreach (var key in deletedKeys) {
					_cells.Remove(key);
				}
			}
		}

		/// <summary>列コレクション変更イベントハンドラ</summary>
		/// <param name="sender">呼び出し元コントロール</param>
		/// <param name="e">列情報変更時引数</param>
		public void ColsCollection_Chenged(object sender, CollectionChangeEventArgs e) {
			// With no rows stored there is nothing to add or remove. Rows added later read
			// _cols.List when their dictionary is built, so they still get every column.
			if (_cells.Count <= 0) return; // 他の異常から呼び出された際のガード処理
			if (e.Action == CollectionChangeAction.Add) { // 要素の追加
				var col = e.Element as ConfigDataColumn;
				if (col != null) {
					foreach (var record in _cells) {
						if (record.Value != null) {
							if (!record.Value.ContainsKey(col)) {
								record.Value.Add(col, default(IConfigDataCell));
							}
						}
					}
				}
			} else if (e.Action == CollectionChangeAction.Remove) { // 要素の削除
				var col = e.Element as ConfigDataColumn;
				if (col != null) {
					foreach (var record in _cells) {
						if (record.Value != null) {
							if (record.Value.ContainsKey(col)) {
								record.Value.Remove(col);
							}
						}
					}
				}
			} else { // その他
				foreach (var record in _cells) {
					if (record.Value != null) {
						var cellRecord = record.Value;
						foreach (var col in _cols.List) {
							// 追加分を設定する
							if (!cellRecord.ContainsKey(col)) {
								// Only missing columns are added, so existing cells keep their
								// values.
								cellRecord.Add(col, default(IConfigDataCell));
							}
						}
						// Collected before removal for the same reason as in the row handler,
						// since cellRecord is being enumerated.
						List<ConfigDataColumn> deletedKeys = new List<ConfigDataColumn>();
						foreach (var cell in cellRecord) {
							if (!_cols.Contains(cell.Key)) {
								deletedKeys.Add(cell.Key);
							}
						}
						// 削除分を設定する
						foreach (var key in deletedKeys) {
							cellRecord.Remove(key);
						}
					}
				}
			}
		}

		public IDictionary<int, IEnumerable<IConfigDataCell>> GetPriorityCells() {
			if (_priorityCells == null) {
				return new Dictionary<int, IEnumerable<IConfigDataCell>>();
			} else {
				// Each provider runs here, so the returned sequences show the cells as they are at
				// the time of the call.
				return _priorityCells.ToDictionary(r => r.Key, r => r.Value());
			}
		}

		public IEnumerable<IConfigDataCell> GetSyncCells() {
			if (_syncCells == null) {
				return new List<IConfigDataCell>();
			}
			// The provider is called on every request and its result is returned unchanged.
			return _syncCells();
		}

		public IEnumerable<IConfigDataTable> GetSyncTables() {
			if (_syncTables == null) {
				return Enumerable.Empty<IConfigDataTable>();
			}
			return _syncTables();
		}

		public void OnUpdate() {
			if (Update != null) {
				Update();
			}
		}

		public bool Contains(IConfigDataCell cell) {
			return _cells.Values.SelectMany(r => r.Values).Contains(cell);
		}

		/// <summary>
		/// Builds records in a fixed order: priority cells first, then grid cells row by row that
		/// are not in any priority set, then sync cells. Cells with a negative ReferenceCode are
		/// skipped. Sync cells are added without checking whether they are also grid or priority
		/// cells.
		/// </summary>
		public virtual void CreateReadCommand() {
			// 送信コマンドの作成
			this._commandRecords.Clear();
			// セル番号とRAMアドレス番号はかぶらないように設計されていること!
			var priorityCells = GetPriorityCells();
			if (priorityCells != null) {
				foreach (var priorityCell in priorityCells) {
					foreach (var cell in priorityCell.Value) {
						if (0 <= cell.ReferenceCode) { // 参照コードが割り当てされていない設定項目は同期対象外
							Add(cell, cell.GetCommandValue(), CellType.PriorityCell, priorityCell.Key);
						}
					}
				}
			}
			// 通常セル
			foreach (var row in this.Rows.List) {
				foreach (var col in this.Cols.List) {
					var cell = this[col, row];
					if (cell != null) {
						// Recomputes the priority cell set for each grid cell, so a cell listed as
						// priority gets only its PriorityCell records and not NormalCell records
						// too.
						if (!priorityCells.SelectMany(r => r.Value).Contains(cell)) {
							if (0 <= cell.ReferenceCode) { // 参照コードが割り当てされていない設定項目は同期対象外
								Add(cell, cell.GetCommandValue(), CellType.NormalCell);
							}
						}
					}
				}
			}
			// 同期セル
			var syncCells = GetSyncCells();
			if (syncCells != null) {
				foreach (var cell in syncCells) {
					if (0 <= cell.ReferenceCode) { // 参照コードが割り当てされていない設定項目は同期対象外
						Add(cell, cell.GetCommandValue(), CellType.SyncCell);
					}
				}
			}
			// 透過的引当テーブル先に展開するのは別の機能で行う!
		}

		/// <summary>
		/// Same order as the read build, but only cells whose Validate() returns true are included,
		/// and no sync cells are added.
		/// </summary>
		public virtual void CreateWriteCommand() {
			// 送信コマンドの作成
			this._commandRecords.Clear();
			// セル番号とRAMアドレス番号はかぶらないように設計されていること!
			var priorityCells = GetPriorityCells();
			if (priorityCells != null) {
				foreach (var priorityCell in priorityCells) {
					foreach (var cell in priorityCell.Value) {
						if (cell != null) {
							if (cell.Validate()) {
								if (0 <= cell.ReferenceCode) { // 参照コードが割り当てされていない設定項目は同期対象外
									Add(cell, cell.GetCommandValue(), CellType.PriorityCell, priorityCell.Key);
								}
							}
						}
					}
				}
			}
			foreach (var row in this.Rows.List) {
				foreach (var col in this.Cols.List) {
					var cell = this[col, row];
					if (cell != null) {
						if (cell.Validate()) {
							if (!priorityCells.SelectMany(r => r.Value).Contains(cell)) {
								if (0 <= cell.ReferenceCode) { // 参照コードが割り当てされていない設定項目は同期対象外
									Add(cell, cell.GetCommandValue(), CellType.NormalCell);
								}
							}
						}
					}
				}
			}
		}

		private void Add(IConfigDataCell cell, byte[] cmd, CellType type) {
			// Non-priority records are given priority 0.
			this.Add(cell, cmd, type, 0);
		}

		/// <summary>
		/// Each piece that Divide yields becomes one record. Reference numbers count up from the
		/// cell's ReferenceCode, so a cell with code 100 cut into three pieces gets 100, 101 and
		/// 102. A split cell therefore uses codes that no other cell may use, because replies are
		/// matched by number.
		/// </summary>
		private void Add(IConfigDataCell cell, byte[] cmd, CellType type, int priority) {
			int refNo = cell.ReferenceCode;
			// The piece size is the largest data length among the functions the cell supports.
			int max = cell.FunctionCode.Max(r => r.GetDataLength());
			// データ長を分割する
			foreach (var splitCmd in cmd.ToList().Divide(max)) {
				_commandRecords.Add(new CommandRecord(cell, refNo, type, priority, splitCmd.ToArray()));
				refNo++;
			}
		}

		public virtual Dictionary<DeviceFunction, List<NorroRio.Communication.PriorityCommandCode>> GetReadPriorityCommands() {
			Dictionary<DeviceFunction, List<NorroRio.Communication.PriorityCommandCode>> cmdDic = new Dictionary<DeviceFunction, List<NorroRio.Communication.PriorityCommandCode>>();
			// Only priority records still waiting for a reply are used. Every read function key is
			// always present, even with an empty list.
			var records = this.Records.Where(r => r.CellType == CellType.PriorityCell && r.ReceiveData == null);
			cmdDic.Add(DeviceFunction.ReadInputBytes, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadInputBytes)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ,0Addr,1～4stepまで
			cmdDic.Add(DeviceFunction.ReadMemoryFloat, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadMemoryFloat)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ
			cmdDic.Add(DeviceFunction.ReadCurrentWord, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadCurrentWord)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.ReadMemoryHoldingWord, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadMemoryHoldingWord)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 列情報ヘッダ
			cmdDic.Add(DeviceFunction.ReadWriteMemory, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadWriteMemory)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.ReadMemoryEx2, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadMemoryEx2)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ
			cmdDic.Add(DeviceFunction.Config, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.Config)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ
			return cmdDic;
		}

		/// <summary>読み取り可コマンドの取得</summary>
		/// <returns>対象コマンド</returns>
		public virtual Dictionary<DeviceFunction, List<NorroRio.Communication.PriorityCommandCode>> GetReadCommands() {
			var cmdDic = new Dictionary<DeviceFunction, List<NorroRio.Communication.PriorityCommandCode>>();
			// Same grouping as the priority read list, limited to NormalCell records that have no
			// reply yet.
			var records = this.Records.Where(r => r.CellType == CellType.NormalCell && r.ReceiveData == null);
			cmdDic.Add(DeviceFunction.ReadInputBytes, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadInputBytes)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ,0Addr,1～4stepまで
			cmdDic.Add(DeviceFunction.ReadMemoryFloat, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadMemoryFloat)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ
			cmdDic.Add(DeviceFunction.ReadCurrentWord, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadCurrentWord)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.ReadMemoryHoldingWord, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadMemoryHoldingWord)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 列情報ヘッダ
			cmdDic.Add(DeviceFunction.ReadWriteMemory, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadWriteMemory)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.ReadMemoryEx2, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadMemoryEx2)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ
			cmdDic.Add(DeviceFunction.Config, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.Config)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ
			return cmdDic;
		}

		/// <summary>追参する情報から同期対象になっている情報コマンドを抽出</summary>
		/// <returns>同期対象になっている情報コマンド</returns>
		public virtual Dictionary<DeviceFunction, List<NorroRio.Communication.PriorityCommandCode>> GetReadSyncCommands() {
			var cmdDic = new Dictionary<DeviceFunction, List<NorroRio.Communication.PriorityCommandCode>>();
			// Same grouping, limited to SyncCell records that have no reply yet.
			var records = this.Records.Where(r => r.CellType == CellType.SyncCell && r.ReceiveData == null);
			cmdDic.Add(DeviceFunction.ReadInputBytes, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadInputBytes)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ,0Addr,1～4stepまで
			cmdDic.Add(DeviceFunction.ReadMemoryFloat, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadMemoryFloat)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ
			cmdDic.Add(DeviceFunction.ReadCurrentWord, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadCurrentWord)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.ReadMemoryHoldingWord, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadMemoryHoldingWord)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 列情報ヘッダ
			cmdDic.Add(DeviceFunction.ReadWriteMemory, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadWriteMemory)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.ReadMemoryEx2, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.ReadMemoryEx2)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ
			cmdDic.Add(DeviceFunction.Config, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.Config)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList()); // 行情報ヘッダ
			// 透過的引当テーブル先に展開するのは別の機能で行う!
			return cmdDic;
		}

		/// <summary>書き込み可コマンドを取得</summary>
		/// <returns>対象コマンド</returns>
		public virtual Dictionary<DeviceFunction, List<NorroRio.Communication.PriorityCommandCode>> GetWriteCommands() {
			var cmdDic = new Dictionary<DeviceFunction, List<NorroRio.Communication.PriorityCommandCode>>();
			// Uses normal records of cells that pass Validate and have IsUpdateByNeed set. Reply
			// state is not checked here.
			var records = this.Records.Where(r => r.CellType == CellType.NormalCell && r.Cell.Validate() && r.Cell.IsUpdateByNeed);
			cmdDic.Add(DeviceFunction.WriteBit, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.WriteBit) && !r.Cell.FunctionCode.Contains(DeviceFunction.WriteByte)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.WriteByte, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.WriteByte)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.WriteInt, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.WriteInt)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.WriteMemory, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.WriteMemory) && !r.Cell.FunctionCode.Contains(DeviceFunction.WriteMemoryEx2)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.WriteMemoryEx2, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.WriteMemoryEx2)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.Coefficient, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.Coefficient)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			return cmdDic;
		}

		/// <summary>優先書き込み可コマンドを取得</summary>
		/// <returns>対象コマンド</returns>
		public virtual Dictionary<DeviceFunction, List<NorroRio.Communication.PriorityCommandCode>> GetWritePriorityCommands() {
			var cmdDic = new Dictionary<DeviceFunction, List<NorroRio.Communication.PriorityCommandCode>>();
			// Same selection as GetWriteCommands, applied to PriorityCell records.
			var records = this.Records.Where(r => r.CellType == CellType.PriorityCell && r.Cell.Validate() && r.Cell.IsUpdateByNeed);
			cmdDic.Add(DeviceFunction.WriteBit, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.WriteBit) && !r.Cell.FunctionCode.Contains(DeviceFunction.WriteByte)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.WriteByte, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.WriteByte)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.WriteInt, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.WriteInt)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.WriteMemory, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.WriteMemory) && !r.Cell.FunctionCode.Contains(DeviceFunction.WriteMemoryEx2)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.WriteMemoryEx2, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.WriteMemoryEx2)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			cmdDic.Add(DeviceFunction.Coefficient, records
				.Where(r => r.Cell.FunctionCode.Contains(DeviceFunction.Coefficient)).Select(r => new PriorityCommandCode(r.ReferenceNo, r.SendData, r.Priority)).Distinct(r => r.ReferenceNo).ToList());
			return cmdDic;
		}

		/// <summary>データ受信時のレコードを更新する</summary>
		/// <param name="refNo">送信レコード上の参照番号</param>
		/// <param name="cmd">受信コマンドバイト</param>
		public virtual void AddReceiveData(int refNo, byte[] cmd) {
			// Sets the reply on every record with this number, whatever its cell type. A number
			// with no record is ignored.
			_commandRecords.ForEach(r => { if (r.ReferenceNo == refNo) { r.ReceiveData = cmd; } });
		}

		public virtual void AddReceiveDatas(int cellRefNo, byte[] cmd) {
			var refNo = cellRefNo;
			// First throws InvalidOperationException when no record has this number. The send
			// length of that first piece decides how the reply is cut.
			var length = Records.First(r => r.ReferenceNo == cellRefNo).SendData.Length;
			// A 6-byte reply for a cell whose first piece sent 2 bytes is stored as three 2-byte
			// replies on numbers n, n+1 and n+2. This mirrors how Add numbered the pieces.
			foreach (var splitCmd in cmd.ToList().Divide(length)) {
				this.AddReceiveData(refNo, splitCmd.ToArray());
				refNo++;
			}
		}

		/// <summary>データ受信後の結果を参照先に書き込む</summary>
		public virtual void UpdateReceiveData() {
			// For each cell, the reply pieces are joined in ReferenceNo order and given to
			// SetCommandValue. Only pieces that have a reply are joined, so a partial reply gives
			// the cell fewer bytes.
			var updateCells = this.Records
				.Where(r => r.CellType == CellType.PriorityCell && r.ReceiveData != null)
				.GroupBy(r => r.Cell);
			foreach (var group in updateCells) {
				var data = new List<byte>();
				try {
					group.OrderBy(r => r.ReferenceNo).ToList().ForEach(r => data.AddRange(r.ReceiveData));
					group.Key.SetCommandValue(data.ToArray());
				} catch (Exception e) {
					// A failure is logged and the loop goes on with the next cell.
					TraceLog.TraceError(e);
				}
			}
			// Normal cells are written after priority cells, so a cell that is in both groups ends
			// up with the later value.
			var updateCells2 = this.Records
				.Where(r => r.CellType == CellType.NormalCell && r.ReceiveData != null);
			foreach (var group in updateCells2.GroupBy(r => r.Cell)) {
				var data = new List<byte>();
				try {
					group.OrderBy(r => r.ReferenceNo).ToList().ForEach(r => data.AddRange(r.ReceiveData));
					group.Key.SetCommandValue(data.ToArray());
				} catch (Exception e) {
					TraceLog.TraceError(e);
				}
			}
			// Sync cells are written last, with the same joining and per-cell error handling.
			var updateCells3 = this.Records
				.Where(r => r.CellType == CellType.SyncCell && r.ReceiveData != null);
			foreach (var group in updateCells3.GroupBy(r => r.Cell)) {
				var data = new List<byte>();
				try {
					group.OrderBy(r => r.ReferenceNo).ToList().ForEach(r => data.AddRange(r.ReceiveData));
					group.Key.SetCommandValue(data.ToArray());
				} catch (Exception e) {
					TraceLog.TraceError(e);
				}
			}
		}

		/// <summary>受信データ情報の初期化</summary>
		public virtual void ClearReceiveData() {
			// Removes the records themselves, not just their replies. A new CreateReadCommand or
			// CreateWriteCommand is needed before Get*Commands returns anything.
			_commandRecords.Clear();
		}

		public System.Xml.Schema.XmlSchema GetSchema() {
			return null;
		}

		/// <summary>データベースの読み込みを行う</summary>
		/// <param name="reader"></param>
		public void ReadXml(XmlReader reader) {
			// Skips nodes until it finds an element named TableName, then reads its content and
			// stops. Nodes before that element are ignored.
			while (reader.Read()) {
				if (reader.NodeType == XmlNodeType.Element && reader.LocalName == TableName) {
					// Read before ReadStartElement because a self-closing element has no content
					// and no end tag to read.
					bool isEmpty = reader.IsEmptyElement;
					reader.ReadStartElement(TableName);
					if (!isEmpty) {
						CellsReader(reader);
						reader.ReadEndElement();
					}
					reader.MoveToFirstAttribute();
					break;
				}
			}
		}

		/// <summary>データベースの書き込みを行う</summary>
		/// <param name="writer"></param>
		public void WriteXml(XmlWriter writer) {
			// Writes the table element with Cell/Value pairs from CellsWriter inside it.
			writer.WriteStartElement(TableName);
			CellsWriter(writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Casts each boxed element to T and returns a typed array. This is the target of the
		/// reflective call below.
		/// </summary>
		private static T[] Cast<T>(IEnumerable<object> values) {
			return values.Cast<T>().ToArray();
		}

		private object Cast(IEnumerable<object> values, Type type) {
			// リフレクションでオブジェクトパラメータに指定した型でキャストを行う
			System.Reflection.MethodInfo mi = this.GetType().GetMethod("Cast", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
			System.Reflection.MethodInfo smi = mi.MakeGenericMethod(type);
			// For a static method the first argument of Invoke is ignored, and the result is a T[]
			// boxed as object.
			return smi.Invoke(values, new object[] { values });
		}

		/// <summary>セルの読み込みを行う</summary>
		/// <param name="reader"></param>
		protected virtual void CellsReader(XmlReader reader) {
			// Walks the grid column by column, the same order CellsWriter uses. A stored pair is
			// read only when the current cell has a positive ReferenceCode and the next element is
			// Cell.
			for (int c = 0; c < this._cols.Count; c++) {
				for (int r = 0; r < this._rows.Count; r++) {
					IConfigDataCell cell = this[c, r];
					// notindex 合致を確認してから,XMLすべき要素を読み取る
					if (cell != null && 0 < cell.ReferenceCode && reader.IsStartElement("Cell")) {
						reader.ReadStartElement("Cell");
						int refCode = reader.ReadContentAsInt();
						reader.ReadEndElement();
						reader.ReadStartElement("Value");
						// When the stored code does not match, the value is read and thrown away,
						// so the reader still moves past the whole pair.
						if (refCode == cell.ReferenceCode) {
							if (!cell.DataType.IsArray) {
								TypeConverter conv = TypeDescriptor.GetConverter(cell.DataType);
								var value = conv.ConvertFromString(reader.ReadContentAsString());
								cell.SetFileValue(value);
							} else {
								// Array values are stored as elements joined with '-', and each
								// element is converted with the element type's TypeConverter.
								var values = reader.ReadContentAsString().Split('-');
								TypeConverter conv = TypeDescriptor.GetConverter(cell.DataType.GetElementType());
								var castedvalue = this.Cast(values.Select(s => conv.ConvertFromString(s)), cell.DataType.GetElementType());
								// The dynamic cast makes SetFileValue's overload be chosen at run
								// time from the array's actual type.
								cell.SetFileValue((dynamic)castedvalue);
							}
						} else {
							reader.ReadContentAsString();
						}
						reader.ReadEndElement();
					}
				}
			}
		}

		/// <summary>セルの書き込みを行う</summary>
		/// <param name="writer"></param>
		protected virtual void CellsWriter(XmlWriter writer) {
			// Only cells with a code above zero are saved. Cells with code 0 still get commands,
			// since the command builders accept 0, but they are not written to the file.
			for (int c = 0; c < this._cols.Count; c++) {
				for (int r = 0; r < this._rows.Count; r++) {
					IConfigDataCell cell = this[c, r];
					if (cell != null) {
						if (0 < cell.ReferenceCode) {
							writer.WriteStartElement("Cell");
							writer.WriteValue(cell.ReferenceCode);
							writer.WriteEndElement();
							writer.WriteStartElement("Value");
							// For these two cell types the saved value comes from
							// GetReferencedValue, not GetValue, joined with '-'.
							if (cell is ParamLowerConfigCell) {
								var pcell = (ParamLowerConfigCell)cell;
								writer.WriteValue(string.Join("-", pcell.GetReferencedValue()));
							} else if(cell is ParamUpperConfigCell) {
								var pcell = (ParamUpperConfigCell)cell;
								writer.WriteValue(string.Join("-", pcell.GetReferencedValue()));
							} else {
								if (!cell.DataType.IsArray) {
									TypeConverter conv = TypeDescriptor.GetConverter(cell.DataType);
									writer.WriteValue(conv.ConvertToString(cell.GetValue()));
								} else {
									// Array values are converted element by element and joined
									// with '-', the format CellsReader splits.
									var value = (Array)cell.GetValue();
									TypeConverter conv = TypeDescriptor.GetConverter(cell.DataType.GetElementType());
									var j = value.Cast<object>().Select(v => conv.ConvertToString(v));
									writer.WriteValue(string.Join("-", j));
								}
							}
							writer.WriteEndElement();
						}
					}
				}
			}
		}

		/// <summary>資材データの初期化処理を行う引き当て解決前に実施する</summary>
		public void InitiallizeTable() {
			// 基本値にを初期化 => リテラルセル、ラインセット、オートラインセットにのみ基本値がある
			foreach (var c in this._cols.List) {
				// Every non-null cell resets through InitializeValue. The summary says this runs
				// before references are resolved.
				foreach (var r in this._rows.List) {
					var cell = this[c, r];
					if (cell != null) {
						cell.InitializeValue();
					}
				}
			}
		}

		public string GetPrintValue(ConfigDataColumn column, ConfigDataRow row) {
			// 行固定値
			if (this.Rows.IndexOf(row) == 0) {
				return column.Caption;
			} else if (this.Cols.IndexOf(column) == 0) {
				return row.Caption;
			} else {
				// A row or column that is not in the collections has IndexOf -1 and reaches the
				// indexer, which throws when the row has no entry in _cells.
				IConfigDataCell cell = this[column, row];
				if (cell != null) {
					return cell.GetPrintValue();
				}
			}
			// An empty slot prints as an empty string.
			return string.Empty;
		}
	}
}
