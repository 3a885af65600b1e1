namespace NorroRio.Communication
{
    /// <summary>
    /// 機器ごとの通信設定を表します。
    /// </summary>
    public interface ICommunicationConfig
    {
        /// <summary>
        /// 設定にしたがった通信路を作成します。
        /// </summary>
        /// <returns>通信路。</returns>
        ICommunication CreateCommunication();
    }
}
