/*
 * Holds the facts about one report: its source and destination file names, the loaded memory file,
 * and a time. All of these are set once by the constructor behind private setters, so an instance
 * never changes after it is made.
 */
using System;
using NorroRio.ProjectARC.Memory;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// レポート情報クラス
    /// </summary>
    public class ReportInfo
    {
        /// <summary>
        /// 元ファイル名
        /// </summary>
        public string SourceFile { get; private set; }

        /// <summary>
        /// 最終ファイル名
        /// </summary>
        public string DestinationFile { get; private set; }

        /// <summary>
        /// 読み込んだメモリファイル
        /// </summary>
        public MemoryFile MemoryFile { get; private set; }

        public DateTime Time { get; private set; }

        /// <summary>
        /// レポート情報クラスコンストラクタ
        /// </summary>
        public ReportInfo(string source, string dest, MemoryFile memoryFile, DateTime time)
        {
            // The values are stored exactly as passed, with no null or range checks.
            SourceFile = source;
            DestinationFile = dest;
            MemoryFile = memoryFile;
            Time = time;
        }
    }

}
