/*
 * Serves as the shared base of the video call packets. Each instance is a normal-type XmppMessage
 * with no body, and it stores the function string that each subclass writes into its func
 * attribute.
 */
using com.vision.smack.packet;

namespace com.vision.smack.videoChat
{
    public class VideoChatBaseMessage : XmppMessage
    {
        protected string m_function;

        public VideoChatBaseMessage(string p_id, string p_from, string p_to, string function)
            : base(p_id, p_from, p_to, "normal") 
        {
            this.m_function = function;
            this.body = null;
        }

        public string getFunc()
        {
            return this.m_function;
        }
    }
}
