/*
 * Lists data kinds as int values: number data, message, marker text.
 */
namespace NorroRio.ProjectARC.Analyzer
{
    public enum DataKind : int
    {
        NumberData = 0,
        Message,
        MarkerText
    }
}
