/*
 * Renders group chat messages into the receive rich text box and handles sending and file transfer
 * for one chat room, which is held in _chatRoom. Before _chatRoom builds and sends outgoing text,
 * the text gets a "#font#...#/font#" trailer describing the send box font and colour.
 * ShowNormalMessage turns a message body that contains #img#, #ftp# and #label# markers into a
 * header line, text runs, emoticons, images, @ labels and, when needed, a receipt control. Receipt
 * controls for messages the local user sent are stored in _receiptCtrlTable by message id, and
 * UpdateReceiptControl later looks them up there. File receives start on a separate thread, and
 * callbacks from send controls are passed to the UI thread with Invoke before any control is
 * touched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.muc;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.ChatManager.WorkGroup.Classes;
using System.Threading;
using System.Linq;
using System.IO;
using IMPP.Client.Controls;
using IMPP.Client.Forms;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Business.ChatManager.ImagesUpload;
using System.Text.RegularExpressions;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.MessageRoam.Controls;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Helper.Config;
using IMPP.Model.ChatRecord;
using RalreRio;
namespace IMPP.Client.Business.ChatManager.BaseControl
{
    /// <summary>
    /// 聊天窗口基类
    /// </summary>
    public partial class frmChatRoom : frmChatBase
    {

        /// <summary>
        /// Creates a receive panel for one file and decides whether to start the download now. A
        /// share download starts at once into the panel. With isSaveAs, it starts only after the
        /// user picks a non-blank path in a save dialog, and that path replaces saveFilePath. Any
        /// other download always gets a panel but starts automatically only below the size limit or
        /// when isAutoDownload is set. Otherwise ShowFileReceiveAllCtrl is called so the user can
        /// start it.
        /// </summary>
        public void DownLoadFile(string _orgFileName, long _fileSize, string _ftp_filepath, string _nick, XmppMessage p_message, bool isShareDownload, bool isSaveAs, string saveFilePath, bool isAddReceiveRichTextBox, bool isAutoDownload = false, bool isRoam = false)
        {
            IMPP.Client.UC_FileReceive _pnlRecv = new IMPP.Client.UC_FileReceive(_chatRoom, _orgFileName, _fileSize, _ftp_filepath, _nick, p_message);
            // The four handlers are attached before the panel is added or started, so no start,
            // completion, cancel or error event can arrive unhandled.
            _pnlRecv.FileReceiveStartEvent += new IMPP.Client.UC_FileReceive.FileReceiveStartHandler(_pnlRecv_FileReceiveStartEvent);
            _pnlRecv.FileReceiveCompleted += new IMPP.Client.UC_FileReceive.FileReceiveCompletedHandler(_pnlRecv_FileReceiveCompleted);
            _pnlRecv.FileReceiveCancel += new IMPP.Client.UC_FileReceive.FileReceiveCancelHandler(_pnlRecv_FileReceiveCancel);
            _pnlRecv.FileReceiveError += new IMPP.Client.UC_FileReceive.FileReceiveErrorHandler(_pnlRecv_FileReceiveError);
            _pnlRecv.AutoSize = false;
            _pnlRecv.IsRoam = isRoam;
            _pnlRecv.IsAddReceiveRichTextBox = isAddReceiveRichTextBox;
            bool StartDownLoad = false;
            if (isShareDownload)
            {
                if (!isSaveAs)
                {
                    AddFilePanel(_pnlRecv);
                    StartDownLoad = true;
                }
                else
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "另存为";
                    saveFileDialog1.Filter = "所有文件(*.*)|*.*";
                    saveFileDialog1.FileName = _orgFileName;
                    // OverwritePrompt is off, so choosing an existing file is accepted without
                    // asking.
                    saveFileDialog1.OverwritePrompt = false;
                    // If the dialog is cancelled, no panel is added, nothing starts and
                    // ShowFileReceiveAllCtrl runs below. If OK is pressed with a blank name, the
                    // panel is added but not started.
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        AddFilePanel(_pnlRecv);
                        if (!string.IsNullOrWhiteSpace(saveFileDialog1.FileName))
                        {
                            saveFilePath = saveFileDialog1.FileName;
                            StartDownLoad = true;
                        }
                    }
                }
            }
            else
            {
                AddFilePanel(_pnlRecv);
                // SendFileSize is scaled as megabytes. With a setting of 20 the limit is
                // 20*1024*1024 = 20971520 bytes, so a 30 MB file waits for the user unless
                // isAutoDownload is true.
                if (_fileSize < ConfigSystemManager.GetSettingsInstance.SendFileSize * 1024 * 1024 || isAutoDownload)
                {
                    StartDownLoad = true;
                }
            }

            if (StartDownLoad)
            {
                // AcceptFile runs on its own thread so the transfer does not block the window. The
                // lambda reads saveFilePath after any Save As change above.
                Thread _threadRecv = new Thread(() =>
                {
                    _pnlRecv.AcceptFile(saveFilePath, false);
                });
                _threadRecv.Start();
            }
            else
            {
                ShowFileReceiveAllCtrl();
            }
        }

        public override void fileSendControl_FileSendCompleted(UC_FileSend fileSendCtrl, com.vision.smack.packet.XmppMessage sendMessage)
        {
            // The event may arrive off the UI thread. In that case Invoke runs FileSendCompleted
            // synchronously on the UI thread; otherwise it is called directly.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.FileSendCompleted(fileSendCtrl, sendMessage);
                }));
            }
            else
            {
                this.FileSendCompleted(fileSendCtrl, sendMessage);
            }
        }

        public override void fileSendControl_FileSendCancel(UC_FileSend fileSendCtrl)
        {
            // A null control is ignored. Otherwise the cancel is handled on the UI thread, in the
            // same way as the completed handler.
            if (fileSendCtrl != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        this.FileSendCancel(fileSendCtrl);
                    }));
                }
                else
                {
                    this.FileSendCancel(fileSendCtrl);
                }
            }
        }

        /// <summary>
        /// Updates the receipt counter of a message this user sent when a receipt from jid arrives.
        /// Only a control found for messageID and in the GroupSender state is updated. The total
        /// passed is the room's occupant count minus one, which leaves out the sender, so with 6
        /// occupants the control counts against 5.
        /// </summary>
        public void UpdateReceiptControl(string messageID, Jid jid)
        {
            UCReceiptControl _rctrl = (UCReceiptControl)this._receiptCtrlTable[messageID];
            if (_rctrl != null)
            {
                if (_rctrl.CurrentState.Equals(UCReceiptControl.ReceiptControlState.GroupSender))
                {
                    _rctrl.UpdateReceiptCount(this._chatRoom.Occupants.Count - 1,jid.getBareJid());
                }
            }
        }

        /// <summary>
        /// Passes the id of a removed shared file to the FileFetchBackCompleted subscribers. With
        /// no subscribers nothing happens.
        /// </summary>
        public void DeleteGroupShareFile(string fileID)
        {
            if (FileFetchBackCompleted != null)
            {
                FileFetchBackCompleted(fileID);
            }
        }

        /// <summary>
        /// Turns the id part of the first header line, held in FirstTitleLine, into a link in
        /// richBox, counting from position. It does nothing unless the box has more than one line.
        /// The first form expects "left(id#jid text...". The second form is used only when
        /// isShowAcctNo is false and expects "left#id text...". After linking, the caret goes back
        /// to position with an empty selection.
        /// </summary>
        public void RedrawFirtLinkTitle(ChatRichTextBox richBox, int position, bool isShowAcctNo=false)
        {
            if (richBox.Lines.Length > 1)
            {
                //id #1
                if (FirstTitleLine != null && FirstTitleLine.Contains("(") && FirstTitleLine.Contains("#"))
                {
                    string[] title1 = FirstTitleLine.Split('(');
                    string title1_Left = title1[0];
                    // The text up to and including the space before " text" is split on '#'. For
                    // "Bob (bob#bob@srv text" this gives idText "bob" and jidText "bob@srv ", with
                    // the trailing space kept.
                    string[] title1_right = title1[1].Substring(0, title1[1].IndexOf(" text") + 1).Split('#');
                    string idText = title1_right[0];
                    string jidText = title1_right[1];
                    Jid jid = new Jid(jidText);
                    int begin = idText.IndexOf(jid.Name);

                    // The start is offset by the left part, begin and 2. With position 100, left
                    // "Bob " and begin 0, the link starts at 106 and covers 3 + 8 + 4 = 15
                    // characters.
                    richBox.Select(position + title1_Left.Length + begin + 2, idText.Length - begin + jidText.Length + 4);
                    richBox.SetSelectionLink(true);
                    //将权柄转移到开始位置
                    richBox.Select(position, 0);
                }
                else
                if (!isShowAcctNo && FirstTitleLine != null && FirstTitleLine.Contains("#"))
                {
                    //#1
                    string[] title1 = FirstTitleLine.Split('#');
                    string title1Left = title1[0];
                    string[] title1Right = title1[1].Substring(0, title1[1].IndexOf(" text") + 1).Split('#');
                    string title1RightId = title1Right[0];
                    // For "Bob#12 text", title1Left is "Bob" and title1RightId is "12 " with its
                    // trailing space. The selection starts at position + 1 and spans 3 + 3 + 4 =
                    // 10 characters.
                    richBox.Select(position + 1, title1RightId.Length + title1Left.Length + 4);
                    richBox.SetSelectionLink(true);
                    //将权柄转移到开始位置
                    richBox.Select(position, 0);
                }
            }
        }

        /// <summary>
        /// These methods are virtual with empty bodies, so calling them on this class does nothing
        /// unless a subclass overrides them. ShowNormalMessage calls ShowAtPanel after each notice
        /// that this user was mentioned.
        /// </summary>
        public virtual void ShowAtPanel() { }
        public virtual void RefreshAVRoomPanel(string memberJID) { }

        public virtual void VideoWaitForJoin() { }

        public virtual void AudioWaitForJoin() { }
        public virtual void OpenMultiVideoTabPage() { }

        public virtual void OpenMultiAudioChatPanel(bool isShowLoading = false) { }

        public virtual void ChangeVedioPanlToWaitJoin() { }

        public virtual void ChangeAudioPanlToWaitJoin() { }

        #region 消息解析

        /// <summary>
        /// ProccessChatMessage is attached before PushMessageManual, so any message event raised
        /// during the push already reaches the handler.
        /// </summary>
        protected void ShowLastMessageCompleted()
        {
            _chatRoom.OnMessageProcessing += ProccessChatMessage;
            _chatRoom.PushMessageManual();
        }

        /// <summary>
        /// Builds a message without sending it. Its text is msgText followed by the same font
        /// trailer that sendMessage uses, e.g.
        /// "hi#font#n=Arial;b=False;i=False;u=False;s=9;st=False;v=False;c=Black#/font#".
        /// </summary>
        private com.vision.smack.packet.XmppMessage CreateMessage(string msgText, bool isReceipt, XmppMessage.ralderia ralderia)
        {
            Font font = BaseRtbSendMessage.Font;
            Color color = BaseRtbSendMessage.ForeColor;

            StringBuilder sb = new StringBuilder();
            sb.Append("#font#");
            sb.Append("n=" + font.FontFamily.Name + ";");
            sb.Append("b=" + font.Bold.ToString() + ";");
            sb.Append("i=" + font.Italic.ToString() + ";");
            sb.Append("u=" + font.Underline.ToString() + ";");
            sb.Append("s=" + font.Size + ";");
            sb.Append("st=" + font.Strikeout.ToString() + ";");
            sb.Append("v=" + font.GdiVerticalFont + ";");
            sb.Append("c=" + color.Name);
            sb.Append("#/font#");

            return _chatRoom.CreateXmppMessage(null, msgText + sb, isReceipt, null, ralderia);
           
        }

        /// <summary>
        /// Sends an image message after its upload succeeded, then blocks this thread for up to
        /// five minutes (1000*60*5 = 300000 ms) waiting on resetEvent. Only if the event is
        /// signalled in time is the stored group message body overwritten with the message's
        /// current body text. After a failed upload nothing is sent or stored.
        /// </summary>
        private void UploadImageCallBack(MessageInfo info, bool success, AutoResetEvent resetEvent)
        {
            if (success)//例用信号灯发送消息
            {
                this._chatRoom.SendXmppMessage(info.MessageEntity);

                if (resetEvent.WaitOne(1000 * 60 * 5))//5分钟
                {
                    IMPPDAL.Instance.UpdateGroupMessageBody(info.MessageEntity.id, info.MessageEntity.body.text);
                }
            }
        }

        /// <summary>
        /// Sends p_message plus the font trailer through _chatRoom, with the given @ list, and
        /// returns the sent message. An empty or null text sends nothing and returns a message
        /// built from four empty strings, so callers never get null.
        /// </summary>
        private com.vision.smack.packet.XmppMessage sendMessage(string p_message,bool isReceipt, List<com.vision.smack.packet.XmppMessage.ATModel> atlist = null, XmppMessage.ralderia ralderia = null)
        {
            if (string.IsNullOrEmpty(p_message)) return new XmppMessage("", "", "", "");

            //特殊处理
            BaseRtbRecvMessage.AppendText(""); 

            Font font = BaseRtbSendMessage.Font;
            Color color = BaseRtbSendMessage.ForeColor;
         
            StringBuilder sb = new StringBuilder();
            sb.Append("#font#");
            sb.Append("n=" + font.FontFamily.Name + ";"); 
            sb.Append("b=" + font.Bold.ToString() + ";"); 
            sb.Append("i=" + font.Italic.ToString() + ";"); 
            sb.Append("u=" + font.Underline.ToString() + ";"); 
            sb.Append("s=" + font.Size + ";"); 
            sb.Append("st=" + font.Strikeout.ToString() + ";"); 
            sb.Append("v=" + font.GdiVerticalFont + ";"); 
            sb.Append("c=" + color.Name);  
            sb.Append("#/font#"); 

            string s = p_message + sb;
            com.vision.smack.packet.XmppMessage message = _chatRoom.CreateXmppMessage(null, s, isReceipt, null, ralderia);
            // AtControlList is set before sending, so the message that is sent and returned
            // already carries the @ entries that ShowNormalMessage uses to place labels.
            message.AtControlList = atlist;
            //发送消息
            _chatRoom.SendXmppMessage(message);

            return message;
        }

        /// <summary>
        /// Displays a message with no local images and no reply, and passes the call to the UI
        /// thread when it comes from another thread.
        /// </summary>
        public void AddShowMessage(XmppMessage xmppMessage)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.ShowNormalMessage(xmppMessage, null, null);
                }));
            }
            else
            {
                this.ShowNormalMessage(xmppMessage, null, null);
            }
        }

        /// <summary>
        /// Appends one message to BaseRtbRecvMessage, in this order: a hidden marker control, a
        /// coloured header built by AddLinkID, an optional reply block, the body pieces and, for
        /// receipt messages, a receipt control. A non-null sendImageList marks a message the local
        /// user has just sent while its images are still uploading. Its entries are matched to the
        /// image pieces in order.
        /// </summary>
        public void ShowNormalMessage(XmppMessage xmppMessage, List<ImageUploader> sendImageList, UCMessageReply reply = null)
        {

            //xmppMessage.body 内容处理

            bool isLocalSendImage = false;
            if (sendImageList != null)
            {
                isLocalSendImage = true;
                // The from value is given the room/member form, so the member is read back from
                // the resource below in the same way as for received messages.
                xmppMessage.from = _chatRoom.ChatRoomJid.getBareJid() + "/" + BaseConnection.Jid.getBareJid();
                xmppMessage.to = _chatRoom.ChatRoomJid.getBareJid();
            }

            //为了解决聊天室里有相同用户名无法区分
            Jid jid = new Jid(xmppMessage.from);
            // senderJid is parsed from the resource, which carries the member's own Jid in the
            // room/member from value.
            Jid senderJid = new Jid(jid.Resource);

            string showName = RosterRemarksManager.GetSubStringRosterRemarks(senderJid.getBareJid(), string.Empty);
            // A child member name is appended when one is present. Otherwise, in a room with
            // groups, the sender's department is appended. Either way, RegValue.CutByteString cuts
            // the result to 25 with "...".
            if (!string.IsNullOrEmpty(xmppMessage.ChildmemberJid) && !string.IsNullOrEmpty(xmppMessage.ChildmemberName))
            {
                showName = RegValue.CutByteString(showName + " " + xmppMessage.ChildmemberName, 25, "...");
            }
            else if (this._chatRoom.Groups != null && this._chatRoom.Groups.Count > 0)
            {
                IMPP.Common.UserInfo userInfo = UserInfoManager.getUserInfo(senderJid.getBareJid(), true);
                if (userInfo != null && !string.IsNullOrEmpty(userInfo.DeptName))
                {
                    showName = RegValue.CutByteString(showName + " " + userInfo.DeptName, 25, "...");
                }
            }

            // When a display name contains "imp_pc", the sender Jids, this user's Jid, the from
            // value, the resource and the message id are appended to a log file resolved from the
            // current directory.
            if (showName != null && showName.Contains("imp_pc"))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("---------------------------------------------------------------------------------------------------------------------");
                sb.Append("_senderJid.getBareJid():");
                sb.AppendLine(senderJid.getBareJid());
                sb.Append("_senderJid.ToString():");
                sb.AppendLine(senderJid.ToString());
                sb.Append("IMPPManager.Instance.UserInfo.Jid:");
                sb.AppendLine(IMPPManager.Instance.UserInfo.Jid);
                sb.Append("from:");
                sb.AppendLine(xmppMessage.from);
                sb.Append("Resource:");
                sb.AppendLine(jid.Resource);
                sb.Append("MessageID:");
                sb.AppendLine(xmppMessage.id);

                File.AppendAllText("imp_pc_ShowNormalMessage.log", sb.ToString());
            }

            //设置字体
            int AtIndex = 0;

            string body = xmppMessage.body.text;
            if (isLocalSendImage)
            {
                // Regex.Split with a capture group keeps the captured paths at odd indices.
                // "hi#ftp#a/b/c.png#/ftp#" splits into "hi", "a/b/c.png" and "", and becomes
                // "hi#img#c.png#/img#". Only the file name is kept, and it is later looked up
                // under ConfigPath.User.ImagesPath.
                Regex regex = new Regex("#ftp#([^#]*)#/ftp#");
                string[] resultStrs = regex.Split(body);
                StringBuilder sbBody = new StringBuilder();
                for (int i = 0; i < resultStrs.Length; i++)
                {
                    if (i % 2 == 0)
                        sbBody.Append(resultStrs[i]);
                    else
                    {
                        string[] temps = resultStrs[i].Split('/');
                        sbBody.Append("#img#" + temps[temps.Length - 1] + "#/img#");
                    }
                }
                body = sbBody.ToString();
                xmppMessage.body = new XmppMessage.Body(body);
            }

            // Each @ text is replaced by a #label# marker that carries its list index after a
            // quote. The search starts only from AtIndex, so two "@Bob" entries map to the first
            // and second occurrences in turn. "@Bob x @Bob" becomes labels with indexes 0 and 1.
            if (xmppMessage.AtControlList != null)
            {
                for (int i = 0; i < xmppMessage.AtControlList.Count; i++)
                {
                    //字符串@
                    string showString = xmppMessage.AtControlList[i].AtString;
                    Regex regex = new Regex(Regex.Escape(showString));
                    string temp = "#label#" + showString + "\"" + i + "#/label#";
                    body = regex.Replace(body, temp, 1, AtIndex);
                    // AtIndex moves past the inserted marker, so the next entry cannot match
                    // inside it.
                    AtIndex = body.IndexOf(temp, AtIndex) + temp.Length;
                }
            }
            string messageText = FrmUtils.getMessageContent(body);
            messageText = messageText.Replace("#ftp#", "#img#").Replace("#/ftp#", "#/img#");

            if (xmppMessage.IsReceipt && !xmppMessage.IsRoaming)
            {
                messageText = "[回执消息]" + messageText;
            }

            // Splitting with these capture groups keeps plain text at even positions and a
            // captured image name or label at odd positions.
            String regExStr_Jpg = "#img#([^#]*)#/img#";
            String regExStr_At = "#label#([^#]*)#/label#";
            //获取参数的正则表达式

            Regex reg_Jpg = new Regex(regExStr_Jpg);
            Regex reg_At = new Regex(regExStr_At);

            //根据正则表达式拆分文字与图片
            string[] messageArray = reg_Jpg.Split(messageText);
            string[] bodyArray = null;
            //根据@拆分文字与图片
            List<string> bodyList = new List<string>();
            // Each image-split piece is split again on labels. A text piece yields an odd count
            // (text, label, text...), so the even/odd pattern survives flattening.
            // "a#label#@B\"0#/label#b#img#x.png#/img#" gives "a", "@B\"0", "b", "x.png" and "",
            // with the label at index 1 and the image at index 3.
            for (int messageIndex = 0; messageIndex < messageArray.Length; messageIndex++)
            {
                bodyArray = reg_At.Split(messageArray[messageIndex]);
                for (int bodyIndex = 0; bodyIndex < bodyArray.Length; bodyIndex++)
                {
                    bodyList.Add(bodyArray[bodyIndex]);
                }
            }

            messageArray = bodyList.ToArray();

            string strLn = string.Empty;
            // Local sends are stamped with the current server time, which is also written back to
            // xmppMessage.Time.
            if (isLocalSendImage)
            {
                strLn = Helper.Utils.UtilsDateTime.getDTime(Helper.Utils.UtilsDateTime.GetOpenfireTime());
                xmppMessage.Time = Helper.Utils.UtilsDateTime.GetOpenfireTime();
            }
            else
                strLn = Helper.Utils.UtilsDateTime.getDTime(xmppMessage.Time);

            // A 1x1 control holding the message id, sender and version stamp is inserted ahead of
            // the header, tying the text that follows to this message.
            UCfetchBackLabel fetchBackLabel = new UCfetchBackLabel();
            fetchBackLabel.Width = 1;
            fetchBackLabel.Height = 1;
            fetchBackLabel.MessageId = xmppMessage.id;
            fetchBackLabel.Jid = senderJid.getBareJid();
            fetchBackLabel.MessageStamp = xmppMessage.MsgVersion;
            BaseRtbRecvMessage.InsertControl(fetchBackLabel);
            //设置昵称字体
            BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);

            // This user's own messages use the ChatTo header colour; everyone else's use the
            // ChatForm colour.
            if (senderJid.getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
            else
                BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;

            BaseRtbRecvMessage.SelectionIndent = 0;
            BaseRtbRecvMessage.SelectionFont = new Font("宋体", 9f);//设置昵称行后的字体为宋体，大小为五号字体
            AddLinkID(showName, senderJid, strLn, xmppMessage.InterOut);
            //添加回复的消息
            if (reply != null)
            {
                // The reply block is inserted, indented, at the caret. A line break follows unless
                // the body already starts with one. If the quoted message came from this user, an
                // entry is added to AtMyLts and ShowAtPanel is called, just as for an @ mention.
                reply.SetDetailVisiable(true);
                BaseRtbRecvMessage.SelectionIndent = 10;
                BaseRtbRecvMessage.InsertControl(reply,BaseRtbRecvMessage.SelectionStart);
                if (!body.StartsWith("\n") && !body.StartsWith("\r"))
                {
                    BaseRtbRecvMessage.SelectedText = "\r\n";
                }
                //如果回复的是我的消息，弹出@提示
                if (new Jid(reply.Origin.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                {
                    MessageAlert.RTFMessage msgXml = new MessageAlert.RTFMessage();
                    msgXml.ResolveMessage(this._chatRoom, xmppMessage);
                    AtMyMessage atinfo = new AtMyMessage();
                    atinfo.MessageID = xmppMessage.id;
                    atinfo.MessageText = RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, msgXml.AlertMessage);
                    AtMyLts.Add(atinfo);
                    ShowAtPanel();
                }
            }
            //display message
            Color msgBodyColor = FrmUtils.getMessageColor(body);
            // The body colour and font are read from the body's font trailer and are set again
            // before each text run below.
            Font msgBodyFont = FrmUtils.getMessageFont(body);

            BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);
            BaseRtbRecvMessage.SelectionColor = msgBodyColor;
            BaseRtbRecvMessage.SelectionFont = msgBodyFont;
            BaseRtbRecvMessage.SelectionIndent = 10;

            // imageIndex counts every image piece, local or roamed, so it stays in step with the
            // order of entries in sendImageList. roamCount numbers the placeholder controls 1, 2,
            // ... within this message.
            int imageIndex = 0;
            int roamCount=0;
            for (int i = 0; i < messageArray.Length; i++)
            {
                if (i % 2 == 0)
                {

                    BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);
                    BaseRtbRecvMessage.SelectionColor = msgBodyColor;
                    BaseRtbRecvMessage.SelectionFont = msgBodyFont;
                    BaseRtbRecvMessage.AppendText(messageArray[i]);
                }
                else if (messageArray[i].StartsWith("Face_") && messageArray[i].EndsWith("gif"))
                {
                    // Pieces that start with Face_ and end with gif are emoticon files loaded from
                    // DefaultEmoticonsPath.
                    string faceUrl = ConfigPath.Common.DefaultEmoticonsPath + messageArray[i];
                    BaseRtbRecvMessage.InsertImage(faceUrl);
                }
                else if (messageArray[i].StartsWith("@"))
                {
                    Regex reg = new Regex("\"");
                    // A label piece such as "@Bob\"1" splits on the quote into the shown text
                    // "@Bob" and index 1 into AtControlList.
                    string[] tempString = reg.Split(messageArray[i]);
                    //将@转换为链接标签
                    AtOtherLable atLable = new AtOtherLable(tempString[0], msgBodyFont);
                    int n = int.Parse(tempString[1]);
                    //判断是否@用户的昵称
                    if (xmppMessage.AtControlList[n].Jid == "" && tempString[0] == "@" + IMPPManager.Instance.UserInfo.Name)
                    {
                        // An entry with an empty Jid whose text equals "@" plus this user's name
                        // is taken as a mention of this user.
                        atLable.AtMemberJid = IMPPManager.Instance.UserInfo.Jid;
                        atLable.UpdateText();
                    }
                    else
                    {
                        atLable.AtMemberJid = xmppMessage.AtControlList[n].Jid;
                        atLable.UpdateText();
                    }
                    BaseRtbRecvMessage.InsertControl(atLable);
                    //如果@的是我，弹出@提示．如果@的User值为“”，判断为@的是我
                    if (atLable.AtMemberJid == IMPPManager.Instance.UserInfo.Jid)
                    {
                        // Each label that resolves to this user adds one AtMyLts entry with the
                        // alert text and calls ShowAtPanel.
                        MessageAlert.RTFMessage msgXml = new MessageAlert.RTFMessage();
                        msgXml.ResolveMessage(this._chatRoom, xmppMessage);
                        AtMyMessage atinfo = new AtMyMessage();
                        atinfo.MessageID = xmppMessage.id;
                        atinfo.MessageText = RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, msgXml.AlertMessage);
                        AtMyLts.Add(atinfo);
                        ShowAtPanel();
                    }
                }
                else
                {
                    //接收消息url
                    string imageUrl = messageArray[i];
                    // For local sends the piece is only a file name, so it is prefixed with the
                    // user images folder.
                    if (isLocalSendImage)
                    {
                        imageUrl = ConfigPath.User.ImagesPath + imageUrl;
                    }
                    // Images that exist and pass IsLocalImagePath are drawn directly, and local
                    // sends attach their uploader from sendImageList. Anything else gets a RoamImg
                    // placeholder that carries the whole body, the sender and the message id.
                    if (IsLocalImagePath(imageUrl) && File.Exists(imageUrl))
                    {
                        if (isLocalSendImage)
                        {
                            BaseRtbRecvMessage.InsertImageWithUploader(imageUrl, sendImageList[imageIndex]);
                        }
                        else
                        {
                            BaseRtbRecvMessage.InsertImage(imageUrl);
                        }
                    }
                    else//漫游控件
                    {
                        RoamImg roamControl = new RoamImg();
                        roamControl.Body = body;
                        roamControl.MsgFrom = xmppMessage.from;
                        roamControl.MsgType = MsgType.Group;
                        roamControl.MsgId = xmppMessage.id;
                        BaseRtbRecvMessage.InsertControl(roamControl);
                        roamCount++;
                        roamControl.RoamCount = roamCount;
                    }
                    imageIndex++;
                }
            }

            //add line space
            BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);
            // A line break separates this message from the next one.
            BaseRtbRecvMessage.AppendText("\r\n");
            //显示消息回执页面
            if (xmppMessage.IsReceipt && !xmppMessage.IsRoaming)
            {
                // For the sender, the receipt control starts at 0 of (occupants - 1) and is stored
                // in _receiptCtrlTable under the message id, where UpdateReceiptControl finds it.
                // Other members get a control in the ReceiverBefore state, whose click sends a
                // groupchat receipt back to the sender.
                UCReceiptControl receiptControl = null;
                if (BaseConnection.Jid.getBareJid().Equals(senderJid.getBareJid()))
                {
                    receiptControl = new UCReceiptControl(xmppMessage.id);
                    receiptControl.CheckDetailClicked += new CheckDetailHandler(ReceiptProcessor.GetInstance().CheckDetail);
                    receiptControl.SetCountInfo(0, this._chatRoom.Occupants.Count - 1);
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.GroupSender, null);
                    receiptControl.GroupJid = jid.getBareJid();
                    this._receiptCtrlTable.Add(xmppMessage.id, receiptControl);
                }
                else
                {
                    receiptControl = new UCReceiptControl(xmppMessage.id, senderJid.getBareJid());
                    receiptControl.SendReceiptClicked += new SendReceiptHandler(ReceiptProcessor.GetInstance().SendReceiptMessage);
                    receiptControl.ReceiptType = "groupchat";
                    receiptControl.GroupJid = jid.getBareJid();
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.ReceiverBefore, "");
                }

                BaseRtbRecvMessage.InsertControl(receiptControl);
                BaseRtbRecvMessage.AppendText("\r\n");
            }

            BaseRtbRecvMessage.AppendText("");
        }

        /// <summary>
        /// Returns true for a path under ConfigPath.User.ImagesPath, compared without regard to
        /// case after both are normalised. Any other path returns true only when it is not a UNC
        /// path, so \\server\share\a.png outside the images folder returns false. Any exception
        /// from path resolution or Uri parsing, such as one for an invalid path, gives false.
        /// </summary>
        private static bool IsLocalImagePath(string imagePath)
        {
            try
            {
                string fullPath = Path.GetFullPath(imagePath);
                string imagesPath = ConfigPath.User.ImagesPath;
                if (!string.IsNullOrEmpty(imagesPath))
                {
                    string basePath = Path.GetFullPath(imagesPath);
                    // The trailing separator stops a sibling folder such as "Images2" from
                    // matching a base of "Images".
                    if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        basePath += Path.DirectorySeparatorChar;
                    if (fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
                return !new Uri(fullPath).IsUnc;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region workers

        /// <summary>
        /// Only waits two seconds. RunWorkerCompleted then appends a fixed status message under a
        /// header line in the name colour.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(2000);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The header line shows the current server time.
            string strLn = Helper.Utils.UtilsDateTime.getDTime(Helper.Utils.UtilsDateTime.GetOpenfireDateTime());
            string sRecord = "运维助手 " + strLn + "\r\n";
            //昵称设置字体为宋体，五号
            Color clName = ConfigSystemManager.ChatForm_UserName_Color;

            BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);
            BaseRtbRecvMessage.SelectionColor = clName;
            BaseRtbRecvMessage.SelectionFont = new Font("宋体", 9f);//设置昵称行后的字体为宋体，大小为五号字体
            BaseRtbRecvMessage.SelectionIndent = 0;
            BaseRtbRecvMessage.AppendText(sRecord);
            BaseRtbRecvMessage.AppendText("\r\n");
            BaseRtbRecvMessage.AppendText("  K2服务器运行状态正常，暂无异常报警。");
            BaseRtbRecvMessage.AppendText("\r\n");
        }
        #endregion 

        /// <summary>
        /// Hides the bulk receive controls once a file panel starts receiving.
        /// </summary>
        private void _pnlRecv_FileReceiveStartEvent()
        {
            HideFileReceiveAllCtrl(); 
        }

        /// <summary>
        /// Shows a received voice message and saves it. The sender, id, version and display name
        /// come from the _xmppMessage field, while the child member and InterOut values come from
        /// message. The name starts as the Jid resource and is replaced by the roster remark when
        /// the user is known. When audio is null, only ex is logged.
        /// </summary>
        private void builder_ReceiveCompleted(AudioControl audio, Exception ex, XmppMessage message)
        {
            if (audio != null)
            {
                Jid jid = new Jid(_xmppMessage.from);
                Jid senderJid = new Jid(jid.Resource);

                var u = UserInfoManager.getUserInfo(senderJid.getBareJid(), true);

                //显示消息发送者用户名及消息发送时间
                string showName = jid.Resource;

                if (u != null)
                {
                    showName = RosterRemarksManager.GetSubStringRosterRemarks(u.Jid, string.Empty);
                }
                if (!string.IsNullOrEmpty(message.ChildmemberJid) && !string.IsNullOrEmpty(message.ChildmemberName))
                {
                    showName = RegValue.CutByteString(showName + " " + message.ChildmemberName, 25, "...");
                }
                else if (this._chatRoom.Groups != null && this._chatRoom.Groups.Count > 0)
                {
                    IMPP.Common.UserInfo userInfo = UserInfoManager.getUserInfo(senderJid.getBareJid(), true);
                    if (userInfo != null && !string.IsNullOrEmpty(userInfo.DeptName))
                    {
                        showName = RegValue.CutByteString(showName + " " + userInfo.DeptName, 25, "...");
                    }
                }
                UCfetchBackLabel fetchBackLabel = new UCfetchBackLabel();
                fetchBackLabel.Width = 1;
                fetchBackLabel.Height = 1;
                fetchBackLabel.MessageId = _xmppMessage.id;
                fetchBackLabel.MessageStamp = _xmppMessage.MsgVersion;
                Jid senderJid1 = new Jid(_xmppMessage.from);
                string senderBareJid = (new Jid(senderJid1.Resource)).getBareJid();
                fetchBackLabel.Jid = senderBareJid;
                // Display errors are logged and do not stop the record from being saved below.
                try
                {
                    BaseRtbRecvMessage.InsertControl(fetchBackLabel);
                    string strLn = Helper.Utils.UtilsDateTime.getDTime(audio.MessageTime);

                    BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);

                    if (u != null && u.Jid == IMPPManager.Instance.UserInfo.Jid)
                        BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                    else
                        BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;

                    BaseRtbRecvMessage.SelectionIndent = 0;

                    AddLinkID(showName, senderJid, strLn, message.InterOut);

                    //插入消息
                    BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);
                    BaseRtbRecvMessage.SelectionIndent = 10;
                    BaseRtbRecvMessage.InsertControl(audio);
                    //add line space
                    BaseRtbRecvMessage.AppendText("\r\n");
                }
                catch (Exception ex1)
                {
                    Utilities.Lib.Base.NLog.Loger.Error(ex1);
                }
                //保存消息记录
                XmppMessage msg = _xmppMessage;
                // The saved record is _xmppMessage with type "VOICE_RECV_OK" and a body of the
                // form "path?text": the audio file path, then '?', then the previous body text.
                msg.type = "VOICE_RECV_OK";
                msg.body.text = audio.FilePath + "?" + msg.body.text;
                IMPP.Client.Core.MessageEngine.MessageManager.SaveVoiceMsgChatRoom(msg, _chatRoom);
            }
            else
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }
    }
}
