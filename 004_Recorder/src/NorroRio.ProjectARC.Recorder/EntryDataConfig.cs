/*
 * Holds the settings of all registered data in one list, created empty. The private setter lets
 * callers edit its contents but never replace it.
 */
using System.Collections.Generic;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// エントリデータ設定（登録された全データ分）
    /// </summary>
    public class EntryDataConfig
    {
        /// <summary>
        /// エントリデータ設定のリスト
        /// </summary>
        public List<EntryDataConfigRecord> EntryDatas { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EntryDataConfig()
        {
            EntryDatas = new List<EntryDataConfigRecord>();
        }
    }
}
