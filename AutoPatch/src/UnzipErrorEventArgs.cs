/*
 * Carries the archive entry name and the exception when extracting that entry fails.
 */
using System;

namespace AutoPatch
{
  public class UnzipErrorEventArgs : EventArgs
  {
    public string FileName { get; set; }
    public Exception Exception { get; set; }
  }
}
