/*
 * Edits an automatic FTP collection configuration in place. The constructor fills the four combo
 * boxes from enum values and then loads the current settings into the controls. The closing
 * handler validates the input and writes the controls back to the same config object only when the
 * dialog ends with OK, so Cancel leaves it untouched. The suffix selector is enabled only while
 * the save condition is AddSuffix.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// FTP による自動収集の設定ダイアログです。OK で閉じたときに編集内容を設定に反映します。
    /// </summary>
    public partial class AutoCollectionConfigDialog : Form
    {
        /// <summary>
        /// 自動収集の設定。
        /// </summary>
        private AutoCollectionConfig _config;

        /// <summary>
        /// <see cref="AutoCollectionConfigDialog"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="config">自動収集の設定。</param>
        public AutoCollectionConfigDialog(AutoCollectionConfig config)
        {
            InitializeComponent();

            _config = config;

            // The data sources must be bound before SelectedValue is assigned below, or the stored
            // values would have no item to select.
            intervalComboBox.ApplyDataSource(Enum.GetValues(typeof(IntervalType)).Cast<IntervalType>(), item => item.GetDisplayName());
            acquisitionConditionComboBox.ApplyDataSource(Enum.GetValues(typeof(AcquisitionCondition)).Cast<AcquisitionCondition>(), item => item.GetDisplayName());
            saveConditionComboBox.ApplyDataSource(Enum.GetValues(typeof(SaveCondition)).Cast<SaveCondition>(), item => item.GetDisplayName());
            suffixTypeComboBox.ApplyDataSource(Enum.GetValues(typeof(CollectionSuffixType)).Cast<CollectionSuffixType>(), item => item.GetDisplayName());

            ftpAddressTextBox.Text = config.FTPAddress;
            ftpRootDirectoryTextBox.Text = config.FTPRootDirectory;
            userNameTextBox.Text = config.UserName;
            passwordTextBox.Text = config.Password;
            saveDirectoryTextBox.Text = config.SaveDirectory;
            intervalComboBox.SelectedValue = config.IntervalType;
            acquisitionConditionComboBox.SelectedValue = config.AcquisitionCondition;
            saveConditionComboBox.SelectedValue = config.SaveCondition;
            suffixTypeComboBox.SelectedValue = config.SuffixType;
            // Applies the same rule as the selection-changed handler to the loaded value.
            suffixTypeComboBox.Enabled = config.SaveCondition == SaveCondition.AddSuffix;
        }

        private void SaveConditionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The type test makes a null or non-enum SelectedValue disable the box instead of
            // throwing on the cast.
            suffixTypeComboBox.Enabled = saveConditionComboBox.SelectedValue is SaveCondition
                && (SaveCondition)saveConditionComboBox.SelectedValue == SaveCondition.AddSuffix;
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = saveDirectoryTextBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    saveDirectoryTextBox.Text = dialog.SelectedPath;
                }
            }
        }

        private void AutoCollectionConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // Checks the FTP address first and the save folder second, so only the first empty
                // required field is reported; its label text names it in the message.
                Label emptyLabel = string.IsNullOrWhiteSpace(ftpAddressTextBox.Text) ? ftpAddressLabel
                    : string.IsNullOrWhiteSpace(saveDirectoryTextBox.Text) ? saveDirectoryLabel : null;
                if (emptyLabel != null)
                {
                    MessageBox.Show(this, string.Format(Resources.Shared_NullOrEmptyMessageFormat, emptyLabel.Text),
                        AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Cancelling keeps the dialog open so the user can fill in the field; nothing
                    // has been written to the config yet.
                    e.Cancel = true;
                    return;
                }

                _config.FTPAddress = ftpAddressTextBox.Text.Trim();
                // Whitespace is trimmed before slashes, so " /data/logs/ " becomes "data/logs".
                _config.FTPRootDirectory = ftpRootDirectoryTextBox.Text.Trim().Trim('/');
                _config.UserName = userNameTextBox.Text.Trim();
                // Unlike the other text fields, the password is stored as typed, with leading and
                // trailing spaces kept.
                _config.Password = passwordTextBox.Text;
                _config.SaveDirectory = saveDirectoryTextBox.Text.Trim();
                _config.IntervalType = (IntervalType)intervalComboBox.SelectedValue;
                _config.AcquisitionCondition = (AcquisitionCondition)acquisitionConditionComboBox.SelectedValue;
                _config.SaveCondition = (SaveCondition)saveConditionComboBox.SelectedValue;
                // The suffix type is saved even when its box is disabled, so the earlier choice
                // survives switching the save condition away and back.
                _config.SuffixType = (CollectionSuffixType)suffixTypeComboBox.SelectedValue;
            }
        }
    }
}
