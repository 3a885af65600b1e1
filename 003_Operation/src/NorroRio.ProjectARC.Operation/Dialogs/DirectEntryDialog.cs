/*
 * Lets the user type a model code. When the dialog is closed with OK, it stays open unless the
 * trimmed code is non-empty and accepted by at least one registered device factory.
 */
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// 機器の型式を直接入力するダイアログです。
    /// </summary>
    public partial class DirectEntryDialog : Form
    {
        /// <summary>
        /// <see cref="DirectEntryDialog"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="modelCode">最初に表示する型式。</param>
        public DirectEntryDialog(string modelCode)
        {
            InitializeComponent();
            modelCodeTextBox.Text = modelCode;
        }

        /// <summary>
        /// 入力された型式を取得します。
        /// </summary>
        public string GetModelCode()
        {
            // Trimmed so that callers and the validation in the closing handler see the same
            // value.
            return modelCodeTextBox.Text.Trim();
        }

        private void DirectEntryDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                string modelCode = GetModelCode();
                string message = null;
                if (string.IsNullOrEmpty(modelCode))
                {
                    message = string.Format(Resources.Shared_NullOrEmptyMessageFormat, modelCodeLabel.Text);
                }
                else if (!DeviceManager.Factories.Any(factory => factory.ValidateCode(modelCode, out message)))
                {
                    // Any stops at the first factory whose ValidateCode returns true; when none
                    // does, whatever the factories wrote to message is replaced by this text.
                    message = Resources.DirectEntryDialog_NotFoundModelCodeMessage;
                }
                else
                {
                    // Clears any message the accepting factory wrote through its out parameter, so
                    // an accepted code never shows an error.
                    message = null;
                }

                if (message != null)
                {
                    MessageBox.Show(this, message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }
    }
}
