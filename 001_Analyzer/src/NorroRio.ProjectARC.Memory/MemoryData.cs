namespace NorroRio.ProjectARC.Memory
{
    /// <summary>
    /// 1 回の記録における 1 データの値を表します。
    /// </summary>
    public class MemoryData
    {
        /// <summary>
        /// データ番号を取得します。
        /// </summary>
        public int DataNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// 値を取得します。
        /// </summary>
        public double Data
        {
            get;
            private set;
        }

        /// <summary>
        /// データの状態を取得します。
        /// </summary>
        public DataStatus Status
        {
            get;
            private set;
        }

        /// <summary>
        /// 警報の発生状態を取得します。
        /// </summary>
        public MemoryDataAlarm Alarm
        {
            get;
            private set;
        }

        /// <summary>
        /// 記録時の警報1の略称を取得します。
        /// </summary>
        public string Alarm1Name
        {
            get;
            private set;
        }

        /// <summary>
        /// 記録時の警報2の略称を取得します。
        /// </summary>
        public string Alarm2Name
        {
            get;
            private set;
        }

        /// <summary>
        /// 記録時の警報3の略称を取得します。
        /// </summary>
        public string Alarm3Name
        {
            get;
            private set;
        }

        /// <summary>
        /// 記録時の警報4の略称を取得します。
        /// </summary>
        public string Alarm4Name
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ (警報の略称なし)
        /// </summary>
        /// <param name="dataNumber">データ番号</param>
        /// <param name="data">値</param>
        /// <param name="status">データの状態</param>
        /// <param name="alarm">警報の発生状態</param>
        public MemoryData(int dataNumber, double data, DataStatus status, MemoryDataAlarm alarm)
            : this(dataNumber, data, status, alarm, null, null, null, null)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataNumber">データ番号</param>
        /// <param name="data">値</param>
        /// <param name="status">データの状態</param>
        /// <param name="alarm">警報の発生状態</param>
        /// <param name="alarm1Name">警報1の略称</param>
        /// <param name="alarm2Name">警報2の略称</param>
        /// <param name="alarm3Name">警報3の略称</param>
        /// <param name="alarm4Name">警報4の略称</param>
        public MemoryData(int dataNumber, double data, DataStatus status, MemoryDataAlarm alarm, string alarm1Name, string alarm2Name, string alarm3Name, string alarm4Name)
        {
            this.DataNumber = dataNumber;
            this.Data = data;
            this.Status = status;
            this.Alarm = alarm;
            this.Alarm1Name = alarm1Name;
            this.Alarm2Name = alarm2Name;
            this.Alarm3Name = alarm3Name;
            this.Alarm4Name = alarm4Name;
        }
    }
}
