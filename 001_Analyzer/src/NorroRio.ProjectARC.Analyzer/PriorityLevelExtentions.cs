/*
 * Gives each PriorityLevel two readings: a display label and a numeric value that runs the other
 * way.
 */
namespace NorroRio.ProjectARC.Analyzer
{
    public static class PriorityLevelExtentions
    {
        /// <summary>
        /// Labels follow the member order, with PriorityLevel1 showing "1" up to PriorityLevel4
        /// showing "4"; any other value throws InvalidEnumArgumentException.
        /// </summary>
        public static string GetDisplayName(this PriorityLevel level)
        {
            switch (level)
            {
                case PriorityLevel.PriorityLevel1:
                    return "1";

                case PriorityLevel.PriorityLevel2:
                    return "2";

                case PriorityLevel.PriorityLevel3:
                    return "3";

                case PriorityLevel.PriorityLevel4:
                    return "4";

                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException(nameof(level), (int)level, level.GetType());
            }
        }

        /// <summary>
        /// 優先度の数値を取得します。
        /// </summary>
        public static int GetValue(this PriorityLevel level)
        {
            // The value is inverted against the label: PriorityLevel1 gives 4 and PriorityLevel4
            // gives 1, so sorting by value in descending order puts level 1 first; unknown values
            // throw as in GetDisplayName.
            switch (level)
            {
                case PriorityLevel.PriorityLevel1:
                    return 4;

                case PriorityLevel.PriorityLevel2:
                    return 3;

                case PriorityLevel.PriorityLevel3:
                    return 2;

                case PriorityLevel.PriorityLevel4:
                    return 1;

                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException(nameof(level), (int)level, level.GetType());
            }
        }
    }
}
