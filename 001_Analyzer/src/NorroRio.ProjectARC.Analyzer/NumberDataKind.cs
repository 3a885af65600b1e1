/*
 * Lists numeric data kinds as int values, All at zero, then seven more.
 */
namespace NorroRio.ProjectARC.Analyzer
{
    public enum NumberDataKind : int
    {
        All = 0,
        Max,
        Min,
        Average,
        StandardVariation,
        CenterValue,
        DesignateValue,
        Alarm
    }
}
