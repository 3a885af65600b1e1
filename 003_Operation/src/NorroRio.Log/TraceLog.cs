/*
 * Writes error text to System.Diagnostics.Trace with a local-time prefix. Exception overloads
 * reduce to the string overload, and DebugError calls are dropped at compile time unless the
 * calling code defines DEBUG.
 */
using System;
using System.Diagnostics;

namespace NorroRio.Log
{
    /// <summary>
    /// エラー情報をトレースに出力するクラスです。
    /// </summary>
    public static class TraceLog
    {
        /// <summary>
        /// 例外の内容をエラーとしてトレースに出力します。
        /// </summary>
        public static void TraceError(Exception exception)
        {
            TraceError(exception.ToString());
        }

        /// <summary>
        /// メッセージをエラーとしてトレースに出力します。
        /// </summary>
        public static void TraceError(this string message)
        {
            // The prefix is the local clock to the millisecond, followed by a space and the
            // message unchanged.
            Trace.TraceError("{0:yyyy/MM/dd HH:mm:ss.fff} {1}", DateTime.Now, message);
        }

        /// <summary>
        /// デバッグビルドのときだけ、例外の内容をエラーとしてトレースに出力します。
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugError(Exception exception)
        {
            TraceError(exception);
        }
    }
}
