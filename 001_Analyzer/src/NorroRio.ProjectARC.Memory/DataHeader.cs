using System.Collections.Generic;
using System.Linq;

namespace NorroRio.ProjectARC.Memory
{
    /// <summary>
    /// データメモリファイルに記録したデータの定義一覧を表します。
    /// </summary>
    public class DataHeader
    {
        /// <summary>
        /// データの定義 (記録順) を取得します。
        /// </summary>
        public DataHeaderRecord[] Records
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="records">データの定義 (記録順)</param>
        public DataHeader(IEnumerable<DataHeaderRecord> records)
        {
            this.Records = records.ToArray();
        }
    }
}
