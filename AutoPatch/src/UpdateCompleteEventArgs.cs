/*
 * Carries the description and version of the last patch in the update list.
 */
using System;

namespace AutoPatch
{
  public class UpdateCompleteEventArgs : EventArgs
  {
    public string Description { get; set; }
    public string Version { get; set; }
  }
}
