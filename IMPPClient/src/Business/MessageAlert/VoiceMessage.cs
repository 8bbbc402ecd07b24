/*
 * Alert for a voice message: the base conversion runs first, then its text is replaced by a fixed
 * label, so the body never appears in the alert.
 */
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Client.Business.RosterRemarks;


namespace IMPP.Client.Business.MessageAlert
{
    public class VoiceMessage : MessageTranslate
    {
        public override void ResolveMessage(com.vision.smack.Chat chat, com.vision.smack.packet.XmppMessage message)
        {
            base.ResolveMessage(chat, message);

            AlertMessage = "<语音消息>";
        }
    }
}
