/*
 * Runs a one-to-one read-after-burn conversation window. Received and sent burn-after-reading
 * text, image and voice messages appear as embedded controls in a read-only rich text box, and new
 * ones go out through the P2PChat the form wraps. On load it rebuilds the history from the local
 * store, reusing burn objects already registered on the chat; incoming messages arrive through
 * BurnedProccessRecvMessage. Each shown item is paired with a MessageBurnedBase whose StartBurn
 * event leads to MessageBurn, which removes the item's control and surrounding text. Text is sent
 * and then shown and stored locally, images are shown and stored while they upload in the
 * background, and voice is recorded to a file, capped by a timer and handed to AudioBuilder. One
 * instance is kept in a static field, replaced by GetInstance(chat) and cleared on closing, when
 * opened messages addressed to this user are burned on a background task and the form's
 * subscriptions are removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Utilities.Lib.Base.NLog;
using IMPP.Client.utils;
using com.vision.smack;
using com.vision.smack.util;
using System.Text.RegularExpressions;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ChatManager.ImagesUpload;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Helper.Utils;
using IMPP.Model;
using SELTEVIK.IMPP.DAL;
using IMPP.Common;
using System.Threading;
using com.vision.smack.packet;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Utils;
using RalreRio;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Business.MessageReadBurned.Classes;
using System.Threading.Tasks;
using IMPP.Client.Business.MessageReadBurned.Controls;
using IMPP.Helper.Config;
using IMPP.Service;
using IMPP.Client.Business.MsgReadBurnManage.Classes;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.ResourceManage;


namespace IMPP.Client.Business.MessageReadBurned.WindowFrom
{
    /// <summary>
    /// A frmChatBase form bound to one P2PChat; besides its own controls it uses members supplied
    /// by frmChatBase, including BaseChat, BaseRtbSendMessage, BaseReceiptCheckBox and the
    /// ProccessChatMessage and BurnedProccessChatMessage handlers it subscribes and removes.
    /// </summary>
    public class FrmMessageReadBurned : frmChatBase
    {

        /// <summary>
        /// The one live window, shared through the two GetInstance overloads; FormClosing resets it
        /// to null as its last step so the next GetInstance(chat) builds a fresh form.
        /// </summary>
        private static FrmMessageReadBurned _instance;

        /// <summary>
        /// Copied from IMPPManager in the constructor; OnLoad reads its Name into _myChatUserName
        /// when it is not null.
        /// </summary>
        private UserInfo _myUserInfo;
        /// <summary>
        /// Display name of the local user, filled in OnLoad and written into stored read-burn
        /// records and the failed-voice line; it stays null if the user info was null.
        /// </summary>
        private string _myChatUserName;
        /// <summary>
        /// Looked up by the other side's bare JID in the constructor; OnLoad reads its Name into
        /// _otherChatUserName when it is not null.
        /// </summary>
        private UserInfo _otherUserInfo;
        /// <summary>
        /// Name of the other party, written twice into each stored record, each time beside the
        /// other side's bare JID.
        /// </summary>
        private string _otherChatUserName;
        /// <summary>
        /// Starts true and is flipped by the connection's error and reconnect events; the mic,
        /// image and text send handlers test it and, when it is false, only show the notice strip.
        /// </summary>
        private bool _userOnLine = true;
        /// <summary>
        /// Target .wav file of the recording in progress; set when recording starts and reset to an
        /// empty string by Vrecend once the recording has been sent or discarded.
        /// </summary>
        private string _sendAudioFilePath = string.Empty;

        /// <summary>
        /// Read-only access to the P2PChat this window was built for.
        /// </summary>
        public P2PChat chat
        {
            get
            {
                return this._chat;
            }
        }

        /// <summary>
        /// Set once in the constructor by casting the Chat passed in; every send, history load and
        /// burn registration in this form goes through this object.
        /// </summary>
        private P2PChat _chat;


        /// <summary>
        /// True when the window is closed from the send box's close button (OnCloseClick);
        /// FormClosing reads it to decide whether to bring up the ordinary chat window afterwards.
        /// </summary>
        public bool frmCloseTab
        {
            get { return _frmCloseTab; }
            set { _frmCloseTab = value; }
        }
        

        private bool _frmCloseTab = false;

        /// <summary>
        /// The send box's rich text box, fetched in the constructor; the text send path reads it
        /// one character at a time, and both send paths take its Font and ForeColor for the format
        /// block.
        /// </summary>
        private ChatRichTextBox rtbSendMessage;

        /// <summary>
        /// Last incoming read-after-burn message handled by BurnedProccessRecvMessage; overwritten
        /// on every call.
        /// </summary>
        private ReadAfterBurnMessage _burnedMessage;

        /// <summary>
        /// Recorder created when recording starts; Vrecend stops it and sets it to null, and its
        /// non-null value is one of the three things Vrecend checks before it does anything.
        /// </summary>
        private SoundRecord _recorder;

        /// <summary>
        /// One-shot limit on recording length, created per recording; its Tick ends the recording
        /// by calling Vrecend(true), which stops it and sets the field to null.
        /// </summary>
        private System.Windows.Forms.Timer _timer;

        /// <summary>
        /// Sent voice controls keyed by message id, added by builder_TransCompleted after a
        /// successful send; Hashtable.Add throws on a repeated id, and that method's general catch
        /// logs it.
        /// </summary>
        private Hashtable _audioCtrlTable = Hashtable.Synchronized(new Hashtable());


        /// <summary>
        /// Keeps a single read-burn window: a first call creates it, a later call closes the
        /// current one and builds a new one for the given chat. Close runs before the new form is
        /// stored, so the closing form clearing _instance in FormClosing does not wipe out the
        /// replacement. The cast in the constructor makes any Chat that is not a P2PChat throw.
        /// </summary>
        public static FrmMessageReadBurned GetInstance(Chat chat)
        {
            if (_instance == null)
            {
                _instance = new FrmMessageReadBurned(chat);
            }
            else
            {
                _instance.Close();
                _instance = new FrmMessageReadBurned(chat);
            }

            // Puts the caret in the send box of the form being returned.
            _instance.rtbSendMessage.Focus();

            return _instance;
        }

        /// <summary>
        /// Returns the current window without creating one, or null when none is open or the last
        /// one has finished closing.
        /// </summary>
        public static FrmMessageReadBurned GetInstance()
        {
            if (_instance == null)
            {
                return null;
            }
            else
            {
                return _instance;
            }
        }

        /// <summary>
        /// Builds the form for a chat: layout first, then the chat and both users' info, then the
        /// event hookups; the subscriptions made here are undone in FormClosing, the two on the
        /// shared connection through removeCustomMethod.
        /// </summary>
        public FrmMessageReadBurned(Chat chat)
            : base(chat)
        {



            // Must run first, as every control referenced below is created here.
            InitializeComponent();


            // Throws InvalidCastException if the chat is not a P2PChat, before any event is wired.
            _chat = (P2PChat)chat;


            // Keeps a 1-pixel splitter; SplitterDistance is set separately at the end of the
            // constructor.
            this.splitContainerIn.SplitterWidth = 1;

            _myUserInfo = IMPPManager.Instance.UserInfo;
            // Looks the other side up by bare JID, so the resource part of the JID plays no part
            // in the lookup.
            _otherUserInfo = UserInfoManager.getUserInfo(this._chat.OtherJid.getBareJid(), true);


            
            // Hands the send box's text box and receipt check box to the base form; the send box's
            // own read-burn button set is hidden in this window.
            BaseRtbSendMessage = this.ucChatSendMessageBox.GetChatRichTextBox();
            BaseReceiptCheckBox = this.ucChatSendMessageBox.GetReceiptCheckBox();
            this.ucChatSendMessageBox.HideReadBurnedButtonSet();
            

            // Each handler added here is removed in FormClosing with a new delegate of the same
            // method; .NET compares delegates by target and method, so those removals match these
            // additions.
            this.ucChatSendMessageBox.OnCloseClick += new UCChatSendMessageBox.CloseClickHandler(OnCloseClick);
            this.ucChatSendMessageBox.OnSendMessageClick += new UCChatSendMessageBox.SendMessageClickHandler(ucChatSendMessageBox_OnSendMessageClick);
            this.ucChatSendMessageBox.DefautBurnImageMessageClicked += new UCChatSendMessageBox.DefautImageMessageHandle(this.ImageMessageSend);
            this.ucChatSendMessageBox.OnMicClick += new EventHandler(ucChatSendMessageBox_OnMicClick);
            this.ucChatSendMessageBox.rtbSendMessage.Focus();
            this.rtbRecvMessage.MouseDown += new MouseEventHandler(rtbRecvMessage_MouseDown);
            this.pProBar.SendButtonClick += new EventHandler(pProBar_SendButtonClick);
            this.pProBar.CancelButtonClick += new EventHandler(pProBar_CancelButtonClick);


            // Same text box as BaseRtbSendMessage, kept in a field for the send paths.
            this.rtbSendMessage = this.ucChatSendMessageBox.GetChatRichTextBox();

            // These subscribe to the application-wide connection object, which holds a reference
            // to this form until removeCustomMethod takes the handlers off in FormClosing.
            IMPPManager.Instance.Connection.OnConnectError += new XMPPConnection.OnConnectErrorHandler(this.Connection_OnConnectError);
            IMPPManager.Instance.Connection.OnReConnectOk += new XMPPConnection.OnReConnectOkHandler(this.OnReConnectOk);

            panelMessage.SizeChanged += new EventHandler(this.panelMessage_SizeChanged);
            // Applied after InitializeComponent, so it replaces the designer's value of 393.
            this.splitContainerIn.SplitterDistance = 400;
        }

        //页面关闭时
        public void OnCloseClick()
        {
            // Marks the close as coming from the close button so FormClosing reopens the ordinary
            // chat window; Vrecend(false) drops any recording first, and the Vrecend(false) that
            // FormClosing makes afterwards finds nothing left to stop.
            this._frmCloseTab = true;
            Vrecend(false);
            Close();
        }




        /// <summary>
        /// Handles one incoming read-after-burn message: it flashes the window, ignores a message
        /// whose id is already shown, and for a message with no subject either starts an offline
        /// voice download or inserts a text or file burn control. Messages that carry a subject are
        /// not displayed, but ReadBurnedMsgReach still runs for them. Errors are caught and logged.
        /// </summary>
        public override void BurnedProccessRecvMessage(XmppMessage burned_message)
        {

            // Flashes the window frame whether or not the window has focus.
            Utils.FlashWindow(this.Handle, true);       //显示闪烁边框

            // Throws InvalidCastException, caught below, if the message is not a
            // ReadAfterBurnMessage.
            _burnedMessage = (ReadAfterBurnMessage)burned_message;

            try
            {
                //检查重复
                List<REOBJECT> list = this.rtbRecvMessage.RichEditOle.GetAllREOBJECT();
                // Duplicate check: each embedded OLE object in the history box is turned back into
                // its .NET control and compared by message id, so a message delivered twice is
                // dropped at the first match.
                for (int i = 0; i < list.Count; i++)
                {
                    object tETypeObj = Marshal.GetObjectForIUnknown(list[i].poleobj);
                    // Exact type comparisons, so a subclass of either control would not be
                    // matched.
                    if (tETypeObj.GetType() == typeof(UC_MessageReadBurned))
                    {
                        UC_MessageReadBurned msg = (UC_MessageReadBurned)tETypeObj;
                        if (_burnedMessage.id == msg.MessageId)
                        {

                            return;
                        }
                    }
                    // Voice controls keep the id on the burn object they hold, not on the control
                    // itself.
                    if( tETypeObj.GetType() == typeof(UC_MsgVoiceReadBurn))
                    {
                        UC_MsgVoiceReadBurn voiceMsg = (UC_MsgVoiceReadBurn)tETypeObj;
                        if (_burnedMessage.id == voiceMsg.MsgVoiceReadBurn.Message.id)
                        {
                            return;
                        }
                    }
                }

                //将消息进行摘取
                //文件类型消息
                if (_burnedMessage.subject == null || _burnedMessage.subject == String.Empty)
                {
                    // Offline voice notices are semicolon-separated: field 1 is the sender, 2 an
                    // id, 3 a size and 4 a name. For example "OFFLINE_VOICE_TRANSFER;a;b;10;c"
                    // gives from a, id b, size 10 and name c; fewer fields or a non-numeric size
                    // throw and are logged.
                    if (_burnedMessage.body.text.StartsWith("OFFLINE_VOICE_TRANSFER"))
                    {
                        try
                        {
                            string[] group = _burnedMessage.body.text.Split(';');
                            string from = group[1];
                            string id = group[2];
                            long size = long.Parse(group[3]);
                            string name = group[4];
                            // The download goes to a new .amr file named by a GUID in the voices
                            // folder; the control is added later, in builder_ReceiveCompleted,
                            // when AudioBuilder raises MsgBurnReceiveCompleted.
                            string path = ConfigPath.User.VoicesPath;

                            AudioBuilder builder = new AudioBuilder();
                            builder.ReadAfterBurnState = true;
                            builder.MsgBurnReceiveCompleted += new AudioBuilder.MsgBurnTransCompletedHandler(this.builder_ReceiveCompleted);
                            builder.GetReceiveAudioControl(this._chat, from, path + Guid.NewGuid().ToString("N") + ".amr", name, _burnedMessage);
                        }
                        catch (NullReferenceException nullex)
                        {
                            Loger.Error(nullex);
                        }
                        catch (Exception ex)
                        {
                            Loger.Error(ex);
                        }
                    }
                    else
                    {
                        //如果是回拉消息接收前已存在该消息，则不重复插入
                        if (this._chat.FetchBackedFileIDS.Contains(_burnedMessage.id))
                        {
                            // An id listed as fetched back is removed under the collection's
                            // SyncRoot and the message is dropped; the return also skips
                            // ReadBurnedMsgReach and the focus step.
                            lock (this._chat.FetchBackedFileIDS.SyncRoot)
                            {
                                this._chat.FetchBackedFileIDS.Remove(_burnedMessage.id);
                            }
                            return;
                        }
                        //摘取消息文本
                        string strMsgCantent = FrmUtils.getMessageContent(_burnedMessage.ReadBurnText);
                        // Image links written as #ftp# tags are renamed to #img# tags so the
                        // single #img# pattern below finds both forms.
                        strMsgCantent = strMsgCantent.Replace("#ftp#", "#img#").Replace("#/ftp#", "#/img#");
                        // Receipt messages get a fixed text marker in front of their content.
                        if (_burnedMessage.IsReceipt == true)
                        {
                            strMsgCantent = "[回执消息]" + strMsgCantent;
                        }
                        // Regex.Split keeps the captured link text, so content without an image
                        // gives one element and content with one gives at least three: "hello"
                        // yields ["hello"], while "#img#x#/img#" yields ["", "x", ""].
                        Regex reg = new Regex("#img#([^#]*)#/img#");
                        string[] ary = reg.Split(strMsgCantent);


                        //接收消息时间 
                        string time = UtilsDateTime.getDTime(_burnedMessage.Time);


                        //添加回执标签
                        UCfetchBackLabel fbLabel = new UCfetchBackLabel();
                        fbLabel.Width = 1;
                        fbLabel.Height = 1;
                        // Each write to the history box first collapses the selection to the end,
                        // so the colour, font and indent set next apply to the text appended after
                        // it.
                        this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);



                        Color nameColor = ConfigSystemManager.ChatForm_UserName_Color;
                        string strTime = time + "\r\n";
                        // Messages flagged IsSyncMsg get the colour this form uses for the local
                        // user's own lines; the time text is the same in both cases.
                        if (_burnedMessage.IsSyncMsg == true)
                        {
                            nameColor = ConfigSystemManager.ChatTo_UserName_Color;
                            strTime = time + "\r\n";
                        }
                        rtbRecvMessage.SelectionColor = nameColor;
                        // Time lines use a fixed 9-point font, independent of the message's own
                        // format.
                        rtbRecvMessage.SelectionFont = new Font("宋体", 9);
                        rtbRecvMessage.SelectionIndent = 0;
                        rtbRecvMessage.AppendText(strTime);

                        // Colour and font are read from the message text and applied to what
                        // follows the time line.
                        Color cr_messageColor1 = FrmUtils.getMessageColor(_burnedMessage.ReadBurnText);
                        Font cr_messageFont1 = FrmUtils.getMessageFont(_burnedMessage.ReadBurnText);

                        rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                        rtbRecvMessage.SelectionColor = cr_messageColor1;
                        rtbRecvMessage.SelectionFont = cr_messageFont1;
                        rtbRecvMessage.SelectionIndent = 0;

                        MessageBurnedBase burnManageObj = null;

                        // Fewer than two split parts means no image link was found, so the message
                        // is tracked as RTF text; otherwise as a file transfer. Both branches
                        // build the same 112 by 35 control, differing only in message type.
                        if (ary.Length < 2)
                        {
                            // The burn object comes from the shared MessageReadBurnManage for this
                            // chat and message; its StartBurn is routed to this form's StartBurn
                            // so MessageBurn can remove the control.
                            burnManageObj = MessageReadBurnManage.GetInstance().GetBurnMsgByType(this._chat, burned_message, Classes.MessageType.RTFMessage);
                            burnManageObj.StartBurn += new MessageBurnedBase.BurnEvent(StartBurn);
                            
                            // Its MessageId is what the duplicate check and MessageBurn compare
                            // against; the body text is taken from the burn object's message
                            // rather than the local copy.
                            UC_MessageReadBurned uc_MessageReadBurned = new UC_MessageReadBurned(burnManageObj, Classes.MessageType.RTFMessage);
                            uc_MessageReadBurned.BodyText = (burnManageObj.Message as ReadAfterBurnMessage).ReadBurnText;
                            uc_MessageReadBurned.MessageId = _burnedMessage.id;
                            uc_MessageReadBurned.Width = 112;
                            uc_MessageReadBurned.Height = 35;
                            rtbRecvMessage.InsertControl(uc_MessageReadBurned);

                            this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                            rtbRecvMessage.SelectionColor = cr_messageColor1;
                            rtbRecvMessage.SelectionFont = cr_messageFont1;
                            
                            
                        }
                        else
                        {
                            // Same as the text branch but with the FileTrans type, chosen when the
                            // content holds an image link.
                            burnManageObj = MessageReadBurnManage.GetInstance().GetBurnMsgByType(this._chat, burned_message, Classes.MessageType.FileTrans);
                            burnManageObj.StartBurn += new MessageBurnedBase.BurnEvent(this.StartBurn);

                            UC_MessageReadBurned uc_MessageReadBurned = new UC_MessageReadBurned(burnManageObj, Classes.MessageType.FileTrans);
                            uc_MessageReadBurned.BodyText = (burnManageObj.Message as ReadAfterBurnMessage).ReadBurnText;
                            uc_MessageReadBurned.MessageId = _burnedMessage.id;
                            uc_MessageReadBurned.Width = 112;
                            uc_MessageReadBurned.Height = 35;
                            rtbRecvMessage.InsertControl(uc_MessageReadBurned);

                            this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                            rtbRecvMessage.SelectionColor = cr_messageColor1;
                            rtbRecvMessage.SelectionFont = cr_messageFont1;

                        }
                        
                        // Ends the control's line so the next message starts on a new line,
                        // keeping the two-lines-per-message layout that MessageBurn's line
                        // arithmetic counts on.
                        this.rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        this.rtbRecvMessage.AppendText("\r\n");
                        this.rtbRecvMessage.AppendText(string.Empty);
                    }

                    //返回插入控件的光标到最后
                    rtbRecvMessage.ScrollToCaret();
                }
               

                //修改节点信息
                MessageReadBurnManage.GetInstance().ReadBurnedMsgReach();

                // The send box takes focus back only when this window is the foreground window.
                if (Handle == Utils.GetForegroundWindow())
                    ucChatSendMessageBox.GetChatRichTextBox().Focus();
            }
            catch (NullReferenceException nullex)
            {
                Loger.Error(nullex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Left clicks on a live history box are passed to FrmUtils.DoMouseDragFile with this form,
        /// the box and the event data.
        /// </summary>
        public void rtbRecvMessage_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.rtbRecvMessage.IsDisposed == false)
            {
                if (e.Button == MouseButtons.Left)
                {
                    FrmUtils.DoMouseDragFile(this, this.rtbRecvMessage, e);
                    int height = e.Location.Y;
                    int width = this.rtbRecvMessage.Width;
                    Point ctl_point = new Point(width, height);
                }
            }
        }

        /// <summary>
        /// After the base form paints, fills everything below the top 30 pixels with light gray,
        /// the same offset at which the main panel and the notice strip start.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rec = new Rectangle(0, 30, this.Width, this.Height);
            Brush b = new SolidBrush(Color.FromArgb(238, 238, 238));
            e.Graphics.FillRectangle(b, rec);
            b.Dispose();
        }

        /// <summary>
        /// Cancel send acoustic.
        /// </summary>
        private void pProBar_CancelButtonClick(object sender, EventArgs e)
        {
            // Discards the recording: Vrecend(false) deletes the file.
            this.Vrecend(false);
        }

        /// <summary>
        /// Audio Message End and Will send.
        /// </summary>
        private void pProBar_SendButtonClick(object sender, EventArgs e)
        {
            // Ends the recording early and sends it, as the timer does at its limit.
            this.Vrecend(true);
        }

        

        /// <summary>
        /// Starts a voice recording when online and none is in progress. The progress bar's
        /// visibility marks a recording in progress, so a click while recording does nothing. On a
        /// failure other than a null reference, recorder, timer and bar are reset and the notice
        /// strip explains the problem.
        /// </summary>
        private void ucChatSendMessageBox_OnMicClick(object sender, EventArgs e)
        {
            if (_userOnLine)
            {
                //record:create & check maximum instance
                try
                {
                    if (!this.pProBar.Visible)
                    {
                        // A recorder that is not free means another recording is running; the
                        // notice strip says so and nothing starts.
                        _recorder = SoundRecord.CreateInstance();
                        if (!_recorder.IsFree)
                        {
                            this.pProBar.Visible = false;
                            this.OfflineAlertLbl.Text = "录音程序已经运行，同时只能运行一个录音程序，请稍后重试。";
                            this.OfflineAlertPnl.Visible = true;
                            return;
                        }

                        // Records to a new .wav in the voices folder, named by a GUID without
                        // dashes.
                        _sendAudioFilePath = ConfigPath.User.VoicesPath;
                        _sendAudioFilePath = _sendAudioFilePath + Guid.NewGuid().ToString("N") + ".wav";
                        _recorder.SetFileName(_sendAudioFilePath);

                        //process bar control.
                        this.pProBar.ShowText = "正在录音...";
                        // The bar runs by itself up to 602; the timer below is 60200 ms, so the
                        // recording is cut off and sent after 60.2 seconds unless it is sent or
                        // cancelled earlier.
                        this.pProBar.Maximum = 602;
                        this.pProBar.Value = 0;
                        this.pProBar.IsAuto = true;


                        _timer = new System.Windows.Forms.Timer();
                        _timer.Interval = 60200;
                        _timer.Tick += new EventHandler(_timer_Tick);
                        this.pProBar.Start();
                        _timer.Start();

                        //recording:
                        _recorder.RecStart();
                        // The bar is shown only after RecStart returns, so a throw from RecStart
                        // does not leave the in-progress marker set.
                        this.pProBar.Visible = true;


                    }
                }
                catch (NullReferenceException nullex)
                {
                    Loger.Error(nullex);
                }
                catch (Exception ex)
                {
                    //clear.
                    if (_recorder != null)
                    {
                        // Cleanup leaves the fields null so Vrecend's guard ignores the failed
                        // attempt.
                        _recorder.RecStop();
                        _recorder = null;
                    }

                    if (_timer != null)
                    {
                        _timer.Stop();
                        _timer = null;
                    }
                    this.pProBar.Abort();
                    this.pProBar.Visible = false;

                    // Shows the device error in the notice strip.
                    appendMessage("无法录音，请检查录音设备是否已安装或正确设置。");

                    Loger.Error(ex);
                }
            }
            else
            {
                // Offline: the strip shows whatever text its label last held, which is the
                // designer's offline notice until another message replaces it.
                this.OfflineAlertPnl.Visible = true;
            }

            this.ucChatSendMessageBox.GetChatRichTextBox().Focus();

        }

        /// <summary>
        /// Shows a message in the notice strip, which btnPrompt hides again.
        /// </summary>
        private void appendMessage(string message)
        {
            this.OfflineAlertPnl.Visible = true;
            this.OfflineAlertLbl.Text = message;
        }

        /// <summary>
        /// Fires once the time limit passes and sends what was recorded.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            Vrecend(true);
        }

        /// <summary>
        /// Ends the current recording. It acts only while a recorder, a path and a timer all exist;
        /// it stops and clears the recorder and timer, so later calls do nothing until the next
        /// recording. isSend true hands the file to AudioBuilder, whose completion lands in
        /// builder_TransCompleted; false deletes the file. Either way the bar is hidden and the
        /// path reset.
        /// </summary>
        private void Vrecend(bool isSend)
        {
            if (_recorder != null && _sendAudioFilePath != null && _timer != null)
            {
                // Recorder and timer are stopped before anything is sent, so no later Tick can
                // start a second send.
                _recorder.RecStop();
                _recorder = null;
                _timer.Stop();
                _timer = null;
                this.pProBar.Abort();

                if (isSend == true)
                {
                    try
                    {
                        // The builder is given the chat and the recorded file; its
                        // MsgBurnTransCompleted event calls builder_TransCompleted.
                        AudioBuilder builder = new AudioBuilder();
                        builder.ReadAfterBurnState = true;
                        builder.MsgBurnTransCompleted += new AudioBuilder.MsgBurnTransCompletedHandler(this.builder_TransCompleted);
                        builder.GetSendAudioControl(_chat, _sendAudioFilePath);
                    }
                    catch (System.Net.WebException ex1)
                    {
                        // A network failure keeps the recording on screen as a failed item under
                        // the local user's name and time, and shows the notice strip.
                        Loger.Error(ex1);

                        this.OfflineAlertPnl.Visible = true;

                        // The length in seconds is read from the recorded file for the failed
                        // item's display.
                        AudioControl ac = new AudioControl(_sendAudioFilePath, GetAudioSeconds.GetSeconds(_sendAudioFilePath).ToString());
                        ac.SetState(AudioControl.AudioControlState.SendFailed);

                        //添加回执标签
                        UCfetchBackLabel fbLabel = new UCfetchBackLabel();
                        // A 1 by 1 label marked FileState goes in before the failed item;
                        // MessageBurn counts such labels as skipped, so they do not shift its line
                        // arithmetic.
                        fbLabel.Width = 1;
                        fbLabel.Height = 1;
                        fbLabel.MessageId = "FileState";
                        this.rtbRecvMessage.InsertControl(fbLabel);



                        string strTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
                        this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                        this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                        this.rtbRecvMessage.SelectionIndent = 0;
                        this.rtbRecvMessage.AppendText(this._myChatUserName + " " + strTime + "\r\n");
                        this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                        this.rtbRecvMessage.SelectionIndent = 0;
                        this.rtbRecvMessage.InsertControl(ac);

                        this.rtbRecvMessage.AppendText("\r\n");
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                        // Only exceptions whose message carries the custom-error marker are shown
                        // in the history, with the marker removed; others are only logged.
                        if (ex.Message.Contains("自定义错误："))
                        {
                            this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                            this.rtbRecvMessage.SelectionIndent = 0;
                            this.rtbRecvMessage.AppendText(ex.Message.Replace("自定义错误：", string.Empty) + "\r\n");
                        }
                    }

                }
                else
                {
                    // A cancelled recording is deleted from disk.
                    UtilsFile.DeleteFile(_sendAudioFilePath, false);
                }

                this.pProBar.Visible = false;
                // Cleared for the next recording.
                _sendAudioFilePath = string.Empty;
            }
        }

        /// <summary>
        /// Called when AudioBuilder finishes sending a recording. It rewrites the message text to
        /// point at a local .wav, attaches a new VoiceMsgBurn to the control, registers it on the
        /// chat and inserts the control under a time line. Only when ex is null is the message
        /// stored locally and the control kept in _audioCtrlTable; a non-null ex is logged while
        /// the control stays shown.
        /// </summary>
        private void builder_TransCompleted(UC_MsgVoiceReadBurn audio, Exception ex, XmppMessage message)
        {
            try
            {
                ReadAfterBurnMessage readAfterBurn_message = (ReadAfterBurnMessage)message;
                // The text is split on semicolons: field 1 sender, 2 file name, 3 size, 4 a time
                // value. For example a field 2 of "abc.amr" gives the voices folder plus
                // "abc.wav".
                string[] group = readAfterBurn_message.ReadBurnText.ToString().Split(';');
                string from = group[1];
                string voiceName = group[2];
                long voiceSize = long.Parse(group[3]);
                string time = group[4];
                // Only the part before the first dot of the name is kept, so a name with several
                // dots loses everything after the first one.
                string filePath = IMPP.Helper.Config.ConfigPath.User.VoicesPath + voiceName.Split('.')[0] + ".wav";

                // After this the text is path;time, the form LoadMessage later splits, taking the
                // first field as the path and the last as whole seconds.
                readAfterBurn_message.ReadBurnText = filePath + ";" + time;

                // A fresh burn object in the NotOpen state with its own GUID and StartBurn routed
                // here, so MessageBurn can remove this control later.
                IMPP.Client.Business.MessageReadBurned.Classes.VoiceMsgBurn newBurnMessage = new Classes.VoiceMsgBurn();
                {
                    newBurnMessage.Message = readAfterBurn_message;
                    newBurnMessage.MsgType = Classes.MessageType.Voice;
                    newBurnMessage.Status = Classes.MsgBurnOpenState.NotOpen;
                    newBurnMessage.Path = audio.FilePath;
                    newBurnMessage.StartBurn += new Classes.MessageBurnedBase.BurnEvent(StartBurn);
                    newBurnMessage.ID = Guid.NewGuid().ToString();
                }
                audio.MsgVoiceReadBurn = newBurnMessage;
                // Registers it in the chat's burn list, which BurnOpen walks when the window
                // closes.
                this._chat.AddReadBurn(newBurnMessage);


                string strTime = IMPP.Helper.Utils.UtilsDateTime.getDTime(IMPP.Helper.Utils.UtilsDateTime.GetOpenfireTime());
                this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                this.rtbRecvMessage.SelectionIndent = 0;
                // Time line in the local user's colour, stamped from GetOpenfireTime.
                this.rtbRecvMessage.AppendText(strTime + "\r\n");
                this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                this.rtbRecvMessage.SelectionIndent = 0;
                this.rtbRecvMessage.InsertControl(audio);
                this.rtbRecvMessage.AppendText("\r\n");

                if (ex == null)
                {
                    // The message is marked VOICE_SEND_OK and its body set to the local file
                    // before storing; the stored record uses the rewritten ReadBurnText.
                    readAfterBurn_message.type = "VOICE_SEND_OK";
                    readAfterBurn_message.Time = strTime;
                    readAfterBurn_message.body.text = audio.FilePath;

                    this.SaveVoiceMessage(readAfterBurn_message, IMPP.Helper.Utils.UtilsDateTime.GetOpenfireDateTime());

                    //手动键入资源释放
                    _audioCtrlTable.Add(readAfterBurn_message.id, audio);


                }
                else
                {
                    Loger.Error(ex);
                }
            }
            catch (System.Net.WebException ex1)
            {
                // A network error is logged and shows the notice strip.
                Loger.Error(ex1);

                this.OfflineAlertPnl.Visible = true;

                this.ucChatSendMessageBox.GetChatRichTextBox().Focus();


            }
            catch (Exception exception)
            {
                Loger.Error(exception);
                // As in Vrecend, only custom-error messages reach the history, without the marker.
                if (exception.Message.Contains("自定义错误："))
                {
                    this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                    this.rtbRecvMessage.SelectionIndent = 0;
                    this.rtbRecvMessage.AppendText(exception.Message.Replace("自定义错误：", string.Empty) + "\r\n");
                }

                this.ucChatSendMessageBox.GetChatRichTextBox().Focus();
            }



        }

        /// <summary>
        /// Stores a sent voice message as a VOICE read-burn record: id, local user name and bare
        /// JID, the message text, the given time, then the other party's name and bare JID twice;
        /// LoadMessage reads these records back.
        /// </summary>
        private void SaveVoiceMessage(ReadAfterBurnMessage message, DateTime fdatetime)
        {
            Jid ChatJid = IMPPManager.Instance.Connection.Jid;
            IMPP.Model.ChatRecord.MsgReadBurn msgVoice = new IMPP.Model.ChatRecord.MsgReadBurn(message.id, _myChatUserName, ChatJid.getBareJid(),
                "VOICE", message.ReadBurnText, fdatetime, _otherChatUserName, _chat.OtherJid.getBareJid(),
                _otherChatUserName, _chat.OtherJid.getBareJid());

            IMPPDAL.Instance.AddMsgReadBurn(msgVoice);
        }

        /// <summary>
        /// Called when AudioBuilder finishes an incoming voice download. With a control, it takes
        /// the chat's Voice burn object from MessageReadBurnManage, routes its StartBurn here,
        /// inserts the control under the message's time in the other party's colour, and prefixes
        /// the message text with the local file path and an @. A null control logs ex; a null burn
        /// object leaves the control out.
        /// </summary>
        private void builder_ReceiveCompleted(UC_MsgVoiceReadBurn audio, Exception ex, XmppMessage message)
        {
            if (audio != null)
            {

                

                Classes.VoiceMsgBurn burnMessage = (Classes.VoiceMsgBurn)MessageReadBurnManage.GetInstance().GetBurnMsgByType(this._chat, message, Classes.MessageType.Voice);

                if (burnMessage != null)
                {
                    burnMessage.StartBurn += new Classes.MessageBurnedBase.BurnEvent(this.StartBurn);
                    burnMessage.Path = audio.FilePath;
                    
                    audio.MsgVoiceReadBurn = burnMessage;

                    string strTime = UtilsDateTime.getDTime(message.Time);
                    this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                    this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
                    this.rtbRecvMessage.SelectionIndent = 0;
                    this.rtbRecvMessage.AppendText(strTime + "\r\n" );

                    this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                    rtbRecvMessage.SelectionIndent = 0;
                    this.rtbRecvMessage.InsertControl(audio);
                    this.rtbRecvMessage.AppendText("\r\n");
                    ReadAfterBurnMessage new_message = (ReadAfterBurnMessage)message;
                    // A text T with the file at v.wav becomes "v.wav@T"; when LoadMessage later
                    // splits such text on semicolons, it keeps the part of the first field before
                    // the @ as the path.
                    new_message.ReadBurnText = audio.FilePath + "@" + new_message.ReadBurnText;
                    // Passes the rewritten message to MessageReadBurnManage.ReceiveVoiceUpdateChat
                    // together with this chat.
                    MessageReadBurnManage.ReceiveVoiceUpdateChat(this._chat, new_message);
                }
               
            }
            else
            {
                Loger.Error(ex);
            }

            this.ucChatSendMessageBox.GetChatRichTextBox().Focus();
        }




        /// <summary>
        /// Marks the user online again after a reconnect, which reopens the send paths.
        /// </summary>
        private void OnReConnectOk(XMPPConnection p_conn, long pseconds)
        {
            this._userOnLine = true;
        }

        /// <summary>
        /// Any connection error marks the user offline, which blocks the mic, image and text send
        /// paths until OnReConnectOk.
        /// </summary>
        private void Connection_OnConnectError(int p_error_code)
        {
            this._userOnLine = false;

        }

        /// <summary>
        /// Undoes the two connection subscriptions made in the constructor; called from both exits
        /// of FormClosing.
        /// </summary>
        private void removeCustomMethod()
        {
            IMPPManager.Instance.Connection.OnConnectError -= new XMPPConnection.OnConnectErrorHandler(this.Connection_OnConnectError);
            IMPPManager.Instance.Connection.OnReConnectOk -= new XMPPConnection.OnReConnectOkHandler(this.OnReConnectOk);
        }

        /// <summary>
        /// Subscribes to the chat's read-burn processing, resolves both display names and rebuilds
        /// the history, all before base.OnLoad; the names are resolved before any send path can
        /// store a record that uses them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this._chat.OnMsgReadBurnProcessing += new Chat.OnMessageProcessingHandler(BurnedProccessChatMessage);

            if (this._myUserInfo != null)
            {
                this._myChatUserName = this._myUserInfo.Name;
            }

            if (this._otherUserInfo != null)
            {
                _otherChatUserName = _otherUserInfo.Name;
            }

            LoadMessage();

            base.OnLoad(e);


            // The window icon is set after base.OnLoad has run.
            base.Icon = ResManager<Icon>.Resource("readburn_notify");
        }

        /// <summary>
        /// 加载阅后即焚消息
        /// </summary>
        private void LoadMessage()
        {
            // Rebuilds the history from the local read-burn store for the other party. Records
            // whose ids are in BurningMessageIDList, filled by BurnOpen when an earlier window
            // closed, are left out. Each record gets a burn object, reused from the chat's list
            // when one with the same message id is there, and then a time line and a control;
            // PERSON and IMG records become text and file controls, VOICE records an audio control
            // or a new download.
            List<IMPP.Model.ChatRecord.MsgReadBurn> list = IMPPDAL.Instance.GetPersonReadBurnList(_chat.OtherJid.getBareJid());

            // The filter runs only when some ids are marked as burning.
            if (Classes.BurningMessage.BurningMessageIDList.Count > 0)
            {
                list = list.Where(c => { return !Classes.BurningMessage.BurningMessageIDList.Contains(c.Id); }).ToList();
            }
        
            // Starts the history with an empty line before the first time line.
            this.rtbRecvMessage.SelectedText = "\r\n";

            bool isAdd = true;

            foreach (IMPP.Model.ChatRecord.MsgReadBurn item in list)
            {
                isAdd = true;

                ReadAfterBurnMessage message = null;

                // Records sent by the local user, compared by JID, are rebuilt with
                // CreateReadAfterBurnMessage, the rest with CreateHisReadAfterBurnMessage.
                if (item.SendPersonId == IMPPManager.Instance.UserInfo.Jid)
                {
                    message = this.CreateReadAfterBurnMessage(item.MsgText, false, true);
                }
                else
                {
                    message = this.CreateHisReadAfterBurnMessage(item.MsgText, false, true);
                }


                // Text record: an existing RTFMsgBurn with the same id is reused and not added
                // again; if the matching entry is of another type, a new one is created and isAdd
                // stays true.
                if (item.MsgType == "PERSON")
                {
                    Classes.RTFMsgBurn rtfMsg = null;

                    if (_chat.ReadBurnManageList != null)
                    {
                        foreach (MessageBurnedBase rbm in _chat.ReadBurnManageList)
                        {
                            if (rbm.Message.id == item.Id)
                            {
                                rtfMsg = rbm as Classes.RTFMsgBurn;
                                if (rtfMsg != null) { isAdd = false; }
                            }
                        }
                    }

                    if (rtfMsg == null)
                    {
                        rtfMsg = new Classes.RTFMsgBurn();
                    }

                    // The rebuilt message takes the stored id, so MessageBurn and the duplicate
                    // check match it against later events.
                    message.id = item.Id;
                    rtfMsg.Message = message;
                    rtfMsg.MsgType = Classes.MessageType.RTFMessage;
                    rtfMsg.Status = Classes.MsgBurnOpenState.NotOpen;
                    rtfMsg.StartBurn += new Classes.MessageBurnedBase.BurnEvent(this.StartBurn);
                    // Each loaded item gets a new GUID as its burn ID, separate from the message
                    // id.
                    rtfMsg.ID = Guid.NewGuid().ToString();

                    if (isAdd)
                    {
                        this._chat.AddReadBurn(rtfMsg);
                    }

                    // The colour depends on whether the message is from the full connection JID:
                    // other people's lines use ChatForm_UserName_Color, the local user's
                    // ChatTo_UserName_Color. The time line adds the record's InterOut value after
                    // the time.
                    string IMPPJid = IMPPManager.Instance.Connection.Jid.ToString();
                    if (message.from != IMPPJid)
                    {
                        string strTime = UtilsDateTime.getDTime(item.ActionTime) + " " + item.InterOut + "\r\n";
                        this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                        this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;

                        Font LoadFont = new Font("宋体", 9);
                        this.rtbRecvMessage.SelectionFont = LoadFont;
                        this.rtbRecvMessage.SelectionIndent = 0;
                        this.rtbRecvMessage.AppendText(strTime );

                    }
                    else
                    {
                        string strTime = UtilsDateTime.getDTime(item.ActionTime) + " " + item.InterOut + "\r\n";
                        this.rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;

                        Font LoadFont = new Font("宋体", 9);
                        this.rtbRecvMessage.SelectionFont = LoadFont;
                        rtbRecvMessage.SelectionIndent = 0;
                        this.rtbRecvMessage.AppendText(strTime );
                    }


                    // Same 112 by 35 control as for live messages, keyed by the stored id.
                    UC_MessageReadBurned uc_MessageReadBurned = new UC_MessageReadBurned(rtfMsg, Classes.MessageType.RTFMessage);
                    uc_MessageReadBurned.BodyText = (rtfMsg.Message as ReadAfterBurnMessage).ReadBurnText;
                    uc_MessageReadBurned.MessageId = item.Id;
                    uc_MessageReadBurned.Width = 112;
                    uc_MessageReadBurned.Height = 35;
                    rtbRecvMessage.InsertControl(uc_MessageReadBurned);
                    this.rtbRecvMessage.AppendText("\r\n");
                }

                // Image record: handled like text but with ImgMsgBurn and the FileTrans type; a
                // matching entry is cast directly to ImgMsgBurn.
                if (item.MsgType == "IMG")
                {
                    Classes.ImgMsgBurn imgMsg = null;
                    if (_chat.ReadBurnManageList != null)
                    {
                        foreach (MessageBurnedBase imgBurn in _chat.ReadBurnManageList)
                        {
                            if (imgBurn.Message.id == item.Id)
                            {
                                imgMsg = (Classes.ImgMsgBurn)imgBurn;
                                isAdd = false;
                            }
                        }
                    }

                    if (imgMsg == null)
                    {
                        imgMsg = new Classes.ImgMsgBurn();
                    }

                    message.id = item.Id;

                    imgMsg.Message = message;
                    imgMsg.MsgType = Classes.MessageType.FileTrans;
                    imgMsg.Status = Classes.MsgBurnOpenState.NotOpen;
                    imgMsg.StartBurn += new Classes.MessageBurnedBase.BurnEvent(this.StartBurn);
                    imgMsg.ID = Guid.NewGuid().ToString();

                    if (isAdd)
                    {
                        this._chat.AddReadBurn(imgMsg);
                    }

                    string IMPPJid = IMPPManager.Instance.Connection.Jid.ToString();
                    if (message.from != IMPPJid)
                    {
                        string strTime = UtilsDateTime.getDTime(item.ActionTime) + " " + item.InterOut + "\r\n";
                        this.rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
                        Font LoadFont = new Font("宋体", 9);
                        this.rtbRecvMessage.SelectionFont = LoadFont;
                        rtbRecvMessage.SelectionIndent = 0;
                        this.rtbRecvMessage.AppendText(strTime);
                    }
                    else
                    {
                        string strTime = UtilsDateTime.getDTime(item.ActionTime) + " " + item.InterOut + "\r\n";
                        this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                        rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                        Font LoadFont = new Font("宋体", 9);
                        this.rtbRecvMessage.SelectionFont = LoadFont;
                        this.rtbRecvMessage.SelectionIndent = 0;
                        this.rtbRecvMessage.AppendText(strTime);
                    }

                    UC_MessageReadBurned uc_MessageReadBurned = new UC_MessageReadBurned(imgMsg, Classes.MessageType.FileTrans);
                    uc_MessageReadBurned.BodyText = (imgMsg.Message as ReadAfterBurnMessage).ReadBurnText;
                    uc_MessageReadBurned.MessageId = item.Id;
                    uc_MessageReadBurned.Width = 112;
                    uc_MessageReadBurned.Height = 35;
                    rtbRecvMessage.InsertControl(uc_MessageReadBurned);
                    this.rtbRecvMessage.AppendText("\r\n");
                }

                // Voice record: an offline download notice starts a fresh download whose control
                // arrives through builder_ReceiveCompleted; otherwise the stored path and seconds
                // give a control built at once. Errors inside the download and display steps are
                // caught per record, so the loop goes on with the next record.
                if (item.MsgType == "VOICE")
                {
                    Classes.VoiceMsgBurn voiceMsg = null;
                    if (_chat.ReadBurnManageList != null)
                    {
                        foreach (MessageBurnedBase voiceBurn in _chat.ReadBurnManageList)
                        {
                            if (voiceBurn.Message.id == item.Id)
                            {
                                voiceMsg = (Classes.VoiceMsgBurn)voiceBurn;
                                isAdd = false;
                            }
                        }
                    }

                    if (voiceMsg == null)
                    {
                        voiceMsg = new Classes.VoiceMsgBurn();
                    }

                    message.id = item.Id;
                    voiceMsg.Message = message;
                    voiceMsg.MsgType = Classes.MessageType.Voice;
                    voiceMsg.Status = Classes.MsgBurnOpenState.NotOpen;
                    voiceMsg.StartBurn += new Classes.MessageBurnedBase.BurnEvent(this.StartBurn);
                    voiceMsg.ID = Guid.NewGuid().ToString();

                    string IMPPJid = IMPPManager.Instance.Connection.Jid.ToString();
                    // The burn object is registered before the download starts; the field parse
                    // matches the one in BurnedProccessRecvMessage.
                    if (item.MsgText.StartsWith("OFFLINE_VOICE_TRANSFER"))
                    {
                        try
                        {
                            if (isAdd)
                            {
                                this._chat.AddReadBurn(voiceMsg);
                            }

                            string[] group = item.MsgText.Split(';');
                            string from = group[1];
                            string id = group[2];
                            long size = long.Parse(group[3]);
                            string name = group[4];
                            string path = IMPP.Helper.Config.ConfigPath.User.VoicesPath;

                            AudioBuilder builder = new AudioBuilder();
                            builder.ReadAfterBurnState = true;
                            builder.MsgBurnReceiveCompleted += new AudioBuilder.MsgBurnTransCompletedHandler(this.builder_ReceiveCompleted);
                            builder.GetReceiveAudioControl(this._chat, from, path + Guid.NewGuid().ToString("N") + ".amr", name, message);
                            this.ucChatSendMessageBox.rtbSendMessage.Focus();
                        }
                        catch (NullReferenceException nullex)
                        {
                            Loger.Error(nullex);
                            this.ucChatSendMessageBox.rtbSendMessage.Focus();
                        }
                        catch (Exception ex)
                        {
                            Loger.Error(ex);
                            this.ucChatSendMessageBox.rtbSendMessage.Focus();
                        }
                    }
                    else
                    {
                        try
                        {
                            // Received voice: the control is marked as not sent by this user and
                            // coloured for the other party.
                            if (message.from != IMPPJid)
                            {
                                if (isAdd)
                                {
                                    this._chat.AddReadBurn(voiceMsg);
                                }

                                string strTime = IMPP.Helper.Utils.UtilsDateTime.getDTime(item.ActionTime) + "\r\n";
                                this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                                this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;

                                Font LoadFont = new Font("宋体", 9);
                                this.rtbRecvMessage.SelectionFont = LoadFont;

                                this.rtbRecvMessage.SelectionIndent = 0;
                                bool isSend = false;

                                // Example: "v.wav@x;12" splits into "v.wav@x" and "12"; the path
                                // becomes "v.wav" and the length 12 seconds. A last field that is
                                // not an integer throws and is logged.
                                string[] str = message.ReadBurnText.Split(';');
                                string path = str[0];
                                int seconds = Convert.ToInt32(str[str.Length - 1]);
                                if (path.Contains("@"))
                                {
                                    path = path.Split('@')[0];

                                }
                                string strPath = path + ";" + seconds;
                                // The control is built from the path, the seconds and a
                                // path;seconds string, and its file path is copied back to the
                                // burn object.
                                UC_MsgVoiceReadBurn audioCtrl = new UC_MsgVoiceReadBurn(path, seconds, strPath);
                                audioCtrl.IsMySend = isSend;
                                audioCtrl.MsgVoiceReadBurn = voiceMsg;
                                voiceMsg.Path = audioCtrl.FilePath;
                                this.rtbRecvMessage.AppendText(strTime);
                                this.rtbRecvMessage.InsertControl(audioCtrl);
                                this.rtbRecvMessage.AppendText("\r\n");
                            }
                            else
                            {
                                // Voice sent by the local user: the same parse, marked as sent and
                                // shown in the local user's colour.
                                this._chat.AddReadBurn(voiceMsg);
                                string strTime = IMPP.Helper.Utils.UtilsDateTime.getDTime(item.ActionTime) + "\r\n";
                                this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                                this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;

                                Font LoadFont = new Font("宋体", 9);
                                this.rtbRecvMessage.SelectionFont = LoadFont;
                                rtbRecvMessage.SelectionIndent = 0;
                                bool isSend = true;

                                string[] str = message.ReadBurnText.Split(';');
                                string path = str[0];
                                int seconds = Convert.ToInt32(str[str.Length - 1]);
                                if (path.Contains("@"))
                                {
                                    path = path.Split('@')[0];

                                }
                                string strPath = path + ";" + seconds;
                                UC_MsgVoiceReadBurn audioCtrl = new UC_MsgVoiceReadBurn(path, seconds, strPath);
                                audioCtrl.IsMySend = isSend;
                                audioCtrl.MsgVoiceReadBurn = voiceMsg;
                                voiceMsg.Path = audioCtrl.FilePath;
                                this.rtbRecvMessage.AppendText(strTime);
                                this.rtbRecvMessage.InsertControl(audioCtrl);
                                this.rtbRecvMessage.AppendText("\r\n");
                            }
                        }
                        catch (NullReferenceException nullex)
                        {
                            Loger.Error(nullex);
                        }
                        catch (Exception ex)
                        {
                            Loger.Error(ex);
                        }
                    }
                }
            }
        }





        /// <summary>
        /// Sends one picture as a read-after-burn image. The file is copied into the images folder
        /// under a new IMG_ name, a link tag plus the format block forms the message text, and the
        /// upload starts in the background while the picture is shown and stored at once;
        /// UploadImageCallBack then sends the message or removes the record. If the copy fails
        /// nothing is sent and the edit box is restored.
        /// </summary>
        private void ImageMessageSend(string fileName)
        {
            if (_userOnLine)
            {
                System.Text.StringBuilder sbMsg = new System.Text.StringBuilder();    //构造消息文本(回执消息标记+附件清单+消息格式+富文本)

                

                //============
                //附件预处理： 1.将要条件的文件导入到本地临时文件夹 2.获取上传后的附件名称
                //============

                List<ImageUploader> imageList = new List<ImageUploader>();

                //清空输入窗口
                this.ucChatSendMessageBox.HideEditControl();

                try
                {
                    //图片
                    string destFilePath = null;
                    string originalFilePath = fileName;

                    // The copy keeps the original extension; for photo.png the target is the
                    // images folder plus IMG_<guid>.png. File.Copy throws if the source is
                    // missing, which leaves the image list empty.
                    string extension = Path.GetExtension(originalFilePath);
                    string file = "IMG_" + Guid.NewGuid().ToString();
                    destFilePath = ConfigPath.User.ImagesPath + file + extension;
                    File.Copy(originalFilePath, destFilePath);

                    if (destFilePath != null)
                    {
                        // The link joins the chat's upload path and the copied file name inside
                        // #ftp# tags.
                        string visualpath = FileTransferManager.GetUploadImagePath(this._chat);
                        string FilenameWithOuterPath = System.IO.Path.GetFileName(destFilePath);
                        sbMsg.Append("#ftp#" + visualpath + FilenameWithOuterPath + "#/ftp#");

                        imageList.Add(new ImageUploader(destFilePath));
                    }
                }
                catch (NullReferenceException nullex)
                {
                    Loger.Error(nullex);
                }
               
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }

                #region 构造xmpp message

                //============
                //文本预处理
                //============

                //构造消息文本(附件清单+消息格式+富文本)
                Font font = this.rtbSendMessage.Font;
                // Format block appended after the link, taken from the send box's font and colour,
                // e.g. #font#n=Arial;b=False;i=False;u=False;s=9;st=False;v=False;c=Black#/font#
                // for plain 9-point black Arial; here the size comes from the font itself.
                sbMsg.Append("#font#");
                sbMsg.Append("n=" + font.FontFamily.Name + ";");
                sbMsg.Append("b=" + font.Bold.ToString() + ";");
                sbMsg.Append("i=" + font.Italic.ToString() + ";");
                sbMsg.Append("u=" + font.Underline.ToString() + ";");
                sbMsg.Append("s=" + font.Size + ";");
                sbMsg.Append("st=" + font.Strikeout.ToString() + ";");
                sbMsg.Append("v=" + font.GdiVerticalFont.ToString() + ";");
                sbMsg.Append("c=" + this.rtbSendMessage.ForeColor.Name);
                sbMsg.Append("#/font#");

                // Built through the wrapper, which gives the receipt flag as false.
                ReadAfterBurnMessage message = this.CreateReadAfterBurnMessage(sbMsg.ToString(), false, true);




                #endregion
                if (imageList.Count > 0)
                {
                    // Compression runs on the list and message before the upload manager gets
                    // them.
                    ImageCompression.ImageCompress(imageList, message);
                    AutoResetEvent resetEvent = new AutoResetEvent(false);
                    ImagesUploadManager imageUpload = new ImagesUploadManager(imageList);
                    // The upload reports to UploadImageCallBack; the reset event is handed over
                    // and not waited on here, so execution goes straight on to the display step.
                    imageUpload.UploadImages(new MessageInfo(message, this._chat, false, null), UploadImageCallBack, resetEvent);
                }
                else
                {
                    // An empty list means the copy failed: the edit box comes back and the method
                    // returns before the final focus step.
                    this.ucChatSendMessageBox.ShowEditControl();
                    return;
                }

                // The picture is shown and stored before the upload result is known; a failed
                // upload later deletes that record.
                ImageAppendToRtbRecv(message);
                ClearSendRtb();

                this.ucChatSendMessageBox.ShowEditControl();
            }
            else
            {
                this.OfflineAlertPnl.Visible = true;
            }

            this.ucChatSendMessageBox.GetChatRichTextBox().Focus();
        }



        /// <summary>
        /// Only a successful upload sends the message. A failed upload sends nothing: as for a
        /// voice message whose upload failed, the picture stays shown but is not kept, and the
        /// notice strip tells the user.
        /// </summary>
        private void UploadImageCallBack(MessageInfo info, bool success, AutoResetEvent resetEvent)
        {
            if (success)
            {
                // Success sends the message; SendMessage escapes its text first.
                ReadAfterBurnMessage message = (ReadAfterBurnMessage)info.MessageEntity;
                SendMessage(message);
            }
            else
            {
                // On the UI thread, so after ImageMessageSend has stored the record taken back here.
                if (this.IsDisposed == false)
                {
                    this.Invoke((Action)(() =>
                    {
                        IMPPDAL.Instance.DelMsgReadBurn(info.MessageEntity.id);
                        appendMessage("图片上传失败，消息未发送。");
                    }));
                }
                else
                {
                    IMPPDAL.Instance.DelMsgReadBurn(info.MessageEntity.id);
                }
                return;
            }
        }

        /// <summary>
        /// 发送消息响应
        /// </summary>
        private void ucChatSendMessageBox_OnSendMessageClick()
        {
            // Sends the text in the send box as a read-burn text message when online. Only plain
            // characters are collected; the message is sent, shown and stored, and the box is
            // cleared, with the edit control restored even if sending throws.
            if (_userOnLine)
            {

                //检测用户是否离线
                this.OfflineAlertPnl.Visible = false;
                // Empty input returns before the edit control is hidden, so nothing needs
                // restoring.
                if (this.rtbSendMessage.TextLength < 1)
                {
                    return;
                }

                System.Text.StringBuilder sbMsg = new System.Text.StringBuilder();

                //清空输入窗口
                this.ucChatSendMessageBox.HideEditControl();

                // Selects one position at a time; embedded objects are skipped and a selection
                // that yields more than one character adds nothing. For "ab" followed by an
                // embedded picture, only "ab" is collected.
                for (int i = 0; i < this.rtbSendMessage.TextLength; i++)
                {
                    try
                    {
                        this.rtbSendMessage.Select(i, 1);
                        if (this.rtbSendMessage.SelectionType != RichTextBoxSelectionTypes.Object)
                        {
                            string charString = this.rtbSendMessage.SelectedText;

                            if (charString.Length > 1)
                            {
                                charString = string.Empty;
                            }
                            sbMsg.Append(charString);
                        }
                    }
                    catch (NullReferenceException nullex)
                    {
                        Loger.Error(nullex);
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                    }
                }
            

                #region 文字+附件：构造xmpp message
                Font font = this.rtbSendMessage.Font;
                sbMsg.Append("#font#");
                sbMsg.Append("n=" + font.FontFamily.Name + ";");
                sbMsg.Append("b=" + font.Bold.ToString() + ";");
                sbMsg.Append("i=" + font.Italic.ToString() + ";");
                sbMsg.Append("u=" + font.Underline.ToString() + ";");
                // The size field is fixed at 16 here, whatever the send box's font size is.
                sbMsg.Append("s=" + 16 + ";");
                sbMsg.Append("st=" + font.Strikeout.ToString() + ";");
                sbMsg.Append("v=" + font.GdiVerticalFont.ToString() + ";");
                sbMsg.Append("c=" + this.rtbSendMessage.ForeColor.Name);
                sbMsg.Append("#/font#");

                ReadAfterBurnMessage message = this.CreateReadAfterBurnMessage(sbMsg.ToString(), false, true);


                


                #endregion

                // finally brings the edit control back even when sending throws; the exception
                // still leaves this method.
                try
                {
                    this.SendMessage(message);
                    this.ShowTextMessage(message);
                    ClearSendRtb();
                }
                finally
                {
                    this.ucChatSendMessageBox.ShowEditControl();
                }

            }
            else
            {
                this.OfflineAlertPnl.Visible = true;
            }


            this.ucChatSendMessageBox.GetChatRichTextBox().Focus();

        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="message"></param>
        private void SendMessage(ReadAfterBurnMessage message)
        {
            //转义
            string str = StringUtils.escapeForXML(message.ReadBurnText);
            // The message's text is replaced by its escaped form in place, so whatever reads the
            // message after sending, such as ShowTextMessage, sees the escaped text.
            message.ReadBurnText = str;

            // Sent through the chat this form wraps.
            this._chat.SendXmppMessage(message);
        }

        /// <summary>
        /// Prepares a just-sent text message for display: stamps it with the current time, replaces
        /// each #ftp# link by an #img# tag holding only the file name, sets its type to PERSON and
        /// hands it to TextAppendToRtbRecv on the UI thread. Errors are logged.
        /// </summary>
        private void ShowTextMessage(ReadAfterBurnMessage message)
        {
            try
            {
                string strBody = message.ReadBurnText;

                message.Time = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());

                //提取附件
                Regex reg = new Regex("#ftp#([^#]*)#/ftp#");
                // Split keeps captured links at odd indexes. Example: "hi#ftp#srv/dir/a.png#/ftp#"
                // gives ["hi", "srv/dir/a.png", ""], rebuilt as "hi#img#a.png#/img#".
                string[] ary = reg.Split(strBody);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < ary.Length; i++)
                {
                    //消息文本
                    if ((i % 2) == 0)
                    {
                        sb.Append(ary[i]);
                        continue;
                    }

                    //图片
                    string[] items = ary[i].Split('/');
                    sb.Append("#img#" + items[items.Length - 1] + "#/img#");
                }
                message.type = "PERSON";
                message.ReadBurnText = sb.ToString();

                // Invoke is used when called off the UI thread, since the rich text box has to be
                // changed on the thread that created it.
                if (this.InvokeRequired)
                {
                    this.Invoke((Action)(() =>
                    {
                        TextAppendToRtbRecv(message);
                    }));
                }
                else
                {
                    TextAppendToRtbRecv(message);
                }
            }
            catch (NullReferenceException nullex)
            {
                Loger.Error(nullex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

        }

        /// <summary>
        /// Shows a sent text message and stores it. It writes a time line in the local user's
        /// colour, switches to the message's own colour and font, creates an RTFMsgBurn registered
        /// on the chat with StartBurn routed here, stores a PERSON record and then inserts a 112 by
        /// 35 control. The record takes the message's current text, which after ShowTextMessage
        /// holds #img# tags.
        /// </summary>
        private void TextAppendToRtbRecv(ReadAfterBurnMessage message)
        {
            //摘取消息文本
            string strMsgCantent = FrmUtils.getMessageContent(message.ReadBurnText);

            if (message.IsReceipt == true)
            {
                strMsgCantent = "[回执消息]" + strMsgCantent;
            }

            #region 拆分图片字符串
            Regex reg = new Regex("#img#([^#]*)#/img#");
            string[] ary = reg.Split(strMsgCantent);




            #endregion

            //接收消息时间 
            string time = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime()) + "\r\n";
            Jid ChatJid = IMPPManager.Instance.Connection.Jid;

            // The time line is stamped from GetOpenfireDateTime, not from the message's own Time.
            this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
            this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
            Font timeFont = new Font("宋体", 9);
            this.rtbRecvMessage.SelectionFont = timeFont;

            this.rtbRecvMessage.SelectionIndent = 0;
            this.rtbRecvMessage.AppendText(time);


            Color cr_messageColor = FrmUtils.getMessageColor(message.ReadBurnText);
            Font cr_messageFont = FrmUtils.getMessageFont(message.ReadBurnText);
            this.rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
            this.rtbRecvMessage.SelectionColor = cr_messageColor;
            this.rtbRecvMessage.SelectionFont = cr_messageFont;
            this.rtbRecvMessage.SelectionIndent = 0;

            Classes.RTFMsgBurn rtfMsg = new Classes.RTFMsgBurn();
            rtfMsg.Message = message;
            rtfMsg.MsgType = Classes.MessageType.RTFMessage;
            rtfMsg.Status = Classes.MsgBurnOpenState.NotOpen;
            rtfMsg.StartBurn += new Classes.MessageBurnedBase.BurnEvent(this.StartBurn);
            rtfMsg.ID = Guid.NewGuid().ToString();

            UC_MessageReadBurned uc_MessageReadBurned = new UC_MessageReadBurned(rtfMsg, Classes.MessageType.RTFMessage);
            uc_MessageReadBurned.BodyText = (rtfMsg.Message as ReadAfterBurnMessage).ReadBurnText;
            uc_MessageReadBurned.MessageId = message.id;

            this._chat.AddReadBurn(rtfMsg);

            // Record layout matches SaveVoiceMessage: id, local name and bare JID, type, text,
            // time, then the other party's name and bare JID twice.
            IMPP.Model.ChatRecord.MsgReadBurn msg = new IMPP.Model.ChatRecord.MsgReadBurn(message.id,
                _myChatUserName, ChatJid.getBareJid(), "PERSON", message.ReadBurnText, IMPP.Helper.Utils.UtilsDateTime.GetOpenfireDateTime(),
                _otherChatUserName, _chat.OtherJid.getBareJid(), _otherChatUserName, _chat.OtherJid.getBareJid());
            IMPPDAL.Instance.AddMsgReadBurn(msg);


            
            uc_MessageReadBurned.Width = 112;
            uc_MessageReadBurned.Height = 35;
            rtbRecvMessage.InsertControl(uc_MessageReadBurned);
            this.rtbRecvMessage.AppendText("\r\n");


            this.ucChatSendMessageBox.GetChatRichTextBox().Focus();
        }

        /// <summary>
        /// Shows and stores a sent picture the way TextAppendToRtbRecv does for text, but with an
        /// ImgMsgBurn of type FileTrans and an IMG record; the text still holds the #ftp# link.
        /// </summary>
        private void ImageAppendToRtbRecv(ReadAfterBurnMessage message)
        {
            //接收消息时间 
            string time = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime()) + "\r\n";

            Jid ChatJid = IMPPManager.Instance.Connection.Jid;

            this.rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
            this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
            Font timeFont = new Font("宋体", 9);
            this.rtbRecvMessage.SelectionFont = timeFont;
            this.rtbRecvMessage.SelectionIndent = 0;
            this.rtbRecvMessage.AppendText(time);


            Color cr_messageColor = Client.utils.FrmUtils.getMessageColor(message.ReadBurnText);
            Font cr_messageFont = Client.utils.FrmUtils.getMessageFont(message.ReadBurnText);
            this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
            this.rtbRecvMessage.SelectionColor = cr_messageColor;
            this.rtbRecvMessage.SelectionFont = cr_messageFont;
            this.rtbRecvMessage.SelectionIndent = 0;

            Classes.ImgMsgBurn imgMsg = new Classes.ImgMsgBurn();
            {
                imgMsg.Message = message;
                imgMsg.MsgType = Classes.MessageType.FileTrans;
                imgMsg.Status = Classes.MsgBurnOpenState.NotOpen;
                imgMsg.StartBurn += new Classes.MessageBurnedBase.BurnEvent(this.StartBurn);
                imgMsg.ID = Guid.NewGuid().ToString();
            }

            UC_MessageReadBurned uc_MessageReadBurned = new UC_MessageReadBurned(imgMsg, Classes.MessageType.FileTrans);
            uc_MessageReadBurned.BodyText = (imgMsg.Message as ReadAfterBurnMessage).ReadBurnText;
            uc_MessageReadBurned.MessageId = message.id;

            this._chat.AddReadBurn(imgMsg);

            // Stored before the upload finishes, so UploadImageCallBack deletes it by id if the
            // upload fails.
            IMPP.Model.ChatRecord.MsgReadBurn msg = new IMPP.Model.ChatRecord.MsgReadBurn(message.id,
                _myChatUserName, ChatJid.getBareJid(), "IMG", message.ReadBurnText, IMPP.Helper.Utils.UtilsDateTime.GetOpenfireDateTime(),
                _otherChatUserName, _chat.OtherJid.getBareJid(), _otherChatUserName, _chat.OtherJid.getBareJid());
            IMPPDAL.Instance.AddMsgReadBurn(msg);

            uc_MessageReadBurned.Width = 112;
            uc_MessageReadBurned.Height = 35;
            rtbRecvMessage.InsertControl(uc_MessageReadBurned);
            this.rtbRecvMessage.AppendText("\r\n");

         
            
            this.ucChatSendMessageBox.GetChatRichTextBox().Focus();

        }


        /// <summary>
        /// Creates an outgoing read-after-burn message through the chat, with the receipt argument
        /// given as false.
        /// </summary>
        private ReadAfterBurnMessage CreateReadAfterBurnMessage(string msgText, bool isReceipt, bool hasburn)
        {
            return _chat.CreateReadAfterBurnMessage(null, msgText, false, null);
        }

        /// <summary>
        /// Creates a read-after-burn message for a record from the other party through the chat,
        /// passing isReceipt on.
        /// </summary>
        private ReadAfterBurnMessage CreateHisReadAfterBurnMessage(string msgText, bool isReceipt, bool hasburn)
        {
            return _chat.CreateHisReadAfterBurnMessage(null, msgText, isReceipt, null);
        }



        /// <summary>
        /// 阅后即焚消息响应
        /// </summary>
        /// <param name="isStart"></param>
        /// <param name="message"></param>
        private void StartBurn(bool isStart, XmppMessage message)
        {
            //消息销毁操作
            try
            {

                // When the event is raised off the UI thread the removal is marshalled with
                // Invoke, and the disposed check is repeated inside because the form can be
                // disposed before the queued call runs. Errors, including from Invoke, are logged.
                if (this.InvokeRequired && this.IsDisposed == false)
                {
                    base.Invoke((Action)(() =>
                      {
                          if (this.IsDisposed == false)
                          {
                              MessageBurn(message);
                          }
                      })
                    );
                }
                else
                {
                    this.MessageBurn(message);
                }

               
            }
            catch (Exception ex)
            {


                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Removes the history controls whose message id matches: text and file controls are
        /// unhooked from StartBurn and disposed, voice controls unhooked, and both removed from the
        /// chat's burn list. The object list is read once, before any removal.
        /// </summary>
        private void MessageBurn(XmppMessage message)
        {
            List<REOBJECT> list = this.rtbRecvMessage.RichEditOle.GetAllREOBJECT();
            int skipped = 0;

            for (int i = 0; i < list.Count; i++)
            {
                object tETypeObj = Marshal.GetObjectForIUnknown(list[i].poleobj);
                // State labels are counted so the objects after them get lower line numbers; with
                // a label first and a text control second, the control gets (1-1)+(1-1+1) = 1.
                if (tETypeObj is UCfetchBackLabel)
                {
                    skipped++;
                }

                // Object i, not counting state labels, sits on line 2i+1, counting from zero,
                // because each message is a timestamp line plus a control line. For example, i=0
                // gives 1, and i=2 gives 5.
                int scrollToLinePosition = (i - skipped) + (i - skipped + 1);
                if (tETypeObj.GetType() == typeof(UC_MessageReadBurned))
                {
                    UC_MessageReadBurned msg = (UC_MessageReadBurned)tETypeObj;
                    if (message.id == msg.MessageId)
                    {

                        // Removes the text around the control's line, then detaches this form's
                        // handler so the burn object no longer calls back into the form.
                        DeleteControls(scrollToLinePosition + 1);
                        msg._msgBurn.StartBurn -= new Classes.MessageBurnedBase.BurnEvent(this.StartBurn);
                        msg.Dispose();

                        this._chat.ReadBurnManageList.Remove(msg);
                    }
                }
                if (tETypeObj.GetType() == typeof(UC_MsgVoiceReadBurn))
                {
                    UC_MsgVoiceReadBurn voiceMsg = (UC_MsgVoiceReadBurn)tETypeObj;
                    if (message.id == voiceMsg.MsgVoiceReadBurn.Message.id)
                    {

                        DeleteControls(scrollToLinePosition + 1);
                        voiceMsg.MsgVoiceReadBurn.StartBurn -= new Classes.MessageBurnedBase.BurnEvent(this.StartBurn);

                        this._chat.ReadBurnManageList.Remove(voiceMsg);
                    }
                }
                // Focus returns to the send box on each pass of the loop.
                this.ucChatSendMessageBox.rtbSendMessage.Focus();
            }
        }

        /// <summary>
        /// Replaces a span with a single space: from the character before line linesNumber-1 to the
        /// first character of line linesNumber, both included. If line linesNumber-1 starts at
        /// index 10 and line linesNumber at 12, the selection starts at 9 with length 4, covering
        /// indices 9 to 12.
        /// </summary>
        private void DeleteControls(int linesNumber)
        {
            int scrollToStartIndex = this.rtbRecvMessage.GetFirstCharIndexFromLine(linesNumber);
            int scrollToEndIndex = rtbRecvMessage.GetFirstCharIndexFromLine(linesNumber - 1);


            this.rtbRecvMessage.Select(scrollToEndIndex - 1, scrollToStartIndex - scrollToEndIndex + 2);
            this.rtbRecvMessage.SelectedText = " ";
        }

        /// <summary>
        /// Runs on a background task while the window closes. For every text, image and voice burn
        /// object in the Open state whose recipient's bare JID is the local user's JID, it adds the
        /// message id to BurningMessageIDList, which keeps LoadMessage from showing it again, and
        /// calls MessageBurnedBase.BurnRead with the matching type. Errors are logged per item.
        /// </summary>
        private void BurnOpen()
        {
            string myself = IMPPManager.Instance.UserInfo.Jid;
            List<object> burntemp = new List<object>();

            if (burntemp.Count == 0)
            {
                // The loop below runs over this copy, so the chat's list itself is not being
                // enumerated while BurnRead runs.
                foreach (var item in this._chat.ReadBurnManageList)
                {
                    burntemp.Add(item);
                }
            }

            foreach (var item in burntemp)
            {
                try
                {
                    // Exact type checks, so objects of derived types are passed over.
                    if (item.GetType() == typeof(Classes.RTFMsgBurn))
                    {
                        Classes.RTFMsgBurn msg = (Classes.RTFMsgBurn)item;
                        // Status is compared through its enum name; the recipient's bare JID has
                        // to equal the local user's JID.
                        if (msg.Status.ToString() == Classes.MsgBurnOpenState.Open.ToString() && new Jid(msg.Message.to).getBareJid() == myself)
                        {
                            if (!string.IsNullOrEmpty(msg.Message.id))
                            {
                                Classes.BurningMessage.BurningMessageIDList.Add(msg.Message.id);
                            }

                            MessageBurnedBase.BurnRead(msg, Classes.MessageType.RTFMessage);
                        }

                    }

                    if (item.GetType() == typeof(Classes.ImgMsgBurn))
                    {
                        Classes.ImgMsgBurn msg = (Classes.ImgMsgBurn)item;
                        if (msg.Status.ToString() == Classes.MsgBurnOpenState.Open.ToString())
                        {

                            if (msg.Status.ToString() == Classes.MsgBurnOpenState.Open.ToString() && new Jid(msg.Message.to).getBareJid() == myself)
                            {
                                if (!string.IsNullOrEmpty(msg.Message.id))
                                {
                                    Classes.BurningMessage.BurningMessageIDList.Add(msg.Message.id);
                                }

                                MessageBurnedBase.BurnRead(msg, Classes.MessageType.FileTrans);
                            }
                        }
                    }

                    if (item.GetType() == typeof(Classes.VoiceMsgBurn))
                    {
                        Classes.VoiceMsgBurn msg = (Classes.VoiceMsgBurn)item;
                        if (msg.Status.ToString() == Classes.MsgBurnOpenState.Open.ToString())
                        {
                            if (msg.Status.ToString() == Classes.MsgBurnOpenState.Open.ToString() && new Jid(msg.Message.to).getBareJid() == myself)
                            {
                                if (!string.IsNullOrEmpty(msg.Message.id))
                                {
                                    Classes.BurningMessage.BurningMessageIDList.Add(msg.Message.id);
                                }

                                MessageBurnedBase.BurnRead(msg, Classes.MessageType.Voice);
                            }
                        }
                    }

                }
                catch (NullReferenceException nullex)
                {
                    Loger.Error(nullex);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }
            }
        }
        /// <summary>
        /// Keeps the history box inside the panel: with the panel 608 wide and the box at x 12, the
        /// width is 608 - 12 + 7 = 603, the designer's value.
        /// </summary>
        private void panelMessage_SizeChanged(object sender, EventArgs e)
        {
            int width = this.panelMessage.Width - rtbRecvMessage.Location.X + 7;
            rtbRecvMessage.Width = width;
        }

        /// <summary>
        /// Closing sequence: drop any recording, stop playback, bring up or close the ordinary chat
        /// window, then, when the chat has a burn list, burn opened messages on a background task,
        /// remove the chat, connection and control subscriptions, detach the history controls and
        /// clear _instance. Without a burn list only the chat and connection handlers are removed.
        /// </summary>
        private void FrmMessageReadBurned_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Discards an unfinished recording and deletes its file.
            Vrecend(false);

            //关闭窗口时，停止语音播放
            {
                // Stops the shared WinPlayer once if any voice control reports that it is playing.
                List<REOBJECT> audiolist = this.rtbRecvMessage.RichEditOle.GetAllREOBJECT();
                for (int i = 0; i < audiolist.Count; i++)
                {
                    object tETypeObj = Marshal.GetObjectForIUnknown(audiolist[i].poleobj);

                    if (tETypeObj.GetType() == typeof(Controls.UC_MsgVoiceReadBurn)
                        && (tETypeObj as Controls.UC_MsgVoiceReadBurn).IsPlay == true)
                    {
                        WinPlayer.Stop();

                        break;
                    }
                }
            }

            string myself = IMPPManager.Instance.UserInfo.Jid;

            // Closed from the close button: show the existing chat window, create one if none is
            // open, or, when the chat has not opened one yet, create it and set ConsumeFormOpened.
            if (this._frmCloseTab == true)
            {
                if (this._chat.ConsumeFormOpened == true)
                {
                    frmP2PChat chatopenform = (frmP2PChat)UtilsForm.GetChatOpenForm(this._chat);
                    if (chatopenform != null)
                    {
                        chatopenform.Show();
                    }
                    else
                    {
                        frmP2PChat cpFrmP2PChat = (frmP2PChat)UtilsForm.GetChatCreateForm(this._chat, null, false, "");
                        cpFrmP2PChat.Show();

                    }
                }
                else
                {
                    frmP2PChat cFrmP2PChat = (frmP2PChat)UtilsForm.GetChatCreateForm(this._chat, null, false, "");
                    this._chat.ConsumeFormOpened = true;
                    cFrmP2PChat.Show();
                }
            }
            else
            {
                // Closed another way: the chat window obtained from GetChatCreateForm is closed if
                // it is created and has no file transfers, otherwise cast to frmP2PChat and shown.
                frmChatBase cfrmChatBase = UtilsForm.GetChatCreateForm(this._chat, null, false, "");


                if (cfrmChatBase.Created)
                {
                    if (cfrmChatBase.GetTransferFileNumber() == 0)
                    {
                        cfrmChatBase.Close();
                    }
                    else
                    {
                        frmP2PChat cpFrmP2PChat = (frmP2PChat)cfrmChatBase;
                        if (cpFrmP2PChat != null)
                        {
                            cpFrmP2PChat.Show();
                        }
                    }
                }
            }

            Console.WriteLine(string.Format("------------------------------循环开始时间{0}", DateTime.Now));

            // With no burn list there is nothing to burn or detach, so only the chat and
            // connection handlers are removed before returning.
            if (this._chat.ReadBurnManageList == null)
            {
                //Message processing
                this._chat.OnMsgReadBurnProcessing -= new Chat.OnMessageProcessingHandler(BurnedProccessChatMessage);
                this.removeCustomMethod();
                return;
            }

            // BurnOpen runs in parallel with the rest of this method, on its own copy of the burn
            // list.
            Task.Factory.StartNew(() =>
            {
                BurnOpen();
            });




            //Message processing
            this._chat.OnMsgReadBurnProcessing -= new Chat.OnMessageProcessingHandler(BurnedProccessChatMessage);
            this.removeCustomMethod();



            //事件注销
            this.BaseChat.OnMessageProcessing -= new Chat.OnMessageProcessingHandler(this.ProccessChatMessage);
            // Removes the base chat handlers; BurnedProccessChatMessage is removed both from _chat
            // and from BaseChat.
            this.BaseChat.OnMsgReadBurnProcessing -= new Chat.OnMessageProcessingHandler(this.BurnedProccessChatMessage);

            // Takes off the control handlers added in the constructor.
            this.ucChatSendMessageBox.OnCloseClick -= new UCChatSendMessageBox.CloseClickHandler(this.OnCloseClick);
            this.ucChatSendMessageBox.OnSendMessageClick -= new UCChatSendMessageBox.SendMessageClickHandler(this.ucChatSendMessageBox_OnSendMessageClick);
            this.ucChatSendMessageBox.DefautBurnImageMessageClicked -= new UCChatSendMessageBox.DefautImageMessageHandle(this.ImageMessageSend);
            this.ucChatSendMessageBox.OnMicClick -= new EventHandler(this.ucChatSendMessageBox_OnMicClick);
            this.rtbRecvMessage.MouseDown -= new MouseEventHandler(this.rtbRecvMessage_MouseDown);
            this.pProBar.SendButtonClick -= new EventHandler(this.pProBar_SendButtonClick);
            this.pProBar.CancelButtonClick -= new EventHandler(this.pProBar_CancelButtonClick);
            this.panelMessage.SizeChanged -= new EventHandler(this.panelMessage_SizeChanged);

            // Detaches every history control from this form's StartBurn handler and removes it
            // from the chat's burn list; text and file controls are also disposed.
            List<REOBJECT> list = this.rtbRecvMessage.RichEditOle.GetAllREOBJECT();
            for (int i = 0; i < list.Count; i++)
            {
                object tETypeObj = Marshal.GetObjectForIUnknown(list[i].poleobj);
                if (tETypeObj.GetType() == typeof(UC_MessageReadBurned))
                {
                    UC_MessageReadBurned msg = (UC_MessageReadBurned)tETypeObj;
                    msg._msgBurn.StartBurn -= new Classes.MessageBurnedBase.BurnEvent(this.StartBurn);
                    msg.Dispose();

                    this._chat.ReadBurnManageList.Remove(msg);
                }
                if (tETypeObj.GetType() == typeof(UC_MsgVoiceReadBurn))
                {
                    UC_MsgVoiceReadBurn voiceMsg = (UC_MsgVoiceReadBurn)tETypeObj;
                    voiceMsg.MsgVoiceReadBurn.StartBurn -= new Classes.MessageBurnedBase.BurnEvent(this.StartBurn);

                    this._chat.ReadBurnManageList.Remove(voiceMsg);
                }
            }

            // Cleared last, so GetInstance() reports no window and the next GetInstance(chat)
            // builds a new one.
            _instance = null;
        }










        /// <summary>
        ///  离线提示栏提示关闭
        /// </summary>
        private void btnPrompt_Click(object sender, EventArgs e)
        {
            // Hides the notice strip, which serves the offline notice, the busy-recorder notice
            // and the other error messages.
            this.OfflineAlertPnl.Visible = false;

        }

        private void FrmMessageReadBurned_Shown(object sender, EventArgs e)
        {
            // Gives the send box focus once the window is first shown.
            this.ucChatSendMessageBox.rtbSendMessage.Focus();
        }

        /// <summary>
        /// rtbRecvMessage holds the history, ucChatSendMessageBox the input, pProBar the recording
        /// bar, and OfflineAlertPnl with OfflineAlertLbl the notice strip.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private RalreRio.ChatRichTextBox rtbRecvMessage;
        private UCChatSendMessageBox ucChatSendMessageBox;
        private System.Windows.Forms.SplitContainer splitContainerIn;
        private System.Windows.Forms.Panel OfflineAlertPnl;
        private IMPP.UI.SkinControl.SkinButton skinButton2;
        private System.Windows.Forms.Label OfflineAlertLbl;
        private System.Windows.Forms.Panel panel2;
        private IMPP.UI.SkinControl.SkinButton btnPrompt;
        private IMPP.UI.SkinControl.SkinPanel panelMessage;
        private IMPP.Client.Controls.Audio.PaintProcessBar pProBar;

        /// <summary>
        /// Disposes the component container when disposing, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: a horizontal split whose lower pane keeps its size on resize and holds the send
        /// box; the upper pane holds the history box docked left and the hidden recording bar
        /// docked at the bottom. The notice strip sits over the top of the main panel at y 30 and
        /// starts hidden; btnPrompt closes it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMessageReadBurned));
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.splitContainerIn = new System.Windows.Forms.SplitContainer();
            this.panelMessage = new IMPP.UI.SkinControl.SkinPanel();
            this.rtbRecvMessage = new RalreRio.ChatRichTextBox();
            this.pProBar = new IMPP.Client.Controls.Audio.PaintProcessBar();
            this.ucChatSendMessageBox = new UCChatSendMessageBox();
            this.OfflineAlertPnl = new System.Windows.Forms.Panel();
            this.skinButton2 = new IMPP.UI.SkinControl.SkinButton();
            this.OfflineAlertLbl = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnPrompt = new IMPP.UI.SkinControl.SkinButton();
            this.skinPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerIn)).BeginInit();
            this.splitContainerIn.Panel1.SuspendLayout();
            this.splitContainerIn.Panel2.SuspendLayout();
            this.splitContainerIn.SuspendLayout();
            this.panelMessage.SuspendLayout();
            this.OfflineAlertPnl.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel1.Controls.Add(this.splitContainerIn);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(608, 504);
            this.skinPanel1.TabIndex = 0;
            // 
            // splitContainerIn
            // 
            this.splitContainerIn.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
            this.splitContainerIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerIn.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerIn.Location = new System.Drawing.Point(0, 0);
            this.splitContainerIn.Name = "splitContainerIn";
            this.splitContainerIn.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerIn.Panel1
            // 
            this.splitContainerIn.Panel1.BackColor = System.Drawing.Color.FromArgb(254, 254, 255);
            this.splitContainerIn.Panel1.Controls.Add(this.panelMessage);
            this.splitContainerIn.Panel1.Controls.Add(this.pProBar);
            // 
            // splitContainerIn.Panel2
            // 
            this.splitContainerIn.Panel2.Controls.Add(this.ucChatSendMessageBox);
            this.splitContainerIn.Size = new System.Drawing.Size(608, 504);
            this.splitContainerIn.SplitterDistance = 393;
            this.splitContainerIn.SplitterWidth = 1;
            this.splitContainerIn.TabIndex = 140;
            // 
            // panelMessage
            // 
            this.panelMessage.AutoSize = true;
            this.panelMessage.BackColor = System.Drawing.Color.Transparent;
            this.panelMessage.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelMessage.Controls.Add(this.rtbRecvMessage);
            this.panelMessage.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMessage.DownBack = null;
            this.panelMessage.Location = new System.Drawing.Point(0, 0);
            this.panelMessage.MouseBack = null;
            this.panelMessage.Name = "panelMessage";
            this.panelMessage.NormlBack = null;
            this.panelMessage.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.panelMessage.Size = new System.Drawing.Size(608, 365);
            this.panelMessage.TabIndex = 134;
            // 
            // rtbRecvMessage
            // 
            this.rtbRecvMessage.BackColor = System.Drawing.Color.White;
            this.rtbRecvMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbRecvMessage.DetectUrls = true;
            this.rtbRecvMessage.Dock = System.Windows.Forms.DockStyle.Left;
            this.rtbRecvMessage.HideSelection = false;
            this.rtbRecvMessage.HiglightColor = RalreRio.ChatRichTextBox.RtfColor.White;
            this.rtbRecvMessage.ImeMode = System.Windows.Forms.ImeMode.On;
            this.rtbRecvMessage.IsReadOnly = true;
            this.rtbRecvMessage.Location = new System.Drawing.Point(12, 0);
            this.rtbRecvMessage.Margin = new System.Windows.Forms.Padding(0);
            this.rtbRecvMessage.Name = "rtbRecvMessage";
            this.rtbRecvMessage.ReadOnly = true;
            this.rtbRecvMessage.Size = new System.Drawing.Size(603, 365);
            this.rtbRecvMessage.TabIndex = 133;
            this.rtbRecvMessage.TabStop = false;
            this.rtbRecvMessage.Text = "";
            this.rtbRecvMessage.TextColor = RalreRio.ChatRichTextBox.RtfColor.Black;
            // 
            // pProBar
            // 
            this.pProBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pProBar.IsAuto = false;
            this.pProBar.Location = new System.Drawing.Point(0, 365);
            this.pProBar.Maximum = 100;
            this.pProBar.Name = "pProBar";
            this.pProBar.ProcessBackeColor = System.Drawing.Color.FromArgb(254, 254, 255);
            this.pProBar.ProcessColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.pProBar.ShowText = "";
            this.pProBar.Size = new System.Drawing.Size(608, 28);
            this.pProBar.Step = 1;
            this.pProBar.TabIndex = 136;
            this.pProBar.TabStop = false;
            this.pProBar.TextColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.pProBar.TextFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pProBar.TextPosition = new System.Drawing.Point(292, 5);
            this.pProBar.Value = 0;
            this.pProBar.Visible = false;
            // 
            // ucChatSendMessageBox
            // 
            this.ucChatSendMessageBox.ChatObject = null;
            this.ucChatSendMessageBox.AtMemberList = null;
            this.ucChatSendMessageBox.AutoSize = true;
            this.ucChatSendMessageBox.BackColor = System.Drawing.Color.Transparent;
            this.ucChatSendMessageBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucChatSendMessageBox.Location = new System.Drawing.Point(0, 0);
            this.ucChatSendMessageBox.Margin = new System.Windows.Forms.Padding(0);
            this.ucChatSendMessageBox.Name = "ucChatSendMessageBox";
            this.ucChatSendMessageBox.Size = new System.Drawing.Size(608, 110);
            this.ucChatSendMessageBox.TabIndex = 0;
            // 
            // OfflineAlertPnl
            // 
            this.OfflineAlertPnl.BackColor = System.Drawing.Color.FromArgb(187, 218, 247);
            this.OfflineAlertPnl.Controls.Add(this.skinButton2);
            this.OfflineAlertPnl.Controls.Add(this.OfflineAlertLbl);
            this.OfflineAlertPnl.Controls.Add(this.panel2);
            this.OfflineAlertPnl.Location = new System.Drawing.Point(1, 30);
            this.OfflineAlertPnl.Name = "OfflineAlertPnl";
            this.OfflineAlertPnl.Size = new System.Drawing.Size(608, 24);
            this.OfflineAlertPnl.TabIndex = 135;
            this.OfflineAlertPnl.Visible = false;
            // 
            // skinButton2
            // 
            this.skinButton2.BackColor = System.Drawing.Color.Transparent;
            this.skinButton2.BackgroundImage = ResManager<Image>.Resource("Menu_Main_About");
            this.skinButton2.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Normal;
            this.skinButton2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinButton2.DownBack = null;
            this.skinButton2.DrawNarrowImage = null;
            this.skinButton2.DrawNarrowText = null;
            this.skinButton2.DrawRightCircle = false;
            this.skinButton2.DrawRightCircleText = null;
            this.skinButton2.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.skinButton2.EnableMouse = null;
            this.skinButton2.IsShowToolText = false;
            this.skinButton2.IsToolText = null;
            this.skinButton2.Location = new System.Drawing.Point(10, 4);
            this.skinButton2.MouseBack = null;
            this.skinButton2.Name = "skinButton2";
            this.skinButton2.NormlBack = null;
            this.skinButton2.Size = new System.Drawing.Size(15, 15);
            this.skinButton2.TabIndex = 136;
            this.skinButton2.TabStop = false;
            this.skinButton2.UseCompatibleTextRendering = true;
            this.skinButton2.UseVisualStyleBackColor = false;
            // 
            // OfflineAlertLbl
            // 
            this.OfflineAlertLbl.AutoSize = true;
            this.OfflineAlertLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OfflineAlertLbl.ForeColor = System.Drawing.Color.Black;
            this.OfflineAlertLbl.Location = new System.Drawing.Point(34, 4);
            this.OfflineAlertLbl.Name = "OfflineAlertLbl";
            this.OfflineAlertLbl.Size = new System.Drawing.Size(308, 17);
            this.OfflineAlertLbl.TabIndex = 0;
            this.OfflineAlertLbl.Text = "您已处于离线状态，无法发送消息，请上线后再次尝试！";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnPrompt);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(586, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(22, 24);
            this.panel2.TabIndex = 2;
            // 
            // btnPrompt
            // 
            this.btnPrompt.BackColor = System.Drawing.Color.Transparent;
            this.btnPrompt.BackgroundImage = ResManager<Image>.Resource("promptpanel_close");
            this.btnPrompt.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Normal;
            this.btnPrompt.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnPrompt.DownBack = null;
            this.btnPrompt.DrawNarrowImage = null;
            this.btnPrompt.DrawNarrowText = null;
            this.btnPrompt.DrawRightCircle = false;
            this.btnPrompt.DrawRightCircleText = null;
            this.btnPrompt.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnPrompt.EnableMouse = null;
            this.btnPrompt.IsShowToolText = false;
            this.btnPrompt.IsToolText = null;
            this.btnPrompt.Location = new System.Drawing.Point(0, 6);
            this.btnPrompt.MouseBack = null;
            this.btnPrompt.Name = "btnPrompt";
            this.btnPrompt.NormlBack = null;
            this.btnPrompt.Size = new System.Drawing.Size(12, 12);
            this.btnPrompt.TabIndex = 3;
            this.btnPrompt.TabStop = false;
            this.btnPrompt.UseCompatibleTextRendering = true;
            this.btnPrompt.UseVisualStyleBackColor = false;
            this.btnPrompt.Click += new System.EventHandler(this.btnPrompt_Click);
            // 
            // FrmMessageReadBurned
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(610, 535);
            this.Controls.Add(this.OfflineAlertPnl);
            this.Controls.Add(this.skinPanel1);
            this.FrmLeftSmallIco = ((System.Drawing.Icon)(resources.GetObject("$this.FrmLeftSmallIco")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(447, 497);
            this.Name = "FrmMessageReadBurned";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "阅后即焚";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMessageReadBurned_FormClosing);
            this.Shown += new System.EventHandler(this.FrmMessageReadBurned_Shown);
            this.skinPanel1.ResumeLayout(false);
            this.splitContainerIn.Panel1.ResumeLayout(false);
            this.splitContainerIn.Panel1.PerformLayout();
            this.splitContainerIn.Panel2.ResumeLayout(false);
            this.splitContainerIn.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerIn)).EndInit();
            this.splitContainerIn.ResumeLayout(false);
            this.panelMessage.ResumeLayout(false);
            this.OfflineAlertPnl.ResumeLayout(false);
            this.OfflineAlertPnl.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
