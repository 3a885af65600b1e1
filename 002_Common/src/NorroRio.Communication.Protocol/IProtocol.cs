using System.Collections.Generic;

namespace NorroRio.Communication.Protocol
{
    /// <summary>
    /// コマンドを回線上のフレームにし、受信したフレームを検査する伝送手順を表します。
    /// </summary>
    public interface IProtocol
    {
        /// <summary>
        /// コマンド（局番、ファンクション、データ）を送信するフレームにします。
        /// </summary>
        /// <param name="command">コマンド。</param>
        /// <returns>送信するフレーム。</returns>
        byte[] CreateFrame(byte[] command);

        /// <summary>
        /// 受信済みのバイトから、受信するフレーム全体の長さを求めます。
        /// </summary>
        /// <param name="received">受信済みのバイト。</param>
        /// <returns>フレームの長さ。まだ判らない場合は 0。</returns>
        int GetFrameLength(IList<byte> received);

        /// <summary>
        /// 受信したフレームを検査し、応答（局番、ファンクション、データ、CRC 2 バイト）にして返します。
        /// </summary>
        /// <param name="sent">送信したフレーム。</param>
        /// <param name="received">受信したフレーム。</param>
        /// <returns>応答。</returns>
        /// <exception cref="CommErrorException">フレームが壊れているか、送信したコマンドと対応しない場合。</exception>
        byte[] GetReply(byte[] sent, byte[] received);
    }
}
