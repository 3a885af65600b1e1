namespace NorroRio.ProjectARC.Memory
{
    /// <summary>
    /// データメモリファイルに記録したグループの情報を表します。
    /// </summary>
    public class GroupHeader
    {
        /// <summary>
        /// グループ番号を取得します。
        /// </summary>
        public int Number
        {
            get;
            private set;
        }

        /// <summary>
        /// グループ名を取得します。
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="number">グループ番号</param>
        /// <param name="name">グループ名</param>
        public GroupHeader(int number, string name)
        {
            this.Number = number;
            this.Name = name;
        }
    }
}
