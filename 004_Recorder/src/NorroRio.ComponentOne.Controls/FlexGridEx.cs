/*
 * Extends the ComponentOne C1FlexGrid with shared defaults and helpers: a public switch for double
 * buffering, a hit-test check at the mouse position, custom merge ranges, one colour for the
 * selected row and the cursor cell, and Delete-key clearing of the selected cells. New grids start
 * read-only, so Delete clearing takes effect only once AllowEditing is turned on.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace NorroRio.ComponentOne.Controls
{
    /// <summary>
    /// 共通設定を持つ拡張フレックスグリッドを提供します。
    /// </summary>
    public class FlexGridEx : C1FlexGrid
    {
        /// <summary>
        /// 既定の設定でグリッドを初期化します。(編集不可、セル削除可)
        /// </summary>
        public FlexGridEx()
        {
            AllowEditing = false;
            AllowCellDelete = true;
        }

        /// <summary>
        /// Deleteキーで選択セルの内容を消去できるかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public bool AllowCellDelete { get; set; }

        /// <summary>
        /// ダブルバッファで描画するかどうかを取得または設定します。(ちらつき抑止)
        /// </summary>
        public bool DoubleBuffer
        {
            get { return DoubleBuffered; }
            // Control.DoubleBuffered is protected, so this property exposes it to designers and
            // other classes.
            set { DoubleBuffered = value; }
        }

        /// <summary>
        /// マウスポインタの位置が指定された種類の領域にあるかどうかを判定します。
        /// </summary>
        /// <param name="type">領域の種類</param>
        /// <returns>指定された種類の領域にある場合 true</returns>
        public bool ValidateContaintsLocation(HitTestTypeEnum type)
        {
            // HitTest() with no arguments tests the current mouse position, so the result depends
            // on where the pointer is when this is called.
            return HitTest().Type == type;
        }

        /// <summary>
        /// 指定された範囲のセルを結合範囲に追加します。(AllowMerging が Custom の場合に結合されます)
        /// </summary>
        /// <param name="topRow">先頭行</param>
        /// <param name="leftCol">先頭列</param>
        /// <param name="bottomRow">末尾行</param>
        /// <param name="rightCol">末尾列</param>
        public void AddCustomMarge(int topRow, int leftCol, int bottomRow, int rightCol)
        {
            MergedRanges.Add(GetCellRange(topRow, leftCol, bottomRow, rightCol));
        }

        /// <summary>
        /// 選択行の表示色を初期化します。(カーソルセルも含めて同じ色で表示します)
        /// </summary>
        /// <param name="backColor">選択行の背景色</param>
        public void InitializeRowSelectColorStyle(Color backColor)
        {
            Styles.Highlight.BackColor = backColor;
            // The fore colour is reset to WindowText so text stays readable against the chosen
            // background instead of using the highlight text colour.
            Styles.Highlight.ForeColor = SystemColors.WindowText;
            Styles.Focus.BackColor = backColor;
            Styles.Focus.ForeColor = SystemColors.WindowText;
        }

        /// <summary>
        /// Deleteキーで選択範囲の編集可能なセルの内容を消去します。
        /// </summary>
        /// <param name="e">イベント引数情報</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Editor == null leaves the key to an open cell editor, where Delete edits its text.
            // Selection.IsValid avoids looping over an invalid range.
            if (e.KeyCode == Keys.Delete && AllowCellDelete && AllowEditing && Editor == null && Selection.IsValid)
            {
                var selection = Selection;
                for (int row = selection.TopRow; row <= selection.BottomRow; row++)
                {
                    for (int col = selection.LeftCol; col <= selection.RightCol; col++)
                    {
                        // Both the row and the column must allow editing. For a 2x3 selection, up
                        // to six cells are set to null and the rest keep their data.
                        if (Rows[row].AllowEditing && Cols[col].AllowEditing)
                        {
                            SetData(row, col, null);
                        }
                    }
                }
                // The key is marked handled but still passed to base.OnKeyDown, which can check
                // Handled.
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
    }
}
