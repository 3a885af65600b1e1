namespace NorroRio.ProjectARC
{
    /// <summary>
    /// アプリケーション内だけで使うクリップボードです。
    /// </summary>
    public static class LocalClipboard
    {
        /// <summary>
        /// コピーしたデータを取得または設定します。
        /// </summary>
        public static object CoppyBuffer { get; set; }
    }
}
