using IMPP.Client.Business.MsgReadBurnManage.Classes;

namespace IMPP.Client.Business.MessageReadBurned.Classes
{
    /// <summary>
    /// 图片阅后即焚
    /// </summary>
    public class ImgMsgBurn : MessageBurnedBase
    {
        private string _msgId;
        private string _recvJid;
        private string _bodyText;

        /// <summary>
        /// 开始阅后即焚
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="recvJid"></param>
        /// <param name="bodyText"></param>
        public override void BurnTime(string msgId, string recvJid, string bodyText)
        {
            _msgId = msgId;
            _recvJid = recvJid;
            OnShowDetail(bodyText);
            SendReceiptMsg(_msgId, _recvJid);
        }

        protected override void OnShowDetail(string bodyText)
        {
            base.OnShowDetail(bodyText);
        }

        /// <summary>
        /// BurnTime may never have run when the burn is reached straight through Status = Burned,
        /// so the id and the receiver fall back to the message's. The steps run in order: raise the
        /// burn event and lower the count, drop the stored record, notify, then delete the shared
        /// and local files.
        /// </summary>
        public override void StarBurn()
        {
            if (_msgId == null)
            {
                _msgId = Message.id;
                _recvJid = new com.vision.smack.Jid(Message.to).getBareJid();
            }
            OnStartBurn(true, Message);
            DelMsgReadBurn(_msgId);
            MessageReadBurnManage.GetInstance().MsgReadBurnAdvisedNotify();
            DelFile();
        }

        protected override void OnStartBurn(bool isStart, com.vision.smack.packet.XmppMessage message)
        {
            base.OnStartBurn(isStart, Message);
        }

        /// <summary>
        /// 销毁阅后即焚信息
        /// </summary>
        private void DelMsgReadBurn(string msgId)
        {
            SELTEVIK.IMPP.DAL.IMPPDAL.Instance.DelMsgReadBurn(msgId);

            // The list is refreshed only once no unburned records remain between the local user
            // and this receiver.
            if (SELTEVIK.IMPP.DAL.IMPPDAL.Instance.GetUnBurnedMessageRecordCount(IMPPManager.Instance.UserInfo.Jid, _recvJid) == 0)
            {
                string remoteBareJid = new com.vision.smack.Jid(Message.from).getBareJid();
                //刷新列表
                MessageReadBurnManage.GetInstance().MsgReadBurnRefreshList(GetPeerBareJid(remoteBareJid));
            }
        }

        private void DelFile()
        {
            string localJid = string.Empty;
            string serverType = string.Empty;

            // A receiver other than the local user means this side sent the image, so the file is
            // looked up as "REMOTE" under the receiver. Otherwise it is "LOCALHOST" under the
            // sender's bare JID.
            if (_recvJid != IMPPManager.Instance.UserInfo.Jid)
            {
                localJid = _recvJid;
                serverType = "REMOTE";
            }
            else
            {
                localJid = new com.vision.smack.Jid(Message.from).getBareJid();
                serverType = "LOCALHOST";
            }

            var bareJID = IMPP.Client.Framework.Config.ConfigPropertyManager.GetRemoteServerDomain((com.vision.smack.P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, localJid), serverType);

            WorkGroupFileShareManager.GetInstance().DeleteFile(Message.id, bareJID, false);

            // File.Delete ignores a file that is already gone, but throws on a null Path.
            System.IO.File.Delete(Path);
        }


        /// <summary>
        /// 发送已阅读回执给对方
        /// </summary>
        private void SendReceiptMsg(string msgId, string recvJid)
        {
            var messageRecvJid = new com.vision.smack.Jid(recvJid).getBareJid();
            // Only the recipient sends the read receipt, and it goes to the sender's bare JID.
            if (messageRecvJid == IMPPManager.Instance.UserInfo.Jid)
            {
                MessageReceipt.ReceiptProcessor.GetInstance().SendReadBurnReceipt(msgId, new com.vision.smack.Jid(Message.from).getBareJid());
            }
        }
    }
}
