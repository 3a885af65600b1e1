/*
 * Holds one data point's current value, status and four alarm states, set only through the
 * constructor. Callers build full entries from readings, or use GetInstance for entries without a
 * value. The ToString overloads pass formatting on to the status.
 */
namespace NorroRio.ProjectARC.Recorder.Recording
{
    /// <summary>
    /// データマップに格納される１点分の現在値（データ、状態、警報１～４）を表します。
    /// </summary>
    public class DataEntry
    {
        /// <summary>
        /// データの状態を取得します。
        /// </summary>
        public DataStatus Status { get; private set; }

        /// <summary>
        /// データ値を取得します。
        /// </summary>
        public double Data { get; private set; }

        /// <summary>
        /// 警報１の状態を取得します。
        /// </summary>
        public AlarmStatus Alarm1 { get; private set; }

        /// <summary>
        /// 警報２の状態を取得します。
        /// </summary>
        public AlarmStatus Alarm2 { get; private set; }

        /// <summary>
        /// 警報３の状態を取得します。
        /// </summary>
        public AlarmStatus Alarm3 { get; private set; }

        /// <summary>
        /// 警報４の状態を取得します。
        /// </summary>
        public AlarmStatus Alarm4 { get; private set; }

        /// <summary>
        /// 正常なデータかどうかを取得します。
        /// </summary>
        public bool IsNormal
        {
            // Only the Normal status counts as normal.
            get { return Status == DataStatus.Normal; }
        }

        /// <summary>
        /// <see cref="DataEntry"/>クラスの新しいインスタンスを生成します。
        /// </summary>
        public DataEntry(double data, DataStatus status, AlarmStatus alarm1, AlarmStatus alarm2, AlarmStatus alarm3, AlarmStatus alarm4)
        {
            Data = data;
            Status = status;
            Alarm1 = alarm1;
            Alarm2 = alarm2;
            Alarm3 = alarm3;
            Alarm4 = alarm4;
        }

        /// <summary>
        /// データ値を持たない、指定した状態のインスタンスを取得します。
        /// </summary>
        public static DataEntry GetInstance(DataStatus status)
        {
            // NaN marks that there is no value, and all four alarms are Empty, so alarm checks
            // find nothing active.
            return new DataEntry(double.NaN, status, AlarmStatus.Empty, AlarmStatus.Empty, AlarmStatus.Empty, AlarmStatus.Empty);
        }

        /// <summary>
        /// 指定した表示形式でデータの表示文字列を取得します。
        /// </summary>
        public string ToString(DataFormat format)
        {
            // Resolves the display format to a format string and uses the string overload.
            return ToString(format.GetFormat());
        }

        /// <summary>
        /// 指定した書式でデータの表示文字列を取得します。正常でないデータは状態の表示文字列になります。
        /// </summary>
        public string ToString(string format)
        {
            // The status extension gets both the value and the format, so the status decides
            // whether the number or a status text is shown.
            return Status.ToDisplay(Data, format);
        }
    }
}
