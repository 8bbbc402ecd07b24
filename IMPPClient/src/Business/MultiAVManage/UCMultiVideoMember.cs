/*
 * A 155×32 row in a multi-party call's member list for one member, keyed by Jid, showing avatar,
 * nick and voice and video status icons. Assigning Status or VStatus stores the state and swaps
 * the matching icon. When the local user is the room's compere, a left click on an icon flips that
 * member's ban flag in the room's MemberDictionary, recomputes the icon from the member's Mic or
 * Camera value, and sends the new flag to AVRoomManager. Hovering an icon puts its status text in
 * _showMsgBackup and starts a 150 ms timer, whose tick shows a tip at the mouse; leaving cancels
 * the timer and disposes the tip. A right click on the avatar, nick or background opens a member
 * context menu.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.ShowTip.WinForm;
using System;
using System.Windows.Forms;
using IMPP.Client.MultiplayerAV.AVRoom;
using com.vision.smack.muc;
using IMPP.Client.control.ContextMenu;
using System.Runtime.InteropServices;


namespace IMPP.Client.Business.MultiAVManage
{
    /// <summary>
    /// 会议成员控件
    /// </summary>
    public class UCMultiVideoMember : UserControl
    {
        /// <summary>
        /// Created in InitializeComponent: avatar at (6,6), nick label, then voice and video icons
        /// at x 111 and 131.
        /// </summary>
        private System.Windows.Forms.PictureBox picImg;
        private System.Windows.Forms.Label labNick;
        private PictureBox picVoice;
        private PictureBox picVideo;

        private string _nick = "";

        //语音状态，默认为“开启”
        private VoiceStatus _status = VoiceStatus.Opened;

        //视频状态，默认为“禁用”
        private VideoStatus _videoStatus = VideoStatus.Closed;

        //头像
        private System.Drawing.Image _effigy;
        //JID
        private string _jid = string.Empty;

        /// <summary>
        /// 当前多人音视频会话
        /// </summary>
        private MultiplayerAVRoom _room;

        /// <summary>
        /// Passed with this.Tag to the context menu factory on right click.
        /// </summary>
        private ChatRoom _chatRoom;

        /// <summary>
        /// Tip text shared by the Update*TipContent methods, the timer tick and the MouseLeave
        /// handlers; an empty value means showTipFrm shows nothing.
        /// </summary>
        private string _showMsgBackup = string.Empty;

        /// <summary>
        /// 控件的 Jid
        /// </summary>
        public string Jid
        {
            // Key into _room.MemberDictionary for both ban toggles and the target JID of the ban
            // requests, so it must be set before an icon is clicked.
            get { return _jid; }
            set { _jid = value; }
        }

        /// <summary>
        /// 当前联系人头像
        /// </summary>
        public System.Drawing.Image Effigy
        {
            set
            {
                // The image is stored and shown in the avatar box in one step.
                _effigy = value;
                picImg.Image = _effigy;
            }

            get
            {
                return _effigy;
            }
        }

        public string Nick
        {
            set
            {
                // The label text follows each assignment.
                _nick = value;
                labNick.Text = _nick;
            }

            get
            {
                return _nick;
            }
        }

        /// <summary>
        /// 控件表示的成员语音状态
        /// </summary>
        public VoiceStatus Status
        {
            get { return _status; }
            set
            {
                // Each value except Joining has its own icon; assigning Joining changes the field
                // but leaves the previous picVoice image.
                _status = value;
                if (_status == VoiceStatus.Closed)
                {
                    this.picVoice.Image = ResManager<System.Drawing.Image>.Resource("multivideo_voice_status_closed");
                }
                else if (_status == VoiceStatus.Disabled)
                {
                    this.picVoice.Image = ResManager<System.Drawing.Image>.Resource("multivideo_voice_status_disable");
                }
                else if (_status == VoiceStatus.Opened)
                {
                    this.picVoice.Image = ResManager<System.Drawing.Image>.Resource("multivideo_voice_status_opened");
                }
                else if (_status == VoiceStatus.Talking)
                {
                    this.picVoice.Image = ResManager<System.Drawing.Image>.Resource("multivideo_voice_status_talking");
                }
                else if (_status == VoiceStatus.Banned)
                {
                    this.picVoice.Image = ResManager<System.Drawing.Image>.Resource("multivideo_voice_status_banned");
                }
            }
        }

        /// <summary>
        /// 控件表示的成员视频状态
        /// </summary>
        public VideoStatus VStatus
        {
            get { return _videoStatus; }
            set
            {
                // Closed and Disabled share the closed-camera icon, and Joining leaves the image
                // as it was.
                _videoStatus = value;
                if (_videoStatus == VideoStatus.Closed)
                {
                    this.picVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_closed");
                }
                else if (_videoStatus == VideoStatus.Disabled)
                {
                    this.picVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_closed");
                }
                else if (_videoStatus == VideoStatus.Opened)
                {
                    this.picVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_opened_normal");
                }
                else if (_videoStatus == VideoStatus.Banned)
                {
                    this.picVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_banned");
                }
            }
        }

        /// <summary>
        /// 成员语音状态
        /// </summary>
        public enum VoiceStatus
        {
            /// <summary>
            /// 无语音设备
            /// </summary>
            Disabled = 0,
            /// <summary>
            /// 已关闭
            /// </summary>
            Closed = 1,
            /// <summary>
            /// 已开启
            /// </summary>
            Opened = 2,
            /// <summary>
            /// 正在说话
            /// </summary>
            Talking = 3,
            /// <summary>
            /// 正在加入
            /// </summary>
            Joining = 4,
            /// <summary>
            /// 已禁用
            /// </summary>
            Banned = 5
        }

        /// <summary>
        /// 成员视频状态
        /// </summary>
        public enum VideoStatus
        {
            /// <summary>
            /// 无视频设备
            /// </summary>
            Disabled = 0,
            /// <summary>
            /// 已关闭
            /// </summary>
            Closed = 1,
            /// <summary>
            /// 已开启
            /// </summary>
            Opened = 2,
            /// <summary>
            /// 正在加入
            /// </summary>
            Joining = 3,
            /// <summary>
            /// 已禁用
            /// </summary>
            Banned = 4
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <param name="room"></param>
        public UCMultiVideoMember(ChatRoom chatRoom, MultiplayerAVRoom room)
        {
            // The rooms are stored before InitializeComponent, because the click and right-click
            // handlers read them.
            _chatRoom = chatRoom;
            _room = room;
            InitializeComponent();
            this.Disposed += new EventHandler(UCMultiVideoMember_Disposed);
            // The 150 ms interval is the hover delay before a tip appears; the timer stays off
            // until a MouseEnter enables it.
            _timerShowTip = new Timer();
            _timerShowTip.Interval = 150;
            _timerShowTip.Tick += new EventHandler(timerTip_Tick);
        }

        void UCMultiVideoMember_Disposed(object sender, EventArgs e)
        {
            // Unhooks the tick handler when the control is disposed.
            _timerShowTip.Tick -= new EventHandler(timerTip_Tick);
        }

        void timerTip_Tick(object sender, EventArgs e)
        {
            // Works as a one-shot: the timer turns itself off, any tip still open is removed, and
            // the current _showMsgBackup text is shown.
            if (_timerShowTip.Enabled)
            {
                _timerShowTip.Enabled = false;
                hiddenTipFrm();
                showTipFrm(_showMsgBackup);
            }
        }

        /// <summary>
        /// The avatar, the nick label and the control itself send MouseClick to the context menu
        /// handler. The two icons instead get Click plus MouseEnter and MouseLeave for the tip.
        /// </summary>
        private void InitializeComponent()
        {
            this.picImg = new System.Windows.Forms.PictureBox();
            this.labNick = new System.Windows.Forms.Label();
            this.picVoice = new System.Windows.Forms.PictureBox();
            this.picVideo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVideo)).BeginInit();
            this.SuspendLayout();
            // 
            // picImg
            // 
            this.picImg.Location = new System.Drawing.Point(6, 6);
            this.picImg.Name = "picImg";
            this.picImg.Size = new System.Drawing.Size(20, 20);
            this.picImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picImg.TabIndex = 0;
            this.picImg.TabStop = false;
            this.picImg.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UCMultiVideoMember_MouseClick);
            // 
            // labNick
            // 
            this.labNick.ForeColor = System.Drawing.Color.White;
            this.labNick.Location = new System.Drawing.Point(34, 10);
            this.labNick.Name = "labNick";
            this.labNick.Size = new System.Drawing.Size(70, 12);
            this.labNick.TabIndex = 1;
            this.labNick.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UCMultiVideoMember_MouseClick);
            // 
            // picVoice
            // 
            this.picVoice.Location = new System.Drawing.Point(111, 10);
            this.picVoice.Name = "picVoice";
            this.picVoice.Size = new System.Drawing.Size(17, 17);
            this.picVoice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picVoice.TabIndex = 2;
            this.picVoice.TabStop = false;
            this.picVoice.Click += new System.EventHandler(this.picVoice_Click);
            this.picVoice.MouseEnter += new System.EventHandler(this.picVoice_MouseEnter);
            this.picVoice.MouseLeave += new System.EventHandler(this.picVoice_MouseLeave);
            // 
            // picVideo
            // 
            this.picVideo.Location = new System.Drawing.Point(131, 10);
            this.picVideo.Name = "picVideo";
            this.picVideo.Size = new System.Drawing.Size(17, 17);
            this.picVideo.TabIndex = 2;
            this.picVideo.TabStop = false;
            this.picVideo.Click += new System.EventHandler(this.picVideo_Click);
            this.picVideo.MouseEnter += new System.EventHandler(this.picVideo_MouseEnter);
            this.picVideo.MouseLeave += new System.EventHandler(this.picVideo_MouseLeave);
            // 
            // UCMultiVideoMember
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.Controls.Add(this.picVoice);
            this.Controls.Add(this.picVideo);
            this.Controls.Add(this.labNick);
            this.Controls.Add(this.picImg);
            this.Name = "UCMultiVideoMember";
            this.Size = new System.Drawing.Size(155, 32);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UCMultiVideoMember_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVideo)).EndInit();
            this.ResumeLayout(false);
            
        }

        /// <summary>
        /// 禁用语音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picVoice_Click(object sender, EventArgs e)
        {
            // Click carries MouseEventArgs for mouse clicks, and right clicks are dropped so they
            // never toggle the ban.
            if (e is System.Windows.Forms.MouseEventArgs)
            {
                if ((e as System.Windows.Forms.MouseEventArgs).Button == System.Windows.Forms.MouseButtons.Right)
                    return;
            }

            // Only the room's compere, compared by JID, may ban or unban.
            if (IMPPManager.Instance.UserInfo.Jid != _room.CompereJID)
                return;

            MemberInfo member = _room.MemberDictionary[this._jid];
            if (member == null)
                return;

            // Flips the flag on the shared MemberInfo. For example, false becomes true and shows
            // the banned icon; true becomes false and the icon is rebuilt from Mic, where 0 is
            // closed, 1 is open and any other value means no device.
            bool bannedSpeak = !member.BannedSpeak;
            member.BannedSpeak = bannedSpeak;

            if (!member.BannedSpeak)
            {
                switch (member.Mic)
                {
                    case 0:
                        this.picVoice.Image = ResManager<System.Drawing.Image>.Resource("multivideo_voice_status_closed");
                        this.Status = VoiceStatus.Closed;
                        break;
                    case 1:
                        this.picVoice.Image = ResManager<System.Drawing.Image>.Resource("multivideo_voice_status_opened");
                        this.Status = VoiceStatus.Opened;
                        break;
                    default:
                        this.picVoice.Image = ResManager<System.Drawing.Image>.Resource("multivideo_voice_status_disable");
                        this.Status = VoiceStatus.Disabled;
                        break;
                }
            }
            else
            {
                this.picVoice.Image = ResManager<System.Drawing.Image>.Resource("multivideo_voice_status_banned");
                this.Status = VoiceStatus.Banned;
            }

            
            // Sends the new flag after the local member and icon are already updated.
            AVRoomManager.Instance.SetBannedSpeakRequest(_room.RoomID, _room.ChatRoomJID, this._jid, bannedSpeak);
        }

        /// <summary>
        /// 禁用视频
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picVideo_Click(object sender, EventArgs e)
        {
            if (e is System.Windows.Forms.MouseEventArgs)
            {
                if ((e as System.Windows.Forms.MouseEventArgs).Button == System.Windows.Forms.MouseButtons.Right)
                    return;
            }

            if (IMPPManager.Instance.UserInfo.Jid != _room.CompereJID)
                return;

            MemberInfo member = _room.MemberDictionary[_jid];
            if (member == null)
                return;

            // Same toggle for video. On unban, Camera 0 means closed, 1 and 2 both mean open, and
            // any other value means no device.
            bool bannedVideo = !member.BannedVideo;
            member.BannedVideo = bannedVideo;

            if (!member.BannedVideo)
            {
                switch (member.Camera)
                {
                    case 0:
                        this.picVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_closed");
                        this.VStatus = VideoStatus.Closed;
                        break;
                    case 1:
                        this.picVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_opened_normal");
                        this.VStatus = VideoStatus.Opened;
                        break;
                    case 2:
                        this.picVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_opened_normal");
                        this.VStatus = VideoStatus.Opened;
                        break;
                    default:
                        this.picVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_disable");
                        this.VStatus = VideoStatus.Disabled;
                        break;
                }
            }
            else
            {
                this.picVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_banned");
                this.VStatus = VideoStatus.Banned;
            }

            // Sends the new video flag after the local update, like the voice toggle.
            AVRoomManager.Instance.SetBannedVideoRequest(_room.RoomID, _room.ChatRoomJID, this._jid, bannedVideo);
        }
        
        private void UCMultiVideoMember_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Tag is read with as, so anything other than a UserInfo reaches the factory as
                // null; the menu opens at the click point relative to this control.
                ChatRoomContextMenuFactory.BuildChatRoomMemberContextMenu(_chatRoom, this.Tag as IMPP.Common.UserInfo, true).Show(this, e.X, e.Y);
            }
        }

        /// <summary>
        /// Win32 ShowWindow from user32, used to display the tip form without the usual Show call.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        private void showTipFrm(string showTip)
        {
            // The tip is anchored at the screen position of the mouse when the timer fires.
            System.Drawing.Point point = System.Windows.Forms.Control.MousePosition;
            if (string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))
            {
                return;
            }

            _frmShowTipCommon = new FrmShowTipCommon(showTip, point);
            _frmShowTipCommon.TopMost = true;
            // 4 is SW_SHOWNOACTIVATE, so the tip appears topmost without taking focus from the
            // window under the mouse.
            ShowWindow(_frmShowTipCommon.Handle, 4);
        }

        /// <summary>
        /// Hides and disposes the current tip and clears the reference so the next tick builds a
        /// new one; with no tip open it does nothing.
        /// </summary>
        private void hiddenTipFrm()
        {
            if (_frmShowTipCommon != null)
            {
                _frmShowTipCommon.Hide();
                _frmShowTipCommon.Dispose();
                _frmShowTipCommon = null;
            }
        }

        private Timer _timerShowTip;
        private FrmShowTipCommon _frmShowTipCommon = null;

        private void UpdateVoiceTipContent()
        {
            try
            {
                _showMsgBackup = string.Empty;
                // Each VoiceStatus has its own text, including Joining, which has no icon of its
                // own.
                switch (this.Status)
                {
                    case VoiceStatus.Banned:
                        _showMsgBackup = "禁用";
                        break;
                    case VoiceStatus.Closed:
                        _showMsgBackup = "关闭";
                        break;
                    case VoiceStatus.Disabled:
                        _showMsgBackup = "无设备";
                        break;
                    case VoiceStatus.Joining:
                        _showMsgBackup = "待加入";
                        break;
                    case VoiceStatus.Opened:
                        _showMsgBackup = "开启";
                        break;
                    case VoiceStatus.Talking:
                        _showMsgBackup = "正在说话";
                        break;
                    default:
                        _showMsgBackup = string.Empty;
                        break;
                }
            }
            catch
            { }
        }

        private void UpdateVideoTipContent()
        {
            try
            {
                _showMsgBackup = string.Empty;
                // Disabled gets the same text as Closed, matching the shared closed icon.
                switch (this.VStatus)
                {
                    case VideoStatus.Banned:
                        _showMsgBackup = "禁用";
                        break;
                    case VideoStatus.Closed:
                        _showMsgBackup = "关闭";
                        break;
                    case VideoStatus.Disabled:
                        _showMsgBackup = "关闭";
                        break;
                    case VideoStatus.Joining:
                        _showMsgBackup = "待加入";
                        break;
                    case VideoStatus.Opened:
                        _showMsgBackup = "开启";
                        break;
                    default:
                        _showMsgBackup = string.Empty;
                        break;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// The text is computed on entry from the current status, so a status change during the 150
        /// ms delay is not reflected in the tip.
        /// </summary>
        private void picVoice_MouseEnter(object sender, EventArgs e)
        {
            UpdateVoiceTipContent();
            _timerShowTip.Enabled = true;
        }

        private void picVoice_MouseLeave(object sender, EventArgs e)
        {
            // Stops a pending tick, clears the text and removes any open tip, so leaving before
            // 150 ms shows nothing.
            _timerShowTip.Enabled = false;
            _showMsgBackup = string.Empty;
            hiddenTipFrm();
        }

        private void picVideo_MouseEnter(object sender, EventArgs e)
        {
            // Same hover sequence as the voice icon, using the video status text.
            UpdateVideoTipContent();
            _timerShowTip.Enabled = true;
        }

        private void picVideo_MouseLeave(object sender, EventArgs e)
        {
            _timerShowTip.Enabled = false;
            _showMsgBackup = string.Empty;
            hiddenTipFrm();
        }
    }
}
