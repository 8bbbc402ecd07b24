/*
 * Read-burn handling for rich-text messages. Setting Status to Open calls BurnTime, which shows
 * the body, sends the read receipt and, when the user is the receiver, starts a countdown sized by
 * the text length. When the countdown ends, or when Status is set to Burned, StarBurn raises the
 * burn event, lowers the count, deletes the stored record and notifies MessageReadBurnManage.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Timers;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.MsgReadBurnManage.Classes;
using com.vision.smack;
using SELTEVIK.IMPP.DAL;

namespace IMPP.Client.Business.MessageReadBurned.Classes
{
    /// <summary>
    /// 富文本阅后即焚
    /// </summary>
    public class RTFMsgBurn : MessageBurnedBase
    {
        private string _msgId;
        private string _recvJid;
        private string _bodyText;
        /// <summary>
        /// A System.Timers.Timer, so Countdown_Elapsed and the burn it starts run on a thread-pool
        /// thread rather than the UI thread.
        /// </summary>
        private Timer Countdown;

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
            _bodyText = bodyText;
            OnShowDetail(_bodyText);

            SendReceiptMsg(_msgId, _recvJid);

            // Only the receiver's copy counts down; the sender's copy gets no timer here.
            if (recvJid == IMPPManager.Instance.UserInfo.Jid)
            {
                Countdown = new Timer();
                int interval = GetSecoundByBody(bodyText);
                Countdown.Interval = interval * 1000;
                Countdown.Elapsed += Countdown_Elapsed;
                Countdown.Start();
            }
        }

        protected override void OnShowDetail(string bodyText)
        {
            base.OnShowDetail(bodyText);
        }

        private void Countdown_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps the timer, which repeats by default, from burning the message a
            // second time.
            Countdown.Stop();
            StarBurn();
        }

        public override void StarBurn()
        {
            // BurnTime may not have run when Status goes straight to Burned, so the id and
            // receiver fall back to the message's.
            if (_msgId == null)
            {
                _msgId = Message.id;
                _recvJid = new com.vision.smack.Jid(Message.to).getBareJid();
            }
            OnStartBurn(true, Message);

            DelMsgReadBurn(_msgId);
            MessageReadBurnManage.GetInstance().MsgReadBurnAdvisedNotify();
        }

        protected override void OnStartBurn(bool IsStart, com.vision.smack.packet.XmppMessage pMessage)
        {
            base.OnStartBurn(IsStart, pMessage);
        }

        private int GetSecoundByBody(string bodyText)
        {
            Regex regEx = new Regex(@"#font#([^#]*)#/font#");
            int strLenth = regEx.Split(bodyText)[0].Length;
            // Only text before any #font# section counts. Under 20 characters gives 20 seconds;
            // longer text adds half a second per extra character, rounded to even by
            // Convert.ToInt32, so 30 gives 25, 23 gives 22 and 21 gives 20.
            if (strLenth < 20)
            {
                return 20;
            }
            else
            {
                return 20 + Convert.ToInt32((strLenth - 20) * 0.5);
            }
        }

        /// <summary>
        /// 销毁阅后即焚信息
        /// </summary>
        private void DelMsgReadBurn(string msgId)
        {
            IMPPDAL.Instance.DelMsgReadBurn(msgId);

            // The list is refreshed only once no unburned record remains between the user and
            // _recvJid, for the other party found by GetPeerBareJid.
            if (IMPPDAL.Instance.GetUnBurnedMessageRecordCount(IMPPManager.Instance.UserInfo.Jid,_recvJid) == 0)
            {
                string remoteBareJid = new com.vision.smack.Jid(Message.from).getBareJid();
                //刷新列表
                MessageReadBurnManage.GetInstance().MsgReadBurnRefreshList(GetPeerBareJid(remoteBareJid));
            }
        }

        /// <summary>
        /// 发送已阅读回执给对方
        /// </summary>
        private void SendReceiptMsg(string msgId, string recvJid)
        {
            var messageRecvJid = new com.vision.smack.Jid(recvJid).getBareJid();
            // A receipt goes to the sender only when the user is the receiver.
            if (messageRecvJid == IMPPManager.Instance.UserInfo.Jid)
            {
                ReceiptProcessor.GetInstance().SendReadBurnReceipt(msgId, new com.vision.smack.Jid(Message.from).getBareJid());
            }
        }
    }
}
