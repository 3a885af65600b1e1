/*
 * Maps the two Orientation values to Japanese display names.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Extentions
{
    /// <summary>
    /// <see cref="Orientation"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class OrientationExtentions
    {
        /// <summary>
        /// 指定した<see cref="Orientation"/>を人間に分かりやすい名称として取得します。
        /// </summary>
        public static string GetDisplayName(this Orientation orientation)
        {
            // Horizontal gives "横" and Vertical gives "縦".
            switch (orientation)
            {
                case Orientation.Horizontal:
                    return "横";
                case Orientation.Vertical:
                    return "縦";
                default:
                    // Any other numeric value cast to Orientation throws, and the exception
                    // reports the value and the enum type.
                    throw new InvalidEnumArgumentException("orientation", (int)orientation, orientation.GetType());
            }
        }
    }
}
