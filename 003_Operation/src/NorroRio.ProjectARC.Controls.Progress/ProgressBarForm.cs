/*
 * Progress form that can run a BackgroundWorker job. OnShown starts a looping bar animation and
 * the job; string progress updates replace the status label, and completion maps the outcome to
 * DialogResult, which closes a modally shown form. While the job runs the form refuses to close,
 * and Cancel only requests cancellation and waits for the job to return. Without a job, the form
 * stays open until the caller closes it or Cancel is pressed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.Progress
{
    /// <summary>
    /// バックグラウンド処理の実行中に進捗を表示するフォームです。
    /// 処理が終わると閉じ、正常終了で OK、キャンセルで Cancel、例外で Abort (例外は <see cref="Error"/>) を返します。
    /// </summary>
    public partial class ProgressBarForm : Form
    {
        /// <summary>
        /// Null for the parameterless constructor; every use of the worker checks for that case.
        /// </summary>
        private readonly BackgroundWorker _worker;
        /// <summary>
        /// True from the start of the job until it completes; OnFormClosing uses it to block
        /// closing.
        /// </summary>
        private bool _running;
        /// <summary>
        /// Records a Cancel click, so the result is Cancel even if the job returns without setting
        /// e.Cancel.
        /// </summary>
        private bool _canceled;
        private bool _cancelButtonVisible = true;

        /// <summary>
        /// 処理を持たない <see cref="ProgressBarForm"/> の新しいインスタンスを初期化します。
        /// 呼び出し元が閉じるまで表示します。
        /// </summary>
        public ProgressBarForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 指定の処理をバックグラウンドで実行する <see cref="ProgressBarForm"/> の新しいインスタンスを初期化します。
        /// 処理は sender の BackgroundWorker の ReportProgress(int, string) で表示文字列を渡し、
        /// CancellationPending でキャンセルを確認します。
        /// </summary>
        /// <param name="doWork">バックグラウンドで実行する処理</param>
        public ProgressBarForm(DoWorkEventHandler doWork) : this()
        {
            // RunWorkerAsync is called from OnShown on the UI thread, so ProgressChanged and
            // RunWorkerCompleted are raised on that thread and can touch controls directly.
            _worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            _worker.DoWork += doWork;
            _worker.ProgressChanged += Worker_ProgressChanged;
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }

        #region イベント・プロパティ

        /// <summary>
        /// キャンセルボタンが押されたときに発生します。
        /// </summary>
        public event EventHandler Canceled;

        /// <summary>
        /// フォームのタイトルを取得または設定します。
        /// </summary>
        public string ProgressFormTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// 進捗の表示文字列を取得または設定します。
        /// </summary>
        public string ProgressStatusLabel
        {
            get { return statusLabel.Text; }
            set { statusLabel.Text = value; }
        }

        /// <summary>
        /// キャンセルボタンを表示するかどうかを取得または設定します。
        /// </summary>
        public bool CancelButtonVisible
        {
            get
            {
                return _cancelButtonVisible;
            }
            set
            {
                _cancelButtonVisible = value;
                // The field and the button's visibility are updated together, so the getter
                // reflects the last value set.
                cancelButton.Visible = value;
            }
        }

        /// <summary>
        /// 処理で発生した例外を取得します。
        /// </summary>
        public Exception Error { get; private set; }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// 表示後に処理を開始します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The animation runs whether or not a job was supplied.
            animationTimer.Start();
            if (_worker != null)
            {
                // Set before the job starts, so a close request during the job is rejected.
                _running = true;
                _worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 処理の実行中は閉じません。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Setting DialogResult while the job runs would also be cancelled here; completion
            // clears _running first for that reason.
            e.Cancel = _running;
            base.OnFormClosing(e);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Disabled after one click. With a job, the form stays open until the job sees
            // CancellationPending and returns.
            cancelButton.Enabled = false;
            _canceled = true;
            if (_worker == null)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                _worker.CancelAsync();
            }
            // Raised in both modes, after the close or cancellation request.
            Canceled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 処理中であることをプログレスバーの繰り返しで示します。
        /// </summary>
        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            // With Minimum 0 and Maximum 100 the value steps 0, 5, …, 100 and then drops back to
            // 0. Math.Min caps an overshoot, so 98 becomes 100 rather than 103.
            progressBar.Value = progressBar.Value >= progressBar.Maximum ? progressBar.Minimum : Math.Min(progressBar.Maximum, progressBar.Value + 5);
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only string UserState is shown; the percentage and non-string states are ignored.
            var message = e.UserState as string;
            if (message != null)
            {
                statusLabel.Text = message;
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cleared before DialogResult is set, so the close this triggers is not cancelled by
            // OnFormClosing.
            _running = false;
            animationTimer.Stop();
            // An exception wins over cancellation: a failed job returns Abort even after Cancel
            // was pressed. Cancel covers either the job setting e.Cancel or a Cancel click.
            Error = e.Error;
            if (e.Error != null)
            {
                DialogResult = DialogResult.Abort;
            }
            else if (e.Cancelled || _canceled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        #endregion
    }
}
