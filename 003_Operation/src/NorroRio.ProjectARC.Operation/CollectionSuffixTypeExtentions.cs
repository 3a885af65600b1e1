/*
 * Maps the five CollectionSuffixType values to display strings from resources and rejects any
 * other value.
 */
using System.ComponentModel;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// <see cref="CollectionSuffixType"/>列挙型に対する拡張メソッドを定義します。
    /// </summary>
    public static class CollectionSuffixTypeExtentions
    {
        /// <summary>
        /// サフィックスの種類の表示名を返します。
        /// </summary>
        public static string GetDisplayName(this CollectionSuffixType type)
        {
            switch (type)
            {
                case CollectionSuffixType.SequenceNumber:
                    return Resources.CollectionSuffixType_SequentialNumber;
                case CollectionSuffixType.DateTimeMinute:
                    return Resources.CollectionSuffixType_DateTimeMinute;
                case CollectionSuffixType.DateTimeHour:
                    return Resources.CollectionSuffixType_DateTimeHour;
                case CollectionSuffixType.DateTimeDay:
                    return Resources.CollectionSuffixType_DateTimeDay;
                case CollectionSuffixType.DateTimeMonth:
                    return Resources.CollectionSuffixType_DateTimeMonth;
                default:
                    // A value outside the five, such as an integer cast to the enum, throws with
                    // the parameter name and numeric value, so callers never receive null text.
                    throw new InvalidEnumArgumentException("type", (int)type, type.GetType());
            }
        }
    }
}
