/*
 * Turns roamed history records from the server into local chat-record entities, and opens the
 * shared form for roaming settings. Assign handles one-to-one records and GroupAssign group
 * records. Both look up the sender through UserInfoManager and return null when that lookup fails,
 * pick a message type from the body, and convert the log time with ConvertLongDateTime. They pass
 * super-message JSON through ParseSuperMessageBody to give its images local save paths.
 * OpenSetRoamMessageForm fills the single SetRoamMessage form kept on IMPPManager before showing
 * it, and TranRoamState maps a stored setting number to an index.
 */
using IMPP.Client.Business.MessageRoam.WindowForm;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Model.ChatRecord;
using System;
using System.Linq;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.MessageRoam
{
    public class MessageRoamManage
    {
        /// <summary>
        /// 打开单人聊天和群聊的设置漫游消息窗体
        /// </summary>
        /// <param name="msgSource"></param>
        /// <param name="rsponsePersonJid"></param>
        /// <param name="sendJid"></param>
        public static void OpenSetRoamMessageForm(MsgType msgSource, string rsponsePersonJid, string sendJid)
        {
            // The form is created lazily and kept on the IMPPManager singleton, so later calls
            // reuse and refill the same window.
            if (IMPPManager.Instance.SetRoamMessage == null)
            {
                IMPPManager.Instance.SetRoamMessage = new SetRoamMessage();
            }
            string p2PorGroup = string.Empty;
            // P2P maps to "P2P", Group and ServiceGroup both map to "WorkGroup"; any other MsgType
            // leaves P2PorGroup empty.
            switch (msgSource)
            {
                case MsgType.P2P:
                    p2PorGroup = "P2P";
                    IMPPManager.Instance.SetRoamMessage.P2presponsePersonJid = rsponsePersonJid;
                    break;
                case MsgType.Group:
                case MsgType.ServiceGroup:
                    p2PorGroup = "WorkGroup";
                    ChatRoom tempRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, rsponsePersonJid, null, "RESERVED");
                    IMPPManager.Instance.SetRoamMessage.GroupJid = rsponsePersonJid;
                    break;
            }
            IMPPManager.Instance.SetRoamMessage.P2PorGroup = p2PorGroup;
            IMPPManager.Instance.SetRoamMessage.P2pSendPersonJid = sendJid;
            IMPPManager.Instance.SetRoamMessage.P2presponsePersonJid = rsponsePersonJid;
            IMPPManager.Instance.SetRoamMessage.Show();
            // Setting Normal after Show restores a minimized form, and BringToFront raises it
            // above other windows.
            IMPPManager.Instance.SetRoamMessage.WindowState = FormWindowState.Normal;
            IMPPManager.Instance.SetRoamMessage.BringToFront();
        }

        /// <summary>
        /// 首页转换漫游设置Num
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public static int TranRoamState(int setting)
        {
            // 7, 30, 90 and 365 map to 0, 1, 2 and 3; any other value, such as 60, falls through
            // and returns 0, the same as 7.
            int isSetting = 0;
            switch (setting)
            {
                case 7:
                    isSetting = 0;
                    break;
                case 30:
                    isSetting = 1;
                    break;
                case 90:
                    isSetting = 2;
                    break;
                case 365:
                    isSetting = 3;
                    break;
            }
            return isSetting;
        }

        /// <summary>
        /// longtime转换微软时间
        /// </summary>
        /// <param name="longTime"></param>
        /// <returns></returns>
        public static DateTime ConvertLongDateTime(long longTime)
        {
            // The input is milliseconds since the Unix epoch in UTC; for example 86400000 gives
            // 1970-01-02 00:00 UTC, which ToLocalTime then shifts to the machine's time zone.
            DateTime dtWechat = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return dtWechat.AddMilliseconds(longTime).ToLocalTime();
        }

        /// <summary>
        /// 赋值单人消息实体对象
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static tblPersonMsg Assign(Ofmessageaudit item)
        {
            tblPersonMsg personMessageItem = new tblPersonMsg();
            // The bare JID of the logged-in user decides direction below: it is compared with the
            // raw senderJID for file and voice types and with the looked-up receiver JID to choose
            // the other party.
            string jid = IMPPManager.Instance.Connection.Jid.getBareJid();
            var Sender = UserInfoManager.getUserInfo(item.senderJID, true);
            var Recevier = UserInfoManager.getUserInfo(item.receiverJID, true);
            // Returns null when the sender or receiver is unknown. Callers have to skip that record.
            if (Sender == null || Recevier == null) return null;
            personMessageItem.Id = item.msgid;
            personMessageItem.SndPerson = Sender.Name;
            personMessageItem.SndPersonId = Sender.Jid;
            personMessageItem.MsgText = item.body;
            // Prefix checks run in order: offline file, offline voice, then a body starting with
            // {"plugin": as a super message, and anything else is a plain PERSON message. File and
            // voice get a _SEND_OK type when the current user sent them.
            if (item.body.StartsWith("OFFLINE_FILE_TRANSFER"))
            {
                if (jid == item.senderJID)
                {
                    personMessageItem.MsgType = "FILE_SEND_OK";
                }
                else
                {
                    personMessageItem.MsgType = "OFFLINE_FILE";
                }
            }
            else if (item.body.StartsWith("OFFLINE_VOICE_TRANSFER"))
            {
                if (jid == item.senderJID)
                {
                    personMessageItem.MsgType = "VOICE_SEND_OK";
                }
                else
                {
                    personMessageItem.MsgType = "OFFLINE_VOICE";
                }
            }
            else if (item.body.StartsWith("{\"plugin\":"))
            {
                personMessageItem.MsgType = "SUPERMESSAGE";
                // MsgText gets the rewritten JSON while MessageBody below keeps the original
                // item.body, so the two fields differ for super messages.
                personMessageItem.MsgText = ParseSuperMessageBody(personMessageItem.MsgText);
            }
            else
            {
                personMessageItem.MsgType = "PERSON";
            }
            DateTime dt = ConvertLongDateTime(Convert.ToInt64(item.logtime));
            personMessageItem.ActionTime = dt;
            personMessageItem.RecvPerson = Recevier.Name;
            personMessageItem.RecvPersonId = Recevier.Jid;
            // ObjPerson is the other party: if the current user is the receiver it is the sender,
            // otherwise the receiver, so a message from A to B is filed under B on A's client and
            // under A on B's client.
            if (jid == Recevier.Jid)
            {
                personMessageItem.ObjPerson = Sender.Name;
                personMessageItem.ObjPersonId = Sender.Jid;
            }
            else
            {
                personMessageItem.ObjPerson = Recevier.Name;
                personMessageItem.ObjPersonId = Recevier.Jid;
            }
            personMessageItem.MsgReadState = false;
            personMessageItem.MessageBody = item.body;
            personMessageItem.FStatus = "漫游";//代表网络漫游过来的消息
            return personMessageItem;
        }

        /// <summary>
        /// 解析漫游的超级消息body
        /// </summary>
        /// <param name="body"></param>
        private static string ParseSuperMessageBody(string body)
        {
            string result = body;
            SuperMessageEntity superMessage = Json.ParseToObject<SuperMessageEntity>(body);
            // When the body does not parse into a SuperMessageEntity the original text is returned
            // as is.
            if (superMessage == null)
            {
                return result;
            }
            //给超级消息图片赋予本地保存地址
            if (superMessage.contents != null)
            {
                foreach (Contents item in superMessage.contents)
                {
                    // Only entries with a src and no local path get one, so a body that already
                    // holds paths keeps them; each new path is the user's image folder plus a
                    // fresh GUID, passed through GetNewPathForDupes.
                    if (item.src != null && string.IsNullOrWhiteSpace(item.localImageSavePath))
                    {
                        item.localImageSavePath = UtilsFile.GetNewPathForDupes(ConfigPath.User.ImagesPath + "\\" + Guid.NewGuid());
                    }
                }
            }
            result = Json.ParseToString(superMessage);
            return result;
        }

        /// <summary>
        /// 赋值群消息实体对象
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static tblMsgGroupPersonMsg GroupAssign(Ofmucconversationlog item, string groupJid)
        {
            tblMsgGroupPersonMsg groupMessageItem = new tblMsgGroupPersonMsg();
            ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, groupJid, null, "RESERVED");
            // The sender is a full JID; splitting on '/' drops the resource, so "a@host/res" is
            // looked up as "a@host".
            var Sender = UserInfoManager.getUserInfo(item.sender.Split('/')[0], true);
            if (Sender == null) return null;
            groupMessageItem.Id = item.msgid;
            groupMessageItem.SndPerson = Sender.Name;
            groupMessageItem.SndPersonId = Sender.Jid;
            // "#img#" is matched anywhere in the body and checked first, so a body with an image
            // tag is IMG whatever it starts with; unmatched bodies get an empty type.
            if (item.body.Contains("#img#"))
            {
                groupMessageItem.MsgType = "IMG";
            }
            else if (item.body.StartsWith("OFFLINE_VOICE_TRANSFER"))
            {
                groupMessageItem.MsgType = "OFFLINE_VOICE";
            }
            else if (item.body.StartsWith("OFFLINE_FILE_TRANSFER"))
            {
                groupMessageItem.MsgType = "OFFLINE_FILE";
            }
            else if (item.body.StartsWith("{\"plugin\":"))
            {
                groupMessageItem.MsgType = "SUPERMESSAGE";
                // Unlike Assign, the rewritten JSON is written back into item.body, so both
                // MsgText and MessageBody hold it.
                item.body = ParseSuperMessageBody(item.body);
            }
            else
            {
                groupMessageItem.MsgType = string.Empty;
            }

            groupMessageItem.MsgText = item.body;
            DateTime dt = ConvertLongDateTime(Convert.ToInt64(item.logtime));
            groupMessageItem.MsgTime = dt;
            groupMessageItem.MsgGroupId = groupJid;
            // The room fetched at the top of the method supplies the group name stored with the
            // record.
            groupMessageItem.MsgGroupName = chatRoom.Name;
            groupMessageItem.SessionTitle = "漫游";
            groupMessageItem.GroupType = "WORK";
            groupMessageItem.MsgReadState = false;
            groupMessageItem.MsgRecaptionState = false;
            groupMessageItem.MessageBody = item.body;
            return groupMessageItem;
        }
    }
}
