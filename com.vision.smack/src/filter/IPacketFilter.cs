using com.vision.smack.packet;

namespace com.vision.smack.filter
{
    /// <summary>
    /// 包过滤器：PacketCollector 只收集 accept 为 true 的包。
    /// </summary>
    public interface IPacketFilter
    {
        bool accept(Packet packet);
    }
}
