using System;

namespace IMPP.UI.SkinControl
{
    /// <summary>The caption button of a CCSkinMain that was clicked.</summary>
    public class SysButtonEventArgs : EventArgs
    {
        public SysButtonEventArgs(CmSysButton sysButton)
        {
            SysButton = sysButton;
        }

        public CmSysButton SysButton { get; private set; }
    }
}
