/*
 * Loads and saves the launcher favourites as XML in the folder of the operation configuration
 * file. ReadFavoriteConfigFile never throws: a missing, unreadable or invalid file yields an empty
 * list, and a later Save overwrites that file. Save creates the folder when needed and turns any
 * failure into a FieldAccessException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorroRio.IO;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// ランチャーのお気に入りの設定を表します。運用設定ファイルと同じフォルダの FavoriteConfig.xml に保存します。
    /// </summary>
    public class FavoriteConfig
    {
        /// <summary>
        /// 設定ファイルの名前。
        /// </summary>
        private const string FileName = "FavoriteConfig.xml";

        /// <summary>
        /// お気に入りの項目を並び順に取得または設定します。
        /// </summary>
        public List<FavoriteConfigRecord> Records { get; set; }

        /// <summary>
        /// <see cref="FavoriteConfig"/>の新しいインスタンスを初期化します。
        /// </summary>
        public FavoriteConfig()
        {
            // Starts with an empty list, so a new object can be added to without a null check.
            this.Records = new List<FavoriteConfigRecord>();
        }

        /// <summary>
        /// 設定ファイルのパスを取得します。
        /// </summary>
        private static string GetFilePath()
        {
            return Path.Combine(Path.GetDirectoryName(DirectoryHierarchy.GetOperationConfigFilePath()), FileName);
        }

        /// <summary>
        /// 設定ファイルを読み込みます。ファイルがないか読めない場合は空の設定を返します。
        /// </summary>
        public static FavoriteConfig ReadFavoriteConfigFile()
        {
            var config = new FavoriteConfig();

            try
            {
                string filePath = GetFilePath();
                if (File.Exists(filePath))
                {
                    config = XmlFileSerializer.Deserialize<FavoriteConfig>(filePath, FileMode.Open, false);
                }
            }
            catch (Exception)
            {
                // Any failure, including a malformed file, falls back to an empty configuration
                // instead of reporting the error.
                config = new FavoriteConfig();
            }

            return config;
        }

        /// <summary>
        /// 設定ファイルに保存します。
        /// </summary>
        public void Save()
        {
            try
            {
                string filePath = GetFilePath();
                string directory = Path.GetDirectoryName(filePath);

                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // FileMode.Create is passed so that an existing file is replaced and the whole
                // list is rewritten each time.
                XmlFileSerializer.Serialize(filePath, this, FileMode.Create, false);
            }
            catch (Exception excep)
            {
                // Only the message of the original exception is kept, formatted into the new
                // exception's text.
                throw new FieldAccessException(string.Format(Resources.Shared_FailedFileWriteFormat, excep.Message));
            }
        }
    }
}
