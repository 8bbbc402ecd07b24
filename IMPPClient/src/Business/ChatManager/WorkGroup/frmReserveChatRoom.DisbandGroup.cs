/*
 * Asks a group-relation HTTP service to disband the current work group and, on a success reply,
 * destroys the room locally and writes a server log entry. The reply may list parent groups. For
 * each parent the user is not an occupant of, the parent's window is closed and the chat is
 * dropped from the multi-user-chat manager, unless another of its child groups is still in the
 * user's chat room list. A failed reply shows a message box and logs the raw response; exceptions
 * are only logged.
 */
namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    using com.vision.smack.muc;
    using IMPP.Client;
    using IMPP.Client.Business.ChatManager.BaseControl;
    using IMPP.Client.Business.MultiAVManage.Classes;
    using IMPP.Client.Business.WorkGroupManage.Classes;
    using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
    using IMPP.Client.Forms;
    using IMPP.Client.Framework.Utils;
    using IMPP.Client.utils;
    using IMPP.Common;
    using IMPP.UI;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Utilities.Lib.Base.NLog;

    public partial class frmReserveChatRoom : frmChatRoom, IMultiplayerAVUI
    {
        private void DisolvedWorker()
        {
            try
            {
                string address = WorkGroupManageHttp.Address;
                string uriString = string.Format("{0}/ifim/muc/groupRelation/disbandGroup", address);
                // The bare JID identifies the group to the service; the same value is compared
                // against child JIDs below.
                string str3 = this._chatRoom.ChatRoomJid.getBareJid();
                string str4 = this._chatRoom.Name;
                // The operator is sent as a full JID, user JID plus "/" plus connection resource,
                // e.g. "u@host/pc".
                string str5 = IMPPManager.Instance.UserInfo.Jid + "/" + IMPPManager.Instance.Connection.Resource;
                // Only the group name is URL-escaped, and a null name is sent as empty; both JIDs
                // go into the body unescaped.
                string postDataStr = string.Format("groupJid={0}&groupName={1}&operatorJid={2}", str3, Uri.EscapeDataString(str4 ?? string.Empty), str5);
                HttpItem item = ServiceManager.GetHttpItem(uriString, "POST", postDataStr);
                HttpResult result = new HttpHelper().GetHtml(item);
                dynamic res = JSON.DynamicParse(result.Html);
                // Any other result value, including a missing data object, takes the failure
                // branch.
                if (res != null && res.data != null && res.data.result == "success")
                {
                    // The room is destroyed only after the server confirms, so a failed request
                    // leaves it intact.
                    this._chatRoom.Destroy();
                    ServerLog.ServerLog.InsertLog(string.Format("解散工作组成功（{0}）", this._chatRoom.Name), "1", "info", "DELETE", "", "0");
                    if (res.data.parentGroupJids != null)
                    {
                        foreach (var item2 in res.data.parentGroupJids)
                        {
                            ChatRoom room = (ChatRoom) IMPPManager.Instance.MucManager.GetChat(item2);
                            // Parents the user still occupies are left alone.
                            if ((room != null) && !room.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))
                            {
                                bool flag = false;
                                List<ChatRoom> chatRoomList = UtilsChat.GetChatRoomList();
                                string curJid = this._chatRoom.ChatRoomJid.getBareJid();
                                // The parent stays if any child other than the disbanded one is
                                // still open, e.g. children A (disbanded) and B (open) keep it;
                                // only A removes it.
                                foreach (ChildGroup child in room.Groups.Values)
                                {
                                    if (child.Jid != curJid)
                                    {
                                        ChatRoom temp = chatRoomList.Find(p => (p.ChatRoomJid.getBareJid() == child.Jid) && (p.ChatRoomJid.getBareJid() != curJid));
                                        if (temp != null)
                                        {
                                            flag = true;
                                            break;
                                        }
                                    }
                                }
                                if (!flag)
                                {
                                    frmChatBase chatOpenForm = UtilsForm.GetChatOpenForm(room);
                                    if (chatOpenForm != null)
                                    {
                                        // The window is closed before its chat is removed from the
                                        // manager.
                                        chatOpenForm.Close();
                                    }
                                    IMPPManager.Instance.MucManager.RemoveJidChat(room);
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show("解散工作组失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Loger.Info("查询父群接口访问失败：" + result.Html);
                }
            }
            catch (Exception exception)
            {
                // No message box is shown on this path.
                Loger.Error("DisolvedWorker_DoWork", exception);
            }
        }
    }
}
