using System.Collections.Generic;
using System.Threading;
using com.vision.smack.filter;
using com.vision.smack.packet;

namespace com.vision.smack
{
    /// <summary>
    /// 包收集器：登记在连接上，收集过滤器接受的包；用于等待某个请求（按ID）的应答。
    /// </summary>
    public class PacketCollector
    {
        private readonly XMPPConnection _connection;
        private readonly IPacketFilter _filter;
        private readonly int _timeout;
        private readonly Queue<Packet> _results = new Queue<Packet>();
        private bool _cancelled;

        /// <summary>
        /// 创建后立即登记，所以应在发送请求之前创建。
        /// </summary>
        /// <param name="p_timeout">nextResult 的最长等待时间（毫秒）</param>
        public PacketCollector(XMPPConnection p_conn, IPacketFilter p_filter, int p_timeout)
        {
            _connection = p_conn;
            _filter = p_filter;
            _timeout = p_timeout;
            _connection.addPacketCollector(this);
        }

        /// <summary>
        /// 由 PacketReader 调用：过滤器接受时收下该包，并唤醒等待者。
        /// </summary>
        public void processPacket(Packet p_packet)
        {
            if (p_packet == null || _filter == null || !_filter.accept(p_packet))
            {
                return;
            }
            lock (_results)
            {
                if (!_cancelled)
                {
                    _results.Enqueue(p_packet);
                    Monitor.PulseAll(_results);
                }
            }
        }

        /// <summary>
        /// 取出下一个收集到的包，最多等待超时时间；超时返回 null。
        /// </summary>
        public Packet nextResult()
        {
            lock (_results)
            {
                if (_results.Count == 0 && !_cancelled)
                {
                    Monitor.Wait(_results, _timeout);
                }
                return _results.Count > 0 ? _results.Dequeue() : null;
            }
        }

        /// <summary>
        /// 取消收集，从连接上注销。
        /// </summary>
        public void cancel()
        {
            lock (_results)
            {
                _cancelled = true;
                Monitor.PulseAll(_results);
            }
            _connection.removePacketCollector(this);
        }
    }
}
