/*
 * A single background consumer passes queued chat messages to MessageManager.MessageParsing one at
 * a time. The first GetThreadQueue call creates the instance and starts its thread. Add enqueues
 * from any thread, and ProccessThread blocks on Take until an item arrives. Because one thread
 * drains the queue, messages are parsed in the order they were added. A failure on one item is
 * logged and the loop goes on.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Core.MessageEngine
{
    /// <summary>
    /// 线程队列（单例，全局唯一）
    /// </summary>
    public class MessageThreadQueue
    {
        /// <summary>
        /// Holds the three arguments of one MessageParsing call.
        /// </summary>
        public class ChatAndMessage
        {
            public com.vision.smack.Chat Chat { get; set; }

            public com.vision.smack.packet.XmppMessage Message { get; set; }

            public bool ReadState { get; set; }

            public ChatAndMessage(com.vision.smack.Chat chat, com.vision.smack.packet.XmppMessage xmppMsg, bool readState)
            {
                this.Chat = chat;
                this.Message = xmppMsg;
                this.ReadState = readState;
            }
        }


        /// <summary>
        /// Unbounded, so TryAdd in Add never waits for capacity.
        /// </summary>
        private BlockingCollection<ChatAndMessage> _queue=new BlockingCollection<ChatAndMessage>();

        /// <summary>
        /// ProccessThread loops while this is true.
        /// </summary>
        private bool _isRead=true;

        private static MessageThreadQueue _messageThread = null;
        private static bool isFirstLoad = true;

        private MessageThreadQueue()
        {
            if (isFirstLoad)
            {
                isFirstLoad = false;
            }
        }

        /// <summary>
        /// 读取线程
        /// </summary>
        private void Start()
        {
            // IsBackground lets the application exit while this thread is blocked in Take.
            new Thread(this.ProccessThread) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 获取线程队列列表
        /// </summary>
        /// <returns></returns>
        public static MessageThreadQueue GetThreadQueue()
        {
            if (_messageThread == null)
            {
                _messageThread = new MessageThreadQueue();
                _messageThread.Start();
            }
            return _messageThread;
        }


        /// <summary>
        /// 添加操作
        /// </summary>
        /// <param name="chat">聊天对象</param>
        /// <param name="xmppMessage">消息</param>
        public void Add(com.vision.smack.Chat chat, com.vision.smack.packet.XmppMessage xmppMessage, bool readState = false)
        {
            try
            {
                // readState defaults to false unless the caller says otherwise.
                _queue.TryAdd(new ChatAndMessage(chat, xmppMessage, readState));
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 读取线程
        /// </summary>
        public void ProccessThread()
        {
            // This is declared outside the loop so the catch can log it. If Take itself throws, it
            // still holds the previous item's message.
            com.vision.smack.packet.XmppMessage xmppMessage = null;
            while (this._isRead)
            {
                try
                {
                    //队列中无数据时使该线程处于阻塞状态
                    ChatAndMessage chatAndMessage = _queue.Take();
                    if (chatAndMessage == null)
                    {
                        continue;
                    }
                    xmppMessage = chatAndMessage.Message;
                    com.vision.smack.Chat chat = chatAndMessage.Chat;
                    bool readState = chatAndMessage.ReadState;
                    MessageManager.MessageParsing(chat, xmppMessage, readState);
                }
                catch (Exception error)
                {
                    string errorInfo;
                    if (xmppMessage!=null)
                    {
                        // body may be null, so its text is only read when a body is present.
                        errorInfo = string.Format("消息存储到小数据库错误from:{0};to:{1},body:{2}", xmppMessage.from, xmppMessage.to, xmppMessage.body != null ? xmppMessage.body.text : null);
                    }
                    else
                    {
                        errorInfo = "消息存储到小数据库错误";
                    }
                    Loger.Error(errorInfo, error);
                }
            }
        }
    }
}
