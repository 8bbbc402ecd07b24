/*
 * Asks the server which child groups give the current user speech permission in this chat room,
 * and stores the first one that is also in the room's Groups on _chatRoom. The call runs inside a
 * DoWork handler, so its result reaches the form only through those two _chatRoom properties.
 */
using System;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using Utilities.Lib.Base;
using IMPP.Client.Forms;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.utils;


namespace IMPP.Client.Business.ChatManager.BaseControl
{
    public partial class frmChatRoom : frmChatBase
    {
        /// <summary>
        /// The handler never sets e.Result; callers must read _chatRoom.HasSpeechAuthJid and
        /// HasSpeechAuthName after the work completes.
        /// </summary>
        private void QueryGroupInfo_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                string serverAddress = WorkGroupManageHttp.Address;
                string actionUrl = string.Format("{0}/ifim/muc/groupRelation/queryChildMemberSpeechAuth", serverAddress);
                string postData = string.Format("parentGroupJid={0}&childMemberJid={1}", _chatRoom.ChatRoomJid.getBareJid(), IMPPManager.Instance.UserInfo.Jid);
                IMPP.Common.HttpItem item = IMPP.Common.ServiceManager.GetHttpItem(actionUrl, "POST", postData);
                IMPP.Common.HttpResult result = new IMPP.Common.HttpHelper().GetHtml(item);

                dynamic obj = JSON.DynamicParse(result.Html);
                // Any response other than data.result equal to "success" is logged with its raw
                // body, and the stored values are left unchanged.
                if (obj != null && obj.data != null && obj.data.result == "success")
                {
                    if (obj.data.authGroupJids != null)
                    {
                        foreach (var authGroup in obj.data.authGroupJids)
                        {
                            // Only the first match is kept because of the break. If no entry
                            // matches, the earlier HasSpeechAuth values stay as they were.
                            if (!string.IsNullOrEmpty(authGroup.childGroupJid) && _chatRoom.Groups.ContainsKey(authGroup.childGroupJid))
                            {
                                _chatRoom.HasSpeechAuthJid = (string)authGroup.childGroupJid;
                                _chatRoom.HasSpeechAuthName = (string)authGroup.childGroupName;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Loger.Info("查询发言权限失败：" + result.Html);
                }
            }
            catch (Exception ex)
            {
                // Network, parsing and dynamic member errors are all logged and swallowed here, so
                // the worker itself ends without an error.
                Loger.Error("QueryGroupInfo_DoWork", ex);
            }
        }
    }
}
