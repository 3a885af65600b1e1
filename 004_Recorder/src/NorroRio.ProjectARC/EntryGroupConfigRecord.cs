/*
 * Describes one entry group: its zero-based index, name, trend recording settings, alarm sound
 * file, entry data list and data memory settings. Its trend and data view settings are kept in
 * separate per-group XML files. The Can properties, derived from the entry list and the trend
 * record, decide whether the storage thread manager creates a data memory worker or a trend
 * storage manager for the group. The read methods load each child file by group number and fall
 * back to a fresh default when the file is missing or unreadable. The write methods create the
 * folder and serialize, and report any failure as FieldAccessException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorroRio.IO;
using NorroRio.ProjectARC.Recorder;
using System.Xml.Serialization;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// エントリグループ設定（１つのグループ設定分）
    /// </summary>
    public class EntryGroupConfigRecord
    {
        /// <summary>
        /// グループ番号
        /// </summary>
        public int GroupNumber { get { return GroupIndex + 1; } }

        /// <summary>
        /// グループのインデックス
        /// </summary>
        public int GroupIndex { get; private set; }

        /// <summary>
        /// グループ名
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// トレンド記録設定
        /// </summary>
        public TrendConfigRecord TorendConfig { get; set; }

        /// <summary>
        /// アラーム時のサウンドファイル
        /// </summary>
        public string AlarmSoundFile { get; set; }

        /// <summary>
        /// エントリデータ設定
        /// </summary>
        public List<EntryDataConfigRecord> EntryDatas { get; set; }

        /// <summary>
        /// データメモリ記録設定
        /// </summary>
        public DataMemoryConfigRecord DataMemoryConfigRecord { get; set; }

        #region Child Config
        /// <summary>
        /// トレンド設定(＊トレンド記録設定とは別)
        /// </summary>
        public TrendConfig TrendConfig { get; private set; }
        /// <summary>
        /// パラメータ設定
        /// </summary>
        public DataViewConfig DataViewConfig { get; private set; }

        #endregion Child Config

        /// <summary>
        /// データメモリを開始できるか
        /// </summary>
        public bool CanDataMemory { get { return EntryDatas.Count > 0; } }

        /// <summary>
        /// トレンドファイル記録を開始できるか
        /// </summary>
        public bool CanTrendStorage { get { return EntryDatas.Count > 0 && TorendConfig.SampleCount > 0 && TorendConfig.Interval > 0; } }

        /// <summary>
        /// データリストの表示が可能か
        /// </summary>
        public bool CanShowDataList { get { return EntryDatas.Count > 0; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EntryGroupConfigRecord()
            : this(0, string.Empty)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EntryGroupConfigRecord(int groupIndex, string groupName)
            : this(groupIndex, groupName, string.Empty, new TrendConfigRecord(), new List<EntryDataConfigRecord>(),
                    new DataMemoryConfigRecord(DirectoryHierarchy.MyDocumentsDirectory, groupName))
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EntryGroupConfigRecord(int groupIndex, string groupName, string alarmSoundFile, TrendConfigRecord torendConfig, List<EntryDataConfigRecord> entryDatas,
            DataMemoryConfigRecord dataMemoryConfigRecord)
        {
            // The arguments are stored as given. entryDatas and torendConfig must not be null,
            // because the Can properties read them without checks.
            GroupIndex = groupIndex;
            GroupName = groupName;
            AlarmSoundFile = alarmSoundFile;
            TorendConfig = torendConfig;
            EntryDatas = entryDatas;
            DataMemoryConfigRecord = dataMemoryConfigRecord;
            // Both child configs start as defaults and are replaced only when
            // InitializeChildConfig or the matching read method runs.
            this.TrendConfig = new TrendConfig();
            this.DataViewConfig = new DataViewConfig();
        }

        #region Methods
        /// <summary>
        /// 子のConfigファイルの内容をメモリへ
        /// </summary>
        public void InitializeChildConfig()
        {
            // Each read uses its own file and fallback, so one missing or broken file does not
            // affect the others.
            ReadDataMemoryConfig();
            ReadTrendConfig();
            ReadDataViewConfig();
        }

        /// <summary>
        /// 読み込み
        /// </summary>
        public void ReadDataMemoryConfig()
        {
            // The path uses GroupNumber, which is the index plus one. For example, GroupIndex 0
            // reads the file for group 1.
            var path = DirectoryHierarchy.GetDataMemoryConfigPath(GroupNumber);
            this.DataMemoryConfigRecord = ReadConfig<DataMemoryConfigRecord>(path); ;
            // This replaces whatever record the constructor received, even when the file is
            // absent. In that case it rebuilds a default under My Documents named after the group.
            if (this.DataMemoryConfigRecord == null)
            {
                this.DataMemoryConfigRecord = new DataMemoryConfigRecord(DirectoryHierarchy.MyDocumentsDirectory, GroupName);
            }
        }

        /// <summary>
        /// 書き込み
        /// </summary>
        public void WriteDataMemoryConfig()
        {
            // This writes to the same path ReadDataMemoryConfig reads, so a write followed by a
            // read round-trips the record.
            var path = DirectoryHierarchy.GetDataMemoryConfigPath(GroupNumber);
            WriteConfig(path, this.DataMemoryConfigRecord);
        }

        /// <summary>
        /// 読み込み
        /// </summary>
        public void ReadTrendConfig()
        {
            var path = DirectoryHierarchy.GetTrendConfigPath(GroupNumber);
            this.TrendConfig = ReadConfig<TrendConfig>(path); ;
            // A null result means the file was missing or could not be deserialized, so default
            // trend settings are used.
            if (this.TrendConfig == null)
            {
                this.TrendConfig = new TrendConfig();
            }
        }

        /// <summary>
        /// 書き込み
        /// </summary>
        public void WriteTrendConfig()
        {
            var path = DirectoryHierarchy.GetTrendConfigPath(GroupNumber);
            WriteConfig(path, this.TrendConfig);
        }

        /// <summary>
        /// 読み込み
        /// </summary>
        public void ReadDataViewConfig()
        {
            var path = DirectoryHierarchy.GetDataViewConfigPath(GroupNumber);
            this.DataViewConfig = ReadConfig<DataViewConfig>(path); ;
            // Falling back here means a DataViewConfig with all columns shown and the default
            // colors.
            if (this.DataViewConfig == null)
            {
                this.DataViewConfig = new DataViewConfig();
            }
        }

        /// <summary>
        /// 書き込み
        /// </summary>
        public void WriteDataViewConfig()
        {
            var path = DirectoryHierarchy.GetDataViewConfigPath(GroupNumber);
            WriteConfig(path, this.DataViewConfig);
        }

        /// <summary>
        /// Configの読み込み
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public T ReadConfig<T>(string filePath)
        {
            // For the class types used here, default(T) is null, which is what the read methods
            // test for.
            T config = default(T);
            try
            {
                // A missing file returns the default without throwing.
                if (File.Exists(filePath))
                {
                    config = XmlFileSerializer.Deserialize<T>(filePath, FileMode.Open, false);
                }
            }
            catch (Exception)
            {
                // Any deserialization failure is treated the same as a missing file, so callers
                // cannot tell the two apart.
                config = default(T);
            }
            return config;
        }

        /// <summary>
        /// Configの書き込み
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filePath"></param>
        /// <param name="config"></param>
        public void WriteConfig<T>(string filePath, T config)
        {
            try
            {
                // Directory.CreateDirectory also creates any missing parent folders, so the first
                // write for a new group succeeds.
                var dir = Path.GetDirectoryName(filePath);
                if (Directory.Exists(dir) == false)
                {
                    Directory.CreateDirectory(dir);
                }
                // FileMode.Create overwrites an existing file completely.
                XmlFileSerializer.Serialize(filePath, config, FileMode.Create);
            }
            catch (Exception ex)
            {
                // Callers see every failure, whether from folder creation, file access or
                // serialization, as FieldAccessException carrying the original message.
                throw new FieldAccessException(ex.Message);
            }
        }

        #endregion Methods
    }
}
