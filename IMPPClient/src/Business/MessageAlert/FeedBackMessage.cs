/*
 * Builds the alert text for a receipt message. It looks up the stored outgoing message by the
 * receipt's message ID to get that message's time, resolves the sender's display name from the
 * user cache, and formats both into one sentence.
 */
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Client.Framework.Configuration;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Model.ChatRecord;

using System;
using System.Linq;
using System.Windows.Forms;
using IMPP.Helper.Utils;
using IMPP.Client.Business.RosterRemarks;


namespace IMPP.Client.Business.MessageAlert
{
    public class FeedBackMessage : MessageTranslate
    {
        public override void ResolveMessage(com.vision.smack.Chat chat, com.vision.smack.packet.XmppMessage message)
        {
            base.ResolveMessage(chat, message);

            string alertMeassage = string.Empty;

            int indexStr = 0;
            string imgName = string.Empty;
            // Stays at the current server time unless a stored record with non-empty text is found
            // for the receipt's ID, in which case that record's ActionTime replaces it.
            DateTime sendTime = IMPP.Helper.Utils.UtilsDateTime.GetOpenfireDateTime();

            //使用msgID找ChatRecord  
            tblPersonMsg personMsg = ChatRecordDbHelper.GetPersonMessaeByID(((ReceiptMessage)message).MessageID);
            if (personMsg != null)
            {
                if (!string.IsNullOrEmpty(personMsg.MsgText))
                {
                    indexStr = personMsg.MsgText.LastIndexOf('\\');
                    imgName = personMsg.MsgText.Substring(indexStr + 1);
                    sendTime = personMsg.ActionTime;
                }

            }

            string actionTime = IMPP.Helper.Utils.UtilsDateTime.getDTime(sendTime);

            // For "bob@host/pc" the parts are "bob@host" and "pc". Each part is tried against the
            // user cache in order and the first hit supplies the name; if none is found, the bare
            // part "bob@host" stays as the name.
            string[] fromMember = message.from.Split('/');
            string fromName = fromMember[0];
            foreach (string jid in fromMember)
            {
                UserInfo UserInfo = UserInfoCache.GetInstance().GetCacheObject(jid);
                if (UserInfo != null)
                {
                    fromName = UserInfo.Name;
                    break;
                }
            }
            alertMeassage = String.Format("{0}已于 {1} 查看了您发送的消息", fromName, actionTime);

            AlertMessage = alertMeassage;
        }
    }
}
