/*
 * Tree node holding its own three-state check value, which cascades to descendant nodes when set
 * to Checked or Unchecked and is recomputed upward for ancestors by AutoSetParentState.
 */
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.ThreeStateTreeView
{
    /// <summary>
    /// 3 状態（チェック・未チェック・一部チェック）のチェックボックスを持つツリーノードです。
    /// </summary>
    public class ThreeTreeNode : TreeNode
    {
        private CheckState _checked;

        /// <summary>
        /// ノードに関連付ける項目を取得または設定します。
        /// </summary>
        public object Item { get; set; }

        /// <summary>
        /// チェック状態を取得または設定します。
        /// Checked・Unchecked を設定すると子ノードも同じ状態になります。
        /// </summary>
        public new CheckState Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                _checked = value;
                if (value != CheckState.Indeterminate)
                {
                    // Recursive through the setter, so every ThreeTreeNode descendant gets the
                    // same state; Indeterminate is never pushed down.
                    foreach (var child in Nodes)
                    {
                        var node = child as ThreeTreeNode;
                        if (node != null)
                        {
                            node.Checked = value;
                        }
                    }
                }
                if (TreeView != null)
                {
                    // The check box is owner-drawn, so the view must repaint to show the change.
                    TreeView.Invalidate();
                }
            }
        }

        /// <summary>
        /// 子ノードの状態から親ノードの状態を順に設定し直します。
        /// 子がすべてチェックならチェック、すべて未チェックなら未チェック、それ以外は一部チェックです。
        /// </summary>
        public void AutoSetParentState()
        {
            for (var parent = Parent as ThreeTreeNode; parent != null; parent = parent.Parent as ThreeTreeNode)
            {
                bool anyChecked = false;
                bool anyUnchecked = false;
                foreach (var child in parent.Nodes)
                {
                    // Children that are not ThreeTreeNode count as unchecked.
                    var state = child is ThreeTreeNode ? ((ThreeTreeNode)child).Checked : CheckState.Unchecked;
                    // An Indeterminate child sets both flags and so makes its parent
                    // Indeterminate; e.g. children Checked and Unchecked give Indeterminate, all
                    // Checked give Checked.
                    anyChecked |= state != CheckState.Unchecked;
                    anyUnchecked |= state != CheckState.Checked;
                }
                // Writes the field rather than the Checked setter, which would overwrite every
                // child with the parent's new state.
                parent._checked = anyChecked && anyUnchecked ? CheckState.Indeterminate : (anyChecked ? CheckState.Checked : CheckState.Unchecked);
            }
            if (TreeView != null)
            {
                TreeView.Invalidate();
            }
        }
    }
}
