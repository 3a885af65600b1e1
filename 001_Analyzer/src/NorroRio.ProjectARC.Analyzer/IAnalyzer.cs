
namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 抽出処理に関する処理を提供するインターフェイスを表します。
    /// </summary>
    public interface IAnalyzer
    {
        /// <summary>
        /// 解析が有効な場合は true、そうでない場合は false。
        /// </summary>
        bool IsEnableAnalyze { get; }

        /// <summary>
        /// 処理対象の拡張子を取得する。
        /// </summary>
        string SupportExtension { get; }

        /// <summary>
        /// 指定したファイルの保存されているレコード数を計測する。
        /// </summary>
        /// <param name="files">ファイル一覧。</param>
        /// <param name="recordCount">参照するレコード数。</param>
        /// <param name="markerCount">マーカー情報の数。</param>
        /// <param name="mInputDataCount">M端子の値。</param>
        void StoreRecordCount(string[] files, out decimal recordCount, out decimal markerCount, out decimal mInputDataCount);

        /// <summary>
        /// 指定したファイル一覧の解析を実行する。
        /// </summary>
        /// <param name="files">解析対象のファイル一覧。</param>
        /// <returns>ファイル解析情報。</returns>
        ZipAnalyzeInfo[] Analyze(string[] files);
    }
}
