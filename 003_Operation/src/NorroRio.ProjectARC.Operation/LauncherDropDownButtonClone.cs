/*
 * Mirrors a launcher drop-down button on the favorites bar. It copies the source's display the
 * same way as the plain button clone and keeps it current through PropertyChanged. Its drop-down
 * holds one LauncherItemClone for each child of the source that implements ILauncherItem. The
 * child list is built once in the constructor and rebuilt each time the drop-down opens, so
 * children added to or removed from the source appear on the next open.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// お気に入りに追加したランチャーのドロップダウンボタンの複製です。元のボタンの表示を写し、開くと元のボタンの項目の複製を並べます。
    /// </summary>
    public class LauncherDropDownButtonClone : ToolStripDropDownButton
    {
        /// <summary>
        /// 複製元の項目を取得します。
        /// </summary>
        public ILauncherItem LauncherItem { get; private set; }

        /// <summary>
        /// <see cref="LauncherDropDownButtonClone"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="item">複製元のドロップダウンボタン。</param>
        public LauncherDropDownButtonClone(ILauncherItem item)
        {
            this.LauncherItem = item;
            this.LauncherItem.PropertyChanged += LauncherItem_Invalidate;
            UpdateDisplay();
            CreateDropDownItems();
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
        /// ドロップダウンを開く前に、複製元のボタンの項目の複製を並べ直します。
        /// </summary>
        protected override void OnDropDownShow(EventArgs e)
        {
            // Rebuilding before base.OnDropDownShow means the list is already current when the
            // drop-down is displayed.
            CreateDropDownItems();
            base.OnDropDownShow(e);
        }

        /// <summary>
        /// 複製元のボタンの項目の複製を並べます。
        /// </summary>
        private void CreateDropDownItems()
        {
            // If the source is not a ToolStripDropDownItem, nothing is rebuilt and the drop-down
            // keeps what it had, which is empty after construction.
            var source = this.LauncherItem as ToolStripDropDownItem;
            if (source != null)
            {
                // Enumerating a copied array keeps the collection being iterated from changing,
                // because disposing an item can take it out of its owner's collection.
                foreach (ToolStripItem item in this.DropDownItems.Cast<ToolStripItem>().ToArray())
                {
                    item.Dispose();
                }

                this.DropDownItems.Clear();
                // OfType skips children, such as separators, that do not implement ILauncherItem;
                // the source's child order is kept.
                foreach (ILauncherItem item in source.DropDownItems.OfType<ILauncherItem>())
                {
                    this.DropDownItems.Add(new LauncherItemClone(item));
                }
            }
        }

        private void LauncherItem_Invalidate(object sender, EventArgs e)
        {
            UpdateDisplay();
        }

        protected override void Dispose(bool disposing)
        {
            this.LauncherItem.PropertyChanged -= LauncherItem_Invalidate;
            base.Dispose(disposing);
        }
    }
}
