namespace NorroRio.Communication
{
    /// <summary>
    /// 参照番号ひとつ分の送信内容を表します。
    /// </summary>
    public class CommandCode
    {
        /// <summary>
        /// 参照番号を取得します。
        /// </summary>
        public int ReferenceNo { get; private set; }

        /// <summary>
        /// 書込むデータ（読込みでは使用しません）を取得します。
        /// </summary>
        public byte[] Data { get; private set; }

        /// <summary>
        /// <see cref="CommandCode"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="referenceNo">参照番号。</param>
        /// <param name="data">書込むデータ。</param>
        public CommandCode(int referenceNo, byte[] data)
        {
            ReferenceNo = referenceNo;
            Data = data;
        }
    }
}
