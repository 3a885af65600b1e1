/*
 * Maps each NumberDataKind to its display text taken from the project's resources, and throws for
 * any value outside the eight handled members.
 */
namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>数値データ種別に対して拡張メソッドを定義します。</summary>
    public static class NumberDataKindExtentions
    {
        /// <summary>数値データ種別の表示名を取得します。</summary>
        /// <param name="numberDataKind">数値データ種別。</param>
        /// <returns>数値データ種別の表示名。</returns>
        public static string GetDisplayName(this NumberDataKind numberDataKind)
        {
            // Resource keys do not always repeat the member names. For example, Max uses
            // NumberDataKind_MaximumValue and CenterValue uses NumberDataKind_MiddleValue, so look
            // up the key below when changing a label.
            switch (numberDataKind)
            {
                case NumberDataKind.All:
                    return Properties.Resources.NumberDataKind_All;

                case NumberDataKind.Max:
                    return Properties.Resources.NumberDataKind_MaximumValue;

                case NumberDataKind.Min:
                    return Properties.Resources.NumberDataKind_MinimumValue;

                case NumberDataKind.Average:
                    return Properties.Resources.NumberDataKind_AverageValue;

                case NumberDataKind.StandardVariation:
                    return Properties.Resources.NumberDataKind_StandardDeviation;

                case NumberDataKind.CenterValue:
                    return Properties.Resources.NumberDataKind_MiddleValue;

                case NumberDataKind.DesignateValue:
                    return Properties.Resources.NumberDataKind_DesignatedValue;

                case NumberDataKind.Alarm:
                    return Properties.Resources.NumberDataKind_Alarm;

                default:
                    // A value cast from an integer outside the handled members, such as
                    // (NumberDataKind)99, raises InvalidEnumArgumentException carrying the
                    // parameter name, that integer and the enum type.
                    throw new System.ComponentModel.InvalidEnumArgumentException("numberDataKind", (int)numberDataKind, numberDataKind.GetType());
            }
        }
    }
}
