/*
 * Decides whether an incoming verification message duplicates one already in a list; when it does,
 * the stored entry is updated in place from the new message and true is returned.
 */
#region using

using com.vision.smack.muc.packet;
using System.Collections.Generic;

#endregion

namespace IMPP.Client.Business.WorkGroupManage
{
    public class WorkGroupVerificationUtil
    {
        public static bool Exists(com.vision.smack.packet.XmppMessage message, List<com.vision.smack.packet.XmppMessage> messageList)
        {
            for (int i = 0; i < messageList.Count; i++)
            {
                // A work-group event matches on the same Target and the same sender bare Jid, so
                // resources are ignored: "a@h/x" and "a@h/y" match.
                if (messageList[i].GetType() == message.GetType() && message.GetType() == typeof(WorkGroupEventNotity) && (message as WorkGroupEventNotity).Target == (messageList[i] as WorkGroupEventNotity).Target && new com.vision.smack.Jid((message as WorkGroupEventNotity).from).getBareJid() == new com.vision.smack.Jid((messageList[i] as WorkGroupEventNotity).from).getBareJid())
                {
                    // A matching sender and target with a different group returns false at once,
                    // ending the search even if a later entry would match.
                    if ((message as WorkGroupEventNotity).GroupJid != (messageList[i] as WorkGroupEventNotity).GroupJid)
                    {
                        return false;
                    }
                    (messageList[i] as WorkGroupEventNotity).Params = (message as WorkGroupEventNotity).Params;
                    (messageList[i] as WorkGroupEventNotity).SendTime = (message as WorkGroupEventNotity).SendTime;
                    (messageList[i] as WorkGroupEventNotity).Sessionid = (message as WorkGroupEventNotity).Sessionid;
                    return true;
                }
                // A contact validation matches on the sender's bare Jid alone.
                if (messageList[i].GetType() == message.GetType() && message.GetType() == typeof(com.vision.smack.packet.ContactValidation) && new com.vision.smack.Jid((message as com.vision.smack.packet.ContactValidation).from).getBareJid() == new com.vision.smack.Jid((messageList[i] as com.vision.smack.packet.ContactValidation).from).getBareJid())
                {
                    (messageList[i] as com.vision.smack.packet.ContactValidation).Information = (message as com.vision.smack.packet.ContactValidation).Information;
                    (messageList[i] as com.vision.smack.packet.ContactValidation).SendTime = (message as com.vision.smack.packet.ContactValidation).SendTime;
                    (messageList[i] as com.vision.smack.packet.ContactValidation).Sessionid = (message as com.vision.smack.packet.ContactValidation).Sessionid;
                    return true;
                }
            }
            // Reached when the list is empty, when nothing matches, or when the message is of any
            // other type.
            return false;
        }
    }
}
