/*
 * Maps each ExtractionAreaType value to its localized display text from the resource strings, for
 * showing the extraction area choice to the user.
 */
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer
{
    public static class ExtractionAreaTypeExtentions
    {
        public static string GetDisplayName(this ExtractionAreaType extractionAreaType)
        {
            switch (extractionAreaType)
            {
                case ExtractionAreaType.All:
                    return Resources.ExtractionAreaType_All;

                case ExtractionAreaType.ABCursor:
                    return Resources.ExtractionAreaType_ABCursor;

                case ExtractionAreaType.CurrentView:
                    return Resources.ExtractionAreaType_CurrentView;

                case ExtractionAreaType.Designate:
                    return Resources.ExtractionAreaType_Designate;

                // Any value outside the four handled members, such as an integer cast to the enum,
                // throws InvalidEnumArgumentException instead of returning text.
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException(nameof(extractionAreaType), (int)extractionAreaType, extractionAreaType.GetType());
            }
        }
    }
}
