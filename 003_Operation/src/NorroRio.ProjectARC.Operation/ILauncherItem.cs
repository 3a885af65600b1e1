/*
 * Contract for a launcher entry: two string IDs and a command array, a property snapshot from
 * GetProperty, PerformClick to trigger it, and a PropertyChanged event.
 */
using System;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{

    public interface ILauncherItem
    {
        #region Property

        string MajorID { get;}

        string MinorID { get;}

        string[] Commands { get;}

        #endregion

        #region Event

        event EventHandler PropertyChanged;

        #endregion

        LauncherItemProperty GetProperty();

        void PerformClick();
    }
}
