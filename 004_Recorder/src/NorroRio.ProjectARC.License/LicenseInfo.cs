/*
 * Holds license limits in four classes, and their properties can be set only through the
 * constructors. LicenseInfo bundles a license type with one object each for the operation,
 * recorder and analysis features. Callers read limits and switches from these objects.
 * RecorderLicenseInfo also derives the trend sample count a group may register.
 */
namespace NorroRio.ProjectARC.License
{
    /// <summary>
    /// ライセンスで許可された機能と上限の情報です。
    /// </summary>
    public class LicenseInfo
    {
        /// <summary>
        /// ライセンスの種類を取得します。
        /// </summary>
        public LicenseType Type { get; private set; }

        /// <summary>
        /// 運用機能の情報を取得します。
        /// </summary>
        public OperationLicenseInfo Operation { get; private set; }

        /// <summary>
        /// 記録機能の情報を取得します。
        /// </summary>
        public RecorderLicenseInfo Recorder { get; private set; }

        /// <summary>
        /// 解析機能の情報を取得します。
        /// </summary>
        public AnalysisLicenseInfo Analysis { get; private set; }

        /// <summary>
        /// <see cref="LicenseInfo"/>の新しいインスタンスを初期化します。
        /// </summary>
        public LicenseInfo(LicenseType type, OperationLicenseInfo operation, RecorderLicenseInfo recorder, AnalysisLicenseInfo analysis)
        {
            // The parts are stored as given, with no null check, so callers reaching Operation,
            // Recorder or Analysis depend on the creator passing all three.
            this.Type = type;
            this.Operation = operation;
            this.Recorder = recorder;
            this.Analysis = analysis;
        }
    }

    /// <summary>
    /// 運用機能のライセンス情報です。
    /// </summary>
    public class OperationLicenseInfo
    {
        /// <summary>
        /// 登録できる機器の数を取得します。
        /// </summary>
        public int DevicesLimit { get; private set; }

        /// <summary>
        /// FTP による自動収集が使えるかを取得します。
        /// </summary>
        public bool EnabledAutoDownloadFtp { get; private set; }

        /// <summary>
        /// 機器状態の画面が使えるかを取得します。
        /// </summary>
        public bool EnabledDeviceStatus { get; private set; }

        /// <summary>
        /// <see cref="OperationLicenseInfo"/>の新しいインスタンスを初期化します。
        /// </summary>
        public OperationLicenseInfo(int devicesLimit, bool enabledAutoDownloadFtp, bool enabledDeviceStatus)
        {
            // Stores the device limit and the two feature switches unchanged.
            this.DevicesLimit = devicesLimit;
            this.EnabledAutoDownloadFtp = enabledAutoDownloadFtp;
            this.EnabledDeviceStatus = enabledDeviceStatus;
        }
    }

    /// <summary>
    /// 記録機能のライセンス情報です。
    /// </summary>
    public class RecorderLicenseInfo
    {
        /// <summary>
        /// 登録できるトレンドのサンプル数の上限（表示サンプル数に上限がないとき）
        /// </summary>
        private const int RegisterTrendSamplesMaximum = 5400;

        /// <summary>
        /// 登録できるデータの数を取得します。
        /// </summary>
        public int DatasLimit { get; private set; }

        /// <summary>
        /// 登録できるグループの数を取得します。
        /// </summary>
        public int GroupsLimit { get; private set; }

        /// <summary>
        /// 1 つのグループに登録できるデータの数を取得します。
        /// </summary>
        public int GroupDatas { get; private set; }

        /// <summary>
        /// トレンドの記録間隔（秒）の上限を取得します。
        /// </summary>
        public int TrendIntervalLimit { get; private set; }

        /// <summary>
        /// トレンド表示を続けられるサンプル数を取得します。null は無制限です。
        /// </summary>
        public short? TrendSamples { get; private set; }

        /// <summary>
        /// データメモリに記録できるサンプル数を取得します。null は無制限です。
        /// </summary>
        public int? MemorySamples { get; private set; }

        /// <summary>
        /// <see cref="RecorderLicenseInfo"/>の新しいインスタンスを初期化します。
        /// </summary>
        public RecorderLicenseInfo(int datasLimit, int groupsLimit, int groupDatas, int trendIntervalLimit, short? trendSamples, int? memorySamples)
        {
            // Limits are stored without range checks, and a null trendSamples or memorySamples
            // stands for no limit.
            this.DatasLimit = datasLimit;
            this.GroupsLimit = groupsLimit;
            this.GroupDatas = groupDatas;
            this.TrendIntervalLimit = trendIntervalLimit;
            this.TrendSamples = trendSamples;
            this.MemorySamples = memorySamples;
        }

        /// <summary>
        /// グループに登録できるトレンドのサンプル数を取得します。表示できるサンプル数を超えることはありません。
        /// </summary>
        public int GetRegisterTrendSamples()
        {
            // The display limit caps the register limit: TrendSamples 3600 gives 3600, 8000 gives
            // 5400, and null falls back to 5400.
            return this.TrendSamples.HasValue ? System.Math.Min((int)this.TrendSamples.Value, RegisterTrendSamplesMaximum) : RegisterTrendSamplesMaximum;
        }
    }

    /// <summary>
    /// 解析機能のライセンス情報です。
    /// </summary>
    public class AnalysisLicenseInfo
    {
        /// <summary>
        /// 抽出機能が使えるかを取得します。
        /// </summary>
        public bool EnabledExtraction { get; private set; }

        /// <summary>
        /// <see cref="AnalysisLicenseInfo"/>の新しいインスタンスを初期化します。
        /// </summary>
        public AnalysisLicenseInfo(bool enabledExtraction)
        {
            // Stores whether extraction is allowed.
            this.EnabledExtraction = enabledExtraction;
        }
    }
}
