using System.Collections.Generic;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// 機器モデルのプラグインが提供する、型番から機器を作成するファクトリーです。
    /// </summary>
    public interface IDeviceFactory
    {
        /// <summary>
        /// 型番の機器を作成します。
        /// </summary>
        /// <param name="modelCode">型番。</param>
        /// <returns>機器。このファクトリーの型番でない場合は null。</returns>
        IDevice Create(string modelCode);

        /// <summary>
        /// このファクトリーの正しい型番かどうかを確かめます。
        /// </summary>
        /// <param name="modelCode">型番。</param>
        /// <param name="message">正しくない場合の理由。</param>
        /// <returns>正しい型番であれば true。</returns>
        bool ValidateCode(string modelCode, out string message);

        /// <summary>
        /// 機器の型番を組み立てるウィザードを取得します。
        /// </summary>
        /// <param name="deviceName">機器名。</param>
        /// <returns>ウィザード。</returns>
        IWizard GetWizard(string deviceName);

        /// <summary>
        /// 登録できる機器の名前と種類を取得します。
        /// </summary>
        IDictionary<string, DeviceType> GetSupportedDevices();

        /// <summary>
        /// パラメータ設定ができる機器の名前と種類を取得します。
        /// </summary>
        IDictionary<string, DeviceType> GetConfigureDevices();
    }
}
