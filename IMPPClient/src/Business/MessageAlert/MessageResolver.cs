/*
 * Classifies one incoming XMPP chat message and picks the MessageTranslate subclass that will
 * handle it. The constructor stores the chat and message, then ResolveMessageType checks them in a
 * fixed order: system marker, rich-text subclass, JSON body, exact packet types, body prefixes,
 * and finally plain text. Each match sets Type, Message and possibly NotifyType. Most branches end
 * by giving the handler a back reference to this resolver and letting it parse the chat and
 * message itself.
 */
using System;
using static IMPP.Client.control.MessageCenter;
using IMPP.Client.utils;
using System.Windows.Forms;
using System.Linq;
using com.vision.smack.muc;
using com.vision.smack;

namespace IMPP.Client.Business.MessageAlert
{
    /// <summary>
    /// Callers read Type, Message and NotifyType once construction has finished, because all
    /// resolution runs inside the constructor.
    /// </summary>
    public class MessageResolver
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public MessageType Type { get; set; }

        /// <summary>
        /// 消息解析类
        /// </summary>
        public MessageTranslate Message { get; set; }

        /// <summary>
        /// 通知消息类型
        /// </summary> 
        public NotifyType NotifyType { get; set; }

        /// <summary>
        /// Kept only so ResolveMessageType can read them, so they must be assigned before that
        /// call.
        /// </summary>
        private com.vision.smack.packet.XmppMessage _message;
        private com.vision.smack.Chat _chat;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="chat"></param>
        /// <param name="message"></param>
        public MessageResolver(com.vision.smack.Chat chat, com.vision.smack.packet.XmppMessage message)
        {
            //默认通知
            this.NotifyType = NotifyType.Default;

            _message = message;
            _chat = chat;

            // Must come after both fields are assigned, because resolution reads _message and
            // _chat.
            ResolveMessageType();
        }

        /// <summary>
        /// 解析消息类型
        /// </summary>
        private void ResolveMessageType()
        {
            // The body text must be non-null, since Contains and StartsWith are called on it.
            string _body = _message.body.text;
            // These defaults stay in place when a group_update JSON message fails its checks, so
            // the shared tail then runs with a generic handler and NULL type.
            Message = new MessageTranslate();
            Type = MessageType.NULL;

            // Tested first, so system content is never taken for JSON or text; it is silenced and
            // returns before any handler parses it.
            if (_body.Contains("<system"))
            {
                NotifyType = NotifyType.Ignore;
                Type = MessageType.SYSTEM_MESSAGE;
                Message = new MessageTranslate();
                return;
            }
            else if (_message is com.vision.smack.packet.SuperXmppMessage)//超级文本消息
            {
                Type = MessageType.RTF_TEXT;
                Message = new RTFMessage();
                this.Message.Resolver = this;
                // Parsed here rather than in the shared tail, so IsUpdateMessage can be checked
                // afterward; edited messages raise no alert.
                Message.ResolveMessage(_chat, _message);
                
                //修改消息之后不提示
                if (((com.vision.smack.packet.SuperXmppMessage)_message).IsUpdateMessage)
                {
                    this.NotifyType = NotifyType.Ignore;
                }
                return;
            }
            else if (MessageKeys.REGEX_JSON.IsMatch(_body))//JSON消息
            {
                dynamic msg = JSON.DynamicParse(_body);
                // Only AppId values starting with group_update take this path; other JSON goes to
                // the typed parse below.
                if (msg != null && !string.IsNullOrEmpty(msg.AppId) && msg.AppId.StartsWith("group_update"))
                {
                    try
                    {
                        // Needs a room JID, a new name and a ChatRoom chat; otherwise nothing is
                        // set and the shared tail runs with the defaults.
                        if ((msg.Body != null && !string.IsNullOrEmpty(msg.Body.roomjid) && !string.IsNullOrEmpty(msg.Body.newname))
                            && _chat != null && _chat is com.vision.smack.muc.ChatRoom)
                        {
                            com.vision.smack.muc.ChatRoom chatRoom = (com.vision.smack.muc.ChatRoom)_chat;
                            string typeName = "工作组";
                            string _owername = "";
                            if (string.IsNullOrEmpty(msg.Body.modifyName))
                            {
                                _owername = "";
                            }
                            else
                            {
                                // Example: modifyName "X", newname "Y" in an INSTANT room gives
                                // "\"X\"更改讨论组名称为\"Y\"".
                                _owername = "\"" + msg.Body.modifyName + "\"更改";
                            }
                            if (chatRoom != null && chatRoom.Type == "INSTANT")
                            {
                                typeName = "讨论组";
                            }
                            Type = MessageType.GROUP_NOTICE;
                            Message = new GroupNoticeMessage();
                            Message.AlertMessage = _owername + typeName + "名称为\"" + msg.Body.newname + "\"";
                            // Returns with only AlertMessage filled; this handler gets no resolver
                            // and does not call ResolveMessage.
                            return;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    JsonMessage jsonMessage = null;
                    try
                    {
                        // Raw line breaks are turned into the two-character \n escape before
                        // parsing, so multi-line string values still parse as JSON.
                        jsonMessage = IMPP.Client.utils.JSON.parse<JsonMessage>(_body.Replace("\n", @"\n"), false);
                    }
                    catch (NullReferenceException ex)
                    {
                        // Both catch blocks log the failure and return, so no handler parses a
                        // message that could not be deserialized.
                        Type = MessageType.NULL;
                        MessageLog.ResolveMessageError(_message,ex);
                        return;
                    }
                    catch (Exception ex)
                    {
                        Type = MessageType.NULL;
                        MessageLog.ResolveMessageError(_message, ex);
                        return;
                    }

                    // A null parse result gives an empty ID, which leads to the NULL branch.
                    string appID = jsonMessage != null ? GetJSONAppID(jsonMessage.AppId) : string.Empty;
                    if (appID == "group_notice")
                    {
                        Type = MessageType.GROUP_NOTICE;
                        Message = new GroupNoticeMessage();
                    }
                    else
                    {
                        Type = MessageType.NULL;
                        Message = new MessageTranslate();
                    }
                }
            }
            else if (typeof(com.vision.smack.muc.packet.WorkGroupEventNotity) == _message.GetType()
               && _message.type == "chat")
            {
                Type = MessageType.WORKGROUP_EVENT;
                Message = new WorkGroupEventMessage();
            }
            else if (typeof(com.vision.smack.packet.ReadAfterBurnMessage) == _message.GetType())
            {
                Type = MessageType.BURN_MESSAGE;
                Message = new BurnAfterReadMessage();
            }
            else if (typeof(com.vision.smack.packet.ReceiptMessage) == _message.GetType())
            {
                //回执.....
                switch ((_message as com.vision.smack.packet.ReceiptMessage).ReceiptType)
                {
                    case com.vision.smack.packet.ReceiptMessage.ReceiptTypes.message:
                        Type = MessageType.RECEIPT_FEEDBACK;
                        Message = new FeedBackMessage();
                        break;
                    case com.vision.smack.packet.ReceiptMessage.ReceiptTypes.cancel:
                        Type = MessageType.FILE_CANCEL;
                        Message = new FileCancelMessage();
                        break;
                    case com.vision.smack.packet.ReceiptMessage.ReceiptTypes.file:
                        Type = MessageType.FILE_SUCESS;
                        Message = new FileSucessMessage();
                        break;
                    case com.vision.smack.packet.ReceiptMessage.ReceiptTypes.voice:
                        Type = MessageType.VOICE_SUCESS;
                        // Voice receipts get the generic handler but keep their own Type.
                        Message = new MessageTranslate();
                        break;
                    default:
                        Type = MessageType.NULL;
                        Message = new MessageTranslate();
                        break;
                }
            }
            else if (_body.StartsWith("OFFLINE_FILE_TRANSFER")) //文件发送
            {
                Type = MessageType.FILE_TRANS;
                Message = new FileMessage();
            }
            else if (_body.StartsWith("OFFLINE_VOICE_TRANSFER")) //语音发送
            {
                Type = MessageType.VOICE_TRANS;
                Message = new VoiceMessage();
            }
            else //文本消息
            {
                Type = MessageType.RTF_TEXT;
                Message = new RTFMessage();
            }

            // Shared tail for every branch that did not return early; it sets the back reference
            // before parsing, and the handler's parsing may use it.
            this.Message.Resolver = this;
            Message.ResolveMessage(_chat, _message);
        }

        /// <summary>
        /// Removes everything from the first '@', so "group_notice@host" becomes "group_notice".
        /// Without an '@' the ID is returned unchanged, and null becomes empty.
        /// </summary>
        private string GetJSONAppID(string appID)
        {
            if (appID == null)
            {
                return string.Empty;
            }
            string qualityAppId = appID;
            int index = appID.IndexOf('@');
            if (index != -1)
            {
                qualityAppId = appID.Substring(0, index);
            }
            return qualityAppId;
        }
    }
}
