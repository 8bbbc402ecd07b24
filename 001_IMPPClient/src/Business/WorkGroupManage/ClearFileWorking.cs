using System.Windows.Forms;
using IMPP.Common;
using smack;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.control;
using IMPP.Client.Properties;
using IMPP.Client.Presence;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.WorkGroupManage
{
    /// <summary>
    /// 清空群组文件的回调
    /// </summary>
    public delegate void CearFileHandler();
}
