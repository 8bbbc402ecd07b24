using com.vision.smack.packet;

namespace com.vision.smack
{
    /// <summary>
    /// 包监听器：PacketReader 把每个解析出的包交给连接上登记的全部监听器。
    /// </summary>
    public interface IPacketListener
    {
        void ProccessPacket(Packet p_packet);
    }
}
