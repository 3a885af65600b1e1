/*
 * Form that previews a PrintDocument by rendering its pages into bitmaps and prints it through the
 * standard print dialog in the chosen orientation. The preview raises the document's begin-print,
 * print-page and end-print handlers through reflection instead of calling Print, using an A4 page
 * and one-inch margins when no valid printer exists. Rendered pages are kept in _pages, rebuilt on
 * load and on each orientation change, shown one at a time scaled to fit, and disposed before
 * re-rendering and when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace NorroRio.Controls
{
    /// <summary>
    /// 印刷プレビューを表示し、用紙の向きを選んで印刷するダイアログです。
    /// プレビューはプリンターがなくても表示できます。
    /// </summary>
    public partial class PrintOperationDialog : Form
    {
        /// <summary>プリンターがない場合の用紙 (A4)</summary>
        private static readonly PaperSize DefaultPaperSize = new PaperSize("A4", 827, 1169);

        /// <summary>
        /// Owns the rendered page images; ClearPages disposes them.
        /// </summary>
        private readonly List<Image> _pages = new List<Image>();
        /// <summary>
        /// Index of the shown page, kept in range by ShowPage.
        /// </summary>
        private int _pageIndex;
        private bool _landscape;
        private bool _allowOrientation = true;

        /// <summary>
        /// <see cref="PrintOperationDialog"/> の新しいインスタンスを初期化します。
        /// </summary>
        public PrintOperationDialog()
        {
            InitializeComponent();
            // The form is not yet visible here, so this only sets the button states; the first
            // preview is built in OnLoad.
            SetLandscape(false);
        }

        #region プロパティ

        /// <summary>
        /// 印刷するドキュメントを取得または設定します。
        /// </summary>
        public PrintDocument Document { get; set; }

        /// <summary>
        /// 用紙の向きを変更できるかどうかを取得または設定します。
        /// </summary>
        public bool AllowOrientation
        {
            get
            {
                return _allowOrientation;
            }
            set
            {
                _allowOrientation = value;
                portraitToolButton.Enabled = value;
                landscapeToolButton.Enabled = value;
            }
        }

        #endregion

        /// <summary>
        /// 用紙の向きを設定します。
        /// </summary>
        /// <param name="landscape">横向きの場合は true</param>
        public void SetLandscape(bool landscape)
        {
            _landscape = landscape;
            portraitToolButton.Checked = !landscape;
            landscapeToolButton.Checked = landscape;
            if (Visible)
            {
                UpdatePreview();
            }
        }

        #region イベント

        /// <summary>
        /// 表示時にプレビューを作成します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdatePreview();
        }

        /// <summary>
        /// 閉じるときにプレビュー画像を破棄します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            ClearPages();
        }

        private void PrintToolButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dialog = new PrintDialog { Document = Document, UseEXDialog = true })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The chosen orientation is applied to the document only now, after the
                        // user confirms the print dialog.
                        Document.DefaultPageSettings.Landscape = _landscape;
                        Document.Print();
                        // Setting DialogResult closes the form when it was shown modally.
                        DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the dialog or while printing is shown as a message instead of
                // propagating.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PortraitToolButton_Click(object sender, EventArgs e)
        {
            SetLandscape(false);
        }

        private void LandscapeToolButton_Click(object sender, EventArgs e)
        {
            SetLandscape(true);
        }

        private void PreviousToolButton_Click(object sender, EventArgs e)
        {
            ShowPage(_pageIndex - 1);
        }

        private void NextToolButton_Click(object sender, EventArgs e)
        {
            ShowPage(_pageIndex + 1);
        }

        private void CloseToolButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 表示中のページを縦横比を保って中央に描画します。
        /// </summary>
        private void PreviewPictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (_pages.Count == 0)
            {
                return;
            }

            var page = _pages[_pageIndex];
            var area = previewPictureBox.ClientRectangle;
            // Inflate with negative amounts shrinks each side, so left and right each lose
            // Padding.Left and top and bottom each lose Padding.Top.
            area.Inflate(-previewPictureBox.Padding.Left, -previewPictureBox.Padding.Top);
            // Fits the page in the padded area keeping its aspect ratio; e.g. an 827x1169 page in
            // a 400x300 area scales by about 0.257, giving roughly 212x300, centred horizontally.
            float scale = Math.Min((float)area.Width / page.Width, (float)area.Height / page.Height);
            var size = new Size((int)(page.Width * scale), (int)(page.Height * scale));
            var bounds = new Rectangle(area.Left + (area.Width - size.Width) / 2, area.Top + (area.Height - size.Height) / 2, size.Width, size.Height);
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(page, bounds);
            e.Graphics.DrawRectangle(Pens.Black, bounds);
        }

        private void PreviewPictureBox_Resize(object sender, EventArgs e)
        {
            // The fitted size depends on the box size, so a resize must repaint.
            previewPictureBox.Invalidate();
        }

        #endregion

        #region プレビュー

        /// <summary>
        /// ドキュメントを画像に描画し直して、先頭ページを表示します。
        /// </summary>
        private void UpdatePreview()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Old page bitmaps are disposed before rendering so repeated orientation changes
                // do not keep them.
                ClearPages();
                if (Document != null)
                {
                    RenderPages();
                }
                // With no pages ShowPage still runs, leaving index 0, the label "0 / 0" and both
                // page buttons disabled.
                ShowPage(0);
            }
            finally
            {
                // Restored in finally so an exception from a print handler does not leave the wait
                // cursor showing.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ドキュメントの印刷イベントを発生させ、ページごとに画像へ描画します。
        /// 解像度を 100 dpi にして、描画単位をプリンターと同じ 1/100 インチにします。
        /// </summary>
        private void RenderPages()
        {
            var settings = Document.DefaultPageSettings;
            bool printerValid = Document.PrinterSettings.IsValid;
            // Without a valid printer, A4 at 827x1169 hundredths of an inch and margins of 100,
            // one inch, are used instead of the printer's settings.
            var paper = printerValid ? settings.PaperSize : DefaultPaperSize;
            var margins = printerValid ? settings.Margins : new Margins(100, 100, 100, 100);
            // Landscape swaps width and height.
            var pageSize = _landscape ? new Size(paper.Height, paper.Width) : new Size(paper.Width, paper.Height);
            var pageBounds = new Rectangle(Point.Empty, pageSize);
            var marginBounds = Rectangle.FromLTRB(margins.Left, margins.Top, pageSize.Width - margins.Right, pageSize.Height - margins.Bottom);

            var printArgs = new PrintEventArgs();
            RaisePrintEvent("OnBeginPrint", printArgs);
            // A cancel in the begin-print handler leaves no pages, and the end-print handler is
            // then not raised.
            if (printArgs.Cancel)
            {
                return;
            }

            bool hasMorePages;
            do
            {
                var page = new Bitmap(pageSize.Width, pageSize.Height);
                // At 100 dpi one pixel is a hundredth of an inch, so the bitmap's pixel size
                // matches the page size in hundredths of an inch.
                page.SetResolution(100, 100);
                using (var graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    graphics.PageUnit = GraphicsUnit.Display;
                    var pageArgs = new PrintPageEventArgs(graphics, marginBounds, pageBounds, settings);
                    RaisePrintEvent("OnPrintPage", pageArgs);
                    // Pages keep coming while the handler sets HasMorePages and does not cancel;
                    // the page just drawn is kept even when cancelled.
                    hasMorePages = pageArgs.HasMorePages && !pageArgs.Cancel;
                }
                _pages.Add(page);
            }
            while (hasMorePages);

            RaisePrintEvent("OnEndPrint", new PrintEventArgs());
        }

        /// <summary>
        /// ドキュメントの保護されたイベント発生メソッドを呼び出します
        /// (PrintDocument.Print はプリンターがないと使えないため)。
        /// </summary>
        private void RaisePrintEvent(string methodName, EventArgs e)
        {
            // Finds the non-public instance method taking exactly the argument's runtime type,
            // e.g. OnPrintPage taking PrintPageEventArgs.
            var method = typeof(PrintDocument).GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null);
            try
            {
                method.Invoke(Document, new object[] { e });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the handler's own exception with its original stack trace instead of
                // the reflection wrapper.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        /// <summary>
        /// 指定ページを表示します。
        /// </summary>
        private void ShowPage(int index)
        {
            // Clamps into 0 to Count-1; with no pages Min gives -1 and Max lifts it to 0.
            _pageIndex = Math.Max(0, Math.Min(_pages.Count - 1, index));
            previewPictureBox.Invalidate();
            // The page number is shown 1-based.
            pageToolLabel.Text = string.Format("{0} / {1}", _pages.Count > 0 ? _pageIndex + 1 : 0, _pages.Count);
            previousToolButton.Enabled = _pageIndex > 0;
            // With a single page both buttons end up disabled.
            nextToolButton.Enabled = _pageIndex < _pages.Count - 1;
        }

        private void ClearPages()
        {
            foreach (var page in _pages)
            {
                page.Dispose();
            }
            _pages.Clear();
        }

        #endregion
    }
}
