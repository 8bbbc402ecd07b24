using System.Collections.Generic;
using com.vision.smack;
using com.vision.smack.packet;

namespace IMPP.Client.Business.ChatManager.ImagesUpload
{
    /// <summary>
    /// A message waiting for its pictures: sent by the upload callback once every picture is on the
    /// file server.
    /// </summary>
    public class MessageInfo
    {
        public MessageInfo(XmppMessage message, Chat chat, bool isReceipt, List<XmppMessage.ATModel> atList)
        {
            MessageEntity = message;
            Chat = chat;
            IsReceipt = isReceipt;
            AtList = atList;
        }

        /// <summary>The message; its picture references name the uploaded files once the upload is done.</summary>
        public XmppMessage MessageEntity { get; private set; }

        /// <summary>The chat the message goes to (its file server takes the pictures).</summary>
        public Chat Chat { get; private set; }

        public bool IsReceipt { get; private set; }

        /// <summary>The members the message mentions (group chats), or null.</summary>
        public List<XmppMessage.ATModel> AtList { get; private set; }
    }
}
