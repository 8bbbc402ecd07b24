using System.Security.Cryptography;
using System.Windows.Forms;
using com.vision.smack;
using IMPP.Client.Controls;
using IMPP.Client.Forms;
using IMPP.Common;
using IMPP.Model;
using IMPP.Util;


namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : frmChatBase
    {
        private void EndCurrentCustomerChatStatus()
        {
            string jid = string.IsNullOrEmpty(otherUserInfo.Jid) ? "" : new Jid(otherUserInfo.Jid).Name;
            #region 发更新用户在线状态的请求
            Server server = Config.ServerInfo.GateWayServer;
            string url = string.Format("{0}://{1}:{2}/allChannelService/app/chat/updCustomerStatusByUserIdAndCustomerId", server.GetProtocol(), server.IP, server.Port);

            string data = string.Format("userId={0}&customId={1}", IMPPManager.Instance.UserInfo.Id,  jid);
            HttpItem httpItem = ServiceManager.GetHttpItem(url, "POST", data);
            HttpHelper httpHelper = new HttpHelper();
            httpHelper.GetHtml(httpItem);
            #endregion
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
