/*
 * A numeric up-down box that selects all of its text when it gains focus, so typing replaces the
 * old value.
 */
using System;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls
{
    /// <summary>
    /// フォーカスを受け取ったときに入力値を全選択する数値入力ボックスです。
    /// </summary>
    public class NumericUpDownEx : NumericUpDown
    {
        /// <summary>
        /// 入力値を全選択し、そのまま上書き入力できるようにします。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnEnter(EventArgs e)
        {
            // The base Enter handling runs first, and the selection is made afterwards.
            base.OnEnter(e);
            Select(0, Text.Length);
        }
    }
}
