/*
 * Tree view that paints every row itself, drawing its own expand glyph, three-state check box and
 * label, and toggles the check boxes of ThreeTreeNode items on a left click or Space. Drawing and
 * hit testing share GetCheckBoxBounds, so the clickable box is exactly the painted one. A toggle
 * sets the node through its Checked setter, which cascades to descendants, and then recomputes the
 * ancestors through AutoSetParentState.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.ThreeStateTreeView
{
    /// <summary>
    /// <see cref="ThreeTreeNode"/> に 3 状態のチェックボックスを表示するツリービューです。
    /// チェックボックスはオーナー描画で描き、クリックまたはスペースキーで切り替えると
    /// 子ノードと親ノードの状態も更新します。
    /// </summary>
    public class ThreeTreeView : TreeView
    {
        private const int CheckBoxSize = 13;
        /// <summary>
        /// Replaces the base CheckBoxes property, so the native check boxes stay off and only the
        /// owner-drawn ones appear.
        /// </summary>
        private bool _checkBoxes;

        /// <summary>
        /// <see cref="ThreeTreeView"/> の新しいインスタンスを初期化します。
        /// </summary>
        public ThreeTreeView()
        {
            // With OwnerDrawAll, OnDrawNode has to paint the whole row, background included.
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
        }

        /// <summary>
        /// 3 状態のチェックボックスを表示するかどうかを取得または設定します。
        /// </summary>
        public new bool CheckBoxes
        {
            get
            {
                return _checkBoxes;
            }
            set
            {
                _checkBoxes = value;
                Invalidate();
            }
        }

        #region 描画

        /// <summary>
        /// 展開記号、チェックボックス、文字列を描画します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            var bounds = e.Node.Bounds;
            // Empty bounds mean the node is not laid out, so nothing is drawn; if DrawMode was
            // changed away from OwnerDrawAll the default drawing is used instead.
            if (DrawMode != TreeViewDrawMode.OwnerDrawAll || bounds.IsEmpty)
            {
                e.DrawDefault = DrawMode != TreeViewDrawMode.OwnerDrawAll;
                return;
            }

            var graphics = e.Graphics;
            // The background spans the full client width so the whole row is cleared before
            // drawing.
            var row = new Rectangle(0, bounds.Top, ClientSize.Width, bounds.Height);
            int middle = bounds.Top + bounds.Height / 2;
            using (var brush = new SolidBrush(BackColor))
            {
                graphics.FillRectangle(brush, row);
            }

            if (ShowPlusMinus && e.Node.Nodes.Count > 0)
            {
                // The glyph sits in the indent left of the node bounds: an 8-pixel square with a
                // minus sign, plus a vertical bar when collapsed.
                var glyph = new Rectangle(bounds.Left - Indent + 5, middle - 4, 8, 8);
                graphics.FillRectangle(SystemBrushes.Window, glyph);
                graphics.DrawRectangle(SystemPens.ControlDark, glyph);
                graphics.DrawLine(SystemPens.WindowText, glyph.Left + 2, middle, glyph.Right - 2, middle);
                if (!e.Node.IsExpanded)
                {
                    graphics.DrawLine(SystemPens.WindowText, glyph.Left + 4, glyph.Top + 2, glyph.Left + 4, glyph.Bottom - 2);
                }
            }

            int x = bounds.Left;
            var node = e.Node as ThreeTreeNode;
            if (_checkBoxes && node != null)
            {
                // The check box takes the place where text would start, and the text moves right
                // by the box width plus 3, 16 pixels in all.
                DrawCheckBox(graphics, GetCheckBoxBounds(node), node.Checked);
                x += CheckBoxSize + 3;
            }

            var font = e.Node.NodeFont ?? Font;
            var textSize = TextRenderer.MeasureText(e.Node.Text, font);
            var textBounds = new Rectangle(x, bounds.Top, textSize.Width, bounds.Height);
            var foreColor = e.Node.ForeColor.IsEmpty ? ForeColor : e.Node.ForeColor;
            // Only the text area is highlighted: system highlight when focused, control colour
            // when unfocused with HideSelection off.
            if (e.Node == SelectedNode && (Focused || !HideSelection))
            {
                graphics.FillRectangle(Focused ? SystemBrushes.Highlight : SystemBrushes.Control, textBounds);
                foreColor = Focused ? SystemColors.HighlightText : ForeColor;
            }
            TextRenderer.DrawText(graphics, e.Node.Text, font, textBounds, foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }

        /// <summary>
        /// チェックボックスを描画します。一部チェックは塗りつぶしの四角で表します。
        /// </summary>
        private static void DrawCheckBox(Graphics graphics, Rectangle box, CheckState state)
        {
            graphics.FillRectangle(SystemBrushes.Window, box);
            graphics.DrawRectangle(SystemPens.ControlDarkDark, box);
            if (state == CheckState.Checked)
            {
                using (var pen = new Pen(SystemColors.WindowText, 2))
                {
                    graphics.DrawLines(pen, new[]
                    {
                        new Point(box.Left + 3, box.Top + 6),
                        new Point(box.Left + 5, box.Top + 9),
                        new Point(box.Left + 10, box.Top + 3),
                    });
                }
            }
            else if (state == CheckState.Indeterminate)
            {
                // Inset by 3 at the top left; in a 13-pixel box the filled square is 8 pixels
                // wide.
                graphics.FillRectangle(SystemBrushes.WindowText, box.Left + 3, box.Top + 3, box.Width - 5, box.Height - 5);
            }
        }

        private static Rectangle GetCheckBoxBounds(TreeNode node)
        {
            var bounds = node.Bounds;
            // Vertically centred in the row; e.g. a row 18 pixels high puts the box 2 pixels below
            // its top.
            return new Rectangle(bounds.Left, bounds.Top + (bounds.Height - CheckBoxSize) / 2, CheckBoxSize, CheckBoxSize);
        }

        #endregion

        #region 操作

        /// <summary>
        /// チェックボックスのクリックで状態を切り替えます。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!_checkBoxes || e.Button != MouseButtons.Left)
            {
                return;
            }

            // Walks only the visible nodes from the top one and toggles the first whose box
            // contains the click.
            for (var node = TopNode; node != null; node = node.NextVisibleNode)
            {
                var box = GetCheckBoxBounds(node);
                if (box.Contains(e.Location) && node is ThreeTreeNode)
                {
                    ToggleCheck((ThreeTreeNode)node);
                    break;
                }
            }
        }

        /// <summary>
        /// スペースキーで選択ノードの状態を切り替えます。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (_checkBoxes && e.KeyCode == Keys.Space && SelectedNode is ThreeTreeNode)
            {
                ToggleCheck((ThreeTreeNode)SelectedNode);
                // Marks Space as handled so it gets no further key processing.
                e.Handled = true;
            }
        }

        /// <summary>
        /// チェックと未チェックを切り替え（一部チェックはチェックに）、親ノードの状態を更新します。
        /// </summary>
        private static void ToggleCheck(ThreeTreeNode node)
        {
            // Anything not Checked, including Indeterminate, becomes Checked; the setter then
            // cascades to descendants.
            node.Checked = node.Checked == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            // Runs after the node and its descendants are set, so the ancestors are recomputed
            // from the new states.
            node.AutoSetParentState();
        }

        #endregion
    }
}
