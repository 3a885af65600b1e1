/*
 * Edits one device's parameter set in a window with a category tree on the left and an editable
 * grid on the right, with a step graph above the grid for pattern tables. The data set comes from
 * the device object and can be reset to defaults, loaded from a parameter file or read from the
 * device. Only checked or partly checked tree nodes take part in device reads, writes and the
 * table printout. Reads and writes run in a BackgroundWorker hosted by a progress dialog, send
 * batches through SendCommands and stage replies in the tables until UpdateTables applies them on
 * the UI thread. Printing keeps its position in the _print fields between page events.
 */
using NorroRio.Communication;
using NorroRio.ComponentOne.Controls;
using NorroRio.Controls;
using NorroRio.Extensions;
using NorroRio.Log;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Controls;
using NorroRio.ProjectARC.Controls.Progress;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace NorroRio.ProjectARC.Configure
{
    public partial class ParameterSettingForm : Form
    {
        #region メンバー変数

        /// <summary>
        /// Name of the gray style given to grid positions that have no data cell. UpdateGrid
        /// creates the style under this name and ParameterEditFlexGridEx_StartEdit compares the
        /// cell's style name against it, so both must keep using this one constant.
        /// </summary>
        const string DisableStyleName = "Disable";
        /// <summary>
        /// Device whose parameter layout is being edited. When a file for another model is opened,
        /// this is replaced and Initialize rebuilds the data set, the tree and the button states
        /// from the new object.
        /// </summary>
        IConfigure _device;
        #region 設定情報管理
        /// <summary>
        /// Whole parameter set, taken from the device in InitializeTreeView. Its Nodes fill the
        /// tree, and its tables receive file reads, default values and device replies, and are
        /// written out by the save command.
        /// </summary>
        ConfigDataSet.ConfigDataSet _dataSet;
        /// <summary>
        /// Table shown in the grid. UpdateGrid moves the Update subscription from the previous
        /// table to this one, so UpdateTable only refreshes the grid from the table on display.
        /// </summary>
        ConfigDataTable _currentTable;
        #endregion 設定情報管理

        #region Print管理
        /// <summary>
        /// Table the page handler is drawing. Null means nothing is left to print, which sets
        /// HasMorePages to false at the end of the page.
        /// </summary>
        ConfigDataTable _printCurrentTable;
        /// <summary>
        /// Checked printable nodes in tree order, rebuilt by InitializePrint at the start and end
        /// of each print run; the page handler steps through it by index to find the next table.
        /// </summary>
        List<ThreeTreeNode> _printNodes;
        /// <summary>
        /// Row index up to which the current table is already printed; rows with a greater index go
        /// on the next page. It is reset to 0 when a table is finished.
        /// </summary>
        int _printRow;
        /// <summary>
        /// Column counterpart of _printRow. A table too wide for one page is printed in column
        /// slices, and only after the last slice does the row position move down.
        /// </summary>
        int _printCol;
        #endregion Print管理

        #region 通信管理
        /// <summary>
        /// Device address passed to CommandBuilder.CreateCommand for every batch and to the model
        /// check before communication starts.
        /// </summary>
        byte _slaveAddress;
        /// <summary>
        /// Communication object. It is null for forms opened from a file or a model; then the
        /// import and export buttons are hidden, and those commands and the initial read show an
        /// error instead of sending anything.
        /// </summary>
        ICommunication _commItem;
        /// <summary>
        /// Reference numbers and messages of commands that failed during the current read or write.
        /// Import and export clear it first and list its entries in the completion dialog.
        /// </summary>
        ErrorReferenceNoInfo _errorRefNoInfoList;
        #endregion 通信管理

        #region Print管理(TreeNodeが複数対応による)
        /// <summary>
        /// Tree node whose table is being printed; used for the printed title and to locate the
        /// following node in _printNodes.
        /// </summary>
        ThreeTreeNode _targetPrintNode;
        #endregion Print管理
        #region プロトコル設定遅延処理
        /// <summary>
        /// Supplies the pause in milliseconds between two commands; null means no pause.
        /// </summary>
        Func<int> _getCommandInterval;
        #endregion プロトコル設定遅延処理

        #region 末端機器関連
        /// <summary>
        /// Set only by the connected constructor. When it is present, opening a file of another
        /// readable model obtains the replacement device through it and keeps the current
        /// connection.
        /// </summary>
        Func<string, IDevice> _deviceRegister;
        /// <summary>
        /// Set by the two offline constructors; openFileToolButton_Click uses it to build a device
        /// from the model code found in the chosen file.
        /// </summary>
        Func<string, IDevice> _deviceCreator;
        #endregion

        #endregion メンバー変数

        #region プロパティ

        /// <summary>
        /// 通信から初期読込するかどうか
        /// </summary>
        public bool IsInitializeRead { get; set; }

        #endregion プロパティ

        #region イベント

        /// <summary>
        /// 通信開始通知
        /// </summary>
        public event EventHandler StartInterrupt;
        /// <summary>
        /// 通信開始通知
        /// </summary>
        /// <param name="e">イベント引数</param>
        public void OnStartInterrupt(EventArgs e)
        {
            // Handlers run on the thread that raises the event. The DoWork methods raise it from
            // the background worker thread before any command is sent.
            if (StartInterrupt != null)
            {
                StartInterrupt(this, e);
            }
        }
        /// <summary>
        /// 通信完了通知
        /// </summary>
        public event EventHandler FinishInterrupt;
        /// <summary>
        /// 通信完了通知
        /// </summary>
        /// <param name="e">イベント引数</param>
        public void OnFinishInterrupt(EventArgs e)
        {
            // The DoWork methods raise this after communication ends, and again from their finally
            // block when an exception came before that point, so a start notice is followed by a
            // finish notice even when the work throws.
            if (FinishInterrupt != null)
            {
                FinishInterrupt(this, e);
            }
        }

        #endregion イベント

        #region 初期化

        /// <summary>
        /// 実機接続初期化
        /// </summary>
        /// <param name="commItem">通信インスタンス</param>
        /// <param name="device">ARC装置インスタンス</param>
        /// <param name="address">通信アドレス</param>
        /// <param name="getCommandInterval">プロトコル設定遅延処理</param>
        public ParameterSettingForm(ICommunication commItem, IConfigure device, byte address, Func<int> getCommandInterval, Func<string, IDevice> deviceRegister)
        {
            // InitializeComponent must run first, because Initialize sets properties on the grid,
            // buttons and tree that the designer code creates.
            InitializeComponent();
            _deviceRegister = deviceRegister;
            // With this flag set, ParameterSettingForm_Shown reads all checked parameters from the
            // device as soon as the window appears.
            IsInitializeRead = true;

            // No file is read here; until the initial read finishes, the grid shows whatever the
            // device object's data set holds.
            Initialize(device, commItem, address, getCommandInterval);
        }

        /// <summary>
        /// DATファイルからの初期化
        /// </summary>
        /// <param name="filePath">DATファイル</param>
        public ParameterSettingForm(string filePath, Func<string, IDevice> deviceCreator)
        {
            InitializeComponent();
            _deviceCreator = deviceCreator;
            // The model code stored in the file decides which device object is built.
            // ReadModelCode throws if the file is missing or its first elements differ from the
            // expected layout, and a null device from the creator aborts construction with an
            // exception.
            IDevice dev = _deviceCreator(ReadModelCode(filePath));
            if (dev == null) { throw new Exception(Properties.Resources.ParameterSettingForm_NotSupportedDeviceMessage); }
            // A device that does not implement IConfigure gets neither a data set nor a tree, only
            // the window title.
            if (dev is IConfigure)
            {
                Initialize(dev as IConfigure, null, 0, null);
                // Initialize must run before this, because it loads _dataSet, whose values
                // ReadFileParameter then replaces with those in the file.
                ReadFileParameter(filePath);
            }
            this.Text = string.Format(Properties.Resources.ParamerterSettingForm_TitleFormat, dev.DisplayName, dev.ModelCode);
        }

        /// <summary>
        /// 指定された機種からの初期化
        /// </summary>
        /// <param name="device">機種</param>
        /// <param name="deviceCreator">機種作成関数</param>
        public ParameterSettingForm(IDevice device, Func<string, IDevice> deviceCreator)
        {
            InitializeComponent();
            _deviceCreator = deviceCreator;
            // No communication object and address 0 are passed, so import and export stay hidden
            // and IsInitializeRead stays false; the device's own data set is shown as it is.
            Initialize(device as IConfigure, null, 0, null);
            this.Text = string.Format(Properties.Resources.ParamerterSettingForm_TitleFormat, device.DisplayName, device.ModelCode);
        }

        /// <summary>
        /// コントロールの初期設定を行う
        /// </summary>
        /// <param name="device">装置</param>
        void Initialize(IConfigure device, ICommunication commItem, byte address, Func<int> getCommandInterval)
        {
            // 機種の取得
            _device = device;
            // エラーリファレンス管理の初期化
            _errorRefNoInfoList = new ErrorReferenceNoInfo();
            // プリント対象ノードの初期化
            _targetPrintNode = null;
            // The list is created once here and reused by InitializePrint, which clears and
            // refills it for each print run.
            _printNodes = new List<ThreeTreeNode>();

            // 通信の設定
            _commItem = commItem;
            _slaveAddress = address;
            _getCommandInterval = getCommandInterval;

            // 有効化
            parameterEditFlexGridEx.DoubleBuffer = true;            // ちらつき抑止:TreeView変更時、途中表示抑止
            // Each device decides whether the confirmation printout and the CSV output buttons can
            // be used.
            devParamPrintToolButton.Enabled = device.PrintConfigSupported;
            devParamOutputToolButton.Enabled = device.CsvOutputSupported;
            // Only fixed header cells may merge, and among them adjacent cells with equal content
            // merge freely in both directions, so multi-level captions can span several columns or
            // rows.
            parameterEditFlexGridEx.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            parameterEditFlexGridEx.AllowMergingFixed = C1.Win.C1FlexGrid.AllowMergingEnum.Free;

            // ツリーノードの作成
            InitializeTreeView(device);

            // 通信処理を保持しているならば入出力ボタンを表示する。
            this.importToolButton.Visible = (_commItem != null);
            // Initialize runs again when a file switches the device, so visibility always follows
            // the communication object passed in that call.
            this.exportToolButton.Visible = (_commItem != null);
            this.toolSeparator3.Visible = (_commItem != null);
        }

        /// <summary>
        /// Loads the data set from the device and rebuilds the tree from it. When the device does
        /// not implement IConfigure, _dataSet keeps its earlier value and the tree is rebuilt from
        /// that.
        /// </summary>
        void InitializeTreeView(IDevice device)
        {
            IConfigure Iconfigure = device as IConfigure;
            if (Iconfigure != null)
            {
                _dataSet = Iconfigure.GetData();
            }
            UpdateTreeView();
        }

        #region ツリー操作
        /// <summary>
        /// ノードを表示する
        /// </summary>
        void UpdateTreeView()
        {
            // DrawMode is set to Normal while the old nodes are cleared and back to OwnerDrawAll
            // before the new nodes are added. Check boxes are turned on because the nodes' check
            // states select what is read, written and printed.
            categorySelectTreeView.DrawMode = TreeViewDrawMode.Normal;
            categorySelectTreeView.Nodes.Clear();
            categorySelectTreeView.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            categorySelectTreeView.CheckBoxes = true;

            // 分類済みのツリーノードを格納する
            foreach (ThreeTreeNode node in _dataSet.Nodes)
            {
                // The data set's own node objects are added, not copies, so check states and Item
                // tables are shared with _dataSet. The Clear above must come first, because a tree
                // node cannot belong to a tree twice.
                categorySelectTreeView.Nodes.Add(node);
            }
        }

        /// <summary>
        /// 設定情報を新規作成する
        /// </summary>
        void CreateNewParameter()
        {
            // Asks the data set to restore its default values, then redraws only the selected
            // node's grid; other tables are drawn fresh by UpdateGrid when they are next selected.
            _dataSet.UpdateDefaultValues();
            UpdateSelectNodeGrid();
        }

        /// <summary>
        /// 設定ファイルを読込む
        /// </summary>
        /// <param name="filePath">DATファイルパス</param>
        void ReadFileParameter(string filePath)
        {
            // Values are loaded into the existing data set, so the tree stays the same and only
            // the grid of the selected node is redrawn.
            _dataSet.ReadParameter(filePath);
            UpdateSelectNodeGrid();
        }

        /// <summary>
        /// 機種コードの読込
        /// </summary>
        /// <param name="filepath">DATファイルパス</param>
        /// <returns>機種コード</returns>
        string ReadModelCode(string filepath)
        {
            string code = string.Empty;
            FileInfo info = new FileInfo(filepath);
            if (info.Exists)
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // With CloseInput set, disposing the reader also closes the file stream it opened.
                settings.CloseInput = true;
                using (XmlReader reader = XmlReader.Create(info.FullName, settings))
                {
                    // Only the first elements are read. The root element must be named after
                    // ConfigDataSet's full type name, and its first child must be SeriesCode,
                    // whose text is skipped. The next child must be ModelCode, whose text is
                    // returned. For a root holding SeriesCode "S" and then ModelCode "M", the
                    // result is "M". Any other order makes ReadStartElement throw an XmlException.
                    reader.ReadStartElement(typeof(ConfigDataSet.ConfigDataSet).ToString());
                    reader.ReadStartElement("SeriesCode"); // 旧形式を考慮
                    reader.ReadString();
                    reader.ReadEndElement();
                    reader.ReadStartElement("ModelCode");
                    code = reader.ReadString();
                    reader.ReadEndElement();
                    reader.Close();
                    // The code is returned from inside the using block, so the reader is disposed
                    // after the value has been taken.
                    return code;
                }
            }
            else
            {
                // A missing path throws before any XML is parsed.
                throw new System.IO.FileNotFoundException();
            }
        }
        #endregion ツリー操作

        #endregion 初期化

        #region 通信処理

        /// <summary>
        /// データを送信する、受信データを戻り値として返す
        /// </summary>
        /// <param name="commands">コマンドリスト</param>
        /// <param name="functionCode">コマンド関数コード</param>
        /// <param name="worker">BackgroundWorker</param>
        IEnumerable<byte[]> SendCommands(IEnumerable<byte[]> commands, DeviceFunction functionCode, BackgroundWorker worker)
        {
            // Holds one entry per sent command, in send order. A failed command gets null, so
            // callers can pair each reply with its command by index.
            List<byte[]> receiveCommands = new List<byte[]>();
            try
            {
                // The connection is opened only when needed. The finally block disposes the object
                // after every call, so each batch goes through this check again.
                if (!_commItem.IsOpen)
                {
                    _commItem.Open(false);
                }
                foreach (byte[] commandCode in commands)
                {
                    try
                    {
                        // Each command is sent and its reply stored before cancellation is
                        // checked, so a cancel stops after the reply in progress. The interval
                        // pause runs only after a successful command.
                        receiveCommands.Add(_commItem.CommProcess(commandCode, 8));
                        if (worker.CancellationPending)
                        {
                            break;
                        }
                        WaitCommandInterval();
                    }
                    catch (Exception ex)
                    {
                        receiveCommands.Add(null);
                        // The failing command's reference is rebuilt from bytes 2 and 3 as a
                        // big-endian 16-bit number plus the function's offset; bytes 0x00 and
                        // 0x64, for example, give 100 plus GetRelativeNum. The exception is kept
                        // here, so the remaining commands are still sent.
                        _errorRefNoInfoList.Records.Add(new ErrorReferenceNoRecord(BitConverter.ToInt16(new byte[]{commandCode[3], commandCode[2]} ,0) + functionCode.GetRelativeNum(), ex.Message));
                        if (worker.CancellationPending)
                        {
                            break;
                        }
                    }
                }
                if (_commItem.IsOpen)
                {
                    _commItem.Close();
                }
                // The list is returned before the finally block disposes the connection, and it
                // holds every reply received up to a cancel.
                return receiveCommands;
            }
            catch (Exception exc)
            {
                // Failures outside the per-command handler, such as in Open, are traced and
                // rethrown. The DoWork methods catch them, log a summary record and cancel.
                TraceLog.TraceError(exc.Message);
                throw exc;
            }
            finally
            {
                // Runs on success, failure and cancel alike.
                _commItem.Dispose();
            }
        }

        /// <summary>
        /// プロトコル設定遅延処理
        /// </summary>
        void WaitCommandInterval()
        {
            // The stopwatch starts before the delegate is called, so the time the delegate takes
            // counts toward the pause.
            Stopwatch watch = Stopwatch.StartNew();
            if (_getCommandInterval != null)
            {
                // A spin loop holds the worker thread until the interval has passed; 20, for
                // example, waits 20 ms, while 0 or a negative value returns at once.
                int interval = _getCommandInterval();
                while (watch.ElapsedMilliseconds < interval);
            }
        }

        /// <summary>
        /// 実機からパラメータを読込する
        /// </summary>
        /// <param name="nodes">操作対象ノード'</param>
        void ReadDeviceParameter(TreeNodeCollection nodes, BackgroundWorker worker)
        {
            // Walks the tree depth first. A node is read when it has a table and is checked or
            // partly checked, and its children are visited whether or not it was read itself.
            foreach (var child in nodes)
            {
                ThreeTreeNode node = child as ThreeTreeNode;
                if (node != null && node.Item != null && node.Checked != CheckState.Unchecked)
                {
                    // Reports progress 0 and passes the node's text as the status for the progress
                    // dialog.
                    worker.ReportProgress(0, string.Format(Properties.Resources.ParameterSettingForm_ReadingFormat, node.Text));
                    IConfigDataTable configDataTable = (node.Item as IConfigDataTable);
                    // This continue skips both the cancel check and the descent into this node's
                    // children.
                    if (configDataTable == null) { continue; }
                    // A pattern table that is not a steps table reads its step counts first and
                    // then its values, using step number 0. A steps table sends one command set
                    // per step, numbered from 1.
                    if (configDataTable.IsPatternTable)
                    {
                        ConfigDataProgramTable table = (configDataTable as ConfigDataProgramTable);
                        if (table != null)
                        {
                            table.CreateReadCommand();
                            if (!table.isStepsTable)
                            {
                                ComunicationProgramPattern(table, table.GetReadStepCountCommands(), worker, true, 0);
                                ComunicationProgramPattern(table, table.GetReadCommands(), worker, true, 0);
                            }
                            else
                            {
                                var stepCommands = table.GetReadStepCommands();
                                var i = 1;
                                foreach (var commands in stepCommands)
                                {
                                    ComunicationProgramPattern(table, commands, worker, true, i);
                                    i++;
                                }
                            }
                        };
                    }
                    else
                    {
                        ConfigDataTable table = (configDataTable as ConfigDataTable);
                        if (table != null)
                        {
                            table.CreateReadCommand();
                            // The priority read set is sent before the ordinary read set.
                            ComunicationDevice(table, table.GetReadPriorityCommands(), worker, true);
                            ComunicationDevice(table, table.GetReadCommands(), worker, true);
                        }
                    }
                }
                // Checked after each node. The return ends this level, and each caller's own check
                // ends its level in turn.
                if (worker.CancellationPending) { return; }
                if (node.Nodes.Count > 0)
                {
                    ReadDeviceParameter(node.Nodes, worker);
                }
            }
        }

        /// <summary>
        /// 実機にパラメータを書込む
        /// </summary>
        /// <param name="nodes">操作対象ノード'</param>
        void WriteDeviceParameter(TreeNodeCollection nodes, BackgroundWorker worker)
        {
            // The same depth-first walk as ReadDeviceParameter. Every node taking part reports
            // progress 100 with its text.
            foreach (var child in nodes)
            {
                ThreeTreeNode node = child as ThreeTreeNode;
                if (node != null && node.Item != null && node.Checked != CheckState.Unchecked)
                {
                    worker.ReportProgress(100, string.Format(Properties.Resources.ParameterSettingForm_WritingFormat, node.Text));
                    // Here the Item must be a ConfigDataTable; any other item is skipped along
                    // with its children.
                    ConfigDataTable configDataTable = node.Item as ConfigDataTable;
                    if (configDataTable == null) { continue; }
                    if (configDataTable.IsPatternTable)
                    {
                        var table = configDataTable as ConfigDataProgramTable;
                        table.CreateWriteCommand();
                        if (!table.isStepsTable)
                        {
                            // Step counts are written before the other values of the pattern.
                            var writeStepCountCommands = table.GetWriteStepCountCommands();  // パターン数(★)
                            var writeCommands = table.GetWriteCommands();  // ★以外全て

                            ComunicationProgramPattern(table, writeStepCountCommands, worker, false, 0);
                            ComunicationProgramPattern(table, writeCommands, worker, false, 0);
                            // On cancel, break ends the walk of this sibling level and skips the
                            // sync tables and children. The caller's loop then goes on with its
                            // next node.
                            if (worker.CancellationPending) { break; }
                            // When anything was written, the table is read back so the grid shows
                            // the values stored in the device. When both sets are empty, no
                            // read-back happens.
                            if (writeStepCountCommands.Any(item => item.Value.Count > 0) ||
                                writeCommands.Any(item => item.Value.Count > 0))
                            {
                                // 再読込
                                table.CreateReadCommand();
                                ComunicationProgramPattern(table, table.GetReadStepCountCommands(), worker, true, 0);
                                ComunicationProgramPattern(table, table.GetReadCommands(), worker, true, 0);
                                if (worker.CancellationPending) { break; }
                            }
                        }
                        else
                        {
                            // A steps table is written step by step and then every step is read
                            // back, whether or not anything was sent.
                            var stepWriteCommands = table.GetWriteStepCommands();
                            var i = 1;
                            foreach (var stepCommands in stepWriteCommands)
                            {
                                ComunicationProgramPattern(table, stepCommands, worker, false, i);
                                // Cancellation here ends this level at once with return.
                                if (worker.CancellationPending) { return; }
                                i++;
                            }
                            var stepReadCommands = table.GetReadStepCommands();
                            var j = 1;
                            foreach (var stepCommands in stepReadCommands)
                            {
                                ComunicationProgramPattern(table, stepCommands, worker, true, j);
                                if (worker.CancellationPending) { return; }
                                j++;
                            }
                        }
                    }
                    else
                    {
                        ConfigDataTable table = configDataTable as ConfigDataTable;
                        if (table != null)
                        {
                            table.CreateWriteCommand();
                            var writePriorityCommands = table.GetWritePriorityCommands();
                            var writeCommands = table.GetWriteCommands();

                            ComunicationDevice(table, writePriorityCommands, worker, false);
                            ComunicationDevice(table, writeCommands, worker, false);
                            if (worker.CancellationPending) { break; }
                            // Besides the priority and ordinary reads, the read-back of a plain
                            // table also sends its sync read set.
                            if (writePriorityCommands.Any(item => item.Value.Count > 0) ||
                                writeCommands.Any(item => item.Value.Count > 0))
                            {
                                // 再読込
                                table.CreateReadCommand();
                                ComunicationDevice(table, table.GetReadPriorityCommands(), worker, true);
                                ComunicationDevice(table, table.GetReadCommands(), worker, true);
                                ComunicationDevice(table, table.GetReadSyncCommands(), worker, true);
                                if (worker.CancellationPending) { break; }
                            }
                        }
                    }
                    // Tables that the data set links to this one as sync tables are read after the
                    // write, with the same command sequences that ReadDeviceParameter uses.
                    if (configDataTable.HasReadSyncTable)
                    {
                        var tables = configDataTable.GetSyncTables();
                        foreach(var syncTable in tables)
                        {
                            if (syncTable.IsPatternTable)
                            {
                                var table = syncTable as ConfigDataProgramTable;
                                if (table != null)
                                {
                                    table.CreateReadCommand();
                                    if (!table.isStepsTable)
                                    {
                                        ComunicationProgramPattern(table, table.GetReadStepCountCommands(), worker, true, 0);
                                        ComunicationProgramPattern(table, table.GetReadCommands(), worker, true, 0);
                                    }
                                    else
                                    {
                                        var stepCommands = table.GetReadStepCommands();
                                        var i = 1;
                                        foreach (var commands in stepCommands)
                                        {
                                            ComunicationProgramPattern(table, commands, worker, true, i);
                                            i++;
                                        }
                                    }
                                };
                            }
                            else
                            {
                                var table = syncTable as ConfigDataTable;
                                if (table != null)
                                {
                                    table.CreateReadCommand();
                                    ComunicationDevice(table, table.GetReadPriorityCommands(), worker, true);
                                    ComunicationDevice(table, table.GetReadCommands(), worker, true);
                                }
                            }
                        }
                    }
                }
                // Children are written after their parent, with no cancel check before the
                // descent.
                if (node.Nodes.Count > 0)
                {
                    WriteDeviceParameter(node.Nodes, worker);
                }
            }
        }

        /// <summary>
        /// 装置通信
        /// </summary>
        /// <param name="table">操作対象テーブル</param>
        /// <param name="sendCommandCollection">送信コマンド</param>
        /// <param name="worker">BackgroundWorker</param>
        /// <param name="isRead">読込みかどうか</param>
        void ComunicationDevice(ConfigDataTable table, Dictionary<DeviceFunction, List<PriorityCommandCode>> sendCommandCollection, BackgroundWorker worker, bool isRead)
        {
            // Keys are function codes, and each maps to its commands together with their
            // priorities; a function code with no commands is skipped.
            foreach (var sendCommandItem in sendCommandCollection)
            {
                if (sendCommandItem.Value.Count == 0)
                {
                    continue;
                }

                // Commands are grouped by Priority and sent in ascending order, one SendCommands
                // call per group. Priorities 2, 0, 2, 1, for example, give batches 0, then 1, then
                // both 2s.
                var priorityGroup = sendCommandItem.Value.GroupBy(r => r.Priority).OrderBy(r => r.Key);
                foreach (var commandUnit in priorityGroup)
                {
                    var sendCommands = CommandBuilder.CreateCommand(this._slaveAddress, sendCommandItem.Key, commandUnit);
                    // 通信
                    var receivedCommands = SendCommands(sendCommands, sendCommandItem.Key, worker);
                    // On cancel, break leaves only the priority groups of this function code. The
                    // next function code still starts a batch, which SendCommands ends after its
                    // first command.
                    if (worker.CancellationPending) { break; }
                    // For writes the replies are not parsed. The values just sent are recorded as
                    // received data, so UpdateTables shows them.
                    if (!isRead)
                    {
                        // 送信結果反映
                        foreach (var commandCode in commandUnit)
                        {
                            table.AddReceiveData(commandCode.ReferenceNo, commandCode.Data);
                        }
                        continue;
                    }

                    // Replies are matched to commands by position. A shorter reply list after a
                    // cancel ends the loop, and null entries from failed commands are skipped.
                    for (var i = 0; i < sendCommands.Count(); i++)
                    {
                        if (receivedCommands.Count() <= i) { break; }
                        var sendCommand = sendCommands.ElementAt(i);
                        var receivedCommand = receivedCommands.ElementAt(i);
                        if (receivedCommand != null)
                        {
                            var functionCode = sendCommandItem.Key;
                            // The batch's start reference comes from bytes 2 and 3 of the sent
                            // command as a big-endian number plus the function's offset; each
                            // reply's data is stored from there.
                            int refStart = BitConverter.ToInt16(new byte[] { sendCommand[3], sendCommand[2] }, 0) + functionCode.GetRelativeNum();
                            switch (functionCode)
                            {
                                // Replies to input signal reads and to coil updates are not
                                // stored.
                                case DeviceFunction.ReadInputSignal:
                                    continue;
                                case DeviceFunction.UpdateCoil:
                                    continue;
                                // Byte 2 is taken as the number of points and byte 3 as their
                                // bits, lowest bit first. Each point is stored as a 16-bit 1 or 0
                                // at consecutive references. A count of 3 with byte 0x05 gives 1
                                // at refStart, 0 at refStart+1 and 1 at refStart+2.
                                case DeviceFunction.ReadOutputSignal:
                                    // 1byte分読込
                                    if (receivedCommand.Length < 4)
                                    {
                                        continue;
                                    }
                                    // データ数取得
                                    var numofData = (int)receivedCommand[2];
                                    // データ取得
                                    var data = receivedCommand[3];
                                    for (int j = 0; j < numofData; j++)
                                    {
                                        if ((data & 0x01) == 0x01)
                                        {
                                            table.AddReceiveDatas(refStart + j, BitConverter.GetBytes((short)1));
                                        }
                                        else
                                        {
                                            table.AddReceiveDatas(refStart + j, BitConverter.GetBytes((short)0));
                                        }
                                        data >>= 1;
                                    }
                                    continue;
                                case DeviceFunction.ReadHoldRegister:
                                case DeviceFunction.ReadInRegister:
                                case DeviceFunction.UpdateHoldRegister:
                                case DeviceFunction.ReadWriteHoldRegister:
                                case DeviceFunction.ReadExtendHoldRegister:
                                    // For register replies the first three bytes are dropped, and
                                    // the rest is handed to the table starting at refStart for
                                    // decoding.
                                    var data1 = receivedCommand.Skip(3).ToArray();
                                    table.AddReceiveDatas(refStart, data1);
                                    // This break only leaves the switch; the for loop goes on with
                                    // the next reply.
                                    break;
                                default:
                                    continue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 装置通信(パターン用)
        /// </summary>
        /// <param name="sendCommandCollection">送信コマンド</param>
        /// <param name="worker">BackgroundWorker</param>
        /// <param name="isRead">読込みかどうか</param>
        void ComunicationProgramPattern(ConfigDataProgramTable table, Dictionary<DeviceFunction, List<PriorityCommandCode>> sendCommandCollection, BackgroundWorker worker, bool isRead, int stepNo)
        {
            // Works like ComunicationDevice with three differences: one batch per function code
            // without priority grouping, no cancel check between batches, and every value tagged
            // with stepNo.
            foreach (var sendCommandItem in sendCommandCollection)
            {
                if (sendCommandItem.Value.Count == 0)
                {
                    continue;
                }

                var sendCommands = CommandBuilder.CreateCommand(this._slaveAddress, sendCommandItem.Key, sendCommandItem.Value);
                // 通信
                var receivedCommands = SendCommands(sendCommands, sendCommandItem.Key, worker);
                if (receivedCommands != null)
                {
                    var functionCode = sendCommandItem.Key;
                    // Writes are recognised by IsWriteFunction on the function code rather than by
                    // a flag. The sent values are recorded as received data for the step.
                    if (functionCode.IsWriteFunction())
                    {
                        // 送信結果反映
                        foreach (var commandCode in sendCommandItem.Value)
                        {
                            table.AddReceiveData(commandCode.ReferenceNo, commandCode.Data, stepNo);
                        }
                        continue;
                    }
                    for (var i = 0; i < sendCommands.Count(); i++)
                    {
                        if (receivedCommands.Count() <= i) { break; }
                        var sendCommand = sendCommands.ElementAt(i);
                        var receivedCommand = receivedCommands.ElementAt(i);
                        if (receivedCommand != null)
                        {
                            int refStart = BitConverter.ToInt16(new byte[] { sendCommand[3], sendCommand[2] }, 0) + functionCode.GetRelativeNum();
                            switch (functionCode)
                            {
                                case DeviceFunction.ReadInputSignal:
                                    continue;
                                // Input register replies are not stored here, unlike in
                                // ComunicationDevice.
                                case DeviceFunction.ReadInRegister:
                                    continue;
                                case DeviceFunction.UpdateCoil:
                                    continue;
                                // The same bit unpacking as in ComunicationDevice, with each point
                                // stored under the given step number.
                                case DeviceFunction.ReadOutputSignal:
                                    // 1byte分読込
                                    if (receivedCommand.Length < 4)
                                    {
                                        continue;
                                    }
                                    // データ数取得
                                    var numofData = (int)receivedCommand[2];
                                    // データ取得
                                    var data = receivedCommand[3];
                                    for (int j = 0; j < numofData; j++)
                                    {
                                        if ((data & 0x01) == 0x01)
                                        {
                                            table.AddReceiveDatas(refStart + j, BitConverter.GetBytes((short)1), stepNo);
                                        }
                                        else
                                        {
                                            table.AddReceiveDatas(refStart + j, BitConverter.GetBytes((short)0), stepNo);
                                        }
                                        data >>= 1;
                                    }
                                    continue;
                                case DeviceFunction.ReadHoldRegister:
                                case DeviceFunction.UpdateHoldRegister:
                                case DeviceFunction.ReadWriteHoldRegister:
                                case DeviceFunction.ReadExtendHoldRegister:
                                    var data1 = receivedCommand.Skip(3).ToArray();
                                    table.AddReceiveDatas(refStart, data1, stepNo);
                                    break;
                                default:
                                    continue;
                            }
                        }
                    }
                }
            }
        }
        #endregion  通信処理

        #region メソッド
        #region DataGridView

        #region 更新関連
        /// <summary>
        /// 表示情報の更新
        /// </summary>
        void UpdateSelectNodeGrid()
        {
            // Nothing is shown when no node is selected, for example right after the tree is
            // rebuilt.
            ThreeTreeNode node = categorySelectTreeView.SelectedNode as ThreeTreeNode;
            if (node != null)
            {
                UpdateDisplayNodeDataSet(node);
            }
        }

        /// <summary>
        /// 表示対象のノード更新
        /// </summary>
        /// <param name="node">表示対象ノード</param>
        void UpdateDisplayNodeDataSet(ThreeTreeNode node)
        {
            // テーブル情報がない場合、Indexが0の内容を表示する。
            if (node.Item == null && node.Nodes.Count > 0)
            {
                // A category node without its own table shows its first child, following first
                // children down until a node with a table is found. Group, then Sub, then Table,
                // for example, shows Table.
                ThreeTreeNode childNode = node.Nodes[0] as ThreeTreeNode;
                UpdateDisplayNodeDataSet(childNode);
                return;
            }
            // A node with neither a table nor children reaches UpdateGrid, which then leaves the
            // grid unchanged.
            UpdateGrid(node);
        }

        /// <summary>
        /// グリッドの更新
        /// </summary>
        /// <param name="node">表示対象ノード</param>
        void UpdateGrid(ThreeTreeNode node)
        {
            if (node.Item != null)
            {
                if (_currentTable != null)
                {
                    // The old table is unhooked first, so its Update event no longer rewrites the
                    // grid after another table is shown.
                    _currentTable.Update -= new Action(UpdateTable);
                }
                _currentTable = node.Item as ConfigDataTable;
                if (_currentTable != null)
                {
                    _currentTable.Update += new Action(UpdateTable);
                    // Layout is suspended and the grid is cleared of all data and styles before it
                    // is rebuilt, with a wait cursor until EndInit.
                    parameterEditFlexGridEx.SuspendLayout();
                    Cursor = Cursors.WaitCursor;
                    // 表示情報のセット
                    parameterEditFlexGridEx.BeginInit();
                    parameterEditFlexGridEx.Clear(C1.Win.C1FlexGrid.ClearFlags.All);
                    // スタイルの生成
                    var DisablStylet = parameterEditFlexGridEx.Styles.Add(DisableStyleName, parameterEditFlexGridEx.Styles.Fixed);
                    // The Disable style is based on the Fixed style and drawn light gray, border
                    // included, so cells without data look like headers.
                    DisablStylet.BackColor = Color.LightGray;
                    DisablStylet.Border.Color = Color.LightGray;
                    if (_currentTable.IsPatternTable)
                    {
                        // Runs only when switching from a plain table, and moves the grid below
                        // the graph. A graph bottom of 200 and a container height of 600, for
                        // example, give a grid top of 201 and a height of 399.
                        if (!graphPictureBox.Visible)
                        {
                            // Anchor is cleared before the move and set again afterwards, because
                            // Windows Forms takes the anchored distances from the bounds at the
                            // time Anchor is set.
                            parameterEditFlexGridEx.Anchor = AnchorStyles.None;
                            var location = parameterEditFlexGridEx.Location;
                            var size = parameterEditFlexGridEx.Size;
                            location.Y = graphPictureBox.Bottom + 1;
                            size.Height = splitContainer.Size.Height - location.Y;
                            parameterEditFlexGridEx.Location = location;
                            parameterEditFlexGridEx.Size = size;
                            parameterEditFlexGridEx.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            graphPictureBox.Visible = true;
                        }
                        ConfigDataProgramTable table = _currentTable as ConfigDataProgramTable;
                        if (table != null)
                        {
                            // The graph is drawn with the form's font, or the system default font
                            // if that is null, with one decimal place and at the picture box's
                            // current size.
                            table.Graph.Font = Font == null ? SystemFonts.DefaultFont : Font;
                            table.Graph.DecimalPlace = 1;
                            table.Graph.GraphSize = graphPictureBox.Size;
                            // The handler is removed and added again, so showing the same table
                            // twice does not attach it twice. OnGraphUpdate then draws at once
                            // through UpdateGraph.
                            table.Graph.GraphUpdate -= new EventHandler(UpdateGraph);
                            table.Graph.GraphUpdate += new EventHandler(UpdateGraph);
                            table.Graph.OnGraphUpdate(new System.EventArgs());
                        }
                    }
                    else
                    {
                        // Switching back to a plain table hides the graph and lets the grid fill
                        // the container from the top.
                        if (graphPictureBox.Visible)
                        {
                            parameterEditFlexGridEx.Anchor = AnchorStyles.None;
                            var location = parameterEditFlexGridEx.Location;
                            var size = parameterEditFlexGridEx.Size;
                            location.Y = 0;
                            size.Height = splitContainer.Height;
                            parameterEditFlexGridEx.Location = location;
                            parameterEditFlexGridEx.Size = size;
                            parameterEditFlexGridEx.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            graphPictureBox.Visible = false;
                        }
                    }
                    // Counts and fixed counts come from the table, so grid indexes equal the
                    // table's row and column indexes used below.
                    parameterEditFlexGridEx.Cols.Count = _currentTable.Cols.Count;
                    parameterEditFlexGridEx.Cols.Fixed = _currentTable.Cols.FixedCount();
                    parameterEditFlexGridEx.Rows.Count = _currentTable.Rows.Count;
                    parameterEditFlexGridEx.Rows.Fixed = _currentTable.Rows.FixedCount();
                    foreach (var row in _currentTable.Rows.List)
                    {
                        int index = _currentTable.Rows.IndexOf(row);
                        parameterEditFlexGridEx.Rows[index].Caption = row.Caption;
                        parameterEditFlexGridEx.Rows[index].Height = row.Height;
                        parameterEditFlexGridEx.Rows[index].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                        parameterEditFlexGridEx.Rows[index].AllowMerging = row.AllowMerge;
                        parameterEditFlexGridEx.Rows[index].Visible = row.Visible;
                        parameterEditFlexGridEx.Rows[index].AllowEditing = row.AllowEditing;
                    }
                    foreach (var col in _currentTable.Cols.List)
                    {
                        int index = _currentTable.Cols.IndexOf(col);
                        parameterEditFlexGridEx.Cols[index].Name = col.Name;
                        parameterEditFlexGridEx.Cols[index].Caption = col.Caption;
                        parameterEditFlexGridEx.Cols[index].Width = col.Width;
                        parameterEditFlexGridEx.Cols[index].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                        parameterEditFlexGridEx.Cols[index].AllowMerging = col.AllowMerge;
                        parameterEditFlexGridEx.Cols[index].Visible = col.Visible;
                        parameterEditFlexGridEx.Cols[index].AllowEditing = col.AllowEditing;
                    }

                    // 列の定義
                    bool isFirstRow = true;
                    // The first fixed row and the first fixed column show the grid's own captions
                    // set above, so no data cell is placed in them.
                    foreach (var row in _currentTable.Rows.List)
                    {
                        // デフォルトの[#]Column列を再設計
                        if (row.IsFixed && isFirstRow)
                        {
                            isFirstRow = false;
                            continue;
                        }

                        int rowIndex = _currentTable.Rows.IndexOf(row);
                        var isFirstCol = true;
                        foreach (var col in _currentTable.Cols.List)
                        {
                            // デフォルトの[#]Column列を再設計
                            if (col.IsFixed && isFirstCol)
                            {
                                isFirstCol = false;
                                continue;
                            }

                            int colIndex = _currentTable.Cols.IndexOf(col);

                            // The table's indexer takes the column first and then the row, the
                            // opposite of the grid's order.
                            var cell = _currentTable[col, row];
                            if (cell != null)
                            {
                                // スタイルの割り当て
                                var style = parameterEditFlexGridEx.Styles.Add(String.Format("{0},{1}", rowIndex, colIndex));
                                // Each cell gets its own style, named after its position, for
                                // example "3,5". Its editor, format, data map and colour can then
                                // differ per cell, and the handlers below can change them later
                                // through the captured style.
                                style.Editor = cell.CreateEditor();
                                style.Format = cell.DisplayFormat;
                                style.DataMap = cell.DataMap;
                                style.DataType = cell.DataType;
                                style.ForeColor = cell.GetForeColor();
                                parameterEditFlexGridEx.SetCellStyle(rowIndex, colIndex, style);

                                // 値の割り当て
                                parameterEditFlexGridEx.SetData(rowIndex, colIndex, cell.GetValue());
                                // These handlers capture this cell's indexes and style, and
                                // UpdateGrid adds them again each time the table is shown. The
                                // Contains check is made against whichever table is current when
                                // the event fires, so cells of a table no longer shown do not
                                // write into the grid.
                                cell.StyleChanged += new EventHandler((sender, e) =>
                                {
                                    //【重要】親要素が登録されている前提
                                    if (_currentTable.Contains(cell))
                                    {
                                        style.Format = cell.DisplayFormat;
                                        style.ForeColor = cell.GetForeColor();
                                    }
                                });
                                cell.ValueChanged += new EventHandler((sender, e) =>
                                {
                                    //【重要】親要素が登録されている前提
                                    if (_currentTable.Contains(cell))
                                    {
                                        parameterEditFlexGridEx.SetData(rowIndex, colIndex, cell.GetValue());
                                        style.ForeColor = cell.GetForeColor();
                                    }
                                });
                            }
                            else
                            {
                                // A position without a data cell gets the Disable style, which
                                // ParameterEditFlexGridEx_StartEdit uses to refuse editing.
                                parameterEditFlexGridEx.SetCellStyle(rowIndex, colIndex, DisablStylet);
                            }
                        }
                    }
                    parameterEditFlexGridEx.EndInit();
                    Cursor = Cursors.Default;
                    parameterEditFlexGridEx.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// グラフの更新
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void UpdateGraph(object sender, EventArgs e)
        {
            // The graph event can be raised on another thread. BeginInvoke queues the call on the
            // UI thread without waiting for it.
            if (InvokeRequired)
            {
                MethodInvoker mi = new MethodInvoker(() => { UpdateGraph(sender, e); });
                BeginInvoke(mi);
            }
            else
            {
                ConfigDataProgramTable table = _currentTable as ConfigDataProgramTable;
                if (table != null)
                {
                    // Uses the table that is current when the call runs, not the sender.
                    graphPictureBox.BackgroundImage = table.Graph.Graph;
                }
            }
        }

        #endregion 更新関連

        #region 機能関連
        ///<summary>データの取得に使う関数コードを選択する<summary>
        ///<param name="functionCode">優先度の高いものから順に入っている関数コードのリスト</param>
        ///<returns>データの送信・更新に使う関数コード</returns>
        DeviceFunction GetReadFunction(DeviceFunction[] functionCode)
        {
            // The result follows a fixed preference order, whatever the order of the array.
            // {ReadInputSignal, ReadHoldRegister}, for example, gives ReadHoldRegister, and an
            // array holding none of the four throws.
            if (functionCode.Contains(DeviceFunction.ReadHoldRegister))
            {
                return DeviceFunction.ReadHoldRegister;
            }
            else if (functionCode.Contains(DeviceFunction.ReadInRegister))
            {
                return DeviceFunction.ReadInRegister;
            }
            else if (functionCode.Contains(DeviceFunction.ReadOutputSignal))
            {
                return DeviceFunction.ReadOutputSignal;
            }
            else if (functionCode.Contains(DeviceFunction.ReadInputSignal))
            {
                return DeviceFunction.ReadInputSignal;
            }
            else
            {
                throw new ArgumentException(Properties.Resources.ParameterSettingForm_NotHoldFunctionCodeForReading);
            }
        }

        ///<summary>データの送信に使う関数コードを選択する<summary>
        ///<param name="functionCode">優先度の高いものから順に入っている関数コードのリスト</param>
        ///<returns>データの送信・更新に使う関数コード</returns>
        DeviceFunction GetWriteFunction(DeviceFunction[] functionCode)
        {
            // Preference order: MultipleHoldRegister, then MultipleCoil, then PresetHoldRegister,
            // then PresetCoil. An array holding none of them throws.
            if (functionCode.Contains(DeviceFunction.MultipleHoldRegister))
            {
                return DeviceFunction.MultipleHoldRegister;
            }
            else if (functionCode.Contains(DeviceFunction.MultipleCoil))
            {
                return DeviceFunction.MultipleCoil;
            }
            else if (functionCode.Contains(DeviceFunction.PresetHoldRegister))
            {
                return DeviceFunction.PresetHoldRegister;
            }
            else if (functionCode.Contains(DeviceFunction.PresetCoil))
            {
                return DeviceFunction.PresetCoil;
            }
            else
            {
                throw new ArgumentException(Properties.Resources.ParameterSettingForm_NotHoldFunctionCodeForWriting);
            }
        }

        /// <summary>
        /// 値のコピー操作
        /// </summary>
        /// <param name="isCut">カット扱いにするかどうか</param>
        void CopyCells(bool isCut)
        {
            var selection = parameterEditFlexGridEx.Selection;
            if (_currentTable != null && selection.IsValid)
            {
                // The buffer is indexed column first, relative to the selection's top-left corner;
                // rows 2 to 4 by columns 1 to 2, for example, give a 2 by 3 buffer.
                int rowLength = selection.BottomRow - selection.TopRow + 1;
                int colLength = selection.RightCol - selection.LeftCol + 1;
                ConfigDataSet.CopyDataCell[,] copyBuffer = new ConfigDataSet.CopyDataCell[colLength, rowLength];
                string displayText = string.Empty;
                for (int row = selection.TopRow, bufferRow = 0; row <= selection.BottomRow; row++, bufferRow++)
                {
                    string rowValueText = string.Empty;
                    for (int col = selection.LeftCol, bufferCol = 0; col <= selection.RightCol; col++, bufferCol++)
                    {
                        // Positions without data leave null buffer entries, which PasteCells
                        // skips.
                        if (_currentTable[col, row] != null)
                        {
                            // バッファリング
                            ConfigDataSet.CopyDataCell copyData = _currentTable[col, row].GetCopyCell();
                            ConfigDataSet.IConfigDataCell baseData = _currentTable[col, row];
                            bool isPassword = false;
                            // String cells whose editor has a password character are copied as an
                            // empty value with empty text, so masked content goes to neither
                            // clipboard.
                            if (baseData.DataType == typeof(string))
                            {
                                TextCellEditor te = baseData.CreateEditor() as TextCellEditor;
                                if (te != null && te.PasswordChar != '\0')
                                {
                                    copyData.Value = string.Empty;
                                    isPassword = true;
                                }
                            }
                            copyBuffer[bufferCol, bufferRow] = copyData;

                            // 表示テキスト
                            if (!string.IsNullOrEmpty(rowValueText))
                            {
                                rowValueText += "\t";
                            }
                            // The displayed text uses the cell's current value, read before any
                            // cut reset below.
                            rowValueText += isPassword ? string.Empty : _currentTable[col, row].GetValue();

                            // カットしたとき空白にする
                            if (isCut)
                            {
                                // On cut, each copied cell is reset to its initial value, and its
                                // grid text and colour are refreshed at once.
                                _currentTable[col, row].InitializeValue();
                                parameterEditFlexGridEx.SetData(row, col, _currentTable[col, row].GetValue());
                                parameterEditFlexGridEx.GetCellStyle(row, col).ForeColor = _currentTable[col, row].GetForeColor();
                            }
                        }
                    }
                    // Columns are separated by tabs and each row ends with a newline, giving
                    // tab-separated text.
                    displayText += (rowValueText + Environment.NewLine);
                }

                // クリップボードに文字列をコピーする
                LocalClipboard.CoppyBuffer = copyBuffer;
                // The typed buffer goes to a process-local holder that PasteCells reads. The
                // system clipboard only gets plain text, and the true argument keeps it after the
                // application exits.
                System.Windows.Forms.Clipboard.SetDataObject(displayText, true);
            }
        }

        /// <summary>
        /// 値の貼り付け操作
        /// </summary>
        void PasteCells()
        {
            // Only the local buffer is pasted; plain text put on the clipboard by other programs
            // is ignored.
            ConfigDataSet.CopyDataCell[,] copyBuffer = LocalClipboard.CoppyBuffer as ConfigDataSet.CopyDataCell[,];
            if (copyBuffer != null && _currentTable != null)
            {
                var selection = parameterEditFlexGridEx.Selection;
                if (selection.IsValid)
                {
                    for (int bufferCol = copyBuffer.GetLowerBound(0); bufferCol <= copyBuffer.GetUpperBound(0); bufferCol++)
                    {
                        // The buffer is laid out from the selection's top-left cell. A buffer of 2
                        // columns by 3 rows at row 5, column 2, for example, fills columns 2 to 3
                        // and rows 5 to 7. A column past the grid's end stops the whole paste.
                        int c = selection.LeftCol + bufferCol;
                        // 固定行以外を空にしない
                        if (parameterEditFlexGridEx.Cols.Count <= c) { return; }
                        for (int bufferRow = copyBuffer.GetLowerBound(1); bufferRow <= copyBuffer.GetUpperBound(1); bufferRow++)
                        {
                            // A row past the end, or a row or column that is not editable, ends
                            // this column and moves on to the next one.
                            int r = selection.TopRow + bufferRow;
                            // 行列ともに、固定行以外を空にしない
                            if (parameterEditFlexGridEx.Rows.Count <= r ||
                                !parameterEditFlexGridEx.Rows[r].AllowEditing ||
                                !parameterEditFlexGridEx.Cols[c].AllowEditing) { break; }

                            var bufferCell = copyBuffer[bufferCol, bufferRow];
                            var currentCell = _currentTable[c, r];
                            // A value is pasted only between cells of the same DataType, and
                            // SetCellValue applies it through the cell's own SetValue.
                            if (bufferCell != null && currentCell != null && bufferCell.DataType == currentCell.DataType)
                            {
                                SetCellValue(bufferCell.Value, currentCell, r, c);
                            }
                        }
                    }
                }
            }
        }
        #endregion 機能関連
        #endregion DataGridView

        #region Print管理

        /// <summary>
        /// プリンタ出力対象のDataTabeを求める
        /// </summary>
        /// <param name="nodes">対象探索のルートとなるツリー</param>
        /// <param name="currentTable">出力済みDataTable</param>
        /// <param name="inExistence">出力済みテーブルを通過済みかどうか</param>
        /// <param name="outExistence">出力済みテーブルを通過したかどうか</param>
        /// <returns></returns>
        ConfigDataTable GetPrintTable(TreeNodeCollection nodes, ConfigDataTable currentTable, bool inExistence, out bool outExistence)
        {
            // Searches checked tables depth first for the one that follows currentTable, or
            // returns the first one when currentTable is null. The found table takes its node's
            // text as DisplayName, and its node becomes _targetPrintNode.
            ConfigDataTable targetConfigDataTable = null;
            outExistence = false;
            foreach (var child in nodes)
            {
                ThreeTreeNode threeTreeNode = child as ThreeTreeNode;
                if (threeTreeNode != null && threeTreeNode.Item != null && threeTreeNode.Checked != CheckState.Unchecked)
                {
                    ConfigDataTable table = threeTreeNode.Item as ConfigDataTable;
                    if (table != null)
                    {
                        if (currentTable == null || inExistence)
                        {
                            targetConfigDataTable = table;
                            targetConfigDataTable.DisplayName = threeTreeNode.Text;
                            _targetPrintNode = threeTreeNode;
                            break;
                        }
                    }
                    // Marks that currentTable was passed, so the next checked table found becomes
                    // the result.
                    if (table != null && table.TableName.CompareTo(currentTable.TableName) == 0)
                    {
                        inExistence = true;
                        outExistence = true;
                    }
                }
                if (threeTreeNode.Nodes.Count > 0)
                {
                    targetConfigDataTable = GetPrintTable(threeTreeNode.Nodes, currentTable, inExistence, out outExistence);
                    if (targetConfigDataTable != null)
                    {
                        break;
                    }
                    // A subtree that held currentTable but no later table passes that fact back to
                    // the remaining siblings through outExistence.
                    inExistence = outExistence;
                }
            }
            return targetConfigDataTable;
        }

        /// <summary>
        ///プリント対象ノードを抽出する
        /// </summary>
        /// <param name="nodes">抽出対処ノード群</param>
        /// <returns>プリント対象ノード</returns>
        IEnumerable<ThreeTreeNode> GetPrintNodes(TreeNodeCollection nodes)
        {
            // Pre-order: a node comes before its children, and this order is the print order.
            var existNodes = new List<ThreeTreeNode>();
            foreach (var child in nodes)
            {
                ThreeTreeNode threeTreeNode = child as ThreeTreeNode;
                if (threeTreeNode != null &&
                    threeTreeNode.Item != null &&
                    threeTreeNode.Item is ConfigDataTable &&
                    threeTreeNode.Checked != CheckState.Unchecked)
                {
                    existNodes.Add(threeTreeNode);
                }
                if (threeTreeNode.Nodes.Count > 0)
                {
                    existNodes.AddRange(GetPrintNodes(threeTreeNode.Nodes));
                }
            }
            return existNodes;
        }

        #endregion Print管理

        /// <summary>
        /// ノードの中に値が含まれるものが存在するか
        /// </summary>
        /// <param name="nodes">操作対象ノード'</param>
        /// <returns>読出しが必要かどうか</returns>
        bool ExistCheckNode(TreeNodeCollection nodes)
        {
            // True when any node at any depth has a table and is not unchecked. Read, write and
            // print are refused when nothing is selected.
            bool exist = false;
            foreach (var child in nodes)
            {
                ThreeTreeNode node = child as ThreeTreeNode;
                if (node != null && node.Item != null && (node.Checked != CheckState.Unchecked))
                {
                    exist = true;
                    break;
                }
                if (node.Nodes.Count > 0)
                {
                    if (ExistCheckNode(node.Nodes))
                    {
                        exist = true;
                        break;
                    }
                }
            }
            return exist;
        }

        /// <summary>
        /// パラメータを出力する
        /// </summary>
        void ExportParameter()
        {
            // Without a communication object, an error is shown and logged to the summary, and
            // nothing is sent.
            if (_commItem == null)
            {
                MessageBox.Show(this, Properties.Resources.ParameterSettingForm_InvalidComm, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                var detailText = string.Format(Definition.FailedCommunicateMessageFormat, _device.DisplayName, Properties.Resources.ParameterSettingForm_InvalidComm.Replace(System.Environment.NewLine, Definition.Space));
                SummaryManager.Instance.AddRecord(EventType.Error, Classification.Device, string.Empty, detailText);
                return;
            }

            Cursor = Cursors.WaitCursor;

            // 通信結果リスト初期化
            this._errorRefNoInfoList.Records.Clear();

            //編集中のパラメータが存在するかどうかのチェック
            if (ExistCheckNode(categorySelectTreeView.Nodes))
            {
                string message;
                // The confirmation text depends on whether the device reports running parameters.
                if (!_device.HasRunningParameter)
                {
                    message = Properties.Resources.ParameterSettingForm_WriteDeviceConfirmationMessage;
                }
                else
                {
                    message = Properties.Resources.ParameterSettingForm_Run_WriteDeviceConfirmationMessage;
                }


                DialogResult result = MessageBox.Show(this, message, AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    // The dialog runs WriteComunication_DoWork. Its result is Cancel for a user
                    // stop, Abort for an error available from form.Error, or OK on completion.
                    using (ProgressBarForm form = new ProgressBarForm(new DoWorkEventHandler(WriteComunication_DoWork)))
                    {
                        form.ProgressFormTitle = Properties.Resources.ParameterSettingForm_Export;
                        form.CancelButtonVisible = true;
                        var dialogResult = form.ShowDialog(this);
                        if (dialogResult == DialogResult.Cancel)
                        {
                            MessageBox.Show(this, Properties.Resources.ParameterSettingForm_StoppedWriting, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (dialogResult == DialogResult.Abort)
                        {
                            var error = form.Error;
                            MessageBox.Show(this, error.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (dialogResult == DialogResult.OK)
                        {
                            // A completion with failed commands opens a dialog listing their
                            // reference numbers instead of the plain message.
                            if (this._errorRefNoInfoList.Records.Count > 0)
                            {
                                var message2 = Properties.Resources.ParamerterSettingForm_FailedWritingReferenceNoFormat;
                                message2 += this._errorRefNoInfoList.GetMessageText();
                                using (var mes = new CustomCompletedMessage(Properties.Resources.ParameterSettingForm_CompletedWriting, message2))
                                {
                                    mes.ShowDialog(this);
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, Properties.Resources.ParameterSettingForm_CompletedWriting, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            // Redraws the grid after UpdateTables has applied the results, on the
                            // OK path only.
                            UpdateSelectNodeGrid();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, Properties.Resources.ParameterSettingForm_WriteItemNotSelectMessage, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // The wait cursor is cleared on every path after the check; the early return above
            // comes before the cursor was changed.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// パラメータを入力する
        /// </summary>
        void ImportParameter()
        {
            if (_commItem == null)
            {
                MessageBox.Show(this, Properties.Resources.ParameterSettingForm_InvalidComm, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                var detailText = string.Format(Definition.FailedCommunicateMessageFormat, _device.DisplayName, Properties.Resources.ParameterSettingForm_InvalidComm.Replace(System.Environment.NewLine, Definition.Space));
                SummaryManager.Instance.AddRecord(EventType.Error, Classification.Device, string.Empty, detailText);
                return;
            }

            // 通信結果リスト初期化
            this._errorRefNoInfoList.Records.Clear();

            //編集中のパラメータが存在するかどうかのチェック
            if (ExistCheckNode(categorySelectTreeView.Nodes))
            {
                DialogResult result = MessageBox.Show(this, Properties.Resources.ParameterSettingForm_ReadDeviceConfirmationMessage, AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    // Runs ReadComunication_DoWork with the same result handling as
                    // ExportParameter.
                    ProgressBarForm form = new ProgressBarForm(new DoWorkEventHandler(ReadComunication_DoWork));
                    form.ProgressFormTitle = Properties.Resources.ParameterSettingForm_Import;
                    form.CancelButtonVisible = true;
                    var dialogResult = form.ShowDialog(this);

                    if (dialogResult == DialogResult.Cancel)
                    {
                        MessageBox.Show(this, Properties.Resources.ParameterSettingForm_StoppedReading, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (dialogResult == DialogResult.Abort)
                    {
                        var error = form.Error;
                        MessageBox.Show(this, error.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (dialogResult == DialogResult.OK)
                    {
                        if (this._errorRefNoInfoList.Records.Count > 0)
                        {
                            var message = Properties.Resources.ParamerterSettingForm_FailedReadingReferenceNoFormat;
                            message += this._errorRefNoInfoList.GetMessageText();

                            using (var mes = new CustomCompletedMessage(Properties.Resources.ParameterSettingForm_CompletedReading, message))
                            {
                                mes.ShowDialog(this);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, Properties.Resources.ParameterSettingForm_CompletedReading, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    form.Dispose();
                    // The grid is redrawn for every dialog result, cancel and abort included.
                    UpdateSelectNodeGrid();
                    return;
                }
            }
            else
            {
                MessageBox.Show(this, Properties.Resources.ParameterSettingForm_ReadItemNotSelectMessage, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion メソッド

        #region イベント

        /// <summary>
        /// オープン時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ParameterSettingForm_Shown(object sender, EventArgs e)
        {
            // Runs the same read as ImportParameter, without confirmation, for every node checked
            // when the window opens.
            if (IsInitializeRead)
            {
                // 通信処理を保持しているならば初期読み込みする。
                if (_commItem == null)
                {
                    MessageBox.Show(this, Properties.Resources.ParameterSettingForm_InvalidComm, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    var detailText = string.Format(Definition.FailedCommunicateMessageFormat, _device.DisplayName, Properties.Resources.ParameterSettingForm_InvalidComm.Replace(System.Environment.NewLine, Definition.Space));
                    SummaryManager.Instance.AddRecord(EventType.Error, Classification.Device, string.Empty, detailText);
                    return;
                }

                ProgressBarForm form = new ProgressBarForm(new DoWorkEventHandler(ReadComunication_DoWork));
                form.ProgressFormTitle = Properties.Resources.ParameterSettingForm_Import;
                form.CancelButtonVisible = true;
                var dialogResult = form.ShowDialog(this);

                if (dialogResult == DialogResult.Cancel)
                {
                    MessageBox.Show(this, Properties.Resources.ParameterSettingForm_StoppedReading, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (dialogResult == DialogResult.Abort)
                {
                    var error = form.Error;
                    MessageBox.Show(this, error.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (dialogResult == DialogResult.OK)
                {
                    if (this._errorRefNoInfoList.Records.Count > 0)
                    {
                        var message = Properties.Resources.ParamerterSettingForm_FailedReadingReferenceNoFormat;
                        message += this._errorRefNoInfoList.GetMessageText();

                        using (var mes = new CustomCompletedMessage(Properties.Resources.ParameterSettingForm_CompletedReading, message))
                        {
                            mes.ShowDialog(this);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, Properties.Resources.ParameterSettingForm_CompletedReading, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                form.Dispose();
                UpdateSelectNodeGrid();
            }
        }

        /// <summary>
        /// 新規作成イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void newFileToolButton_Click(object sender, EventArgs e)
        {
            // 編集中なら編集を継続する。
            if (parameterEditFlexGridEx.Editor != null)
            {
                // While a cell editor is open, the command is refused and focus goes back to the
                // editor, so the pending edit is finished first. The other toolbar handlers follow
                // the same rule, and OnFormClosing applies it to closing.
                parameterEditFlexGridEx.Editor.Focus();
                return;
            }

            // DATファイルを作成するか
            DialogResult dr = MessageBox.Show(this, Properties.Resources.ParameterSettingForm_CreateConfirmationMessage, AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (dr == DialogResult.Yes)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    // Exceptions from resetting the data are traced and shown, and the cursor is
                    // restored in every case.
                    CreateNewParameter();
                }
                catch (Exception ex)
                {
                    TraceLog.DebugError(ex);
                    MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// パラメータファイルを開く
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void openFileToolButton_Click(object sender, EventArgs e)
        {
            // 編集中なら編集を継続する。
            if (parameterEditFlexGridEx.Editor != null)
            {
                parameterEditFlexGridEx.Editor.Focus();
                // This handler also resets the control's mouse hover tracking through
                // Control.ResetMouseEventArgs.
                ResetMouseEventArgs();
                return;
            }

            // ファイル名取得
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = Properties.Resources.ParameterSettingForm_FileFilter;
                DialogResult dr = ofd.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    // 開いているファイルを破棄してよいか？
                    DialogResult confirmationResult = MessageBox.Show(this, Properties.Resources.ParameterSettingForm_UpdateConfirmationMessage, AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (confirmationResult == DialogResult.Yes)
                    {
                        // 設定情報を開く
                        try
                        {
                            Cursor = Cursors.WaitCursor;
                            // A connected form keeps its connection and may switch to another
                            // model. An offline form rebuilds its device from the file.
                            if (_deviceRegister != null)
                            {
                                string code = ReadModelCode(ofd.FileName);
                                // An empty model code reads nothing and shows no error. A matching
                                // code just loads the file into the current data set.
                                if (!string.IsNullOrEmpty(code) && !_device.ValidateMatchModelCode(code))
                                {
                                    // 変換元機種と新機種が一致しない、かつ変換元機種がこのツールで扱える機種である
                                    if (_device.ValidateReadableModelCode(code))
                                    {
                                        // Only a model this device can read is offered for
                                        // replacement; the user must confirm before the device
                                        // changes.
                                        DialogResult confirmationResult2 = MessageBox.Show(this, Properties.Resources.ParameterSettingForm_ReplaceDeviceModelConfirmationMessage, AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                        if (confirmationResult2 == DialogResult.Yes)
                                        {
                                            IDevice registeredDevice = _deviceRegister(code);
                                            if (registeredDevice == null) { throw new Exception(Properties.Resources.ParameterSettingForm_NotSupportedDeviceMessage); }

                                            _device = registeredDevice as IConfigure;
                                            // Initialize runs again with the same connection,
                                            // address and interval, rebuilding the data set and
                                            // tree for the new model before the file is loaded
                                            // into them.
                                            Initialize(_device, _commItem, _slaveAddress, _getCommandInterval);
                                            // Selects the top node so the grid shows a table of
                                            // the new tree.
                                            categorySelectTreeView.SelectedNode = categorySelectTreeView.TopNode;
                                            this.Text = string.Format(Properties.Resources.ParamerterSettingForm_TitleFormat, registeredDevice.DisplayName, registeredDevice.ModelCode);
                                            
                                            // 設定ファイルの読込
                                            ReadFileParameter(ofd.FileName);
                                        }
                                    }
                                    else
                                    {
                                        // A model this device cannot read is reported through the
                                        // catch block below as a failed open.
                                        throw new Exception("機種の異なる設定ファイルは読込めません。");
                                    }
                                }
                                else if (!string.IsNullOrEmpty(code))
                                {
                                    // 設定ファイルの読込
                                    ReadFileParameter(ofd.FileName);
                                }
                            }
                            else
                            {
                                // An offline form always rebuilds the device from the file's model
                                // code, even when the code matches the current one, and drops the
                                // current data set.
                                IDevice createdDevice = _deviceCreator(ReadModelCode(ofd.FileName));
                                if (createdDevice == null) { throw new Exception(Properties.Resources.ParameterSettingForm_NotSupportedDeviceMessage); }
                                if (createdDevice is IConfigure)
                                {
                                    Initialize(createdDevice as IConfigure, null, 0, null);
                                    categorySelectTreeView.SelectedNode = categorySelectTreeView.TopNode;
                                    this.Text = string.Format(Properties.Resources.ParamerterSettingForm_TitleFormat, createdDevice.DisplayName, createdDevice.ModelCode);

                                    // 設定ファイルの読込
                                    ReadFileParameter(ofd.FileName);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            TraceLog.DebugError(ex);
                            MessageBox.Show(this, string.Format(Properties.Resources.ParameterSettingForm_OpenFileFailedFormat, ex.Message), AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                            Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 機種置き換え
        /// </summary>
        /// <param name="modelCode">機種コード</param>
        void ReplaceDeviceModel(string modelCode)
        {

        }

        /// <summary>
        /// ファイルを保存する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void saveToolButton_Click(object sender, EventArgs e)
        {
            // 編集中なら編集を継続する。
            if (parameterEditFlexGridEx.Editor != null)
            {
                parameterEditFlexGridEx.Editor.Focus();
                return;
            }

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = Properties.Resources.ParameterSettingForm_FileFilter;
                // The model code is offered as the default file name.
                sfd.FileName = this._device.ModelCode;
                DialogResult dr = sfd.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    // Nothing is saved when there is no data set.
                    if (_dataSet != null)
                    {
                        try
                        {
                            Cursor = Cursors.WaitCursor;
                            _dataSet.WriteParameter(sfd.FileName);
                        }
                        catch (Exception ex)
                        {
                            TraceLog.DebugError(ex);
                            MessageBox.Show(this, string.Format(Properties.Resources.ParameterSettingForm_SaveFileFailedFormat, ex.Message), AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                            Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// カットイベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        void cutToolButton_Click(object sender, EventArgs e)
        {
            // 編集中なら編集を継続する。
            if (parameterEditFlexGridEx.Editor != null)
            {
                parameterEditFlexGridEx.Editor.Focus();
                return;
            }

            try
            {
                // Cut is a copy that also resets the copied cells. Errors are traced and shown
                // without closing the form.
                CopyCells(true);
            }
            catch (Exception ex)
            {
                TraceLog.DebugError(ex);
                MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// コピーイベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        void copyToolButton_Click(object sender, EventArgs e)
        {
            // 編集中なら編集を継続する。
            if (parameterEditFlexGridEx.Editor != null)
            {
                parameterEditFlexGridEx.Editor.Focus();
                return;
            }

            try
            {
                CopyCells(false);
            }
            catch (Exception ex)
            {
                TraceLog.DebugError(ex);
                MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 貼り付けイベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        void pasteToolButton_Click(object sender, EventArgs e)
        {
            // 編集中なら編集を継続する。
            if (parameterEditFlexGridEx.Editor != null)
            {
                parameterEditFlexGridEx.Editor.Focus();
                return;
            }

            try
            {
                PasteCells();
            }
            catch (Exception ex)
            {
                TraceLog.DebugError(ex);
                MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 出力ボタン操作
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void ExportToolButton_Click(object sender, EventArgs e)
        {
            // 編集中なら編集を継続する。
            if (parameterEditFlexGridEx.Editor != null)
            {
                parameterEditFlexGridEx.Editor.Focus();
                return;
            }
            ExportParameter();
        }


        /// <summary>
        /// 入力ボタン操作
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void ImportToolButton_Click(object sender, EventArgs e)
        {
            // 編集中なら編集を継続する。
            if (parameterEditFlexGridEx.Editor != null)
            {
                parameterEditFlexGridEx.Editor.Focus();
                return;
            }
            ImportParameter();
        }

        /// <summary>
        /// 印字ボタン操作
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void PrintToolButton_Click(object sender, EventArgs e)
        {
            // 編集中なら編集を継続する。
            if (parameterEditFlexGridEx.Editor != null)
            {
                parameterEditFlexGridEx.Editor.Focus();
                return;
            }
            Cursor = Cursors.WaitCursor;
            if (!ExistCheckNode(categorySelectTreeView.Nodes))
            {
                MessageBox.Show(this, Properties.Resources.ParameterSettingForm_NotSelectedDocumentMessage, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                using (var printDialog = new PrintOperationDialog())
                {
                    using (PrintDocument documentItem = new PrintDocument())
                    {
                        // Without a valid printer the margins start at 100 on each side. The right
                        // margin then shrinks by 30, the top is halved and the bottom cut to a
                        // fifth, so 100, 100, 100, 100 becomes left 100, right 70, top 50, bottom
                        // 20.
                        var defaultMargine = documentItem.PrinterSettings.IsValid ? documentItem.DefaultPageSettings.Margins : new Margins(100, 100, 100, 100);
                        documentItem.DefaultPageSettings.Margins = new Margins(defaultMargine.Left, defaultMargine.Right - 30, defaultMargine.Top / 2, defaultMargine.Bottom / 5);
                        // BeginPrint and EndPrint both reset the print state, so each print run
                        // starts again from the first checked table.
                        documentItem.BeginPrint += new PrintEventHandler(DocumentItem_BeginPrint);
                        documentItem.PrintPage += new PrintPageEventHandler(DocumentItem_PrintPageB);
                        documentItem.EndPrint += new PrintEventHandler(DocumentItem_EndPrint);
                        printDialog.Document = documentItem;
                        printDialog.SetLandscape(false);
                        printDialog.AllowOrientation = true;
                        printDialog.ShowDialog();
                    }
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// 確認印刷ボタン操作
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void DevParamPrintToolButton_Click(object sender, EventArgs e)
        {
            // 編集中なら編集を継続する。
            if (parameterEditFlexGridEx.Editor != null)
            {
                parameterEditFlexGridEx.Editor.Focus();
                return;
            }
            Cursor = Cursors.WaitCursor;
            using (var printDialog = new PrintOperationDialog())
            {
                // The device builds the whole document from the data set; the form only shows it
                // in the print dialog.
                using (PrintDocument documentItem = _device.GetPrintDocument(_dataSet))
                {
                    printDialog.Document = documentItem;
                    printDialog.SetLandscape(false);
                    printDialog.AllowOrientation = true;
                    printDialog.ShowDialog();
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// CSV出力ボタン操作
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void DevParamOutputToolButton_Click(object sender, EventArgs e)
        {
            // 編集中なら編集を継続する。
            if (parameterEditFlexGridEx.Editor != null)
            {
                parameterEditFlexGridEx.Editor.Focus();
                return;
            }

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = Properties.Resources.ParameterSettingForm_CSVFilter;
                if (!string.IsNullOrEmpty(_device.DisplayName))
                {
                    // A display name "Unit" and code "M1", for example, give "Unit_M1_" followed
                    // by the 14-digit current time.
                    sfd.FileName = string.Format("{0}_{1}_{2:yyyyMMddHHmmss}", _device.DisplayName, _device.ModelCode, DateTime.Now);
                }
                else
                {
                    sfd.FileName = string.Format("{0}_{1:yyyyMMddHHmmss}", _device.ModelCode, DateTime.Now);
                }
                DialogResult dr = sfd.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    try
                    {
                        Cursor = Cursors.WaitCursor;
                        WriteCSV(sfd.FileName, _device.GetCsv(this._dataSet));
                        MessageBox.Show(this, Properties.Resources.ParameterSettingForm_OutputCsvCompleteMessage, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        TraceLog.DebugError(ex);
                        MessageBox.Show(this, string.Format(Properties.Resources.ParameterSettingForm_SaveFileFailedFormat, ex.Message), AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
        }
        /// <summary>
        /// CSVファイルの書込
        /// </summary>
        /// <param name="csvFilePath">CSVファイルパス</param>
        /// <param name="outputText">CSVデータ</param>
        public void WriteCSV(string csvFilePath, string outputText)
        {
            // FileMode.Create replaces an existing file, and the text is written in the system's
            // default encoding.
            using (System.IO.FileStream fs = new System.IO.FileStream(csvFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.Default))
                {
                    try
                    {
                        sw.Write(outputText);
                    }
                    finally
                    {
                        sw.Close();
                        fs.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Nodeが選択された時に呼び出される
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void CategorySelectTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateSelectNodeGrid();
        }

        /// <summary>
        /// 編集終了時に呼ばれる
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void ParameterEditFlexGridEx_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (_currentTable != null)
            {
                // 値が存在するかどうか
                var value = parameterEditFlexGridEx.GetData(e.Row, e.Col);
                // The edited grid value goes through SetCellValue, so the table decides what is
                // stored and the grid shows the stored result.
                var targetCell = _currentTable[e.Col, e.Row];
                SetCellValue(value, targetCell, e.Row, e.Col);
            }
        }

        /// <summary>
        /// セルに値をセットする
        /// </summary>
        /// <param name="value">代入対象</param>
        /// <param name="targetCell">データソース先</param>
        /// <param name="row">設定先行</param>
        /// <param name="col">設定先列</param>
        void SetCellValue(object value, IConfigDataCell targetCell, int row, int col)
        {
            // A null value leaves the cell unchanged. The grid text is always rewritten from the
            // cell, so a value the cell refuses is replaced by the stored one.
            if (value != null)
            {
                // プリセット値の表示
                if (targetCell.SetValue(value))
                {
                    parameterEditFlexGridEx.GetCellStyle(row, col).ForeColor = targetCell.GetForeColor();
                }
            }
            // 表示値の変更
            parameterEditFlexGridEx.SetData(row, col, targetCell.GetValue());

            //他の値更新
            if (targetCell.IsUpdateByNeed && categorySelectTreeView.SelectedNode is ThreeTreeNode)
            {
                // For cells marked IsUpdateByNeed, the displayed node is checked after an edit, so
                // the edit takes part in the next write or print without a manual tick.
                ThreeTreeNode selectNode = categorySelectTreeView.SelectedNode as ThreeTreeNode;
                CheckUpadateDisplayNode(selectNode);
                categorySelectTreeView.Refresh();
            }
        }

        /// <summary>
        /// ノード表示情報の更新確認
        /// </summary>
        /// <param name="node">ノード</param>
        void CheckUpadateDisplayNode(ThreeTreeNode node)
        {
            // テーブル情報がない場合、Indexが0の内容を表示する。
            if (node.Item == null && node.Nodes.Count > 0)
            {
                // The same first-child descent as UpdateDisplayNodeDataSet, so the node that gets
                // checked is the one whose table is on screen.
                ThreeTreeNode childNode = node.Nodes[0] as ThreeTreeNode;
                CheckUpadateDisplayNode(childNode);
                return;
            }
            node.Checked = CheckState.Checked;
            // Recomputes the parents' states from their children, so they become checked or partly
            // checked.
            node.AutoSetParentState();                    // 親状態の更新
        }

        /// <summary>
        ///　編集要求時に呼ばれる
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void ParameterEditFlexGridEx_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // 編集不可スタイルのセルは編集を禁止
            if (parameterEditFlexGridEx.GetCellStyle(e.Row, e.Col).Name.CompareTo(DisableStyleName) == 0)
            {
                // Positions styled Disable have no data cell and cannot be edited.
                e.Cancel = true;
            }
        }

        #region プリント
        /// <summary>
        /// プリント開始処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void DocumentItem_BeginPrint(object sender, PrintEventArgs e)
        {
            // 印刷用情報の初期化
            InitializePrint();
        }

        /// <summary>
        /// プリント終了処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void DocumentItem_EndPrint(object sender, PrintEventArgs e)
        {
            // 印刷用情報の初期化
            InitializePrint();
        }

        /// <summary>
        /// 印刷用資料の初期化
        /// </summary>
        void InitializePrint()
        {
            // Takes the checked tables at the start of the run, so check changes made later do not
            // affect a run in progress.
            _printCurrentTable = null;
            _targetPrintNode = null;
            _printNodes.Clear();
            _printNodes.AddRange(GetPrintNodes(categorySelectTreeView.Nodes));
            if (_printNodes.Any())
            {
                var printNode = _printNodes.First();
                _printCurrentTable = printNode.Item as ConfigDataTable;
                _targetPrintNode = printNode;
            }
            _printRow = 0;
            _printCol = 0;
        }

        /// <summary>
        /// ページ描画処理[B]
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void DocumentItem_PrintPageB(object sender, PrintPageEventArgs e)
        {
            // Nothing is drawn when there is nothing left, and HasMorePages is left unchanged.
            if (_printCurrentTable == null) { return; }
            // Vertical gap between two tables on the same page.
            const int TableMargin = 30;
            bool isLastRow = false;
            // Local copies mark how far this page gets, while the fields keep where this page
            // began.
            int printCol = _printCol;
            int printRow = _printRow;
            using (SolidBrush sb = new SolidBrush(Color.Black))
            using (Font font = new Font(Definition.DefaultFontFamily, 9.0f))
            using (Pen print_pen = new Pen(Color.Black, 1.0f))
            using (StringFormat sf = new StringFormat())
            using (StringFormat stringFormatCenter = new StringFormat())
            using (StringFormat stringFormatLeft = new StringFormat())
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Near;
                sf.FormatFlags = StringFormatFlags.NoWrap;
                stringFormatCenter.Alignment = StringAlignment.Center;
                stringFormatCenter.LineAlignment = StringAlignment.Center;
                stringFormatCenter.FormatFlags |= StringFormatFlags.NoWrap;
                stringFormatLeft.Alignment = StringAlignment.Near;
                stringFormatLeft.LineAlignment = StringAlignment.Center;
                stringFormatLeft.FormatFlags = StringFormatFlags.NoWrap;

                // 装置名の印字
                string modelInfoString = string.Empty;
                if (!string.IsNullOrEmpty(_device.DisplayName))
                {
                    modelInfoString = string.Format("[ {0} ] - [ {1} ] ({2})", _device.DisplayName, _device.ModelCode, DateTime.Today.ToShortDateString());
                }
                else
                {
                    modelInfoString = string.Format("[ {0} ] ({1})", _device.ModelCode, DateTime.Today.ToShortDateString());
                }

                // The header's width is estimated at 6 units per character to right-align it; a
                // 40-character header starts 240 units left of the right margin.
                int modelInfoOffset = modelInfoString.Length * 6; //文字数合わせ
                e.Graphics.DrawString(modelInfoString, font, sb, e.MarginBounds.Right - modelInfoOffset, e.MarginBounds.Top, sf);

                Rectangle bounds = e.MarginBounds;
                // Tables start 50 units below the top margin, leaving room for the header and the
                // title line.
                Rectangle printBounds = Rectangle.FromLTRB(bounds.Left, e.MarginBounds.Top + (TableMargin + 20), e.MarginBounds.Right, e.MarginBounds.Bottom);
                int printYPosition = e.MarginBounds.Top;
                int y = printBounds.Top;
                int tableCount = 1;
                bool isDrawStepGraph = false;
                // One page can hold several tables; each pass draws a table or a slice of one.
                while (_printCurrentTable != null && _targetPrintNode != null)
                {
                    // 改ページまでの行数判定
                    int height = 0;
                    // Fixed rows always fit. The other rows after _printRow are added while they
                    // fit the remaining height, and printRow ends at the last one that fits.
                    foreach (var row in _printCurrentTable.Rows.List)
                    {
                        if (!row.Visible) { continue; }
                        int index = _printCurrentTable.Rows.IndexOf(row);
                        if (row.IsFixed || index > _printRow)
                        {
                            if (row.IsFixed || height + row.Height < printBounds.Height - y)
                            {
                                height += row.Height;
                                if (!row.IsFixed)
                                {
                                    printRow = index;
                                }
                            }
                            else
                            {
                                // When not even the first remaining row fits, it is printed
                                // anyway, so every page makes progress.
                                if (_printRow == printRow)
                                {
                                    // これ以上出力できないので続けて出力する。
                                    height += row.Height;
                                    if (row.IsFixed)
                                    {
                                        break;
                                    }
                                    printRow = index;
                                    break;
                                }
                                break;
                            }
                        }
                    }

                    if (tableCount > 1)
                    {
                        // A second or later table on the same page is drawn only if all its rows
                        // fit; otherwise the page ends and the table starts on the next page.
                        if (printRow < _printCurrentTable.Rows.List.Count(r => r.Visible) - 1)
                        {
                            break;
                        }
                    }

                    // 改ページまでの項目判定
                    int width = 0;
                    // The same fitting rule for columns, against the full printable width.
                    foreach (var col in _printCurrentTable.Cols.List)
                    {
                        if (!col.Visible) { continue; }
                        int index = _printCurrentTable.Cols.IndexOf(col);
                        if (col.IsFixed || index > _printCol)
                        {
                            if (col.IsFixed || width + col.Width < printBounds.Width)
                            {
                                width += col.Width;
                                if (!col.IsFixed)
                                {
                                    printCol = index;
                                }
                            }
                            else
                            {
                                if (_printCol == printCol)
                                {
                                    // これ以上出力できないので続けて出力する。
                                    width += col.Width;
                                    if (col.IsFixed)
                                    {
                                        break;
                                    }
                                    printCol = index;
                                    break;
                                }
                                break;
                            }
                        }
                    }

                    // 印刷名の印字
                    List<Point> pointList = new List<Point>();
                    // Draws a small diamond, 12 units wide, to the left of the table title.
                    pointList.Add(new Point(e.MarginBounds.Left + 6, printYPosition + 35));
                    pointList.Add(new Point(e.MarginBounds.Left, printYPosition + 35 + 6));
                    pointList.Add(new Point(e.MarginBounds.Left + 6, printYPosition + 35 + 12));
                    pointList.Add(new Point(e.MarginBounds.Left + 12, printYPosition + 35 + 6));
                    e.Graphics.FillPolygon(Brushes.Black, pointList.ToArray());

                    // The title joins the node's text with all its ancestors' texts.
                    string displayName = GetPrintNodeTitle(_targetPrintNode);
                    e.Graphics.DrawString(displayName, font, sb, e.MarginBounds.Left + 15, printYPosition + 35, sf);

                    // グラフの印字
                    if (!isDrawStepGraph)
                    {
                        // Only one graph is drawn per page; a pattern table's graph goes above its
                        // table.
                        if (_printCurrentTable.IsPatternTable)
                        {
                            ConfigDataProgramTable table = _printCurrentTable as ConfigDataProgramTable;
                            if (table != null)
                            {
                                // The graph's height leaves room for every column slice of the
                                // table: slices = ceil((visible columns − 1) / printCol), height =
                                // printable height − (table height + 120) × slices. For 9 columns,
                                // printCol 4, a height of 900 and a table height of 200: 2 slices
                                // give 900 − 640 = 260.
                                int pageNum = (int)Math.Ceiling((double)(_printCurrentTable.Cols.List.Count(r => r.Visible) - 1) / printCol);
                                Size graphSize = new Size(printBounds.Width, printBounds.Height - (height + 120) * (pageNum));
                                Rectangle graphRectangle = new Rectangle(printBounds.Left, y, graphSize.Width, graphSize.Height);
                                using (Image image = table.Graph.GetPrintGraphImage(graphRectangle))
                                {
                                    if (image != null)
                                    {
                                        e.Graphics.DrawImage(image, new Rectangle(printBounds.Left, y, graphSize.Width, graphSize.Height));
                                        // Later content on this page is moved below the graph plus
                                        // 20 units.
                                        printYPosition += (graphSize.Height + 20);
                                        y += graphSize.Height + 20;
                                        isDrawStepGraph = true;
                                    }
                                }
                            }
                        }
                    }

                    // 表の印字
                    int x = printBounds.Left;
                    // A hidden grid filled with header texts only is used to compute merge ranges,
                    // so printed headers merge the same way as on screen.
                    using (C1.Win.C1FlexGrid.C1FlexGrid grid = new C1.Win.C1FlexGrid.C1FlexGrid())
                    {
                        // 仮想表の生成
                        grid.Cols.Count = _printCurrentTable.Cols.Count;
                        grid.Cols.Fixed = _printCurrentTable.Cols.FixedCount();
                        grid.Rows.Count = _printCurrentTable.Rows.Count;
                        grid.Rows.Fixed = _printCurrentTable.Rows.FixedCount();
                        grid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
                        grid.AllowMergingFixed = C1.Win.C1FlexGrid.AllowMergingEnum.Free;

                        // 視認性の高く文字列が得られるように仮想表にデータを入力する
                        for (int colIndex = 0; colIndex < _printCurrentTable.Cols.Count; colIndex++)
                        {
                            var col = _printCurrentTable.Cols[colIndex];
                            grid.Cols[colIndex].Caption = col.Caption;
                            grid.Cols[colIndex].AllowMerging = true;

                            for (int rowIndex = 0; rowIndex < _printCurrentTable.Rows.Count; rowIndex++)
                            {
                                var row = _printCurrentTable.Rows[rowIndex];
                                if (colIndex == 0)
                                {
                                    grid.Rows[rowIndex].Caption = row.Caption;
                                    grid.Rows[rowIndex].AllowMerging = true;
                                }
                                // Data cells are left empty so only fixed headers can merge.
                                if(!col.IsFixed && !row.IsFixed) { continue; }
                                var cell = _printCurrentTable[colIndex, rowIndex];
                                if (cell != null)
                                {
                                    grid.SetData(rowIndex, colIndex, cell.GetValue());
                                }
                            }
                        }

                        // 表の印刷
                        foreach (var col in _printCurrentTable.Cols.List)
                        {
                            if (!col.Visible) { continue; };
                            int colIndex = _printCurrentTable.Cols.IndexOf(col);
                            // Columns are drawn left to right until the width fitted above is used
                            // up.
                            if (col.IsFixed || colIndex > _printCol)
                            {
                                // 列枠をオーバーしていた場合は描画しない
                                if (x >= printBounds.Left + width)
                                {
                                    break;
                                }
                                int yy = y;
                                foreach (var row in _printCurrentTable.Rows.List)
                                {
                                    if (!row.Visible) { continue; }
                                    int rowIndex = _printCurrentTable.Rows.IndexOf(row);
                                    // Rows are drawn top to bottom until the height fitted above
                                    // is used up.
                                    if (row.IsFixed || rowIndex > _printRow)
                                    {
                                        // 行枠をオーバーしていた場合は描画しない
                                        if (yy >= y + height)
                                        {
                                            break;
                                        }

                                        // 結合範囲の先頭セルでのみ描画する(改ページ直後は印刷開始位置を先頭とする)
                                        var mergeRange = grid.GetMergedRange(rowIndex, colIndex);
                                        // A merged range is drawn once, at its top-left cell. On a
                                        // continuation page the first new row or column takes that
                                        // role, since the range's real start was printed before.
                                        var currentRow = (_printRow > 0 && _printRow + 1 == rowIndex) ? _printRow + 1 : mergeRange.TopRow;
                                        var currentCol = (_printCol > 0 && _printCol + 1 == colIndex) ? _printCol + 1 : mergeRange.LeftCol;
                                        // The drawn rectangle stops at this page's last row and
                                        // column, so a merged header split across pages is cut at
                                        // the page edge.
                                        int mergeEndCol = Math.Min(mergeRange.RightCol, printCol);
                                        int mergeEndRow = Math.Min(mergeRange.BottomRow, printRow);
                                        if (currentCol == colIndex && currentRow == rowIndex)
                                        {
                                            RectangleF rectF = RectangleF.Empty;
                                            rectF.X = x;
                                            rectF.Y = yy;
                                            // The rectangle's size is the summed width and height
                                            // of the rows and columns it spans, from its first row
                                            // or column to mergeEndRow or mergeEndCol.
                                            rectF.Width = _printCurrentTable.Cols.List.Range(currentCol, mergeEndCol).Sum(r => r.Width);
                                            rectF.Height = _printCurrentTable.Rows.List.Range(currentRow, mergeEndRow).Sum(r => r.Height);

                                            RectangleF textRect = rectF;
                                            textRect.Y += 2;
                                            textRect.Height -= 2;
                                            // Header cells get a light gray fill inset by half a
                                            // unit to keep the grid lines, with centred text. Data
                                            // cells are left-aligned with 5 units of padding.
                                            if (row.IsFixed)
                                            {
                                                // 固定
                                                RectangleF fillRect = rectF;
                                                fillRect.X += 0.5f;
                                                fillRect.Width -= 0.5f;
                                                fillRect.Y += 0.5f;
                                                fillRect.Height -= 0.5f;
                                                e.Graphics.FillRectangle(Brushes.LightGray, fillRect);
                                                e.Graphics.DrawString(_printCurrentTable.GetPrintValue(col, row), font, sb, textRect, stringFormatCenter);
                                            }
                                            else
                                            {
                                                // 固定以外
                                                textRect.X += 5;
                                                textRect.Width -= 5;
                                                e.Graphics.DrawString(_printCurrentTable.GetPrintValue(col, row), font, sb, textRect, stringFormatLeft);
                                            }
                                            // 枠線描画
                                            e.Graphics.DrawLine(print_pen, rectF.Right, rectF.Top, rectF.Right, rectF.Bottom);
                                            // Each cell draws only its right and bottom edges; the
                                            // table's left and top edges are drawn once below.
                                            e.Graphics.DrawLine(print_pen, rectF.Left, rectF.Bottom, rectF.Right, rectF.Bottom);
                                        }

                                        yy += row.Height;
                                    }
                                }
                                x += col.Width;
                            }
                        }
                        // 枠線描画
                        e.Graphics.DrawLine(print_pen, printBounds.Left, y, printBounds.Left, y + height);
                        e.Graphics.DrawLine(print_pen, printBounds.Left, y, printBounds.Left + width, y);
                    }

                    // 次回印字に向けて改ページの位置を更新する
                    bool isAtLastCol = _printCurrentTable.Cols.List.Count(r => !r.IsFixed && r.Visible) <= printCol;
                    // All columns are done when printCol reaches the count of visible non-fixed
                    // columns, for example index 6 with six such columns after one fixed column.
                    // The next slice then starts again at column 0.
                    _printCol = (isAtLastCol) ? 0 : printCol;
                    if (isAtLastCol)
                    {
                        _printRow = printRow;
                        // これより下を印刷するデータがなかった場合次の印刷項目・行に移動する
                        isLastRow = _printCurrentTable.Rows.List.Count(r => !r.IsFixed && r.Visible) <= _printRow;
                        // With no rows left after the column slices, the row position resets for
                        // the next table.
                        if (isLastRow)
                        {
                            _printRow = 0;
                        }
                    }
                    if (isLastRow)
                    {
                        if (isAtLastCol)
                        {
                            // 次の項目が存在する場合は次の項目に移動し、存在しなければ終了する
                            _printCurrentTable = null;
                            // Moves to the next node in _printNodes; past the last node,
                            // _targetPrintNode becomes null and the loop ends.
                            if (_printNodes.Any(r => object.ReferenceEquals(r, _targetPrintNode)))
                            {
                                var node = _printNodes.ElementAtOrDefault(_printNodes.IndexOf(_targetPrintNode) + 1);
                                if (node != null)
                                {
                                    _printCurrentTable = node.Item as ConfigDataTable;
                                }
                                _targetPrintNode = node;
                            }
                            else
                            {
                                _targetPrintNode = null;
                            }

                            printCol = 0;
                            printRow = 0;
                            _printCol = 0;
                            _printRow = 0;
                            // Following content is moved below the finished table plus
                            // TableMargin.
                            printYPosition += height + TableMargin;
                            y += height + TableMargin;

                            tableCount += 1;

                            if (_printCurrentTable != null)
                            {
                                if (_printCurrentTable.IsPatternTable)
                                {
                                    ConfigDataProgramTable table = _printCurrentTable as ConfigDataProgramTable;
                                    if (table != null)
                                    {
                                        // A next pattern table with steps starts on a new page, so
                                        // its graph has room.
                                        if (table.Graph.ExistStep()) { break; }
                                    }
                                }
                            }
                            // A page that already holds a graph ends here.
                            if (isDrawStepGraph)
                            {
                                //グラフを印刷したページでは次の項目を印刷せず、次のページで印刷を継続
                                break;
                            }
                            // Otherwise the next table is tried on the same page.
                            continue;
                        }
                    }
                    // Reached when this table still has rows or columns left; the loop ends here,
                    // so the rest goes on the next page.
                    if (!isLastRow || isAtLastCol) { break ;}
                    printRow = 0;
                    printYPosition += height + TableMargin;
                    y += height + TableMargin;
                }
            }
            // More pages follow as long as a table remains; the next call resumes from the saved
            // fields.
            e.HasMorePages = (_printCurrentTable != null);
        }

        /// <summary>
        /// 印刷ノードのタイトルを生成する
        /// 再帰的に参照を行い、"印刷対処ノードタイトル(親ノードタイトル...子ノードタイトル)"の形で返す
        /// </summary>
        /// <param name="targetPrintNode">印刷対象ノード</param>
        /// <returns>"印刷対処ノードタイトル(親ノードタイトル...子ノードタイトル)"</returns>
        string GetPrintNodeTitle(ThreeTreeNode targetPrintNode)
        {
            // For Root, then Group, then Item, the title is "Root Group Item".
            string title = string.Empty;
            if (targetPrintNode.Parent != null && targetPrintNode.Parent is ThreeTreeNode)
            {
                ThreeTreeNode parrenNode = targetPrintNode.Parent as ThreeTreeNode;
                title = string.Format("{0} {1}", GetPrintNodeTitle(parrenNode), targetPrintNode.Text);
            }
            else
            {
                title = targetPrintNode.Text;
            }
            return title;
        }
        #endregion プリント

        /// <summary>
        /// 実機に設定情報を書き込む
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void WriteComunication_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not take the configured culture on its own; setting it makes
            // resource texts and formats match the UI.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(AppConfigUtil.Culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(AppConfigUtil.Culture);

            BackgroundWorker worker = sender as BackgroundWorker;
            if (worker != null)
            {
                // True from the start notice until the normal finish notice, so the finally block
                // knows whether it must send the finish.
                bool isStartInterrupt = false;
                try
                {
                    //通信開始前の中断種別取得
                    isStartInterrupt = true;
                    OnStartInterrupt(EventArgs.Empty);
                    // モデルコードの検証
                    if (ValidateModelCode(_device))
                    {
                        // 装置へパラメータを書込
                        IConfigure configure = _device;
                        // ValidateModelCode either returns true or throws, so reaching this point
                        // means the device passed the check.
                        if (configure != null)
                        {
                            try
                            {
                                // IsWriting is set during the walk and cleared in finally, even
                                // when the walk throws.
                                configure.IsWriting = true;
                                WriteDeviceParameter(categorySelectTreeView.Nodes, worker);
                            }
                            finally
                            {
                                configure.IsWriting = false;
                            }
                        }
                    }

                    //通信完了の中断種別を通信完了後に取得
                    OnFinishInterrupt(EventArgs.Empty);
                    isStartInterrupt = false;

                    // Unlike the read, values are applied and a summary record is written here
                    // even after a cancel.
                    e.Cancel = worker.CancellationPending;

                    // 通信終了通知
                    worker.ReportProgress(100, Properties.Resources.ParameterSettingForm_Reflecting);

                    // 編集情報の更新
                    MethodInvoker mi = new MethodInvoker(UpdateTables);
                    // UpdateTables works on table data and tree nodes on the UI thread. Invoke
                    // waits for it, so the finally block clears staged data only after it has been
                    // applied.
                    if (InvokeRequired)
                    {
                        this.Invoke(mi);
                    }
                    else
                    {
                        mi();
                    }

                    //通信完了後に通信の種別を考慮し、判定後通信ログを記録
                    if (0 < _errorRefNoInfoList.Records.Count)
                    {
                        // Any failed command turns the result into a warning record rather than a
                        // success.
                        var summaryInfo = string.Format(Definition.FailedCommunicateMessageFormat, _device.DisplayName, Properties.Resources.SummaryManager_WriteWarning);
                        SummaryManager.Instance.AddRecord(EventType.Warning, Classification.Device, string.Empty, summaryInfo);
                    }
                    else
                    {
                        var summaryInfo = string.Format(Definition.SuccessCommunicateMessageFormat, _device.DisplayName);
                        SummaryManager.Instance.AddRecord(EventType.Success, Classification.Device, string.Empty, summaryInfo);
                    }
                }
                catch (Exception exc)
                {
                    //エラー時に通信ログを記録
                    string detailInfo = string.Format(Definition.FailedCommunicateMessageFormat, _device.DisplayName,
                        !string.IsNullOrEmpty(exc.Message) ? exc.Message.Replace(System.Environment.NewLine, Definition.Space) : Definition.NonDetailText);
                    SummaryManager.Instance.AddRecord(EventType.Error, Classification.Device, string.Empty, detailInfo);

                    // This message box is shown from the worker thread without an owner window;
                    // e.Cancel then reports the failure to the dialog.
                    MessageBox.Show(string.Format(Properties.Resources.ParameterSettingForm_FailedWritingFormat, exc.Message), AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
                finally
                {
                    if (isStartInterrupt)
                    {
                        //通信開始前に終了し、例外もここクリアリングテーブルすることを保証
                        OnFinishInterrupt(new EventArgs());
                    }
                    // Staged replies are cleared in every table on all paths, so nothing carries
                    // over to the next read or write.
                    foreach (var Iconfigdata in _dataSet.GetTables(categorySelectTreeView.Nodes))
                    {
                        Iconfigdata.ClearReceiveData();
                    }
                }
            }
        }

        /// <summary>
        /// 実機から設定情報を読み込む
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void ReadComunication_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo(AppConfigUtil.Culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(AppConfigUtil.Culture);

            BackgroundWorker worker = sender as BackgroundWorker;
            if (worker != null)
            {
                bool isStartInterrupt = false;
                try
                {
                    //通信開始前の中断種別取得
                    isStartInterrupt = true;
                    OnStartInterrupt(new EventArgs());

                    // モデルコードの検証
                    if (ValidateModelCode(_device))
                    {
                        // Reads only after the model check has passed; a mismatch throws into the
                        // catch block below.
                        ReadDeviceParameter(categorySelectTreeView.Nodes, worker);
                    }

                    //通信完了の中断種別を通信完了後に取得
                    OnFinishInterrupt(new EventArgs());
                    isStartInterrupt = false;

                    e.Cancel = worker.CancellationPending;
                    // A cancelled read applies nothing, but the finally block still drops whatever
                    // was received.
                    if (!e.Cancel)
                    {
                        // 通信終了通知
                        worker.ReportProgress(100, Properties.Resources.ParameterSettingForm_Reflecting);

                        // 編集情報の更新
                        MethodInvoker mi = () => { UpdateTables(); };
                        // Applies the staged replies on the UI thread and waits for that before
                        // logging the result.
                        if (InvokeRequired)
                        {
                            this.Invoke(mi);
                        }
                        else
                        {
                            mi();
                        }

                        //通信完了後に通信の種別を考慮し、判定後通信ログを記録
                        if (0 < _errorRefNoInfoList.Records.Count)
                        {
                            var summaryInfo = string.Format(Definition.FailedCommunicateMessageFormat, _device.DisplayName, Properties.Resources.SummaryManager_ReadWarning);
                            SummaryManager.Instance.AddRecord(EventType.Warning, Classification.Device, string.Empty, summaryInfo);
                        }
                        else
                        {
                            var summaryInfo = string.Format(Definition.SuccessCommunicateMessageFormat, _device.DisplayName);
                            SummaryManager.Instance.AddRecord(EventType.Success, Classification.Device, string.Empty, summaryInfo);
                        }
                    }
                }
                catch (Exception exc)
                {
                    //エラー時に通信ログを記録
                    string detailInfo = string.Format(Definition.FailedCommunicateMessageFormat, _device.DisplayName,
                        !string.IsNullOrEmpty(exc.Message) ? exc.Message.Replace(System.Environment.NewLine, Definition.Space) : Definition.NonDetailText);
                    SummaryManager.Instance.AddRecord(EventType.Error, Classification.Device, string.Empty, detailInfo);

                    MessageBox.Show(string.Format(Properties.Resources.ParameterSettingForm_FailedReadingFormat, exc.Message), AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
                finally
                {
                    if (isStartInterrupt)
                    {
                        //通信開始前に終了し、例外もここクリアリングテーブルすることを保証
                        OnFinishInterrupt(new EventArgs());
                    }
                    // Clears staged replies as in the write, on every path.
                    foreach (var Iconfigdata in _dataSet.GetTables(categorySelectTreeView.Nodes))
                    {
                        Iconfigdata.ClearReceiveData();
                    }
                }
            }
        }

        /// <summary>
        /// 編集値ツールチップ出力処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void parameterEditFlexGridEx_MouseEnterCell(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            string toolTip = string.Empty;

            C1.Win.C1FlexGrid.CellStyle cs = parameterEditFlexGridEx.GetCellStyle(e.Row, e.Col);
            if (cs != null)
            {
                NumericCellEditor nCell = parameterEditFlexGridEx.GetCellStyle(e.Row, e.Col).Editor as NumericCellEditor;
                if (nCell != null)
                {
                    if (!nCell.AllowExponent)
                    {
                        // Numeric editors show their range as fixed-point numbers with
                        // DecimalPlace digits, so 2 places give "0.00" and "100.00". With
                        // exponents allowed, both limits use E2, which shows 1000 as 1.00E+003.
                        String format = "F" + nCell.DecimalPlace.ToString();
                        toolTip = String.Format(Properties.Resources.ParameterSettingFonm_EditorToolTipFormat, nCell.Minimum.ToString(format), nCell.Maximum.ToString(format));
                    }
                    else
                    {
                        String format = "E2";
                        toolTip = String.Format(Properties.Resources.ParameterSettingFonm_EditorToolTipFormat, nCell.ExponentMinimum.ToString(format), nCell.ExponentMaximum.ToString(format));
                    }
                }
                else
                {
                    toolTip = string.Empty;
                }
                // Cells without a numeric editor set an empty text, which removes the previous
                // cell's tooltip.
                configDataToolTip.SetToolTip(parameterEditFlexGridEx, toolTip);
            }
        }

        /// <summary>
        /// 編集ボックス内要素の妥当性検査
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void ParameterEditFlexGridEx_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
        {
            // While the tool strip holds focus, focus is moved to it and then back to the grid.
            if (toolStrip.Focused)
            {
                toolStrip.Focus();
                parameterEditFlexGridEx.Focus();
            }
        }

        /// <summary>
        /// Applies the staged device replies to every table in the tree; it must run on the UI
        /// thread, because the DoWork methods marshal it there.
        /// </summary>
        void UpdateTables()
        {
            // 装置のメモリ内容を読込
            IConfigure configure = _device;
            if (configure != null)
            {
                // IsReading is set while the tables take in the staged replies and is cleared
                // afterwards.
                configure.IsReading = true;
                foreach (var Iconfigdata in _dataSet.GetTables(categorySelectTreeView.Nodes))
                {
                    Iconfigdata.UpdateReceiveData();
                }
                configure.IsReading = false;
            }
        }

        /// <summary>
        /// The base handlers run first; afterwards a close by the user is cancelled while a cell
        /// editor is open. Closes from the system or the application always go ahead.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // 編集中なら編集を継続する。
                if (parameterEditFlexGridEx.Editor != null)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// モデルコードを検証する
        /// </summary>
        private bool ValidateModelCode(IDevice device)
        {
            IConfigure Iconfigure = device as IConfigure;
            if (Iconfigure != null)
            {
                string rrandMessage;
                // Never returns false. A failed check throws InvalidDeviceException with the
                // device's message, and a device without IConfigure throws ArgumentException. The
                // DoWork methods catch both.
                bool rrandResult = Iconfigure.ValidateModelBeforeComm(_commItem, _slaveAddress, out rrandMessage);
                if (!rrandResult)
                {
                    throw new InvalidDeviceException(rrandMessage);
                }
                return true;
            }
            else 
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Keeps the graph's size equal to the picture box, so the next redraw fits the new size.
        /// </summary>
        void GraphPictureBox_SizeChanged(object sender, EventArgs e)
        {
            if (_currentTable != null && _currentTable.IsPatternTable)
            {
                if (graphPictureBox.Visible)
                {

                    ConfigDataProgramTable table = _currentTable as ConfigDataProgramTable;
                    if (table != null)
                    {
                        table.Graph.GraphSize = graphPictureBox.Size;
                    }
                }
            }
        }

        /// <summary>
        /// グリッドのデータソースの更新
        /// </summary>
        void UpdateTable()
        {
            // Rewrites only the values of non-fixed cells, leaving styles and layout as they are.
            // It runs when the displayed table raises Update.
            foreach (var row in _currentTable.Rows.List)
            {
                if (row.IsFixed) { continue; }
                int rowIndex = _currentTable.Rows.IndexOf(row);
                foreach (var col in _currentTable.Cols.List)
                {
                    if(col.IsFixed) { continue;}
                    int colIndex = _currentTable.Cols.IndexOf(col);
                    var cell = _currentTable[col, row];
                    if (cell != null)
                    {
                        parameterEditFlexGridEx.SetData(rowIndex, colIndex, cell.GetValue());
                    }
                }
            }
        }

        /// <summary>
        /// 描画カスタマイズ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数情報</param>
        void parameterEditFlexGridEx_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // FlexGridのPasswordが使えないエディターのでPassword項目の文字表示を隠す
            // ※EditingのPasswordは動作するので、隠れている間はそちらで操作する。それ以外の場合はこの動作によって動く
            C1.Win.C1FlexGrid.CellStyle cs = parameterEditFlexGridEx.GetCellStyle(e.Row, e.Col);
            // String cells whose editor has a password character are drawn masked, while the
            // editor's own masking covers editing.
            if (cs != null && cs.DataType == typeof(string))
            {
                TextCellEditor nCell = cs.Editor as TextCellEditor;
                if (nCell != null && nCell.PasswordChar != '\0')
                {
                    // Each character is replaced by the password character, so "abc" with '*' is
                    // drawn as "***".
                    string text = parameterEditFlexGridEx.GetDataDisplay(e.Row, e.Col);
                    string dText = string.Empty;  
                    for (int i = 0; i < text.Length; i++)
                    {
                        dText += nCell.PasswordChar;
                    }
                    e.Text = dText;
                }
            }
        }
        #endregion イベント

    }
}
