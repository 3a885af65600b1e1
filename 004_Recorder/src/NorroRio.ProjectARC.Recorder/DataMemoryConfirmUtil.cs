/*
 * Shows the Yes/No dialogs that confirm starting or stopping data memory logging for one entry
 * group. Each method returns true only when the user picks Yes. Starting first validates the
 * group's data memory settings. If validation fails, the validation text is shown with only an OK
 * button and the start is refused.
 */
using NorroRio.Log;
using System.Windows.Forms;
using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データメモリの確認メッセージ表示ユーティリティクラス
    /// </summary>
    internal static class DataMemoryUtil
    {
        /// <summary>
        /// 開始確認
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static bool ConfirmStart(IWin32Window owner, EntryGroupConfigRecord groupConfigRecord)
        {
            string message;
            // Validate fills message with the text shown in the warning dialog when it returns
            // false.
            var validate = groupConfigRecord.DataMemoryConfigRecord.Validate(out message);

            if (validate)
            {
                // The group name is put into the localized start prompt, so the user sees which
                // group is about to start logging.
                var result = string.Format(Properties.Resources.DataMemory_LoggingStart, groupConfigRecord.GroupName);
                var dialogResult = MessageBox.Show(owner, result, AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                return (dialogResult == DialogResult.Yes);
            }
            else
            {
                MessageBox.Show(owner, message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// 停止確認
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static bool ConfirmStop(IWin32Window owner, EntryGroupConfigRecord groupConfigRecord)
        {
            // No validation is done here, so stopping can always be confirmed.
            var message = string.Format(Properties.Resources.DataMemory_LoggingStop, groupConfigRecord.GroupName);
            var result = MessageBox.Show(owner, message, AppConfigUtil.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            return result == DialogResult.Yes;
        }
    }
}
