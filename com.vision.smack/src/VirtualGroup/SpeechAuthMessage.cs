/*
 * Holds an auth type and a group jid next to a body given by the caller. This class writes neither
 * property into XML and declares no child XML of its own.
 */
using com.vision.smack.packet;

namespace com.vision.smack.VirtualGroup
{
    public class SpeechAuthMessage : XmppMessage
    {
        public string AuthType { get; set; }

        public string GroupJid { get; set; }

        public SpeechAuthMessage(string p_id, string p_from, string p_to, string p_type, XmppMessage.Body p_body)
            : base(p_id, p_from, p_to, p_type)
        {
            this.body = p_body;
        }
    }
}
