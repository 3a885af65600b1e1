/*
 * Wraps one list of series config records. The list is created with the instance and exposed only
 * through a getter, so callers change its contents but cannot replace the list.
 */
using System.Collections.Generic;

using NorroRio.ProjectARC.Controls.TrendGraph;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 念のためリストにしておく。
    /// </summary>
    public class TrendSeriesConfig
    {
        public List<TrendSeriesConfigRecord> Records { get { return _records; } }

        public TrendSeriesConfig()
        {
        }

        List<TrendSeriesConfigRecord> _records = new List<TrendSeriesConfigRecord>();
    }
}
