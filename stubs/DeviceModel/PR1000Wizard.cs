// Stand-in for the maker's device-model plug-ins (not in the project): the wizard that builds a PR1000 model code.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC.Operation;

namespace NorroRio.ProjectARC.DeviceModel
{
    /// <summary>
    /// PR1000 の型番を、入力点数と出力の 2 ページで選んで組み立てます。
    /// 各ページはラジオボタンを並べた枠で、ウィザードのダイアログが同じ位置に重ねて、今のページを表示します。
    /// </summary>
    internal class PR1000Wizard : IWizard
    {
        private readonly GroupBox _inputsEditor;
        private readonly GroupBox _outputEditor;

        /// <summary>
        /// 入力点数 3、出力 R を選んだウィザードを初期化します。
        /// </summary>
        internal PR1000Wizard()
        {
            _inputsEditor = CreateEditor("入力点数", Enumerable.Range(1, PR1000Code.MaxInputs).Select(r => r + " 点"));
            _outputEditor = CreateEditor("出力", new[] { "R: リレー接点", "V: 電圧パルス", "I: 電流 (4-20mA)" });
            Select(PR1000Code.Create(PR1000Code.MaxInputs, PR1000Code.Outputs[0]));
        }

        /// <summary>
        /// 項目の選択が変わったときに発生します。
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// 入力点数と出力の編集コントロールを取得します。
        /// </summary>
        public IEnumerable<Control> GetEditors()
        {
            return new Control[] { _inputsEditor, _outputEditor };
        }

        /// <summary>
        /// 型番の内容を選んだ状態の編集コントロールを取得します。
        /// </summary>
        /// <param name="modelCode">型番。PR1000 の型番でない場合は既定の選択のままです。</param>
        public IEnumerable<Control> GetEditors(string modelCode)
        {
            Select(modelCode);
            return GetEditors();
        }

        /// <summary>
        /// 選ばれた入力点数と出力から型番を組み立てます。
        /// </summary>
        public string CreateCode()
        {
            return PR1000Code.Create(SelectedIndex(_inputsEditor) + 1, PR1000Code.Outputs[SelectedIndex(_outputEditor)]);
        }

        private void Select(string modelCode)
        {
            int inputs;
            char output;
            string message;
            if (PR1000Code.TryParse(modelCode, out inputs, out output, out message))
            {
                ((RadioButton)_inputsEditor.Controls[inputs - 1]).Checked = true;
                ((RadioButton)_outputEditor.Controls[PR1000Code.Outputs.IndexOf(output)]).Checked = true;
            }
        }

        /// <summary>
        /// 選択肢を縦に並べたラジオボタンの枠を作成します。
        /// </summary>
        private GroupBox CreateEditor(string text, IEnumerable<string> choices)
        {
            var editor = new GroupBox { Text = text, Size = new Size(260, 24) };
            foreach (var choice in choices)
            {
                var button = new RadioButton { Text = choice, AutoSize = true, Location = new Point(16, editor.Height - 4) };
                button.CheckedChanged += (sender, e) =>
                {
                    if (((RadioButton)sender).Checked && ValueChanged != null)
                    {
                        ValueChanged(this, EventArgs.Empty);
                    }
                };
                editor.Controls.Add(button);
                editor.Height += 24;
            }

            editor.Height += 8;
            return editor;
        }

        private static int SelectedIndex(GroupBox editor)
        {
            return editor.Controls.Cast<RadioButton>().TakeWhile(r => !r.Checked).Count();
        }
    }
}
