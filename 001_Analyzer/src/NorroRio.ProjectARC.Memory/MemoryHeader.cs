namespace NorroRio.ProjectARC.Memory
{
    /// <summary>
    /// データメモリファイルのヘッダ (グループとデータの定義) を表します。
    /// </summary>
    public class MemoryHeader
    {
        /// <summary>
        /// グループの情報を取得します。
        /// </summary>
        public GroupHeader Group
        {
            get;
            private set;
        }

        /// <summary>
        /// データの定義一覧を取得します。
        /// </summary>
        public DataHeader Data
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="group">グループの情報</param>
        /// <param name="data">データの定義一覧</param>
        public MemoryHeader(GroupHeader group, DataHeader data)
        {
            this.Group = group;
            this.Data = data;
        }
    }
}
