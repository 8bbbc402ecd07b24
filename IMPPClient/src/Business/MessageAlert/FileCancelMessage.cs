/*
 * Alert for a file-cancel notice: it quotes the message body as the file name. In a ChatRoom whose
 * Extend.StopDocInfoSet flag is on, it also sets the resolver's notify type to Ignore.
 */
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Client.Business.RosterRemarks;


namespace IMPP.Client.Business.MessageAlert
{
    public class FileCancelMessage : MessageTranslate
    {
        public override void ResolveMessage(com.vision.smack.Chat chat, com.vision.smack.packet.XmppMessage message)
        {
            base.ResolveMessage(chat, message);

            string alertMessage = string.Empty;

			alertMessage = string.Format("对方已取消接收您发送的文件\"{0}\"", message.body.text);
            AlertMessage = alertMessage;

            // Only room chats are checked, so a P2P chat keeps whatever notify type the resolver
            // already had.
            if (chat is ChatRoom && ((ChatRoom)chat).Extend.StopDocInfoSet)
            {
                this.Resolver.NotifyType = NotifyType.Ignore;
            }
        }
    }
}
