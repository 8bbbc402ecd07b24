/*
 * Shows a borderless, topmost popup at the bottom-right of the primary screen that invites the
 * user into a multi-person voice or video call, fading it in on a timer. The constructor stores
 * the inviter JID, the AV room id and the group chat JID, then positions, fills and styles the
 * popup. Join checks the room, the company rule and any room the user is already in, then
 * SetMultiAVStatus opens the group chat form and either requests the join or leaves the current
 * call and queues the join. Ignore sends an ignore request, and clicking the header area opens the
 * inviter's chat and the chat room form. Each button path closes through frmExit, which stops the
 * timer first, and closing stops the reminder sound.
 */
using IMPP.Client.Business;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Framework;
using IMPP.Client.Framework.Utils;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.VideoChat;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.UI;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IMPP.Client
{
    public class FrmMultiAVChatTips : CCSkinMain
    {
        /// <summary>
        /// Bottom-right location computed by SetPosition from the primary screen's working area.
        /// </summary>
        private int currentX = 0;
        private int currentY = 0;
        private int screenHeight = 0;
        private int screenWidth = 0;
        /// <summary>
        /// Number of 0.2 opacity steps the fade-in takes, so 5 steps bring Opacity from 0 to 1.0.
        /// </summary>
        private int _needShowTimes = 5;

        /// <summary>
        /// Drives the fade-in; it raises Elapsed on a worker thread, so the handler marshals to the
        /// UI thread.
        /// </summary>
        private System.Timers.Timer _timer;

        private bool hasTask = false;
        private int _showTimes = 0;

        /// <summary>
        /// Location of spnl_Back for the audio and video backgrounds, chosen in
        /// SetMultiAVChatTipsInfo.
        /// </summary>
        private Point _ptAudio = new Point(31, 16);
        private Point _ptVideo = new Point(14, 26);

        // 提示方所在跨团队信息
        private const string _isReserved = "reserved_";
        private const string _isTemporary = "tmp_";

        /// <summary>
        /// Captured once at construction; its Jid is the member sent in join and leave requests.
        /// </summary>
        private UserInfo _myInfo;

        //frmSession中不显示的音视频提示 start
        private string _promoterJid = "";
        //  frmSession中不显示的音视频提示 end

        public string RoomJID
        {
            get
            {
                // AV room id of this invitation, as opposed to _chatRoomJid, the group chat it
                // belongs to.
                return _roomJid;
            }
        }

        /**
         * 获取多人音视频聊天房间信息
         */
        private string _roomJid = string.Empty;
        private string _chatRoomJid = string.Empty;
        private PatternEnum _avType = PatternEnum.Voice;

        /// <summary>
        /// Fade-in step, run every 200 ms: while hasTask is set each tick adds 0.2 opacity, and
        /// after _needShowTimes ticks (0 → 1.0 in about a second) hasTask is cleared, so the
        /// following tick stops the timer.
        /// </summary>
        public void _timer_Tick(object sender, System.EventArgs args)
        {
            // A tick can still arrive after frmExit closed the form, and Invoke on a disposed form
            // would throw.
            if (IsDisposed) return;
            // Both branches run the same step; the Invoke branch only moves it onto the UI thread.
            if (InvokeRequired)
            {
                this.Invoke(new Action(delegate
                {
                    if (hasTask)
                    {
                        Opacity += 0.2;
                        _showTimes++;
                        if (_showTimes >= _needShowTimes)
                        {
                            hasTask = false;
                            _showTimes = 0;
                        }
                    }
                    else
                    {
                        _timer.Stop();
                    }
                }));
            }
            else
            {
                if (hasTask)
                {
                    Opacity += 0.2;
                    _showTimes++;
                    if (_showTimes >= _needShowTimes)
                    {
                        hasTask = false;
                        _showTimes = 0;
                    }    
                }
                else
                {
                    _timer.Stop();
                }   
            }
        }

        /// <summary>
        /// Bound to the header controls' Click: opens the inviter's one-to-one chat, hands it to
        /// the message center to consume pending messages, and closes the popup.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            com.vision.smack.P2PChat chat = (com.vision.smack.P2PChat)(IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection,
               _promoterJid, null, null));

            IMPPManager.Instance.GetMessageCenter().MessageConsume(chat);
            frmExit(null, null);
        }

        /// <summary>
        /// Join handler; on any rejection or early return below the popup closes, except when the
        /// room is unknown or the user cancels the switch prompt.
        /// </summary>
        private void sbtn_Yes_Click(object sender, EventArgs e)
        {
            // The room is matched by its group chat JID here, while SetMultiAVStatus matches it by
            // room id.
            var roomInfo = AVRoomManager.Instance.RoomDictionary.Values.FirstOrDefault(p => p.ChatRoomJID == _chatRoomJid);
            if (roomInfo == null)
                return;

            // With cross-enterprise calls switched off, only invitations whose host (CompereJID)
            // is in the user's own company may be joined; an unknown host counts as another
            // company.
            if (!Config.BaseConfig.GetMultiAVEnterprisesSwitch())
            {
                UserInfo compereInfo = UserInfoManager.getUserInfo(roomInfo.CompereJID, false);
                if (compereInfo == null || IMPPManager.Instance.UserInfo.CompanyID != compereInfo.CompanyID)
                {
                    frmExit(null, null);
                    MessageBoxEx.Show("暂不支持跨企业音视频通话！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // 只能同时处于一个多人音视频聊天房间
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                // Already in this very room, so there is nothing to join.
                if (AVRoomManager.Instance.JoinRoomID == _roomJid)
                {
                    frmExit(null, null);
                    return;
                }
                // Checked so the dictionary indexer on the next line, and the one in
                // SetMultiAVStatus, find the key.
                if (!AVRoomManager.Instance.RoomDictionary.ContainsKey(AVRoomManager.Instance.JoinRoomID))
                {
                    frmExit(null, null);
                    return;
                }
                var joinRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (joinRoom != null)
                {
                    string tip = joinRoom.Pattern == PatternEnum.Video
                        ? "你正在进行视频通话，是否退出并加入新的通话？"
                        : "你正在进行语音通话，是否退出并加入新的通话？";
                    // Cancel leaves the popup open so the user can still choose Ignore.
                    if (MessageBoxEx.Show(tip, "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                        return;

                    // Falls back to UtilsChat when the MUC manager has no chat for the JID yet.
                    com.vision.smack.Chat joinChat = IMPPManager.Instance.MucManager.GetChat(_chatRoomJid);
                    if (joinChat == null)
                    {
                        joinChat = UtilsChat.GetChat(_chatRoomJid, UtilsEnum.ChatType.GroupChat);
                    }
                    // true tells SetMultiAVStatus to leave the current call before joining.
                    SetMultiAVStatus(true, joinChat);
                }
                frmExit(null, null);
                return;
            }

            com.vision.smack.Chat chat = IMPPManager.Instance.MucManager.GetChat(_chatRoomJid);
            if (chat == null)
            {
                chat = UtilsChat.GetChat(_chatRoomJid, UtilsEnum.ChatType.GroupChat);
            }
            SetMultiAVStatus(false, chat);
            frmExit(null, null);
        }

        /// <summary>
        /// Ignore handler: the ignore request is only sent while the room is still known; otherwise
        /// the user is told the chat room was dissolved. Either way the popup closes.
        /// </summary>
        private void sbtn_No_Click(object sender, EventArgs e)
        {
            if (AVRoomManager.Instance.RoomDictionary.ContainsKey(_roomJid))
            {
                AVRoomManager.Instance.IgnoreInviteMessageRequest(_roomJid, _chatRoomJid);
            }
            else
            {
                MessageBoxEx.Show("相关聊天室已解散！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            frmExit(null, null);
        }

        /// <summary>
        /// Order matters: InitializeComponent must run before the labels and panels are set, and
        /// Opacity is set to 0 before the first tick raises it.
        /// </summary>
        public FrmMultiAVChatTips(string jid, string roomJID, string chatRoomJID, PatternEnum avType)
        {
            InitializeComponent();
            _myInfo = IMPPManager.Instance.UserInfo;

            _promoterJid = jid;
            _roomJid = roomJID;
            _chatRoomJid = chatRoomJID;
            _avType = avType;
            this.Opacity = 0;
            hasTask = true;
            this._timer = new System.Timers.Timer();
            this._timer.Interval = 200;
            this._timer.Start();
            this._timer.Elapsed += new System.Timers.ElapsedEventHandler(_timer_Tick);
            SetPosition();
            MesShow(jid);
            // Caps the name label so AutoEllipsis trims long names.
            this.slab_UserName.MaximumSize = new System.Drawing.Size(137, 17);
            SetMultiAVChatTipsInfo(_avType == PatternEnum.Video);
            this.FormClosing += FrmMultiAVChatTips_FormClosing;
        }

        /// <summary>
        /// 根据音视频不同类型设置弹窗提醒文本内容和背景色。
        /// </summary>
        /// <param name="isVideoChatRoom">是否是视频聊天室，false-语音聊天室</param>
        public void SetMultiAVChatTipsInfo(bool isVideoChatRoom)
        {
            // Sizes spnl_Back to the chosen bitmap so the whole image shows at the matching point.
            if (isVideoChatRoom)
            {
                this.Text = "视频请求";
                slab_Message.Text = "向你发起多人视频邀请...";
                var bmp = ResManager<Bitmap>.Resource("videochat_back");
                this.spnl_Back.Location = _ptVideo;
                this.spnl_Back.Size = new Size(bmp.Width, bmp.Height);
                this.spnl_Back.BackgroundImage = ResManager<Image>.Resource("videochat_back");
            }
            else
            {
                this.Text = "音频请求";
                slab_Message.Text = "向你发起多人音频邀请...";
                var bmp = ResManager<Bitmap>.Resource("audiochat_back");
                this.spnl_Back.Location = _ptAudio;
                this.spnl_Back.Size = new Size(bmp.Width, bmp.Height);
                this.spnl_Back.BackgroundImage = ResManager<Image>.Resource("audiochat_back");
            }
        }

        /// <summary>
        /// Entry point for callers on other threads; it re-runs MesShow on the UI thread.
        /// </summary>
        public void ShowMessage(string jid)
        {
            if (InvokeRequired)
            {
                this.Invoke(new ShowMessageDelegateHandler(this.MesShow), jid);
                return;
            }
            this.MesShow(jid);
        }

        private const int WM_NCACTIVATE = 0x0086;
        private const int WA_INACTIVE = 0;
        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int MA_NOACTIVATE = 3;

        /// <summary>
        /// Keeps the popup from taking focus: mouse clicks return MA_NOACTIVATE, and when Windows
        /// marks the frame active the window handle in LParam (or none) is made active instead.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOUSEACTIVATE)
            {
                m.Result = new IntPtr(MA_NOACTIVATE);
                return;
            }
            else if (m.Msg == WM_NCACTIVATE &&
                ((int)m.WParam & 0xFFFF) != WA_INACTIVE)
            {
                if (m.LParam != IntPtr.Zero)
                    SetActiveWindow(m.LParam);
                else
                    SetActiveWindow(IntPtr.Zero);
            }
            // Every other message, and the activation message after handing focus on, takes the
            // normal path.
            base.WndProc(ref m);
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr handle);

        /// <summary>
        /// 弹窗位置
        /// </summary>
        private void SetPosition()
        {
            // The designer starts the form Minimized, so it is made visible and Normal before its
            // size is used.
            Visible = true;
            this.WindowState = FormWindowState.Normal;

            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            screenHeight = rect.Height;
            screenWidth = rect.Width;
            // For a working area of 1920×1040 and a 240×150 form: X = 1920 − 240 − 15 = 1665, Y =
            // 1040 − 150 − 6 = 884.
            currentX = screenWidth - Width - 15;
            currentY = screenHeight - Height - 6;
            Location = new Point(currentX, currentY);
        }

        /// <summary>
        /// Shows the roster remark for the inviter's bare JID, cut with "..." at 20, and plays the
        /// reminder sound only when audio/video alerts are enabled and AllEnable is off.
        /// </summary>
        private void MesShow(string jid)
        {
            this.SetPosition();
            com.vision.smack.Jid jidD = new com.vision.smack.Jid(jid);
            this.slab_UserName.Text = RosterRemarksManager.GetRosterRemarksByJid(jidD.getBareJid(), "").CutByteString(20,"...");
            if (ConfigSystemManager.GetSettingsInstance.AudioVideoEnable && !ConfigSystemManager.GetSettingsInstance.AllEnable)
            {
                //播放提示音
                IMPP.Client.AudioChat.RemindTheSoundPlayer.Instance.PlayRemindTheSound(ConfigSystemManager.GetSettingsInstance.AudioVideoPath);
            }
        }

        /// <summary>
        /// Stopping and closing the timer before Close keeps further ticks from touching the form.
        /// </summary>
        private void frmExit(object sender, System.EventArgs e)
        {
            _timer.Stop();
            _timer.Close();
            this.Close();
        }

        /// <summary>
        /// 加入多人音视频聊天
        /// 判断自己当前是否正在另外一个音视频聊天房间，要求只能同时处于一个多人音视频聊天房间
        /// </summary>
        /// <param name="isClosed">true-先退出当前所在的音视频聊天再加入，false-直接加入</param>
        /// <param name="chat">要加入的聊天室会话</param>
        private void SetMultiAVStatus(bool isClosed, com.vision.smack.Chat chat)
        {
            // Indexer lookup; callers pass isClosed true only after confirming JoinRoomID is a
            // key.
            MultiplayerAVRoom joinRoom = null;
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            { 
                joinRoom =AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
            }
           // No room with this id means the invitation is gone, so nothing is opened or requested.
           var chatRoomInfo = AVRoomManager.Instance.RoomDictionary.Values.FirstOrDefault(p => p.RoomID == this._roomJid);

            if (chatRoomInfo == null)
                return;
            // Current call is one-to-one: the new room is stored in DelayedTimeProcessing as a
            // Join, the P2P call is hung up, and the room's chat form is opened; no join request
            // is sent here.
            if (joinRoom != null && isClosed && joinRoom.ChatRoomType == ChatRoomTypeEnum.P2P)
            {
                if (isClosed)
                {
                    DelayedTimeProcessing.Instance.DelayedTimeAVRoom = new DelayedTimeAVRoom(chatRoomInfo.RoomID, chatRoomInfo.ChatRoomJID, new List<string>(), chatRoomInfo.Pattern, chatRoomInfo.ChatRoomType, OperationTypeEnum.Join);
                    VideoChatUtil.HangedUpP2PChatByRoom(joinRoom.RoomID, joinRoom.Pattern);
                   
                    com.vision.smack.Chat cmChat = IMPPManager.Instance.MucManager.GetChat(chatRoomInfo.ChatRoomJID);
                    if (cmChat == null)
                    {
                        cmChat = UtilsChat.GetChat(chatRoomInfo.ChatRoomJID, UtilsEnum.ChatType.GroupChat);
                    }
                    OpenForm(cmChat);
                    return;
                }
                else
                    return;
            }
            // Group room path: the form opens first; when switching, a leave request goes out for
            // the old room and the new join is stored in DelayedTimeProcessing, otherwise the join
            // request is sent at once.
            if (chat is com.vision.smack.muc.ChatRoom)
            {
                OpenForm( chat);
                if (isClosed && joinRoom != null)
                {
                    AVRoomManager.Instance.LeaveRoomRequest(joinRoom.RoomID, joinRoom.ChatRoomJID, _myInfo.Jid);

                    DelayedTimeProcessing.Instance.DelayedTimeAVRoom = new DelayedTimeAVRoom(chatRoomInfo.RoomID, chatRoomInfo.ChatRoomJID, new List<string>(), chatRoomInfo.Pattern, chatRoomInfo.ChatRoomType, OperationTypeEnum.Join);
                }
                if (!isClosed)
                    AVRoomManager.Instance.JoinRoomRequest(_roomJid, _chatRoomJid, _myInfo.Jid);
            }
        }

        /// <summary>
        /// isJoin false only brings the chat room form forward; true also shows the loading panel,
        /// preferring the audio panel over the video waiting panel.
        /// </summary>
        private void OpenForm(com.vision.smack.Chat chat, bool isJoin = true)
        {
            var frmChatRoom = UtilsForm.GetChatCreateForm(chat, null, false) as frmChatRoom;
            if (frmChatRoom == null)
                return;
            // Tells the chat room form whether it was opened through this popup's join path.
            frmChatRoom.MultiAVTipJoinClick = isJoin;
            frmChatRoom.WindowState = FormWindowState.Normal;
            frmChatRoom.StartPosition = FormStartPosition.CenterScreen;
            frmChatRoom.Show();
            frmChatRoom.Activate();
            if (isJoin)
            {
                if (frmChatRoom is IMultiplayerAVUI)
                {
                    if (((IMultiplayerAVUI)frmChatRoom).MultiAudioChatPanel != null)
                        ((IMultiplayerAVUI)frmChatRoom).MultiAudioChatPanel.SetLoadingPanel(true);
                    else if (((IMultiplayerAVUI)frmChatRoom).VideoWaitForJoinPanel != null)
                        ((IMultiplayerAVUI)frmChatRoom).VideoWaitForJoinPanel.SetLoadingPanel(true);
                }
            }
            
        }

        /// <summary>
        /// Bound to MouseClick on the same header controls as label1_Click, so one click runs both
        /// handlers.
        /// </summary>
        private void OpenForm_MouseClick(object sender, MouseEventArgs e)
        {
            var chat = IMPPManager.Instance.MucManager.GetChat(_chatRoomJid);

            OpenForm(chat,false);
        }

        /// <summary>
        /// Stops the sound MesShow may have started, whichever way the popup is closed.
        /// </summary>
        private void FrmMultiAVChatTips_FormClosing(object sender, FormClosingEventArgs e)
        {
            IMPP.Client.AudioChat.RemindTheSoundPlayer.Instance.StopRemindTheSound();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: a colored header holding the icon panel and two labels, and a button strip with
        /// Ignore (忽略) and Join (加入); the form is topmost, hidden from the taskbar and starts
        /// minimized until SetPosition.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMultiAVChatTips));
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel4 = new IMPP.UI.SkinControl.SkinPanel();
            this.sbtn_Yes = new IMPP.UI.SkinControl.SkinButton();
            this.sbtn_No = new IMPP.UI.SkinControl.SkinButton();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.slab_Message = new IMPP.UI.SkinControl.SkinLabel();
            this.slab_UserName = new IMPP.UI.SkinControl.SkinLabel();
            this.spnl_Back = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel1.SuspendLayout();
            this.skinPanel4.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.White;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.Controls.Add(this.skinPanel4);
            this.skinPanel1.Controls.Add(this.skinPanel2);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(238, 119);
            this.skinPanel1.TabIndex = 17;
            // 
            // skinPanel4
            // 
            this.skinPanel4.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel4.Controls.Add(this.sbtn_Yes);
            this.skinPanel4.Controls.Add(this.sbtn_No);
            this.skinPanel4.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel4.DownBack = null;
            this.skinPanel4.Location = new System.Drawing.Point(0, 81);
            this.skinPanel4.MouseBack = null;
            this.skinPanel4.Name = "skinPanel4";
            this.skinPanel4.NormlBack = null;
            this.skinPanel4.Size = new System.Drawing.Size(238, 38);
            this.skinPanel4.TabIndex = 1;
            // 
            // sbtn_Yes
            // 
            this.sbtn_Yes.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_Yes.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.sbtn_Yes.DownBack = ((System.Drawing.Image)(resources.GetObject("sbtn_Yes.DownBack")));
            this.sbtn_Yes.DrawNarrowImage = null;
            this.sbtn_Yes.DrawNarrowText = null;
            this.sbtn_Yes.DrawRightCircle = false;
            this.sbtn_Yes.DrawRightCircleText = null;
            this.sbtn_Yes.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.sbtn_Yes.EnableMouse = null;
            this.sbtn_Yes.IsShowToolText = false;
            this.sbtn_Yes.IsToolText = null;
            this.sbtn_Yes.Location = new System.Drawing.Point(160, 8);
            this.sbtn_Yes.MouseBack = ((System.Drawing.Image)(resources.GetObject("sbtn_Yes.MouseBack")));
            this.sbtn_Yes.Name = "sbtn_Yes";
            this.sbtn_Yes.NormlBack = ((System.Drawing.Image)(resources.GetObject("sbtn_Yes.NormlBack")));
            this.sbtn_Yes.Size = new System.Drawing.Size(70, 26);
            this.sbtn_Yes.TabIndex = 1;
            this.sbtn_Yes.Text = "加入";
            this.sbtn_Yes.UseCompatibleTextRendering = true;
            this.sbtn_Yes.UseVisualStyleBackColor = false;
            this.sbtn_Yes.Click += new System.EventHandler(this.sbtn_Yes_Click);
            // 
            // sbtn_No
            // 
            this.sbtn_No.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_No.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.sbtn_No.DownBack = ((System.Drawing.Image)(resources.GetObject("sbtn_No.DownBack")));
            this.sbtn_No.DrawNarrowImage = null;
            this.sbtn_No.DrawNarrowText = null;
            this.sbtn_No.DrawRightCircle = false;
            this.sbtn_No.DrawRightCircleText = null;
            this.sbtn_No.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.sbtn_No.EnableMouse = null;
            this.sbtn_No.IsShowToolText = false;
            this.sbtn_No.IsToolText = null;
            this.sbtn_No.Location = new System.Drawing.Point(84, 8);
            this.sbtn_No.MouseBack = ((System.Drawing.Image)(resources.GetObject("sbtn_No.MouseBack")));
            this.sbtn_No.Name = "sbtn_No";
            this.sbtn_No.NormlBack = ((System.Drawing.Image)(resources.GetObject("sbtn_No.NormlBack")));
            this.sbtn_No.Size = new System.Drawing.Size(70, 26);
            this.sbtn_No.TabIndex = 0;
            this.sbtn_No.Text = "忽略";
            this.sbtn_No.UseCompatibleTextRendering = true;
            this.sbtn_No.UseVisualStyleBackColor = false;
            this.sbtn_No.Click += new System.EventHandler(this.sbtn_No_Click);
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(211)))), ((int)(((byte)(245)))));
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel2.Controls.Add(this.slab_Message);
            this.skinPanel2.Controls.Add(this.slab_UserName);
            this.skinPanel2.Controls.Add(this.spnl_Back);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(0, 0);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(238, 81);
            this.skinPanel2.TabIndex = 0;
            this.skinPanel2.Click += new System.EventHandler(this.label1_Click);
            this.skinPanel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OpenForm_MouseClick);
            // 
            // slab_Message
            // 
            this.slab_Message.AutoSize = true;
            this.slab_Message.BackColor = System.Drawing.Color.Transparent;
            this.slab_Message.BorderColor = System.Drawing.Color.White;
            this.slab_Message.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slab_Message.ForeColor = System.Drawing.Color.White;
            this.slab_Message.Location = new System.Drawing.Point(85, 45);
            this.slab_Message.Name = "slab_Message";
            this.slab_Message.Size = new System.Drawing.Size(137, 17);
            this.slab_Message.TabIndex = 2;
            this.slab_Message.Text = "向你发起音频通话邀请...";
            this.slab_Message.Click += new System.EventHandler(this.label1_Click);
            this.slab_Message.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OpenForm_MouseClick);
            // 
            // slab_UserName
            // 
            this.slab_UserName.AutoEllipsis = true;
            this.slab_UserName.AutoSize = true;
            this.slab_UserName.BackColor = System.Drawing.Color.Transparent;
            this.slab_UserName.BorderColor = System.Drawing.Color.White;
            this.slab_UserName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slab_UserName.ForeColor = System.Drawing.Color.White;
            this.slab_UserName.Location = new System.Drawing.Point(85, 22);
            this.slab_UserName.Name = "slab_UserName";
            this.slab_UserName.Size = new System.Drawing.Size(44, 17);
            this.slab_UserName.TabIndex = 1;
            this.slab_UserName.Text = "示例用户";
            this.slab_UserName.Click += new System.EventHandler(this.label1_Click);
            this.slab_UserName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OpenForm_MouseClick);
            // 
            // spnl_Back
            // 
            this.spnl_Back.AutoSize = true;
            this.spnl_Back.BackColor = System.Drawing.Color.Transparent;
            this.spnl_Back.BackgroundImage = ResManager<Image>.Resource("audiochat_formback");
            this.spnl_Back.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.spnl_Back.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnl_Back.DownBack = null;
            this.spnl_Back.Location = new System.Drawing.Point(31, 16);
            this.spnl_Back.MouseBack = null;
            this.spnl_Back.Name = "spnl_Back";
            this.spnl_Back.NormlBack = null;
            this.spnl_Back.Size = new System.Drawing.Size(27, 48);
            this.spnl_Back.TabIndex = 0;
            this.spnl_Back.Click += new System.EventHandler(this.label1_Click);
            this.spnl_Back.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OpenForm_MouseClick);
            // 
            // FrmMultiAVChatTips
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.CaptionHeight = 26;
            this.ClientSize = new System.Drawing.Size(240, 150);
            this.ControlBoxOffset = new System.Drawing.Point(-3, -3);
            this.Controls.Add(this.skinPanel1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMultiAVChatTips";
            this.Padding = new System.Windows.Forms.Padding(1, 30, 1, 1);
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "音频请求";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel4.ResumeLayout(false);
            this.skinPanel2.ResumeLayout(false);
            this.skinPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private IMPP.UI.SkinControl.SkinPanel skinPanel2;
        private IMPP.UI.SkinControl.SkinPanel spnl_Back;
        private IMPP.UI.SkinControl.SkinPanel skinPanel4;
        private IMPP.UI.SkinControl.SkinButton sbtn_Yes;
        private IMPP.UI.SkinControl.SkinButton sbtn_No;
        private IMPP.UI.SkinControl.SkinLabel slab_Message;
        private IMPP.UI.SkinControl.SkinLabel slab_UserName;
    }
}
