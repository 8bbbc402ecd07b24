using com.vision.smack.packet;

namespace IMPP.Client
{
    /// <summary>A window that takes the messages of its chat.</summary>
    public interface IChatMessageListener
    {
        void proccessChatMessage(XmppMessage xmppMessage);
    }
}
