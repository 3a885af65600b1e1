/*
 * Lists the legend kinds and maps each through ToDisplay to its localized resource text. A value
 * outside the three members throws InvalidEnumArgumentException.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Analyzer
{
    public enum LegendType
    {
        AnalysisData,

        BarGraph,

        StackedBarGraph,
    }

    public static class LegendTypeExtensions
    {
        public static string ToDisplay(this LegendType type)
        {
            // A member added to the enum without a case here reaches the throw.
            switch (type)
            {
                case LegendType.AnalysisData: return Properties.Resources.LegendType_AnalysisData_Display;
                case LegendType.BarGraph: return Properties.Resources.LegendType_BarGraph_Display;
                case LegendType.StackedBarGraph: return Properties.Resources.LegendType_StackedBarGraph_Display;
            }

            throw new InvalidEnumArgumentException("type", (int)type, type.GetType());
        }
    }
}
