/*
 * Prints a hard copy of a form. The form's client area is copied from the screen into a bitmap,
 * and a PrintDocument draws that bitmap on each page it is asked for through PrintOperationDialog.
 * The bitmap, document and dialog are disposed when ShowDialog returns, so all printing must
 * happen within that call.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using NorroRio.Controls;

namespace NorroRio.ProjectARC.WindowsForms
{
    /// <summary>
    /// <see cref="Form"/> の拡張メソッドです。
    /// </summary>
    public static class FormExtentions
    {
        /// <summary>
        /// フォームの表示内容を画像に写し、印刷プレビューから印刷します（ハードコピー）。
        /// </summary>
        /// <param name="form">対象のフォーム</param>
        public static void PrintHardCopy(this Form form)
        {
            // Pending repaints are done first, so the screen copy does not catch half-drawn
            // controls. Anything overlapping the form on screen is copied too.
            form.Update();
            var bounds = form.RectangleToScreen(form.ClientRectangle);
            using (var image = new Bitmap(bounds.Width, bounds.Height))
            using (var document = new PrintDocument())
            using (var dialog = new PrintOperationDialog())
            {
                using (var graphics = Graphics.FromImage(image))
                {
                    graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                }

                document.DocumentName = form.Text;
                document.PrintPage += (sender, e) =>
                {
                    // 縦横比を保って余白内に収めます。
                    var area = e.MarginBounds;
                    // For example, a 1000 × 500 image in a 700 × 900 margin area gives scale 0.7
                    // and a 700 × 350 picture. The picture is centred sideways and placed at the
                    // top margin.
                    float scale = Math.Min((float)area.Width / image.Width, (float)area.Height / image.Height);
                    var size = new Size((int)(image.Width * scale), (int)(image.Height * scale));
                    e.Graphics.DrawImage(image, new Rectangle(area.Left + (area.Width - size.Width) / 2, area.Top, size.Width, size.Height));
                };
                dialog.Document = document;
                // The preset orientation is landscape when the image is wider than it is tall, and
                // the user may still change it.
                dialog.SetLandscape(image.Width > image.Height);
                dialog.AllowOrientation = true;
                dialog.ShowDialog(form);
            }
        }
    }
}
