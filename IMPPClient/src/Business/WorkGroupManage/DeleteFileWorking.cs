using System.Windows.Forms;
using IMPP.Common;
using System.Windows.Forms.VisualStyles;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.control;
using com.vision.smack.muc;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.WorkGroupManage
{
    /// <summary>
    /// 删除文件完成的回调
    /// </summary>
    public delegate void FileDeleteCompletedHandler();
}
