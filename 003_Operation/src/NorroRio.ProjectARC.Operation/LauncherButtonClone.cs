/*
 * Mirrors a launcher item on the favorites bar. It copies the source's text, image, display style,
 * Enabled and Available from GetProperty, copies them again whenever the source raises
 * PropertyChanged, and forwards its own clicks to the source's PerformClick. The subscription made
 * in the constructor is removed in Dispose.
 */
using System;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// お気に入りに追加したランチャーの項目（ボタン、ドロップダウンの項目）の複製です。元の項目の表示を写し、クリックすると元の項目をクリックします。
    /// </summary>
    public class LauncherButtonClone : ToolStripButton
    {
        /// <summary>
        /// 複製元の項目を取得します。
        /// </summary>
        public ILauncherItem LauncherItem { get; private set; }

        /// <summary>
        /// <see cref="LauncherButtonClone"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="item">複製元の項目。</param>
        public LauncherButtonClone(ILauncherItem item)
        {
            this.LauncherItem = item;
            // Subscribing before the first UpdateDisplay means any change the source makes after
            // construction reaches this clone.
            this.LauncherItem.PropertyChanged += LauncherItem_Invalidate;
            UpdateDisplay();
        }

        /// <summary>
        /// 複製元の項目の表示を写します。
        /// </summary>
        public void UpdateDisplay()
        {
            LauncherItemProperty property = this.LauncherItem.GetProperty();
            this.Text = property.Text;
            this.Image = property.Image;
            this.DisplayStyle = property.DisplayStyle;
            this.Enabled = property.Enabled;
            this.Available = property.Available;
        }

        /// <summary>
        /// クリックされたときに複製元の項目をクリックします。
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            this.LauncherItem.PerformClick();
        }

        private void LauncherItem_Invalidate(object sender, EventArgs e)
        {
            UpdateDisplay();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing happens whatever the value of disposing, so the source item stops
            // holding a reference to this clone and no longer updates it after disposal.
            this.LauncherItem.PropertyChanged -= LauncherItem_Invalidate;
            base.Dispose(disposing);
        }
    }
}
