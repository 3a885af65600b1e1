/*
 * Shows the application title and the version read from the assembly that contains this dialog. If
 * reading or formatting the version throws, the error is logged and a fixed failure text is shown
 * instead.
 */
using System;
using System.Windows.Forms;
using NorroRio.Log;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// アプリケーションの名前とバージョンを表示するダイアログです。
    /// </summary>
    public partial class VersionDialog : Form
    {
        /// <summary>
        /// <see cref="VersionDialog"/>の新しいインスタンスを初期化します。
        /// </summary>
        public VersionDialog()
        {
            InitializeComponent();

            productLabel.Text = AppConfigUtil.Title;
            try
            {
                versionLabel.Text = string.Format(Resources.VersionDialog_VersionFormat, typeof(VersionDialog).Assembly.GetName().Version);
            }
            catch (Exception ex)
            {
                TraceLog.TraceError(ex);
                versionLabel.Text = Resources.VersionDialog_GetFailed;
            }
        }
    }
}
