using System.Windows.Forms;
using SELTEVIK.IMPP.Util;
using IMPP.Common;
using System.Windows.Forms.VisualStyles;
using smack;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.control;
using IMPP.Client.Properties;
using IMPP.Client.Presence;
using SELTEVIK.IMPP.SMACK.packet;
using com.vision.smack.muc;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.WorkGroupManage
{
    /// <summary>
    /// 删除文件完成的回调
    /// </summary>
    public delegate void FileDeleteCompletedHandler();
}
