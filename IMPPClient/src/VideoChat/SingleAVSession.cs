/*
 * Abstract base for a single one-to-one audio/video call. It holds the peer JID, the room JID, the
 * chat window and a call state that the dispatcher reads to decide how to react when the room
 * closes. Subclasses implement the UI-facing callbacks. The shared failure paths close the chat
 * panel, post a status line in the peer's chat window (opening one if needed) and return the state
 * to idle. StartCountDown arms a 30-second one-shot check that cancels an invite still unanswered.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Framework.Utils;
using com.vision.smack;

namespace IMPP.Client.VideoChat
{
    public abstract class SingleAVSession
    {
        protected string otherUserJid = ""; //对方的jid
        protected string mRoomJID = string.Empty;//房间jid
        protected frmP2PChat p2pChat;
        /// <summary>
        /// Read by the dispatcher through GetGurState; the values inChat, invited and inviting
        /// select hang-up, cancel or refuse handling when the room closes.
        /// </summary>
        protected videoChatState curState;
        protected abstract void CloseChatPanel();
        public abstract void BtnInviteCancel_Clicked(); //广播“取消邀请”消息给房间内成员
        public abstract void OnPassageInfoArrived(string roomJID, string othterJID);
        public abstract void OnInviteAcceptReplied(string roomJID, string otherJID);
        public abstract void OnJoinRoomSuccessed(string roomJID);
        public abstract void OnAVInviteCanceled();
        public abstract void OnInviteRefusedReplied(string otherJID);
        public abstract void OnAVHangedUp();
        public abstract void CloseAVSession();
        public void ShowMsgInP2PChat(string msg)
        {
            // Looks for an open chat window with the peer and, if there is none, opens one through
            // the P2P chat manager before showing the message.
            frmP2PChat objP2P = VideoChatUtil.GetFrmChat(otherUserJid);
            if (objP2P == null)
            {
                objP2P = (frmP2PChat)UtilsForm.ShowChatFrmLevel((P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, otherUserJid, null, null), false);
            }
            objP2P.showVideoMessage(msg);
        }
        public virtual void OnJoinRoomFailed()
        {
            curState = videoChatState.idle;
            CloseChatPanel();
            ShowMsgInP2PChat("您的其他终端已接听");
        }
        public virtual void OnOtherTerminalJoined()
        {
            CloseChatPanel();
            ShowMsgInP2PChat("您的其他终端已接听！");
            curState = videoChatState.idle;
        }

        public void OnCreateRoomFailed()
        {
            CloseChatPanel();
            ShowMsgInP2PChat("当前已存在音视频聊天");
            curState = videoChatState.idle;
        }

        /// <summary>
        /// 设置对方的jid
        /// </summary>
        /// <param name="otherJID"></param>
        public void SetOtherUserJid(string otherJID)
        {
            otherUserJid = otherJID;
        }      
        /// <summary>
        /// 获取对方的jid
        /// </summary>
        /// <returns></returns>
        public string GetOtherUserJid()
        {
            return otherUserJid;
        }
        /// <summary>
        /// 获取当前状态
        /// </summary>
        /// <returns></returns>
        public videoChatState GetGurState()
        {
            return curState;
        }
        /// <summary>
        /// 获取房间jid
        /// </summary>
        /// <returns></returns>
        public string GetRoomJID()
        {
            return mRoomJID;
        }
        /// <summary>
        /// 设置房间jid
        /// </summary>
        /// <param name="roomJID"></param>
        public void SetRoomJID(string roomJID)
        {
            mRoomJID = roomJID;
        }
        /// <summary>
        /// 单次倒计时器
        /// </summary>
        protected void StartCountDown()
        {
            // Each call creates a new timer. timer_Tick stops and closes it on its first tick, so
            // it fires once, after 30 000 ms.
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Interval = 30 * 1000;
            timer.Start();
            timer.Elapsed += new ElapsedEventHandler(timer_Tick);
        }
        /// <summary>
        /// 时间到了之后若仍在邀请中则取消邀请
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void timer_Tick(object sender, EventArgs args)
        {
            // Elapsed runs on a thread-pool thread, so the cancel is marshalled onto the chat
            // window. Nothing is cancelled if the call has left the inviting state or the window
            // is gone.
            if (curState == videoChatState.inviting)
            {
                if (p2pChat != null)
                {
                    if (!p2pChat.IsDisposed)
                    {
                        p2pChat.Invoke(new Action(() =>
                        {
                            this.BtnInviteCancel_Clicked();
                        }));
                    }
                }            
            }
            // Stopping and closing the sender is what makes the timer one-shot.
            System.Timers.Timer timer = (sender as System.Timers.Timer);
            timer.Stop();
            timer.Close();
        }
    }
}
