/*
 * Builds the paths of the application's folders and files under the user's Documents folder. The
 * shared XML settings sit in a Config folder, and each group has its own subfolder there. That
 * subfolder holds the group's data memory, trend and data view settings and its trend data file.
 * Every path is recomputed on each call, and this code creates no folder on disk.
 */
using System;
using System.IO;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// アプリケーションが使うフォルダとファイルの場所を提供します。
    /// </summary>
    public static class DirectoryHierarchy
    {
        /// <summary>
        /// マイドキュメントの下のアプリケーションのフォルダ名
        /// </summary>
        private const string ApplicationDirectoryName = "ProjectARC";

        /// <summary>
        /// 設定ファイルのフォルダ名
        /// </summary>
        private const string ConfigDirectoryName = "Config";

        /// <summary>
        /// グループごとのフォルダ名の書式（{0}:グループ番号）
        /// </summary>
        private const string GroupDirectoryFormat = "Group{0:D2}";

        /// <summary>
        /// マイドキュメントの下のアプリケーションのフォルダを取得します。
        /// </summary>
        public static string MyDocumentsDirectory
        {
            get
            {
                // Gives Documents\ProjectARC for the current user, read from the system on every
                // access.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), ApplicationDirectoryName);
            }
        }

        /// <summary>
        /// 運用設定ファイルのパスを取得します。
        /// </summary>
        public static string GetOperationConfigFilePath()
        {
            return Path.Combine(GetConfigDirectory(), "OperationConfig.xml");
        }

        /// <summary>
        /// 登録設定（データとグループ）ファイルのパスを取得します。
        /// </summary>
        public static string GetEntryConfigFilePath()
        {
            return Path.Combine(GetConfigDirectory(), "EntryConfig.xml");
        }

        /// <summary>
        /// グループのデータメモリ設定ファイルのパスを取得します。
        /// </summary>
        public static string GetDataMemoryConfigPath(int groupNumber)
        {
            return Path.Combine(GetGroupDirectory(groupNumber), "DataMemoryConfig.xml");
        }

        /// <summary>
        /// グループのトレンド表示設定ファイルのパスを取得します。
        /// </summary>
        public static string GetTrendConfigPath(int groupNumber)
        {
            return Path.Combine(GetGroupDirectory(groupNumber), "TrendConfig.xml");
        }

        /// <summary>
        /// グループのデータ一覧表示設定ファイルのパスを取得します。
        /// </summary>
        public static string GetDataViewConfigPath(int groupNumber)
        {
            return Path.Combine(GetGroupDirectory(groupNumber), "DataViewConfig.xml");
        }

        /// <summary>
        /// グループのトレンドデータを保存するファイルのパスを取得します。
        /// </summary>
        public static string GetTrendStoragePath(int groupNumber)
        {
            // The group's binary trend data is kept next to that group's XML settings.
            return Path.Combine(GetGroupDirectory(groupNumber), "TrendStorage.dat");
        }

        private static string GetConfigDirectory()
        {
            return Path.Combine(MyDocumentsDirectory, ConfigDirectoryName);
        }

        private static string GetGroupDirectory(int groupNumber)
        {
            // D2 pads the number to at least two digits. Group 3 gives Config\Group03 and group 12
            // gives Config\Group12; numbers above 99 get more digits, and a negative number such
            // as -1 gives Group-01.
            return Path.Combine(GetConfigDirectory(), string.Format(GroupDirectoryFormat, groupNumber));
        }
    }
}
