/*
 * Holds one registered launcher function: its display name, its MajorID and MinorID, and the
 * handler that does the work. OperationID creates and stores these. Callers use them to run the
 * handler, to format a call as a start-up argument expression, and to name shortcuts.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// <see cref="OperationID"/>に登録したランチャーの機能です。
    /// </summary>
    public class OperationFunction
    {
        private readonly string _name;
        private readonly string _majorID;
        private readonly string _minorID;
        private readonly Action<string[]> _handler;

        /// <summary>
        /// <see cref="OperationFunction"/>の新しいインスタンスを初期化します。
        /// </summary>
        public OperationFunction(string name, string majorID, string minorID, Action<string[]> handler)
        {
            _name = name;
            _majorID = majorID;
            _minorID = minorID;
            _handler = handler;
        }

        /// <summary>
        /// 機能を実行します。
        /// </summary>
        /// <param name="commands">コマンド（"Device0"、"Group1"、ファイル名など）。</param>
        public void Execute(params string[] commands)
        {
            // A null command array is replaced by an empty one, so handlers can read
            // commands.Length without a null check.
            _handler(commands ?? new string[0]);
        }

        /// <summary>
        /// 機能の呼び出しを起動引数の形 "MajorID.MinorID@[コマンド1][コマンド2]..." で返します。コマンドがなければ "MajorID.MinorID" です。
        /// </summary>
        public string ToExpression(params string[] commands)
        {
            string expression = string.Format("{0}.{1}", _majorID, _minorID);
            if (commands != null && commands.Length > 0)
            {
                // For example, MajorID "A", MinorID "B" and the commands "Device0" and "Group1"
                // give "A.B@[Device0][Group1]"; with no commands the "@" part is left out.
                expression += "@" + string.Concat(commands.Select(command => string.Format("[{0}]", command)));
            }

            return expression;
        }

        /// <summary>
        /// ランチャーの項目を呼び出すショートカットの名前を返します。コマンド付きの項目（機器、グループ）は項目の表示名を付けます。
        /// </summary>
        public string GetShortcutName(ILauncherItem launcherItem)
        {
            var item = launcherItem as ToolStripItem;
            if (launcherItem.Commands.Length > 0 && item != null && !string.IsNullOrEmpty(item.Text))
            {
                return string.Format("{0} - {1}", _name, item.Text);
            }

            return _name;
        }
    }
}
