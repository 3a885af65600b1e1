/*
 * Holds one sample of a data series: its time, value, four alarm flags and data status. All
 * properties are set only by the constructors, so an instance does not change after it is built.
 * IsNormal combines the status with a NaN check. Callers such as SeriesMessageInfo use it to
 * decide whether a point can produce a position.
 */
using System;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// データ系列の1つのプロット点（時刻、値、警報状態、データ状態）を表します。
    /// </summary>
    public class PlotData
    {
        /// <summary>
        /// 計測時刻を取得します。
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// 計測値を取得します。
        /// </summary>
        public double Data { get; private set; }

        /// <summary>
        /// 警報1が発生しているかどうかを取得します。
        /// </summary>
        public bool Alarm1 { get; private set; }

        /// <summary>
        /// 警報2が発生しているかどうかを取得します。
        /// </summary>
        public bool Alarm2 { get; private set; }

        /// <summary>
        /// 警報3が発生しているかどうかを取得します。
        /// </summary>
        public bool Alarm3 { get; private set; }

        /// <summary>
        /// 警報4が発生しているかどうかを取得します。
        /// </summary>
        public bool Alarm4 { get; private set; }

        /// <summary>
        /// データの状態を取得します。
        /// </summary>
        public DataStatus Status { get; private set; }

        /// <summary>
        /// 描画や集計に使える正常な値かどうかを取得します。値のない（NaN の）点は正常ではありません。
        /// </summary>
        public bool IsNormal
        {
            // Both conditions must hold, so a NaN value marked with Normal status still counts as
            // not normal.
            get { return this.Status == DataStatus.Normal && !double.IsNaN(this.Data); }
        }

        /// <summary>
        /// 正常なデータとして新しいインスタンスを生成します。
        /// </summary>
        public PlotData(DateTime time, double data, bool alarm1, bool alarm2, bool alarm3, bool alarm4)
            : this(time, data, alarm1, alarm2, alarm3, alarm4, DataStatus.Normal)
        {
        }

        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        public PlotData(DateTime time, double data, bool alarm1, bool alarm2, bool alarm3, bool alarm4, DataStatus status)
        {
            this.Time = time;
            this.Data = data;
            this.Alarm1 = alarm1;
            this.Alarm2 = alarm2;
            this.Alarm3 = alarm3;
            this.Alarm4 = alarm4;
            this.Status = status;
        }

        /// <summary>
        /// 指定した番号（1～4）の警報が発生しているかどうかを取得します。
        /// </summary>
        internal bool GetAlarm(int number)
        {
            // Numbers outside 1 to 4 return false instead of throwing.
            switch (number)
            {
                case 1:
                    return this.Alarm1;
                case 2:
                    return this.Alarm2;
                case 3:
                    return this.Alarm3;
                case 4:
                    return this.Alarm4;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 表示形式に従った値の表示文字列を取得します。値のない点は空文字列になります。
        /// </summary>
        /// <param name="format">表示形式</param>
        public string ToString(DataFormat format)
        {
            // The NaN check comes before the status formatting, so a point with no value yields an
            // empty string whatever its status is. Otherwise the status decides the text through
            // ToDisplay, using the format string from GetFormat.
            if (double.IsNaN(this.Data))
            {
                return string.Empty;
            }
            return this.Status.ToDisplay(this.Data, format.GetFormat());
        }
    }
}
