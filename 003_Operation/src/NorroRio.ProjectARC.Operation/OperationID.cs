/*
 * Keeps a process-wide registry of launcher functions keyed by the text "MajorID.MinorID".
 * Functions are registered with AddFunction, found with GetFunction and run with Execute. Launcher
 * buttons call Execute on click, so a function must be registered before its button is clicked, or
 * the click does nothing.
 */
using System;
using System.Collections.Generic;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// ランチャーの機能を MajorID と MinorID で登録し、呼び出します。
    /// </summary>
    public static class OperationID
    {
        /// <summary>
        /// "MajorID.MinorID" をキーとする登録済みの機能。
        /// </summary>
        private static readonly Dictionary<string, OperationFunction> _functions = new Dictionary<string, OperationFunction>();

        /// <summary>
        /// 機能を登録します。同じ ID の機能は置き換えます。
        /// </summary>
        /// <param name="name">機能の名前（ショートカットの名前に使います）。</param>
        /// <param name="majorID">MajorID。</param>
        /// <param name="minorID">MinorID。</param>
        /// <param name="handler">機能を実行する処理。引数はコマンドです。</param>
        public static void AddFunction(string name, string majorID, string minorID, Action<string[]> handler)
        {
            // Indexer assignment replaces an existing function with the same key instead of
            // throwing, so the last registration wins.
            _functions[CreateKey(majorID, minorID)] = new OperationFunction(name, majorID, minorID, handler);
        }

        /// <summary>
        /// 機能を取得します。
        /// </summary>
        /// <returns>機能。登録されていない場合は null。</returns>
        public static OperationFunction GetFunction(string majorID, string minorID)
        {
            OperationFunction function;
            // TryGetValue gives null for an unknown key rather than throwing KeyNotFoundException.
            return _functions.TryGetValue(CreateKey(majorID, minorID), out function) ? function : null;
        }

        /// <summary>
        /// 機能を実行します。登録されていない場合は何もしません。
        /// </summary>
        public static void Execute(string majorID, string minorID, params string[] commands)
        {
            OperationFunction function = GetFunction(majorID, minorID);
            if (function != null)
            {
                function.Execute(commands);
            }
        }

        private static string CreateKey(string majorID, string minorID)
        {
            // For example, "File" and "Open" give the key "File.Open"; null parts format as empty
            // text.
            return string.Format("{0}.{1}", majorID, minorID);
        }
    }
}
