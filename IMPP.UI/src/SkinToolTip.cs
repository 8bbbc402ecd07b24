using System.ComponentModel;
using System.Windows.Forms;

namespace IMPP.UI
{
    /// <summary>A tooltip of the skin.</summary>
    public class SkinToolTip : ToolTip
    {
        public SkinToolTip()
        {
        }

        public SkinToolTip(IContainer container) : base(container)
        {
        }
    }
}
