/*
 * A clickable bubble for a read-burn voice message. It plays a .wav file through WinPlayer and
 * burns the message when playback ends. A click sets the attached VoiceMsgBurn to Open and starts
 * playback under an id unique to this control. A 100 ms timer on the UI thread then follows the
 * player state, swapping the play icon and setting Status to Burned once the player reports
 * stopped. WinPlayer's OnMediaChange tells the control when another clip takes the player or when
 * its own clip finishes. MsgVoiceReadBurn must be assigned before the first click, as it is used
 * without a null check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using AxWMPLib;
using WMPLib;
using System.Timers;
using IMPP.UI.SkinControl;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.MessageReadBurned.Classes;

namespace IMPP.Client.Business.MessageReadBurned.Controls
{
    /// <summary>
    /// 语音阅后即焚显示控件
    /// </summary>
    public partial class UC_MsgVoiceReadBurn : System.Windows.Forms.UserControl
    {
        private string _filePath;
        private int _seconds;
        private bool _isPlay;
        /// <summary>
        /// Polling timer, created anew on each play.
        /// </summary>
        private System.Timers.Timer _timer;
        private VoiceMsgBurn _msgVoiceReadBurn;
        /// <summary>
        /// Set when a tick sees the player paused, so the next tick in the playing state restores
        /// the play icon once.
        /// </summary>
        private bool _isPaused = false;

        public string FilePath
        {
            get
            {
                return _filePath;
            }
        }

        public bool IsPlay
        {
            get
            {
                return _isPlay;
            }
            set
            {
                _isPlay = value;
            }
        }

        public string MessageTime
        {
            get;
            set;
        }

        public VoiceMsgBurn MsgVoiceReadBurn
        {
            get { return _msgVoiceReadBurn; }
            set { _msgVoiceReadBurn = value; }
        }

        private string _id = string.Empty;

        /// <summary>
        /// 是否自己的消息
        /// </summary>
        private bool _isMySend = true;
        public bool IsMySend
        {
            get { return _isMySend; }
            set
            {
                _isMySend = value;
                // Only true changes the look, to the receiver-style background and a grey play
                // box; false keeps the designer's sender background.
                if (_isMySend)
                {
                    this.BackgroundImage = ResManager<Image>.Resource("MsgReadBurn_Recv_Voice_BackGround");
                    this.picBox_Play.BackColor = Color.FromArgb(233, 233, 233);
                }
            }
        }

        public UC_MsgVoiceReadBurn(string filePath, string message)
            : base()
        {
            InitializeComponent();

            this.BackColor = IMPPManager.BackColor;

            // Both constructors reject a path that does not exist or whose extension is not
            // exactly .wav by throwing a plain Exception; the comparison is case-sensitive, so
            // .WAV is refused.
            if (!File.Exists(filePath))
            {
                throw new Exception("“" + filePath + "”该文件不存在！");
            }
            FileInfo fi = new FileInfo(filePath);
            if (fi.Extension != ".wav")
            {
                throw new Exception("“" + filePath + "”文件格式错误，无法播放！请选择扩展名为“.wav”的文件");
            }

            // The random id marks this control's clip in the player, so events can tell its own
            // playback from another control's.
            _id = Guid.NewGuid().ToString("N");

            _filePath = filePath;
            // This constructor reads the duration from the file; the other takes it as an argument
            // and also stores its message text as MessageTime.
            _seconds = GetAudioSeconds.GetSeconds(filePath);
            lbl_Seconds.Text = _seconds.ToString() + "″";

            WinPlayer.OnMediaChange += WinPlayer_OnMediaChange;
            this.Disposed += AudioControl_Disposed;

            _id = Guid.NewGuid().ToString("N");
        }

        public UC_MsgVoiceReadBurn(string filePath, int seconds, string message)
            : base()
        {
            InitializeComponent();

            this.BackColor = IMPPManager.BackColor;

            MessageTime = message;

            if (!File.Exists(filePath))
            {
                throw new Exception("“" + filePath + "”该文件不存在！");
            }
            FileInfo fi = new FileInfo(filePath);
            if (fi.Extension != ".wav")
            {
                throw new Exception("“" + filePath + "”文件格式错误，无法播放！请选择扩展名为“.wav”的文件");
            }

            _id = Guid.NewGuid().ToString("N");

            _filePath = filePath;
            _seconds = seconds;
            lbl_Seconds.Text = _seconds.ToString() + "″";

            WinPlayer.OnMediaChange += WinPlayer_OnMediaChange;
            this.Disposed += AudioControl_Disposed;
        }

        private void WinPlayer_OnMediaChange(object sender, _WMPOCXEvents_MediaChangeEvent e)
        {
            // While this control believes it is playing, a playing clip with another id means
            // another bubble took the player: the timer stops and the icon resets, with no burn.
            if (WinPlayer.PlayState == WMPPlayState.wmppsPlaying && _isPlay)   //暂停播放
            {
                if (WinPlayer.ID != _id)
                {
                    if (_timer != null)
                    {
                        _timer.Stop();
                    }

                    _isPlay = false;

                    picBox_Play.Image = ResManager<Image>.Resource("MsgReadBurn_Recv_Voice_NotPlay");
                    this.Refresh();
                }
            }
            else if (WinPlayer.PlayState == WMPPlayState.wmppsUndefined && _isPlay)    //播放结束
            {
                // The undefined state reported for this control's own id is treated as the end of
                // its clip, which burns the message.
                if (WinPlayer.ID == _id)
                {
                    if (_timer != null)
                    {
                        _timer.Stop();
                    }

                    _isPlay = false;

                    picBox_Play.Image = ResManager<Image>.Resource("MsgReadBurn_Recv_Voice_NotPlay");
                    _msgVoiceReadBurn.Status = MsgBurnOpenState.Burned;
                    this.Refresh();
                }
            }

        }

        private void AudioControl_Disposed(object sender, EventArgs e)
        {
            // Unsubscribing here stops player events from reaching a disposed control.
            WinPlayer.OnMediaChange -= WinPlayer_OnMediaChange;
        }

        /// <summary>
        /// 单击
        /// </summary>
        /// <param name="richTextBox"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool OnChatRichTextBox_Click(RalreRio.ChatRichTextBox richTextBox, MouseEventArgs e)
        {
            // Lets the hosting rich text box forward a click to the play toggle; it returns true
            // in every case.
            picBox_Play_Click(this, new EventArgs());
            return true;
        }

        private void picBox_Play_Click(object sender, EventArgs e)
        {
            if (!_isPlay)
            {
                // Open runs the VoiceMsgBurn's BurnTime through the base Status setter when its
                // MsgType is Voice, before playback starts.
                _msgVoiceReadBurn.Status = MsgBurnOpenState.Open;
                _msgVoiceReadBurn.StopTime();

                _isPlay = true;
                if (!_isMySend)
                {
                    picBox_Play.Image = ResManager<Image>.Resource("MsgReadBurn_Sender_Voice_Play");
                }
                else
                {
                    picBox_Play.Image = ResManager<Image>.Resource("MsgReadBurn_Recv_Voice_Play");
                }

                _timer = new System.Timers.Timer();
                _timer.Interval = 100;
                // SynchronizingObject marshals Elapsed onto this control's UI thread, so
                // timer_Tick can touch controls and call Refresh.
                _timer.SynchronizingObject = this;

                _timer.Elapsed += timer_Tick;

                // The player is bound to this control and plays the file under _id, which
                // OnMediaChange compares against.
                WinPlayer.CreateInstance(this);
                WinPlayer.Play(_id, _filePath);

                _timer.Start();
                this.Refresh();
            }
            else
            {
                // A second click only clears _isPlay; the next tick then stops the player and the
                // timer.
                _isPlay = false;

                picBox_Play.Image = ResManager<Image>.Resource("MsgReadBurn_Recv_Voice_NotPlay");
                this.Refresh();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (_isPlay)
            {
                if (WinPlayer.PlayState == WMPPlayState.wmppsPlaying)
                {
                    // Lets pending UI messages run during each tick while playing.
                    Application.DoEvents();

                    if (_isPaused)
                    {
                        if (!_isMySend)
                        {
                            picBox_Play.Image = ResManager<Image>.Resource("MsgReadBurn_Sender_Voice_Play");
                        }
                        else
                        {
                            picBox_Play.Image = ResManager<Image>.Resource("MsgReadBurn_Recv_Voice_Play");
                        }
                        _isPaused = false;
                    }
                }
                else if (WinPlayer.PlayState == WMPPlayState.wmppsStopped)
                {
                    // A stopped player ends this playback and burns the message.
                    _timer.Stop();
                    picBox_Play.Image = ResManager<Image>.Resource("MsgReadBurn_Recv_Voice_NotPlay");
                    _isPlay = false;
                    _msgVoiceReadBurn.Status = MsgBurnOpenState.Burned;
                }
                else if (WinPlayer.PlayState == WMPPlayState.wmppsPaused)
                {
                    _isPaused = true;
                    picBox_Play.Image = ResManager<Image>.Resource("MsgReadBurn_Recv_Voice_NotPlay");
                }
            }
            else
            {
                // Reached after a second click cleared _isPlay: the player and the polling both
                // stop here.
                picBox_Play.Image = ResManager<Image>.Resource("MsgReadBurn_Recv_Voice_NotPlay");
                WinPlayer.Stop();
                _timer.Stop();
            }

            this.Refresh();
        }
    }
}
