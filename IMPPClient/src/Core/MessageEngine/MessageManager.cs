/*
 * Writes XMPP chat traffic into the local chat record store through IMPPDAL.Instance, for group
 * rooms (ChatRoom) and one-to-one chats (P2PChat). MessageParsing is the general entry point: it
 * sets a timestamp, drops null and transfer-cancel messages, and hands off to ChatRoomMessage or
 * ChatSingleMessage. Those two choose a stored type from body prefixes, message subclasses and
 * message.type. The other public methods record file, image, voice and cancel events, often as a
 * save or add keyed by message.id followed by an update of that id. Private helpers supply
 * occupant lists, group name and type, display names and session sex, and parse file bodies.
 */
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using com.vision.smack.VirtualGroup;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business;
using IMPP.Client.utils;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.RosterContacts;
using IMPP.Common;
using IMPP.Helper;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Interface;
using IMPP.Model.ChatRecord;
using IMPP.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Core.MessageEngine
{
    /// <summary>
    /// Every member is static and the class has no fields, so calls can come in any order; each
    /// method reads the live room, the user cache and the DAL at the moment it runs.
    /// </summary>
    public class MessageManager
    {
        /// <summary>
        /// Stores an image received in a group room as an IMG record, with the room's occupant
        /// lists and group name and type attached. The filter, timestamp, name and group steps are
        /// the same as in the other room-save methods, so a change to one of them usually belongs
        /// in all of them.
        /// </summary>
        public static void SaveImageMsgChatRoom(XmppMessage message, ChatRoom chatRoom)
        {
            Jid jid = new Jid(message.from);
            // The resource part of message.from is itself parsed as a JID and used as the sender.
            // For a resource of bob@host, jid2.getBareJid() is bob@host, while jid.getBareJid()
            // stays the room address and is stored as the record's group id.
            Jid jid2 = new Jid(jid.Resource);
            // Offline-forward notices sent by the user's own room identity are not stored. Only
            // the Name parts are compared here, whereas ChatRoomMessage compares bare JIDs, so two
            // users with the same local name on different domains also match here.
            if (message.body.text.StartsWith("OFFLINE_FILE_TRANSFER") && chatRoom.myJid.Name == jid2.Name)
            {
                return;
            }
            // Server-based time is the fallback. If message.Time is non-blank but fails to parse,
            // TryParse still writes its out value, DateTime.MinValue, so the fallback survives
            // only when Time is blank or whitespace.
            DateTime openfireDateTime = UtilsDateTime.GetOpenfireDateTime();
            if (!string.IsNullOrWhiteSpace(message.Time))
            {
                DateTime.TryParse(message.Time, out openfireDateTime);
            }
            StringBuilder sessionPersonIds = null;
            StringBuilder sessionPersonNames = null;
            // The null initialisers are placeholders; GetNameStringBuilder always assigns fresh
            // builders, so the ToString calls further down never see null.
            GetNameStringBuilder(chatRoom, out sessionPersonIds, out sessionPersonNames);
            UserInfo userInfo = UserInfoManager.getUserInfo(jid2.getBareJid(), true);
            // The JID's local name is the display name unless the user cache knows the sender, in
            // which case UserInfo.Name replaces it even when that name is empty.
            string sendName = jid2.Name;
            if (userInfo != null)
            {
                sendName = userInfo.Name;
            }
            string msgGroupName = string.Empty;
            string groupType = string.Empty;
            // Sets msgGroupName and groupType from the room type; GetGroupInfo holds the mapping.
            GetGroupInfo(chatRoom, out msgGroupName, out groupType);
            // The body text is passed twice, once as content and once as the raw field, and
            // message.IsReceipt is forwarded unchanged, unlike the file methods that pass false.
            IMPPDAL.Instance.SaveOrdinaryMsgData(jid2, sendName, MessageType.IMG.ToString(), message.body.text, openfireDateTime, 
                jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType, message.id, message.IsReceipt,
                message.body.text, false,"");
        }

        /// <summary>
        /// Records a cancelled group file transfer as a FILE_INFO entry. It follows the same steps
        /// as SaveImageMsgChatRoom but writes through SaveFileCancelMsgData, passes false for the
        /// receipt flag and adds message.MsgVersion.
        /// </summary>
        public static void SaveFileCancelMsgChatRoom(XmppMessage message, ChatRoom chatRoom)
        {
            Jid jid = new Jid(message.from);
            Jid jid2 = new Jid(jid.Resource);
            // Same own-sender filter as the other room saves: a body starting with
            // OFFLINE_FILE_TRANSFER from a sender whose Name equals the room's myJid Name stores
            // nothing.
            if (message.body.text.StartsWith("OFFLINE_FILE_TRANSFER") && chatRoom.myJid.Name == jid2.Name)
            {
                return;
            }
            DateTime openfireDateTime = UtilsDateTime.GetOpenfireDateTime();
            if (!string.IsNullOrWhiteSpace(message.Time))
            {
                DateTime.TryParse(message.Time, out openfireDateTime);
            }
            StringBuilder sessionPersonIds = null;
            StringBuilder sessionPersonNames = null;
            GetNameStringBuilder(chatRoom, out sessionPersonIds, out sessionPersonNames);
            UserInfo userInfo = UserInfoManager.getUserInfo(jid2.getBareJid(), true);
            string sendName = jid2.Name;
            if (userInfo != null)
            {
                sendName = userInfo.Name;
            }
            string msgGroupName = string.Empty;
            string groupType = string.Empty;
            GetGroupInfo(chatRoom, out msgGroupName, out groupType);
            // Unlike the image save, the receipt argument is fixed to false here and MsgVersion is
            // passed as the last argument.
            IMPPDAL.Instance.SaveFileCancelMsgData(jid2, sendName, MessageType.FILE_INFO.ToString(), message.body.text, openfireDateTime, jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType, message.id, false, message.body.text,false,message.MsgVersion);
        }

        /// <summary>
        /// 群聊中保存发送文件，发送成功后更新记录入库
        /// </summary>
        /// <param name="message">消息体内容</param>
        /// <param name="chatRoom">群聊会话</param>
        public static void GroupSaveSendFileMsg(XmppMessage message, ChatRoom chatRoom)
        {
            // The body text is stored as message content and also used further down as a local
            // file path, so the same string has to name an existing file.
            Jid jid = new Jid(message.from);
            Jid jid2 = new Jid(jid.Resource);
            if (message.body.text.StartsWith("OFFLINE_FILE_TRANSFER") && chatRoom.myJid.Name == jid2.Name)
            {
                return;
            }
            DateTime openfireDateTime = UtilsDateTime.GetOpenfireDateTime();
            if (!string.IsNullOrWhiteSpace(message.Time))
            {
                DateTime.TryParse(message.Time, out openfireDateTime);
            }
            StringBuilder sessionPersonIds = null;
            StringBuilder sessionPersonNames = null;
            GetNameStringBuilder(chatRoom, out sessionPersonIds, out sessionPersonNames);
            UserInfo userInfo = UserInfoManager.getUserInfo(jid2.getBareJid(), true);
            string sendName = jid2.Name;
            if (userInfo != null)
            {
                sendName = userInfo.Name;
            }
            string msgGroupName = string.Empty;
            string groupType = string.Empty;
            GetGroupInfo(chatRoom, out msgGroupName, out groupType);
            // Suffix order: a child-member name carried on the message wins; only when it is
            // absent and the room has Groups is the sender's department appended. For sender Alice
            // in department Sales the result is "Alice Sales", then shortened by CutByteString
            // with limit 25 and "..." as the tail.
            if (!string.IsNullOrEmpty(message.ChildmemberJid) && !string.IsNullOrEmpty(message.ChildmemberName))
            {
                sendName = RegValue.CutByteString(sendName + " " + message.ChildmemberName, 25, "...");//近期会话待办昵称增加部门
            }
            else if (chatRoom.Groups != null && chatRoom.Groups.Count > 0)
            {
                // This asks the cache for the same bare JID as the lookup above, so the department
                // comes from the same user record that supplied the name.
                UserInfo uObj = UserInfoManager.getUserInfo(jid2.getBareJid(),true);
                if (uObj != null && !string.IsNullOrEmpty(uObj.DeptName))
                {
                    sendName = RegValue.CutByteString(sendName + " " + uObj.DeptName, 25, "...");//近期会话待办昵称增加部门
                }
            }
            // The record type is FILE_SEND_OK, and the sender name now carries whatever suffix was
            // chosen above.
            IMPPDAL.Instance.SaveSendFileMsgData(jid2, sendName, MessageType.FILE_SEND_OK.ToString(), message.body.text, openfireDateTime, jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType, message.id, false, message.body.text,false,message.MsgVersion);

            //保存发送文件
            FileInfo fi = new FileInfo(message.body.text);
            // For a group send the receiver is the room itself, its bare JID and name.
            // FileInfo.Length reads the file system and throws FileNotFoundException if the path
            // no longer exists, so the record saved above is already written when this second step
            // fails.
            string receiveJid = chatRoom.ChatRoomJid.getBareJid();
            string receiveName = chatRoom.Name;
            //暂存发送文件信息，用来显示转发文件是否成功
            IMPPDAL.Instance.AddSendFileMessage(message.id, receiveJid, receiveName, fi.Name, fi.DirectoryName, fi.Length.ToString(), jid.getBareJid(), msgGroupName, message.Time);
        }


        /// <summary>
        /// Updates a stored group voice message. The body must look like path?f0;f1;f2;f3;f4. With
        /// body C:\v\a.amr?a;b;c;12;x9 the stored content becomes C:\v\a.amr;x9, and the whole
        /// a;b;c;12;x9 string goes in as the last argument. A body without '?' or with fewer than
        /// five ';' fields throws IndexOutOfRangeException.
        /// </summary>
        public static void SaveVoiceMsgChatRoom(XmppMessage message, ChatRoom chatRoom)
        {
            string[] strArray = message.body.text.Split(new char[] { '?' });
            string strFileName = strArray[1];
            string strPath = strArray[0];
            string[] strArray2 = strFileName.Split(new char[] { ';' });
            Path.GetFileName(strPath);
            Path.GetDirectoryName(strPath);
            string text2 = strArray2[3];
            string strMsgid = strArray2[4];
            // This writes through UpdateGroupMessage, while UpdateUnreadVoiceMsg and
            // UpdateMsgChatRoom write the same path;field-4 content through UpdateGroupMsg.
            IMPPDAL.Instance.UpdateGroupMessage(MessageType.VOICE.ToString(), strPath + ";" + strMsgid, message.id, strFileName);
        }
        
        /// <summary>
        /// 给sessionpersonid 和sessionpersonname赋值
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <param name="sessionPersonIds"></param>
        /// <param name="sessionPersonNames"></param>
        private static void GetNameStringBuilder(ChatRoom chatRoom, out StringBuilder sessionPersonIds, out StringBuilder sessionPersonNames)
        {
            // Builds two parallel comma-separated lists over the room occupants, ids and display
            // names, in the dictionary's enumeration order. For occupants a, b and c the ids come
            // out as "a,b,c": every entry except the last gets a trailing comma, tracked by
            // position against list.Count. An empty room yields two empty strings.
            sessionPersonIds = new StringBuilder();
            sessionPersonNames = new StringBuilder();
            // The occupant values are copied into a list first, so the count used for the
            // last-item test is fixed. Cast throws InvalidCastException if any value is not an
            // Occupant.
            List<Occupant> list = chatRoom.Occupants.Values.Cast<Occupant>().ToList<Occupant>();
            int position = 0;
            foreach (Occupant local in list)
            {
                position++;
                // Each occupant costs one user-cache lookup. A known user contributes the roster
                // remark looked up by userInfo.Jid; an unknown one falls back to the raw occupant
                // JID, so both lists always have the same number of entries.
                UserInfo userInfo = UserInfoManager.getUserInfo(local.Jid, true);
                if (position < list.Count)
                {
                    sessionPersonIds.Append(local.Jid).Append(",");
                    if (userInfo != null)
                    {
                        sessionPersonNames.Append(RosterRemarksManager.GetRosterRemarksByJid(userInfo.Jid)).Append(",");//备注
                    }
                    else
                    {
                        sessionPersonNames.Append(local.Jid).Append(",");
                    }
                }
                else
                {
                    sessionPersonIds.Append(local.Jid);
                    if (userInfo != null)
                    {
                        sessionPersonNames.Append(RosterRemarksManager.GetRosterRemarksByJid(userInfo.Jid));//备注
                    }
                    else
                    {
                        sessionPersonNames.Append(local.Jid);
                    }
                }
            }
        }

        //添加群类型参数
        private static void GetGroupInfo(ChatRoom chatRoom, out string msgGroupName, out string groupType)
        {
            // Maps the room type to a stored group type and decides whether the room name is kept.
            // RESERVED gives WORK plus the room name, INSTANT gives DISCUSS plus the room name,
            // and any other type, null included, gives DISCUSS with an empty name. A RESERVED or
            // INSTANT room whose Name is null also gets an empty name.
            groupType = MucType.DISCUSS.ToString();
            if ((MucType.RESERVED.ToString().Equals(chatRoom.Type) || MucType.INSTANT.ToString().Equals(chatRoom.Type)) )
            {
                if (MucType.RESERVED.ToString().Equals(chatRoom.Type))
                {
                    groupType = MucType.WORK.ToString();
                }

                if (chatRoom.Name != null)//用户归属为空时内容为null，需做防空处理
                {
                    msgGroupName = chatRoom.Name;
                    // The early return keeps the room name; every other path falls through to the
                    // empty-name assignment, which also gives the out parameter its value.
                    return;
                }
            }
            msgGroupName = string.Empty;
        }

        public static void SaveFileCancelMsgChat(P2PChat chat, XmppMessage message)
        {
            string sendName = string.Empty;
            string receiveName = string.Empty;
            int sessionSex = 1;
            GetSexAndNameChat(message, out sessionSex, out sendName, out receiveName);
        }

        public static void SaveVideMsgChat(P2PChat chat, XmppMessage message)
        {
            string sendName = string.Empty;
            string receiveName = string.Empty;
            int sessionSex = 1;
            GetSexAndNameChat(message, out sessionSex, out sendName, out receiveName);
        }

        /// <summary>
        /// Updates a one-to-one voice message after receipt. The body uses '@' between path and
        /// fields, not the '?' used in rooms. For C:\v\a.amr@a;b;c;12;x9 the update content is
        /// C:\v\a.amr;x9 for the row with message.id.
        /// </summary>
        public static void ReceiveVoiceUpdateChat(P2PChat chat, XmppMessage message)
        {
            string receiveName = string.Empty;
            string[] strArray = message.body.text.Split(new char[] { '@' });
            string strFileName = strArray[1];
            string strPath = strArray[0];
            string[] strArray2 = strFileName.Split(new char[] { ';' });
            Path.GetFileName(strPath);
            Path.GetDirectoryName(strPath);
            string text2 = strArray2[3];
            // receiveName is reused here to carry the VOICE type string passed as the first
            // UpdatePersonMessage argument; it holds no person's name.
            receiveName = MessageType.VOICE.ToString();
            string strMessage = string.Empty;
            strMessage = strPath + ";" + strArray2[4];
            IMPPDAL.Instance.UpdatePersonMessage(receiveName, strMessage, message.id);
        }

        /// <summary>
        /// Resolves display names and a session sex flag for a one-to-one message. Names start as
        /// the JID local names and are replaced by cached UserInfo.Name values. sessionSex is 0
        /// when the chosen user's Sex equals the literal "女", and 1 otherwise, including when no
        /// UserInfo is found.
        /// </summary>
        private static void GetSexAndNameChat(XmppMessage message, out int sessionSex, out string sendName, out string receiveName)
        {
            Jid jid = new Jid(message.from);
            string receiveJid = new Jid(message.to).getBareJid();
            sessionSex = 1;
            sendName = new Jid(message.from).Name;
            receiveName = new Jid(message.to).Name;
            UserInfo userInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
            if (userInfo != null)
            {
                sendName = userInfo.Name;
            }
            UserInfo userBareJidInfo = UserInfoManager.getUserInfo(receiveJid, true);
            if (userBareJidInfo != null)
            {
                receiveName = userBareJidInfo.Name;
            }
            // Self-to-self case: the logged-in user sent the message to their own bare JID, the
            // client-device flag is on, and it is not a sync message. Only then is sex taken from
            // the receiver's record and the sender label derived from the resource.
            if ((IMPPManager.Instance.UserInfo.Jid == jid.getBareJid()) && RosterContactsManager.IsClientDevices && !message.IsSyncMsg && receiveJid == jid.getBareJid())
            {
                if (userBareJidInfo != null)
                {
                    sessionSex = (userBareJidInfo.Sex == "女") ? 0 : 1;
                }
                string strResource = new Jid(message.from).Resource;
                if (string.IsNullOrWhiteSpace(strResource))
                {
                    return;
                }
                // The resource is split on '_' and needs at least three parts, with the second
                // part naming the device kind. Resource x_android_1 turns the sender into the
                // fixed phone label; x_pc_1 leaves the name as is, and so do other or shorter
                // resources.
                string[] strArrorResource = strResource.Split(new char[] { '_' });
                if (strArrorResource.Length > 2)
                {
                    switch (strArrorResource[1])
                    {
                        case "pc":
                            return;

                        case "ios":
                        case "android":
                            sendName = "我的手机";
                            return;
                    }
                }
            }
            else if (userInfo != null)
            {
                // Ordinary messages take sex from the sender's record; with no cached sender it
                // stays 1.
                sessionSex = (userInfo.Sex == "女") ? 0 : 1;
            }
        }

        //添加群转发文件保存方法
        public static void SaveFileTransferToGroupMsg(Chat chat, XmppMessage message)
        {
            // Records a file forwarded into a group. The cast requires a ChatRoom, and a P2PChat
            // argument throws InvalidCastException. The steps mirror GroupSaveSendFileMsg, except
            // that the write goes through SaveFileForwardMsgData and no department or child-member
            // suffix is added to the sender name.
            ChatRoom chatRoom = (ChatRoom)chat;
            Jid jid = new Jid(message.from);
            Jid jid2 = new Jid(jid.Resource);
            if (message.body.text.StartsWith("OFFLINE_FILE_TRANSFER") && chatRoom.myJid.Name == jid2.Name)
            {
                return;
            }
            DateTime openfireDateTime = UtilsDateTime.GetOpenfireDateTime();
            if (!string.IsNullOrWhiteSpace(message.Time))
            {
                DateTime.TryParse(message.Time, out openfireDateTime);
            }
            StringBuilder sessionPersonIds = null;
            StringBuilder sessionPersonNames = null;
            GetNameStringBuilder(chatRoom, out sessionPersonIds, out sessionPersonNames);
            UserInfo userInfo = UserInfoManager.getUserInfo(jid2.getBareJid(), true);
            string sendName = jid2.Name;
            if (userInfo != null)
            {
                sendName = userInfo.Name;
            }
            string msgGroupName = string.Empty;
            string groupType = string.Empty;
            GetGroupInfo(chatRoom, out msgGroupName, out groupType);
            IMPPDAL.Instance.SaveFileForwardMsgData(jid2, sendName, MessageType.FILE_SEND_OK.ToString(), message.body.text, openfireDateTime, jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                message.id, false, message.body.text,false,message.MsgVersion);

            //暂存发送文件信息，用来显示转发文件是否成功
            FileInfo fi = new FileInfo(message.body.text);
            // As in GroupSaveSendFileMsg, the body must be an existing local path, or fi.Length
            // throws after the forward record has already been saved.
            string receiveJid = chatRoom.ChatRoomJid.getBareJid();
            string receiveName = chatRoom.Name;
            IMPPDAL.Instance.AddSendFileMessage(message.id, receiveJid, receiveName, fi.Name, fi.DirectoryName, fi.Length.ToString(), jid.getBareJid(), msgGroupName, message.Time);
        }

        /**
       * 更新语音消息状态
       * 
       * @param chat
       * @param xmppMessage
       */
        public static void UpdateUnreadVoiceMsg(Chat chat, XmppMessage xmppMessage)
        {
            // Room voice bodies use '?' and one-to-one bodies use '@'. This branch parses the room
            // form, needs five ';' fields and writes path;field-4 through UpdateGroupMsg.
            if (chat is ChatRoom)
            {
                string[] strArray = xmppMessage.body.text.Split(new char[] { '?' });
                string strFileName = strArray[1];
                string strPath = strArray[0];
                string[] strArray2 = strFileName.Split(new char[] { ';' });
                Path.GetFileName(strPath);
                Path.GetDirectoryName(strPath);
                string text2 = strArray2[3];
                string strMessage = strArray2[4];
                IMPPDAL.Instance.UpdateGroupMsg(MessageType.VOICE.ToString(), strPath + ";" + strMessage, xmppMessage.id, strFileName);
            }
            else
            {

                new Jid(xmppMessage.from);
                string str5 = new Jid(xmppMessage.to).getBareJid();
                UserInfoManager.getUserInfo(str5, true);

                string sendName = string.Empty;
                string receiveName = string.Empty;
                int sessionSex = 1;
                // GetSexAndNameGroup returns false only for a self-to-self message whose resource
                // names a pc device, and then no update runs. In every other case UpdateMsgChat
                // parses the '@' body and updates the single-chat row for message.id.
                if (GetSexAndNameGroup(xmppMessage, out sessionSex, out sendName, out receiveName))
                {
                    UpdateMsgChat(xmppMessage, str5, sendName, receiveName);
                }

            }
        }

        /// <summary>
        /// Dispatches on the concrete chat kind; a Chat that is neither a P2PChat nor a ChatRoom
        /// stores nothing.
        /// </summary>
        public static void SaveReceiveFileMsg(Chat chat, XmppMessage message)
        {
            if (chat is P2PChat)
            {
                SaveReceiveFileMsgChat(message);
            }
            else if (chat is ChatRoom)
            {
                SaveReceiveFileMsgChatRoom((ChatRoom)chat, message);
            }
        }

        public static void ReceivingFileCancelMsg(Chat chat, XmppMessage message)
        {
            if (chat is P2PChat)
            {
                string sendName = string.Empty;
                string receiveName = string.Empty;
                int sessionSex = 1;
                GetSexAndNameChat(message, out sessionSex, out sendName, out receiveName);
            }
            else if (chat is ChatRoom)
            {
                // Room cancels are recorded through ReceivingFileCancelMsgChatRoom.
                ReceivingFileCancelMsgChatRoom((ChatRoom)chat, message);
            }
        }

        /// <summary>
        /// Completes a received one-to-one file, folder or voice message in two steps. Non-voice
        /// items first get a receive-file entry, then UpdatePersonMessage writes the resolved type
        /// and path to the row for message.id.
        /// </summary>
        private static void SaveReceiveFileMsgChat(XmppMessage message)
        {
            Jid jid = new Jid(message.from);
            string strReceiveJid = new Jid(message.to).getBareJid();
            string strSendName = string.Empty;
            string strReceiveName = string.Empty;
            int iSessionSex = 1;
            GetSexAndNameChat(message, out iSessionSex, out strSendName, out strReceiveName);

            //解析接收到的文件离线消息
            string fileType = string.Empty;
            string strUrlPath = string.Empty;
            // The body layout is path@fields, with at least four ';' fields (index 3 is the size)
            // and a fifth for voice. Example: C:\in\r.doc@a;b;c;2048 gives name r.doc, directory
            // C:\in and size 2048.
            string[] strArrayRoot = message.body.text.Split(new char[] { '@' });
            string strFileLoad = strArrayRoot[1];
            string strFolderPath = strArrayRoot[0];
            string[] strArraySplitfileload = strFileLoad.Split(new char[] { ';' });
            string strFileName = Path.GetFileName(strFolderPath);
            string strDirectory = Path.GetDirectoryName(strFolderPath);
            string strFileSize = strArraySplitfileload[3];
            string strFilePath = string.Empty;

            // An unmatched message.type leaves both fileType and strFilePath empty. The empty type
            // is not VOICE, so a receive-file entry is still added and the update is called with
            // empty strings.
            switch (message.type)
            {
                case "OFFLINE_FILE_RECV_OK":
                    fileType = MessageType.FILE.ToString();
                    strFilePath = strFolderPath;
                    break;
                case "Offline_Folder_Receive_OK":
                    fileType = MessageType.Folder.ToString();
                    strFilePath = strFolderPath;
                    break;
                case "VOICE_RECV_OK":
                    fileType = MessageType.VOICE.ToString();
                    // Voice content joins the path and field 4 with ';', the same shape the group
                    // voice updates write.
                    strFilePath = strFolderPath + ";" + strArraySplitfileload[4];
                    break;
            }
            if (fileType != MessageType.VOICE.ToString())
            {
                // A non-empty cached sender name overrides what GetSexAndNameChat returned,
                // including the phone label it sets for self-to-self messages.
                UserInfo userInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
                if (userInfo != null && !string.IsNullOrEmpty(userInfo.Name))
                {
                    strSendName = userInfo.Name;
                }

                IMPPDAL.Instance.AddReceiveFileMessage(message.id, strReceiveJid, strReceiveName, strFileName, strDirectory, strFileSize, jid.getBareJid(), strSendName, message.Time,message.FileType);
            }
            IMPPDAL.Instance.UpdatePersonMessage(fileType, strFilePath, message.id);
        }

        /// <summary>
        /// Completes a received group file. It adds a receive-file entry with the room as receiver
        /// and the resource JID as sender, then updates the group row for message.id to FILE with
        /// the plain path.
        /// </summary>
        private static void SaveReceiveFileMsgChatRoom(ChatRoom chatRoom, XmppMessage message)
        {
            Jid jid = new Jid(message.from);
            Jid jid2 = new Jid(jid.Resource);
            UserInfo userInfo = UserInfoManager.getUserInfo(jid2.getBareJid(), true);
            string name = jid2.Name;
            if (userInfo != null)
            {
                name = userInfo.Name;
            }

            // The group body layout is path?fields, with index 3 of the ';' fields as the size.
            // For example, D:\g\p.pdf?a;b;c;512 gives p.pdf, D:\g and 512.
            string[] strArray = message.body.text.Split(new char[] { '?' });
            string strFileName = strArray[1];
            string strPath = strArray[0];
            string[] strArray2 = strFileName.Split(new char[] { ';' });
            string filename = Path.GetFileName(strPath);
            string filepath = Path.GetDirectoryName(strPath);
            string size = strArray2[3];

            string strReceiveJid = chatRoom.ChatRoomJid.getBareJid();
            string strReceiveName = chatRoom.Name;
            UserInfo userInfo2 = UserInfoManager.getUserInfo(jid2.getBareJid(), true);
            if (userInfo2 != null && !string.IsNullOrEmpty(userInfo2.Name))
            {
                name = userInfo2.Name;
            }
            IMPPDAL.Instance.AddReceiveFileMessage(message.id, strReceiveJid, strReceiveName, filename, filepath, size, jid2.getBareJid() ,name, message.Time,message.FileType);
            // Unlike the voice updates, the stored content is the path alone, and strFileName
            // passes the full field string.
            IMPPDAL.Instance.UpdateGroupMsg(MessageType.FILE.ToString(), strPath, message.id, strFileName);
        }

        /// <summary>
        /// 群文件发送取消的消息通知
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <param name="message"></param>
        private static void ReceivingFileCancelMsgChatRoom(ChatRoom chatRoom, XmppMessage message)
        {
            // Records a cancelled group transfer seen on the receiving side. It matches
            // SaveFileCancelMsgChatRoom but has no own-sender filter, so a cancel from the user's
            // own room identity is stored as well.
            Jid jid = new Jid(message.from);
            Jid jid2 = new Jid(jid.Resource);
            DateTime openfireDateTime = UtilsDateTime.GetOpenfireDateTime();
            if (!string.IsNullOrWhiteSpace(message.Time))
            {
                DateTime.TryParse(message.Time, out openfireDateTime);
            }
            StringBuilder sessionPersonIds = null;
            StringBuilder sessionPersonNames = null;
            GetNameStringBuilder(chatRoom, out sessionPersonIds, out sessionPersonNames);
            UserInfo userInfo = UserInfoManager.getUserInfo(jid2.getBareJid(), true);
            string sendName = jid2.Name;
            if (userInfo != null)
            {
                sendName = userInfo.Name;
            }
            string msgGroupName = string.Empty;
            string groupType = string.Empty;
            GetGroupInfo(chatRoom, out msgGroupName, out groupType);
            IMPPDAL.Instance.SaveFileCancelMsgData(jid2, sendName, MessageType.FILE_INFO.ToString(), message.body.text, openfireDateTime, jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType, message.id, false, message.body.text,false, message.MsgVersion);
        }

        /// <summary>
        /// Shared by ChatSingleMessage and UpdateUnreadVoiceMsg to finish a one-to-one file, folder
        /// or voice item. It parses the '@' body, adds a receive-file entry for non-voice types,
        /// then calls UpdateSingleMsg on message.id. The layout and type switch match
        /// SaveReceiveFileMsgChat, but the names come from the caller.
        /// </summary>
        public static void UpdateMsgChat(XmppMessage message, string receiveJid, string sendName, string receiveName)
        {
            Jid jid = new Jid(message.from);

            string messageType = string.Empty;
            string[] strArray = message.body.text.Split(new char[] { '@' });
            string strFileName = strArray[1];
            string strPath = strArray[0];
            string[] strArray2 = strFileName.Split(new char[] { ';' });
            string fileName = Path.GetFileName(strPath);
            string filePath = Path.GetDirectoryName(strPath);
            string fileSize = strArray2[3];
            string strMsg = string.Empty;
            // Any other message.type leaves messageType and strMsg empty; the receive-file entry
            // is still added and the update is sent with empty values.
            switch (message.type)
            {
                case "OFFLINE_FILE_RECV_OK":
                    messageType = MessageType.FILE.ToString();
                    strMsg = strPath;
                    break;
                case "Offline_Folder_Receive_OK":
                    messageType = MessageType.Folder.ToString();
                    strMsg = strPath;
                    break;
                case "VOICE_RECV_OK":
                    messageType = MessageType.VOICE.ToString();
                    strMsg = strPath + ";" + strArray2[4];
                    break;
            }
            if (messageType != MessageType.VOICE.ToString())
            {
                // A non-empty cached sender name replaces the caller's sendName, so the phone
                // label from the name helpers does not survive into the receive-file entry.
                UserInfo userInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
                if ((userInfo != null) && !string.IsNullOrEmpty(userInfo.Name))
                {
                    sendName = userInfo.Name;
                }

                IMPPDAL.Instance.AddReceiveFileMessage(message.id, receiveJid, receiveName, fileName, filePath, fileSize, jid.getBareJid(), sendName, message.Time,message.FileType);

            }
            IMPPDAL.Instance.UpdateSingleMsg(messageType, strMsg, message.id);
        }

        /// <summary>
        /// General entry for storing a newly handled message. It reads the logged-in user first and
        /// passes it on to ChatSingleMessage, which saves it as the owner of the record.
        /// </summary>
        public static void MessageParsing(Chat chat, XmppMessage message, bool readState)
        {

            UserInfo self = IMPPManager.Instance.UserInfo;
            // Falls back to server time: a blank Time keeps it, and a non-blank Time that fails to
            // parse leaves DateTime.MinValue.
            DateTime msgTime = UtilsDateTime.GetOpenfireDateTime();
            if (message != null && !string.IsNullOrWhiteSpace(message.Time))
            {
                DateTime.TryParse(message.Time, out msgTime);
            }
            // Null messages and transfer-cancel subjects stop here, and no record is written for
            // either.
            if (message == null || message.subject == "FILE_TRANSFER_CANCEL")
            {
                return;
            }
            // Chat kinds other than ChatRoom and P2PChat are ignored.
            if (chat is ChatRoom)
            {
                ChatRoomMessage((ChatRoom)chat, message, msgTime, readState);
            }
            else if (chat is P2PChat)
            {
                ChatSingleMessage((P2PChat)chat, message, msgTime, readState, self);
            }
        }

        /// <summary>
        /// Stores a completed direct file receive in a one-to-one chat as a FILE record. Every
        /// exception thrown inside, from parsing or from the DAL, is logged and swallowed, so
        /// callers never see a failure.
        /// </summary>
        public static void SaveTcpRecvFileCompeletedMsg(Chat chat, XmppMessage message, bool readState)
        {
            try
            {
                UserInfo self = IMPPManager.Instance.UserInfo;
                DateTime msgTime = UtilsDateTime.GetOpenfireDateTime();
                if (!string.IsNullOrWhiteSpace(message.Time))
                {
                    DateTime.TryParse(message.Time, out msgTime);
                }
                if (message == null || message.subject == "FILE_TRANSFER_CANCEL")
                {
                    return;
                }

                Jid jid = new Jid(message.from);
                string receiveJid = new Jid(message.to).getBareJid();
                UserInfo receiveJidUserInfo = UserInfoManager.getUserInfo(receiveJid, true);
                UserInfo userInfo = UserInfoManager.getUserInfo(new Jid(message.from).getBareJid(), true);
                string sessionSrc = userInfo != null ? userInfo.CompanyID : string.Empty;
                string sendName = string.Empty;
                string receiveName = string.Empty;
                int sessionSex = 1;
                // The bool result is not checked, so a self-to-self pc message is still saved;
                // only the names and sex are used.
                GetSexAndNameGroup(message, out sessionSex, out sendName, out receiveName);

                // The status text comes from IsOffLineMessage: one fixed label for offline
                // messages and another for online ones.
                string sessionStatusMsg = message.IsOffLineMessage ? "离开" : "在线";
                string sessionType = MessageType.FILE.ToString();
                if (receiveJidUserInfo != null)
                {
                    // When the receiver is cached, the label combines name and JID, for example
                    // Bob(bob@host).
                    receiveName = receiveJidUserInfo.Name + "(" + receiveJid + ")";
                }
                UserInfo senderInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
                // A non-empty cached name overrides the remark-based name from GetSexAndNameGroup.
                if (senderInfo != null && !string.IsNullOrEmpty(senderInfo.Name))
                {
                    sendName = senderInfo.Name;
                }
                // Read state is fixed to false here. The last argument becomes "offline" when the
                // message is already marked read and is empty otherwise; the other save calls in
                // this class use the same rule.
                IMPPDAL.Instance.SaveBasicMsgChat(jid, sendName, receiveJid, receiveName, sessionType, message.body.text, msgTime,
                    sessionStatusMsg, self.Jid, false, sessionSrc, message.InterOut, message.id, false, sessionSex, false, "", message.MsgVersion, message.IsMsgReaded?"offline":"");
               
            }
            catch (Exception ex)
            {
                Loger.Error("SaveTcpRecvFileCompeletedMsg", ex);
            }
        }

        /// <summary>
        /// 更新文件接收状态
        /// </summary>
        /// <param name="message"></param>
        /// <param name="chatRoom"></param>
        /// <param name="senderName"></param>
        private static void UpdateMsg(XmppMessage message, ChatRoom chatRoom, string senderName)
        {
            // Used by ChatRoomMessage for OFFLINE_FILE_RECV_OK. It takes the same steps as
            // SaveReceiveFileMsgChatRoom, but the starting sender name comes from the caller,
            // already remark- and suffix-adjusted, and is replaced only when the cache holds a
            // non-empty name.
            Jid jid = new Jid(message.from);
            Jid jid2 = new Jid(jid.Resource);

            string[] strArray = message.body.text.Split(new char[] { '?' });
            string strFileName = strArray[1];
            string strPath = strArray[0];
            string[] strArray2 = strFileName.Split(new char[] { ';' });
            string filename = Path.GetFileName(strPath);
            string filepath = Path.GetDirectoryName(strPath);
            string size = strArray2[3];

            string strReceiveJid = chatRoom.ChatRoomJid.getBareJid();
            string strReceiveName = chatRoom.Name;
            UserInfo userInfo2 = UserInfoManager.getUserInfo(jid2.getBareJid(), true);
            if (userInfo2 != null && !string.IsNullOrEmpty(userInfo2.Name))
            {
                senderName = userInfo2.Name;
            }
            IMPPDAL.Instance.AddReceiveFileMessage(message.id, strReceiveJid, strReceiveName, filename, filepath, size, jid2.getBareJid(), senderName, message.Time,message.FileType);
            IMPPDAL.Instance.UpdateGroupMsg(MessageType.FILE.ToString(), strPath, message.id, strFileName);
        }

        //群聊语音消息接收状态更新
        private static void UpdateMsgChatRoom(XmppMessage message)
        {

            // Finishes a group voice receive after ChatRoomMessage has saved the line. The '?'
            // body must have five ';' fields, and path;field-4 is written through UpdateGroupMsg
            // for message.id.
            string[] strArray = message.body.text.Split(new char[] { '?' });
            string strFileName = strArray[1];
            string strPath = strArray[0];
            string[] strArray2 = strFileName.Split(new char[] { ';' });
            Path.GetFileName(strPath);
            Path.GetDirectoryName(strPath);

            string strMessageid = strArray2[4];

            //IM2.0语音存储方式修改
            IMPPDAL.Instance.UpdateGroupMsg(MessageType.VOICE.ToString(), strPath + ";" + strMessageid, message.id, strFileName);
        }

        /// <summary>
        /// Works like GetSexAndNameChat, except that a known sender's display name is its roster
        /// remark rather than UserInfo.Name, and the result says whether to continue. It returns
        /// false only for a self-to-self message whose resource has three or more '_' parts with pc
        /// second; ios and android still set the phone label and return true.
        /// </summary>
        private static bool GetSexAndNameGroup(XmppMessage message, out int sessionSex, out string sendName, out string receiveName)
        {
            Jid jid = new Jid(message.from);
            string receiveJid = new Jid(message.to).getBareJid();
            sessionSex = 1;
            sendName = new Jid(message.from).Name;
            receiveName = new Jid(message.to).Name;

            UserInfo userInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
            if (userInfo != null)
            {
                sendName = RosterRemarksManager.GetSubStringRosterRemarks(userInfo.Jid, string.Empty);//优化备注姓名显示
            }
            UserInfo userBareJidInfo = UserInfoManager.getUserInfo(receiveJid, true);
            if (userBareJidInfo != null)
            {
                receiveName = userBareJidInfo.Name;
            }

            // Same self-to-self test as GetSexAndNameChat; a blank resource returns true with the
            // names unchanged.
            if ((IMPPManager.Instance.UserInfo.Jid == jid.getBareJid()) && RosterContactsManager.IsClientDevices && !message.IsSyncMsg && receiveJid == jid.getBareJid())
            {
                if (userBareJidInfo != null)
                {
                    sessionSex = (userBareJidInfo.Sex == "女") ? 0 : 1;
                }
                string strResource = new Jid(message.from).Resource;
                if (string.IsNullOrWhiteSpace(strResource))
                {
                    return true;
                }
                string[] strArrorResource = strResource.Split(new char[] { '_' });
                if (strArrorResource.Length > 2)
                {
                    switch (strArrorResource[1])
                    {
                        case "pc":
                            return false;
                        case "ios":
                        case "android":
                            sendName = "我的手机";
                            break;
                    }
                }
            }
            else if (userInfo != null)
            {
                sessionSex = (userInfo.Sex == "女") ? 0 : 1;
            }
            return true;
        }

        /// <summary>
        /// Stores one group message. Forward notices from oneself and notify messages stop first,
        /// and forward notices in RESERVED rooms become file-share records. Everything else is
        /// typed by body and class, then saved with SaveBasicMsgData under the room JID or a
        /// parent-group JID.
        /// </summary>
        private static void ChatRoomMessage(ChatRoom chat, XmppMessage message, DateTime msgTime, bool readState)
        {
            ChatRoom chatRoom = chat;
            //添加限制，不保存自己发给自己的离线转发文件消息，避免多端登录产生误会
            Jid jid = new Jid(message.from);
            Jid jid2 = new Jid(jid.Resource);
            // The own-sender test compares bare JIDs, which is stricter than the Name-only test in
            // the other room saves.
            if (message.body.text.StartsWith("OFFLINE_FILE_TRANSFER") && chatRoom.myJid.getBareJid() == jid2.getBareJid())
            {
                return;
            }

            //邀请操作消息直接返回
            if (message is NotifyMessage)
            {
                return;
            }

            StringBuilder sessionPersonIds = new StringBuilder();
            StringBuilder sessionPersonNames = new StringBuilder();
            // RESERVED rooms keep the empty builders created above, so their records carry no
            // occupant lists; other rooms get the full comma-separated lists.
            if (chat.Type != MucType.RESERVED.ToString())
            {
                GetNameStringBuilder(chatRoom, out sessionPersonIds, out sessionPersonNames);
            }
            // For an offline message in a RESERVED room, the DAL's last time is moved to the
            // current server time before anything is saved.
            if (chat.Type == MucType.RESERVED.ToString() && message.IsOffLineMessage)
            {
                DateTime currentTime = UtilsDateTime.GetOpenfireDateTime();
                IMPPDAL.Instance.UpdateLastTime(currentTime);
            }
            //转发文件以共享文件形式保存显示
            if (message.body.text.StartsWith("OFFLINE_FILE_TRANSFER") && chatRoom.Type == MucType.RESERVED.ToString())
            {
                //共享文件消息
                //--------------------------------------------------------------------------
                //共享记录存放在聊天记录里，显示消息的clientId和userid一致，前台收藏文件才能正确显示
                //不同群共享的消息id一致，clientId不一样，查询前台自动收藏结果才能正确，放在之前的存储方式里
                //--------------------------------------------------------------------------
                string clientID = message.id + "_notify";
                string senderName = jid2.Name;
                // The JID local name is assigned and then replaced straight away by the roster
                // remark, so only the remark is used.
                senderName = RosterRemarksManager.GetSubStringRosterRemarks(jid2.getBareJid(), string.Empty);
                //获取共享消息提示
                string sessionMsg = string.Empty;
                // The share prompt takes the third ';' field when the body has at least four
                // fields; otherwise the prompt shows an empty file name. With a body of
                // OFFLINE_FILE_TRANSFER;p;q.doc;r the field is q.doc.
                string[] arryBody = message.body.text.Split(new char[] { ';' });
                if (arryBody.Length >= 4)
                {
                    sessionMsg = arryBody[2];
                }
                // txtShowMsg is built before any department or child-member suffix is added, so
                // the display text uses the plain remark name while the stored sender name gets
                // the suffix.
                string txtShowMsg = string.Format("{0}共享了\"{1}\"文件", senderName, sessionMsg);

                //添加联系人显示，近期会话待办昵称增加部门
                if (!string.IsNullOrEmpty(message.ChildmemberJid) && !string.IsNullOrEmpty(message.ChildmemberName))
                {
                    senderName = RegValue.CutByteString(senderName + " " + message.ChildmemberName, 25, "...");
                }
                else if (chatRoom.Groups != null && chatRoom.Groups.Count > 0)
                {
                    UserInfo uObj = UserInfoManager.getUserInfo(jid2.getBareJid(), true);
                    if (uObj != null && !string.IsNullOrEmpty(uObj.DeptName))
                    {
                        senderName = RegValue.CutByteString(senderName + " " + uObj.DeptName, 25, "...");
                    }
                }

                if (!string.IsNullOrEmpty(message.ParentgroupJid))//子群特殊处理
                {
                    // String.Split always returns at least one element, so this picks the text
                    // before the first '/' of ParentgroupJid when it starts with RESERVED and
                    // otherwise falls back to this room's bare JID. For RESERVED_7@conf/x the
                    // parent is RESERVED_7@conf.
                    string parentChatRoomJid = message.ParentgroupJid.Split('/').Length != 0 && message.ParentgroupJid.Split('/')[0].StartsWith("RESERVED") ? message.ParentgroupJid.Split('/')[0] : chatRoom.ChatRoomJid.getBareJid();
                    // The name is looked up in order: this room's Name, then the parent room from
                    // MucManager, then the cached MucInfo naturalname; if all three fail it stays
                    // empty. The cast throws if MucManager returns a chat that is not a ChatRoom.
                    string parentChatRoomName = chatRoom.Name != null ? chatRoom.Name : string.Empty;
                    if (string.IsNullOrEmpty(parentChatRoomName))
                    {
                        ChatRoom chatRoom2 = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(parentChatRoomJid);
                        if (chatRoom2 != null && !string.IsNullOrEmpty(chatRoom2.Name))
                        {
                            parentChatRoomName = chatRoom2.Name;
                        }
                        else if (!string.IsNullOrEmpty(parentChatRoomJid))
                        {
                            MucInfoDTO mucInfoDTO = MemoryCacheHelper.GetMucInfo(parentChatRoomJid, true);
                            if (mucInfoDTO != null)
                            {
                                parentChatRoomName = mucInfoDTO.naturalname;
                            }
                        }
                    }
                    // Share records are saved as WORK type with an empty message type and receipt
                    // false, under the parent JID and name.
                    IMPPDAL.Instance.SaveFileShareMsgData(jid2, senderName, string.Empty, txtShowMsg, msgTime,
                    parentChatRoomJid, parentChatRoomName, sessionPersonIds.ToString(), sessionPersonNames.ToString(),
                    MucType.WORK.ToString(), readState, clientID, false, message.body.text, message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                }
                else
                {
                    // Without a parent group, the share record goes under this room's bare JID.
                    IMPPDAL.Instance.SaveFileShareMsgData(jid2, senderName, string.Empty, txtShowMsg, msgTime,
                   jid.getBareJid(), chatRoom.Name != null ? chatRoom.Name : string.Empty, sessionPersonIds.ToString(), sessionPersonNames.ToString(),
                   MucType.WORK.ToString(), readState, clientID, false, message.body.text, message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                }

                // A forwarded file in a RESERVED room ends here and never reaches the typed saves
                // below.
                return;
            }

            string msgGroupName = string.Empty;
            string groupType = string.Empty;
            GetGroupInfo(chatRoom, out msgGroupName, out groupType);
            string sessionType = string.Empty;

            // sessionType starts empty and becomes IMG only if the body contains #img#. Later
            // checks may override it, and an empty type is passed through when none match.
            if (message.body.text.Contains("#img#"))
            {
                sessionType = MessageType.IMG.ToString();
            }
            string senderName2 = jid2.Name;
            //使用备注名称显示
            senderName2 = RosterRemarksManager.GetSubStringRosterRemarks(jid2.getBareJid(), string.Empty);
            if (!string.IsNullOrEmpty(message.ChildmemberJid) && !string.IsNullOrEmpty(message.ChildmemberName))
            {
                senderName2 = RegValue.CutByteString(senderName2 + " " + message.ChildmemberName, 25, "...");//近期会话待办昵称增加部门
            }
            else if (chatRoom.Groups != null && chatRoom.Groups.Count > 0)
            {
                UserInfo uObj = UserInfoManager.getUserInfo(jid2.getBareJid(), true);
                if (uObj != null && !string.IsNullOrEmpty(uObj.DeptName))
                {
                    senderName2 = RegValue.CutByteString(senderName2 + " " + uObj.DeptName, 25, "...");//近期会话待办昵称增加部门
                }
            }
            // Forward notices in non-RESERVED rooms skip this block and are stored as OFFLINE_FILE
            // in the final else branch.
            if (!(message.body.text.StartsWith("OFFLINE_FILE_TRANSFER")))
            {
                // Override order matters: OFFLINE_VOICE is set first, and a SuperXmppMessage then
                // replaces it with SUPERMESSAGE; ReplyMessage sets its own type inside its branch.
                if (message.body.text.StartsWith("OFFLINE_VOICE_TRANSFER"))
                {
                    sessionType = MessageType.OFFLINE_VOICE.ToString();
                }
                if (message is SuperXmppMessage)
                {
                    sessionType = MessageType.SUPERMESSAGE.ToString();
                }
                if (message is ReplyMessage)
                {
                    //创建ReplyMessage
                    sessionType = MessageType.REPLYMESSAGE.ToString();
                    ReplyMessage info = (message as ReplyMessage);
                    string strText = info.Entity.ToString();
                    // Replies store the serialised reply entity as content and the raw body in the
                    // raw field. The receipt flag is set only for non-roaming messages that
                    // request a receipt.
                    IMPPDAL.Instance.SaveBasicMsgData(jid2, senderName2, sessionType, strText, msgTime,
                    jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                    message.id, !message.IsRoaming && message.IsReceipt, message.body.text, chat.CompanyID, message.InterOut, readState, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");

                }
                else if (message.Ralderia != null && message.Ralderia.btype == "000001")
                {
                    //保存文字转语音往聊天记录
                    sessionType = MessageType.REPLYMESSAGE.ToString();
                    // When message.Ralderia is present with btype 000001, a ReplyMessage is built
                    // from this message's XML only to obtain an entity string, which is stored as
                    // a REPLYMESSAGE record.
                    string strText = new ReplyMessage(message.id, message.from, message.to, message.type, message.toXML(), null).Entity.ToString();
                    IMPPDAL.Instance.SaveBasicMsgData(jid2, senderName2, sessionType, strText, msgTime,
                    jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                    message.id, !message.IsRoaming && message.IsReceipt, message.body.text, chat.CompanyID, message.InterOut, readState, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");

                }
                else if (message.type == null || message.type == "groupchat")
                {
                    // Child groups store ordinary text under the part of ParentgroupJid before the
                    // first '/', so p@conf/x becomes p@conf. Unlike the share and voice paths,
                    // there is no RESERVED check here.
                    if (!string.IsNullOrEmpty(message.ParentgroupJid) && message.ParentgroupJid.Split('/').Length != 0)//子群特殊处理（父群ID等标识用子群ID）
                    {
                        //处理名片相关信息
                        if (message is GroupCardMessage)
                        {
                            // Group cards fall back to the connection's own JID and the user's own
                            // name when the sender fields are empty. They are stored under the
                            // room's bare JID, or the from address if that is empty, even in a
                            // child group, keep the message XML as extra data and return.
                            Jid userJid = string.IsNullOrEmpty(jid2.Name) ? IMPPManager.Instance.Connection.Jid : jid2;
                            string userName = string.IsNullOrEmpty(senderName2) ? IMPPManager.Instance.UserInfo.Name : senderName2;
                            string userId = !string.IsNullOrEmpty(chatRoom.ChatRoomJid.getBareJid()) ? chatRoom.ChatRoomJid.getBareJid() : jid.getBareJid();
                            IMPPDAL.Instance.SaveBasicMsgData(userJid, userName, sessionType, message.body.text, msgTime,
                           userId, msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                           message.id, !message.IsRoaming && message.IsReceipt, message.body.text, chat.CompanyID, message.InterOut, readState, message.toXML(), message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                            return;
                        }

                        IMPPDAL.Instance.SaveBasicMsgData(jid2, senderName2, sessionType, message.body.text, msgTime,
                     message.ParentgroupJid.Split('/')[0], msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                     message.id, !message.IsRoaming && message.IsReceipt, message.body.text, chat.CompanyID, message.InterOut, readState, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                    }
                    else
                    {
                        //处理名片相关信息
                        if (message is GroupCardMessage)
                        {
                            Jid userJid = string.IsNullOrEmpty(jid2.Name) ? IMPPManager.Instance.Connection.Jid : jid2;
                            string userName = string.IsNullOrEmpty(senderName2) ? IMPPManager.Instance.UserInfo.Name : senderName2;
                            string userId = !string.IsNullOrEmpty(chatRoom.ChatRoomJid.getBareJid()) ? chatRoom.ChatRoomJid.getBareJid() : jid.getBareJid();
                            IMPPDAL.Instance.SaveBasicMsgData(userJid, userName, sessionType, message.body.text, msgTime,
                            userId, msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                            message.id, !message.IsRoaming && message.IsReceipt, message.body.text, chat.CompanyID, message.InterOut, readState, message.toXML(), message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                            return;
                        }

                        // Plain group text in a top-level room is stored under the room's bare JID
                        // with the type chosen above.
                        IMPPDAL.Instance.SaveBasicMsgData(jid2, senderName2, sessionType, message.body.text, msgTime,
                     jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                     message.id, !message.IsRoaming && message.IsReceipt, message.body.text, chat.CompanyID, message.InterOut, readState, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                    }
                }
                else if ("FILE_RECV_OK".Equals(message.type))
                {
                }
                else if ("OFFLINE_FILE_RECV_OK".Equals(message.type))
                {
                    // An offline file receipt only adds and updates records through UpdateMsg; no
                    // new chat line is saved.
                    UpdateMsg(message, chatRoom, senderName2);
                }
                else if ("FILE_SEND_OK".Equals(message.type))
                {
                    // A file-send confirmation is saved as FILE_SEND_OK and then registered as a
                    // sent file. The body must be an existing local path for FileInfo.Length.
                    IMPPDAL.Instance.SaveBasicMsgData(jid2, senderName2, MessageType.FILE_SEND_OK.ToString(), message.body.text, msgTime,
                      jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                      message.id, false, message.body.text, chat.CompanyID, message.InterOut, readState, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");

                    //暂存发送文件信息，用来显示转发文件是否成功
                    FileInfo fi = new FileInfo(message.body.text);
                    string receiveJid = chatRoom.ChatRoomJid.getBareJid();
                    string receiveName = chatRoom.Name;
                    IMPPDAL.Instance.AddSendFileMessage(message.id, receiveJid, receiveName, fi.Name, fi.DirectoryName, fi.Length.ToString(), jid.getBareJid(), msgGroupName, message.Time);
                }
                else if ("VOICE_RECV_OK".Equals(message.type))
                {
                    if (!string.IsNullOrEmpty(message.ParentgroupJid))//子群特殊处理（父群ID等标识用子群ID）
                    {
                        // Parent resolution is the same as for file shares: the RESERVED-prefixed
                        // parent JID or else this room, with the three-step name lookup.
                        string parentChatRoomJid = message.ParentgroupJid.Split('/').Length != 0 && message.ParentgroupJid.Split('/')[0].StartsWith("RESERVED") ? message.ParentgroupJid.Split('/')[0] : chatRoom.ChatRoomJid.getBareJid();
                        string parentChatRoomName = chatRoom.Name != null ? chatRoom.Name : string.Empty;
                        if (string.IsNullOrEmpty(parentChatRoomName))
                        {
                            ChatRoom chatRoom2 = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(parentChatRoomJid);
                            if (chatRoom2 != null && !string.IsNullOrEmpty(chatRoom2.Name))
                            {
                                parentChatRoomName = chatRoom2.Name;
                            }
                            else if (!string.IsNullOrEmpty(parentChatRoomJid))
                            {
                                MucInfoDTO mucInfoDTO = MemoryCacheHelper.GetMucInfo(parentChatRoomJid, true);
                                if (mucInfoDTO != null)
                                {
                                    parentChatRoomName = mucInfoDTO.naturalname;
                                }
                            }
                        }
                        IMPPDAL.Instance.SaveBasicMsgData(jid2, senderName2, sessionType, message.body.text, msgTime,
                       parentChatRoomJid, parentChatRoomName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                       message.id, !message.IsRoaming && message.IsReceipt, message.body.text, chat.CompanyID, message.InterOut, readState, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                    }
                    else
                    {
                        IMPPDAL.Instance.SaveBasicMsgData(jid2, senderName2, sessionType, message.body.text, msgTime,
                        jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                        message.id, !message.IsRoaming && message.IsReceipt, message.body.text, chat.CompanyID, message.InterOut, readState, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                    }

                    // After the voice line is saved, UpdateMsgChatRoom writes path;field-4 as its
                    // content for the same message.id.
                    UpdateMsgChatRoom(message);
                }
                else
                {
                    // Any other message.type is saved as FILE_INFO with receipt false.
                    IMPPDAL.Instance.SaveBasicMsgData(jid2, senderName2, MessageType.FILE_INFO.ToString(), message.body.text, msgTime,
                      jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                      message.id, false, message.body.text, chat.CompanyID, message.InterOut, readState, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                }
            }
            else
            {
                // Forward notices outside RESERVED rooms are stored with the literal type
                // OFFLINE_FILE and read state false, whatever readState says.
                IMPPDAL.Instance.SaveBasicMsgData(jid2, senderName2, "OFFLINE_FILE", message.body.text, msgTime,
                      jid.getBareJid(), msgGroupName, sessionPersonIds.ToString(), sessionPersonNames.ToString(), groupType,
                      message.id, false, message.body.text, chat.CompanyID, message.InterOut, false, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");
            }
        }

        /// <summary>
        /// Stores one one-to-one message, with the userInfo argument (the logged-in user from
        /// MessageParsing) saved as the record owner. There are three paths: forwarded-file
        /// notices, read-after-burn messages, and a switch on message.type.
        /// </summary>
        private static void ChatSingleMessage(Chat chat, XmppMessage message, DateTime msgTime, bool readState, UserInfo userInfo)
        {
            Jid jid = new Jid(message.from);
            string receiveJid = new Jid(message.to).getBareJid();

            string sendName = string.Empty;
            string receiveName = string.Empty;
            int sessionSex = 1;
            // The helper's result is ignored, so a self-to-self pc message is still stored.
            GetSexAndNameGroup(message, out sessionSex, out sendName, out receiveName);
            string sessionStatusMsg = message.IsOffLineMessage ? "离开" : "在线";
            UserInfo receiveJidUserInfo = UserInfoManager.getUserInfo(receiveJid, true);
            UserInfo userInfo2 = UserInfoManager.getUserInfo(new Jid(message.from).getBareJid(), true);
            // sessionSrc is the sender's cached CompanyID, or empty when the sender is unknown.
            string sessionSrc = userInfo2 != null ? userInfo2.CompanyID : string.Empty;
            string sessionType = string.Empty;

            //转发文件上传到资源平台完成，发送文件消息到相关人员，进行文件发送
            if (message.body.text.StartsWith("OFFLINE_FILE_TRANSFER"))
            {
                // Forward notices label the receiver as Name(jid) when cached, for example
                // Bob(bob@host).
                if (receiveJidUserInfo != null)
                {
                    receiveName = receiveJidUserInfo.Name + "(" + receiveJid + ")";
                }
                // Folders are saved as OffLine_Folder, and every other FileType as OFFLINE_FILE.
                FileTransferType type = message.FileType;
                switch (type)
                {
                    case FileTransferType.Folder:
                        sessionType = "OffLine_Folder";
                        break;
                    default:
                        sessionType = MessageType.OFFLINE_FILE.ToString();
                        break;
                }

                // The exact-type test skips only ReadAfterBurnMessage itself, not its subclasses;
                // a forward notice of that exact type stores nothing.
                if (message.GetType() != typeof(ReadAfterBurnMessage))
                {
                    // Read state and receipt are both saved as false for forward notices, and a
                    // non-empty cached sender name overrides the remark name.
                    UserInfo senderInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
                    if (senderInfo != null && !string.IsNullOrEmpty(senderInfo.Name))
                    {
                        sendName = senderInfo.Name;
                    }

                    //增加聊天消息保存
                    IMPPDAL.Instance.SaveBasicMsgChat(jid, sendName, receiveJid, receiveName, sessionType, message.body.text, msgTime,
                      sessionStatusMsg, userInfo.Jid, false, sessionSrc, message.InterOut, message.id, false, sessionSex, false, "",message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                }
            }
            else if (message.GetType() == typeof(ReadAfterBurnMessage))
            {
                // Burn messages go to a separate MsgReadBurn store rather than the chat record.
                MsgReadBurn info = new MsgReadBurn();
                info.ActionTime = msgTime;
                // DialogPerson is the other party. It is set here from the userInfo argument and
                // set again below by the test against IMPPManager.Instance.UserInfo, and that
                // later assignment is the one that stays.
                if (userInfo.Jid == jid.getBareJid())
                {
                    info.DialogPerson = receiveName;
                    info.DialogPersonId = receiveJid;
                }
                else if (userInfo.Jid == receiveJid)
                {
                    info.DialogPerson = sendName;
                    info.DialogPersonId = jid.getBareJid();
                }
                info.Id = message.id;
                info.MsgText = (message as ReadAfterBurnMessage).ReadBurnText;
                // Only FileTrans, RTFMessage and Voice map to a stored type (IMG, PERSON and
                // VOICE); any other burn type leaves MsgType unset.
                switch (Business.MessageReadBurned.Classes.MessageBurnedBase.GetReadBurnType(info.MsgText))
                {
                    case Business.MessageReadBurned.Classes.MessageType.FileTrans:
                        info.MsgType = MessageType.IMG.ToString();
                        break;
                    case Business.MessageReadBurned.Classes.MessageType.RTFMessage:
                        info.MsgType = MessageType.PERSON.ToString();
                        break;
                    case Business.MessageReadBurned.Classes.MessageType.Voice:
                        info.MsgType = MessageType.VOICE.ToString();
                        break;
                }
                info.RecvPerson = receiveName;
                info.RecvPersonId = receiveJid;
                info.SendPerson = sendName;
                info.SendPersonId = jid.getBareJid();
                // If the sender is the logged-in user, the dialog partner is the receiver;
                // otherwise it is the sender.
                if (info.SendPersonId == IMPPManager.Instance.UserInfo.Jid)
                {
                    info.DialogPerson = receiveName;
                    info.DialogPersonId = receiveJid;
                }
                else
                {
                    info.DialogPerson = sendName;
                    info.DialogPersonId = jid.getBareJid();
                }
                info.InterOut = message.InterOut;
                IMPPDAL.Instance.AddMsgReadBurn(info);
            }

            else
            {
                // Message types not listed in this switch store nothing.
                switch (message.type)
                {
                    case null:
                    case "chat":
                        {
                            // PERSON is the base type. An OFFLINE_VOICE_TRANSFER prefix changes
                            // it, and ReplyMessage or SuperXmppMessage replaces it.
                            sessionType = MessageType.PERSON.ToString();
                            if (message.body.text.StartsWith("OFFLINE_VOICE_TRANSFER"))
                            {
                                sessionType = MessageType.OFFLINE_VOICE.ToString();
                            }

                            if (message is ReplyMessage)
                            {
                                //创建ReplyMessage
                                sessionType = MessageType.REPLYMESSAGE.ToString();
                                UserInfo senderInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
                                if (senderInfo != null && !string.IsNullOrEmpty(senderInfo.Name))
                                {
                                    sendName = senderInfo.Name;
                                }
                                string strText = (message as ReplyMessage).Entity.ToString();
                                IMPPDAL.Instance.SaveBasicMsgChat(jid, sendName, receiveJid, receiveName, sessionType, strText, msgTime,
                                  sessionStatusMsg, userInfo.Jid, readState, sessionSrc, message.InterOut, message.id, message.IsReceipt, sessionSex, false, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");

                            }
                            else if (message is SuperXmppMessage)
                            {
                                sessionType = MessageType.SUPERMESSAGE.ToString();
                                SuperXmppMessage superMessage = (message as SuperXmppMessage);
                                // A super message whose Entity is null stores nothing.
                                if (superMessage.Entity != null)
                                {
                                    //为表情提前生成好路径
                                    if (superMessage.Entity.contents != null)
                                    {
                                        foreach (Contents content in superMessage.Entity.contents)
                                        {
                                            // Each content with a src and no local path gets a
                                            // fresh path under the user's images folder, named by
                                            // a new GUID and passed through GetNewPathForDupes.
                                            // This happens before serialisation, so the saved JSON
                                            // already holds the paths.
                                            if (content.src != null && string.IsNullOrWhiteSpace(content.localImageSavePath))
                                            {
                                                content.localImageSavePath = UtilsFile.GetNewPathForDupes(ConfigPath.User.ImagesPath + "\\" + Guid.NewGuid().ToString());
                                            }
                                        }
                                    }
                                    UserInfo senderInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
                                    if (senderInfo != null && !string.IsNullOrEmpty(senderInfo.Name))
                                    {
                                        sendName = senderInfo.Name;
                                    }
                                    // The message body itself is overwritten with the entity JSON,
                                    // so any later reader of message.body.text sees the JSON, not
                                    // the original text.
                                    message.body.text = JSON.stringify(superMessage.Entity);
                                    IMPPDAL.Instance.SaveBasicMsgChat(jid, sendName, receiveJid, receiveName, sessionType, message.body.text, msgTime,
                                     sessionStatusMsg, userInfo.Jid, readState, sessionSrc, message.InterOut, message.id, message.IsReceipt, sessionSex, false, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                                }
                            }
                            else if (!(message is NotifyMessage))
                            {
                                // Notify messages fall through without a save. Others resolve the
                                // sender name and are stored either with the card XML
                                // (GroupCardMessage) or with an empty extra field.
                                UserInfo senderInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
                                if (senderInfo != null && !string.IsNullOrEmpty(senderInfo.Name))
                                {
                                    sendName = senderInfo.Name;
                                }
                                //处理名片相关信息
                                if (message is GroupCardMessage)
                                {
                                    IMPPDAL.Instance.SaveBasicMsgChat(jid, sendName, receiveJid, receiveName, sessionType, message.body.text, msgTime,
                                   sessionStatusMsg, userInfo.Jid, readState, sessionSrc, message.InterOut, message.id, message.IsReceipt, sessionSex, false, message.toXML(), message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                                }
                                else
                                {
                                    IMPPDAL.Instance.SaveBasicMsgChat(jid, sendName, receiveJid, receiveName, sessionType, message.body.text, msgTime,
                                       sessionStatusMsg, userInfo.Jid, readState, sessionSrc, message.InterOut, message.id, message.IsReceipt, sessionSex, false, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                                }
                            }
                            break;
                        }
                    case "OFFLINE_FILE_RECV_OK":
                        {
                            UserInfo senderInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
                            if (senderInfo != null && !string.IsNullOrEmpty(senderInfo.Name))
                            {
                                sendName = senderInfo.Name;
                            }
                            // sessionType is still empty at this save. UpdateMsgChat runs
                            // afterwards with the same message.id and supplies FILE and the path.
                            IMPPDAL.Instance.SaveBasicMsgChat(jid, sendName, receiveJid, receiveName, sessionType, message.body.text, msgTime,
                              sessionStatusMsg, userInfo.Jid, readState, sessionSrc, message.InterOut, message.id, message.IsReceipt, sessionSex, false, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                            UpdateMsgChat(message, receiveJid, sendName, receiveName);
                            break;
                        }
                    case "Folder_Send_OK":
                        break;

                    case "Offline_Folder_Receive_OK":
                        {
                            UserInfo senderInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
                            if (senderInfo != null && !string.IsNullOrEmpty(senderInfo.Name))
                            {
                                sendName = senderInfo.Name;
                            }
                            // Folder receipts follow the same save-then-update order, with
                            // UpdateMsgChat resolving the Folder type.
                            IMPPDAL.Instance.SaveBasicMsgChat(jid, sendName, receiveJid, receiveName, sessionType, message.body.text, msgTime,
                              sessionStatusMsg, userInfo.Jid, readState, sessionSrc, message.InterOut, message.id, message.IsReceipt, sessionSex, false, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                            UpdateMsgChat(message, receiveJid, sendName, receiveName);
                            break;
                        }
                    case "VOICE_RECV_OK":
                        {
                            UserInfo senderInfo = UserInfoManager.getUserInfo(jid.getBareJid(), true);
                            if (senderInfo != null && !string.IsNullOrEmpty(senderInfo.Name))
                            {
                                sendName = senderInfo.Name;
                            }
                            // Voice receipts are also saved with an empty type, then UpdateMsgChat
                            // writes VOICE and path;field-4; no receive-file entry is added for
                            // voice.
                            IMPPDAL.Instance.SaveBasicMsgChat(jid, sendName, receiveJid, receiveName, sessionType, message.body.text, msgTime,
                              sessionStatusMsg, userInfo.Jid, readState, sessionSrc, message.InterOut, message.id, message.IsReceipt, sessionSex, false, "", message.MsgVersion, message.IsMsgReaded ? "offline" : "");
                            UpdateMsgChat(message, receiveJid, sendName, receiveName);
                            break;
                        }
                }
            }
        }

    }
}
