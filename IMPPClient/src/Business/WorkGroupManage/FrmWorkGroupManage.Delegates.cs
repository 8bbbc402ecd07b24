/*
 * Declares callback delegate types nested in the work group management form, with warning 1591
 * (missing XML comment on public members) suppressed until the matching restore.
 */
#pragma warning disable 1591

namespace IMPP.Client.Business.WorkGroupManage
{
    using IMPP.UI;
    using System.Windows.Forms;
    using Utilities.Lib.Base.NLog;

    /// <summary>
    /// 工作群管理窗口
    /// </summary>
    public partial class FrmWorkGroupManage : CCSkinMain
    {
        public delegate void CallBack();

        /// <summary>
        /// 设置群名称委托
        /// </summary>
        /// <param name="_chatRoom"></param>
        public delegate void GroupSetSuccessHandler(com.vision.smack.muc.ChatRoom _chatRoom);

        public delegate void SerchCallBack();
    }
}

#pragma warning restore 1591
