namespace NorroRio.Communication
{
    /// <summary>
    /// 装置スキャンで機種を識別する読込みを表します。
    /// </summary>
    public interface IScanable
    {
        /// <summary>
        /// 識別の読込みに使うファンクションを取得します。
        /// </summary>
        DeviceFunction Function { get; }

        /// <summary>
        /// 読込む参照番号の数を取得します。
        /// </summary>
        int ReadCount { get; }

        /// <summary>
        /// 読込みの先頭の参照番号とデータを取得します。
        /// </summary>
        CommandCode ScanCommand { get; }

        /// <summary>
        /// 応答から機種を識別します。
        /// </summary>
        /// <param name="receive">応答。</param>
        /// <param name="model">識別できた機種の型番。識別できない場合は理由。</param>
        /// <returns>この機種の応答であれば true。</returns>
        bool ValidateScanReceive(byte[] receive, out string model);
    }
}
