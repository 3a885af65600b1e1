using System;

namespace NorroRio.Communication
{
    /// <summary>
    /// 機器との通信路を表します。
    /// </summary>
    public interface ICommunication : IDisposable
    {
        /// <summary>
        /// 通信の種類を取得します。
        /// </summary>
        CommunicateType Type { get; }

        /// <summary>
        /// 通信路が開いているかどうかを取得します。
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// 通信路を開きます。
        /// </summary>
        /// <param name="retry">開けなかったときにリトライ回数まで開き直す場合は true。</param>
        void Open(bool retry);

        /// <summary>
        /// 通信路を閉じます。
        /// </summary>
        void Close();

        /// <summary>
        /// コマンドを送信し、応答を受信します。
        /// </summary>
        /// <param name="command">送信するコマンド（局番、ファンクション、データ）。</param>
        /// <param name="receiveLength">応答の長さの目安。応答の終わりは応答自身（バイト数・ヘッダ）から求めます。</param>
        /// <returns>応答（局番、ファンクション、データ、CRC 2 バイト）。</returns>
        /// <exception cref="CommErrorException">リトライ回数まで正しい応答が得られなかった場合。</exception>
        byte[] CommProcess(byte[] command, int receiveLength);
    }
}
