using System.Windows.Forms;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// ウィザードで組み立てた機器を確認するダイアログです。完了は OK、戻るは Retry で閉じます。
    /// </summary>
    public partial class WizardFinishDialog : Form
    {
        /// <summary>
        /// 機器を登録するときの<see cref="WizardFinishDialog"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="modelCode">組み立てた型式。</param>
        /// <param name="type">機器の種類。</param>
        /// <param name="deviceName">機器名。</param>
        public WizardFinishDialog(string modelCode, DeviceType type, string deviceName)
            : this(modelCode, type, deviceName, true)
        {
        }

        /// <summary>
        /// <see cref="WizardFinishDialog"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="modelCode">組み立てた型式。</param>
        /// <param name="type">機器の種類。</param>
        /// <param name="deviceName">機器名。</param>
        /// <param name="isRegister">機器の登録であれば true、パラメータ設定を開くのであれば false。</param>
        public WizardFinishDialog(string modelCode, DeviceType type, string deviceName, bool isRegister)
        {
            InitializeComponent();

            messageLabel.Text = isRegister ? Resources.WizardFinishDialog_RegisterMessage : Resources.WizardFinishDialog_ParamaterSettingStartMessage;
            deviceNameTextBox.Text = deviceName;
            modelCodeTextBox.Text = modelCode;
        }
    }
}
