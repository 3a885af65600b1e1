/*
 * Hosts the main launcher window, whose category buttons switch between tool strips of items that
 * each carry a major/minor ID pair matching a function registered in OperationID; desktop
 * shortcuts and command-line arguments reach the same functions through ExecuteArgs. The
 * constructor loads the device and entry configuration into shared singletons, registers the
 * functions, builds per-group and per-device drop-down items and restores the favourites. Most
 * functions open modeless forms that are tracked in _openForms and capped at ViewFormMaxCount, and
 * each such form removes itself and re-enables its button when it closes. Recording toggles
 * PeriodicCommunication, whose start, stop and finish events come back here to refresh menus,
 * alarm sounds and recording forms. Closing the launcher closes every tracked form, then stops
 * communication and auto collection.
 */
using NorroRio.Communication;
using NorroRio.Log;
using NorroRio.ProjectARC.Analyzer;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Controls;
using NorroRio.ProjectARC.Controls.MessageDialog;
using NorroRio.ProjectARC.Controls.Progress;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.Recorder.Extensions;
using NorroRio.ProjectARC.Recorder.Recording;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    public partial class Launcher : Form
    {
        /// <summary>
        /// Holds the device, serial port, summary and auto-collection settings; every edit path
        /// here writes the whole object back with WriteFile to the operation config path.
        /// </summary>
        private OperationConfig _operationConfig;     // 動作設定
        /// <summary>
        /// The storage thread manager gets a lambda that reads _entryConfig.EntryGroup on each
        /// call, while DeviceRecordsManager is handed this object again with SetEntryConfig after
        /// edits.
        /// </summary>
        private EntryConfig _entryConfig;             // 入力データ・グループ
        /// <summary>
        /// Every modeless window the launcher opens is added here and removes itself in its
        /// FormClosed handler; the count drives the ViewFormMaxCount limit, IsRecordingForm picks
        /// from it when recording finishes, and Launcher_FormClosed closes whatever is left.
        /// </summary>
        private List<Form> _openForms;                // 開いているフォーム群
        /// <summary>
        /// Set by StartInterrupt only when it paused a running PeriodicCommunication, so
        /// FinishInterrupt restarts exactly that case and then clears it.
        /// </summary>
        private bool _wasPeriodicRun;                 // 連続通信が中断から戻る時に実行するフラグ


        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", EntryPoint = "SetParent")]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);


        // 表示できる設定ファイルエディタの最大数
        private const int ViewFormMaxCount = 10;

        /// <summary>
        /// Time of the last logged clock change; SystemEvents_TimeChanged compares against it to
        /// decide whether to write another summary record.
        /// </summary>
        private DateTime _systemChangedTime = DateTime.Now;

        /// <summary>
        /// Launcherのインスタンスを生成、初期化します。
        /// </summary>
        public Launcher(OperationConfig operationConfig, EntryConfig entryConfig, FavoriteConfig favorite,
            params string[] args)
        {
            // The designer controls must exist before the try block, because the setup below sets
            // properties, drop-down items and IDs on them.
            InitializeComponent();

            // Any failure during setup is logged, written to the summary as a startup error and
            // rethrown, so the constructor does not complete and no launcher instance is returned.
            try
            {
                // 接続情報を保存。
                _operationConfig = operationConfig;
                _entryConfig = entryConfig;
                _openForms = new List<Form>();

                // レコードセットを作成。
                DeviceRecordsManager.Instance.SetDeviceConfig(_operationConfig.DeviceConfig);
                // SetDeviceConfig and SetEntryConfig come first because the com-status list below
                // is built from this manager's DeviceConfigRecords and EntryDataConfigRecords.
                DeviceRecordsManager.Instance.SetEntryConfig(_entryConfig);

                // 連続通信中のエラー情報を格納する管理クラスを初期化。
                PeriodicComResultManager.Instance.InitializeDeviceComStatusList(
                    DeviceRecordsManager.Instance.DeviceConfigRecords.Select(item => item.Device),
                    DeviceRecordsManager.Instance.EntryDataConfigRecords);

                // 警報管理クラスのプロパティ設定
                AlarmManager.Instance.EntryConfig = _entryConfig;

                // Only sets the window size and title and shows the Home strip, through
                // InitializeLayout.
                Initialize();

                // システム時刻変更イベントの設定
                SystemEvents.TimeChanged += SystemEvents_TimeChanged;

                // データ記録用スレッドの初期化
                DataStorageThreadManager.Instance.Initialize(() => _entryConfig.EntryGroup);

                // 周期通信のイベント登録
                PeriodicCommunication.Instance.StartCommunication += PeriodicCommunication_Start;
                // These handlers may run off the UI thread: Start and Stop go through
                // UpdateManageOfRecorderMenuOnMainThread, Finished closes forms with Invoke, and
                // OnFormClosed detaches all three.
                PeriodicCommunication.Instance.StopCommunication += PeriodicCommunication_Stop;
                PeriodicCommunication.Instance.Finished += PeriodicCommunication_Finished;
                // 警報管理クラスのイベント登録
                AlarmManager.Instance.Update += AlarmManager_Update;

                // Group and device drop-down items must exist before ApplyFavorite, because
                // FindLauncherItem resolves a saved favourite that has commands by matching the
                // children of a drop-down button.
                CreateDropDownItemsOfGroup();
                CreateDropDownItemsOfDevice();

                // よく使うものをお気に入りに追加。
                ApplyFavorite(favorite);

                // Sets enabled states and the recording button's image from the current IsRunning
                // value; it reads _openForms, which was created above.
                UpdateManageOfRecorderMenu();

                // Registers the functions that launcher items, favourites, shortcuts and
                // ExecuteArgs look up by major/minor ID; license flags decide whether DeviceStatus
                // and the two collection functions are registered at all.
                InitializeFunctions();
                // Gives the static buttons their ID pairs; the drop-down children received theirs
                // when CreateDropDownItemsOfGroup and CreateDropDownItemsOfDevice built them.
                InitializeLauncerItems();
                InitializePaidItems();

                // Reached only when every step above succeeded, so the summary records a
                // successful startup just once per launcher.
                SummaryManager.Instance.AddRecord(EventType.Successful, Classification.Basis, String.Empty,
                    Operation.Properties.Resources.Launcher_SucceedStartup);

            }
            catch (Exception ex)
            {
                // Line breaks in the exception message are replaced with Definition.Space so the
                // summary entry stays on one line; an empty message falls back to
                // Definition.NonDetailText.
                TraceLog.TraceError(ex);
                string message = string.Format(Operation.Properties.Resources.Launcher_FailedStartupFormat,
                    !string.IsNullOrEmpty(ex.Message) ? ex.Message.Replace(Environment.NewLine, Definition.Space) :
                    Definition.NonDetailText);
                SummaryManager.Instance.AddRecord(EventType.Error, Classification.Basis, String.Empty, message);

                throw ex;
            }
        }

        /// <summary>
        /// Hides the auto-collection pair with its separator, and the device-status button, when
        /// the license lacks the matching feature; InitializeFunctions checks the same flags, so
        /// hidden buttons also have no function registered.
        /// </summary>
        private void InitializePaidItems()
        {
            // ライセンスに応じて、Showを変更する
            collectionConfigToolButton.Visible = License.LicenseUtil.Info.Operation.EnabledAutoDownloadFtp;
            autoCollectionToolButton.Visible = License.LicenseUtil.Info.Operation.EnabledAutoDownloadFtp;
            homeSeparator3.Visible = License.LicenseUtil.Info.Operation.EnabledAutoDownloadFtp;

            deviceStatusToolButton.Visible = License.LicenseUtil.Info.Operation.EnabledDeviceStatus;
        }

        /// <summary>
        /// Runs one registered function from the first command-line argument and ignores later
        /// ones. An existing file path is first rewritten by ToExpression into an Analyzer.OpenFile
        /// expression. The expected form is Major.Minor, optionally followed by @ and bracketed
        /// commands: Recorder.TrendViewer@[Group1] gives major Recorder, minor TrendViewer and
        /// commands {Group1}. Text that does not match, or an ID pair with no registered function,
        /// does nothing.
        /// </summary>
        private void ExecuteArgs(string[] args)
        {
            if (args.Length > 0)
            {
                // ファイルがドロップされた場合、そのファイルを開く。
                string arg = args[0];
                if (File.Exists(arg))
                {
                    var openFile = OperationID.GetFunction("Analyzer", "OpenFile");
                    arg = openFile.ToExpression(arg);
                }
                // The pattern needs word characters, a dot and word characters, then optionally an
                // @ followed by any text; a path such as C:\x.txt fails at the colon and is
                // ignored.
                Match match = Regex.Match(arg, "^\\w+\\.\\w+(@.+(\\..*)*)?$");
                if (match.Success)
                {
                    string major = Regex.Match(match.Value, "^\\w+(?=\\.)").Value;
                    // Takes the word after the first dot, stopping at @ or at the end of the text.
                    string minor = Regex.Match(match.Value, "(?<=\\.)\\w+(?=@|$)").Value;
                    OperationFunction function = OperationID.GetFunction(major, minor);
                    if (function != null)
                    {
                        string[] commands = new string[0];
                        Match commandMatch = Regex.Match(arg, "(?<=^\\w+\\.\\w+@).*$");
                        if (commandMatch.Success)
                        {
                            // Each match is the text between a '[' and the last ']' after it,
                            // because .* is greedy; [Group1] yields Group1.
                            commands = Regex.Matches(commandMatch.Value, "(?<=\\[).*(?=\\])").Cast<Match>()
                                .Where(r => r.Success).Select(r => r.Value).ToArray();
                        }
                        function.Execute(commands);
                    }
                }
            }
        }

        private void Initialize()
        {
            // レイアウトを初期化する。
            InitializeLayout();
        }

        /// <summary>
        /// Sets a fixed window size of 500 by 115, hides every category strip, then shows Home with
        /// its category button highlighted, the same state that HomeToolButton_Click produces.
        /// </summary>
        private void InitializeLayout()
        {
            this.Size = new Size(500, 115);
            this.Text = AppConfigUtil.Title;

            VisibleDownToolButton();

            homeToolStrip.Visible = true;
            homeToolButton.BackColor = Color.PowderBlue;
        }

        /// <summary>
        /// Callback handed to GroupStatusManagerForm: writes the entry config file with the current
        /// recorders and returns true, or logs the message and returns false instead of throwing.
        /// </summary>
        private bool ReflectEntryConfig()
        {
            bool result = true;

            try
            {
                _entryConfig.WriteEntryConfigFile(DirectoryHierarchy.GetEntryConfigFilePath(),
                    _operationConfig.DeviceConfig.GetIRecorders());
            }
            catch (Exception ex)
            {
                TraceLog.TraceError(ex.Message);  // エラーログ表示
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Hides all five category strips; each category click handler calls this and then shows
        /// its own strip, so only one strip is visible at a time.
        /// </summary>
        private void VisibleDownToolButton()
        {
            homeToolStrip.Visible = false;
            parameterSettingToolStrip.Visible = false;
            recorderToolStrip.Visible = false;
            analyzerToolStrip.Visible = false;
            BookmarkToolStrip.Visible = false;
        }

        /// <summary>
        /// The order matters: entry data is filtered first, and UpdateEntryGroup then drops group
        /// references to data numbers that no longer exist.
        /// </summary>
        private void UpdateEntryConfig()
        {
            UpdateEntryData();
            UpdateEntryGroup();
        }

        /// <summary>
        /// Keeps only entry data whose DeviceRecordConfig equals one of the configured devices that
        /// implement IRecorder; null records and non-recorder devices are skipped. For example,
        /// when a recorder is removed in the device dialog, every entry bound to it is removed
        /// here.
        /// </summary>
        private void UpdateEntryData()
        {
            var recorders = new List<IRecorder>();
            foreach (DeviceConfigRecord device in _operationConfig.DeviceConfig.DeviceRecords)
            {
                if ((device != null) && (device.Device is IRecorder))
                {
                    recorders.Add(device.Device as IRecorder);
                }
            }

            // FindAll collects the matching items first, so the removals below do not change the
            // list while the predicate is still enumerating it.
            var removeRecords = _entryConfig.EntryData.EntryDatas.FindAll(
                item => !recorders.Any(target => target.Equals(item.DeviceRecordConfig)));
            foreach (var removeRecord in removeRecords) { _entryConfig.EntryData.EntryDatas.Remove(removeRecord); }
        }

        /// <summary>
        /// For every group, removes the references whose DataNumber matches no remaining entry
        /// data, so no group keeps pointing at deleted data.
        /// </summary>
        private void UpdateEntryGroup()
        {
            foreach (EntryGroupConfigRecord group in _entryConfig.EntryGroup.Groups)
            {
                var removeRecords = group.EntryDatas.FindAll(
                    item => !_entryConfig.EntryData.EntryDatas.Any(target => target.DataNumber == item.DataNumber));


                foreach (var removeRecord in removeRecords) { group.EntryDatas.Remove(removeRecord); }
            }
        }
        /// <summary>
        /// Each registration ties a display name from the resources to a major/minor ID pair and to
        /// a handler that takes the command strings; these pairs are the ones buttons, favourites,
        /// shortcuts and ExecuteArgs use.
        /// </summary>
        private void InitializeFunctions()
        {
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Home_ShowAbout,
                "Operation", "Version", ShowAbout);
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Home_Summary,
                "Operation", "Summary", ShowSummary);

            // Operation
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Operation_PortConfig,
                "Operation", "Port", ShowPortConfigDialog);
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Operation_DeviceConfig,
                "Operation", "Device", ShowDeviceConfigDialog);
            // Registered only when licensed, so without the license a shortcut or argument naming
            // DeviceStatus finds no function and ExecuteArgs skips it.
            if (License.LicenseUtil.Info.Operation.EnabledDeviceStatus)
            {
                OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Operation_DeviceStatus,
                    "Operation", "DeviceStatus", ShowDeviceStatusDialog);
            }

            if (License.LicenseUtil.Info.Operation.EnabledAutoDownloadFtp)
            {
                OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Analyzer_CollectionConfig,
                    "Operation", "CollectionConfig", ShowCollectionConfigDialog);
                OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Analyzer_AutoCollection,
                    "Operation", "AutoCollection", RunAutoCollection);
            }

            // パラメータ設定（設定）
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Configure_SetParam,
                "Configure", "SetParam", ShowParameterSetting);
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Configure_OpenFile,
                "Configure", "OpenFile", OpenParameterFile);
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Configure_DeviceSelect,
                "Configure", "DeviceSelect", SelectDeviceParameter);

            // データ収集（記録）
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Recorder_DataEntry,
                "Recorder", "DataEntry", ShowDataEntryDialog);
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Recorder_GroupEntry,
                "Recorder", "GroupEntry", ShowGroupEntryDialog);
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Recorder_Recording,
                "Recorder", "Recording", RunRecording);
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Recorder_GroupManager,
                "Recorder", "GroupManager", ShowGroupManager);
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Recorder_AlarmManager,
                "Recorder", "AlarmManager", ShowAlarmManager);
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Recorder_DataMemory,
                "Recorder", "DataMemory", ShowDataMemoryForm);
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Recorder_TrendViewer,
                "Recorder", "TrendViewer", ShowTrendViewer);
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Recorder_DataList,
                "Recorder", "DataList", ShowDataList);

            // データ解析（解析）
            OperationID.AddFunction(Operation.Properties.Resources.OperationFunction_Analyzer_OpenFile,
                "Analyzer", "OpenFile", OpenAnalysisFile);
        }
        /// <summary>
        /// These pairs must match the ones registered in InitializeFunctions; for an item whose
        /// pair is not registered, LauncherItem_MouseUp hides the shortcut entries because
        /// GetFunction returns null.
        /// </summary>
        private void InitializeLauncerItems()
        {
            portRegisterToolButton.MajorID = "Operation";
            portRegisterToolButton.MinorID = "Port";
            deviceRegisterToolButton.MajorID = "Operation";
            deviceRegisterToolButton.MinorID = "Device";
            deviceStatusToolButton.MajorID = "Operation";
            deviceStatusToolButton.MinorID = "DeviceStatus";
            summaryToolButton.MajorID = "Operation";
            summaryToolButton.MinorID = "Summary";

            collectionConfigToolButton.MajorID = "Operation";
            collectionConfigToolButton.MinorID = "CollectionConfig";
            autoCollectionToolButton.MajorID = "Operation";
            autoCollectionToolButton.MinorID = "AutoCollection";

            versionToolButton.MajorID = "Operation";
            versionToolButton.MinorID = "Version";

            // プログラム設定（設定）
            fileSettingToolButton.MajorID = "Configure";
            fileSettingToolButton.MinorID = "OpenFile";
            newDeviceSettingToolButton.MajorID = "Configure";
            newDeviceSettingToolButton.MinorID = "DeviceSelect";
            // データ収集（記録）
            dataEntryToolButton.MajorID = "Recorder";
            dataEntryToolButton.MinorID = "DataEntry";
            groupEntryToolButton.MajorID = "Recorder";
            groupEntryToolButton.MinorID = "GroupEntry";
            recordingToolButton.MajorID = "Recorder";
            recordingToolButton.MinorID = "Recording";
            groupManagerToolButton.MajorID = "Recorder";
            groupManagerToolButton.MinorID = "GroupManager";
            alarmManagerToolButton.MajorID = "Recorder";
            alarmManagerToolButton.MinorID = "AlarmManager";
            // ファイル解析（解析）
            analysisToolButton.MajorID = "Analyzer";
            analysisToolButton.MinorID = "OpenFile";
        }

        /// <summary>
        /// Parses a command of the form GroupN with one or two digits: Group3 gives 3, while Group,
        /// Group123 and group3 give null. Callers subtract 1 to index EntryGroup.Groups.
        /// </summary>
        private int? GetGroupNo(string command)
        {
            Match match = Regex.Match(command, "(?<=^Group)\\d{1,2}$");
            if (match.Success)
            {
                int groupIndex;
                bool parse = int.TryParse(match.Value, out groupIndex);
                if (parse)
                {
                    return groupIndex;
                }
            }
            return null;
        }

        /// <summary>
        /// Parses DeviceN with up to two digits: Device0 gives 0 and Device12 gives 12. A plain
        /// Device matches with no digits, TryParse then fails, and null comes back. Callers use the
        /// number directly as an index into DeviceRecords.
        /// </summary>
        private int? GetDeviceIndex(string command)
        {
            Match match = Regex.Match(command, "(?<=^Device)\\d{0,2}$");
            if (match.Success)
            {
                int deviceIndex;
                bool parse = int.TryParse(match.Value, out deviceIndex);
                if (parse)
                {
                    return deviceIndex;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps GroupN to the drop-down child at position N-1, for example Group2 to
        /// DropDownItems[1]; this relies on the children being in group order, as
        /// CreateDropDownItemsOfGroup builds them, and on GroupNumber being the position plus one.
        /// </summary>
        private ToolStripItem GetSourceItemOfGroup(LauncherDropDownButton dropDownButton, string command)
        {
            Match match = Regex.Match(command, "(?<=^Group)\\d{1,2}$");
            if (match.Success)
            {
                int groupNo;
                bool parse = int.TryParse(match.Value, out groupNo);
                if (parse)
                {
                    int index = groupNo - 1;
                    return dropDownButton.DropDownItems[index];
                }
            }

            return null;
        }

        /// <summary>
        /// ポート設定ダイアログを表示します。
        /// </summary>
        private void ShowPortConfigDialog(params string[] commands)
        {
            // Modal dialog over SerialConfig; on OK the whole operation config is written, and a
            // write error is only shown in a message box.
            using (var dialog = new PortRegisterForm(_operationConfig.SerialConfig))
            {
                dialog.Icon = this.Icon;
                DialogResult result = dialog.ShowDialog();
                string filePath = DirectoryHierarchy.GetOperationConfigFilePath();
                if (result == DialogResult.OK)
                {
                    try
                    {
                        // 書き込み。
                        _operationConfig.WriteFile(filePath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, AppConfigUtil.Title,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// ポート・機器設定ダイアログを表示します。
        /// </summary>
        private void ShowDeviceConfigDialog(params string[] commands)
        {
            // 画面生成の制限
            if (ViewFormMaxCount <= _openForms.Count)
            {
                // With ten forms already tracked, 10 <= 10 holds and this warning is shown instead
                // of an eleventh window; the same check guards every modeless window the launcher
                // opens.
                ShowTopMostErrorMessage(Operation.Properties.Resources
                    .Launcher_BeyondNumberOfScreensDisplayed, MessageBoxIcon.Warning);
                return;
            }

            // Modeless: the form is shown and this method returns at once, so all follow-up work
            // happens in the FormClosed handler below.
            var form = new DeviceRegisterForm(_operationConfig.DeviceConfig, _operationConfig.SerialConfig);
            form.Icon = this.Icon;
            form.FormClosed += (senderObject, eventArgs) =>
            {
                // Only an OK close refreshes state, in this order: rename the device drop-down
                // items, write the operation config, prune entries for removed recorders, hand the
                // device list to DeviceRecordsManager, rebuild the com-status list from it, pass
                // the pruned entry config again, then refresh the group drop-downs.
                if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // DropDownItemの設定機器名を更新しておく（再生成だと設定したアイコンが消えてしまうため）
                        UpdateDropDownItemsOfDevice();

                        // ファイル書き込み。
                        _operationConfig.WriteFile(
                            DirectoryHierarchy.GetOperationConfigFilePath());
                        // Must run before SetEntryConfig below, so the manager receives entry data
                        // that no longer refers to deleted recorders.
                        UpdateEntryConfig();
                        DeviceRecordsManager.Instance.SetDeviceConfig(_operationConfig.DeviceConfig);
                        // 連続通信中のエラー情報を格納する管理クラスを初期化。
                        PeriodicComResultManager.Instance.InitializeDeviceComStatusList(
                            DeviceRecordsManager.Instance.DeviceConfigRecords.Select(item => item.Device),
                            DeviceRecordsManager.Instance.EntryDataConfigRecords);
                        DeviceRecordsManager.Instance.SetEntryConfig(_entryConfig);

                        UpdateDropDownItemsOfGroup();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, AppConfigUtil.Title,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // フォーム一覧に保存してるフォームを削除。
                _openForms.Remove(form);

                // ダイアログリソースを破棄
                form.Dispose();
                // Re-enables the buttons that were disabled when this form opened, whatever the
                // dialog result was.
                SetDeviceRegisterEnabled(true);
            };

            // フォーム一覧に保存。
            _openForms.Add(form);

            // ポート・機器設定機能無効化
            SetDeviceRegisterEnabled(false);

            // ダイアログ表示。
            form.Show();
        }

        /// <summary>
        /// ポート設定・機器設定機能の有効/無効を設定する
        /// </summary>
        private void SetDeviceRegisterEnabled(bool isValid)
        {
            // Covers port and device registration, parameter setting, and the data, group and
            // recording buttons, all of which read or change the device list handed to the open
            // device form.
            portRegisterToolButton.Enabled = isValid;
            deviceRegisterToolButton.Enabled = isValid;
            settingToolButton.Enabled = isValid;
            dataEntryToolButton.Enabled = isValid;
            groupEntryToolButton.Enabled = isValid;
            recordingToolButton.Enabled = isValid;
        }

        /// <summary>
        /// 機器状態確認ダイアログを表示します。
        /// </summary>
        private void ShowDeviceStatusDialog(params string[] commands)
        {
            // 画面生成の制限
            if (ViewFormMaxCount <= _openForms.Count)
            {
                ShowTopMostErrorMessage(Operation.Properties.Resources
                    .Launcher_BeyondNumberOfScreensDisplayed, MessageBoxIcon.Warning);
                return;
            }

            // Only one status window opens from the button at a time: the button stays disabled
            // until this form closes.
            var form = new DeviceStatusManagerForm();
            form.Icon = this.Icon;
            form.FormClosed += (senderObject, eventArgs) =>
                {
                    // 機器状態確認の起動ボタン有効化
                    deviceStatusToolButton.Enabled = true;

                    // フォーム一覧に保存してるフォームを削除。
                    _openForms.Remove(form);

                    // ダイアログリソースを破棄
                    form.Dispose();
                };

            // フォーム一覧に保存。
            _openForms.Add(form);

            // 機器状態確認の起動ボタン無効化
            deviceStatusToolButton.Enabled = false;

            // ダイアログ表示。
            form.Show();
        }


        /// <summary>
        /// パラメータ設定ダイアログを表示します。
        /// </summary>
        private void ShowParameterSetting(params string[] commands)
        {
            // 画面生成の制限
            if (ViewFormMaxCount <= _openForms.Count)
            {
                ShowTopMostErrorMessage(Operation.Properties.Resources
                    .Launcher_BeyondNumberOfScreensDisplayed, MessageBoxIcon.Warning);
                return;
            }

            // At least one command is required; with none, nothing opens.
            if (commands == null || commands.Length <= 0) { return; }

            var deviceRecord = default(DeviceConfigRecord);
            // Two command shapes are accepted. {DeviceN} picks an existing record, so {Device2}
            // uses DeviceRecords[2]. Otherwise commands[0] is a model code, commands[1] a
            // CommunicateType name, commands[2] the address and, for Serial, commands[3] the port
            // name, and a temporary record is built with the device's default timing values.
            int? deviceIndex = this.GetDeviceIndex(commands[0]);
            if (deviceIndex != null)
            {
                deviceRecord = _operationConfig.DeviceConfig.DeviceRecords[deviceIndex.Value];
            }
            else if (Enum.TryParse(commands[1], out CommunicateType communicateType))
            {
                deviceRecord = new DeviceConfigRecord(commands[0]);
                deviceRecord.Timeout = deviceRecord.Device.DefaultTimeout;
                deviceRecord.RetryCount = deviceRecord.Device.DefaultRetryCount;
                deviceRecord.UpdateCycle = deviceRecord.Device.DefaultUpdateCycle;
                deviceRecord.DeviceDelay = deviceRecord.Device.DefaultDeviceDelay;
                deviceRecord.CommandInterval = deviceRecord.Device.DefaultCommandInterval;
                switch (communicateType)
                {
                    case CommunicateType.Serial:
                        // Serial: the address is an integer and the port is looked up by name in
                        // SerialConfig; Find returns null when no port has that name, and the
                        // record is then left without a PortConfig.
                        deviceRecord.Address = new SerialAddress(int.Parse(commands[2]));
                        SerialPortConfig serialPort = _operationConfig.SerialConfig.SerialPorts.Find(
                            r => r.PortName == commands[3]);
                        deviceRecord.PortConfig = serialPort;
                        break;
                    case CommunicateType.Usb:
                        deviceRecord.Address = new UsbAddress(int.Parse(commands[2]));
                        deviceRecord.PortConfig = new UsbPortConfig();
                        break;
                    case CommunicateType.Ethernet:
                        // The Ethernet address text is split on the characters of
                        // Definition.AddressConjunction into a host part and an integer port part.
                        string[] values = commands[2].Split(Definition.AddressConjunction.ToCharArray());
                        deviceRecord.Address =
                            new EthernetAddress(values[0], int.Parse(values[1]));
                        deviceRecord.PortConfig = new EthernetPortConfig();
                        break;
                    default:
                        // Any other CommunicateType ends with an exception to the caller.
                        throw new Exception();
                }
            }

            // Nothing opens when no record was found, or when the device does not allow parameter
            // configuration or does not implement IConfigure.
            if ((deviceRecord != null) && deviceRecord.Device.CanParameterConfig)
            {
                var device = deviceRecord.Device as IConfigure;
                if (device != null)
                {
                    if (deviceIndex != null)
                    {
                        // Disables the drop-down child for this device index while its form is
                        // open; the FormClosed handler re-enables the same index.
                        ToolStripItem item = settingToolButton.DropDownItems[deviceIndex.Value];
                        if (item != null) { item.Enabled = false; }
                    }

                    // パラメータ設定Form
                    var form = new ParameterSettingForm(deviceRecord.CreateCommunication(), device,
                        deviceRecord.Address.GetSlaveAddress(), () => deviceRecord.CommandInterval,
                        (modelCode) =>
                        {
                            // Model-change callback from the form: it first creates a device for
                            // the new code to check that the code is known, then sets the record's
                            // Model while keeping its display name, and runs the same refresh
                            // chain as the device dialog.
                            IDevice _device = null;
                            try
                            {
                                _device = this.GetDevice(modelCode);
                                if (_device != null)
                                {
                                    string deviceName = deviceRecord.Device.DisplayName; // 表示名を維持
                                    deviceRecord.Model = modelCode;                      // 型番変更タイミングでデータ変更
                                    deviceRecord.Device.DisplayName = deviceName;        // 表示名を復元

                                    // DropDownItemの設定機器名を更新しておく（再生成だと設定したアイコンが消えてしまうため）
                                    UpdateDropDownItemsOfDevice();

                                    // ファイル書き込み。
                                    _operationConfig.WriteFile(
                                        DirectoryHierarchy.GetOperationConfigFilePath());
                                    UpdateEntryConfig();
                                    DeviceRecordsManager.Instance.SetDeviceConfig(_operationConfig.DeviceConfig);
                                    // 連続通信中のエラー情報を格納する管理クラスを初期化。
                                    PeriodicComResultManager.Instance.InitializeDeviceComStatusList(
                                        DeviceRecordsManager.Instance.DeviceConfigRecords.Select(item => item.Device),
                                        DeviceRecordsManager.Instance.EntryDataConfigRecords);
                                    DeviceRecordsManager.Instance.SetEntryConfig(_entryConfig);

                                    // 記録設定，トレンドグラフ，データ一覧のメニュー項を更新
                                    UpdateDropDownItemsOfGroup();
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(this, ex.Message, AppConfigUtil.Title,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // Returns null if no factory knew the code or creation threw before
                            // _device was set; if a later step threw, the message is shown but the
                            // updated device is still returned.
                            return _device == null ? null : deviceRecord.Device;
                        });
                    form.Icon = this.Icon;
                    // Lets the form pause and later resume PeriodicCommunication through
                    // StartInterrupt and FinishInterrupt.
                    form.StartInterrupt += StartInterrupt;
                    form.FinishInterrupt += FinishInterrupt;
                    // The title gets a suffix of the form ' | Name - [Model]', built from the
                    // device's display name and model code.
                    form.Text += string.Format(" | {0} - [{1}]", deviceRecord.Device.DisplayName,
                        deviceRecord.Device.ModelCode);
                    form.FormClosed += delegate
                    {
                        if (deviceIndex != null)
                        {
                            ToolStripItem toolItem = settingToolButton.DropDownItems[deviceIndex.Value];
                            if (toolItem != null) { toolItem.Enabled = true; }
                        }
                        _openForms.Remove(form);    // フォーム一覧に保存。
                        form.Dispose();             // ダイアログリソースを破棄
                    };

                    // ダイアログ表示。
                    form.Show();

                    // フォーム一覧に保存。
                    _openForms.Add(form);
                }
            }
        }

        /// <summary>
        /// ファイルを指定して、パラメータ設定ダイアログを表示します。
        /// </summary>
        private void OpenParameterFile(params string[] commands)
        {
            // 画面生成の制限
            if (ViewFormMaxCount <= _openForms.Count)
            {
                ShowTopMostErrorMessage(Operation.Properties.Resources
                    .Launcher_BeyondNumberOfScreensDisplayed, MessageBoxIcon.Warning);
                return;
            }

            // Runs only without commands: when commands are supplied it returns, so shortcuts or
            // arguments that carry commands do not open a file this way.
            if (commands != null && commands.Length > 0) { return; }

            try
            {
                string file = string.Empty;

                // 設定ファイル読み込み用のダイアログを構成します。
                using (var dialog = new OpenFileDialog())
                {
                    // 開くファイルのフィルタを設定
                    dialog.Filter = Operation.Properties.Resources.Launcher_SettingFileFilter;
                    dialog.CheckFileExists = true;
                    dialog.CheckPathExists = true;
                    dialog.AutoUpgradeEnabled = true;
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK) { file = dialog.FileName; }
                }

                // Stays empty when the dialog was cancelled, and then no form is created.
                if (!string.IsNullOrEmpty(file))
                {
                    // パラメータ設定Form
                    var form = new ParameterSettingForm(file, this.GetDevice);
                    form.Icon = this.Icon;
                    form.FormClosed += delegate
                        {
                            _openForms.Remove(form);    // フォーム一覧に保存。
                            form.Dispose();             // ダイアログリソースを破棄
                        };

                    // ダイアログ表示。
                    form.Show();

                    // フォーム一覧に保存。
                    _openForms.Add(form);
                }
            }
            catch (Exception ex)
            {
                TraceLog.TraceError(ex);
                string format = string.Format(Operation.Properties.Resources.Shared_FailedFileReadFormat,
                    ex.Message);
                MessageBox.Show(this, format, AppConfigUtil.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ウィザードで本装置を選択して、パラメータパネルを表示します。
        /// </summary>
        private void SelectDeviceParameter(params string[] commands)
        {
            // 画面生成の制限
            if (ViewFormMaxCount <= _openForms.Count)
            {
                ShowTopMostErrorMessage(Operation.Properties.Resources
                    .Launcher_BeyondNumberOfScreensDisplayed, MessageBoxIcon.Warning);
                return;
            }

            // Also ignores calls that carry commands; the device is chosen through the wizard
            // instead.
            if (commands != null && commands.Length > 0) { return; }

            try
            {
                // ウィザードを開いて、指定した本機を取得する
                IDevice device = this.GetDeviceOnWizard();
                // A null device, from a cancelled wizard or an unknown model code, opens nothing.
                if ((device != null) && device.CanParameterConfig)
                {
                    // パラメータ設定Form
                    var form = new ParameterSettingForm(device, this.GetDevice);
                    form.Icon = this.Icon;
                    form.FormClosed += delegate
                    {
                        _openForms.Remove(form);    // フォーム一覧に保存。
                        form.Dispose();             // ダイアログリソースを破棄
                    };

                    // ダイアログ表示。
                    form.Show();

                    // フォーム一覧に保存。
                    _openForms.Add(form);
                }
            }
            catch (FileNotFoundException ex)
            {
                // Only FileNotFoundException is handled here; other exceptions from device
                // creation or form setup leave this method.
                TraceLog.TraceError(ex);
                string format = string.Format(Operation.Properties.Resources.Shared_FailedFileReadFormat,
                    ex.Message);
                MessageBox.Show(this, format, AppConfigUtil.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ウィザードを開き、選択した機器名を返します。
        /// </summary>
        /// <returns></returns>
        private IDevice GetDeviceOnWizard()
        {
            // Wizard errors are shown and swallowed, leaving modelCode empty; the code is still
            // passed to GetDevice, and the factories decide what that yields.
            string modelCode = string.Empty;

            try
            {
                modelCode = this.StartWizard();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppConfigUtil.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return this.GetDevice(modelCode);
        }


        private string StartWizard()
        {
            string modelCode = string.Empty;

            IDictionary<string, DeviceType> factoryDevices;
            // With exactly one factory offering exactly one configurable device, the selection
            // dialog is skipped and the wizard starts on that device; otherwise the user picks a
            // name and type first, and cancelling returns an empty code.
            if (DeviceManager.Factories.Count == 1
                    && DeviceManager.Factories[0].GetConfigureDevices().Count == 1)
            {
                factoryDevices = DeviceManager.Factories[0].GetConfigureDevices();
                modelCode = ManageWizard(factoryDevices.ElementAt(0).Key,
                    factoryDevices.ElementAt(0).Value, true);
            }
            else
            {
                using (var dialog = new DeviceSelecteDialog(string.Empty, DeviceType.Manual, false))
                {
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        modelCode = ManageWizard(dialog.GetSelectDeviceName(),
                            dialog.GetSelectDeviceType(), true);
                    }
                }
            }


            return modelCode;
        }

        private string ManageWizard(string deviceName, DeviceType type, bool isNext)
        {
            string modelCode = string.Empty;

            // The manager dialog is shown in a loop. OK opens the finish dialog, where OK accepts
            // the manager's model code and Retry reopens the manager with IsNext false; any other
            // result, including cancelling the manager, breaks out with whatever modelCode holds.
            using (var manageDialog = new DeviceWizardManagerDialog(deviceName, string.Empty))
            {
                manageDialog.IsNext = true;

                while (true)
                {
                    DialogResult managerResult = manageDialog.ShowDialog();
                    if (managerResult == DialogResult.OK)
                    {
                        using (var finishDialog = new WizardFinishDialog(manageDialog.GetModelCode(),
                            type, deviceName, false))
                        {
                            DialogResult finishResult = finishDialog.ShowDialog();
                            if (finishResult == DialogResult.OK)
                            {
                                modelCode = manageDialog.GetModelCode();
                            }
                            else if (finishResult == DialogResult.Retry)
                            {
                                manageDialog.IsNext = false;
                                // continue skips the break below and shows the manager dialog
                                // again.
                                continue;
                            }
                        }
                    }

                    break;
                }
            }

            return modelCode;
        }

        /// <summary>
        /// モデルコードから、機器を取得します。
        /// </summary>
        /// <param name="modelCode">モデルコード。</param>
        /// <returns></returns>
        private IDevice GetDevice(string modelCode)
        {
            // Asks each factory in order and returns the first non-null device, or null if none
            // recognises the code; if two factories could create it, the earlier one wins.
            IDevice device = null;
            foreach (IDeviceFactory factory in DeviceManager.Factories)
            {
                device = factory.Create(modelCode);
                if (device != null) { break; }
            }
            return device;
        }

        /// <summary>
        /// ダイアログ表示中の連続通信・バックグラウンド録画処理を中断・再開します。
        /// StartInterrupt() と FinishInterrupt() は必ず対で呼び出してください。
        /// </summary>
        private void StartInterrupt(object sender, EventArgs e)
        {
            // 連続通信を起動中なら、中断する。
            if (PeriodicCommunication.Instance.IsRunning)
            {
                // Recorded before pausing, so FinishInterrupt knows it has to restart.
                _wasPeriodicRun = true;
                PeriodicCommunication.Instance.Pause();

                // 中断完了まで待つ。
                const int waitSeconds = 10;
                TimeSpan timeout = TimeSpan.FromSeconds(waitSeconds);
                // Waits up to 10 seconds for the communication to become idle; if it does not, a
                // TimeoutException goes back to the form that raised the event, and
                // _wasPeriodicRun stays true, so a later FinishInterrupt still restarts.
                if (!PeriodicCommunication.Instance.WaitIdle(timeout))
                {
                    throw new TimeoutException(Operation.Properties.Resources
                        .Launcher_FailedInterrupt);
                }
            }
            else
            {
                // When nothing was running, the flag is cleared, so the matching FinishInterrupt
                // leaves communication stopped.
                _wasPeriodicRun = false;
            }
        }

        /// <summary>
        /// ダイアログ表示中の連続通信・バックグラウンド録画処理を中断・再開します。
        /// StartInterrupt() と FinishInterrupt() は対で必ず呼び出してください。
        /// </summary>
        private void FinishInterrupt(object sender, EventArgs e)
        {
            if (_wasPeriodicRun)
            {
                // Restarts with Start, then clears the flag, so a second FinishInterrupt in a row
                // does nothing.
                PeriodicCommunication.Instance.Start();
                _wasPeriodicRun = false;
            }
        }

        /// <summary>
        /// 入力/収集データ登録ダイアログを表示します。
        /// </summary>
        private void ShowDataEntryDialog(params string[] commands)
        {
            // The recorders are read once before the dialog, so the same list is used both to
            // build it and to write the entry file.
            var recorders = _operationConfig.DeviceConfig.GetIRecorders();

            using (var dialog = new EntryDataRegisterForm(_entryConfig, recorders))
            {
                dialog.Icon = this.Icon;
                DialogResult result = dialog.ShowDialog();
                string filePath = DirectoryHierarchy.GetEntryConfigFilePath();
                if (result == DialogResult.OK)
                {
                    // Group references to data that was deleted in the dialog are pruned before
                    // the write; then DeviceRecordsManager and the group drop-down texts are
                    // refreshed from the saved state.
                    try
                    {
                        // ファイル書き込み。
                        UpdateEntryGroup();
                        _entryConfig.WriteEntryConfigFile(filePath, recorders);
                        DeviceRecordsManager.Instance.SetEntryConfig(_entryConfig);

                        UpdateDropDownItemsOfGroup();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, AppConfigUtil.Title,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// グループ設定登録ダイアログを表示します。
        /// </summary>
        private void ShowGroupEntryDialog(params string[] commands)
        {
            using (var dialog = new EntryGroupRegisterForm(_entryConfig))
            {
                dialog.Icon = this.Icon;
                DialogResult result = dialog.ShowDialog();
                string filePath = DirectoryHierarchy.GetEntryConfigFilePath();
                // Only groups change in this dialog, so the file is written and the group
                // drop-down items are renamed and shown or hidden by CanTrendStorage.
                var recorders = _operationConfig.DeviceConfig.GetIRecorders();
                if (result == DialogResult.OK)
                {
                    try
                    {
                        // ファイル書き込み。
                        _entryConfig.WriteEntryConfigFile(filePath, recorders);

                        UpdateDropDownItemsOfGroup();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, AppConfigUtil.Title,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// 記録開始を実行する。
        /// </summary>
        private void RunRecording(params string[] commands)
        {
            // グループ設定内の記録データ設定の有無
            var groups = _entryConfig.EntryGroup.Groups
                .Where(item => item.EntryDatas.Any());
            // Validation covers only data that some group actually uses: each such entry must
            // belong to a device record that holds the very same device object and has a port. The
            // first failure shows an error, adds a summary record and returns before anything is
            // started or stopped.
            if (groups.Any())
            {
                // グループ設定内の記録データ設定の存在チェック
                var dataAll = groups.SelectMany(r => r.EntryDatas).Distinct();
                foreach (var record in dataAll)
                {
                    // ReferenceEquals, not Equals: the entry's recorder must be the same instance
                    // as a configured device.
                    DeviceConfigRecord target = _operationConfig.DeviceConfig.DeviceRecords.FirstOrDefault(
                        r => r != null && object.ReferenceEquals(r.Device, record.DeviceRecordConfig));
                    if ((target == null) || (target.PortConfig == null))
                    {
                        MessageBox.Show(this, Operation.Properties.Resources.Launcher_RecorderInvalidComm,
                            AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        // 要求された操作が完了しない理由
                        string failedMessage = string.Format(Definition.FailedStartMessageFormat,
                            Operation.Properties.Resources.Launcher_RecorderInvalidComm
                                .Replace(Environment.NewLine, Definition.Space));
                        SummaryManager.Instance.AddRecord(EventType.Error,
                            Classification.Recording, String.Empty, failedMessage);
                        return;
                    }
                }
            }

            // 連続通信が起動中かどうか
            if (PeriodicCommunication.Instance.IsRunning)
            {
                // Already running: ask for confirmation, then stop; any dialog result other than
                // No counts as consent.
                using (var _dialog = new TopMostConfirmMessageDialog(
                    Operation.Properties.Resources.Launcher_RecorderStopMessage))
                {
                    var result = _dialog.ShowDialog(this);
                    if (result != DialogResult.No) { PeriodicCommunication.Instance.Stop(); }
                }
            }
            // グループ設定内に記録データ設定の有無チェック
            else if (_entryConfig.EntryGroup.Groups.Any(item => item.EntryDatas.Count > 0))
            {
                // Not running, and at least one group has data: after confirmation, the alarm
                // sounds and the communication parameters are set up before Start.
                using (var _dialog = new TopMostConfirmMessageDialog(
                    Operation.Properties.Resources.Launcher_RecorderStartMessage))
                {
                    var result = _dialog.ShowDialog(this);
                    if (result != DialogResult.No)
                    {
                        // Refresh repaints the launcher before the setup below runs on this
                        // thread.
                        this.Refresh();

                        // Sound keys are registered before communication starts;
                        // AlarmManager_Update plays and stops sounds by the same keys.
                        InitializeSoundManager();
                        InitializePeriodicCommunication();

                        PeriodicCommunication.Instance.Start(); // 定周期通信開始
                    }
                }
            }
            else
            {
                // No group has any data, so there is nothing to record.
                MessageBox.Show(this, Operation.Properties.Resources.Launcher_Recording_GroupEmpty,
                    AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Shows a modal dialog owned by the launcher and disposes it once closed.
        /// </summary>
        private void ShowTopMostErrorMessage(string message, MessageBoxIcon iconType)
        {
            using (var dialog = new TopMostErrorMessageDialog(message, iconType)) { dialog.ShowDialog(this); }
        }

        /// <summary>
        /// グループ管理画面を開く。
        /// </summary>
        private void ShowGroupManager(params string[] commands)
        {
            // The recording forms need communication running: if it is stopped, RunRecording asks
            // to start it, and a refusal or failed validation leaves IsRunning false, so the
            // method returns.
            try
            {
                #region 録画開始チェック
                // 録画中でなければ、録画開始
                if (!PeriodicCommunication.Instance.IsRunning)
                {
                    RunRecording(commands);
                }
                // 録画停止中か録画に失敗していれば終了
                if (!PeriodicCommunication.Instance.IsRunning) { return; }
                #endregion

                // 画面生成の制限
                if (ViewFormMaxCount <= _openForms.Count)
                {
                    ShowTopMostErrorMessage(Operation.Properties.Resources
                        .Launcher_BeyondNumberOfScreensDisplayed, MessageBoxIcon.Warning);
                    return;
                }

                // Cursor.Current is reset in finally; the catch also sets the form's Cursor
                // property back before the message box.
                Cursor.Current = Cursors.WaitCursor;

                // 録画のグループ管理クラスを作成
                var groupManager = new GroupStatusManagerForm(_entryConfig.EntryGroup, ReflectEntryConfig);
                groupManager.Icon = this.Icon;
                groupManager.FormClosed += (sender, e) =>
                    {
                        // On close, the button is enabled only if recording still runs, matching
                        // UpdateManageOfRecorderMenu, which also keeps it disabled while any
                        // GroupStatusManagerForm is tracked.
                        groupManagerToolButton.Enabled = PeriodicCommunication.Instance.IsRunning;
                        _openForms.Remove(groupManager);
                        groupManager.Dispose();
                    };

                // Disabled while the manager is open, so the button cannot open a second one.
                groupManagerToolButton.Enabled = false;
                groupManager.Show();

                _openForms.Add(groupManager);
            }
            catch (Exception ex)
            {
                // エラーログ表示
                TraceLog.TraceError(ex);
                this.Cursor = Cursors.Default;
                string message = string.Format(Operation.Properties.Resources.Shared_FailedDisplayStartFormat,
                    ex.Message);
                MessageBox.Show(this, message, AppConfigUtil.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 警報モニタを開く。
        /// </summary>
        private void ShowAlarmManager(params string[] commands)
        {
            try
            {
                #region 録画開始チェック
                // 録画中でなければ、録画開始
                if (!PeriodicCommunication.Instance.IsRunning)
                {
                    RunRecording(commands);
                }
                // 録画停止中か録画に失敗していれば終了
                if (!PeriodicCommunication.Instance.IsRunning) { return; }
                #endregion

                // 画面生成の制限
                if (ViewFormMaxCount <= _openForms.Count)
                {
                    ShowTopMostErrorMessage(Operation.Properties.Resources
                        .Launcher_BeyondNumberOfScreensDisplayed, MessageBoxIcon.Warning);
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                // 警報管理クラスを作成
                var alarmForm = new AlarmViewForm();
                alarmForm.Icon = this.Icon;
                alarmForm.FormClosed += (sender, e) =>
                {
                    // Same pattern as the group manager: one alarm window from the button,
                    // re-enabled on close only while recording is still running.
                    alarmManagerToolButton.Enabled = PeriodicCommunication.Instance.IsRunning;
                    _openForms.Remove(alarmForm);
                    alarmForm.Dispose();
                };

                alarmManagerToolButton.Enabled = false;
                alarmForm.Show();

                _openForms.Add(alarmForm);
            }
            catch (Exception ex)
            {
                // エラーログ表示
                TraceLog.TraceError(ex);
                Cursor = Cursors.Default;
                string message = string.Format(Operation.Properties.Resources.Shared_FailedDisplayStartFormat,
                    ex.Message);
                MessageBox.Show(this, message, AppConfigUtil.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// データメモリ設定画面を開く。
        /// </summary>
        private void ShowDataMemoryForm(params string[] commands)
        {
            try
            {
                #region 録画開始チェック
                // 録画中でなければ、録画開始
                if (!PeriodicCommunication.Instance.IsRunning)
                {
                    RunRecording(commands);
                }
                // 録画停止中か録画に失敗していれば終了
                if (!PeriodicCommunication.Instance.IsRunning) { return; }
                #endregion

                // 画面生成の制限
                if (ViewFormMaxCount <= _openForms.Count)
                {
                    ShowTopMostErrorMessage(Operation.Properties.Resources
                        .Launcher_BeyondNumberOfScreensDisplayed, MessageBoxIcon.Warning);
                    return;
                }

                // A group command such as Group1 is required; without commands, nothing opens once
                // the checks above have passed.
                if (commands.Length <= 0) { return; }

                Cursor.Current = Cursors.WaitCursor;

                {
                    int? groupNo = this.GetGroupNo(commands[0]);
                    if (groupNo != null)
                    {
                        // Group1 maps to Groups[0]; a number beyond the list raises an exception,
                        // which the catch below reports as a display failure.
                        var groupIndex = groupNo.Value - 1;

                        EntryGroupConfigRecord group = _entryConfig.EntryGroup.Groups[groupIndex];

                        var toolItem = this.GetSourceItemOfGroup(memorySettingToolButton, commands[0]);
                        // Disables only this group's drop-down entry; other groups can still open
                        // their own memory form.
                        if (toolItem != null) { toolItem.Enabled = false; }

                        // The form gets the storage worker for this group's GroupIndex from the
                        // shared thread manager.
                        DataMemoryWorker worker = DataStorageThreadManager.Instance
                            .GetDataMemoryWorker(group.GroupIndex);

                        var memoryForm = new DataMemoryConfigForm(group, worker);
                        memoryForm.Icon = this.Icon;
                        memoryForm.FormClosed += (sender, e) =>
                        {
                            if (toolItem != null) { toolItem.Enabled = true; }
                            _openForms.Remove(memoryForm);
                            memoryForm.Dispose();
                        };
                        memoryForm.Show();

                        _openForms.Add(memoryForm);
                    }
                }
            }
            catch (Exception ex)
            {
                // エラーログ表示
                TraceLog.TraceError(ex);
                Cursor = Cursors.Default;
                string message = string.Format(Operation.Properties.Resources.Shared_FailedDisplayStartFormat,
                    ex.Message);
                MessageBox.Show(this, message, AppConfigUtil.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// トレンドビューアを開く。
        /// </summary>
        private void ShowTrendViewer(params string[] commands)
        {
            try
            {
                #region 録画状態チェック
                // 録画中でなければ、録画開始
                if (!PeriodicCommunication.Instance.IsRunning)
                {
                    RunRecording(commands);
                }
                // 録画停止中か録画に失敗していれば終了
                if (!PeriodicCommunication.Instance.IsRunning) { return; }
                #endregion

                // 画面生成の制限
                if (ViewFormMaxCount <= _openForms.Count)
                {
                    ShowTopMostErrorMessage(Operation.Properties.Resources
                        .Launcher_BeyondNumberOfScreensDisplayed, MessageBoxIcon.Warning);
                    return;
                }

                if (commands.Length <= 0) { return; }

                Cursor.Current = Cursors.WaitCursor;

                {
                    int? groupNo = this.GetGroupNo(commands[0]);
                    if (groupNo != null)
                    {
                        var groupIndex = groupNo.Value - 1;
                        EntryGroupConfigRecord group = _entryConfig.EntryGroup.Groups[groupIndex];

                        var toolItem = this.GetSourceItemOfGroup(trendToolButton, commands[0]);
                        // For trends, the form opens only when the matching drop-down child was
                        // found.
                        if (toolItem != null)
                        {
                            toolItem.Enabled = false;

                            var trendViewer = new Recorder.TrendViewForm(group);
                            trendViewer.Icon = this.Icon;
                            trendViewer.FormClosed += (sender, e) =>
                            {
                                if (toolItem != null) { toolItem.Enabled = true; }
                                _openForms.Remove(trendViewer);
                                trendViewer.Dispose();
                            };
                            trendViewer.Show();

                            _openForms.Add(trendViewer);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // エラーログ表示
                TraceLog.TraceError(ex);
                Cursor = Cursors.Default;
                string message = string.Format(Operation.Properties.Resources.Shared_FailedDisplayStartFormat,
                    ex.Message);
                MessageBox.Show(this, message, AppConfigUtil.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// データ一覧を表示する。
        /// </summary>
        private void ShowDataList(params string[] commands)
        {
            #region 録画状態チェック
            // 録画中でなければ、録画開始
            if (!PeriodicCommunication.Instance.IsRunning)
            {
                RunRecording(commands);
            }
            // 録画停止中か録画に失敗していれば終了
            if (!PeriodicCommunication.Instance.IsRunning) { return; }
            #endregion

            // 画面生成の制限
            if (ViewFormMaxCount <= _openForms.Count)
            {
                ShowTopMostErrorMessage(Operation.Properties.Resources.Launcher_BeyondNumberOfScreensDisplayed,
                    MessageBoxIcon.Warning);
                return;
            }

            if (commands.Length <= 0) { return; }

            {
                int? groupNo = this.GetGroupNo(commands[0]);
                if (groupNo != null)
                {
                    // Group numbers are 1-based: Group2 selects Groups[1] and DropDownItems[1].
                    var groupIndex = groupNo.Value - 1;
                    EntryGroupConfigRecord group = _entryConfig.EntryGroup.Groups[groupIndex];

                    var toolItem = this.GetSourceItemOfGroup(dataListToolButton, commands[0]);
                    toolItem.Enabled = false;

                    var dataViewer = new DataViewForm(group);
                    dataViewer.Icon = this.Icon;
                    dataViewer.FormClosed += (sender, e) =>
                    {
                        toolItem.Enabled = true;
                        _openForms.Remove(dataViewer);
                        dataViewer.Dispose();
                    };
                    dataViewer.Show();

                    _openForms.Add(dataViewer);
                }
            }
        }

        /// <summary>
        /// 解析ファイルを指定して開く。
        /// </summary>
        private void OpenAnalysisFile(params string[] commands)
        {
            // 画面生成の制限
            if (ViewFormMaxCount <= _openForms.Count)
            {
                ShowTopMostErrorMessage(Operation.Properties.Resources.Launcher_BeyondNumberOfScreensDisplayed,
                    MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // ダイアログのフィルター作成
                string extensions = string.Empty;
                // Each analyzer adds ';*' plus its extension; analyzers with .abc and .xyz give
                // ';*.abc;*.xyz', which is appended to the resource filter text.
                var analyzers = DeviceManager.Analyzer;
                foreach (IAnalyzer analyzer in analyzers)
                {
                    extensions += String.Format(";*{0}", analyzer.SupportExtension);
                }

                var zipAnalyzeInfos = new List<ZipAnalyzeInfo>();

                // 履歴ファイルを読み込む。
                string[] files = new string[0];
                // Files come from the commands when there are any, for example from an
                // Analyzer.OpenFile expression built by ExecuteArgs; otherwise from a multi-select
                // dialog, and cancelling returns before anything is shown.
                if (commands != null && commands.Length > 0)
                {
                    files = commands;
                }
                else
                {
                    using (var dialog = new OpenFileDialog())
                    {
                        dialog.Filter = Operation.Properties.Resources.Launcher_OpenFileFilter + extensions;
                        dialog.CheckFileExists = true;
                        dialog.CheckPathExists = true;
                        dialog.AutoUpgradeEnabled = true;
                        dialog.Multiselect = true;
                        DialogResult result = dialog.ShowDialog();
                        if (result == DialogResult.OK) { files = dialog.FileNames; }
                        else { return; }
                    }
                }

                bool isValidate = true;

                // The progress form is shown modeless at the launcher's position, with no cancel
                // button, while the reading below runs on the UI thread.
                var progressForm = new ProgressBarForm();
                progressForm.ProgressFormTitle = Operation.Properties.Resources
                    .Launcher_ReadingAnalyzeFileHeader;
                progressForm.ProgressStatusLabel = "Reading...";
                progressForm.CancelButtonVisible = false;   //  表示なし

                // メインフォームの上にプログレスを表示
                progressForm.StartPosition = FormStartPosition.Manual;
                progressForm.Location = this.Location;
                var progressTask = Task.FromResult(0);
                progressForm.Show(this);    // Mono: 画面は UI スレッドでのみ表示できる

                //一度にブロックが飛んでくるので、プログレスを表示準備のため少し待つ
                Thread.Sleep(500);

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    this.Refresh();
                    // The launcher is minimized and disabled while the files are read, and the
                    // finally block restores it whether or not reading succeeds.
                    this.WindowState = FormWindowState.Minimized;
                    this.Enabled = false;
                    GC.Collect();

                    #region データファイルの検証
                    // All files are validated first; if any check fails, nothing is read, and the
                    // warning is shown after the finally block has restored the launcher.
                    isValidate = FileAnalyzer.ValidateFiles(files, analyzers.ToArray(), 0, 0, 0);
                    #endregion

                    if (isValidate)
                    {
                        // Read may return several ZipAnalyzeInfo objects, and each one becomes its
                        // own trend window.
                        zipAnalyzeInfos.AddRange(FileAnalyzer.Read(files, analyzers.ToArray()));

                        int cnt = 0;
                        foreach (ZipAnalyzeInfo info in zipAnalyzeInfos)
                        {
                            // 画面生成の制限があればループを抜ける
                            if (ViewFormMaxCount <= _openForms.Count)
                            {
                                // The limit is checked again for each window, so reading five
                                // files with eight forms already open shows two windows and then
                                // warns.
                                ShowTopMostErrorMessage(Operation.Properties.Resources
                                    .Launcher_BeyondNumberOfScreensDisplayed, MessageBoxIcon.Warning);
                                break;
                            }

                            var form = new Analyzer.TrendViewForm(info);
                            form.Icon = this.Icon;
                            form.OpenFile_Click += delegate
                            {
                                // Open File in a trend window runs Analyzer.OpenFile again with
                                // this call's commands: the same files when they came from
                                // commands, or the file dialog when commands were empty.
                                OperationFunction openFile = OperationID.GetFunction("Analyzer", "OpenFile");
                                if (openFile != null) { openFile.Execute(commands); }
                            };
                            form.FormClosed += delegate
                            {
                                _openForms.Remove(form);    // フォーム一覧に保存。
                                form.Dispose();             // ダイアログリソースを破棄
                                GC.Collect();
                            };

                            form.Show();
                            // Cascades the windows by 20 pixels per step: the third window is
                            // moved 40 right and 40 down from where Show placed it.
                            form.Location = new Point(form.Location.X + 20 * cnt, form.Location.Y + 20 * cnt);
                            ++cnt;

                            _openForms.Add(form);       // フォーム一覧に保存。
                        }
                    }
                }
                finally
                {
                    // Closing the progress form is posted with BeginInvoke, so it runs from the
                    // message loop after the current work on this thread.
                    progressForm.BeginInvoke(new System.Action(() =>
                        {
                            progressForm.Close();
                            progressForm.Dispose();
                            progressForm = null;
                        }));

                    //プログレスバーが閉じるのを待つ
                    progressTask.Wait();

                    this.Enabled = true;
                    WindowState = FormWindowState.Normal;

                    // Setting and then clearing TopMost on each tracked form brings them in front
                    // of other windows once the launcher is restored.
                    foreach (var f in _openForms)
                    {
                        f.TopMost = true;
                        f.TopMost = false;
                    }
                }

                // The validation warning is shown without an owner window, after the launcher has
                // been re-enabled.
                if (!isValidate)
                {
                    MessageBox.Show(Operation.Properties.Resources.Shared_FailedFileValidateMessage,
                        AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                // エラーログ表示
                TraceLog.TraceError(ex);
                Cursor = Cursors.Default;
                string message = string.Format(Operation.Properties.Resources.Shared_FailedFileReadFormat,
                    ex.Message);
                MessageBox.Show(this, message, AppConfigUtil.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        
        /// <summary>
        /// 自動データ収集の設定ダイアログを表示する。
        /// </summary>
        private void ShowCollectionConfigDialog(params string[] commands)
        {
            // Modal edit of AutoCollectionConfig; the operation config is written only on OK, and
            // a write error is not caught here.
            using (var dialog = new AutoCollectionConfigDialog(_operationConfig.AutoCollectionConfig))
            {
                DialogResult dialogResult = dialog.ShowDialog();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // ファイル書き込み。
                    _operationConfig.WriteFile(DirectoryHierarchy.GetOperationConfigFilePath());
                }
            }
        }

        /// <summary>
        /// 自動データ収集を実行する。
        /// </summary>
        private void RunAutoCollection(params string[] commands)
        {
            // 起動中チェック
            if (!AutoCollectionManager.Instance.IsRunning)
            {
                // Toggle. When stopped, confirmation starts collection with the saved config,
                // switches the button to its stop image and text, and locks the settings button;
                // when running, confirmation stops it and reverses those changes. Any result other
                // than No counts as consent.
                using (var _dialog = new TopMostConfirmMessageDialog(Operation.Properties.Resources.Launcher_ConfirmAutoCollectionStartMessage))
                {
                    var result = _dialog.ShowDialog(this);
                    if (result != DialogResult.No)
                    {
                        AutoCollectionManager.Instance.Start(_operationConfig.AutoCollectionConfig); // 自動データ収集を開始

                        autoCollectionToolButton.Image = Properties.Resources.AutoCollectionStop;
                        autoCollectionToolButton.ToolTipText = Operation.Properties.Resources.Launcher_CollectionStopText;
                        // 自動データ収集中は、設定を変更不可にする
                        collectionConfigToolButton.Enabled = false;
                    }
                }
            }
            // 起動中の場合
            else
            {
                using (var _dialog = new TopMostConfirmMessageDialog(
                    Operation.Properties.Resources.Launcher_ConfirmAutoCollectionStopMessage))
                {
                    var result = _dialog.ShowDialog(this);
                    if (result != DialogResult.No)
                    {
                        AutoCollectionManager.Instance.Stop(); // 自動データ収集を停止

                        autoCollectionToolButton.Image = Properties.Resources.AutoCollection;
                        autoCollectionToolButton.ToolTipText = Operation.Properties.Resources.Launcher_CollectionStartText;
                        // 自動データ収集停止後に、設定変更可にする
                        collectionConfigToolButton.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// サマリーを表示します。
        /// </summary>
        private void ShowSummary(params string[] commands)
        {
            // 画面生成の制限
            if (ViewFormMaxCount <= _openForms.Count)
            {
                ShowTopMostErrorMessage(Operation.Properties.Resources.Launcher_BeyondNumberOfScreensDisplayed,
                    MessageBoxIcon.Warning);
                return;
            }

            // SummaryForm gets a callback that writes the whole operation config, so changes to
            // SummaryConfig can be saved from inside the form.
            SummaryConfig config = _operationConfig.SummaryConfig;

            var form = new SummaryForm(config, () => { _operationConfig.WriteFile(DirectoryHierarchy.GetOperationConfigFilePath()); });
            form.Icon = this.Icon;
            form.FormClosed += (senderObject, eventArgs) =>
            {
                // サマリーの起動ボタン有効化
                summaryToolButton.Enabled = true;

                // フォーム一覧に保存してるフォームを削除。
                _openForms.Remove(form);

                // ダイアログリソースを破棄
                form.Dispose();
            };

            // サマリーの起動ボタン無効化
            summaryToolButton.Enabled = false;

            // フォーム一覧に保存。
            _openForms.Add(form);

            // ダイアログ表示。
            form.Show();

        }


        /// <summary>
        /// バージョンダイアログを表示します。
        /// </summary>
        private void ShowAbout(params string[] commands)
        {
            // Modal; the dialog is disposed when it closes.
            using (var dialog = new VersionDialog()) { dialog.ShowDialog(); }
        }

        /// <summary>
        /// Searches the top-level items of every ToolStrip on the form for an ILauncherItem whose
        /// Name equals the saved SourceItem. Drop-down children carry their parent's Name, so a
        /// record with commands is resolved further to the child whose Commands equal them element
        /// by element, such as {Group2} under the trend button. Returns null when nothing matches.
        /// </summary>
        private ILauncherItem FindLauncherItem(FavoriteConfigRecord record)
        {
            ToolStripItem target = this.Controls.OfType<ToolStrip>()
                .SelectMany(r => r.Items.Cast<ToolStripItem>())
                .Where(r => r is ILauncherItem)
                .FirstOrDefault(r => r.Name == record.SourceItem);
            if (record.Commands.Length > 0)
            {
                LauncherDropDownButton launcherDropDownItem = target as LauncherDropDownButton;
                if (launcherDropDownItem != null)
                {
                    return launcherDropDownItem.DropDownItems.Cast<ILauncherItem>().FirstOrDefault(
                        r => record.Commands.SequenceEqual(r.Commands));
                }
            }

            return target as ILauncherItem;
        }

        /// <summary>
        /// Records with no matching item are skipped, such as a group or device entry that no
        /// longer exists.
        /// </summary>
        private void ApplyFavorite(FavoriteConfig favorite)
        {
            ILauncherItem target;
            foreach (FavoriteConfigRecord record in favorite.Records)
            {
                target = this.FindLauncherItem(record);
                if (target != null) { this.AddFavorite(target); }
            }
        }
        /// <summary>
        /// Rebuilds the whole favourite list from the bookmark strip's current items, in strip
        /// order, and saves it; each record stores the source item's Name and Commands, which
        /// FindLauncherItem matches on the next start.
        /// </summary>
        private void SaveFavorite()
        {
            var favorite = new FavoriteConfig();
            foreach (ToolStripItem favoriteItem in this.BookmarkToolStrip.Items)
            {
                if (favoriteItem is LauncherButtonClone)
                {
                    var buttonClone = (LauncherButtonClone)favoriteItem;
                    var launcherItem = (ToolStripItem)buttonClone.LauncherItem;
                    var record = new FavoriteConfigRecord();
                    record.SourceItem = launcherItem.Name;
                    record.Commands = buttonClone.LauncherItem.Commands;
                    favorite.Records.Add(record);
                }
                else if (favoriteItem is LauncherDropDownButtonClone)
                {
                    var dropDownButtonClone = (LauncherDropDownButtonClone)favoriteItem;
                    var launcherItem = (ToolStripItem)dropDownButtonClone.LauncherItem;
                    var record = new FavoriteConfigRecord();
                    record.SourceItem = launcherItem.Name;
                    record.Commands = dropDownButtonClone.LauncherItem.Commands;
                    favorite.Records.Add(record);
                }
            }
            favorite.Save();
        }

        /// <summary>
        /// Dispatches to the overload for the concrete type; a LauncherItem taken from a drop-down
        /// becomes a LauncherButtonClone. Saving is skipped while the window handle does not exist
        /// yet.
        /// </summary>
        private void AddFavorite(ILauncherItem launcherItem)
        {
            if (launcherItem is LauncherButton) { AddFavorite((LauncherButton)launcherItem); }
            else if (launcherItem is LauncherDropDownButton) { AddFavorite((LauncherDropDownButton)launcherItem); }
            else if (launcherItem is LauncherItem) { AddFavorite((LauncherItem)launcherItem); }
            if (this.IsHandleCreated) { this.SaveFavorite(); }
        }

        private void AddFavorite(LauncherButton button)
        {
            // Each clone gets FavoriteItem_MouseUp for its right-click menu; RemoveFavorite
            // detaches the handler again.
            var _clone = new LauncherButtonClone(button);
            _clone.MouseUp += FavoriteItem_MouseUp;
            this.BookmarkToolStrip.Items.Add(_clone);
        }

        private void AddFavorite(LauncherDropDownButton dropDown)
        {
            var _clone = new LauncherDropDownButtonClone(dropDown);
            _clone.MouseUp += FavoriteItem_MouseUp;
            this.BookmarkToolStrip.Items.Add(_clone);
        }
        private void AddFavorite(LauncherItem item)
        {
            var _clone = new LauncherButtonClone(item);
            _clone.MouseUp += FavoriteItem_MouseUp;
            this.BookmarkToolStrip.Items.Add(_clone);
        }

        /// <summary>
        /// Only favourite clones are removed and disposed, but the list is saved afterwards in any
        /// case once the handle exists.
        /// </summary>
        private void RemoveFavorite(ToolStripItem clone)
        {
            if (clone is LauncherButtonClone || clone is LauncherDropDownButtonClone || clone is LauncherItemClone)
            {
                this.BookmarkToolStrip.Items.Remove(clone);
                clone.MouseUp -= FavoriteItem_MouseUp;
                clone.Dispose();
            }
            if (this.IsHandleCreated) { this.SaveFavorite(); }
        }

        private void CreateShortcut(string path, OperationFunction function, params string[] commands)
        {
            this.CreateShortcut(path, function.ToExpression(commands));
        }

        /// <summary>
        /// Creates a .lnk file through the WshShell COM object: the target is this executable, the
        /// arguments are the given strings joined with spaces, and the working directory is the
        /// current one. When the shortcut is started, Launcher_Load passes those arguments to
        /// ExecuteArgs.
        /// </summary>
        private void CreateShortcut(string path, params string[] args)
        {
            Type type = typeof(IWshRuntimeLibrary.WshShell);
            if (type != null)
            {
                dynamic shellObject = Activator.CreateInstance(type);
                try
                {
                    try
                    {
                        // WshShortcut
                        dynamic shortcut = shellObject.CreateShortcut(path);
                        try
                        {
                            shortcut.TargetPath = Application.ExecutablePath;
                            shortcut.Arguments = string.Join(" ", args);
                            shortcut.WorkingDirectory = Environment.CurrentDirectory;
                            shortcut.Save();
                        }
                        finally
                        {
                            // COM objects are released in finally blocks, the shortcut before the
                            // shell object, even when setting properties or Save throws.
                            if (Marshal.IsComObject(shortcut)) { Marshal.ReleaseComObject(shortcut); }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from creating or saving the shortcut are shown to the user and
                        // not rethrown.
                        MessageBox.Show(this, ex.Message, AppConfigUtil.Title,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    if (Marshal.IsComObject(shellObject)) { Marshal.ReleaseComObject(shellObject); }
                }
            }
        }

        /// <summary>
        /// The function must exist; both right-click handlers hide the shortcut entries when
        /// GetFunction returns null, so this is reached only for registered items.
        /// </summary>
        private void CreateShortcutToDesktop(ILauncherItem launcherItem)
        {
            OperationFunction function = OperationID.GetFunction(launcherItem.MajorID, launcherItem.MinorID);
            string desktopFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string shortcutPath = Path.Combine(desktopFolder, function.GetShortcutName(launcherItem) + ".lnk");
            this.CreateShortcut(shortcutPath, function, launcherItem.Commands);
        }

        /// <summary>
        /// Same as the desktop variant, but the path comes from a save dialog that suggests the
        /// function's shortcut name with .lnk and asks before overwriting.
        /// </summary>
        private void CreateShortcutToCustom(ILauncherItem launcherItem)
        {
            OperationFunction function = OperationID.GetFunction(launcherItem.MajorID, launcherItem.MinorID);
            using (var dialog = new SaveFileDialog())
            {
                dialog.AddExtension = true;
                dialog.DefaultExt = ".lnk";
                dialog.FileName = function.GetShortcutName(launcherItem);
                dialog.Filter = Operation.Properties.Resources.CreateShortcut_SaveFileDialog_Filter;
                dialog.OverwritePrompt = true;
                dialog.RestoreDirectory = true;
                dialog.ValidateNames = true;
                DialogResult result = dialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    this.CreateShortcut(dialog.FileName, function, launcherItem.Commands);
                }
            }
        }


        /// <summary>
        /// 連続通信を実行中かどうかに従ってメニュー項目の有効無効、チェックマークを更新する
        /// </summary>
        private void UpdateManageOfRecorderMenu()
        {
            // Data, group, port and device registration are locked while recording; the group
            // manager and alarm monitor are enabled only while recording and while no such window
            // is tracked; the memory, trend and data-list drop-downs follow the recording state
            // directly.
            bool isRun = PeriodicCommunication.Instance.IsRunning;

            dataEntryToolButton.Enabled = !isRun;
            groupEntryToolButton.Enabled = !isRun;
            portRegisterToolButton.Enabled = !isRun;
            deviceRegisterToolButton.Enabled = !isRun;

            // グループ管理画面が開かれていなければ有効にし，
            // 開かれていれば無効にする
            this.groupManagerToolButton.Enabled = isRun && !_openForms.Any(
                item => (item is GroupStatusManagerForm));
            // 警報モニタ画面が開かれていなければ有効にし，
            // 開かれていれば無効にする
            this.alarmManagerToolButton.Enabled = isRun && !_openForms.Any(
                item => (item is AlarmViewForm));
            this.memorySettingToolButton.Enabled = isRun;

            this.trendToolButton.Enabled = isRun;
            this.dataListToolButton.Enabled = isRun;

            // While running, the recording button shows as checked with the stop image and text;
            // otherwise it shows the start image and text.
            recordingToolButton.Checked = isRun;
            recordingToolButton.Image = isRun ?
                Properties.Resources.RecordingStop : Properties.Resources.RecordingStart;
            recordingToolButton.ToolTipText = isRun ?
                Operation.Properties.Resources.Launcher_RecordingStopText :
                Operation.Properties.Resources.Launcher_RecordingStartText;
        }

        /// <summary>
        /// PeriodicCommunicationへ初期化で渡す，機器各々の初期化情報を生成します。
        /// </summary>
        /// <param name="config">確認対象の記録項目類</param>
        /// <returns></returns>
        private IDictionary<IRecorder, InitializeParams> CreateInitializeParams(
            EntryDataConfig config)
        {
            // One entry per distinct recorder that the entry data refers to: five entries spread
            // over two recorders give two entries. First throws if no device record holds that
            // exact recorder instance.
            var infos = new Dictionary<IRecorder, InitializeParams>();
            var recorders = config.EntryDatas.Select(r => r.DeviceRecordConfig).Distinct();
            foreach (IRecorder recorder in recorders)
            {
                var targetRecord = _operationConfig.DeviceConfig.DeviceRecords.First(
                    r => r != null && object.ReferenceEquals(r.Device, recorder));
                // The slave address, communication object and per-device timing all come from the
                // matching device record.
                byte slaveAddress = targetRecord.Address.GetSlaveAddress();
                var communication = targetRecord.CreateCommunication();
                var intervalTime = targetRecord.GetCommandInterval();  // 機器ごと
                var delayTime = targetRecord.GetDeviceDelay();  // 機器ごと
                var updateCycle = targetRecord.GetUpdateCycle();    // 機器ごと

                var initializeInfo = new InitializeParams(slaveAddress,
                    communication, intervalTime, delayTime, updateCycle);
                infos.Add(recorder, initializeInfo);
            }
            return infos;
        }

        /// <summary>
        /// Resets the per-device result data for every configured device, then hands the entry
        /// config and per-recorder parameters to PeriodicCommunication; RunRecording calls this
        /// just before Start.
        /// </summary>
        private void InitializePeriodicCommunication()
        {
            PeriodicComResultManager.Instance.InitializeDeviceComStatusResult((
                DeviceRecordsManager.Instance.DeviceConfigRecords.Select(item => item.Device)));
            PeriodicCommunication.Instance.Initialize(_entryConfig,
                CreateInitializeParams(_entryConfig.EntryData));
        }

        /// <summary>
        /// The communication events can arrive on another thread; this runs the menu update on the
        /// UI thread with Invoke, or directly when already there, and does nothing once the form is
        /// being disposed.
        /// </summary>
        private void UpdateManageOfRecorderMenuOnMainThread()
        {
            var action = new MethodInvoker(() =>
            {
                UpdateManageOfRecorderMenu();
            });

            if (!this.Disposing && !this.IsDisposed)  // クローズ処理中でないかどうか
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(action);
                }
                else
                {
                    action();
                }
            }
        }

        /// <summary>
        /// メインスレッド以外から、連続通信を開始した事をUIに反映させます。（MethodInvoker使用版）
        /// </summary>
        private void PeriodicCommunication_Start(object sender, EventArgs e)
        {
            UpdateManageOfRecorderMenuOnMainThread();
        }

        private void PeriodicCommunication_Stop(object sender, EventArgs e)
        {
            UpdateManageOfRecorderMenuOnMainThread();
        }

        /// <summary>
        /// 周期通信終了イベントハンドラ
        /// </summary>
        private void PeriodicCommunication_Finished(object sender, EventArgs e)
        {
            //データ記録履歴追加
            SummaryManager.Instance.AddRecord(EventType.Successful, Classification.Recording,
                String.Empty, Definition.SuccessStopMessageFormat);

            // 警報情報のクリア
            AlarmManager.Instance.ClearAlarmInfo();

            // Sounds are closed after the alarm info is cleared; InitializeSoundManager adds the
            // group sounds again on the next start.
            SoundManager.Instance.Close();

            // リアルタイムデータを格納しているデータマップをクリアする
            DataMap.Instance.Clear();

            // 記録一覧　またはユーザー認証が開いているかもしれないので，
            // 周期通信が終了したらそれらを閉じる
            this.Invoke(new MethodInvoker(() =>
            {
                // The matching forms are copied to an array first, because each Close runs a
                // FormClosed handler that removes the form from _openForms, which would change the
                // list during enumeration.
                Form[] closeForms = _openForms.Where(r => r.IsRecordingForm()).ToArray();
                foreach (Form target in closeForms) { target.Close(); }
            }));
        }

        /// <summary>
        /// Key shared by InitializeSoundManager and AlarmManager_Update; group 3 gives 'GroupNo.3'.
        /// </summary>
        private string CreateGroupKey(EntryGroupConfigRecord groupRecord)
        {
            return String.Format("GroupNo.{0}", groupRecord.GroupNumber);
        }

        /// <summary>
        /// 警報音を管理するSoundManagerクラスを初期化する。
        /// </summary>
        private void InitializeSoundManager()
        {
            // Registers one sound per group that has data and an alarm sound file, keyed by
            // CreateGroupKey.
            var groups = _entryConfig.EntryGroup.Groups.Where(r =>
                    r.EntryDatas.Any() && !string.IsNullOrEmpty(r.AlarmSoundFile));
            foreach (var group in groups)
            {
                string key = this.CreateGroupKey(group);
                SoundManager.Instance.Add(key, group.AlarmSoundFile);
            }
        }

        /// <summary>
        /// 警報管理情報更新時のイベントハンドラ
        /// 警報音の再生停止の判定などを行う
        /// </summary>
        private void AlarmManager_Update(object sender, EventArgs e)
        {
            // An alarm counts while it is occurring or not yet confirmed. For each group with data
            // and a sound file, the sound plays if any of its entry data has such an alarm,
            // matched by DataIndex against EntryDataIndex, and stops otherwise; for example, once
            // the last alarm of group 2 has ended and been confirmed, 'GroupNo.2' stops.
            var alarmInfos = AlarmManager.Instance.AlarmInfoList.Where(r => r.IsAccrual || !r.IsConfirmed);
            var groups = _entryConfig.EntryGroup.Groups.Where(r =>
                r.EntryDatas.Any() && !string.IsNullOrEmpty(r.AlarmSoundFile));
            foreach (EntryGroupConfigRecord group in groups)
            {
                string key = this.CreateGroupKey(group);
                var entryDatas = group.EntryDatas;
                bool isAccrual = entryDatas.Any(r => alarmInfos.Any(r2 => r.DataIndex == r2.EntryDataIndex));

                // 確認済みだったり警報の収束によって、警報音の再生を終了するかの判定
                if (isAccrual)
                {
                    SoundManager.Instance.Play(key);
                }
                else
                {
                    SoundManager.Instance.Stop(key);
                }
            }
        }

        /// <summary>
        /// The three group drop-downs use the same group list, each tied to its own Recorder
        /// function.
        /// </summary>
        private void CreateDropDownItemsOfGroup()
        {
            CreateDropDownItemsOfGroup(memorySettingToolButton, "Recorder", "DataMemory");
            CreateDropDownItemsOfGroup(trendToolButton, "Recorder", "TrendViewer");
            CreateDropDownItemsOfGroup(dataListToolButton, "Recorder", "DataList");
        }
        private void UpdateDropDownItemsOfGroup()
        {
            UpdateDropDownItemsOfGroup(memorySettingToolButton);
            UpdateDropDownItemsOfGroup(trendToolButton);
            UpdateDropDownItemsOfGroup(dataListToolButton);
        }
        /// <summary>
        /// Rebuilds the children from scratch, one per group in list order: each child copies the
        /// parent's Name, shows the group name, is available only when CanTrendStorage is set, and
        /// carries the command Group{GroupNumber}.
        /// </summary>
        private void CreateDropDownItemsOfGroup(
            LauncherDropDownButton launcherDropDown, string major, string minor)
        {
            launcherDropDown.DropDownItems.Clear();
            foreach (EntryGroupConfigRecord group in _entryConfig.EntryGroup.Groups)
            {
                var item = new LauncherItem();
                item.Name = launcherDropDown.Name;
                item.Text = group.GroupName;
                item.Available = group.CanTrendStorage;
                item.MajorID = major;
                item.MinorID = minor;
                item.Commands = new[] { string.Format("Group{0}", group.GroupNumber) };

                launcherDropDown.DropDownItems.Add(item);
            }
        }
        /// <summary>
        /// Renames existing children and shows or hides them in place, indexed by GroupIndex; no
        /// children are added or removed here, so the group count has to match what
        /// CreateDropDownItemsOfGroup built.
        /// </summary>
        private void UpdateDropDownItemsOfGroup(LauncherDropDownButton launcherDropDown)
        {
            foreach (EntryGroupConfigRecord group in _entryConfig.EntryGroup.Groups)
            {
                ToolStripItem item = launcherDropDown.DropDownItems[group.GroupIndex];
                item.Text = group.GroupName;
                item.Available = group.CanTrendStorage;
            }
        }

        /// <summary>
        /// Once the controls exist, attaches the right-click handler to every top-level item of
        /// every ToolStrip and to the drop-down children present at this point.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            var launcherItems = this.Controls.OfType<ToolStrip>()
                .SelectMany(r => r.Items.OfType<ToolStripItem>());
            foreach (ToolStripItem launcherItem in launcherItems)
            {
                launcherItem.MouseUp += LauncherItem_MouseUp;

                var dropDownButton = launcherItem as ToolStripDropDownButton;
                if (dropDownButton != null)
                {
                    foreach (ToolStripMenuItem menuItem in dropDownButton.DropDownItems)
                    {
                        menuItem.MouseUp += LauncherItem_MouseUp;
                    }
                }
            }
        }

        /// <summary>
        /// OnShown runs again first, so the launcher is activated and Shown is raised before any
        /// confirmation box appears. Two checks follow: recording and then auto collection each ask
        /// Yes/No, and No cancels the close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            OnShown(EventArgs.Empty);

            base.OnFormClosing(e);

            // 周期通信中に終了操作が行われたときに，
            // 周期通信を中断しても良いかどうかを確認
            if (PeriodicCommunication.Instance.IsRunning)
            {
                string message = Operation.Properties.Resources.Launcher_MessageBox_ClosingConfirm;
                DialogResult result = MessageBox.Show(this, message,
                    AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // 自動データ収集動作中に終了操作が行われたときに、
            // 自動データ収集を中断しても良いかどうかを確認
            if (AutoCollectionManager.Instance.IsRunning)
            {
                string message = Operation.Properties.Resources.Launcher_MessageBox_ClosingConfirm_AutoCollection;
                DialogResult result = MessageBox.Show(this, message,
                    AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// base.OnFormClosed raises FormClosed first, so Launcher_FormClosed closes all tracked
        /// forms before the event handlers are detached and running work is stopped.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            // 周期通信のイベント登録解除
            PeriodicCommunication.Instance.StartCommunication -= PeriodicCommunication_Start;
            PeriodicCommunication.Instance.StopCommunication -= PeriodicCommunication_Stop;
            PeriodicCommunication.Instance.Finished -= PeriodicCommunication_Finished;

            // 周期通信が実行中なら停止して，停止が完了するまで待つ
            if (PeriodicCommunication.Instance.IsRunning)
            {
                // Stop is followed by a loop that spins until IsRunning turns false, holding the
                // UI thread until communication has ended.
                PeriodicCommunication.Instance.Stop();
                while (PeriodicCommunication.Instance.IsRunning) { };

                // データ記録履歴追加
                SummaryManager.Instance.AddRecord(EventType.Successful, Classification.Recording,
                    String.Empty, Definition.SuccessStopMessageFormat);
            }

            // 自動データ収集が実行中なら停止して，停止が完了するまで待つ
            if (AutoCollectionManager.Instance.IsRunning)
            {
                // The same stop-and-spin sequence, for auto collection.
                AutoCollectionManager.Instance.Stop();
                while (AutoCollectionManager.Instance.IsRunning) { };
            }

            // システム時刻変更イベントの解除
            SystemEvents.TimeChanged -= SystemEvents_TimeChanged;

            // Last summary record, marking a normal end of the application.
            SummaryManager.Instance.AddRecord(EventType.Successful, Classification.Basis, String.Empty,
                Definition.SuccessEndMessageFormat);
        }

        /// <summary>
        /// Resets all five category buttons to the control colour before one of them is
        /// highlighted.
        /// </summary>
        private void ClearCategorySelect()
        {
            bookmarkToolButton.BackColor = SystemColors.Control;
            homeToolButton.BackColor = SystemColors.Control;
            parameterSettingToolButton.BackColor = SystemColors.Control;
            dataRecordingToolButton.BackColor = SystemColors.Control;
            dataAnalysisToolButton.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Clicking the category that is already shown does nothing; otherwise the highlight moves
        /// to this button and only the bookmark strip is shown.
        /// </summary>
        private void BookmarkToolButton_Click(object sender, EventArgs e)
        {
            // クリックされたボタンに応じて、表示するツールボタンを変更する。
            if (!BookmarkToolStrip.Visible)
            {
                this.ClearCategorySelect();
                bookmarkToolButton.BackColor = Color.PowderBlue;

                VisibleDownToolButton();
                BookmarkToolStrip.Visible = true;
            }
        }

        /// <summary>
        /// Same pattern for the Home strip.
        /// </summary>
        private void HomeToolButton_Click(object sender, EventArgs e)
        {
            // クリックされたボタンに応じて、表示するツールボタンを変更する。
            if (!homeToolStrip.Visible)
            {
                this.ClearCategorySelect();
                homeToolButton.BackColor = Color.PowderBlue;

                VisibleDownToolButton();
                homeToolStrip.Visible = true;
            }
        }

        /// <summary>
        /// Same pattern for the parameter-setting strip.
        /// </summary>
        private void ParameterSettingToolButton_Click(object sender, EventArgs e)
        {
            // クリックされたボタンに応じて、表示するツールボタンを変更する。
            if (!parameterSettingToolStrip.Visible)
            {
                this.ClearCategorySelect();
                parameterSettingToolButton.BackColor = Color.PowderBlue;

                VisibleDownToolButton();
                parameterSettingToolStrip.Visible = true;
            }
        }

        /// <summary>
        /// Same pattern for the recorder strip.
        /// </summary>
        private void DataRecordingToolButton_Click(object sender, EventArgs e)
        {
            // クリックされたボタンに応じて、表示するツールボタンを変更する。
            if (!recorderToolStrip.Visible)
            {
                this.ClearCategorySelect();
                dataRecordingToolButton.BackColor = Color.PowderBlue;

                VisibleDownToolButton();
                recorderToolStrip.Visible = true;
            }
        }

        /// <summary>
        /// Same pattern for the analyzer strip.
        /// </summary>
        private void DataAnalysisToolButton_Click(object sender, EventArgs e)
        {
            // クリックされたボタンに応じて、表示するツールボタンを変更する。
            if (!analyzerToolStrip.Visible)
            {
                this.ClearCategorySelect();
                dataAnalysisToolButton.BackColor = Color.PowderBlue;

                VisibleDownToolButton();
                analyzerToolStrip.Visible = true;
            }
        }

        /// <summary>
        /// Logs a clock change only when the seconds component of the gap since the last logged
        /// change exceeds 1: two events 5 seconds apart give |-5| = 5 and a record, while two
        /// events within the same second give 0 and none.
        /// </summary>
        private void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            if (Math.Abs((_systemChangedTime - DateTime.Now).Seconds) > 1)
            {
                SummaryManager.Instance.AddRecord(EventType.Successful, Classification.Time, string.Empty,
                        Definition.SuccessTimeChangedMessageFormat);

                _systemChangedTime = DateTime.Now;
            }
        }

        /// <summary>
        /// After the form is shown, Activate is called repeatedly for up to 1000 ms, until the
        /// active form is this one.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Stopwatch gos = Stopwatch.StartNew();
            while (!object.ReferenceEquals(Form.ActiveForm, this) && gos.ElapsedMilliseconds <= 1000)
            {
                this.Activate();
            }
        }

        /// <summary>
        /// Command-line arguments are handled once, after the first Shown: the handler posts
        /// ExecuteArgs with BeginInvoke so it runs once the form is up, then unsubscribes itself.
        /// The first argument, the executable path, is dropped.
        /// </summary>
        private void Launcher_Load(object sender, EventArgs e)
        {
            EventHandler _event = null;
            _event = (obj, ev) =>
            {
                // 起動パラメータの処理
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    string[] args = Environment.GetCommandLineArgs().Skip(1).ToArray();     // 自身のPath除外
                    if (args.Any()) { this.ExecuteArgs(args); }
                }));

                this.Shown -= _event;
            };

            this.Shown += _event;
        }

        /// <summary>
        /// Setting TopMost on and then off brings the launcher to the front without leaving it
        /// always on top.
        /// </summary>
        private void Launcher_Shown(object sender, EventArgs e)
        {
            // TopMost 状態をアクティブに切り替え
            this.Activate();
            this.TopMost = true;
            this.TopMost = false;
        }

        /// <summary>
        /// Closes the tracked forms one by one from the front; each form's FormClosed handler
        /// removes it from _openForms, and that is what shrinks the count and ends the loop.
        /// </summary>
        private void Launcher_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_openForms != null && _openForms.Count > 0)
            {
                while (_openForms.Count > 0) { _openForms.ElementAt(0).Close(); }
            }
        }

        /// <summary>
        /// A right-click on a launcher item stores the item in the context menu's Tag, where the
        /// menu handlers read it back through GetLauncherItem; the shortcut entry and its separator
        /// are shown only when a function is registered for the item's ID pair.
        /// </summary>
        private void LauncherItem_MouseUp(object sender, MouseEventArgs e)
        {
            var launcherItem = sender as ILauncherItem;
            if (launcherItem != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // コンテキストメニューに関連付け
                    this.launcherItemContextMenu.Tag = sender;

                    // ショートカット作成可能か
                    OperationFunction function = OperationID.GetFunction(launcherItem.MajorID, launcherItem.MinorID);
                    this.createShortcutMenuItem.Available = (function != null);

                    // Menuと同時に表示を切り替える
                    this.launcherMenuSeparator1.Available = this.createShortcutMenuItem.Available;

                    // コンテキストメニュー表示
                    this.launcherItemContextMenu.Show(Control.MousePosition);
                }
            }
        }
        /// <summary>
        /// Same for favourite clones, using their own menu; the shortcut check uses the original
        /// item behind the clone.
        /// </summary>
        private void FavoriteItem_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var clone = sender as ToolStripItem;
                if (clone is LauncherButtonClone || clone is LauncherDropDownButtonClone || clone is LauncherItemClone)
                {
                    // コンテキストメニューに関連付け
                    this.favoriteItemContextMenu.Tag = sender;

                    // ショートカット作成可能か
                    ILauncherItem launcherItem = this.GetLauncherItemFromFavorite(clone);
                    OperationFunction function = OperationID.GetFunction(launcherItem.MajorID, launcherItem.MinorID);
                    this.createFavoriteShortcutMenuItem.Available = (function != null);

                    // Menuと同時に表示を切り替える
                    this.favoriteMenuSeparator1.Available = createFavoriteShortcutMenuItem.Available;

                    // コンテキストメニュー表示
                    this.favoriteItemContextMenu.Show(Control.MousePosition);
                }
            }
        }
        /// <summary>
        /// Walks OwnerItem up to the first-level menu item, for example from the desktop entry
        /// under Create Shortcut to Create Shortcut itself, whose Owner is the context menu.
        /// </summary>
        private ToolStripItem GetTopLevelItem(ToolStripItem item)
        {
            if (item != null && item.OwnerItem != null)
            {
                return GetTopLevelItem(item.OwnerItem);
            }

            return item;
        }

        /// <summary>
        /// Returns the item stored in the Tag of the context menu that owns the clicked entry, or
        /// null when the Tag holds no ILauncherItem.
        /// </summary>
        private ILauncherItem GetLauncherItem(ToolStripMenuItem menuItem)
        {
            ToolStripItem topLevelItem = this.GetTopLevelItem(menuItem);
            var owner = topLevelItem.Owner as ContextMenuStrip;
            if (owner != null)
            {
                var launcherItem = owner.Tag as ILauncherItem;
                if (launcherItem != null)
                {
                    return launcherItem;
                }
            }

            return null;
        }

        /// <summary>
        /// The same lookup for the favourite menu, accepting only the three clone types.
        /// </summary>
        private ToolStripItem GetFavoriteItem(ToolStripMenuItem menuItem)
        {
            ToolStripItem topLevelItem = this.GetTopLevelItem(menuItem);
            var owner = topLevelItem.Owner as ContextMenuStrip;
            if (owner != null)
            {
                var favoriteItem = owner.Tag as ToolStripItem;
                if (favoriteItem != null)
                {
                    if (favoriteItem is LauncherButtonClone ||
                        favoriteItem is LauncherDropDownButtonClone ||
                        favoriteItem is LauncherItemClone)
                    {
                        return favoriteItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Unwraps a clone to the launcher item it was made from; any other item gives null.
        /// </summary>
        private ILauncherItem GetLauncherItemFromFavorite(ToolStripItem favoriteItem)
        {
            if (favoriteItem is LauncherButtonClone)
            {
                var buttonClone = (LauncherButtonClone)favoriteItem;
                return buttonClone.LauncherItem;
            }

            if (favoriteItem is LauncherDropDownButtonClone)
            {
                var dropDownButtonClone = (LauncherDropDownButtonClone)favoriteItem;
                return dropDownButtonClone.LauncherItem;
            }

            if (favoriteItem is LauncherItemClone)
            {
                var itemClone = (LauncherItemClone)favoriteItem;
                return itemClone.LauncherItem;
            }

            return null;
        }

        /// <summary>
        /// Adds the right-clicked item to the bookmark strip and saves the list; nothing here
        /// checks whether the item is already a favourite, so adding it twice gives two clones.
        /// </summary>
        private void addFavoriteMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            ILauncherItem launcherItem = this.GetLauncherItem(menuItem);
            if (launcherItem != null)
            {
                this.AddFavorite(launcherItem);
            }
        }

        /// <summary>
        /// Builds a desktop shortcut for the right-clicked item, named by its function.
        /// </summary>
        private void createShortcutDesktopMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            ILauncherItem launcherItem = this.GetLauncherItem(menuItem);
            if (launcherItem != null)
            {
                this.CreateShortcutToDesktop(launcherItem);
            }
        }

        private void createShortcutCustomMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            ILauncherItem launcherItem = this.GetLauncherItem(menuItem);
            if (launcherItem != null)
            {
                this.CreateShortcutToCustom(launcherItem);
            }
        }

        /// <summary>
        /// Removes the clone the favourite menu was opened on, then saves the list.
        /// </summary>
        private void removeFavoriteMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            ToolStripItem favoriteItem = this.GetFavoriteItem(menuItem);
            if (favoriteItem != null)
            {
                this.RemoveFavorite(favoriteItem);
            }
        }

        /// <summary>
        /// Shortcuts made from favourites use the original item's IDs and commands.
        /// </summary>
        private void createFavoriteShortcutDesktopMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            ToolStripItem favoriteItem = this.GetFavoriteItem(menuItem);
            if (favoriteItem != null)
            {
                ILauncherItem launcherItem = this.GetLauncherItemFromFavorite(favoriteItem);
                if (launcherItem != null)
                {
                    this.CreateShortcutToDesktop(launcherItem);
                }
            }
        }

        private void createFavoriteShortcutCustomMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            ToolStripItem favoriteItem = this.GetFavoriteItem(menuItem);
            if (favoriteItem != null)
            {
                ILauncherItem launcherItem = this.GetLauncherItemFromFavorite(favoriteItem);
                if (launcherItem != null)
                {
                    this.CreateShortcutToCustom(launcherItem);
                }
            }
        }

        /// <summary>
        /// Each device drop-down child opens Configure.SetParam with a DeviceN command.
        /// </summary>
        private void CreateDropDownItemsOfDevice()
        {
            CreateDropDownItemsOfDevice(settingToolButton, "Configure", "SetParam");
        }
        private void UpdateDropDownItemsOfDevice()
        {
            UpdateDropDownItemsOfDevice(settingToolButton);
        }

        /// <summary>
        /// One child per device record, null slots included, so child N always matches
        /// DeviceRecords[N] and the command Device{N}; a null or non-configurable record gives an
        /// empty, hidden child.
        /// </summary>
        private void CreateDropDownItemsOfDevice(
            LauncherDropDownButton launcherDropDown, string major, string minor)
        {
            launcherDropDown.DropDownItems.Clear();

            int deviceIndex = 0;
            foreach (DeviceConfigRecord item in _operationConfig.DeviceConfig.DeviceRecords)
            {
                var menuItem = new LauncherItem();
                menuItem.Name = launcherDropDown.Name;
                menuItem.Text = item != null && item.Device != null ? item.Device.DisplayName : string.Empty;
                menuItem.Available = item != null && item.Device != null && item.Device.CanParameterConfig; ;
                menuItem.MajorID = major;
                menuItem.MinorID = minor;
                menuItem.Commands = new[] { string.Format("Device{0}", deviceIndex) };

                launcherDropDown.DropDownItems.Add(menuItem);

                deviceIndex++;
            }
        }

        /// <summary>
        /// Records beyond the current children get new items, and existing children are renamed and
        /// shown or hidden in place. Afterwards, children beyond the license's DevicesLimit are
        /// removed from the end: with a limit of 4 and 6 records, items 4 and 5 are removed.
        /// </summary>
        private void UpdateDropDownItemsOfDevice(LauncherDropDownButton launcherDropDown)
        {
            int deviceIndex = 0;
            foreach (DeviceConfigRecord item in _operationConfig.DeviceConfig.DeviceRecords)
            {
                if (launcherDropDown.DropDownItems.Count <= deviceIndex)
                {
                    var menuItem = new LauncherItem();
                    menuItem.Name = launcherDropDown.Name;
                    menuItem.Text = item != null && (item.Device != null) ? item.Device.DisplayName : string.Empty;
                    menuItem.Available = item != null && item.Device != null && item.Device.CanParameterConfig; ;
                    menuItem.MajorID = "Configure";
                    menuItem.MinorID = "SetParam";
                    menuItem.Commands = new[] { string.Format("Device{0}", deviceIndex) };

                    launcherDropDown.DropDownItems.Add(menuItem);
                }
                else
                {
                    var menuItem = launcherDropDown.DropDownItems[deviceIndex];
                    menuItem.Text = item != null ? item.Device.DisplayName : string.Empty; ;
                    menuItem.Available = item != null && item.Device.CanParameterConfig;
                }

                deviceIndex++;
            }

            while (launcherDropDown.DropDownItems.Count > License.LicenseUtil.Info.Operation.DevicesLimit)
            {
                launcherDropDown.DropDownItems.RemoveAt(launcherDropDown.DropDownItems.Count - 1);
            }
        }
    }
}
