/*
 * Alert for a file-received notice: it quotes the message body as the file name. Like
 * FileCancelMessage, it sets the resolver's notify type to Ignore in a ChatRoom whose
 * Extend.StopDocInfoSet is true.
 */
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Client.Business.RosterRemarks;


namespace IMPP.Client.Business.MessageAlert
{
    public class FileSucessMessage : MessageTranslate
    {
        public override void ResolveMessage(com.vision.smack.Chat chat, com.vision.smack.packet.XmppMessage message)
        {
            base.ResolveMessage(chat, message);

            string alertMessage = string.Empty;

			// The whole body is inserted unchanged, without the field splitting that FileMessage
			// applies.
			alertMessage = string.Format("对方已成功接收了您发送的文件\"{0}\"", message.body.text);
            AlertMessage = alertMessage;


            if (chat is ChatRoom && ((ChatRoom)chat).Extend.StopDocInfoSet)
            {
                this.Resolver.NotifyType = NotifyType.Ignore;
            }
        }
    }
}
