/*
 * Lets the current user either dissolve a chat room, if they are its owner, or leave it. The
 * constructor decides ownership once by scanning the room's occupants and sets the menu text.
 * OnClick then branches on that flag. Dissolving is refused while a multiparty voice or video
 * session is tied to the room; otherwise a disband request is posted over HTTP, and on success the
 * room is destroyed and parent rooms with no other listed child are dropped. Leaving a work group
 * goes through the bookmark and member services, then a background worker revokes parent-group
 * authorization and closes parent chat windows the user no longer needs.
 */
using com.vision.smack;
using IMPP.Client.Business.ServerLog;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Utils;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.utils;
using IMPP.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using IMPP.UI;
using com.vision.smack.muc;
using Utilities.Lib.Base.NLog;
namespace IMPP.Client.control.ContextMenu.ChatRoomItem
{
    public class ChatRoomRemoveItem: ToolStripMenuItem
    {
        /// <summary>
        /// The room this item acts on. It is set once in the constructor and read by every handler,
        /// including the background worker.
        /// </summary>
        private ChatRoom mChatRoom = null;
        /// <summary>
        /// True when the user's bare JID appears among the occupants with the "owner" affiliation.
        /// It chooses dissolve versus leave in both the label and OnClick, and is computed only at
        /// construction.
        /// </summary>
        private bool IsChatRoomOwner = false;
        /// <summary>
        /// Word for the room kind, inserted into the menu text and into both confirmation prompts.
        /// </summary>
        private string groupType = string.Empty;
        public ChatRoomRemoveItem(ChatRoom pChatRoom)
        {
            mChatRoom = pChatRoom;
            // Only a Type of exactly "RESERVED" gets the work-group word; any other value, null
            // included, gets the discussion-group word.
            groupType = pChatRoom.Type == "RESERVED" ? "工作组" : "讨论组";
            // Occupant values are copied into an array first, so the loop walks a snapshot of the
            // dictionary taken at this point.
            Occupant[] oc = new Occupant[mChatRoom.Occupants.Count];
            mChatRoom.Occupants.Values.CopyTo(oc,0);
            foreach (Occupant o in oc)
            {
                // Occupant JIDs can carry a resource, so their bare form is compared with the
                // user's JID. Both the JID and the affiliation must match, and the first match
                // ends the scan; an empty room leaves the flag false.
                if ((new Jid(o.Jid)).getBareJid() == IMPPManager.Instance.UserInfo.Jid && "owner" == o.Affiliation)
                {
                    IsChatRoomOwner = true;
                    break;
                }
            }
            if (IsChatRoomOwner)
            {
                this.Text = "解散" + groupType;
            }
            else
            {
                this.Text = "退出" + groupType;
            }
        }
        //退出或解散讨论组
        protected override void OnClick(EventArgs e)
        {
            // The base call runs first, so Click subscribers fire before any dialog is shown.
            base.OnClick(e);
            if (IsChatRoomOwner)//解散工作组
            {
                // Looks for an active multiparty AV room bound to this chat room by bare JID.
                // FirstOrDefault yields null when there is none, and only then may dissolving go
                // ahead.
                MultiplayerAVRoom mpavRoom = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == mChatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
                if (mpavRoom != null)
                {
                    string mes = "工作组正在进行语音通话，无法解散。";
                    // The message defaults to the voice wording and switches to video only for the
                    // Video pattern. In both cases the method returns without dissolving.
                    if (mpavRoom.Pattern == PatternEnum.Video)
                    {
                        mes = "工作组正在进行视频通话，无法解散。";
                    }
                    MessageBoxEx.Show(mes, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBoxEx.Show("确定要解散" + groupType + "“" + mChatRoom.Name + "”吗？ ", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Runs synchronously on the click's thread, so the disband HTTP call completes
                    // before OnClick returns.
                    DisolvedWorker();
                }
            }
            else//退出工作组
            {
                if (MessageBoxEx.Show("确定要退出" + groupType + "“" + mChatRoom.Name + "”吗？ ", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    if (mChatRoom.Type == "RESERVED")
                    {
                        //工作组
                        IMPPManager.Instance.BookMarkManager.LeaveWorkGroup(new BookMarkConfenerce(mChatRoom.Name, mChatRoom.ChatRoomJid.getBareJid()), IMPPManager.Instance.Connection.Jid.getBareJid());
                        // Compares the second dot-separated label of the room's domain with the
                        // user's domain. For a room domain x.y.z, "y" is compared. Member deletion
                        // and the log entry happen only when they differ.
                        if (mChatRoom.ChatRoomJid.Domain.Split('.')[1] != new Jid(
                            IMPPManager.Instance.UserInfo.Jid).Domain)
                        {
                            GroupMemberManager.GroupDeleteMember(mChatRoom.ChatRoomJid.getBareJid(),
                                    mChatRoom.Name);
                            //记录本地日志
                            ServerLog.InsertLog("退出工作组成功", "1", "info", "EXPORT");
                        }
                    }
                    else
                    {
                        //讨论组
                        Business.WorkGroupManage.WorkGroupOperate.Operate.GroupHandle operateGroup = new Business.WorkGroupManage.WorkGroupOperate.Operate.GroupHandle();
                        // Discussion groups exit with a single GroupHandle call and get no
                        // background follow-up.
                        operateGroup.ExitGroup(mChatRoom.ChatRoomJid.getBareJid());
                    }
                    // Work groups continue on a BackgroundWorker so the HTTP calls in
                    // ExitWorker_DoWork run off the click's thread. No completion handler is
                    // attached, so outcomes are only logged.
                    if (mChatRoom.Type == "RESERVED")
                    {
                        //工作组
                        BackgroundWorker exitWorker = new BackgroundWorker();
                        exitWorker.DoWork += new DoWorkEventHandler(ExitWorker_DoWork);
                        exitWorker.RunWorkerAsync();
                    }
                }
            }
        }
        /// <summary>
        /// 解散工作组
        /// </summary>
        private void DisolvedWorker()
        {
            // Any exception from the request or parsing is logged and swallowed, so no failure
            // dialog appears in that case.
            try
            {
                string uri = WorkGroupManageHttp.Address;
                string url = string.Format("{0}/ifim/muc/groupRelation/disbandGroup", uri);
                string groupJid = mChatRoom.ChatRoomJid.getBareJid();
                string groupName = mChatRoom.Name;
                // The operator is sent as a full JID: the user's JID plus the connection's
                // resource.
                string operatorJid = IMPPManager.Instance.UserInfo.Jid + "/" + IMPPManager.Instance.Connection.Resource;
                //格式化所要发送的请求
                string param = string.Format("groupJid={0}&groupName={1}&operatorJid={2}",
                    groupJid, Uri.EscapeDataString(groupName ?? string.Empty), operatorJid);
                HttpItem item = ServiceManager.GetHttpItem(url, "POST", param);
                //解析查询的结果
                HttpResult html = new HttpHelper().GetHtml(item);
                dynamic obj = JSON.DynamicParse(html.Html);
                //判断解散结果
                if (obj != null && obj.data != null && obj.data.result == "success")
                {
                    // The local room is destroyed only after the server confirms the disband.
                    mChatRoom.Destroy();
                    //记录本地日志
                    ServerLog.InsertLog(string.Format("解散工作组成功（{0}）", mChatRoom.Name), "1", "info", "DELETE");
                    //查询父群
                    if (obj != null && obj.data != null && obj.data.parentGroupJids != null)
                    {
                        foreach (var jid in obj.data.parentGroupJids)
                        {
                            //判断是否该聊天窗口打开
                            ChatRoom parentGroup = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(jid);
                            // A parent is a removal candidate only if it is known to the MUC
                            // manager and the user is not among its occupants.
                            if (parentGroup != null && !parentGroup.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))
                            {
                                bool flag = false;
                                //如果该父群没有群聊 解散父群
                                List<ChatRoom> roomList = UtilsChat.GetChatRoomList();
                                string curJid = mChatRoom.ChatRoomJid.getBareJid();
                                foreach (ChildGroup child in parentGroup.Groups.Values)
                                {
                                    if (child.Jid != curJid)
                                    {
                                        // The parent is kept if any other child matches a room in
                                        // the current chat room list. If none does, for example
                                        // when this room was its only child, the parent is removed
                                        // from the MUC manager.
                                        if (roomList.Find(p => p.ChatRoomJid.getBareJid() == child.Jid && p.ChatRoomJid.getBareJid() != curJid) != null)
                                        {
                                            flag = true;
                                            break;
                                        }
                                    }
                                }
                                if (!flag)
                                {
                                    IMPPManager.Instance.MucManager.RemoveJidChat(parentGroup);
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show("解散工作组失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Loger.Info("查询父群接口访问失败：" + html.Html);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("DisolvedWorker_DoWork", ex);
            }
        }
        /// <summary>
        /// Runs on the worker thread after leaving a work group. It first asks the server to delete
        /// the member's parent-group authorization, and only on success queries the room's parents
        /// and closes their chat windows where the user sits in none of their children. Each stage
        /// logs and swallows its own exceptions.
        /// </summary>
        private void ExitWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string uri = WorkGroupManageHttp.Address;
                string url = string.Format("{0}/ifim/muc/groupRelation/deleteLeftMemberAuth", uri);
                string groupJid = mChatRoom.ChatRoomJid.getBareJid();
                // The member is identified by full JID with resource, the same form used for the
                // disband operator.
                string memberJid = IMPPManager.Instance.UserInfo.Jid + "/" + IMPPManager.Instance.Connection.Resource;
                string param = string.Format("groupJid={0}&memberJid={1}", groupJid, memberJid);
                HttpItem item = ServiceManager.GetHttpItem(url, "POST", param);
                HttpResult html = new HttpHelper().GetHtml(item);
                dynamic obj = JSON.DynamicParse(html.Html);
                if (obj != null && obj.data != null && obj.data.result == "success")
                {
                    try
                    {
                        string queryParentUrl = string.Format("{0}/ifim/muc/groupRelation/queryParentGroups", uri);
                        string para = string.Format("groupJid={0}", mChatRoom.ChatRoomJid.getBareJid());
                        HttpItem htm = ServiceManager.GetHttpItem(queryParentUrl, "POST", para);
                        HttpResult result = new HttpHelper().GetHtml(htm);
                        dynamic dy = JSON.DynamicParse(result.Html);
                        if (dy != null && dy.data != null && dy.data.result == "success")
                        {
                            if (dy.data.groupList != null)
                            {
                                foreach (var gl in dy.data.groupList)
                                {
                                    // Entries with a null or empty groupjid are skipped.
                                    if (!string.IsNullOrEmpty(gl.groupjid))
                                    {
                                        //判断是否该聊天窗口打开
                                        ChatRoom parentGroup = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(gl.groupjid);
                                        // Same candidate test as the disband path: the parent must
                                        // be known locally and must not list the user as an
                                        // occupant.
                                        if (parentGroup != null && !parentGroup.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))
                                        {
                                            bool flag = false;
                                            // Unlike the disband path, children are checked
                                            // through the MUC manager. The parent stays open if
                                            // the user is an occupant of any child room that it
                                            // returns.
                                            foreach (ChildGroup child in parentGroup.Groups.Values)
                                            {
                                                ChatRoom childGroup = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(child.Jid);
                                                if (childGroup != null && childGroup.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))
                                                {
                                                    flag = true;
                                                    break;
                                                }
                                            }
                                            if (!flag)
                                            {
                                                // This code runs on the worker thread, so the window
                                                // is closed through BeginInvoke when it belongs to
                                                // another thread. Close is called directly only when
                                                // no marshaling is required.
                                                frmChatBase f = UtilsForm.GetChatOpenForm(parentGroup);
                                                if (f != null)
                                                {
                                                    if (f.InvokeRequired)
                                                    {
                                                        f.BeginInvoke(new MethodInvoker(f.Close));
                                                    }
                                                    else
                                                    {
                                                        f.Close();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            Loger.Info("查询父群接口访问失败：" + result.Html);
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Error("QueryParentGoups_DoWork", ex);
                    }
                }
                else
                {
                    // The authorization delete did not report success, so parent windows are left
                    // untouched.
                    Loger.Info("删除成员所在父群授权接口访问失败：" + html.Html);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("ExitWorker_DoWork", ex);
            }
        }
    }
}
