/*
 * Sends and records the approval traffic for joining work groups, both for single users and for
 * whole child groups, over the XMPP connection. Each outgoing request or reply is built from the
 * same base message: sender is the logged-in user, type is "chat", and the send time is taken from
 * the server clock. The event type, Sessionid, Target and Params are then set, and the XML is
 * sent. Sessionid ties an application or invitation to its later replies. ProcessAuthMessage uses
 * that id, through GroupMessageManager.IsRepeat, to choose between storing new records and
 * updating existing ones. "groupAuth" commands broadcast by other administrators arrive through
 * the SysCmdProcessor subscription made in the constructor and update stored approval status. A
 * separate in-memory list of verification messages is filled, counted, drained or cleared by
 * callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.Model.ChatRecord;
using com.vision.smack.commandCenter;
using com.vision.smack.muc.packet;
using com.vision.smack.packet;
using com.vision.smack.util;
using com.vision.smack;
using com.vision.smack.muc;

namespace IMPP.Client.Business.SystemMessage
{
    /// <summary>
    /// 组织架构和分组权限管理类
    /// </summary>
    public class GroupAuthManager
    {
        /// <summary>
        /// Created on the first GetInstance call and then reused for the rest of the process.
        /// </summary>
        private static GroupAuthManager _instance;//单例
        /// <summary>
        /// 验证消息列表，用于记录已发送的群工作组添加成员或邀请成员消息
        /// </summary>
        private List<XmppMessage> verificateMessageList = null;
        /// <summary>
        /// 获取组织架构和分组权限管理实例
        /// </summary>
        /// <returns></returns>
        public static GroupAuthManager GetInstance()
        {
            // The constructor also subscribes to system commands, so groupAuth handling starts
            // only once some caller first asks for the instance.
            if (_instance == null)
            {
                _instance = new GroupAuthManager();
            }
            return _instance;
        }
        private GroupAuthManager()
        {
            // This subscription lasts as long as the singleton and is the only route by which
            // other administrators' groupAuth broadcasts reach this class.
            SysCmdProcessor.GetInstance().SystemCommandArrived += GroupAuthManager_SystemCommandArrived;
        }

        /// <summary>
        /// 构建消息体
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="jid"></param>
        /// <returns></returns>
        private WorkGroupEventNotity CreateMessage(string guid, string jid)
        {

            UserInfo userInfo = IMPPManager.Instance.UserInfo;

            // The guid becomes the message id. The sender is the logged-in user's jid and the
            // recipient is the given jid.
            WorkGroupEventNotity message = new WorkGroupEventNotity(guid, userInfo.Jid, jid, "chat");
            message.SendTime = UtilsDateTime.GetOpenfireTime();

            return message;
        }
        /// <summary>
        /// 发送申请
        /// </summary>
        /// <param name="admins"></param>
        public WorkGroupEventNotity SendAuth(List<string> admins, string info, string groupJid, string groupName)
        {
            // A null list returns null. An empty list also returns null, because the loop never
            // runs.
            if (admins == null) return null;

            WorkGroupEventNotity lastMessage = null;
            UserInfo userInfo = IMPPManager.Instance.UserInfo;
            // A single guid is shared by every administrator's copy, as both message id and
            // Sessionid. Whichever administrator answers, the reply refers to the same
            // application.
            var guid = System.Guid.NewGuid().ToString();
            foreach (string orgstr in admins)
            {
                WorkGroupEventNotity message = CreateMessage(guid, orgstr);
                var s = string.Format("{0}申请加入工作组{1}", userInfo.Name, groupName);
                message.body = new XmppMessage.Body(s);
                message.GroupEvent = SystemMessageType.Authentication;
                message.MemberName = userInfo.Name;
                // Sex is encoded as "0" when the profile value is "男". Any other value, null
                // included, gives "1".
                message.MemberSex = userInfo.Sex == "男" ? "0" : "1";
                // The applicant's note is XML-escaped before it goes into Params, because it is
                // sent inside the message XML.
                message.Params = StringUtils.escapeForXML(info);
                message.Target = groupJid;
                message.Sessionid = guid;
                lastMessage = message;
                IMPPManager.Instance.Connection.send(message.toXML());
            }

            // Returns the copy sent to the last administrator. All copies share the id, Sessionid
            // and body, so it serves as a record of the whole application.
            return lastMessage;

        }
        /// <summary>
        /// 发送拒绝
        /// </summary>
        /// <param name="SessionID"></param>
        /// <param name="jid"></param>
        public void SendRefuse(string SessionID, string jid, string chtroomname, string chatroomjid)
        {
            // The fresh guid is only the message id. Sessionid carries the original application's
            // id, so the applicant's side matches this reply to its request.
            WorkGroupEventNotity message = CreateMessage(System.Guid.NewGuid().ToString(), jid);
            var s = string.Format("管理员拒绝您加入工作组{0}", chtroomname);
            message.body = new XmppMessage.Body(s);
            message.GroupEvent = SystemMessageType.Refuse;
            message.Sessionid = SessionID;
            // Params holds the group name. On the receiving side ProcessAuthMessage stores Params
            // as the group name for every non-application event.
            message.Params = chtroomname;
            message.Target = chatroomjid;
            IMPPManager.Instance.Connection.send(message.toXML());
        }

        /// <summary>
        /// 发送同意
        /// </summary>
        /// <param name="SessionID"></param>
        /// <param name="jid"></param>
        public void SendAgree(string SessionID, string jid, string chtroomname, string chatroomjid)
        {
            // Built the same way as SendRefuse. Only the text and the Agree event type differ.
            WorkGroupEventNotity message = CreateMessage(System.Guid.NewGuid().ToString(), jid);
            var s = string.Format("管理员同意您加入工作组{0}", chtroomname);
            message.body = new XmppMessage.Body(s);
            message.GroupEvent = SystemMessageType.Agree;
            message.Sessionid = SessionID;
            message.Params = chtroomname;
            message.Target = chatroomjid;
            IMPPManager.Instance.Connection.send(message.toXML());
        }

        /// <summary>
        /// 群组
        /// 构建消息体
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="jid"></param>
        /// <returns></returns>
        private WorkGroupEventNotity CreateGroupMessage(string guid, string jid)
        {

            // Produces the same message as CreateMessage; only SendGroupAuth uses it.
            UserInfo userInfo = IMPPManager.Instance.UserInfo;

            WorkGroupEventNotity message = new WorkGroupEventNotity(guid, userInfo.Jid, jid, "chat");
            message.SendTime = UtilsDateTime.GetOpenfireTime();

            return message;
        }
        /// <summary>
        /// 群组申请
        /// </summary>
        /// <param name="admins"></param>
        public WorkGroupEventNotity SendGroupAuth(List<string> admins, string info, string groupJid, string groupName, string childJid, string childName)
        {
            if (admins == null) return null;

            WorkGroupEventNotity lastMessage = null;
            UserInfo userInfo = IMPPManager.Instance.UserInfo;
            var guid = System.Guid.NewGuid().ToString();
            foreach (string orgstr in admins)
            {
                // As in SendAuth, every administrator's copy shares one guid as message id and
                // Sessionid.
                WorkGroupEventNotity message = CreateGroupMessage(guid, orgstr);
                var s = string.Format("{0}申请加入工作组{1}", userInfo.Name, groupName);
                message.body = new XmppMessage.Body(s);
                message.GroupEvent = SystemMessageType.GroupAuthentication;
                // 群组申请的改为和 邀请一样，groupSex和  groupName
                message.MemberName = childName;
                message.MemberSex = userInfo.Sex == "男" ? "0" : "1";//群的性别等于管理的性别
                message.Params = StringUtils.escapeForXML(info);
                message.Target = groupJid;
                message.Sessionid = guid;
                // GroupJid carries the applying child group's jid. The receiver stores it as
                // ChildGroupJid.
                message.GroupJid = childJid;
                lastMessage = message;
                IMPPManager.Instance.Connection.send(message.toXML());
            }

            return lastMessage;

        }
        /// <summary>
        /// 群组发送拒绝
        /// </summary>
        /// <param name="SessionID"></param>
        /// <param name="jid"></param>
        public void SendGroupRefuse(string SessionID, string jid, string chtroomname, string chatroomjid, string childGroupJid, string childGroupName)
        {
            WorkGroupEventNotity message = CreateMessage(System.Guid.NewGuid().ToString(), jid);
            var s = string.Format("管理员拒绝您的群组{0}加入工作组{1}", childGroupName, chtroomname);
            message.body = new XmppMessage.Body(s);
            message.GroupEvent = SystemMessageType.gr_Refuse;
            message.Sessionid = SessionID;
            message.Params = chtroomname;
            message.Target = chatroomjid;
            // Applicant and ApplicantJid identify the child group. ProcessAuthMessage reads
            // ApplicantJid into ChildGroupJid for gr_Agree and gr_Refuse.
            message.Applicant = childGroupName;
            message.ApplicantJid = childGroupJid;
            IMPPManager.Instance.Connection.send(message.toXML());
        }

        /// <summary>
        /// 群组发送同意
        /// </summary>
        /// <param name="SessionID"></param>
        /// <param name="jid"></param>
        public void SendGroupAgree(string SessionID, string jid, string chtroomname, string chatroomjid, string childGroupJid, string childGroupName)
        {
            WorkGroupEventNotity message = CreateMessage(System.Guid.NewGuid().ToString(), jid);
            var s = string.Format("管理员同意您的群组{0}加入工作组{1}", childGroupName, chtroomname);
            message.body = new XmppMessage.Body(s);
            // Same layout as SendGroupRefuse, with the gr_Agree event and agreement text.
            message.GroupEvent = SystemMessageType.gr_Agree;
            message.Sessionid = SessionID;
            message.Params = chtroomname;
            message.Target = chatroomjid;
            message.Applicant = childGroupName;
            message.ApplicantJid = childGroupJid;
            IMPPManager.Instance.Connection.send(message.toXML());
        }
        /// <summary>
        /// 发送邀请
        /// </summary>
        /// <param name="jid"></param>
        public void SendInvite(List<string> jid, ChatRoom chatRoom)
        {

            // Unlike SendAuth, each invitee gets its own guid, so every invitation is a separate
            // session that is accepted or refused on its own. chatRoom must be non-null whenever
            // the list has entries.
            if (jid == null) return;
            for (int i = 0; i < jid.Count; i++)
            {
                UserInfo userInfo = IMPPManager.Instance.UserInfo;
                var guid = System.Guid.NewGuid().ToString();
                WorkGroupEventNotity message = CreateMessage(guid, jid[i]);
                var s = string.Format("{0}邀请您加入工作组{1}", userInfo.Name, chatRoom.Name);
                message.body = new XmppMessage.Body(s);
                message.GroupEvent = SystemMessageType.Invite;
                message.MemberName = userInfo.Name;
                message.MemberSex = userInfo.Sex == "男" ? "0" : "1";
                message.Sessionid = guid;
                message.Params = chatRoom.Name;
                // Target is the room's bare jid, without a resource.
                message.Target = chatRoom.ChatRoomJid.getBareJid();
                // Time carries a formatted server time in addition to SendTime.
                message.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
                IMPPManager.Instance.Connection.send(message.toXML());
            }


        }

        /// <summary>
        /// 发送同意加入
        /// </summary>
        /// <param name="sessionID">会话ID</param>
        /// <param name="jid">发送对象</param>
        /// <param name="groupJid">工作组jid</param>
        /// <param name="groupName">工作组名称</param>
        public void SendAgreeToJoin(string sessionID, string jid, string groupJid, string groupName)
        {
            UserInfo userInfo = IMPPManager.Instance.UserInfo;
            WorkGroupEventNotity message = CreateMessage(System.Guid.NewGuid().ToString(), jid);
            var s = string.Format("{0}同意加入工作组{1}", userInfo.Name, groupName);
            message.body = new XmppMessage.Body(s);
            // Agree1 is the invitee's acceptance. TranlateState maps it to InviteAlreadyAddIng.
            // sessionID should be the invitation's Sessionid.
            message.GroupEvent = SystemMessageType.Agree1;
            // MemberJid tells the receiver which user joined. SendRefuseToJoin does not set it.
            message.MemberJid = userInfo.Jid;
            message.MemberName = userInfo.Name;
            message.MemberSex = userInfo.Sex == "男" ? "0" : "1";
            message.Sessionid = sessionID;
            message.Target = groupJid;
            message.Params = groupName;
            message.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
            IMPPManager.Instance.Connection.send(message.toXML());
        }
        /// <summary>
        /// 发送拒绝加入
        /// </summary>
        /// <param name="sessionID">会话ID</param>
        /// <param name="jid">发送对象</param>
        public void SendRefuseToJoin(string sessionID, string jid, string groupName, string groupJid)
        {
            UserInfo userInfo = IMPPManager.Instance.UserInfo;
            WorkGroupEventNotity message = CreateMessage(System.Guid.NewGuid().ToString(), jid);
            var s = string.Format("{0}拒绝加入工作组{1}", userInfo.Name, groupName);
            message.body = new XmppMessage.Body(s);
            // Refuse1 maps to InviteAlreadyRefuse in TranlateState.
            message.GroupEvent = SystemMessageType.Refuse1;
            message.MemberName = userInfo.Name;
            message.MemberSex = userInfo.Sex == "男" ? "0" : "1";
            message.Sessionid = sessionID;
            message.Target = groupJid;
            message.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
            message.Params = groupName;
            IMPPManager.Instance.Connection.send(message.toXML());
        }
        /// <summary>
        /// 发送给管理员更新审批信息的提醒
        /// </summary>
        /// <param name="sessionID"></param>
        /// <param name="groupJid"></param>
        /// <param name="type"></param>
        public void SendAdministratorsNotify(string sessionID, string groupJid, GroupAuthType type)
        {
            // Sent as groupchat to the group's jid, so every occupant, other administrators
            // included, receives it. The sender is the connection's full jid.
            XmppMessage msg = new XmppMessage(System.Guid.NewGuid().ToString(), IMPPManager.Instance.Connection.Jid.ToString(), groupJid, "groupchat");
            // The body is hand-built JSON. Title "groupAuth" is what
            // GroupAuthManager_SystemCommandArrived filters on, and Body is "sessionID|type". For
            // example, "s1|AskforAlreadyRefuse" is later split at '|' into the session id and the
            // state name.
            string s = "{\"AppId\":\"app.systemmessage\",\"Title\":\"groupAuth\",\"Body\":\"" + sessionID + "|" + type.ToString() + "\"}";
            msg.body = new XmppMessage.Body(s);
            IMPPManager.Instance.Connection.send(msg.toXML());
        }

        private void GroupAuthManager_SystemCommandArrived(object sender, SystemCommandArgs e)
        {
            CommandMessage commandMessage = e.Command;

            if (commandMessage.Title == "groupAuth")
            {
                // In a group chat the from address has the form room/resource. The resource is
                // parsed as a jid, and its bare form identifies the member who sent the command.
                string from = new Jid(new Jid(commandMessage.from).Resource).getBareJid();
                // Copies synced from the user's other logins are skipped.
                if (commandMessage.IsSyncMsg) return;//多点登录的消息不处理
                // The user's own broadcast is skipped, since the local record was already updated
                // when deciding.
                if (from == IMPPManager.Instance.Connection.Jid.getBareJid()) return;//自己发的消息不处理
                string chatroomjid = new Jid(commandMessage.from).getBareJid();
                ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, chatroomjid);
                // Commands from rooms this client does not know are ignored.
                if (chatRoom == null) return;
                // Looks up the user's own occupant entry by bare jid. Only admin or owner
                // affiliations keep approval records that need updating.
                Occupant occupant = (Occupant)(chatRoom).Occupants[IMPPManager.Instance.Connection.Jid.getBareJid()];
                if (occupant != null)
                {
                    if (occupant.Affiliation == "admin" || occupant.Affiliation == "owner")//只有管理员才会处理
                    {
                        if (!string.IsNullOrEmpty(commandMessage.MessageBody))
                        {
                            string[] m = commandMessage.MessageBody.Split('|');
                            // At least two parts are needed: m[0] is the session id and m[1] the
                            // state name. Any further parts are ignored.
                            if (m.Length > 1)
                            {
                                WorkGroupAuth work = new WorkGroupAuth(m[0], m[1]);

                                // The stored approval record for that session is set to the new
                                // state.
                                IMPPDAL.Instance.UpdateSysMsg(work);//更新申请记录的状态
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 处理验证类消息
        /// </summary>
        /// <param name="message"></param>
        public void ProcessAuthMessage(WorkGroupEventNotity message)
        {
            // Handles a sync copy of the user's own reply made on another device, when its session
            // is still recorded as AskforUntreated for the recipient. Agree and gr_Agree set the
            // record to AskforAgree, and Refuse and gr_Refuse set it to AskforRefuse. An
            // Authentication copy is dropped. Any other event type, GroupAuthentication included,
            // reaches SyncUpDateAuth with an empty value.
            if (message.IsSyncMsg && GroupMessageManager.GetInstance().IsRepeat(message.Sessionid, "AskforUntreated", message.Target, new Jid(message.to).getBareJid(), message.GroupJid))
            {
                //审批类消息重复了
                string value = string.Empty;
                if (message.GroupEvent.ToString() == "Agree" || message.GroupEvent.ToString() == "gr_Agree")
                {
                    value = "AskforAgree";
                }
                if (message.GroupEvent.ToString() == "Refuse" || message.GroupEvent.ToString() == "gr_Refuse")
                {
                    value = "AskforRefuse";
                }
                if (message.GroupEvent.ToString() == "Authentication")
                {
                    return;
                }
                GroupMessageManager.GetInstance().SyncUpDateAuth(message.Sessionid, value);
                return;
            }
            //记录状态--是否重复
            if (!GroupMessageManager.GetInstance().IsRepeat(message.Sessionid, TranlateState(message).ToString(), message.Target, new Jid(message.from).getBareJid(), message.GroupJid))
            {

                // The record is typed "group_auth" and holds the body text and the sender's bare
                // jid. MemberName is the display name.
                IMPP.Model.ChatRecord.SystemMessageRecord systemMessageRecord = new SystemMessageRecord(message.Sessionid, "group_auth", message.body.text, new Jid(message.from).getBareJid(), message.MemberName);
                //多点登录用
                if (message.IsSyncMsg)
                {
                    UserInfo userInfo = UserInfoManager.getUserInfo(systemMessageRecord.SendPersonJid, true);
                    systemMessageRecord.SendPersonJid = new Jid(message.to).getBareJid();
                    systemMessageRecord.SendPersonName = userInfo != null ? userInfo.Name : message.MemberName;
                }
                // When the sender's resource contains "imp_android", the name comes from the chat
                // found by GroupJid. Otherwise, group events with no name take the target chat's
                // name, then Params.
                if (message.from.Contains("/") && message.from.Split('/').Length > 1 && message.from.Split('/')[1].Contains("imp_android"))
                {
                    ChatRoom chat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(message.GroupJid);
                    if (chat != null && !string.IsNullOrEmpty(chat.Name))
                        systemMessageRecord.SendPersonName = chat.Name;
                }
                else if (message.GroupEvent == SystemMessageType.GroupAuthentication || message.GroupEvent == SystemMessageType.gr_Agree || message.GroupEvent == SystemMessageType.gr_Refuse)
                {
                    if (string.IsNullOrEmpty(systemMessageRecord.SendPersonName))
                    {
                        ChatRoom chat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(message.Target);
                        if (chat != null && !string.IsNullOrEmpty(chat.Name))
                            systemMessageRecord.SendPersonName = chat.Name;
                        else
                        {
                            if (!string.IsNullOrEmpty(message.Params))
                            {
                                systemMessageRecord.SendPersonName = message.Params;
                            }
                        }
                    }
                }
                // Stored with local time shifted by the server offset, so times match those of
                // server-stamped messages.
                IMPPDAL.Instance.AddSyetemMessageTime(DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan), systemMessageRecord);
                //记录当前待处理的审批
                string guid = string.Empty;
                string f = String.Empty;
                // For applications, the fourth WorkGroupAuth argument takes Params, and f takes
                // the group name parsed from the body. For example, "甲申请加入工作组研发部" gives "研发部". The
                // fallback pattern "甲申请将乙工作组加入工作组丙" gives "乙".
                if (message.GroupEvent == SystemMessageType.Authentication || message.GroupEvent == SystemMessageType.GroupAuthentication)
                {
                    guid = message.Params;
                    string[] arr = System.Text.RegularExpressions.Regex.Split(message.body.text, "申请加入工作组");
                    if (arr.Length > 1)
                    {
                        f = arr[1];
                    }
                    else
                    {
                        string a = "申请将";
                        string b = "工作组加入工作组";
                        string[] arrhome = System.Text.RegularExpressions.Regex.Split(message.body.text, a);
                        if (arrhome.Length > 1)
                        {
                            string[] arrhome2 = System.Text.RegularExpressions.Regex.Split(arrhome[1], b);
                            if (arrhome2.Length > 1) { f = arrhome2[0]; }
                        }
                    }
                }
                else
                {
                    // Replies and invitations carry the group name in Params, as the send methods
                    // set it.
                    f = message.Params;
                }
                // A missing sex defaults to "0" so int.Parse below gets a number. A non-numeric
                // value would throw FormatException.
                if (string.IsNullOrEmpty(message.MemberSex))
                {
                    message.MemberSex = "0";
                }


                // The state comes from TranlateState, and SendTime is parsed with
                // Convert.ToDateTime.
                WorkGroupAuth workGroupAuth = new WorkGroupAuth(message.Sessionid, TranlateState(message).ToString(), string.Empty, guid, message.Target, f, int.Parse(message.MemberSex), Convert.ToDateTime(message.SendTime));
                // Group applications store the child group's name and jid. The shown sender name
                // is the target work group's name when that chat is known.
                if (message.GroupEvent == SystemMessageType.GroupAuthentication)
                {
                    workGroupAuth.GroupName = message.MemberName;
                    workGroupAuth.ChildGroupJid = message.GroupJid;
                    ChatRoom chat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(message.Target);
                    if (chat != null && !string.IsNullOrEmpty(chat.Name))
                        workGroupAuth.SendPersonName = chat.Name;
                    if (string.IsNullOrEmpty(workGroupAuth.SendPersonJid))
                    {
                        workGroupAuth.SendPersonJid = new Jid(message.from).getBareJid();
                    }
                }
                else if (message.GroupEvent == SystemMessageType.gr_Agree || message.GroupEvent == SystemMessageType.gr_Refuse)
                {
                    workGroupAuth.ChildGroupJid = message.ApplicantJid;
                    workGroupAuth.ApplyInfo = message.body.text;
                    ChatRoom chat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(message.Target);
                    if (chat != null && !string.IsNullOrEmpty(chat.Name))
                        workGroupAuth.SendPersonName = chat.Name;
                    else
                    {
                        if (!string.IsNullOrEmpty(message.Params))
                        {
                            workGroupAuth.SendPersonName = message.Params;
                        }
                    }
                    if (string.IsNullOrEmpty(workGroupAuth.SendPersonJid))
                    {
                        workGroupAuth.SendPersonJid = new Jid(message.from).getBareJid();
                    }
                }
                IMPPDAL.Instance.AddWorkGroupAuth(DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan), workGroupAuth);
                return;
            }
            //更新审批类消息的状态
            string string3 = string.Empty;
            if (message.GroupEvent == SystemMessageType.Authentication)
            {
                string3 = message.Params;
            }
            GroupMessageManager.GetInstance().UpDateAuth(message.Sessionid, string3, Convert.ToDateTime(message.SendTime), null);
        }
        /// <summary>
        /// 消息状态转换
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private GroupAuthType TranlateState(WorkGroupEventNotity message)
        {
            // Event types not listed map to None. For example, gr_Refuse maps to
            // AskforAlreadyRefuse, and Refuse1 maps to InviteAlreadyRefuse.
            GroupAuthType aut = GroupAuthType.None;
            switch (message.GroupEvent)
            {
                case SystemMessageType.Authentication:
                case SystemMessageType.GroupAuthentication:
                    aut = GroupAuthType.AskforUntreated; break;
                case SystemMessageType.Agree:
                case SystemMessageType.gr_Agree:
                    aut = GroupAuthType.AskforAlreadyAddIng; break;
                case SystemMessageType.Refuse:
                case SystemMessageType.gr_Refuse:
                    aut = GroupAuthType.AskforAlreadyRefuse; break;
                case SystemMessageType.Invite:
                    aut = GroupAuthType.InviteUntreated; break;
                case SystemMessageType.Agree1:
                    aut = GroupAuthType.InviteAlreadyAddIng; break;
                case SystemMessageType.Refuse1:
                    aut = GroupAuthType.InviteAlreadyRefuse; break;
                default: break;
            }
            return aut;
        }


        /// <summary>
        /// Raised only by ConsumGroupAuthorityNotify, always with null sender and null arguments.
        /// </summary>
        public event GroupAuthorityNotifyHandler OnGroupAuthorityConsumed;

        /// <summary>
        /// 消耗组织架构变更通知
        /// </summary>
        public void ConsumGroupAuthorityNotify()
        {
            // With no subscribers this does nothing.
            if (OnGroupAuthorityConsumed != null)
                OnGroupAuthorityConsumed(null, null);
        }
        /// <summary>
        /// 添加验证消息记录
        /// </summary>
        /// <param name="message"></param>
        public void AddVerificateMessage(XmppMessage message)
        {
            if (verificateMessageList == null)
            {
                verificateMessageList = new List<XmppMessage>();
            }
            verificateMessageList.Add(message);
        }
        /// <summary>
        /// 获取并删除所有验证消息
        /// </summary>
        /// <returns></returns>
        public List<XmppMessage> GetAllVerificateMessage()
        {
            // Hands the list to the caller and detaches it, so the next AddVerificateMessage
            // starts a new list. Returns null if nothing was added since the last drain or clear.
            List<XmppMessage> list = verificateMessageList;
            verificateMessageList = null;
            return list;
        }
        /// <summary>
        /// 删除所有验证消息
        /// </summary>
        public void RemoveAllVerificateMessage()
        {
            // Lists already handed out by GetAllVerificateMessage are detached, so clearing here
            // leaves them unaffected.
            if (verificateMessageList != null)
            {
                verificateMessageList.Clear();
                verificateMessageList = null;
            }
        }
        /// <summary>
        /// 获取验证消息数
        /// </summary>
        /// <returns></returns>
        public int GetMessageCount()
        {
            // Returns 0 while the list is null, so callers need not check for null.
            if (verificateMessageList != null)
            {
                return verificateMessageList.Count();
            }
            else
            {
                return 0;
            }
        }

    }
}
