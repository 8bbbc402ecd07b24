using System;
using System.Collections.Generic;
using System.Linq;
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Client.Business.SystemMessage;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.control.MessageCenter
{
    /// <summary>消息到达（会话窗口未打开时）</summary>
    public delegate void MessageArrivedHandler(Chat pChat, XmppMessage pMessage);

    /// <summary>阅后即焚消息到达（阅后即焚窗口未打开时）</summary>
    public delegate void MsgReadBurnArrivedHandler(Chat pChat, XmppMessage pMessage);

    /// <summary>会话的未读消息已被取走（会话窗口打开，或提醒被点击）</summary>
    public delegate void MessageConsumedHandler(Chat pChat);

    /// <summary>工作组验证消息到达</summary>
    public delegate void VerificationMessageArrivedHandler(Chat pChat, XmppMessage pMessage);

    /// <summary>
    /// 消息中心：登录后接管单聊与群聊的全部会话，会话窗口未打开时把收到的消息留在会话的队列中，
    /// 按到达顺序记下有未读消息的会话，并通知托盘闪烁、最近联系人、工作组列表和消息提醒；
    /// 窗口打开或提醒被点击时由 MessageConsume 取走。
    /// </summary>
    public class MessageCenter
    {
        /// <summary>有未读消息的会话，按最后一条消息的到达顺序排列</summary>
        private readonly List<Chat> _chatList = new List<Chat>();
        private readonly object _lock = new object();

        public event MessageArrivedHandler OnMessageArrived;
        public event MessageArrivedHandler OnRecentlyMessageArrived;
        public event MessageArrivedHandler OnMessageSended;
        public event MsgReadBurnArrivedHandler OnMsgReadBurnArrive;
        public event MessageConsumedHandler OnMessageConsumed;
        public event VerificationMessageArrivedHandler VerificationMessageArrived;
        public event GroupAuthorityNotifyHandler OnGroupAuthorityNotify;
        public event Action<XmppMessage> OnTcpMessageArrived;

        public MessageCenter()
        {
            Attach(IMPPManager.Instance.P2PChatManager);
            Attach(IMPPManager.Instance.MucManager);
        }

        private void Attach(ChatManager manager)
        {
            if (manager == null)
            {
                return;
            }
            manager.ChatCreated += new ChatManager.ChatCreatedHandler(Manager_ChatCreated);
            foreach (Chat chat in manager.JidChats.Values.Cast<Chat>().ToList())
            {
                Manager_ChatCreated(chat);
            }
        }

        private void Manager_ChatCreated(Chat chat)
        {
            chat.OnMessageProcessing += (message) => Chat_OnMessageProcessing(chat, message);
            chat.OnMsgReadBurnProcessing += (message) => Chat_OnMsgReadBurnProcessing(chat, message);
        }

        /// <summary>
        /// 会话收到消息：窗口已打开时由窗口处理；否则消息留在队列中等窗口打开后推送
        /// </summary>
        private void Chat_OnMessageProcessing(Chat chat, XmppMessage message)
        {
            try
            {
                RaiseArrived(OnRecentlyMessageArrived, chat, message);
                if (chat.ConsumeFormOpened)
                {
                    return;
                }
                chat.MessageQueeue.Add(message);
                AddChat(chat);
                RaiseArrived(OnMessageArrived, chat, message);
            }
            catch (Exception ex)
            {
                Loger.Error("MessageCenter-OnMessageProcessing", ex);
            }
        }

        private void Chat_OnMsgReadBurnProcessing(Chat chat, XmppMessage message)
        {
            try
            {
                if (chat.ConsumeFormOpened)
                {
                    return;
                }
                chat.MessageQueeue.Add(message);
                AddChat(chat);
                MsgReadBurnArrivedHandler handler = OnMsgReadBurnArrive;
                if (handler != null)
                {
                    handler(chat, message);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("MessageCenter-OnMsgReadBurnProcessing", ex);
            }
        }

        private static void RaiseArrived(MessageArrivedHandler handler, Chat chat, XmppMessage message)
        {
            if (handler != null)
            {
                handler(chat, message);
            }
        }

        private void AddChat(Chat chat)
        {
            lock (_lock)
            {
                _chatList.Remove(chat);
                _chatList.Add(chat);
            }
        }

        /// <summary>
        /// 直连文件到达：单聊窗口打开时交给窗口，否则作为一条未读消息
        /// </summary>
        public void TcpFileMsgArrived(Chat chat, XmppMessage message)
        {
            if (chat.ConsumeFormOpened)
            {
                Action<XmppMessage> handler = OnTcpMessageArrived;
                if (handler != null)
                {
                    handler(message);
                }
                return;
            }
            chat.MessageQueeue.Add(message);
            AddChat(chat);
            RaiseArrived(OnRecentlyMessageArrived, chat, message);
            RaiseArrived(OnMessageArrived, chat, message);
        }

        /// <summary>
        /// 取走会话的未读提醒
        /// </summary>
        public void MessageConsume(Chat chat)
        {
            if (chat == null)
            {
                return;
            }
            bool removed;
            lock (_lock)
            {
                removed = _chatList.Remove(chat);
            }
            MessageConsumedHandler handler = OnMessageConsumed;
            if (removed && handler != null)
            {
                handler(chat);
            }
        }

        /// <summary>
        /// 最后收到消息的会话，没有未读时为 null
        /// </summary>
        public Chat GetLastChat()
        {
            lock (_lock)
            {
                return _chatList.Count == 0 ? null : _chatList[_chatList.Count - 1];
            }
        }

        /// <summary>
        /// 有未读消息的会话（按到达顺序）
        /// </summary>
        public List<Chat> GetChatList()
        {
            lock (_lock)
            {
                return new List<Chat>(_chatList);
            }
        }

        /// <summary>
        /// 未读消息总数
        /// </summary>
        public int GetChatMessageCount()
        {
            lock (_lock)
            {
                return _chatList.Sum(c => c.MessageQueeue.Count);
            }
        }
    }
}
