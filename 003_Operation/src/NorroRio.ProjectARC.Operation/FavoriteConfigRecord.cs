namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// お気に入りに追加したランチャーの項目 1 つを表します。
    /// </summary>
    public class FavoriteConfigRecord
    {
        /// <summary>
        /// 項目の名前（ドロップダウンの項目はそのボタンの名前）を取得または設定します。
        /// </summary>
        public string SourceItem { get; set; }

        /// <summary>
        /// 項目のコマンドを取得または設定します。ドロップダウンの項目はこれで見分けます。
        /// </summary>
        public string[] Commands { get; set; }

        /// <summary>
        /// <see cref="FavoriteConfigRecord"/>の新しいインスタンスを初期化します。
        /// </summary>
        public FavoriteConfigRecord()
        {
            this.SourceItem = string.Empty;
            this.Commands = new string[0];
        }
    }
}
