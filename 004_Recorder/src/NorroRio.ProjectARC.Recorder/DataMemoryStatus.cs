/*
 * Defines the four states of the data memory and two extension methods that turn a state into
 * something to show. GetDisplayName maps each state to a resource string, and GetImage maps it to
 * a resource image. Both switch over the same four cases, so a new enum member must be added to
 * both. Otherwise either method throws InvalidEnumArgumentException for it.
 */
using System.ComponentModel;
using System.Drawing;
using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データメモリの状態を表します。
    /// </summary>
    public enum DataMemoryStatus
    {
        /// <summary>
        /// 停止中
        /// </summary>
        Stop,

        /// <summary>
        /// 記録待ち
        /// </summary>
        Waiting,

        /// <summary>
        /// 記録中
        /// </summary>
        Write,

        /// <summary>
        /// エラー
        /// </summary>
        Error,
    }

    /// <summary>
    /// <see cref="DataMemoryStatus"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class DataMemoryStatusExtentions
    {
        /// <summary>
        /// 状態の表示名を取得します。
        /// </summary>
        public static string GetDisplayName(this DataMemoryStatus status)
        {
            switch (status)
            {
                case DataMemoryStatus.Stop:
                    return Resources.MemoryStopText;
                case DataMemoryStatus.Waiting:
                    return Resources.WaitMemoryText;
                case DataMemoryStatus.Write:
                    // The recording state is shown with the start text, and with the start image
                    // in GetImage.
                    return Resources.MemoryStartText;
                case DataMemoryStatus.Error:
                    return Resources.MemoryErrorText;
                default:
                    // Reached for any value cast from an int outside 0–3, for example
                    // (DataMemoryStatus)4. The exception carries the parameter name, that raw
                    // number and the enum type.
                    throw new InvalidEnumArgumentException("status", (int)status, status.GetType());
            }
        }

        /// <summary>
        /// 状態を表す画像を取得します。
        /// </summary>
        public static Image GetImage(this DataMemoryStatus status)
        {
            switch (status)
            {
                case DataMemoryStatus.Stop:
                    return Resources.MemoryStop;
                case DataMemoryStatus.Waiting:
                    return Resources.WaitMemory;
                case DataMemoryStatus.Write:
                    return Resources.MemoryStart;
                case DataMemoryStatus.Error:
                    return Resources.MemoryError;
                default:
                    throw new InvalidEnumArgumentException("status", (int)status, status.GetType());
            }
        }
    }
}
