namespace NorroRio.ProjectARC.Memory
{
    /// <summary>
    /// データメモリファイルに記録した 1 データの定義を表します。
    /// </summary>
    public class DataHeaderRecord
    {
        /// <summary>
        /// データ番号を取得します。
        /// </summary>
        public int Number
        {
            get;
            private set;
        }

        /// <summary>
        /// データ名を取得します。
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// 単位を取得します。
        /// </summary>
        public string Unit
        {
            get;
            private set;
        }

        /// <summary>
        /// 表示形式を取得します。
        /// </summary>
        public DataFormat Format
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="number">データ番号</param>
        /// <param name="name">データ名</param>
        /// <param name="unit">単位</param>
        /// <param name="format">表示形式</param>
        public DataHeaderRecord(int number, string name, string unit, DataFormat format)
        {
            this.Number = number;
            this.Name = name;
            this.Unit = unit;
            this.Format = format;
        }
    }
}
