/*
 * Carries the scanned address and its scan result. Both are set once in the constructor and are
 * read-only afterwards.
 */
using System;


namespace NorroRio.ProjectARC.Operation
{
    public class ScanDeviceEventArgs : EventArgs
    {
        public IAddress Address
        {
            get;
            private set;
        }

        public ScanResult Result
        {
            get;
            private set;
        }

        #region Constructors

        public ScanDeviceEventArgs(IAddress address, ScanResult result)
        {
            Address = address;
            Result = result;
        } 

        #endregion
    }
}
