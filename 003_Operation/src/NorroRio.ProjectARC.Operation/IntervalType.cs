using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// 収集周期を表す列挙型です。
    /// </summary>
    public enum IntervalType
    {
        /// <summary>
        /// 10分
        /// </summary>
        Interval_10Minute,

        /// <summary>
        /// 30分
        /// </summary>
        Interval_30Minute,

        /// <summary>
        /// 1時間
        /// </summary>
        Interval_1Hour,

        /// <summary>
        /// 4時間
        /// </summary>
        Interval_4Hour,

        /// <summary>
        /// 8時間
        /// </summary>
        Interval_8Hour,

        /// <summary>
        /// 12時間
        /// </summary>
        Interval_12Hour,

        /// <summary>
        /// 1日
        /// </summary>
        Interval_1Day
    }
}
