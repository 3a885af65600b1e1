/*
 * Maps each MethodType to a composite format string for showing a value: Match shows the value as
 * it is through "{0}", while Large and Small use format strings from the resources.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Analyzer
{
    public static class MethodTypeExtentions
    {
        public static string GetDisplayFormat(this MethodType methodType)
        {
            switch (methodType)
            {
                case MethodType.Match:
                    return "{0}";

                case MethodType.Large:
                    return Properties.Resources.MethodType_AndOver;

                case MethodType.Small:
                    return Properties.Resources.MethodType_AndFewer;

                default:
                    // Any other value, including an undefined integer cast to MethodType, throws
                    // instead of returning a format.
                    throw new InvalidEnumArgumentException(
                        "methodType", (int)methodType, methodType.GetType());
            }
        }
    }
}
