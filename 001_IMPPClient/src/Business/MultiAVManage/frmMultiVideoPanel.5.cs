using System.Windows.Forms;
using IMPP.Client.Business.BasicSetting;
using IMPP.Client.Common.MessageInvoke;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Common.Control;
using IMPP.Client.Common.Tool.DataAdapter;
using IMPP.Client.Common;
using IMPP.Client.Common.Tool;
using IMPP.Client.Model;
using IMPP.Client.Service.App;
using IMPP.Client.Service.Win;
using IMPP.Client.Service.Net.Remote;
using IMPP.UI;
using IMPP.Common;

namespace IMPP.Client.Business.MultiAVManage
{
    public partial class frmMultiVideoPanel : CCSkinMain
    {
    }
}
