/*
 * Builds and sends outgoing chat, group chat and file-transfer messages, stores them locally and
 * tells the message center, while two interceptors rewrite incoming group messages. The
 * roster-based SendChatMessage resolves the Chat and calls the Chat-based overload. That overload
 * applies the configured font style, stamps an id and server time, sends, optionally saves through
 * MessageManager.MessageParsing, then reports MessageSended. SendFileMessage sends an
 * OFFLINE_FILE_TRANSFER body, records the send in the person or group store depending on chat
 * type, and registers the upload with WorkGroupFileShareManager. GroupFileInterceptor flags
 * arrived group files, and GroupSystemMessageInterceptor turns member events and app JSON notices
 * into readable text.
 */
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Framework.Utils;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Helper.Utils;
using System;
using System.IO;
using Utilities.Lib.Base.NLog;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.muc.packet;
using com.vision.smack.packet;
using System.Text.RegularExpressions;
using static IMPP.Client.control.MessageCenter;

namespace IMPP.Client.Core.MessageEngine
{
    /// <summary>
    /// 消息处理调度
    /// </summary>
    public class MessageScheduling
    {
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="chat">聊天对象</param>
        /// <param name="msgText">消息内容</param>
        /// <param name="toJid">多端登陆时对方的jid</param>
        /// <param name="isSaveMessage">是否存储消息</param>
        public static XmppMessage SendChatMessage(Chat chat, string msgText, string toJid, XmppMessageType messageType = XmppMessageType.Normal, bool isSaveMessage = true, string msgGuid = null, bool? IsReceipt = false)
        {
            //------------------------------------------自动读取默认字体样式-----------------------------------------------
            ConfigSystemModel configModel = ConfigSystemManager.GetSettingsInstance;

            // When no settings instance exists, the flag passed to GetMessageStyleBodyText stays
            // false and the style values stay empty or zero.
            bool useSystemTextStyle = false;
            string fontStyle = string.Empty;
            float fontSize = 0;
            string fontColor = string.Empty;

            if (configModel != null)
            {
                useSystemTextStyle = true;
                fontStyle = configModel.Font;
                fontSize = configModel.Size;
                fontColor = configModel.Color;
            }

            string msgBodyText = IMPP.Common.UtilsText.GetMessageStyleBodyText(msgText, useSystemTextStyle, fontStyle, fontSize, fontColor);

            // A caller-supplied id is kept, and only a null one is replaced by a new GUID.
            if (msgGuid == null)
            {
                msgGuid = Guid.NewGuid().ToString();
            }
            // The XMPP type is "groupchat" for ChatRoom instances and "chat" for every other Chat.
            string contactType = "chat";
            if (chat is ChatRoom)
            {
                contactType = "groupchat";
            }
            string from = IMPPManager.Instance.Connection.Jid.getBareJid();
            XmppMessage xmppMessage = new XmppMessage(msgGuid, from, toJid, contactType);
            xmppMessage.body = new XmppMessage.Body(msgBodyText);
            xmppMessage.subject = null;
            xmppMessage.IsOffLineMessage = false;
            // IsReceipt is nullable but read through .Value, so passing null throws
            // InvalidOperationException.
            xmppMessage.IsReceipt = IsReceipt.Value;

            xmppMessage.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
            xmppMessage.MessageType = messageType;
            // The message returned by chat.SendMessage replaces the local one, so the fields saved
            // and reported below are those of the returned message.
            xmppMessage = chat.SendMessage(xmppMessage);
            if (isSaveMessage)
            {
                // The stored room copy is rewritten as room/sender. With from = me@x and to =
                // room@conf, from becomes room@conf/me@x and to becomes me@x before parsing with
                // readState true.
                if (chat is ChatRoom)
                {
                    string otherName = xmppMessage.from;
                    xmppMessage.from = string.Format("{0}/{1}", xmppMessage.to, otherName);
                    xmppMessage.to = otherName;
                }
                MessageManager.MessageParsing(chat, xmppMessage, true);
            }
            // Runs whether or not the message was saved.
            IMPPManager.Instance.GetMessageCenter().MessageSended(chat, xmppMessage);
            return xmppMessage;
        }

        /// <summary>
        /// 发送文件消息
        /// </summary>
        /// <param name="rosterArgs">聊天对象</param>
        /// <param name="fileArgs">文件参数</param>
        public static XmppMessage SendFileMessage(RosterContactsArgs rosterArgs, FileTransferArgs fileArgs)
        {
            XmppMessage xmppMessage = null;
            try
            {
                UserInfo userInfo = IMPPManager.Instance.UserInfo;

                FileInfo fileInfo = new FileInfo(fileArgs.LocalFilePath);

                Chat chat = UtilsChat.GetChat(rosterArgs.RosterJid.getBareJid(), rosterArgs.ChatType);
                string UploadFilePath = FileTransferManager.GetUploadFilePath(chat);

                // The body is a marker, the remote folder, the file name and the byte length,
                // joined by semicolons. For example, folder f and a 12-byte a.txt give
                // OFFLINE_FILE_TRANSFER;f;a.txt;12. GroupFileInterceptor recognizes incoming group
                // files by this prefix.
                string messageBody = "OFFLINE_FILE_TRANSFER;" + fileArgs.RemoteFolder + ";" + fileInfo.Name + ";" + fileInfo.Length;

                // The same GUID goes to sendFileMessage and into fileInfoDTO.fileid, linking the
                // sent message to the upload record.
                string fileguid = System.Guid.NewGuid().ToString();
                xmppMessage = chat.sendFileMessage(messageBody, FileTransferType.Upload, fileguid, true, XmppMessageType.FileTransfer);

                // One-to-one transfers are saved with the contact's stored name when it is
                // present, else with the roster display name. Every other chat type is cast to
                // ChatRoom.
                if (rosterArgs.ChatType == UtilsEnum.ChatType.Person)//传输的对象
                {
                    string jid = rosterArgs.RosterJid.getBareJid();
                    UserInfo rosterInfo = UserInfoManager.getUserInfo(jid, true);

                    string displayName = rosterInfo != null && !string.IsNullOrEmpty(rosterInfo.Name) ? rosterInfo.Name : rosterArgs.DisplayName;

                    IMPPDAL.Instance.AddSendFileMessage_tblPerson(rosterInfo, xmppMessage.id, userInfo.Jid, userInfo.Name, fileArgs.LocalFilePath, fileInfo.Length.ToString(), jid, displayName, UtilsDateTime.GetOpenfireTime(), "FILE_SEND_OK", xmppMessage.MsgVersion);
                }
                else
                {
                    // The group record uses room/ownJid as from and the user's Jid as to.
                    // FILE_SEND_OK goes in the type argument, and the local path becomes the body
                    // text.
                    XmppMessage msg = new XmppMessage(xmppMessage.id, ((ChatRoom)chat).ChatRoomJid.getBareJid() + "/" + userInfo.Jid, userInfo.Jid, "FILE_SEND_OK");
                    msg.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
                    msg.body.text = fileArgs.LocalFilePath;
                    MessageManager.SaveFileTransferToGroupMsg(chat, msg);
                }

                //外发文件
                FileInfoDTO fileInfoDTO = new FileInfoDTO();
                fileInfoDTO.fileid = fileguid;
                fileInfoDTO.filepath = fileArgs.RemoteFolder;
                fileInfoDTO.filesize = fileInfo.Length;
                fileInfoDTO.filesizeSpecified = true;
                fileInfoDTO.name = fileInfo.Name;
                fileInfoDTO.senderName = userInfo.Name;
                fileInfoDTO.sender = userInfo.Jid;
                fileInfoDTO.receiver = rosterArgs.RosterJid.getBareJid();
                WorkGroupFileShareManager.GetInstance().SaveUploadFileInfo(fileInfoDTO);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return xmppMessage;
        }



        /// <summary>
        /// 发送文本内容
        /// </summary>
        public static XmppMessage SendChatMessage(RosterContactsArgs rosterArgs, XmppMessageType messageType, string messageContent)
        {
            XmppMessage xmppMessage = null;
            try
            {
                // Empty or whitespace-only content is not sent, and null is returned.
                if (!string.IsNullOrWhiteSpace(messageContent))
                {
                    UserInfo userInfo = IMPPManager.Instance.UserInfo;

                    // The bare roster JID is both the chat key and toJid. The other parameters
                    // keep their defaults: the message is saved, gets a new GUID and has no
                    // receipt.
                    xmppMessage = SendChatMessage(UtilsChat.GetChat(rosterArgs.RosterJid.getBareJid(), rosterArgs.ChatType), messageContent, rosterArgs.RosterJid.getBareJid(), messageType);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return xmppMessage;
        }
    }

    /// <summary>
    /// Only group messages whose body starts with OFFLINE_FILE_TRANSFER reach the share manager,
    /// and all others pass unchanged.
    /// </summary>
    public class GroupFileInterceptor : MessageInterceptor
    {
        public void Intercept(XmppMessage p_message)
        {
            // 收到讨论组中的文件消息
            if (p_message.type == "groupchat" && p_message.body.text.StartsWith("OFFLINE_FILE_TRANSFER"))
            {
                // getBareJid drops the resource, so for a room/member sender the key is the room
                // address.
                string from = new Jid(p_message.from).getBareJid();
                WorkGroupFileShareManager.GetInstance().UpdateArrivedFlag(from, p_message);
            }
        }
    }

    public class GroupSystemMessageInterceptor : MessageInterceptor
    {
        private Chat _chat;

        /// <summary>
        /// The join and leave texts read this chat's name and type, so the interceptor is meant to
        /// be built with a ChatRoom.
        /// </summary>
        public GroupSystemMessageInterceptor(Chat chat)
        {
            _chat = chat;
        }

        /// <summary>
        /// Matches text that starts like a JSON object whose AppId begins with "app", followed by
        /// Title and Body keys. It is applied case-insensitively.
        /// </summary>
        private const string regexStr = @"\{""AppId"":""app.[^,]*,""Title"":[^,]*,""Body"":\.*";

        /// <summary>
        /// 统一拦截系统消息，如果有用户加入，替换Jid为用户Name
        /// </summary>
        /// <param name="p_message"></param>
        public void Intercept(XmppMessage p_message)
        {
            // This is an exact type comparison, so subclasses of WorkGroupEventNotity fall through
            // to the JSON branch.
            if (typeof(WorkGroupEventNotity) == p_message.GetType() && p_message.type == "groupchat")
            {
                WorkGroupEventNotity notity = (WorkGroupEventNotity)p_message;

                Jid jid = new Jid(notity.MemberJid);
                string userName = GetName(jid);
                ChatRoom cr = (ChatRoom)_chat;

                if (null == cr)
                {
                    return;
                }
                // Rooms of type RESERVED are labelled 工作组, and any other type is labelled 讨论组.
                string roomtype = cr.Type == "RESERVED" ? "工作组" : "讨论组";
                switch (notity.GroupEvent)
                {
                    case SystemMessageType.Join:
                        p_message.body.text = string.Format("{0}已加入“{1}”{2}", userName, cr.Name, roomtype);
                        break;
                    // Leave and Kick share one text, as do LeaveChatRoom and KickChatRoom. Other
                    // events keep their original body.
                    case SystemMessageType.Leave:
                    case SystemMessageType.Kick:
                        p_message.body.text = string.Format("{0}已离开“{1}”{2}", userName, cr.Name, roomtype);
                        break;
                    case SystemMessageType.JoinChatRoom:
                        p_message.body.text = string.Format("群组{0}已加入“{1}”工作组", notity.GroupName, cr.Name);
                        break;
                    case SystemMessageType.LeaveChatRoom:
                    case SystemMessageType.KickChatRoom:
                        p_message.body.text = string.Format("群组{0}已离开“{1}”工作组", notity.GroupName, cr.Name);
                        break;
                    default:
                        break;
                }
            }
            else
            {

                string jsonStr = p_message.body.text;
                if (Regex.IsMatch(jsonStr, regexStr, RegexOptions.IgnoreCase))
                {
                    // Raw newlines are escaped first, because a literal newline inside a JSON
                    // string would not parse.
                    jsonStr = jsonStr.Replace("\n", "\\n");
                    JsonMessage jsonMessage = JSON.parse<JsonMessage>(jsonStr, false);

                    // Font markup is appended so the notice renders with the given font and a red
                    // colour.
                    string flagStr = "#font#n=微软雅黑;b=False;i=False;u=False;s=10.8;st=False;v=False;c=Red#/font#";

                    // The result is Title, a full-width colon, a newline, then Body, then the
                    // markup.
                    p_message.body.text = jsonMessage.Title + "：" + Environment.NewLine
                        + jsonMessage.Body + flagStr;

                }
            }
        }
        /// <summary>
        /// Returns 您 for the logged-in user, and the raw local name for names starting with
        /// "reserved_". Otherwise it returns the stored user name in quotes, or the local name when
        /// no user info is found.
        /// </summary>
        private string GetName(Jid jid)
        {
            if (jid.getBareJid().Equals(IMPPManager.Instance.Connection.Jid.getBareJid()))
            {
                return "您";
            }
            string name = jid.Name;
            UserInfo u = null;
            if (name.StartsWith(SysGroup.RESERVED.ToString().ToLower() + "_"))
            {
                return name;
            }
            u = UserInfoManager.getUserInfo(jid.getBareJid(), true);
            if (null != u)
            {
                name = string.Format("“{0}”", u.Name);
            }

            return name;
        }
    }
}
