using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using com.vision.smack.packet;
using com.vision.smack.util;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack
{
    /// <summary>
    /// 包读取器：XmppCore 收到的原始节（message/iq/presence 文本）在这里排队，由一个后台线程逐个
    /// 用 PacketUtils 解析，先交给等待应答的 PacketCollector，再交给连接上的全部 IPacketListener。
    /// </summary>
    public class PacketReader
    {
        /// <summary>记住的已发送消息ID个数上限。</summary>
        private const int RepeatIdLimit = 500;

        private readonly XMPPConnection _connection;
        private readonly Queue<string> _queue = new Queue<string>();
        private readonly Queue<string> _repeatIdOrder = new Queue<string>();
        private readonly HashSet<string> _repeatIds = new HashSet<string>();
        private Thread _worker;
        private bool _exit;

        public PacketReader(XMPPConnection p_conn)
        {
            _connection = p_conn;
        }

        /// <summary>
        /// 登录后已处理过收到的包；连接出错时由连接置回 false。
        /// </summary>
        public bool Processed { get; set; }

        /// <summary>
        /// 启动处理线程。
        /// </summary>
        public void proccess()
        {
            lock (_queue)
            {
                _exit = false;
                if (_worker != null && _worker.IsAlive)
                {
                    return;
                }
                _worker = new Thread(Run) { IsBackground = true, Name = "PacketReader" };
                _worker.Start();
            }
        }

        /// <summary>
        /// 收到一个原始节。
        /// </summary>
        public void add(string p_raw)
        {
            if (string.IsNullOrEmpty(p_raw))
            {
                return;
            }
            lock (_queue)
            {
                _queue.Enqueue(p_raw);
                Monitor.Pulse(_queue);
            }
        }

        /// <summary>
        /// 停止处理线程；未处理的节丢弃。
        /// </summary>
        public void Exit()
        {
            lock (_queue)
            {
                _exit = true;
                _queue.Clear();
                Monitor.PulseAll(_queue);
            }
        }

        /// <summary>
        /// 记下自己发出的消息ID：服务器回送的同ID消息（如群消息回显）不再当作新消息处理。
        /// </summary>
        public void AddRepeatMessageID(string p_id)
        {
            if (string.IsNullOrEmpty(p_id))
            {
                return;
            }
            lock (_repeatIds)
            {
                if (_repeatIds.Add(p_id))
                {
                    _repeatIdOrder.Enqueue(p_id);
                    if (_repeatIdOrder.Count > RepeatIdLimit)
                    {
                        _repeatIds.Remove(_repeatIdOrder.Dequeue());
                    }
                }
            }
        }

        private bool IsRepeat(XmppMessage p_message)
        {
            if (p_message.id == null || p_message.IsACKMessage)
            {
                return false;
            }
            // only the echo of one's own message (a room reflecting it, or one's own other session) repeats it:
            // a contact's answer may carry the id of the request it answers
            string from = p_message.from == null ? "" : new Jid(p_message.from).getBareJid();
            bool echo = from.Contains("@conference.") || (_connection.Jid != null && from == _connection.Jid.getBareJid());
            lock (_repeatIds)
            {
                return echo && _repeatIds.Contains(p_message.id);
            }
        }

        private void Run()
        {
            while (true)
            {
                string raw;
                lock (_queue)
                {
                    while (_queue.Count == 0 && !_exit)
                    {
                        Monitor.Wait(_queue);
                    }
                    if (_exit)
                    {
                        return;
                    }
                    raw = _queue.Dequeue();
                }
                try
                {
                    Dispatch(raw);
                }
                catch (Exception ex)
                {
                    Loger.Error("PacketReader", ex);
                }
            }
        }

        private void Dispatch(string p_raw)
        {
            if (_connection.IsSdk)
            {
                _connection.OnRaiseReceiveSDKMessage(p_raw);
            }
            Packet packet = Parse(p_raw);
            if (packet == null)
            {
                return;
            }
            XmppMessage message = packet as XmppMessage;
            if (message != null)
            {
                if (IsRepeat(message))
                {
                    return;
                }
                _connection.offLineMessage.UpdateMessageVersion(message.MsgVersion);
            }

            foreach (PacketCollector collector in _connection.getPacketCollectors())
            {
                collector.processPacket(packet);
            }
            ArrayList listeners = _connection.getPacketListeners();
            object[] copy;
            lock (listeners.SyncRoot)
            {
                copy = listeners.ToArray();
            }
            foreach (IPacketListener listener in copy)
            {
                try
                {
                    listener.ProccessPacket(packet);
                }
                catch (Exception ex)
                {
                    Loger.Error(listener.GetType().Name + "-ProccessPacket", ex);
                }
            }
            Processed = true;
        }

        /// <summary>
        /// 按根元素选解析器。message 依次试：多人音视频房间消息、通知命令、应用消息、自定义命令，都不是时按普通消息解析。
        /// </summary>
        private Packet Parse(string p_raw)
        {
            string root = RootName(p_raw);
            switch (root)
            {
                case "message":
                    Packet packet = PacketUtils.ParseAVRoomMessage(p_raw);
                    if (packet == null)
                    {
                        packet = PacketUtils.paserCommand(p_raw);
                    }
                    if (packet == null)
                    {
                        packet = PacketUtils.paserPluginMessage(p_raw);
                    }
                    if (packet == null)
                    {
                        packet = PacketUtils.paserCoustomCommand(p_raw);
                    }
                    if (packet == null)
                    {
                        packet = PacketUtils.paserMessage(p_raw, _connection);
                    }
                    return packet;
                case "iq":
                    return PacketUtils.parserIQ(p_raw);
                case "presence":
                    return PacketUtils.paserPresence(p_raw);
                default:
                    return null;
            }
        }

        private static string RootName(string p_raw)
        {
            int start = p_raw.IndexOf('<');
            while (start >= 0 && start + 1 < p_raw.Length && (p_raw[start + 1] == '?' || p_raw[start + 1] == '!'))
            {
                start = p_raw.IndexOf('<', start + 1);
            }
            if (start < 0)
            {
                return string.Empty;
            }
            int end = start + 1;
            while (end < p_raw.Length && !char.IsWhiteSpace(p_raw[end]) && p_raw[end] != '>' && p_raw[end] != '/')
            {
                end++;
            }
            return p_raw.Substring(start + 1, end - start - 1);
        }
    }
}
