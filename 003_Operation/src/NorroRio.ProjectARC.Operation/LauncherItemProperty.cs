/*
 * Holds a read-only snapshot of how a launcher item looks: text, image, display style, Available
 * and Enabled. After each PropertyChanged, clones call GetProperty on the source to get a fresh
 * snapshot instead of reading the source directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// ランチャーの項目の表示内容です。お気に入りの複製が元の項目の表示を写すのに使います。
    /// </summary>
    public class LauncherItemProperty
    {
        /// <summary>
        /// 表示する文字列を取得します。
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// 表示するイメージを取得します。
        /// </summary>
        public Image Image { get; private set; }

        /// <summary>
        /// 表示スタイルを取得します。
        /// </summary>
        public ToolStripItemDisplayStyle DisplayStyle { get; private set; }

        /// <summary>
        /// 表示するかどうかを取得します。
        /// </summary>
        public bool Available { get; private set; }

        /// <summary>
        /// 有効かどうかを取得します。
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// <see cref="LauncherItemProperty"/>の新しいインスタンスを初期化します。
        /// </summary>
        public LauncherItemProperty(string text, Image image, ToolStripItemDisplayStyle displayStyle, bool available, bool enabled)
        {
            // The constructor takes Available before Enabled. Both are bool, so arguments passed
            // in the wrong order still compile and silently swap the two states.
            this.Text = text;
            this.Image = image;
            this.DisplayStyle = displayStyle;
            this.Available = available;
            this.Enabled = enabled;
        }
    }
}
