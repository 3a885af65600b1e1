using System.IO;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 指定したストリームに対して情報を書き込む／指定したストリームから情報を読み取ることをサポートすることができるオブジェクトを提供する型を表すインターフェイスを定義する。
    /// </summary>
    public interface ICompress
    {
        /// <summary>
        /// 指定したストリームにこのインスタンスのデータを格納する。
        /// </summary>
        /// <param name="stream">書き込む対象のストリーム。</param>
        void Serialize(Stream stream);

        /// <summary>
        /// 指定したストリームからこのインスタンスのデータを読み込む。
        /// </summary>
        /// <param name="stream">読み込むストリーム。</param>
        void Deserialize(Stream stream);
    }
}
