/*
 * Maps each device status to its display text and to the background colour of its row. Both
 * switches cover Waiting, Success and Failure, and any other value throws
 * InvalidEnumArgumentException.
 */
using System.ComponentModel;
using System.Drawing;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// <see cref="DeviceStatus"/>列挙型に対する拡張メソッドを定義します。
    /// </summary>
    public static class DeviceStatusExtentions
    {
        /// <summary>
        /// 機器状態の表示名を返します。
        /// </summary>
        public static string GetDisplayName(this DeviceStatus status)
        {
            switch (status)
            {
                case DeviceStatus.Waiting:
                    return Resources.DeviceStatus_Wait;
                case DeviceStatus.Success:
                    return Resources.DeviceStatus_Succeed;
                case DeviceStatus.Failure:
                    return Resources.DeviceStatus_Failed;
                default:
                    // A value outside the three handled members, such as one cast from an
                    // arbitrary integer, throws here instead of returning a blank name.
                    throw new InvalidEnumArgumentException("status", (int)status, status.GetType());
            }
        }

        /// <summary>
        /// 機器状態を表す行の背景色を返します。
        /// </summary>
        public static Color GetDisplayColor(this DeviceStatus status)
        {
            switch (status)
            {
                case DeviceStatus.Waiting:
                    return Color.LightGray;
                case DeviceStatus.Success:
                    return Color.PaleGreen;
                case DeviceStatus.Failure:
                    return Color.LightPink;
                default:
                    // A new status member must be added here and in GetDisplayName, or rows in
                    // that state will throw.
                    throw new InvalidEnumArgumentException("status", (int)status, status.GetType());
            }
        }
    }
}
