using NorroRio.Communication;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// 接続情報へのアドレスを抽象化したインターフェースです。
    /// </summary>
    public interface IAddress
    {
        /// <summary>
        /// 接続情報名を取得します。
        /// </summary>
        string AddressName
        {
            get;
        }

        /// <summary>
        /// 通信タイプを取得します。
        /// </summary>
        CommunicateType CommType
        {
            // CommType has the same name and type in IPortConfig, so one public property can
            // implement both interfaces.
            get;
        }

        /// <summary>
        /// ステーション番号を取得します。
        /// </summary>
        /// <returns>
        /// ステーション番号が返されます。
        /// </returns>
        byte GetSlaveAddress();
    }
}
