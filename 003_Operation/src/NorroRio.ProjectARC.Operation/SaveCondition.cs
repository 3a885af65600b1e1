/*
 * Save choice: overwrite, or add a suffix; Overwrite is the default value, 0.
 */
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    public enum SaveCondition
    {
        Overwrite,

        AddSuffix
    }
}
