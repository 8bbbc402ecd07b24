/*
 * Manages work-group room membership: it builds an ordered, searchable member list from a room's
 * occupants and child groups, adds users either directly or through an invite when their profile
 * asks for verification, removes occupants, and joins or leaves a room through HTTP calls to the
 * status server's MUC plugin. Member entries are built from cached user info and roster remarks,
 * with pinyin fields so a search can match romanised names. Direct additions are also sent to any
 * multiplayer AV room bound to the same chat room, so that room's member set follows the chat
 * room. GroupAddMember blocks the calling thread: it finishes its HTTP request before joining,
 * sending presence and loading the room.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using IMPP.Client.Business.ServerLog;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Common;
using Utilities.Lib.Base.NLog;
using com.vision.smack.muc;
using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.disco;
using System.Threading;
using IMPP.Client.Business.RosterManager;

namespace IMPP.Client.Business.WorkGroupManage
{
    /// <summary>
    /// 工作群成员管理类
    /// </summary>
    public class GroupMemberManager
    {
        //加工作组的时候提示消息
        public delegate void MessageVerifyListHandler(string name, string roomid);
        /// <summary>
        /// Raised by AddMemberMode with the summary text and the room's bare JID whenever at least
        /// one selected user needs verification. It is static, so handlers stay attached for the
        /// life of the process.
        /// </summary>
        public static event MessageVerifyListHandler MessageVerifyList;

        /// <summary>
        /// 搜索成员
        /// </summary>
        /// <param name="pChatRoom">群组</param>
        /// <param name="key">搜索关键字</param>
        /// <returns>群成员列表</returns>
        public static List<GroupMemberInfo> SearchMember(ChatRoom pChatRoom, string key)
        {
            string remark = string.Empty;
            List<GroupMemberInfo> result = null;

            // Any exception while building the list is logged and swallowed, and result stays
            // null, so the caller gets an empty list instead of an error.
            try
            {
                List<GroupMemberInfo> memberList = new List<GroupMemberInfo>();
                List<GroupMemberInfo> adminList = new List<GroupMemberInfo>();
                GroupMemberInfo owner = null;

                // Occupants without cached user info are skipped, so they neither appear nor match
                // a search. An affiliation other than owner, admin or member still gets
                // HasSpeechAuth set, but the entry goes into no list.
                foreach (Occupant occupant in pChatRoom.Occupants.Values)
                {
                    UserInfo info = UserInfoManager.GetUserInfoCache(occupant.Jid);
                    GroupMemberInfo member = null;
                    if (info != null)
                    {
                        // The display name is the user's roster remark, and the pinyin initials
                        // and full pinyin below come from it, so a romanised search follows the
                        // remark rather than the profile name.
                        remark = IMPP.Client.Business.RosterRemarks.RosterRemarksManager.GetRosterRemarksByJid(info.Jid, "");

                        member = new GroupMemberInfo(
                            occupant.Jid,
                            occupant.Affiliation,
                            occupant.Show,
                            remark,
                            info.Duty,
                            info.DeptName,
                            info.Mobile,
                            info.Sex,
                            false);

                        member.Pinyin = Chinese2PinYin.GetFirstPinYin(remark.Trim());
                        member.QuanPin = Chinese2PinYin.Convert(remark.Trim());

                        // Only one owner is kept; if several occupants are owners, the last one
                        // enumerated wins.
                        if (member.Affiliation == "owner")
                        {
                            owner = member;
                        }
                        else if (member.Affiliation == "admin")
                        {
                            adminList.Add(member);
                        }
                        else if (member.Affiliation == "member")
                        {
                            memberList.Add(member);
                        }
                        member.HasSpeechAuth = occupant.HasSpeechAuth;
                    }
                }

                // 构建组列表
                List<GroupMemberInfo> groupList = new List<GroupMemberInfo>();
                // Child groups become pseudo-members with empty affiliation, status and profile
                // fields. Groups without a JID or a name are dropped.
                foreach (ChildGroup group in pChatRoom.Groups.Values)
                {
                    if (!string.IsNullOrEmpty(group.Jid) && !string.IsNullOrEmpty(group.Name))
                    {
                        GroupMemberInfo gInfo = new GroupMemberInfo(group.Jid, "", "", group.Name, "", "", "", "", false)
                        {
                            Pinyin = Chinese2PinYin.GetFirstPinYin(group.Name.Trim()),
                            QuanPin = Chinese2PinYin.Convert(group.Name.Trim())
                        };
                        groupList.Add(gInfo);
                    }
                }

                if (groupList.Count > 0)
                {
                    // Inserting at Count appends, so the final order is owner, admins, plain
                    // members, then child groups.
                    memberList.InsertRange(memberList.Count, groupList);
                }

                // With a blank key the whole ordered list is returned. The owner slot holds null
                // when the room had no owner, and the Where filter removes it.
                if (string.IsNullOrWhiteSpace(key))
                {
                    memberList.InsertRange(0, adminList);
                    memberList.Insert(0, owner);
                    result = memberList.Where(n => n != null).ToList();
                }
                else
                {
                    memberList.InsertRange(0, adminList);
                    memberList.Insert(0, owner);
                    result = memberList.Where(n => n != null).ToList()
                        .FindAll(memberinfo =>
                            {
                                // An entry matches when the key occurs in the JID's local name,
                                // the display name or the mobile number (case-sensitive), or when
                                // the lower-cased key occurs in the pinyin initials or the full
                                // pinyin. Example: key "ZS" is compared as "zs" against the pinyin
                                // fields, but as "ZS" against the name and JID.
                                if (memberinfo.Jid != null)
                                {
                                    Jid memberJid = new Jid(memberinfo.Jid);
                                    if (memberJid.Name.Contains(key) ||
                                        (memberinfo.Name != null && memberinfo.Name.Contains(key))
                                        || (memberinfo.Pinyin != null && memberinfo.Pinyin.Contains(key.ToLower()))
                                        || (memberinfo.QuanPin != null && memberinfo.QuanPin.Contains(key.ToLower()))
                                        || (memberinfo.Mobile != null && memberinfo.Mobile.Contains(key)))
                                    {
                                        return true;
                                    }
                                }
                                return false;
                            });
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

            // Callers always receive a non-null list, even after a failed build.
            if (result == null) result = new List<GroupMemberInfo>();

            if (result == null) result = new List<GroupMemberInfo>();

            // A final sweep, so callers never see a null entry.
            result.RemoveAll(m => m == null);

            return result;
        }

        /// <summary>
        /// 当群主或者管理员直接添加进来成员
        /// </summary>
        /// <param name="chatRoom">群组</param>
        /// <param name="userInfos">成员信息</param>
        public static void AddMember(ChatRoom chatRoom, List<UserInfo> userInfos)
        {
            // Skips null entries, the current user and anyone who is already an occupant, keyed by
            // JID. Duplicates inside userInfos itself are not filtered.
            IList<Occupant> users = new List<Occupant>();
            List<string> newUserJids = new List<string>();
            foreach (UserInfo info in userInfos)
            {
                if (info != null && !IMPPManager.Instance.UserInfo.Jid.Equals(info.Jid) && !chatRoom.Occupants.ContainsKey(info.Jid))
                {
                    users.Add(new Occupant(info.Jid, info.Name, "member", null));
                    newUserJids.Add(info.Jid);
                }
            }

            // Finds the AV room tied to this chat room by bare JID. If one exists, its member
            // change request is sent even when newUserJids is empty.
            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
            if (room != null)//创建过会话，会话的状态和SmackDATA不一致，需修改会话状态
            {
                AVRoomManager.Instance.ChangeMemberRequest(room.RoomID, room.ChatRoomJID, newUserJids, ChangeMemberEnum.Add);
            }

            // addNewMembers is called only when at least one user passed the filter.
            if (users.Count > 0)
            {
                chatRoom.addNewMembers(users);
            }

        }

        /// <summary>
        /// Splits the selection by each user's VERIFY_MODE expansion. An empty mode or 0 adds the
        /// user directly through AddMember; any other number sends an invite through
        /// GroupAuthManager and raises MessageVerifyList with a summary. Users whose info lookup
        /// returns null are dropped. A mode that is not numeric makes int.Parse throw, and that
        /// exception is not caught here.
        /// </summary>
        public static void AddMemberMode(ChatRoom chatRoom, List<UserInfo> userInfos)
        {
            List<UserInfo> userInfo = new List<UserInfo>();
            List<UserInfo> usercheck = new List<UserInfo>();
            List<string> Newusers = new List<string>();
            StringBuilder sb = new StringBuilder();
            sb.Append("等待");
            string verifymode = "";
            int modeint = 0;
            string verifyResult = string.Empty;
            for (int i = 0; i < userInfos.Count; i++)
            {
                // The lookup only supplies the verify mode; the UserInfo objects passed in, not
                // these lookups, are forwarded to AddMember.
                UserInfo _userInfo = UserInfoManager.getUserInfo(userInfos[i].Jid, false);

                if (_userInfo != null)
                {
                    verifymode = _userInfo.GetExpansion(UserInfoExpansionType.VERIFY_MODE);
                    modeint = string.IsNullOrEmpty(verifymode) ? 0 : int.Parse(verifymode);
                    if (modeint == 0)
                    {
                        userInfo.Add(userInfos[i]);
                    }
                    else
                    {
                        Newusers.Add(userInfos[i].Jid);
                        usercheck.Add(userInfos[i]);
                    }
                }
            }
            if (userInfo.Count > 0)
            {
                AddMember(chatRoom, userInfo);
            }
            if (usercheck.Count > 0)
            {
                // Quoted names are appended after the prefix, separated by "、", and the text is
                // finalised only on the last name.
                for (int j = 0; j < usercheck.Count; j++)
                {
                    if ((usercheck.Count - j) == 1)
                    {
                        sb.Append("“");
                        sb.Append(usercheck[j].Name);
                        sb.Append("”");

                        // Example: the prefix plus names 张三, 李四, 王五 gives "等待“张三”、“李四”、“王五”", 16
                        // characters. That reaches 11, so the text is cut to "等待“张三”、“李四”", its
                        // closing quote is trimmed, and "...”" plus the suffix is appended. A
                        // single two-character name gives 6 characters and simply gets the suffix.
                        if(sb.Length>=11)
                        {
                            verifyResult=sb.ToString().Substring(0,11).TrimEnd(new char[]{'”'})+"...”验证通过，加入工作组";
                        }
                        else
                        {                       
                            verifyResult=sb.Append("验证通过，加入工作组").ToString();
                        }
                    }
                    else
                    {
                        sb.Append("“");
                        sb.Append(usercheck[j].Name);
                        sb.Append("”、");
                    }
                }
                // Handlers receive the summary before the invites are sent.
                if (MessageVerifyList != null)
                {
                    MessageVerifyList(verifyResult, chatRoom.ChatRoomJid.getBareJid());
                }
                GroupAuthManager.GetInstance().SendInvite(Newusers, chatRoom);
            }
            // The success log is written on every call, whichever path ran and even if nobody was
            // added.
            ServerLog.ServerLog.InsertLog("批量工作组添加成员成功", "1", "info", "INSERT", "", "0");
        }

        /// <summary>
        /// 工作群里剔除成员
        /// </summary>
        /// <param name="chatRoom">群组</param>
        /// <param name="jid">成员jid</param>
        public static void RemoveMeber(ChatRoom chatRoom, string jid)
        {
            // Looks the occupant up by bare JID. The owner is never removed, and an admin is set
            // to member before being revoked. The log entry shows the JID's local name.
            Occupant member = (Occupant)chatRoom.Occupants[new Jid(jid).getBareJid()];
            if (member != null)
            {
                if ("owner" == member.Affiliation) return;
                if ("admin" == member.Affiliation) chatRoom.SetOccupantAffiliation(jid, "member");
                IList<Occupant> members = new List<Occupant>();
                members.Add(member);
                chatRoom.revokeMembers(members);
                ServerLog.ServerLog.InsertLog(string.Format("删除工作组成员成功（{0}）", new Jid(jid).Name), "1", "info", "DELETE", "", "0");
            }
        }
        /// <summary>
        /// 临时工作群创建时添加成员
        /// </summary>
        /// <param name="_groupjid">群组jid</param>
        /// <param name="_groupname">群组名称</param>
        /// <returns>加入的群组</returns>
        public static ChatRoom GroupAddMember(string _groupjid, string _groupname)
        {
            // Asks the status server's MUC plugin to add the current user, not another member, to
            // the room. The local time is sent as timeStamp, and the response body is read to the
            // end before the streams are closed.
            string JID = IMPPManager.Instance.UserInfo.Jid;
            DateTime timestamp = DateTime.Now;

            Server server = Config.ServerInfo.StatusServer;

            HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(
                string.Format("{0}://{1}:{2}/plugins/muc/muc?roomName={3}&memberJid={4}&mucType=addMember&timeStamp={5}&jsoncallback=?",
                Config.ServerInfo.StatusServer.GetProtocol(), server.IP, server.Port, _groupjid, JID, timestamp));
            // GetResponse throws a WebException on connection failure or an error status. It is
            // not caught here, so the exception reaches the caller before any local join happens.
            HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
            Stream myStream = myHttpWebResponse.GetResponseStream();
            StreamReader lxmls = new StreamReader(myStream);
            string returnjson = lxmls.ReadToEnd();
            myStream.Close();
            lxmls.Close();
            ChatRoom pChatRoom = null;
            // Each later stage is preceded by a 100 ms sleep on the calling thread: 100 ms in all
            // when disco info is missing, 300 ms when the room is joined.
            Thread.Sleep(100);
            MucManager MucManager = IMPPManager.Instance.MucManager;
            XMPPConnection xmppConnection = IMPPManager.Instance.Connection;

            // When no disco info comes back, nothing is joined and null is returned.
            DiscoInfoResponse discoInfoResponse = IMPPManager.Instance.DiscoManager.getDiscoInfo(_groupjid);

            if (discoInfoResponse != null)
            {
                string name = discoInfoResponse.Identity1.Name;
                //发送Presence上线

                pChatRoom = (ChatRoom)MucManager.GetChat(xmppConnection, _groupjid, _groupname, "RESERVED");
                pChatRoom.join(xmppConnection.Jid.getChatRoomNick(), 0);
                Thread.Sleep(100);
                // The connection's login state is looked up in the Presence status table, and both
                // the status text and the state are sent as room presence.
                Hashtable stateH = Presence.getStatusTable();
                string curUserState = IMPPManager.Instance.Connection.LoginState;
                string statusPre = (string)stateH[curUserState];
                pChatRoom.sendPresence(statusPre, curUserState);


                //LoadMemberList
                Thread.Sleep(100);
                // Members are loaded before the room is flagged as the user's own and before its
                // extension info is loaded.
                pChatRoom.Load();
                pChatRoom.IsMyOwnGroup = true;
                WorkGroupExtendManager.GetInstance().LoadSingleWorkGroupExtendInfo(_groupjid);
            }

            return pChatRoom;
        }

        /// <summary>
        /// 工作群删除成员
        /// </summary>
        /// <param name="_groupjid">群组jid</param>
        /// <param name="_groupname">群组名称</param>
        public static void GroupDeleteMember(string _groupjid, string _groupname)
        {
            // Requests server-side removal of the current user from the room. Only the user's JID
            // is sent, and no local ChatRoom state is changed; a failed request throws out of
            // GetResponse.
            string JID = IMPPManager.Instance.UserInfo.Jid;
            Server server = Config.ServerInfo.StatusServer;

            HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(
                string.Format("{0}://{1}:{2}/plugins/muc/muc?mucType=deleteMember&roomName={3}&memberJid={4}&jsoncallback=?",
                Config.ServerInfo.StatusServer.GetProtocol(), server.IP, server.Port, _groupjid, JID));
            HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
            Stream myStream = myHttpWebResponse.GetResponseStream();
            StreamReader lxmls = new StreamReader(myStream);
            string returnjson = lxmls.ReadToEnd();
            myStream.Close();
            lxmls.Close();
        }
    }
}
