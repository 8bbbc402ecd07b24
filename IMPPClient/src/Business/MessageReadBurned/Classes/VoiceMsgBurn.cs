/*
 * Handles read-and-burn for voice messages. BurnTime records the message ID and recipient and
 * sends a burn receipt when the recipient is the current user. StarBurn then chooses when to
 * destroy the message. A null recipient burns at once. The user's own Jid starts a five-second
 * timer. Any other recipient burns only once IsReceipt is set. Burning raises the start event,
 * removes the database record, notifies the burn manager and deletes the server and local files,
 * in that order.
 */
using System.Linq;
using IMPP.Client.Business.MsgReadBurnManage.Classes;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Framework.Config;
using com.vision.smack;
using IMPP.Client.Framework.DataBase.ChatRecord;

namespace IMPP.Client.Business.MessageReadBurned.Classes
{
    /// <summary>
    /// 阅读销毁语音消息
    /// </summary>
    public class VoiceMsgBurn : MessageBurnedBase
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        private string _msgId;
        /// <summary>
        /// 接收方Jid
        /// </summary>
        private string _recvJid;
        /// <summary>
        /// 销毁消息计时器
        /// </summary>
        System.Timers.Timer Countdown;

        /// <summary>
        /// 销毁时间
        /// </summary>
        /// <param name="msgId">消息ID</param>
        /// <param name="recvJid">接收方Jid</param>
        /// <param name="bodyText">消息文本，仅图片和语音消息使用</param>
        public override void BurnTime(string msgId, string recvJid, string bodyText)
        {
            // Stored for StarBurn and the burn steps, so BurnTime must run first; otherwise the
            // recipient stays null and StarBurn takes the immediate group path.
            _msgId = msgId;
            _recvJid = recvJid;

            SendReceiptMsg(_msgId, _recvJid);
        }
        /// <summary>
        /// 停止焚毁
        /// </summary>
        public override void StopTime()
        {
            // The timer exists only after StarBurn took the own-message path; otherwise this does
            // nothing.
            if (Countdown != null)
            {
                Countdown.Stop();
                // Removing a freshly built delegate works because delegates compare equal by
                // target and method.
                Countdown.Elapsed -= new System.Timers.ElapsedEventHandler(Countdown_Elapsed);
            }
        }
        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="bodyText"></param>
        protected override void OnShowDetail(string bodyText)
        {
            base.OnShowDetail(bodyText);
        }
        /// <summary>
        ///开始焚毁 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Countdown_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers.Timer repeats by default, so stopping it first keeps the burn to a
            // single run.
            Countdown.Stop();
            VoiceStartBurn();
        }
        //获得回执后，开始销毁消息
        public override void StarBurn()
        {
            //接收方为群聊，受阅读销毁时间控制
            if (_recvJid == null)
            {
                VoiceStartBurn();
                return;
            }

            //为自己的消息，启用计时器，受阅读销毁时间设置控制
            if (_recvJid == IMPPManager.Instance.UserInfo.Jid)
            {
                Countdown = new System.Timers.Timer();
                int time = 5;
                // 5 × 1000 gives a 5000 ms interval.
                Countdown.Interval = time * 1000;
                Countdown.Elapsed += new System.Timers.ElapsedEventHandler(Countdown_Elapsed);
                Countdown.Start();
            }
            else if (IsReceipt)
            {
                VoiceStartBurn();
            }
        }

        /// <summary>
        /// 普通消息开始销毁
        /// </summary>
        private void VoiceStartBurn()
        {
            if (_msgId == null)
            {
                // Falls back to the message's own ID when BurnTime never supplied one.
                _msgId = Message.id;
            }

            OnStartBurn(true, Message);
            DelMsgReadBurn(_msgId);
            //通知消息销毁管理类消息已销毁
            MessageReadBurnManage.GetInstance().MsgReadBurnAdvisedNotify();
            DelFile();
        }

        /// <summary>
        /// 销毁开始后触发事件
        /// </summary>
        /// <param name="pMessage">消息</param>
        protected override void OnStartBurn(bool isStart, com.vision.smack.packet.XmppMessage pMessage)
        {
            base.OnStartBurn(isStart, pMessage);
        }
        /// <summary>
        /// 发送通知消息已销毁
        /// </summary>
        /// <param name="msgId"></param>
        private void DelMsgReadBurn(string msgId)
        {
            IMPPDAL.Instance.DelMsgReadBurn(msgId);
            // When no unburned records remain between the user and this recipient, the burn list
            // is refreshed for the sender's peer.
            if (IMPPDAL.Instance.GetUnBurnedMessageRecordCount(IMPPManager.Instance.UserInfo.Jid, _recvJid) == 0)//该群中需要被销毁的消息已经销毁完
            {
                com.vision.smack.Jid curJid = new com.vision.smack.Jid(Message.from);
                string fromJid = curJid.getBareJid(); 
                MessageReadBurnManage.GetInstance().MsgReadBurnRefreshList(GetPeerBareJid(fromJid));
            }
        }
        /// <summary>
        /// 删除文件服务器和本地文件
        /// </summary>
        private void DelFile()
        {
            string recvJidTemp = string.Empty;
            string serverSyc = string.Empty;
            // A recipient other than the user means the message was sent from here, so deletion
            // targets the remote server; otherwise the sender is used with the local side.
            if (_recvJid != IMPPManager.Instance.UserInfo.Jid)//发送消息
            {
                recvJidTemp = _recvJid;
                serverSyc = "REMOTE";
            }
            else
            {
                com.vision.smack.Jid curJid = new com.vision.smack.Jid(Message.from);
                recvJidTemp = curJid.getBareJid(); 
                serverSyc = "LOCALHOST";
            }
            // The server domain is resolved from the chat session with the chosen Jid and the
            // direction flag.
            string remoteServerDomain = ConfigPropertyManager.GetRemoteServerDomain((com.vision.smack.P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, recvJidTemp, null, null), serverSyc);
            WorkGroupFileShareManager.GetInstance().DeleteFile(Message.id, remoteServerDomain, false);
            // Deletes the local voice file at the path held by the base class.
            System.IO.File.Delete(Path);
        }
        /// <summary>
        /// 发送阅读销毁回执
        /// </summary>
        /// <param name="msgId"></param>
        private void SendReceiptMsg(string msgId, string recvJid)
        {
            // Compares bare Jids, so a recipient with a resource still matches the user.
            if (new com.vision.smack.Jid(recvJid).getBareJid() == IMPPManager.Instance.UserInfo.Jid)
            {
                ReceiptProcessor.GetInstance().SendReadBurnReceipt(msgId, new com.vision.smack.Jid(Message.from).getBareJid());
            }
        }
    }
}
