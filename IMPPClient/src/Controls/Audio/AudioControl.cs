/*
 * Renders one voice message as a compact play strip inside a chat rich text box and plays its .wav
 * file through WinPlayer. The file constructors validate the file, take its length in seconds and
 * widen the strip by two pixels per second. The host forwards mouse clicks and moves to
 * OnChatRichTextBox_Click and OnCtrlMouseMove. Starting playback hands this control's _id to
 * WinPlayer and runs a 100 ms timer that redraws the progress bar until the player stops or
 * _isPlay is cleared. A roamed message is downloaded first: ProcessAudioMessage fetches an .amr
 * file, and on completion it is converted to .wav and stored, and the control becomes playable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SELTEVIK.IMPP.DAL;
using IMPP.Helper.Config;
using IMPP.Model;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using Utilities.Lib.Base.NLog;
using System.Runtime.InteropServices;
using IMPP.Client.Controls;
using System.IO.IsolatedStorage;
using RalreRio;
using Utilities.Lib.Base;
using com.vision.smack;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Controls.Audio
{
    public partial class AudioControl : UserControl
    {
        /// <summary>
        /// Status passed to SetState; SendSuccess, SendFailed and Unread each pick a flag image and
        /// a position, and every other value clears the flag.
        /// </summary>
        public enum AudioControlState
        {
            SendFailed,
            Normal,
            SendSuccess,
            Readed,
            Unread,
        }

        /// <summary>
        /// Path of the .wav played on click; set by the file constructors and replaced after a
        /// roamed download is converted.
        /// </summary>
        public string FilePath { get { return _filePath; } }
        /// <summary>
        /// Length in whole seconds; it drives both the extra width and the progress maximum of ten
        /// units per second.
        /// </summary>
        public int Seconds { get { return _seconds; } }
        /// <summary>
        /// True from a play click until the timer sees the player stop, another control takes over
        /// WinPlayer, or a second click clears it.
        /// </summary>
        public bool IsPlay { get { return _isPlay; } }
        /// <summary>
        /// Also holds the message body: for roamed messages ProcessAudioMessage splits it on ';',
        /// and after conversion it is rewritten as "wavpath;seconds".
        /// </summary>
        public string MessageTime { get; set; }
        public string MessageId
        {
            get { return _messageid; }
            set { _messageid = value; }
        }

        #region  语音阅后即焚

        /// <summary>
        /// When true at the moment playback starts, the click handler copies _filePath into
        /// AudioPath.
        /// </summary>
        public bool ReadState
        {
            get { return readstate; }
            set { readstate = value; }
        }



        public string AudioPath
        {
            get { return audiopath; }
            set { audiopath = value; }
        }

        /// <summary>
        /// Compared with the roaming marker in picBox_Play_Click; while it matches, a click
        /// downloads instead of playing. It is set to an empty string once conversion succeeds.
        /// </summary>
        public string RoamSign
        {
            get { return roamSign; }
            set { roamSign = value; }
        }


        /// <summary>
        /// Chat passed to FileTransferManager.GetDomain to choose the file server for roamed
        /// downloads.
        /// </summary>
        public Chat Chat
        {
            get { return _chat; }
            set { _chat = value; }
        }

        public IMPP.Model.ChatRecord.MsgType MsgType
        {
            get { return msgType; }
            set { msgType = value; }
        }

        #endregion

        #region 字段

        private string _filePath;
        private int _seconds;
        private bool _isPlay;
        /// <summary>
        /// Created anew on each play click and ticks every 100 ms while playing.
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// Unique per control and passed to WinPlayer.Play, so WinPlayer_OnMediaChange can tell
        /// whether the player is still playing this control's clip.
        /// </summary>
        private string _id = string.Empty;
        private Color _processColor = Color.FromArgb(192, 255, 255);
        private Color _processBackeColor = Color.White;
        /// <summary>
        /// Progress scale in tenths of a second, reset to _seconds * 10 on each play; for example,
        /// 8 s gives 80.
        /// </summary>
        private int _maximum = 100;

        //语音阅后即焚标识
        private bool _isreadafterburn;
        private string _messageid;

        //是否点击状态
        private bool readstate;

        #endregion


        #region  消息漫游


        //语音路径
        private string audiopath;
        //漫游标识
        private string roamSign;
        private Chat _chat;
        //消息类型对象 区分 广播消息、转发消息、讨论组消息、MainForm消息
        public IMPP.Model.ChatRecord.MsgType msgType = IMPP.Model.ChatRecord.MsgType.Main;
        //漫游语音下载的本地路径
        private string localFilePath;

        #endregion

        #region 构造方法

        /// <summary>
        /// Form used while the audio is not local yet: the progress bar, its spacer panels and the
        /// seconds label are hidden, and the flag shows an image, until
        /// trans_DownloadCompletedEvent restores them.
        /// </summary>
        public AudioControl()
        {
            InitializeComponent();
            BackColor = IMPPManager.BackColor;
            SetControlsVisible(false);
            WinPlayer.OnMediaChange += new AxWMPLib._WMPOCXEvents_MediaChangeEventHandler(WinPlayer_OnMediaChange);
            this.Disposed += new EventHandler(AudioControl_Disposed);
            _id = Guid.NewGuid().ToString("N");
            picBox_Flag.BackgroundImage = ResManager<Image>.Resource("Menu_Main_About");
            picBox_Flag.Size = new Size(15, 15);
        }
        /// <summary>
        /// Throws when the file is missing or its extension is not exactly ".wav"; the comparison
        /// is case sensitive. The length comes from GetAudioSeconds, which already clamps it to
        /// 1..60.
        /// </summary>
        public AudioControl(string filePath,string pMessage)
        {
            InitializeComponent();
            BackColor = IMPPManager.SessionColor;
            MessageTime = pMessage;
            if (!File.Exists(filePath) )
            {
                throw new Exception("“" + filePath + "”该文件不存在！");
            }
            FileInfo fi = new FileInfo(@filePath);
            if (fi.Extension != ".wav")
            {
                throw new Exception("“" + filePath + "”文件格式错误，无法播放！请选择扩展名为“.wav”的文件");
            }
            _id = Guid.NewGuid().ToString("N");
            _filePath = filePath;
            _seconds = GetAudioSeconds.GetSeconds(filePath);
            // Width grows by two pixels per second, capped at 120. With the designed width of 118,
            // a 10 s clip gives 138, p_Center becomes 81 and p_Right moves to x = 104, keeping the
            // 57 px taken by the side panels.
            if (_seconds > 60)
            {
                Width += 120;
            }
            else
            {
                Width += _seconds * 2;
            }
            p_Center.Width = Width - 57;
            p_Right.Location = new Point(Width - p_Right.Width, p_Right.Location.Y);
            lbl_Seconds.Text = _seconds.ToString() + "″";
            WinPlayer.OnMediaChange += new AxWMPLib._WMPOCXEvents_MediaChangeEventHandler(WinPlayer_OnMediaChange);
            this.Disposed += new EventHandler(AudioControl_Disposed); 
        }

        /// <summary>
        /// Same as the two-argument form but takes the caller's seconds value unclamped; values
        /// above 60 still add only 120 pixels.
        /// </summary>
        public AudioControl(string filePath, int seconds, string pMessage)
        {
            InitializeComponent();
            BackColor = IMPPManager.SessionColor;
            MessageTime = pMessage;
            if (!File.Exists(filePath))
            {
                throw new Exception("“" + filePath + "”该文件不存在！");
            }
            FileInfo fi = new FileInfo(@filePath);
            if (fi.Extension != ".wav")
            {
                throw new Exception("“" + filePath + "”文件格式错误，无法播放！请选择扩展名为“.wav”的文件");
            }
            _id = Guid.NewGuid().ToString("N");
            _filePath = filePath;
            _seconds = seconds;
            if (_seconds > 60)
            {
                Width += 120;
            }
            else
            {
                Width += _seconds * 2;
            }
            p_Center.Width = Width - 57;
            p_Right.Location = new Point(Width - p_Right.Width, p_Right.Location.Y);
            lbl_Seconds.Text = _seconds.ToString() + "″";
            WinPlayer.OnMediaChange += new AxWMPLib._WMPOCXEvents_MediaChangeEventHandler(WinPlayer_OnMediaChange);
            this.Disposed += new EventHandler(AudioControl_Disposed); 
        }

        #endregion

        #region 释放事件handler

        /// <summary>
        /// Detaches the OnMediaChange handler so the player no longer calls into this disposed
        /// control.
        /// </summary>
        private void AudioControl_Disposed(object sender, EventArgs e)
        {
            WinPlayer.OnMediaChange -= new AxWMPLib._WMPOCXEvents_MediaChangeEventHandler(WinPlayer_OnMediaChange);
        }

        #endregion

        #region 播放器开始播放其他语音时终止本控件的播放

        /// <summary>
        /// WinPlayer plays one clip at a time. When it starts media under a different id while this
        /// control still thinks it is playing, this control stops its timer and resets the icon and
        /// progress bar. It does not call Stop, because the player now serves the other control.
        /// </summary>
        private void WinPlayer_OnMediaChange(object sender, AxWMPLib._WMPOCXEvents_MediaChangeEvent e)
        {
            if (WinPlayer.PlayState == WMPLib.WMPPlayState.wmppsPlaying)
            {
                //如果是播放器原先播放的控制关闭播放
                if (_isPlay && WinPlayer.ID != _id)
                {
                    if (_timer != null)
                    {
                        _timer.Stop();
                    }
                    _isPlay = false;
                    picBox_Play.Image = ResManager<Image>.Resource("audio_play");
                    picBox_Process.Visible = false;
                    this.Refresh();
                }
            }
        }

        #endregion

        #region 点击事件

        /// <summary>
        /// 点击图片播放或者结束
        /// </summary>
        public bool OnChatRichTextBox_Click(ChatRichTextBox richTextBox, MouseEventArgs e)
        {
            int x = e.Location.X;
            int y = e.Location.Y;
            // The control sits inside the rich text box, so the click is measured relative to the
            // on-screen position of the character at SelectionStart. If the offsets fit within the
            // play icon's width and height, playback toggles and true is returned so the caller
            // can treat the click as handled.
            int pos = richTextBox.SelectionStart;
            Point point = richTextBox.GetPositionFromCharIndex(pos);
            int x1 = x - point.X;
            int y1 = y - point.Y;
            if (x1 <= picBox_Play.Width && y1 <= picBox_Play.Height)
            {
                picBox_Play_Click(picBox_Play, new EventArgs());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same hit test as the click handler to choose the hover or plain version of the
        /// play or stop icon.
        /// </summary>
        public void OnCtrlMouseMove(ChatRichTextBox richTextBox, MouseEventArgs e)
        {
            int x = e.Location.X;
            int y = e.Location.Y;
            int pos = richTextBox.SelectionStart;
            Point point = richTextBox.GetPositionFromCharIndex(pos);
            int x1 = x - point.X;
            int y1 = y - point.Y;
            if (x1 <= picBox_Play.Width && y1 <= picBox_Play.Height)
            {
                if (_isPlay)
                {
                    picBox_Play.Image = ResManager<Image>.Resource("audio_stop_hover");
                }
                else
                {
                    picBox_Play.Image = ResManager<Image>.Resource("audio_play_hover");
                }
            }
            else
            {
                if (_isPlay)
                {
                    picBox_Play.Image = ResManager<Image>.Resource("audio_stop");
                }
                else
                {
                    picBox_Play.Image =ResManager<Image>.Resource("audio_play");
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Restores the non-hover icon for the current play state.
        /// </summary>
        public void LeavePlayButton()
        {
            if (_isPlay)
            {
                picBox_Play.Image = ResManager<Image>.Resource("audio_stop");
            }
            else
            {
                picBox_Play.Image = ResManager<Image>.Resource("audio_play");
            }
            this.Refresh();
        }

        /// <summary>
        /// 点击播放音频
        /// </summary>
        private void picBox_Play_Click(object sender, EventArgs e)
        {
            // Roamed audio is not local yet, so the first click only starts the download, passing
            // MessageTime as the message body.
            if (roamSign == "漫游")
            {
                ProcessAudioMessage(MessageTime, _chat);
                return;
            }
            if (_isPlay == false)
            {
                _isPlay = true;
                //播放图片切换调整
                picBox_Play.Image = ResManager<Image>.Resource("audio_stop");
                picBox_Process.Image = null;
                picBox_Process.Visible = true;
                // Ticks are 100 ms and timer_Tick multiplies CurrentPosition by 10, so both sides
                // of the progress ratio are in tenths of a second.
                _maximum = _seconds * 10;
                _timer = new Timer();
                _timer.Interval = 100;
                _timer.Tick += new EventHandler(timer_Tick);
                //播放
                WinPlayer.CreateInstance(this);
                WinPlayer.Play(this._id, this._filePath);
                _timer.Start();

                if (readstate == true)
                {
                    this.audiopath = this._filePath;//语音路径
                    readstate = true;
                }
                this.Refresh();
            }
            else
            {
                // A second click only clears the flag. The next timer tick stops the player and
                // the timer and resets the icons, so stopping can take up to one 100 ms tick.
                _isPlay = false;
            }
        }

        /// <summary>
        /// Drives both the progress bar and stop handling. For a 10 s clip _maximum is 100; at
        /// position 4.2 s percentage is 42 and the bar is 42% filled. Positions past the clip
        /// length are clamped to _maximum.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (_isPlay == true)
            {
                if (WinPlayer.PlayState == WMPLib.WMPPlayState.wmppsPlaying && WinPlayer.CurrentPosition > 0)
                {
                    int percentage = (int)(WinPlayer.CurrentPosition * 10);
                    percentage = (percentage > _maximum) ? _maximum : percentage;
                    Draw(percentage);
                }
                else if (WinPlayer.PlayState == WMPLib.WMPPlayState.wmppsStopped)
                {
                    // When playback ends on its own, the bar is drawn full and held for 100 ms on
                    // the UI thread before it is hidden.
                    _timer.Stop();
                    Draw(_maximum);
                    System.Threading.Thread.Sleep(100);
                    picBox_Process.Visible = false;
                    //播放控件的圖片切換。
                    picBox_Play.Image = ResManager<Image>.Resource("audio_play");
                    _isPlay = false;
                }
            }
            else
            {
                // _isPlay was cleared by a click, so the player and the timer are stopped here.
                picBox_Play.Image = ResManager<Image>.Resource("audio_play");
                picBox_Process.Visible = false;
                WinPlayer.Stop();
                _timer.Stop();
            }
            this.Refresh();

        }

        /// <summary>
        /// Redraws the bar into a new bitmap sized to the whole control. The filled part spans
        /// percentage/_maximum of picBox_Process.Width and the rest gets the background colour;
        /// with no progress, the full width is background. For example, 30 of 80 on a 64 px box
        /// fills 24 px.
        /// </summary>
        protected virtual void Draw(float percentage)
        {
            Bitmap bmp = new Bitmap(Width, Height);
            Graphics graphics = Graphics.FromImage(bmp);
            int drawWidthCeiling = (int)((percentage / _maximum) * picBox_Process.Width);
            int drawWidth = (drawWidthCeiling <= picBox_Process.Width) ? drawWidthCeiling : picBox_Process.Width;
            if (drawWidth > 0)
            {
                graphics.FillRectangle(new SolidBrush(_processColor), 0, 0, drawWidth, picBox_Process.Height);
            }
            else
            {
                graphics.FillRectangle(new SolidBrush(_processBackeColor), 0, 0, picBox_Process.Width, picBox_Process.Height);
            }
            graphics.FillRectangle(new SolidBrush(_processBackeColor), drawWidth, 0, Width - drawWidth, picBox_Process.Height);
            picBox_Process.Image = bmp;
            graphics.Dispose();
        }
         
        /// <summary>
        /// 设置针对于发送方的语音控件状态
        /// </summary>
        /// <param name="state">语音控件状态枚举</param>
        public void SetState(AudioControlState state)
        {
            // The sent states move the control to (18, 6) and Unread moves it to the origin.
            // Normal and Readed keep the location and only clear the flag image.
            switch (state)
            {
                case AudioControlState.SendSuccess:
                    this.Location = new Point(18, 6);
                    picBox_Flag.Image = ResManager<Image>.Resource("online");
                    break;
                case AudioControlState.SendFailed:
                    this.Location = new Point(18, 6);
                    picBox_Flag.Image = ResManager<Image>.Resource("audio_sendsailed");
                    break;
                case AudioControlState.Unread:
                    this.Location = new Point(0, 0);
                    picBox_Flag.Image = ResManager<Image>.Resource("audio_unread");
                    break;
                default:
                    picBox_Flag.Image = null;
                    break;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Marks the message for burn after reading and switches p_Right to the burn background.
        /// p_Right moves to the top and grows 9 px wider and 6 px taller, and the control widens by
        /// the same 9 px; each call grows these sizes again.
        /// </summary>
        public void SetBurnImg(bool isreadafterburn, string messageid)
        {
            _isreadafterburn = isreadafterburn;
            _messageid = messageid;

            p_Right.BackgroundImage = ResManager<Image>.Resource("message_readburn_close_right");
            p_Right.Location = new Point(this.Width - p_Right.Width, 0);
            p_Right.Height = p_Right.Height + 6;
            p_Right.Width = p_Right.Width + 9;
            picBox_Flag.Location = new Point(picBox_Flag.Location.X + 9, 12);
            this.Width = this.Width + 9;
            this.Refresh();
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 显示或隐藏进度条及时长控件
        /// </summary>
        /// <param name="start"></param>
        private void SetControlsVisible(bool start)
        {
            // Shows or hides the progress bar, its top and bottom spacer panels and the seconds
            // label together.
            picBox_Process.Visible = start;
            p_CneterBottom.Visible = start;
            p_CenterTop.Visible = start;
            lbl_Seconds.Visible = start;
        }


        /// <summary> 
        /// 此方法为播发验证漫游文件的缓存处理方式和下载路径方法
        /// </summary>
        /// <param name="messagebody"></param>
        /// <param name="chat"></param>
        public void ProcessAudioMessage(string messagebody, Chat chat)
        {
            try
            {
                string pcLocalFilePath = ConfigPath.User.VoicesPath;

                if (messagebody != null)
                {
                    // The body is ';' separated: part 1 is the remote file name and part 4 the
                    // length in seconds. A body with fewer than five parts throws, and the error
                    // is only logged.
                    string[] bodyParts = messagebody.Split(new char[]
					{
						';'
					});
                    string remoteFileName = bodyParts[1];
                    // A fresh random name avoids clashes in the voices folder. The .amr extension
                    // matters because the completion handler swaps it for .wav.
                    this.localFilePath = pcLocalFilePath + Guid.NewGuid().ToString("N") + ".amr";
                    this._seconds = Convert.ToInt32(bodyParts[4]);


                    //DownloadPathAndCACheHandle
                    string domain = IMPP.Client.Core.FileTransferEngine.FileTransferManager.GetDomain(chat, "remote");
                    // The server list gives the address at index 0 and the port at index 1; the
                    // port must parse as an unsigned 16-bit value.
                    List<string> fileServerIPAndPort = Config.GetFileServerIPAddress(domain);
                    string ip = fileServerIPAndPort[0];
                    string port = fileServerIPAndPort[1];
                    FileDownPara downloadPara = new FileDownPara(ip, Convert.ToUInt16(port), Config.FileURLDomain(domain), this.localFilePath, remoteFileName, 4096, 3600000, 0L, null);
                    // The handler is attached before FileDownload starts so that a completion
                    // status is not missed.
                    downloadPara.FileTransferNodity += new EventHandler<FileTransferNodityArgs>(this.downloadPara_FileTransferNodity);
                    IMPPManager.Instance.Service.FileTransfer.FileDownload(downloadPara);

                }

            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

         //漫游缓存
        private void downloadPara_FileTransferNodity(object sender, FileTransferNodityArgs e)
        {
            try
            {
                // Only the Completed status continues; other statuses are ignored.
                if (e.Status == FileTransferStatus.Completed)
                {

                    this.trans_DownloadCompletedEvent(e.TransferPara.LocalFilePath);
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }
        //文件漫游处理
        private void trans_DownloadCompletedEvent(string saveedFileName)
        {

            try
            {
                // Converts the downloaded .amr beside itself, so voices\abc.amr becomes
                // voices\abc.wav; nothing changes unless the conversion reports success.
                if (File.Exists(this.localFilePath))
                {
                    FileInfo ofileinfo = new FileInfo(this.localFilePath);

                    string wavFilePath = ofileinfo.DirectoryName + "\\" + ofileinfo.Name.Replace(ofileinfo.Extension, ".wav");

                    bool isok = AudioConvertor.AmrToWav(this.localFilePath, wavFilePath);
                    if (isok)
                    {
                        // After a successful conversion the .amr is deleted and the body is
                        // rewritten as "wavpath;seconds" and stored through UpdateVoiceRoamState.
                        // roamSign is then cleared so later clicks play the file.
                        File.Delete(this.localFilePath);

                        //更改并更新音频消息体
                        this.MessageTime = wavFilePath + ";" + this._seconds;
                        IMPPDAL.Instance.UpdateVoiceRoamState(this.msgType, this._messageid, this.MessageTime);

                        //消除文件标识控件
                        this.roamSign = "";
                        //显示语音时长及进度条控件
                        this.SetControlsVisible(true);

                        // Same width rule as the constructors, applied to the control's current
                        // width.
                        if (_seconds > 60)
                        {
                            Width += 120;
                        }
                        else
                        {
                            Width += _seconds * 2;
                        }

                        p_Center.Width = Width - 57;
                        p_Right.Location = new Point(Width - p_Right.Width, p_Right.Location.Y);
                        lbl_Seconds.Text = _seconds.ToString() + "″";
                        _filePath = wavFilePath;

                        //设置漫游提示文字
                        picBox_Flag.BackgroundImage = null;
                        picBox_Flag.Size = new Size(15, 18);
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

        }

        #endregion

    }
}
