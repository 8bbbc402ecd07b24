using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Framework;
using IMPP.Client.Framework.Utils;
using IMPP.Client.VideoChat;
using IMPP.Model;
using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using System.Runtime.InteropServices;
using IMPP.Util;
using com.vision.smack;
using IMPP.Client.Business.ResourceManage;
namespace IMPP.Client
{
    public partial class FrmVideoChatTips : CCSkinMain
    {
	    private const int WM_ACTIVATE = 0x0006;
        private const int WM_ACTIVATEAPP = 0x001C;
        private const int WM_NCACTIVATE = 0x0086;
        private const int WA_INACTIVE = 0;
        private const int WM_MOUSEACTIVATE = 0x0021;  
        private const int MA_NOACTIVATE = 0x0003; 
        public delegate void showMessageDelegateHandler(String jid);
        private int currentX;
        private int currentY;
        private int screenHeight;
        private int screenWidth;
        private int _needShowTimes = 5;
        /// <summary>
        /// 定时器
        /// </summary>
        System.Timers.Timer _timer;
        /// <summary>
        /// 是否在执行
        /// </summary>
        private bool hasTask = false;
        /// <summary>
        /// 显示次数
        /// </summary>
        private int _showTimes = 0;
        string mCurrentJid = "";
        private bool bCanceled = false;

        private bool closeToRefuse = true;

        private string mRoomJID = string.Empty;

        private VideoChatDispatcher videoChatDispatcher = VideoChatDispatcher.GetInstance();

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetActiveWindow")]
        private static extern IntPtr SetActiveWindow(IntPtr handle);

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jid"></param>
        public FrmVideoChatTips(String jid)
        {
            InitializeComponent();
            this.Opacity = 0;
            hasTask = true;
            // Fade-in: every 200 ms the tick adds 0.2 opacity, so after 5 ticks (about 1 s) the
            // form reaches 1.0. Opacity starts at 0 so the pop-up does not flash at full strength
            // first.
            _timer = new System.Timers.Timer();
            _timer.Interval = 200;
            _timer.Start();
            _timer.Elapsed += _timer_Tick;
            setPosition();
            MesShow(jid);
        }
        public void FrmTips_OnInviteArrived(string otherJID, string roomJID)
        {
            bCanceled = false;
            showMessage(otherJID);
            Jid j = new Jid(otherJID);
            // The label uses the jid as given. Sessions and the dispatcher use the bare jid.
            mCurrentJid = j.getBareJid();
            mRoomJID = roomJID;
        }        
        public void setOperationCanceled()
        {
            // The inviter withdrew the call. The buttons and the body click then just close the
            // pop-up without signalling the room.
            bCanceled = true;
            frmExit(null,null);
        }
        /// <summary>
        /// 消息显示
        /// </summary>
        /// <param name="jid"></param>
        public void showMessage(string jid)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new showMessageDelegateHandler(MesShow), new object[] { jid });
            }
            else
            {
                MesShow(jid);
            }
        }
        /// <summary>
        /// 事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void _timer_Tick(object sender, EventArgs args)
        {
            // System.Timers.Timer raises Elapsed on a pool thread, so all form changes are
            // marshalled with Invoke. Exceptions are logged so a timer thread never carries them
            // out.
            if (!this.IsDisposed && this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action(() =>
                    {
                        if (this.hasTask)
                        {
                            this.Opacity += 0.2;
                            this._showTimes += 1;
                            if (this._showTimes >= this._needShowTimes)
                            {
                                // Fading is done. The next tick sees hasTask false and stops the
                                // timer, so one extra 200 ms tick always follows the last fade
                                // step.
                                this.hasTask = false;
                                this._showTimes = 0;
                                return;
                            }
                        }
                        else
                        {
                            _timer.Stop();
                        }
                    }));
                }
                catch (System.Exception e)
                {
                    Loger.Error(e);
                }
            }
        }
        protected override void WndProc(ref Message m)
        {
            // Answering MA_NOACTIVATE lets a click reach the pop-up without taking focus from the
            // window the user is typing in.
            if (m.Msg == WM_MOUSEACTIVATE)
            {
                m.Result = new System.IntPtr(MA_NOACTIVATE);
                return;
            }
            else if( m.Msg == WM_NCACTIVATE && ((int)m.WParam & 0xFFFF) != 0)
            {
                if (m.LParam != IntPtr.Zero)
                {
                    SetActiveWindow(m.LParam);
                }
                else {
                    SetActiveWindow(System.IntPtr.Zero); 
                }         
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// 设置初始化位置
        /// </summary>
        private void setPosition()
        {
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;
            Rectangle tRe = Screen.PrimaryScreen.WorkingArea;
            screenHeight = tRe.Height;
            screenWidth = tRe.Width;
            // Bottom-right of the primary working area, 15 px from the right and 6 px from the
            // bottom. For example, a 1920 px wide area and a 240 px form give x = 1920 - 240 - 15
            // = 1665.
            currentX = screenWidth - this.Width-15;
            currentY = screenHeight - this.Height-6;
            this.Location = new Point(this.currentX, this.currentY);
        }
       
        /// <summary>
        /// 好友聊天
        /// </summary>
        /// <param name="jid"></param>
        private void MesShow(string jid)
        {
            string userName = string.Empty;

            setPosition();
            Jid j = new Jid(jid);
            userName = RosterRemarksManager.GetRosterRemarksByJid(j.getBareJid(),"");
            // Names longer than 10 characters are cut. A 12-character remark shows its first 10
            // characters followed by "...".
            if (userName.Length > 10)
            {
                slab_UserName.Text = userName.Substring(0, (10)) + "...".ToString();
            }
            else
            {
                slab_UserName.Text = userName;
            }

        }
        /// <summary>
        /// 点击按钮退出Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmExit(object sender, EventArgs e)
        {
            // Clearing this first stops FormClosing from sending a second room-close message.
            // Accept and reject each handle the call themselves before closing.
            closeToRefuse = false;
            _timer.Stop();
            _timer.Close();
            this.Close();
        }

        private void label1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!bCanceled)
                {
                    // A click on the body opens the chat window. It registers the session for this
                    // contact, then forwards the invite to that window and marks the chat's
                    // pending messages as read.
                    P2PChat chat = (P2PChat)(IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, mCurrentJid, null, null));
                    VideoChatObj objv = new VideoChatObj(((frmP2PChat)UtilsForm.ShowChatFrmLevel(chat, false)));
                    this.videoChatDispatcher.AddAVChatSession(mCurrentJid, objv);
                    objv.OnVideoInviteArrived(mCurrentJid, mRoomJID);
                    IMPPManager.Instance.GetMessageCenter().MessageConsume(chat);
                }
                frmExit(null, null);

            }
            catch (System.Exception ex)
            {
                Loger.Error(ex);
            }
        }

        private void FrmVideoChatTips_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Any close that does not go through frmExit counts as a refusal and closes the
                // room.
                if (closeToRefuse)
                {
                    VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                }
                // Every close path removes this tip from the dispatcher and stops the ring sound.
                this.videoChatDispatcher.RemoveFrmAVTip(mCurrentJid);
                SingleAVDispatcher.StopSound();
            }
            catch (System.Exception ex)
            {
                Loger.Error(ex);
            }
        }

        private void sbtn_No_Click(object sender, EventArgs e)
        {
            try
            {
                if (!bCanceled)
                {
                    VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                }
                frmExit(null, null);
            }
            catch (System.Exception ex)
            {
                Loger.Error(ex);
            }
        }

        private void sbtn_Yes_Click(object sender, EventArgs e)
        {
            try
            {
                // While the lock window is up, the call is not accepted and the pop-up stays open.
                // Only the lock window is brought forward.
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
                    // Accepting from the pop-up starts the session without a chat window. The room
                    // and the other party are set before the session is registered and accepted.
                    VideoChatObj objv = new VideoChatObj(null);
                    objv.SetRoomJID(mRoomJID);
                    objv.SetOtherUserJid(mCurrentJid);
                    this.videoChatDispatcher.AddAVChatSession(mCurrentJid, objv);
                    objv.AcceptInvite_Clicked();
                }

                frmExit(null, null);
            }
            catch (System.Exception ex)
            {
                Loger.Error(ex);
            }
        }
    }
}
