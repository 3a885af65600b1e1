/*
 * Returns fixed application settings: the title used as the message box caption, the display
 * culture name, and the supported communication kinds as combined serial and Ethernet flags. Each
 * property gives its constant on every read.
 */
using NorroRio.Communication;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// アプリケーションの構成情報を提供します。
    /// </summary>
    public static class AppConfigUtil
    {
        /// <summary>
        /// アプリケーションのタイトル（メッセージボックスの見出し）を取得します。
        /// </summary>
        public static string Title
        {
            get { return "ProjectARC"; }
        }

        /// <summary>
        /// アプリケーションが表示に使うカルチャ名を取得します。
        /// </summary>
        public static string Culture
        {
            get { return "ja-JP"; }
        }

        /// <summary>
        /// アプリケーションが対応する通信の種類を取得します。
        /// </summary>
        public static DeviceCommType SupportedCommunication
        {
            get { return DeviceCommType.Serial | DeviceCommType.Ethernet; }
        }
    }
}
