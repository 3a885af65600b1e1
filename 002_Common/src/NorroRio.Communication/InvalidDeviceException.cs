using System;

namespace NorroRio.Communication
{
    /// <summary>
    /// 接続した機器が対象の機器と異なるときにスローされる例外です。
    /// </summary>
    public class InvalidDeviceException : Exception
    {
        /// <summary>
        /// <see cref="InvalidDeviceException"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラーの内容。</param>
        public InvalidDeviceException(string message)
            : base(message)
        {
        }
    }
}
