/*
 * Static helpers that pass chat-record reads and writes to the IMPPDAL singleton. Most methods
 * forward their arguments unchanged. AddGroupFileMessage first works out the sender, message time,
 * room, room type and member lists from the room and the message, then hands them all to the data
 * layer. DeleteGroupMsg raises the static DeleteMessageRecord event before the database delete, so
 * subscribers hear of it while the rows still exist. GetGroupLastTime logs failures and returns
 * null; the other methods let data-layer exceptions reach the caller.
 */
namespace IMPP.Client.Framework.DataBase.ChatRecord
{
    using com.vision.smack;
    using com.vision.smack.muc;
    using com.vision.smack.packet;
    using SELTEVIK.IMPP.DAL;
    using IMPP.Client;
    using IMPP.Client.Business.RosterRemarks;
    using IMPP.Common;
    using IMPP.Helper.Utils;
    using IMPP.Model.ChatRecord;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Utilities.Lib.Base.NLog;

    /// <summary>
    /// 聊天数据库帮助类
    /// </summary>
    public class ChatRecordDbHelper
    {
        /// <summary>
        /// 删除消息记录的代理
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="userJid"></param>
        public delegate void DeleteMessageRecordHandler(MsgType msgType, string userJid);

        /// <summary>
        /// Raised only by DeleteGroupMsg, with the group message type and the group JID. Because it
        /// is static, handlers stay referenced until they are removed.
        /// </summary>
        public static event DeleteMessageRecordHandler DeleteMessageRecord;

        /// <summary>
        /// 根据ID查询消息记录
        /// </summary>
        /// <param name="msgID"></param>
        /// <returns></returns>
        public static tblPersonMsg GetPersonMessaeByID(string msgID)
        {
            IMPPDAL dal = IMPPDAL.Instance;
            return dal.GetPersonMessaeByID(msgID);
        }

        /// <summary>
        /// 获取讨论组最后一条记录时间
        /// </summary>
        /// <returns></returns>
        public static string GetGroupLastTime()
        {
            try
            {
                IMPPDAL dal = IMPPDAL.Instance;
                return dal.GetGroupLastTime();
            }
            catch (Exception ex)
            {
                // The exception is logged and turned into null, so callers must treat null as "no
                // time known" and not expect an exception.
                Loger.Error("GetGroupLastTime", ex);
                return null;
            }
        }

        /// <summary>
        /// 撤回文件消息
        /// </summary>
        /// <param name="msgGUID"></param>
        public static void FetchBackFileMessage(string msgGUID, string newText, MsgType type)
        {
            IMPPDAL dal = IMPPDAL.Instance;
            dal.FetchBackFileMessage(msgGUID, newText, type);
        }

        /// <summary>
        /// 添加讨论组文件消息记录
        /// </summary>
        /// <param name="message"></param>
        public static void AddGroupFileMessage(ChatRoom chat, XmppMessage message)
        {
            // The resource part of the room address carries the sender's own JID, so it is parsed
            // a second time. For example, "room@conference/user@host/pc" gives the resource
            // "user@host/pc", whose bare JID "user@host" is the sender.
            Jid senderJidTemp = new Jid(message.from);
            Jid fromJid = new Jid(senderJidTemp.Resource);

            string sender = fromJid.getBareJid();
            UserInfo user = UserInfoManager.getUserInfo(sender, true);
            // The JID's Name is the fallback display name. When user info is found, it is replaced
            // by the roster-remark result for that JID.
            string senderName = fromJid.Name;
            if (user != null)
            {
                senderName = RosterRemarksManager.GetSubStringRosterRemarks(user.Jid, string.Empty);
            }

            // Server time is the default, and the message's own Time takes over only when it is
            // non-blank.
            DateTime time = UtilsDateTime.GetOpenfireDateTime();
            if (!string.IsNullOrWhiteSpace(message.Time))
            {
                DateTime.TryParse(message.Time, out time);
            }

            //讨论组
            string roomJid = senderJidTemp.getBareJid();
            string discussName = "";
            string discussType = "DISCUSS";
            // Only rooms of type "RESERVED" are stored as "WORK" with the room's name, when it has
            // one. Every other room is stored as "DISCUSS" with an empty name.
            if ("RESERVED".Equals(chat.Type))
            {
                discussType = "WORK";
                if (chat.Name != null)
                {
                    discussName = chat.Name;
                }
            }
            StringBuilder persons = new StringBuilder();
            StringBuilder personNames = new StringBuilder();
            int i = 0;
            // The occupants are copied to a list so that Count is known and the last member can be
            // written without a trailing comma.
            List<Occupant> occupants = chat.Occupants.Values.Cast<Occupant>().ToList();
            foreach (Occupant occ in occupants)
            {
                i++;
                UserInfo occUser = UserInfoManager.getUserInfo(occ.Jid, true);
                // Every occupant except the last is followed by a comma, so three members give
                // "a,b,c". A member without user info is named by its JID, which keeps both lists
                // the same length and order. An empty room leaves both builders empty.
                if (i < occupants.Count)
                {
                    persons.Append(occ.Jid).Append(",");
                    if (occUser != null)
                    {
                        personNames.Append(occUser.Name).Append(",");
                    }
                    else
                    {
                        personNames.Append(occ.Jid).Append(",");
                    }
                }
                else
                {
                    persons.Append(occ.Jid);
                    if (occUser != null)
                    {
                        personNames.Append(occUser.Name);
                    }
                    else
                    {
                        personNames.Append(occ.Jid);
                    }
                }
            }

            IMPPDAL dal = IMPPDAL.Instance;
            dal.AddGroupFileMessage(message, sender, senderName, time, roomJid, discussName, discussType, persons, personNames, message.MsgVersion);
        }

        /// <summary>
        /// 设置好友或讨论组的未读计数为0
        /// </summary>
        /// <param name="p2pIds"></param>
        /// <param name="groupIds"></param>
        public static void SetAllUnreadState(List<string> p2pIds, List<string> groupIds)
        {
            IMPPDAL dal = IMPPDAL.Instance;
            dal.SetAllUnreadState(p2pIds, groupIds);
        }

        /// <summary>
        /// 清空群聊天记录
        /// </summary>
        /// <param name="groupJID"></param>
        /// <param name="captionText"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="groupType"></param>
        public static void DeleteGroupMsg(string groupJID, string captionText, DateTime? startTime, DateTime? endTime, GroupType groupType)
        {
            IMPPDAL dal = IMPPDAL.Instance;
            // The event fires only when there are subscribers. WorkGroup maps to WorkGroupMsg and
            // every other group type maps to discussiongroupMsg.
            if (DeleteMessageRecord != null)
            {
                MsgType msgType = MsgType.discussiongroupMsg;
                if (groupType == GroupType.WorkGroup)
                {
                    msgType = MsgType.WorkGroupMsg;
                }
                DeleteMessageRecord(msgType, groupJID);
            }
            // The delete runs after the notification, whether or not anyone subscribed.
            dal.DeleteGroupMsg(groupJID, captionText, startTime, endTime, groupType);
        }
    }
}
