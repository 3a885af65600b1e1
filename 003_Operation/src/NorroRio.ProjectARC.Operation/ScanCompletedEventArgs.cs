/*
 * Carries a scan's outcome to event handlers: an exception, a cancellation flag, or neither on
 * success.
 */
namespace NorroRio.ProjectARC.Operation
{
  using System;

  public class ScanCompletedEventArgs : EventArgs
  {

    /// <summary>
    /// Set only by the exception constructor with a non-null error.
    /// </summary>
    public bool HasError
    {
      get
      {
        return Error != null;
      }
    }

    public Exception Error
    {
      get;
      private set;
    }

    public bool IsCanceled
    {
      get;
      private set;
    }

    public ScanCompletedEventArgs()
    {
      this.Error = null;
      this.IsCanceled = false;
    }

    public ScanCompletedEventArgs(bool isCanceled)
      : this()
    {
      this.IsCanceled = isCanceled;
    }

    public ScanCompletedEventArgs(Exception error)
      : this()
    {
      this.Error = error;
    }
  }
}
