/*
 * Starts the launcher as a single instance. A named mutex turns away a second process, and the
 * thread culture is set from the application config. Device plugins, the operation config, the
 * entry config built from its recorders, and the favorites are then loaded in that order. Launcher
 * runs with the command-line args. Any exception during loading or inside Application.Run is
 * logged and shown as an error box, after which the process ends.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NorroRio.Log;
using NorroRio.ProjectARC.Recorder;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// アプリケーションのエントリ ポイントを提供します。
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// 機器プラグイン、動作設定、入力データ・グループ、お気に入りを読込み、ランチャーを起動します。
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            bool createdNew;
            // The mutex is held until the using block ends, which spans Application.Run, so the
            // whole session counts as the running instance.
            using (new Mutex(true, typeof(Program).FullName, out createdNew))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // 多重起動は禁止。
                if (!createdNew)
                {
                    MessageBox.Show(Properties.Resources.Program_AlreadyStarted, AppConfigUtil.Title,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Set before any config is read, so later formatting and resource lookups on this
                // thread use AppConfigUtil.Culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(AppConfigUtil.Culture);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(AppConfigUtil.Culture);

                try
                {
                    // 機器プラグインを先に読込む（動作設定の機器情報はファクトリーから作成される）。
                    DeviceManager.Factories.Count();

                    // Order matters: EntryConfig needs the recorders taken from this operation
                    // config's device settings.
                    var operationConfig = OperationConfig.ReadOperationConfigFile(DirectoryHierarchy.GetOperationConfigFilePath());
                    var entryConfig = EntryConfig.ReadEntryConfigFile(DirectoryHierarchy.GetEntryConfigFilePath(),
                        operationConfig.DeviceConfig.GetIRecorders());
                    var favoriteConfig = FavoriteConfig.ReadFavoriteConfigFile();
                    SummaryManager.Instance.ListMax = operationConfig.SummaryConfig.BufferSampleCount;

                    Application.Run(new Launcher(operationConfig, entryConfig, favoriteConfig, args));
                }
                catch (Exception ex)
                {
                    TraceLog.TraceError(ex);
                    MessageBox.Show(ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
