/*
 * Handles contact validation messages: it records incoming friend requests and replies, sends
 * request, refuse and agree messages, runs the add-friend button on the user card, and builds the
 * summary text shown for the latest to-do or message. A lazily created singleton gives access, and
 * the first GetInstance call also runs GroupMessageManager's MergeValidation. Outgoing messages
 * all start from CreateMessage, which stamps the current user as sender and an Openfire-aligned
 * send time. Incoming messages go through TranlateState, whose GroupAuthType name becomes the
 * status string used in repeat checks and stored WorkGroupAuth records. GetLastMsg shares the
 * static _rosterRemarksText field across calls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Imaging;
using IMPP.UI;
using IMPP.Util;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using IMPP.Cef4CSharp;
using IMPP.Common;
using IMPP.Interface;
using IMPP.ServiceBase;
using IMPP.Helper.Utils;
using IMPP.Client.Business;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.Business.PersonManage;
using IMPP.Client.Business.PersonManage.Classes;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.ServerLog;
using com.vision.smack;
using com.vision.smack.util;
using com.vision.smack.packet;
using com.vision.smack.muc;
using com.vision.smack.muc.packet;
using SELTEVIK.IMPP.DAL;
using System.Data.Common;
using Utilities;
using System.Text.RegularExpressions;

namespace IMPP.Client.Business.PersonManage.Classes
{
    /// <summary>
    /// 获取个人认证
    /// </summary>
    public class PersonAuthManager
    {
        /// <summary>
        /// Remark text for the target of the latest synced workgroup agree or refuse notification;
        /// only GetLastMsg writes it, and each such call overwrites the previous value.
        /// </summary>
        static string _rosterRemarksText;

        /// <summary>
        /// The single shared instance; it stays null until the first GetInstance call.
        /// </summary>
        private static PersonAuthManager _instance;

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns></returns>
        public static PersonAuthManager GetInstance()
        {
            // MergeValidation runs only on the call that creates the instance, so later
            // GetInstance calls do not merge again.
            if (_instance == null)
            {
                _instance = new PersonAuthManager();
                GroupMessageManager.GetInstance().MergeValidation();
            }
            return _instance;
        }

        #region 处理接收到的添加人员消息

        /// <summary>
        /// 处理接收到的添加人员消息
        /// </summary>
        /// <param name="message"></param>
        public void PersonAuthMessage(ContactValidation message)
        {
            #region 多端登录：自己多端登录且是同步的消息，修改好友状态
            // Sync branch: the message came from another of the user's own logged-in clients, and
            // a P2PInvite session with this id already exists for the recipient's bare jid (to,
            // not from). Only the stored state is updated, and the method returns without writing
            // a new record.
            if (message.IsSyncMsg && GroupMessageManager.GetInstance().IsRepeat(message.Sessionid, "P2PInvite", null, new Jid(message.to).getBareJid(), ""))
            {
                string msgState = string.Empty;
                string authstrsql = string.Empty;
                if (message.ValidationEvent == ContactValidationEvent.Request)
                {
                    msgState = message.Information;
                }
                // Events are compared by enum name as a string. Agree maps to "P2PInviteAgree" and
                // Refuse to "P2PInviteRefuse", which differ from the "Already" statuses
                // TranlateState gives for received replies.
                if (message.ValidationEvent.ToString() == "Agree")
                {
                    authstrsql = "P2PInviteAgree";
                }
                if (message.ValidationEvent.ToString() == "Refuse")
                {
                    authstrsql = "P2PInviteRefuse";
                }
                // A synced Request changes nothing. Any other event, such as Trying, leaves
                // authstrsql empty and reaches SyncUpDateAuth with an empty status.
                if (message.ValidationEvent.ToString() == "Request")
                    return;
                GroupMessageManager.GetInstance().SyncUpDateAuth(message.Sessionid, authstrsql);
                return;
            }
            #endregion

            // The repeat check keys on session id, translated status and the sender's bare jid.
            // For example, a Request is checked as "P2PInvite". A new entry gets a system message
            // record and an auth record; an existing one is updated in place.
            if (!GroupMessageManager.GetInstance().IsRepeat(message.Sessionid, TranlateState(message).ToString(), null, new Jid(message.from).getBareJid(), ""))
            {
                SystemMessageRecord record = new SystemMessageRecord(message.Sessionid, "p2p_auth", message.body.text, new Jid(message.from).getBareJid(), message.SenderName);
                // The stored time is local now minus OpenfireTimeSpan, which lines records up with
                // the server clock.
                IMPPDAL.Instance.AddSyetemMessageTime(DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan), record);

                string information = string.Empty;
                string unReader = string.Empty;
                string applyInfo = string.Empty;

                information = message.Information;
                string[] strArr = Regex.Split(message.body.text, "申请加");

                // An empty sex string becomes "0" because int.Parse below throws on an empty
                // string. Any other non-numeric value still makes int.Parse throw.
                if (message.SenderSex == string.Empty)
                {
                    message.SenderSex = "0";
                }

                // The record stores the translated status name as its session status, empty unread
                // and apply-info fields, and a send time parsed with Convert.ToDateTime from the
                // message's SendTime string.
                WorkGroupAuth groupAuth = new WorkGroupAuth(message.Sessionid, TranlateState(message).ToString(), "", information, unReader, applyInfo, int.Parse(message.SenderSex), Convert.ToDateTime(message.SendTime));
                IMPPDAL.Instance.AddWorkGroupAuth(DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan), groupAuth);
            }
            else
            {
                // An already known session keeps its row, but its information, send time and
                // status are replaced with this message's values.
                GroupMessageManager.GetInstance().UpDateAuth(message.Sessionid, message.Information, Convert.ToDateTime(message.SendTime), TranlateState(message).ToString());
            }
        }

        #endregion

        #region 发送添加好友消息

        /// <summary>
        /// 发送添加好友消息
        /// </summary>
        /// <param name="admins">接收人</param>
        /// <param name="info">信息</param>
        /// <param name="groupName">所属分组</param>
        public ContactValidation SendPersonAuth(List<string> admins, string info, string groupName)
        {
            // A null list returns null. An empty list skips the loop and also returns null.
            if (admins == null) { return null; }

            ContactValidation msg = null;

            UserInfo userInfo = IMPPManager.Instance.UserInfo;
            // Each recipient gets a fresh GUID as session id, so a request to three people creates
            // three separate sessions. Only the message built for the last recipient is returned.
            foreach (string jid in admins)
            {
                string sessionid = Guid.NewGuid().ToString();
                UserInfo recUserInfo = UserInfoManager.getUserInfo(jid, true);
                UserInfo sendUserInfo = IMPPManager.Instance.UserInfo;
                msg = CreateMessage(sessionid, jid);

                // The body reads sender name + "申请加" + recipient name + "为好友". For example, A and
                // B give "A申请加B为好友".
                string content = userInfo.Name + "申请加" + recUserInfo.Name + "为好友";

                msg.body = new XmppMessage.Body(content);

                msg.ValidationEvent = ContactValidationEvent.Request;
                msg.SenderName = userInfo.Name;
                // "男" maps to "0" and every other value, including empty, maps to "1". This is the
                // same encoding the receiving side parses with int.Parse.
                msg.SenderSex = userInfo.Sex == "男" ? "0" : "1";
                //信息中的特殊字符要去除
                msg.Information = StringUtils.escapeForXML(info);
                msg.Sessionid = sessionid;
                msg.GroupName = groupName;
                msg.Portrait = sendUserInfo.GetExpansion(UserInfoExpansionType.Portrait);
                // The message is serialized with toXML and written to the shared connection. No
                // reply or result is checked here.
                IMPPManager.Instance.Connection.send(msg.toXML());
            }
            return msg;
        }

        #endregion

        #region 发送拒绝的信息

        /// <summary>
        /// 发送拒绝的信息
        /// </summary>
        /// <param name="sessionID">会话ID</param>
        /// <param name="jid">用户jid</param>
        /// <param name="groupName">分组名称</param>
        public void SendRefuse(string sessionID, string jid, string groupName)
        {
            UserInfo recUserInfo = UserInfoManager.getUserInfo(jid, true);
            UserInfo sendUserInfo = IMPPManager.Instance.UserInfo;
            // The message gets its own new GUID, while Sessionid below carries the original
            // request's session id so the requester can match this reply to its request.
            ContactValidation msg = CreateMessage(Guid.NewGuid().ToString(), jid);
            string content = sendUserInfo.Name + "拒绝添加您为好友";
            msg.body = new XmppMessage.Body(content);
            msg.ValidationEvent = ContactValidationEvent.Refuse;
            msg.SenderName = sendUserInfo.Name;
            msg.SenderSex = sendUserInfo.Sex == "男" ? "0" : "1";
            msg.Sessionid = sessionID;
            msg.GroupName = groupName;
            msg.Portrait = sendUserInfo.GetExpansion(UserInfoExpansionType.Portrait);
            IMPPManager.Instance.Connection.send(msg.toXML());
        }

        #endregion

        #region 发送同意的消息

        /// <summary>
        /// 发送同意的消息
        /// </summary>
        /// <param name="sessionID">会话ID</param>
        /// <param name="jid">用户jid</param>
        /// <param name="groupName">分组名称</param>
        public void SendAgree(string sessionID, string jid, string groupName)
        {

            UserInfo recUserInfo = UserInfoManager.getUserInfo(jid, true);
            UserInfo sendUserInfo = IMPPManager.Instance.UserInfo;
            // Built like SendRefuse, but with the Agree event and agree text. Sessionid again ties
            // the reply to the original request session.
            ContactValidation msg = CreateMessage(Guid.NewGuid().ToString(), jid);
            string content = sendUserInfo.Name + "同意添加您为好友";
            msg.body = new XmppMessage.Body(content);
            msg.ValidationEvent = ContactValidationEvent.Agree;
            msg.SenderName = sendUserInfo.Name;
            msg.SenderSex = sendUserInfo.Sex == "男" ? "0" : "1";
            msg.Sessionid = sessionID;
            msg.GroupName = groupName;
            msg.Portrait = sendUserInfo.GetExpansion(UserInfoExpansionType.Portrait);
            IMPPManager.Instance.Connection.send(msg.toXML());
        }

        #endregion

        #region 在用户信息卡点击右下角添加好友按钮执行操作

        /// <summary>
        /// 在用户信息卡点击右下角添加好友按钮执行操作
        /// </summary>
        /// <param name="roster">花名册对象</param>
        /// <param name="fC">Contact对象</param>
        public void RightDownAddFriends(MyRoster roster, Contact fC,string groupName)
        {
            #region 常用联系人达到最大时执行操作
            // When the common-contact list already holds 100 or more entries, a warning box
            // appears and nothing is added. A null list skips this limit check.
            if (IMPPManager.Instance.RosterUserInfoList != null && IMPPManager.Instance.RosterUserInfoList.Count >= 100)
            {
                MessageBoxEx.Show("常用联系人最大限制为100人！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            #endregion
            // If no user info is found, the method returns silently and writes no log entry.
            UserInfo userInfo = UserInfoManager.getUserInfo(fC.jid, false);
            if (userInfo == null)
                return;
            string recvTempFriend = userInfo.GetExpansion(UserInfoExpansionType.SubscribeMe);//对方收到好友消息

            // SubscribeMe is read as an integer: empty becomes 0, and a non-numeric value makes
            // int.Parse throw. Only the value 1 opens the AddInGroup dialog in the branches below.
            int recvFriend = string.IsNullOrEmpty(recvTempFriend) ? 0 : int.Parse(recvTempFriend);

            if (roster != null)
            {

                // A roster entry whose nick is "pc_stranger" opens the AddInGroup dialog when
                // recvFriend is 1, and is otherwise moved into the group directly. Any other
                // existing roster entry is always moved directly.
                if (roster.Nick == "pc_stranger")
                {
                    if (recvFriend == 1)
                    {
                        IMPPManager.Instance.AddInGroup = new IMPP.Client.Forms.AddInGroup(0, fC.jid, groupName);
                        IMPPManager.Instance.AddInGroup.Show();
                    }
                    else
                    {
                        IMPPManager.Instance.RosterManager.ChangeRoster2Group(fC, groupName);
                    }
                } else {

                    IMPPManager.Instance.RosterManager.ChangeRoster2Group(fC, groupName);
                }
            }
            else
            {
                // With no roster entry, recvFriend 1 opens the dialog. Any other value adds the
                // contact through addContact with true.
                if (recvFriend == 1)
                {
                    IMPPManager.Instance.AddInGroup = new IMPP.Client.Forms.AddInGroup(0, fC.jid, groupName);
                    IMPPManager.Instance.AddInGroup.Show();
                }
                else
                {
                    IMPPManager.Instance.RosterManager.addContact(fC, true);
                }
            }
            // The success log is written on every path past the user-info check, including paths
            // that only open the dialog. It uses the jid's Name part.
            ServerLog.ServerLog.InsertLog(string.Format("添加联系人成功（{0}）", new Jid(fC.jid).Name), "1", "info", "INSERT", "", "0");
        }

        #endregion

        #region 初始化要展示的待办的最后一条消息是什么类型

        /// <summary>
        /// 初始化要展示的待办的最后一条消息是什么类型
        /// </summary>
        /// <param name="list">会话集合</param>
        /// <returns>获取当前的消息类型</returns>
        public string InitGetLastMessage(List<WorkGroupAuth> list)
        {
            string msgtype = string.Empty;
            // Only the first element is read, so the list must be non-null and non-empty or
            // list[0] throws. A status not listed below leaves the text empty.
            switch (list[0].SessionStatus)
            {
                // All Askfor statuses except the two "Already" outcomes render as "X申请加入工作组G". The
                // two outcomes below are worded to the applicant instead.
                case "AskforSend":
                    msgtype = list[0].SendPersonName + "申请加入工作组" + list[0].GroupName;
                    break;
                case "AskforUntreated":
                    msgtype = list[0].SendPersonName + "申请加入工作组" + list[0].GroupName;
                    break;
                case "AskforAgree":
                    msgtype = list[0].SendPersonName + "申请加入工作组" + list[0].GroupName;
                    break;
                case "AskforRefuse":
                    msgtype = list[0].SendPersonName + "申请加入工作组" + list[0].GroupName;
                    break;
                case "AskForElide":
                    msgtype = list[0].SendPersonName + "申请加入工作组" + list[0].GroupName;
                    break;
                case "AskforAlreadyRefuse":
                    msgtype = "管理员已拒绝您加入工作组" + list[0].GroupName;
                    break;
                case "AskforAlreadyAddIng":
                    msgtype = "管理员已同意您加入工作组" + list[0].GroupName;
                    break;
                case "InviteSend":
                    msgtype = list[0].SendPersonName + "邀请您加入工作组" + list[0].GroupName;
                    break;
                case "InviteUntreated":
                    msgtype = list[0].SendPersonName + "邀请您加入工作组" + list[0].GroupName;
                    break;
                case "InviteAgree":
                    msgtype = list[0].SendPersonName + "邀请您加入工作组" + list[0].GroupName;
                    break;
                case "InviteRefuse":
                    msgtype = list[0].SendPersonName + "邀请您加入工作组" + list[0].GroupName;
                    break;
                case "InviteElide":
                    msgtype = list[0].SendPersonName + "邀请您加入工作组" + list[0].GroupName;
                    break;
                case "InviteAlreadyRefuse":
                    msgtype = list[0].SendPersonName + "拒绝加入工作组" + list[0].GroupName;
                    break;
                case "InviteAlreadyAddIng":
                    msgtype = list[0].SendPersonName + "同意加入工作组" + list[0].GroupName;
                    break;
                // P2PInvite, P2PInviteAgree, P2PInviteRefuse and P2PInviteUntreated all show the
                // request wording. Only the two "Already" statuses show the reply.
                case "P2PInvite":
                    msgtype = list[0].SendPersonName + "添加您为联系人";
                    break;
                case "P2PInviteAgree":
                    msgtype = list[0].SendPersonName + "添加您为联系人";
                    break;
                case "P2PInviteAlreadyAgree":
                    msgtype = list[0].SendPersonName + "同意加您为联系人";
                    break;
                case "P2PInviteRefuse":
                    msgtype = list[0].SendPersonName + "添加您为联系人";
                    break;
                case "P2PInviteAlreadyRefuse":
                    msgtype = list[0].SendPersonName + "拒绝加您为联系人";
                    break;
                case "P2PInviteUntreated":
                    msgtype = list[0].SendPersonName + "添加您为联系人";
                    break;
            }
            // Text is overridden when ChildGroupJid starts with lowercase "reserved" and ApplyInfo
            // is non-empty, but not for the two "Already" outcomes. For example, ChildGroupJid
            // "reserved01" with status AskforSend returns ApplyInfo instead of the built sentence.
            if (!string.IsNullOrEmpty(list[0].ChildGroupJid) && list[0].ChildGroupJid.StartsWith("RESERVED".ToLower()) && !string.IsNullOrEmpty(list[0].ApplyInfo) && "AskforAlreadyRefuse" != list[0].SessionStatus && "AskforAlreadyAddIng" != list[0].SessionStatus)
            {
                msgtype = list[0].ApplyInfo;
            }
            return msgtype;
        }

        #endregion

        #region 获取当前类型的message消息信息

        /// <summary>
        /// 获取当前类型的message消息信息
        /// </summary>
        /// <param name="pMessage">发送的消息XmppMessage</param>
        /// <returns>返回XmppMessage消息信息</returns>
        public string GetLastMsg(XmppMessage pMessage)
        {
            string msgtype = string.Empty;
            #region 好友消息
            // The match is on the exact runtime type, so a subclass of either type falls through
            // and the method returns an empty string.
            if (typeof(ContactValidation) == pMessage.GetType())
            {

                ContactValidationEvent sd = ((ContactValidation)pMessage).ValidationEvent;

                switch (sd)
                {
                    case ContactValidationEvent.Request:
                        msgtype = ((ContactValidation)pMessage).SenderName + "添加您为联系人";
                        break;
                    case ContactValidationEvent.Agree:
                        #region 自己端多端登录时有自己添加好友内容作修改
                        msgtype = ((ContactValidation)pMessage).SenderName + "同意加您为联系人";
                        // A synced Agree was sent by the user's own other client. The text is
                        // reworded from the user's side, with the name looked up from the
                        // recipient jid in to.
                        if (((ContactValidation)pMessage).IsSyncMsg)
                        {
                            msgtype = string.Empty;
                            UserInfo recUserInfo = UserInfoManager.getUserInfo(((ContactValidation)pMessage).to, true);
                            msgtype = "您已同意加" + recUserInfo.Name + "为联系人";
                        }
                        #endregion
                        break;
                    case ContactValidationEvent.Refuse:
                        msgtype = ((ContactValidation)pMessage).SenderName + "拒绝加您为联系人";
                        #region 自己端多端登录时有自己添加好友内容作修改
                        // Same rewording as the synced Agree case, with refuse wording.
                        if (((ContactValidation)pMessage).IsSyncMsg)
                        {
                            msgtype = string.Empty;
                            UserInfo recUserInfo = UserInfoManager.getUserInfo(((ContactValidation)pMessage).to, true);
                            msgtype = "您已拒绝加" + recUserInfo.Name + "为联系人";
                        }
                        #endregion
                        break;
                }
            }
            #endregion
            #region 工作组消息
            else if (typeof(WorkGroupEventNotity) == pMessage.GetType())
            {
                SystemMessageType sd = ((WorkGroupEventNotity)pMessage).GroupEvent;
                switch (sd)
                {
                    case SystemMessageType.MemberJoin://申请加入
                        msgtype = ((WorkGroupEventNotity)pMessage).body.text;
                        break;
                    case SystemMessageType.AdminAgreeMemberJoin://管理员批准加入
                    case SystemMessageType.MemberAgreeAdminInvite://管理员邀请
                        msgtype = ((WorkGroupEventNotity)pMessage).body.text;
                        #region 自己端多端登录时有自己添加好友内容作修改
                        // The group name is the piece of the body between the first and second
                        // '组'. For example, body "X申请加入工作组Dev" splits into "X申请加入工作" and "Dev",
                        // giving "Dev". A body without '组' makes index 1 throw.
                        if (((WorkGroupEventNotity)pMessage).IsSyncMsg)
                        {
                            msgtype = string.Empty;
                            // The remark is looked up for the to jid with an empty second
                            // argument, and is kept in the shared static field.
                            _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(((WorkGroupEventNotity)pMessage).to, "");
                            msgtype = "您已同意" + _rosterRemarksText + "加入"  + ((WorkGroupEventNotity)pMessage).body.text.Split('组')[1].Trim() + "工作组";
                        }
                        #endregion
                        break;
                    case SystemMessageType.AdminRejectMemberJoin://管理员拒绝管理员都绝
                    case SystemMessageType.MemberRejectAdminInvite://成员拒绝管理员
                        msgtype = ((WorkGroupEventNotity)pMessage).body.text;
                        #region 自己端多端登录时有自己添加好友内容作修改
                        if (((WorkGroupEventNotity)pMessage).IsSyncMsg)
                        {
                            msgtype = string.Empty;
                            _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(((WorkGroupEventNotity)pMessage).to, "");
                            msgtype = "您已拒绝" + _rosterRemarksText + "加入" + ((WorkGroupEventNotity)pMessage).body.text.Split('组')[1].Trim() + "工作组";
                        }
                        #endregion
                        break;
                    case SystemMessageType.MemberDeleteSelf://删除
                    case SystemMessageType.AdminRemoveMember://管理员删除成员
                        msgtype = ((WorkGroupEventNotity)pMessage).body.text;
                        break;
                    case SystemMessageType.NickHasChanged://管理员部长
                        msgtype = ((WorkGroupEventNotity)pMessage).body.text;
                        break;
                    case SystemMessageType.Announcement://工作组公告
                        msgtype = ((WorkGroupEventNotity)pMessage).body.text;
                        break;
                    case SystemMessageType.ParentGroupDeleted:
                        // Whatever branch runs, the text returned is Params itself, even when
                        // Params is empty.
                        if (string.IsNullOrEmpty(((WorkGroupEventNotity)pMessage).Params))
                        {
                            string messageParams = ((WorkGroupEventNotity)pMessage).body.text;
                        }
                        else
                        {
                            string messageParams = ((WorkGroupEventNotity)pMessage).Params;
                        }
                        msgtype = ((WorkGroupEventNotity)pMessage).Params;
                        break;
                }
            }
            #endregion
            return msgtype;
        }

        /// <summary>
        /// 转译当前类型到系统类型
        /// </summary>
        /// <param name="message">联系人验证标志</param>
        /// <returns>系统类型枚举</returns>
        private GroupAuthType TranlateState(ContactValidation message)
        {
            // Events not listed below, and any unmapped value, yield GroupAuthType.None.
            GroupAuthType result = GroupAuthType.None;
            switch (message.ValidationEvent)
            {
                case ContactValidationEvent.Request:
                    result = GroupAuthType.P2PInvite;
                    break;
                case ContactValidationEvent.Agree:
                    // Received replies map to the "Already" statuses. For example, an Agree
                    // becomes "P2PInviteAlreadyAgree", which InitGetLastMessage renders as
                    // "同意加您为联系人".
                    result = GroupAuthType.P2PInviteAlreadyAgree;
                    break;
                case ContactValidationEvent.Refuse:
                    result = GroupAuthType.P2PInviteAlreadyRefuse;
                    break;
                case ContactValidationEvent.Trying:
                    // Trying maps to the untreated status, which is displayed with the same
                    // request wording as P2PInvite.
                    result = GroupAuthType.P2PInviteUntreated;
                    break;
            }
            return result;
        }

        #endregion

        #region 创建感应消息

        /// <summary>
        /// 创建感应消息
        /// </summary>
        /// <param name="guid">guid无重复sessionID</param>
        /// <param name="jid">receiveId</param>
        /// <returns>ContactValidation响应消息实例</returns>
        private ContactValidation CreateMessage(string guid, string jid)
        {
            // The current user's jid is the sender, jid is the recipient, and the type is "chat".
            // The guid argument is the first constructor value; SendPersonAuth reuses that guid as
            // Sessionid, while SendRefuse and SendAgree pass a separate fresh one.
            UserInfo user = IMPPManager.Instance.UserInfo;
            return new ContactValidation(guid, user.Jid, jid, "chat") { SendTime = UtilsDateTime.GetOpenfireTime() };
        }

        #endregion

    }
}
