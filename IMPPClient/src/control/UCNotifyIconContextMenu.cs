/*
 * An empty ContextMenuStrip subclass whose constructor only calls the base constructor.
 */
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI;

namespace IMPP.Client.control
{
    public class UCNotifyIconContextMenu : ContextMenuStrip
    {
        public UCNotifyIconContextMenu()
            : base()
        {
        }
    } 
}
