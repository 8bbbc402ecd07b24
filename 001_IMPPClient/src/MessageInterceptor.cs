using com.vision.smack.packet;

namespace IMPP.Client
{
    /// <summary>
    /// A step of the chain a received message passes before it is shown: an interceptor may rewrite
    /// the message (download its pictures, word a group event) or mark it not to be shown.
    /// </summary>
    public interface MessageInterceptor
    {
        void Intercept(XmppMessage message);
    }
}
