using System.Windows.Forms;
using IMPP.Common;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.control;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.WorkGroupManage
{
    /// <summary>
    /// 清空群组文件的回调
    /// </summary>
    public delegate void CearFileHandler();
}
