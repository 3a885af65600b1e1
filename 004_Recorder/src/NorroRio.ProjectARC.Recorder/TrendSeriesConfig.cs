/*
 * Holds the line and point settings for each data number in one list. The list is created with the
 * object, and the getter always returns that same list.
 */
using System.Collections.Generic;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データ系列ごとの線・点の表示設定です。
    /// </summary>
    public class TrendSeriesConfig
    {
        /// <summary>
        /// データ番号ごとの表示設定
        /// </summary>
        public List<TrendSeriesConfigRecord> Records { get { return _records; } }

        private readonly List<TrendSeriesConfigRecord> _records = new List<TrendSeriesConfigRecord>();
    }
}
