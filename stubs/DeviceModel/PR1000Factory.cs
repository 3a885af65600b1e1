// Stand-in for the maker's device-model plug-ins (not in the project): the factory DeviceManager finds in this plug-in.

using System.Collections.Generic;
using NorroRio.ProjectARC.Operation;

namespace NorroRio.ProjectARC.DeviceModel
{
    /// <summary>
    /// PR1000 シリーズ（調節計）の機器を型番から作成します。
    /// </summary>
    public class PR1000Factory : IDeviceFactory
    {
        /// <summary>
        /// 型番の機器を作成します。
        /// </summary>
        /// <param name="modelCode">型番。</param>
        /// <returns>機器。PR1000 シリーズの型番でない場合は null。</returns>
        public IDevice Create(string modelCode)
        {
            string message;
            return ValidateCode(modelCode, out message) ? new PR1000(modelCode) : null;
        }

        /// <summary>
        /// PR1000 シリーズの正しい型番かどうかを確かめます。
        /// </summary>
        /// <param name="modelCode">型番。</param>
        /// <param name="message">正しくない場合の理由。</param>
        /// <returns>正しい型番であれば true。</returns>
        public bool ValidateCode(string modelCode, out string message)
        {
            int inputs;
            char output;
            return PR1000Code.TryParse(modelCode, out inputs, out output, out message);
        }

        /// <summary>
        /// 型番を組み立てるウィザードを取得します。
        /// </summary>
        /// <param name="deviceName">機器名。</param>
        public IWizard GetWizard(string deviceName)
        {
            return new PR1000Wizard();
        }

        /// <summary>
        /// 登録できる機器の名前と種類を取得します。
        /// </summary>
        public IDictionary<string, DeviceType> GetSupportedDevices()
        {
            return new Dictionary<string, DeviceType> { { PR1000Code.Series, DeviceType.Controller } };
        }

        /// <summary>
        /// パラメータ設定ができる機器の名前と種類を取得します。
        /// </summary>
        public IDictionary<string, DeviceType> GetConfigureDevices()
        {
            return GetSupportedDevices();
        }
    }
}
