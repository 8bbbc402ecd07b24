/*
 * Turns a file-transfer message into a short alert holding the file's name, with the same ChatRoom
 * StopDocInfoSet ignore rule as the cancel and success alerts.
 */
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.utils;
using IMPP.Common;
using System;
using IMPP.Client.Business.RosterRemarks;


namespace IMPP.Client.Business.MessageAlert
{
    public class FileMessage : MessageTranslate
    {
        public override void ResolveMessage(com.vision.smack.Chat chat, com.vision.smack.packet.XmppMessage message)
        {
            base.ResolveMessage(chat, message);

            // The body is a semicolon-separated record and its third field is shown: for
            // "a;b;report.pdf" the alert is "<文件>report.pdf". A body with fewer than three fields
            // throws IndexOutOfRangeException here.
            AlertMessage = "<文件>" + message.body.text.Split(';')[2];

            if (chat is ChatRoom && ((ChatRoom)chat).Extend.StopDocInfoSet)
            {
                this.Resolver.NotifyType = NotifyType.Ignore;
            }
        }
    }
}
