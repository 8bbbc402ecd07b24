/*
 * Carries the exception UpdateServer republishes when the file transfer reports a download error.
 */
using System;

namespace AutoPatch
{
  public class DownloadErrorEventArgs : EventArgs
  {
    public Exception Exception { get; set; }
  }
}
