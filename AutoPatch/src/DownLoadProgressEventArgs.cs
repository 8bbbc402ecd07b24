/*
 * Carries a total size and the amount received so far for download progress.
 */
using System;

namespace AutoPatch
{
  public class DownLoadProgressEventArgs : EventArgs
  {
    public long AllSize { get; set; }
    public long ReceiveSize { get; set; }
  }
}
