namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// FTP による自動収集の設定を表します。
    /// </summary>
    public class AutoCollectionConfig
    {
        /// <summary>
        /// FTP サーバーのアドレス（ホスト名または IP、":ポート" 付きも可）を取得または設定します。
        /// </summary>
        public string FTPAddress { get; set; }

        /// <summary>
        /// 収集する FTP サーバーのフォルダを取得または設定します。空の場合はルートです。
        /// </summary>
        public string FTPRootDirectory { get; set; }

        /// <summary>
        /// ユーザー名を取得または設定します。
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// パスワードを取得または設定します。
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 収集したファイルの保存先フォルダを取得または設定します。
        /// </summary>
        public string SaveDirectory { get; set; }

        /// <summary>
        /// 収集周期を取得または設定します。
        /// </summary>
        public IntervalType IntervalType { get; set; }

        /// <summary>
        /// 収集方法（すべて、増分）を取得または設定します。
        /// </summary>
        public AcquisitionCondition AcquisitionCondition { get; set; }

        /// <summary>
        /// 保存方法（上書き、サフィックスを付加）を取得または設定します。
        /// </summary>
        public SaveCondition SaveCondition { get; set; }

        /// <summary>
        /// 保存時にファイル名に付けるサフィックスの種類を取得または設定します。
        /// </summary>
        public CollectionSuffixType SuffixType { get; set; }

        /// <summary>
        /// <see cref="AutoCollectionConfig"/>の新しいインスタンスを初期化します。
        /// </summary>
        public AutoCollectionConfig()
        {
            this.FTPAddress = string.Empty;
            this.FTPRootDirectory = string.Empty;
            this.UserName = string.Empty;
            this.Password = string.Empty;
            this.SaveDirectory = string.Empty;
            this.IntervalType = IntervalType.Interval_1Hour;
            this.AcquisitionCondition = AcquisitionCondition.Increase;
            this.SaveCondition = SaveCondition.Overwrite;
            this.SuffixType = CollectionSuffixType.SequenceNumber;
        }
    }
}
