using System;
using com.vision.smack;
using com.vision.smack.MessageCount;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.Business.MessageAlert;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.MessageCount
{
    /// <summary>
    /// 未读消息数：会话或插件通知不经窗口查看（删除最近会话、点击通知）时，标记已读并告知服务器
    /// </summary>
    public static class MessageCountManager
    {
        /// <summary>
        /// 发送会话的已读回执：按最后一条未读消息的版本
        /// </summary>
        public static void SendMsgReadReceipt(Chat chat)
        {
            try
            {
                if (chat == null || chat.UnreadMsgList == null || chat.UnreadMsgList.Count == 0)
                {
                    return;
                }
                string fromAccount = IMPPManager.Instance.UserInfo.Jid + "/" + IMPPManager.Instance.Connection.Resource;
                string msgVersion;
                lock (chat.UnreadMsgList)
                {
                    msgVersion = chat.UnreadMsgList[chat.UnreadMsgList.Count - 1].MsgVersion;
                }
                if (chat is P2PChat)
                {
                    string toAccount = ((P2PChat)chat).OtherJid.getBareJid();
                    P2PMsgReadReceipt receipt = new P2PMsgReadReceipt(Guid.NewGuid().ToString(), fromAccount, toAccount, msgVersion);
                    IMPPManager.Instance.Connection.send(receipt.toXML());
                }
                else if (chat is ChatRoom)
                {
                    string groupJid = ((ChatRoom)chat).ChatRoomJid.getBareJid();
                    GroupMsgReadReceipt receipt = new GroupMsgReadReceipt(Guid.NewGuid().ToString(), fromAccount, null, msgVersion, groupJid);
                    IMPPManager.Instance.Connection.send(receipt.toXML());
                }
            }
            catch (Exception ex)
            {
                Loger.Error("MessageCountManager.SendMsgReadReceipt", ex);
            }
        }

        /// <summary>
        /// 更新会话的未读状态：isUnread 为 false 时会话的未读消息全部视为已读
        /// </summary>
        public static void UpdateUnreadMsgStatus(Chat chat, bool isUnread)
        {
            if (chat == null || isUnread)
            {
                return;
            }
            XmppMessage message;
            while (chat.UnReadQueue.TryDequeue(out message))
            {
            }
            while (chat.MessageQueeue.TryTake(out message))
            {
            }
            lock (chat.UnreadMsgList)
            {
                chat.UnreadMsgList.Clear();
            }
            IMPPManager.Instance.GetMessageCenter().MessageConsume(chat);
        }

        /// <summary>
        /// 插件通知已查看：向自己的其它终端同步该插件的未读数
        /// </summary>
        /// <param name="info">通知</param>
        /// <param name="isReadAll">该插件的通知全部已读（否则只读了这一条）</param>
        public static void SendPluginMsgReadReceipt(MessageStackingUIInfo info, bool isReadAll)
        {
            try
            {
                if (info == null || string.IsNullOrEmpty(info.PluginID))
                {
                    return;
                }
                string myJid = IMPPManager.Instance.Connection.Jid.getBareJid();
                string unReadCount = isReadAll ? "0" : Math.Max(0, info.MessageCount - 1).ToString();
                MessageReadReceipt receipt = new MessageReadReceipt(Guid.NewGuid().ToString(), IMPPManager.Instance.Connection.Jid.ToString(), myJid, "chat",
                    info.PluginID, null, "readreceipt", null, unReadCount, info.MessageID);
                IMPPManager.Instance.Connection.send(receipt.toXML());
            }
            catch (Exception ex)
            {
                Loger.Error("MessageCountManager.SendPluginMsgReadReceipt", ex);
            }
        }
    }
}
