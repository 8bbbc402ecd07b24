using System;

namespace IMPP.UI.SkinControl
{
    /// <summary>A caption button of a CCSkinMain besides close, maximise and minimise was clicked.</summary>
    public class SysButtonEventArgs : EventArgs
    {
    }
}
