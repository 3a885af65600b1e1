/*
 * Lists legend types as int values: analysis data, bar, stacked bar.
 */
namespace NorroRio.ProjectARC.Analyzer
{
    public enum LegendType : int
    {
        AnalysisData = 0,
        BarGraph,
        StackedBarGraph
    }
}
