using NorroRio.Communication;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// ポート接続への情報へアクセスするインターフェースを窺います。
    /// </summary>
    public interface IPortConfig
    {
        /// <summary>
        /// 通信ポート名を取得します。
        /// </summary>
        string Name
        {
            // Name differs from IAddress.AddressName, so a class implementing both interfaces
            // needs both members.
            get;
        }

        /// <summary>
        /// 通信タイプを取得します。
        /// </summary>
        CommunicateType CommType
        {
            get;
        }
   
    }
}
