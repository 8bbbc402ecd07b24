using System;
using IMPP.Client.Business.TCPFileManage;
using System.Collections.Generic;
using System.Linq;
using com.vision.smack;
using com.vision.smack.MessageCount;
using com.vision.smack.muc;
using com.vision.smack.muc.packet;
using com.vision.smack.packet;
using com.vision.smack.packet.TCPManage;
using IMPP.Client.Business.MessageAlert;
using IMPP.Client.Business.MessageReadBurned.Classes;
using IMPP.Client.Business.MessageReadBurned.WindowFrom;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.MsgReadBurnManage.Classes;
using IMPP.Client.Business.PersonManage.Classes;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.Business.SuperMessage;
using IMPP.Client.Core.MessageEngine;
using SELTEVIK.IMPP.DAL;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.control
{
    /// <summary>
    /// 消息中心：接收所有会话（单聊、群）收到的消息。
    /// 每条消息存入本地库（MessageThreadQueue），会话窗口未打开时放入会话的未读队列并触发 OnMessageArrived
    /// （托盘闪烁、弹窗、最近联系人），窗口打开时（MessageConsume）触发 OnMessageConsumed。
    /// 回执交给 ReceiptProcessor，工作组验证交给 GroupAuthManager，群事件交给 GroupMessageManager，
    /// 阅后即焚消息触发 OnMsgReadBurnArrive。
    /// </summary>
    public class MessageCenter
    {
        public delegate void MessageArrivedHandler(Chat pChat, XmppMessage pMessage);

        public delegate void MessageConsumedHandler(Chat pChat);

        public delegate void MsgReadBurnArrivedHandler(Chat pChat, XmppMessage pMessage);

        public delegate void VerificationMessageArrivedHandler(Chat pChat, XmppMessage pMessage);

        /// <summary>会话窗口未打开时收到消息</summary>
        public event MessageArrivedHandler OnMessageArrived;

        /// <summary>每条收到的消息（最近联系人列表）</summary>
        public event MessageArrivedHandler OnRecentlyMessageArrived;

        /// <summary>自己发出了一条消息</summary>
        public event MessageArrivedHandler OnMessageSended;

        /// <summary>会话的未读消息已被查看</summary>
        public event MessageConsumedHandler OnMessageConsumed;

        /// <summary>阅后即焚窗口未打开时收到阅后即焚消息</summary>
        public event MsgReadBurnArrivedHandler OnMsgReadBurnArrive;

        /// <summary>收到工作组验证消息</summary>
        public event VerificationMessageArrivedHandler VerificationMessageArrived;

        /// <summary>收到工作组验证消息（托盘提醒）</summary>
        public event GroupAuthorityNotifyHandler OnGroupAuthorityNotify;

        /// <summary>会话窗口已打开时收到的直连文件消息</summary>
        public event Action<XmppMessage> OnTcpMessageArrived;

        /// <summary>有未读消息的会话，最后一个是最近收到消息的</summary>
        private readonly List<Chat> _chatList = new List<Chat>();

        public MessageCenter()
        {
            HookManager(IMPPManager.Instance.P2PChatManager);
            HookManager(IMPPManager.Instance.MucManager);
        }

        private void HookManager(ChatManager manager)
        {
            if (manager == null)
            {
                return;
            }
            manager.ChatCreated += new ChatManager.ChatCreatedHandler(HookChat);
            foreach (Chat chat in manager.JidChats.Values.Cast<Chat>().ToList())
            {
                HookChat(chat);
            }
        }

        private void HookChat(Chat chat)
        {
            // the chain each received message passes before it is stored and shown
            chat.AddMessageInterceptor(new MessageImagesInterceptor(chat.Connection));
            chat.AddMessageInterceptor(new SuperMessageImagesInterceptor(chat.Connection));
            if (chat is ChatRoom)
            {
                chat.AddMessageInterceptor(new GroupSystemMessageInterceptor(chat));
                chat.AddMessageInterceptor(new GroupFileInterceptor());
            }
            chat.OnMessageProcessing += message => MessageArrived(chat, message);
            if (chat is P2PChat)
            {
                chat.OnMsgReadBurnProcessing += message => MsgReadBurnArrived(chat, message);
            }
        }

        /// <summary>会话收到一条消息</summary>
        public void MessageArrived(Chat chat, XmppMessage message)
        {
            try
            {
                // the direct (TCP) file transfer's own control messages are not chat messages, nor is a contact's
                // read receipt (the chat has told its window through ContactMsgReaded)
                if (message is MessageReadReceipt || TCPFileManager.ProcessTcpMessage(message))
                {
                    return;
                }
                if (message is BurnedReceiptMessage)
                {
                    BurnedReceiptArrived(chat, (BurnedReceiptMessage)message);
                    return;
                }
                if (message is ReceiptMessage)
                {
                    ReceiptProcessor.GetInstance().ProcessReceipt(chat, (ReceiptMessage)message);
                }
                else if (message is WorkGroupEventNotity)
                {
                    if (ProcessWorkGroupEvent(chat, (WorkGroupEventNotity)message))
                    {
                        return;
                    }
                }
                else if (message is ContactValidation)
                {
                    // a contact's request to add this user (or its answer): kept as a verification, not as a chat message
                    PersonAuthManager.GetInstance().PersonAuthMessage((ContactValidation)message);
                    RaiseVerification(chat, message);
                    return;
                }
                else
                {
                    MessageThreadQueue.GetThreadQueue().Add(chat, message, chat.ConsumeFormOpened || IsOwnMessage(message));
                }

                RaiseMessage(OnRecentlyMessageArrived, chat, message);
                if (chat.ConsumeFormOpened || IsOwnMessage(message))
                {
                    return;
                }
                chat.UnReadQueue.Enqueue(message);
                lock (_chatList)
                {
                    _chatList.Remove(chat);
                    _chatList.Add(chat);
                }
                RaiseMessage(OnMessageArrived, chat, message);
            }
            catch (Exception ex)
            {
                Loger.Error("MessageCenter.MessageArrived", ex);
            }
        }

        /// <summary>
        /// 工作组事件：单聊送来的是入群验证（交给 GroupAuthManager，按验证消息通知），
        /// 群里送来的是成员变动等事件（交给 GroupMessageManager，再按群消息显示）。返回 true 表示不再按聊天消息处理。
        /// </summary>
        private bool ProcessWorkGroupEvent(Chat chat, WorkGroupEventNotity message)
        {
            ChatRoom chatRoom = chat as ChatRoom;
            if (chatRoom != null)
            {
                GroupMessageManager.GetInstance().ProcessGroupEvent(chatRoom, message);
                return false;
            }
            GroupAuthManager.GetInstance().ProcessAuthMessage(message);
            RaiseVerification(chat, message);
            return true;
        }

        /// <summary>验证消息：记入验证消息列表，通知验证窗口和托盘</summary>
        private void RaiseVerification(Chat chat, XmppMessage message)
        {
            GroupAuthManager.GetInstance().AddVerificateMessage(message);
            VerificationMessageArrivedHandler verification = VerificationMessageArrived;
            if (verification != null)
            {
                verification(chat, message);
            }
            GroupAuthorityNotifyHandler notify = OnGroupAuthorityNotify;
            if (notify != null)
            {
                notify(this, new GroupAuthorityNotifyArgs { notify = message });
            }
        }

        /// <summary>单聊收到阅后即焚消息：存库并计数；与该联系人的阅后即焚窗口未打开时排队（会话记为最近收到未读的）并提醒</summary>
        public void MsgReadBurnArrived(Chat chat, XmppMessage message)
        {
            try
            {
                MessageThreadQueue.GetThreadQueue().Add(chat, message, false);
                if (IsOwnMessage(message))
                {
                    return;
                }
                MessageReadBurnManage.GetInstance().MsgReadBurnArrived(chat, message);
                FrmMessageReadBurned burnForm = FrmMessageReadBurned.GetInstance();
                if (burnForm != null && Equals(burnForm.chat, chat))
                {
                    return;
                }
                chat.MessageQueeue.Add(message);
                lock (_chatList)
                {
                    _chatList.Remove(chat);
                    _chatList.Add(chat);
                }
                MsgReadBurnArrivedHandler handler = OnMsgReadBurnArrive;
                if (handler != null)
                {
                    handler(chat, message);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("MessageCenter.MsgReadBurnArrived", ex);
            }
        }

        /// <summary>
        /// 对方已读（开始焚毁）自己发出的阅后即焚消息：自己这边的也焚毁（阅后即焚窗口里的消息控件和本地记录）
        /// </summary>
        private static void BurnedReceiptArrived(Chat chat, BurnedReceiptMessage receipt)
        {
            P2PChat p2pChat = chat as P2PChat;
            MessageBurnedBase burn = null;
            if (p2pChat != null)
            {
                lock (p2pChat.ReadBurnManageList)
                {
                    burn = p2pChat.ReadBurnManageList.OfType<MessageBurnedBase>().FirstOrDefault(b => b.Message != null && b.Message.id == receipt.MessageID);
                }
            }
            if (burn != null)
            {
                MessageBurnedBase.BurnRead(burn, burn.MsgType);
            }
            else
            {
                IMPPDAL.Instance.DelMsgReadBurn(receipt.MessageID);
            }
        }

        /// <summary>直连（TCP）文件到达：窗口已打开则交给窗口，否则按未读消息处理。正文取离线文件的格式
        /// （OFFLINE_FILE_TRANSFER;guid;文件名;大小），接收完成时像离线文件一样记入接收文件并回执给发送方。
        /// 消息 ID 取文件的 guid，发送方和接收完成的记录（TcpReceiverInfo）都按它存：记录只一条，回执落到发送方那条上</summary>
        public void TcpFileMsgArrived(Chat chat, TCPFileMessage message)
        {
            message.id = message.FileGuid;
            message.body = new XmppMessage.Body("OFFLINE_FILE_TRANSFER;" + message.FileGuid + ";" + message.FileName + ";" + message.FileSize);
            if (chat.ConsumeFormOpened)
            {
                Action<XmppMessage> handler = OnTcpMessageArrived;
                if (handler != null)
                {
                    // only the chat's open window (UtilsForm's): every chat window subscribes, and a closed one stays subscribed
                    Forms.frmChatBase open = Framework.Utils.UtilsForm.GetChatOpenForm(chat);
                    foreach (Action<XmppMessage> window in handler.GetInvocationList().Where(h => h.Target == open))
                    {
                        window(message);
                    }
                }
                return;
            }
            MessageArrived(chat, message);
        }

        /// <summary>自己发出了一条消息</summary>
        public void MessageSended(Chat chat, XmppMessage message)
        {
            RaiseMessage(OnMessageSended, chat, message);
        }

        /// <summary>会话窗口打开：它的未读消息已被查看</summary>
        public void MessageConsume(Chat chat)
        {
            if (chat == null)
            {
                return;
            }
            lock (_chatList)
            {
                _chatList.Remove(chat);
            }
            MessageConsumedHandler handler = OnMessageConsumed;
            if (handler != null)
            {
                handler(chat);
            }
        }

        /// <summary>最近收到未读消息的会话，没有时为 null</summary>
        public Chat GetLastChat()
        {
            lock (_chatList)
            {
                return _chatList.Count > 0 ? _chatList[_chatList.Count - 1] : null;
            }
        }

        /// <summary>有未读消息的会话</summary>
        public List<Chat> GetChatList()
        {
            lock (_chatList)
            {
                return new List<Chat>(_chatList);
            }
        }

        /// <summary>未读消息总数</summary>
        public int GetChatMessageCount()
        {
            lock (_chatList)
            {
                return _chatList.Sum(c => c.UnReadQueue.Count + c.MessageQueeue.Count);
            }
        }

        /// <summary>自己（其它终端）发出的同步消息</summary>
        private static bool IsOwnMessage(XmppMessage message)
        {
            return message.from != null && new Jid(message.from).getBareJid() == IMPPManager.Instance.Connection.Jid.getBareJid();
        }

        private static void RaiseMessage(MessageArrivedHandler handler, Chat chat, XmppMessage message)
        {
            if (handler != null)
            {
                handler(chat, message);
            }
        }

        /// <summary>
        /// JSON 消息正文：{"AppId":..,"Title":..,"Body":..,"IsPlugin":..}（群公告、插件消息、通知命令）。
        /// </summary>
        public class JsonMessage
        {
            public string AppId { get; set; }

            public string Title { get; set; }

            public string Body { get; set; }

            public string IsPlugin { get; set; }
        }

        /// <summary>
        /// 超级消息（富文本卡片）：正文含 superMessage XML（可能在 JSON 的 Body 里）。
        /// </summary>
        public static class SuperManager
        {
            public static bool CheckSuperMessage(string text)
            {
                return !string.IsNullOrEmpty(text) && text.Contains("<superMessage");
            }
        }

        /// <summary>群的类型（群 JID 的前缀）</summary>
        public enum SysGroup
        {
            /// <summary>工作组</summary>
            RESERVED,
            /// <summary>讨论组</summary>
            INSTANT
        }

        /// <summary>工作组验证消息的弹窗文字</summary>
        public class WorkGroupEventMessage : MessageTranslate
        {
            public override void ResolveMessage(Chat chat, XmppMessage message)
            {
                base.ResolveMessage(chat, message);
                AlertMessage = "[工作组消息]" + message.body.text;
            }
        }

        /// <summary>阅后即焚消息的弹窗文字：不显示内容</summary>
        public class BurnAfterReadMessage : MessageTranslate
        {
            public override void ResolveMessage(Chat chat, XmppMessage message)
            {
                base.ResolveMessage(chat, message);
                AlertMessage = "[阅后即焚消息]";
            }
        }
    }
}
