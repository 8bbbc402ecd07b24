using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using com.vision.smack.filetransfer;
using com.vision.smack.packet;

namespace com.vision.smack
{
    /// <summary>
    /// 消息拦截器：会话收到的消息交给窗口和消息中心之前依次经过会话的拦截器，拦截器可改写消息（下载图片、改写群事件文字）或标记不显示。
    /// </summary>
    public interface MessageInterceptor
    {
        void Intercept(XmppMessage message);
    }

    /// <summary>
    /// 会话基类（单聊 P2PChat、群聊 ChatRoom）：发送消息，接收由会话管理器分发来的消息。
    /// 没有窗口监听 OnMessageProcessing 时，收到的消息留在 MessageQueeue 中，窗口打开后由 PushMessageManual 推送。
    /// </summary>
    public abstract class Chat
    {
        public delegate void OnMessageProcessingHandler(XmppMessage xmppMessage);

        private readonly List<FileRecv> _fileRecvs = new List<FileRecv>();

        private readonly List<MessageInterceptor> _messageInterceptors = new List<MessageInterceptor>();

        protected Chat(XMPPConnection p_conn)
        {
            Connection = p_conn;
            MessageQueeue = new BlockingCollection<XmppMessage>();
            UnReadQueue = new ConcurrentQueue<XmppMessage>();
            ReadedSyncList = new List<string>();
            UnreadMsgList = new List<XmppMessage>();
            FetchBackedFileIDS = ArrayList.Synchronized(new ArrayList());
        }

        public XMPPConnection Connection { get; private set; }

        /// <summary>当前用户</summary>
        public Jid myJid
        {
            get { return Connection.Jid; }
        }

        /// <summary>对方（单聊的联系人）</summary>
        public Jid OtherJid { get; set; }

        /// <summary>未被窗口取走的消息</summary>
        public BlockingCollection<XmppMessage> MessageQueeue { get; private set; }

        /// <summary>未读消息</summary>
        public ConcurrentQueue<XmppMessage> UnReadQueue { get; private set; }

        public string description { get; set; }

        /// <summary>会话窗口已加载完毕</summary>
        public bool LoadMultiPanelCompulete { get; set; }

        /// <summary>会话窗口已打开（打开期间消息由窗口直接消费）</summary>
        public bool ConsumeFormOpened { get; set; }

        /// <summary>会话窗口是当前活动窗口</summary>
        public bool CurFormFocused { get; set; }

        /// <summary>收到的消息（窗口在前台时收到的也在内）；窗口激活、失去焦点、最大化、发送或关闭时按最后一条的版本发已读回执。</summary>
        public List<XmppMessage> UnreadMsgList { get; private set; }

        /// <summary>已被撤回的文件消息ID</summary>
        public ArrayList FetchBackedFileIDS { get; private set; }

        /// <summary>收到过对方的 ralderia 转发消息（窗口打开时清除）</summary>
        public bool IsRaldeRiaTransferReceipted { get; set; }

        /// <summary>收到阅后即焚消息</summary>
        public event OnMessageProcessingHandler OnMsgReadBurnProcessing;

        /// <summary>把阅后即焚消息交给 OnMsgReadBurnProcessing；无人监听时返回 false。</summary>
        protected bool RaiseMsgReadBurnProcessing(XmppMessage p_message)
        {
            OnMessageProcessingHandler handler = OnMsgReadBurnProcessing;
            if (handler == null)
            {
                return false;
            }
            handler(p_message);
            return true;
        }

        /// <summary>收到一条消息</summary>
        public event OnMessageProcessingHandler OnMessageProcessing;

        /// <summary>对方已读（参数：已读时间戳，已读类型）</summary>
        public event Action<string, string> ContactMsgReaded;

        /// <summary>服务器已收到自己发出的消息（参数：消息ID，发送时间）</summary>
        public event Action<string, string> SendMsgReceipt;

        /// <summary>无人监听 ContactMsgReaded 时收到的已读时间戳，窗口打开后补发。</summary>
        public List<string> ReadedSyncList { get; private set; }

        internal void OnContactMsgReaded(string p_stamp, string p_type)
        {
            Action<string, string> handler = ContactMsgReaded;
            if (handler != null)
            {
                handler(p_stamp, p_type);
            }
            else
            {
                ReadedSyncList.Add(p_stamp);
            }
        }

        internal void OnSendMsgReceipt(string p_msgId, string p_sendTime)
        {
            Action<string, string> handler = SendMsgReceipt;
            if (handler != null)
            {
                handler(p_msgId, p_sendTime);
            }
        }

        /// <summary>
        /// 由会话管理器调用：接受的消息交给 OnMessageProcessing；无人监听时放入 MessageQueeue。
        /// </summary>
        public virtual void ProcessMessage(XmppMessage p_message)
        {
            if (!IsAcceptRecvMessage(p_message))
            {
                return;
            }
            InterceptMessage(p_message);
            lock (UnreadMsgList)
            {
                UnreadMsgList.Add(p_message);
            }
            OnMessageProcessingHandler handler = OnMessageProcessing;
            if (handler != null)
            {
                handler(p_message);
            }
            else
            {
                MessageQueeue.Add(p_message);
            }
        }

        /// <summary>
        /// 把 MessageQueeue 中积压的消息推给 OnMessageProcessing（窗口打开后调用）。
        /// </summary>
        public void PushMessageManual()
        {
            OnMessageProcessingHandler handler = OnMessageProcessing;
            if (handler == null)
            {
                return;
            }
            XmppMessage message;
            while (MessageQueeue.TryTake(out message))
            {
                handler(message);
            }
        }

        /// <summary>加一个拦截器，收到的消息按加入的顺序经过各拦截器。</summary>
        public void AddMessageInterceptor(MessageInterceptor p_interceptor)
        {
            lock (_messageInterceptors)
            {
                _messageInterceptors.Add(p_interceptor);
            }
        }

        /// <summary>让收到的消息依次经过会话的拦截器。</summary>
        protected void InterceptMessage(XmppMessage p_message)
        {
            MessageInterceptor[] interceptors;
            lock (_messageInterceptors)
            {
                interceptors = _messageInterceptors.ToArray();
            }
            foreach (MessageInterceptor interceptor in interceptors)
            {
                interceptor.Intercept(p_message);
            }
        }

        public virtual Boolean IsAcceptRecvMessage(XmppMessage p_message)
        {
            return true;
        }

        public abstract void sendMessage(String p_message);

        public abstract XmppMessage sendMessage(String p_subject, String p_message, bool p_isReceipt = false, string guid = null);

        public abstract XmppMessage sendFileMessage(String p_message, FileTransferType p_type, string guid = null, bool p_isReceipt = false, XmppMessageType messageType = XmppMessageType.None);

        /// <summary>发送一条已构造好的消息。</summary>
        public void SendXmppMessage(XmppMessage p_message)
        {
            SendMessage(p_message);
        }

        public XmppMessage SendMessage(XmppMessage p_message)
        {
            Connection.send(p_message.toXML());
            return p_message;
        }

        /// <summary>关闭会话：不再向窗口推送消息。</summary>
        public virtual void Exit()
        {
            OnMessageProcessing = null;
        }

        public virtual void addFileRecv(FileRecv _f)
        {
            lock (_fileRecvs)
            {
                _fileRecvs.Add(_f);
            }
        }

        public virtual FileRecv getFileRecv(FileTransferRequest p_request)
        {
            lock (_fileRecvs)
            {
                return _fileRecvs.Find(f => f.fileTransferRequest != null && f.fileTransferRequest.sid == p_request.sid);
            }
        }

        public virtual void removeFileRecv(FileTransferRequest p_request)
        {
            lock (_fileRecvs)
            {
                _fileRecvs.RemoveAll(f => f.fileTransferRequest != null && f.fileTransferRequest.sid == p_request.sid);
            }
        }
    }
}
