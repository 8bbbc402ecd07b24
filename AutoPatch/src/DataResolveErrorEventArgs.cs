/*
 * Carries the exception thrown while building update information from arguments.
 */
using System;

namespace AutoPatch
{
  public class DataResolveErrorEventArgs : EventArgs
  {
    public Exception Exception { get; set; }
  }
}
