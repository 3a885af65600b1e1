/*
 * Turns a SaveCondition value into its display name from the resource strings. Only Overwrite and
 * AddSuffix are mapped, and any other value throws InvalidEnumArgumentException.
 */
using System.ComponentModel;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// <see cref="SaveCondition"/>列挙型に対する拡張メソッドを定義します。
    /// </summary>
    public static class SaveConditionExtentions
    {
        /// <summary>
        /// 保存方法の表示名を返します。
        /// </summary>
        public static string GetDisplayName(this SaveCondition condition)
        {
            switch (condition)
            {
                case SaveCondition.Overwrite:
                    return Resources.SaveCondition_OverWrite;
                case SaveCondition.AddSuffix:
                    return Resources.SaveCondition_AddSuffix;
                default:
                    // A value cast from an unlisted integer lands here, so a new SaveCondition
                    // member needs its own case.
                    throw new InvalidEnumArgumentException("condition", (int)condition, condition.GetType());
            }
        }
    }
}
