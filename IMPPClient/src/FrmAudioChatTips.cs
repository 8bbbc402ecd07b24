/*
 * Shows a borderless popup at the bottom-right of the primary screen's working area when an audio
 * call invite arrives, fades it in, and lets the user accept, refuse or click through to the chat
 * window. The constructor starts at zero opacity and starts a 200 ms timer whose ticks raise
 * opacity on the UI thread. FrmTips_OnInviteArrived stores the caller's bare jid and the room jid,
 * which the click handlers and FormClosing use later. Every button path ends in frmExit, which
 * clears closeToRefuse, so only a close that bypasses frmExit sends the room-close message as a
 * refusal.
 */
using com.vision.smack;
using IMPP.Client.AudioChat;
using IMPP.Client.Framework.Utils;
using IMPP.Client.VideoChat;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IMPP.Client
{
    public partial class FrmAudioChatTips : UI.CCSkinMain
    {
        private int currentX;
        private int currentY;
        private int screenHeight;
        private int screenWidth;
        private System.Timers.Timer _timer;
        private bool hasTask;
        private int _showTimes;
        private bool bCanceled;
        /// <summary>
        /// Five ticks of 0.2 opacity bring the form from 0 to fully opaque, about one second at the
        /// 200 ms interval.
        /// </summary>
        private int _needShowTimes = 5;

        /// <summary>
        /// Bare jid of the caller, set in FrmTips_OnInviteArrived; it is the key used with the
        /// dispatcher when adding the session and removing the tip.
        /// </summary>
        private string mCurrentJid = "";

        /// <summary>
        /// Only frmExit clears this flag, so FormClosing sends the room-close message only when the
        /// window is closed some other way.
        /// </summary>
        private bool closeToRefuse = true;//是否是关闭窗口相当于拒绝

        const int WM_NCACTIVATE = 0x0086;
        const int WA_INACTIVE = 0;

        const int WM_MOUSEACTIVATE = 0x21;
        const int MA_NOACTIVATE = 3;

        [DllImport("user32.dll")]
        static extern IntPtr SetActiveWindow(IntPtr handle);
        string mRoomJID = string.Empty;
        AudioChatDispatcher audioChatDispatcher = AudioChatDispatcher.GetInstance();
        VideoChatDispatcher videoDisp = VideoChatDispatcher.GetInstance();

        public FrmAudioChatTips(string jid)
        {
            InitializeComponent();
            this.Opacity = 0;
            hasTask = true;
            this._timer = new System.Timers.Timer();
            this._timer.Interval = 200;
            this._timer.Start();
            // The handler is attached after Start, but Elapsed first fires one interval later, so
            // no tick is missed.
            this._timer.Elapsed += new System.Timers.ElapsedEventHandler(this._timer_Tick);
            this.setPosition();
            this.MesShow(jid);
        }
        /// <summary>
        /// 音频请求到来提示框
        /// </summary>
        /// <param name="otherJID"></param>
        /// <param name="roomJID"></param>
        public void FrmTips_OnInviteArrived(string otherJID, string roomJID)
        {
            // Cleared so that a tip reused for a new invite is not blocked by an earlier cancel.
            bCanceled = false;
            this.showMessage(otherJID);
            Jid jid = new Jid(otherJID);
            mCurrentJid = jid.getBareJid();
            mRoomJID = roomJID;
        }
        /// <summary>
        /// 操作被取消
        /// </summary>
        public void setOperationCanceled()
        {
            // Set before frmExit so the buttons and label do nothing more; frmExit also clears
            // closeToRefuse, so no room-close message is sent for a call the other side already
            // cancelled.
            bCanceled = true;
            this.frmExit(null, null);
        }
        /// <summary>
        /// 显示对方名称
        /// </summary>
        /// <param name="jid"></param>
        public void showMessage(string jid)
        {
            // Invites can arrive off the UI thread, so the label update is marshalled through
            // Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new showMessageDelegateHandler(MesShow), new object[] { jid });
            }
            else
            {
                this.MesShow(jid);
            }
        }
        protected override void WndProc(ref Message m)
        {
            // Answering MA_NOACTIVATE means a click on the popup does not take focus from the
            // window the user is working in.
            if (m.Msg == WM_MOUSEACTIVATE)
            {
                m.Result = (IntPtr)MA_NOACTIVATE;
                return;
            }

            // When the low word of WParam says the form is being activated, activation is handed
            // to the window in LParam, or to none when LParam is zero; base handling still runs
            // afterwards.
            if (m.Msg == WM_NCACTIVATE && ((int)m.WParam & 0xFFFF) != WA_INACTIVE)
            {
                if (m.LParam != IntPtr.Zero)
                {
                    SetActiveWindow(m.LParam);
                }
                else
                {
                    SetActiveWindow(IntPtr.Zero);
                }
            }
            base.WndProc(ref m);
        }

        #region 逻辑部分
        /// <summary>
        /// Makes the form visible and normal, since the designer starts it minimized. For a
        /// 1920×1040 working area and a 240×150 form: x = 1920-240-15 = 1665, y = 1040-150-6 = 884.
        /// </summary>
        private void setPosition()
        {
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;
            Rectangle ScreenArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            this.screenHeight = ScreenArea.Height;
            this.screenWidth = ScreenArea.Width;
            this.currentX = (this.screenWidth - this.Width) - 15;
            this.currentY = (this.screenHeight - this.Height) - 6;
            this.Location = new Point(this.currentX, this.currentY);
        }

        private void MesShow(string jid)
        {
            string userName = string.Empty;

            //显示人名
            this.setPosition();
            Jid userJID = new Jid(jid);
            // The display name is looked up by bare jid with "" as the default, so an unknown
            // contact leaves the label empty.
            userName = IMPP.Client.Business.RosterRemarks.RosterRemarksManager.GetRosterRemarksByJid(userJID.getBareJid(), "");
            // Names longer than 10 characters are cut: a 12-character name shows its first 10
            // characters plus "...".
            if (userName.Length > 10)
            {
                this.slab_UserName.Text = userName.Substring(0, 10) + "...".ToString();
            }
            else
            {
                this.slab_UserName.Text = userName;
            }
        }



        public void _timer_Tick(object sender, EventArgs args)
        {
            // Runs on a timer thread; the work is done only through Invoke, so a tick that arrives
            // when no invoke is required changes nothing.
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action(() =>
                        {
                            if (hasTask)
                            {
                                this.Opacity = this.Opacity + 0.2;
                                _showTimes += 1;
                                // After the fifth tick hasTask turns false, and the next tick
                                // stops the timer.
                                if (_showTimes >= _needShowTimes)
                                {
                                    hasTask = false;
                                    _showTimes = 0;
                                }
                            }
                            else
                            {
                                this._timer.Stop();
                                return;
                            }
                        }));
                }
                catch (Exception ex)
                {
                    // Errors from Invoke are logged and swallowed so the timer thread does not
                    // raise them.
                    Utilities.Lib.Base.NLog.Loger.Error(ex);
                }
            }
        }
        #endregion


        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmExit(object sender, System.EventArgs e)
        {
            // Cleared first so that the FormClosing handler triggered by Close does not treat this
            // exit as a refusal.
            closeToRefuse = false;
            _timer.Stop();
            _timer.Close();
            Close();
        }
        /// <summary>
        /// 点击提示，打开音频通话邀请
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label1_Click(object sender, System.EventArgs e)
        {
            // Clicking the body hands the invite to a new session tied to the chat window,
            // registers it under the caller's bare jid, and marks that chat's pending messages
            // consumed, unless the invite was cancelled.
            if (!bCanceled)
            {
                P2PChat theChat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, mCurrentJid);
                AudioChatSession audioChatSession = new AudioChatSession(UtilsForm.ShowChatFrmLevel(theChat, false) as IMPP.Client.Business.ChatManager.SingleChat.frmP2PChat);
                audioChatDispatcher.AddAVChatSession(mCurrentJid, audioChatSession);
                audioChatSession.OnAudioInviteArrived(mCurrentJid, mRoomJID);
                IMPPManager.Instance.GetMessageCenter().MessageConsume(theChat);
            }
            frmExit(null, null);
        }
        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmVideoChatTips_FormClosing(object sender, FormClosingEventArgs e)
        {
            // True only when the window was closed outside frmExit, for example from its caption;
            // that counts as refusing the call.
            if (closeToRefuse)
            {
                VideoChatUtil.SendRoomCloseMessage(mRoomJID);
            }

            // Runs on every close: the tip is deregistered from the dispatcher and the ringing
            // sound is stopped.
            audioChatDispatcher.RemoveFrmAVTip(mCurrentJid);
            SingleAVDispatcher.StopSound();
        }
        /// <summary>
        /// 拒绝按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbtn_No_Click(object sender, EventArgs e)
        {
            if (!bCanceled)
            {
                // Refusing tells the room to close, unless the caller already cancelled.
                VideoChatUtil.SendRoomCloseMessage(mRoomJID);
            }

            frmExit(null, null);
        }
        /// <summary>
        /// 接受按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbtn_Yes_Click(object sender, EventArgs e)
        {
            // While the lock form is up, it is brought forward and the method returns without
            // closing the tip, so the invite stays pending.
            if (IMPPManager.Instance.frmLockFlag)
            {
                if (IMPPManager.Instance.frmLock.WindowState == FormWindowState.Minimized)
                {
                    IMPPManager.Instance.frmLock.WindowState = FormWindowState.Normal;
                }
                IMPPManager.Instance.frmLock.Activate();
                return;
            }
            if (!bCanceled)
            {
                if (!videoDisp.GetInVideoChatProcess())
                {
                    // Marked busy before the session is built, so a second accept while a call is
                    // running goes to the else branch.
                    videoDisp.SetInVideoChatProcess(true);
                    P2PChat theChat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, mCurrentJid);
                    AudioChatSession audioChatSession = new AudioChatSession(UtilsForm.ShowChatFrmLevel(theChat, false) as IMPP.Client.Business.ChatManager.SingleChat.frmP2PChat);
                    audioChatSession.SetOtherUserJid(mCurrentJid);
                    audioChatSession.SetRoomJID(mRoomJID);

                    audioChatDispatcher.AddAVChatSession(mCurrentJid, audioChatSession);
                    audioChatSession.AcceptInviteInTipFrm();

                }
                else
                {
                    P2PChat theChat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, mCurrentJid);
                    var chat = UtilsForm.ShowChatFrmLevel(theChat, false) as IMPP.Client.Business.ChatManager.SingleChat.frmP2PChat;
                    // Only a note in the chat window; frmExit clears closeToRefuse, so no
                    // room-close message is sent for this ignored invite.
                    chat.appendMessage("由于你正在音视频通话中，忽略了对方的音视频请求");
                }
            }
            frmExit(null, null);
        }
    }
}
