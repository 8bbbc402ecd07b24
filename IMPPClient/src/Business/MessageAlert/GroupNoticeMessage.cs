/*
 * Alert text for a group notice, naming the member who posted it.
 */
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Client.utils;
using IMPP.Common;
using System.Linq;
using IMPP.Client.Business.RosterRemarks;


namespace IMPP.Client.Business.MessageAlert
{
    public class GroupNoticeMessage : MessageTranslate
    {
        public override void ResolveMessage(com.vision.smack.Chat chat, com.vision.smack.packet.XmppMessage message)
        {
            base.ResolveMessage(chat, message);
           // The resource part of the sender address is itself a JID, so it is parsed a second
           // time. Its bare form is passed to the roster-remarks lookup to get a display name,
           // with an empty fallback.
           Jid jid = new Jid(new Jid( message.from).Resource);

            string toChatName = string.Empty;
            toChatName = RosterRemarksManager.GetSubStringRosterRemarks(jid.getBareJid(), string.Empty);

            AlertMessage = toChatName + "：发布了一条公告";
        }
    }
}
