/*
 * Bundles a memory file's records with six configuration objects and writes them into, or reads
 * them from, one compressed archive. SaveFile adds seven entries: the records wrapped in
 * ExMemoryFile, four configurations, the trend attached info wrapped in
 * SerializeTrendAttachedInfo, and ShowConfig. ReadFile prepares seven empty entries, reads the
 * archive, and then finds each item by its exact runtime type rather than by its position.
 * GetRecordCount reads the same archive but returns only counts. Initialize fills missing report
 * file names and target days from the records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using NorroRio.ProjectARC.Analyzer.Config;
using NorroRio.ProjectARC.Memory;

namespace NorroRio.ProjectARC.Analyzer
{
    public class ZipAnalyzeInfo
    {
        /// <summary>
        /// Starts empty. ReadFile adds the archive it was loaded from.
        /// </summary>
        public List<FileInfo> Files { get; private set; }

        public string Extension
        {
            get
            {
                string ex = string.Empty;

                // Uses the first file only, and returns an empty string when there are no files.
                if (0 < Files.Count)
                {
                    ex = Files[0].Extension;
                }

                return ex;
            }
        }

        public NorroRio.ProjectARC.Memory.MemoryFile MemoryFileData { get; set; }

        public AnalyzeFileConfig AnalyzeFileConfig { get; set; }
        public ListViewConfig ListViewConfig { get; set; }
        public ReportConfig ReportConfig { get; set; }
        public TrendConfig TrendConfig { get; set; }
        public TrendAttachedInfo TrendAttachedInfo { get; set; }
        public ShowConfig ShowConfig { get; set; }

        /// <summary>
        /// Pairs the records with freshly constructed default configurations.
        /// </summary>
        public ZipAnalyzeInfo(NorroRio.ProjectARC.Memory.MemoryFile memoryFileData)
            : this(memoryFileData, new AnalyzeFileConfig(), new ListViewConfig(), new ReportConfig(), new TrendConfig(), new TrendAttachedInfo(), new ShowConfig())
        { }

        public ZipAnalyzeInfo
        (
            NorroRio.ProjectARC.Memory.MemoryFile memoryFileData
            , AnalyzeFileConfig analyzeFileConfig
            , ListViewConfig listViewConfig
            , ReportConfig reportConfig
            , TrendConfig trendConfig
            , TrendAttachedInfo trendAttachedInfo
            , ShowConfig showConfig
        )
        {
            this.Files = new List<FileInfo>();

            this.MemoryFileData = memoryFileData;
            this.AnalyzeFileConfig = analyzeFileConfig;
            this.ListViewConfig = listViewConfig;
            this.ReportConfig = reportConfig;
            this.TrendConfig = trendConfig;
            this.TrendAttachedInfo = trendAttachedInfo;
            this.ShowConfig = showConfig;
        }

        public void Initialize()
        {
            // A missing daily report name defaults to the analysed file name plus "_Daily".
            if (string.IsNullOrEmpty(this.ReportConfig.DayReportConfigRecord.FileName))
            {
                this.ReportConfig.DayReportConfigRecord.FileName = this.AnalyzeFileConfig.FileName + "_Daily";
            }

            // Checking Records.Any guards the Max call below, which would fail on an empty
            // sequence. For example, if the latest record is at 14:30 on the 17th, the 17th at
            // midnight is added.
            if (!this.ReportConfig.DayReportConfigRecord.TargetDays.Any() && this.MemoryFileData.Records.Any())
            {
                var maxDate = this.MemoryFileData.Records.Max(r => r.Time);
                this.ReportConfig.DayReportConfigRecord.TargetDays.Add(maxDate.Date);
            }

            if (string.IsNullOrEmpty(this.ReportConfig.MonthReportConfigRecord.FileName))
            {
                this.ReportConfig.MonthReportConfigRecord.FileName = this.AnalyzeFileConfig.FileName + "_Monthly";
            }

            if (!this.ReportConfig.MonthReportConfigRecord.TargetDays.Any() && this.MemoryFileData.Records.Any())
            {
                var maxDate = this.MemoryFileData.Records.Max(r => r.Time);
                // The monthly default is the first of the latest record's month. For example, a
                // latest record on the 17th adds the 1st of that month.
                var targetDay = new DateTime(maxDate.Year, maxDate.Month, 1);
                this.ReportConfig.MonthReportConfigRecord.TargetDays.Add(targetDay.Date);
            }
        }

        public void SaveFile(string path)
        {
            // A null or empty path writes nothing and reports nothing.
            if (!string.IsNullOrEmpty(path))
            {
                var com = new Compress();
                
                // The wrapper types matter because ReadFile locates these two entries by the types
                // ExMemoryFile and SerializeTrendAttachedInfo.
                var mem = new ExMemoryFile(this.MemoryFileData);
                com.Targets.Add(new CompressEntry(mem));

                com.Targets.Add(new CompressEntry(this.AnalyzeFileConfig));
                com.Targets.Add(new CompressEntry(this.ListViewConfig));
                com.Targets.Add(new CompressEntry(this.ReportConfig));
                com.Targets.Add(new CompressEntry(this.TrendConfig));

                var info = new Config.SerializeTrendAttachedInfo(this.TrendAttachedInfo);
                com.Targets.Add(new CompressEntry(info));

                com.Targets.Add(new CompressEntry(this.ShowConfig));

                com.Write(path);
            }
        }

        public static ZipAnalyzeInfo ReadFile(string path)
        {
            ZipAnalyzeInfo ret = null;

            if (!string.IsNullOrEmpty(path))
            {
                var fi = new FileInfo(path);

                if (fi.Exists)
                {
                    var com = new Compress();
                    // One placeholder is added for each of the seven entries that SaveFile writes.
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Read(path);

                    // The match is on exact type, so an item of a derived type would not be found.
                    var memEntry = com.Targets.Find(r => r.Item != null && typeof(ExMemoryFile) == r.Item.GetType());
                    var mem = memEntry.Item as ExMemoryFile;
                    if (mem != null)
                    {
                        // The constructor's default configurations are replaced below by the ones
                        // read from the archive.
                        ret = new ZipAnalyzeInfo(mem.Memory);
                        ret.Files.Add(fi);

                        var analyzeFileConfigEntry = com.Targets.Find(r => r.Item != null && typeof(AnalyzeFileConfig) == r.Item.GetType());
                        ret.AnalyzeFileConfig = analyzeFileConfigEntry.Item as AnalyzeFileConfig;

                        var listviewConfigEntry = com.Targets.Find(r => r.Item != null && typeof(ListViewConfig) == r.Item.GetType());
                        ret.ListViewConfig = listviewConfigEntry.Item as ListViewConfig;

                        var reportconfigEntry = com.Targets.Find(r => r.Item != null && typeof(ReportConfig) == r.Item.GetType());
                        ret.ReportConfig = reportconfigEntry.Item as ReportConfig;

                        var trendconfigEntry = com.Targets.Find(r => r.Item != null && typeof(TrendConfig) == r.Item.GetType());
                        ret.TrendConfig = trendconfigEntry.Item as TrendConfig;

                        var trend2Entry = com.Targets.Find(r => r.Item != null && typeof(Config.SerializeTrendAttachedInfo) == r.Item.GetType());
                        var trend2 = trend2Entry.Item as Config.SerializeTrendAttachedInfo;
                        // Unwraps the stored wrapper to recover the TrendAttachedInfo itself.
                        ret.TrendAttachedInfo = trend2.Info;

                        var dispconfigEntry = com.Targets.Find(r => r.Item != null && typeof(ShowConfig) == r.Item.GetType());
                        ret.ShowConfig = dispconfigEntry.Item as ShowConfig;
                    }
                }
            }

            // Returns null when the path is empty, the file does not exist, or no ExMemoryFile
            // entry was read.
            return ret;
        }

        /// <summary>
        /// All three outputs stay 0 when the path is empty or the file does not exist.
        /// </summary>
        public static void GetRecordCount(string path, out decimal recordCount, out decimal markerCount, out decimal mInputDataCount)
        {
            recordCount = 0;
            markerCount = 0;
            mInputDataCount = 0;

            if (!string.IsNullOrEmpty(path))
            {
                var fi = new FileInfo(path);

                if (fi.Exists)
                {
                    var com = new Compress();
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Targets.Add(new CompressEntry());
                    com.Read(path);

                    var memEntry = com.Targets.Find(r => r.Item != null && typeof(ExMemoryFile) == r.Item.GetType());
                    var mem = memEntry.Item as ExMemoryFile;
                    if (mem != null)
                    {
                        // Multiplies the value count of the first record by the number of records,
                        // treating every record as having the same width. For example, 10 records
                        // of 4 values each give 40.
                        recordCount = mem.Memory.Records.Count > 0 ? mem.Memory.Records[0].Datas.Length * mem.Memory.Records.Count : 0;

                        var trend2Entry = com.Targets.Find(r => r.Item != null && typeof(Config.SerializeTrendAttachedInfo) == r.Item.GetType());
                        var trend2 = trend2Entry.Item as Config.SerializeTrendAttachedInfo;
                        // Marker texts and messages are summed into one count. Script images are
                        // counted separately.
                        markerCount = trend2.Info.MarkerTextList.Count + trend2.Info.MessageList.Count;
                        mInputDataCount = trend2.Info.ScriptImageList.Count;
                    }
                }
            }
        }

    }
}
