using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.UI;
using IMPP.Common;

namespace IMPP.Client.Business.MultiAVManage
{
    public partial class frmMultiVideoPanel : CCSkinMain
    {
    }
}
