using NorroRio.Communication;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// 機器モデルを表します。実装は機器モデルのプラグインが提供します。
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        /// 利用者が付けた表示名を取得または設定します。
        /// </summary>
        string DisplayName { get; set; }

        /// <summary>
        /// 型番を取得します。
        /// </summary>
        string ModelCode { get; }

        /// <summary>
        /// 機器（シリーズ）名を取得します。
        /// </summary>
        string DeviceName { get; }

        /// <summary>
        /// 機器の種類を取得します。
        /// </summary>
        DeviceType DeviceType { get; }

        /// <summary>
        /// パラメータ設定ができるかどうかを取得します。
        /// </summary>
        bool CanParameterConfig { get; }

        /// <summary>
        /// 既定のコマンド間隔（ミリ秒）を取得します。
        /// </summary>
        int DefaultCommandInterval { get; }

        /// <summary>
        /// 既定の機器間隔（ミリ秒）を取得します。
        /// </summary>
        int DefaultDeviceDelay { get; }

        /// <summary>
        /// 既定のリトライ回数を取得します。
        /// </summary>
        int DefaultRetryCount { get; }

        /// <summary>
        /// 既定のタイムアウト（ミリ秒）を取得します。
        /// </summary>
        int DefaultTimeout { get; }

        /// <summary>
        /// 既定の更新周期（ミリ秒）を取得します。
        /// </summary>
        int DefaultUpdateCycle { get; }

        /// <summary>
        /// FTP サーバーを持つかどうかを取得します。
        /// </summary>
        bool HasFTPServer { get; }

        /// <summary>
        /// Web サイトを持つかどうかを取得します。
        /// </summary>
        bool HasWebSite { get; }

        /// <summary>
        /// 対応する通信の種類を取得します。
        /// </summary>
        DeviceCommType SupportedCommunication { get; }
    }
}
