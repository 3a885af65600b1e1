/*
 * Turns each FileSplitType value into a localized display name taken from the project resources,
 * so the file split mode can be shown to users.
 */
using System.ComponentModel;
using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC.Recorder {
    /// <summary>
    /// <see cref="NorroRio.ProjectARC.Recorder.FileSplitType"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class FileSplitTypeExtentions {
        /// <summary>
        /// 指定した<see cref="NorroRio.ProjectARC.Recorder.FileSplitType"/>を人間に分かりやすい名称として取得します。
        /// </summary>
        public static string GetDisplayName(this FileSplitType fileSplitType) {
            // Five enum values each map to their own resource string. Any other value, such as an
            // integer cast to the enum, throws InvalidEnumArgumentException carrying the parameter
            // name, the numeric value and the enum type.
            switch (fileSplitType) {
                case FileSplitType.None:
                    return Resources.FileSplitType_None;
                case FileSplitType.Start:
                    return Resources.FileSplitType_StartOf;
                case FileSplitType.OnceMonth:
                    return Resources.FileSplitType_Monthly;
                case FileSplitType.EveryDay:
                    return Resources.FileSplitType_Daily;
                case FileSplitType.DataCount:
                    return Resources.FileSplitType_DataCount;
                default:
                    throw new InvalidEnumArgumentException(
                        "fileSplitType",
                        (int)fileSplitType,
                        fileSplitType.GetType());
            }
        }
    }
}
