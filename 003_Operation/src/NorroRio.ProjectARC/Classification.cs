/*
 * Defines the categories a summary record can belong to and maps each one to the Japanese label
 * shown to users. The nine members have implicit values 0 to 8, and GetDisplayName has one case
 * per member. A value outside them, such as one cast from an integer, throws
 * InvalidEnumArgumentException.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// サマリーに記録するイベントの分類を表します。
    /// </summary>
    public enum Classification
    {
        /// <summary>
        /// 基本（起動、終了）
        /// </summary>
        Basis,

        /// <summary>
        /// 通信
        /// </summary>
        Communication,

        /// <summary>
        /// 記録
        /// </summary>
        Recording,

        /// <summary>
        /// 時刻
        /// </summary>
        Time,

        /// <summary>
        /// 警報
        /// </summary>
        ALARM,

        /// <summary>
        /// 容量
        /// </summary>
        Capacity,

        /// <summary>
        /// 機器
        /// </summary>
        Device,

        /// <summary>
        /// データメモリ
        /// </summary>
        Memory,

        /// <summary>
        /// 情報（自動収集）
        /// </summary>
        情報_Information,
    }

    /// <summary>
    /// <see cref="Classification"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class ClassificationExtentions
    {
        /// <summary>
        /// 指定した<see cref="Classification"/>を人間に分かりやすい名称として取得します。
        /// </summary>
        public static string GetDisplayName(this Classification classification)
        {
            // Each member is matched by name, so reordering the enum does not change its label. A
            // new member needs its own case, or it falls through to the exception.
            switch (classification)
            {
                case Classification.Basis:
                    return "基本";
                case Classification.Communication:
                    return "通信";
                case Classification.Recording:
                    return "記録";
                case Classification.Time:
                    return "時刻";
                case Classification.ALARM:
                    return "警報";
                case Classification.Capacity:
                    return "容量";
                case Classification.Device:
                    return "機器";
                case Classification.Memory:
                    return "データメモリ";
                // The member name carries both Japanese and English text, while the label shown is
                // only "情報".
                case Classification.情報_Information:
                    return "情報";
                default:
                    // For example, (Classification)9 reaches this line and throws with the
                    // parameter name "classification" and the value 9.
                    throw new InvalidEnumArgumentException("classification", (int)classification, classification.GetType());
            }
        }
    }
}
