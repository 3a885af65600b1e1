/*
 * Shows a completion message above a read-only detail box under the application title; the OK
 * button closes it with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;


namespace NorroRio.ProjectARC.Configure
{
    /// <summary>
    /// 標準構成専用の完了メッセージを表示するフォームを提供します。
    /// </summary>
    public partial class CustomCompletedMessage : Form
    {
        /// <summary>
        /// <see cref="CustomCompletedMessage"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="detail">詳細内容</param>
        public CustomCompletedMessage(string message, string detail)
        {
            InitializeComponent();
            this.Text = AppConfigUtil.Title;
            this.messageLabel.Text = message;
            // The label's font is set explicitly to the form's font after the designer layout.
            this.messageLabel.Font = this.Font;
            this.detailTextBox.Text = detail;
        }
    }
}
