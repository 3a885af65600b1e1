using System.ComponentModel;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// 計測データの状態を表します。
    /// </summary>
    public enum DataStatus
    {
        /// <summary>
        /// 正常なデータ
        /// </summary>
        Normal,

        /// <summary>
        /// データなし
        /// </summary>
        Empty,

        /// <summary>
        /// 状態はデータの値から判定する
        /// </summary>
        DecisionMaking,

        /// <summary>
        /// 正常なデータ（<see cref="Normal"/>と同じ）
        /// </summary>
        Valid = Normal,

        /// <summary>
        /// 正常なデータ（<see cref="Normal"/>と同じ）
        /// </summary>
        Success = Normal,
    }

    /// <summary>
    /// <see cref="DataStatus"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class DataStatusExtentions
    {
        /// <summary>
        /// 値を表示できないときの表示文字列
        /// </summary>
        private const string InvalidText = "-----";

        /// <summary>
        /// 状態に応じたデータの表示文字列を取得します。正常なデータは指定した書式で、それ以外は状態の表示文字列を返します。
        /// </summary>
        public static string ToDisplay(this DataStatus status, double data, string format)
        {
            return status == DataStatus.Normal ? data.ToString(format) : status.ToDisplay();
        }

        /// <summary>
        /// 状態の表示文字列を取得します。
        /// </summary>
        public static string ToDisplay(this DataStatus status)
        {
            switch (status)
            {
                case DataStatus.Normal:
                case DataStatus.Empty:
                    return string.Empty;
                case DataStatus.DecisionMaking:
                    return InvalidText;
                default:
                    throw new InvalidEnumArgumentException("status", (int)status, status.GetType());
            }
        }
    }
}
