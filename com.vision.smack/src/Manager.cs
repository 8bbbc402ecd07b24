using com.vision.smack.packet;

namespace com.vision.smack
{
    /// <summary>
    /// 管理器基类：构造时在连接上登记为包监听器，收到的每个包都交给 ProccessPacket。
    /// </summary>
    public abstract class Manager : IPacketListener
    {
        protected Manager(XMPPConnection p_conn)
        {
            Connection = p_conn;
            Connection.addPacketListener(this);
        }

        public XMPPConnection Connection { get; private set; }

        public virtual void ProccessPacket(Packet p_packet)
        {
        }
    }
}
