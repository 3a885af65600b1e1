using System;

namespace NorroRio.Communication
{
    /// <summary>
    /// 機器との通信に失敗したときにスローされる例外です。
    /// </summary>
    public class CommErrorException : Exception
    {
        /// <summary>
        /// <see cref="CommErrorException"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラーの内容。</param>
        public CommErrorException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// <see cref="CommErrorException"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラーの内容。</param>
        /// <param name="innerException">原因となった例外。</param>
        public CommErrorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
