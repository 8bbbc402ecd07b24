/*
 * Turns each incoming message for a one-to-one chat window into what the window shows. A fixed
 * chain of type, body and subject checks picks exactly one path: robot replies, skipped TCP
 * control messages, TCP files, receipts, question lists, offline files and voice, rich, notify,
 * group-card and transfer messages, or plain text drawn line by line into rtbRecvMessage. Two
 * pieces of shared state tie the paths together. _receiptCtrlTable is filled when a synced
 * receipt-request message is drawn and is read when the matching read receipt arrives.
 * _chat.FetchBackedFileIDS holds message ids that are dropped once each and then removed. After
 * any path that does not return, read-status controls are added and the send box may take focus;
 * IsLocalImagePath decides how inline images are drawn.
 */
using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.packet.TCPManage;
using com.vision.smack.VirtualGroup;
using IMPP.Client.Business.MessageReceipt;
using static IMPP.Client.control.MessageCenter;
using IMPP.Client.ControlExtensions;
using IMPP.Client.Controls;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Controls.Robot;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Client.utils;
using IMPP.Helper.Config;
using IMPP.Interface;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using IMPP.Client.Business.MessageRoam.Controls;
using System.IO;
using MediaSlider;
using ThoughtWorks.QRCode.Codec;
using IMPP.Client.Business.RaldeRiaAssistant;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.RosterContacts;
using System.Text.RegularExpressions;
using System.Text;
using IMPP.Client.Business.UnreadMsgDisplay;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : IMPP.Client.Forms.frmChatBase
    {
        #region 处理接收到的信息
        /// <summary>
        /// The first matching branch wins, and each branch that returns skips the read-status step
        /// at the end. Messages with a non-empty subject skip the whole display block and go
        /// straight to read-status handling. Every exception is logged and swallowed, so a failure
        /// partway leaves the message partly drawn.
        /// </summary>
        public override void ProccessRecvMessage(XmppMessage xmppMessage)
        {
            try
            {
                // Synced copies in a chat whose peer Jid contains the robot marker are dropped
                // outright, with no display and no read status.
                if (xmppMessage != null && xmppMessage.IsSyncMsg && !string.IsNullOrWhiteSpace(_robotProperty) && otherUserInfo.Jid.Contains(_robotProperty))
                {
                    return;
                }
                else if (xmppMessage != null && !xmppMessage.IsSyncMsg && xmppMessage.body != null && !string.IsNullOrWhiteSpace(_robotProperty) && xmppMessage.body.text.Contains(_robotProperty))
                {
                    // A non-synced body that contains the robot marker is parsed as JSON. The
                    // robot helper singleton gets the message and peer info before CreateRobotMsg
                    // is called. The method returns whether or not the parse produced a Body.
                    dynamic result = JSON.DynamicParse(xmppMessage.body.text);
                    if (null != result && null != result.Body)//webservice结果解析自动回复
                    {
                        RobotHelper.GetInstance().XmpMeg = xmppMessage;
                        RobotHelper.GetInstance().UInfo = otherUserInfo;
                        RobotHelper.GetInstance().CreateRobotMsg(result.Body, rtbRecvMessage, AuthorityFlag, _chat);
                    }
                    return;
                }
                else if (xmppMessage is TCPNotifyMessage || xmppMessage is TCPResponseMsg || xmppMessage is TCPOnlineToOfflineMsg)
                {
                    // These three TCP control message kinds produce no output in the window.
                    return;
                }
                else if (xmppMessage is TCPFileMessage)//TCP文件传输(开启线程发送文件)
                {
                    // TCP file offers are handed off to ShowTcpRecvFile, and no read status is
                    // added.
                    ShowTcpRecvFile(xmppMessage as TCPFileMessage);
                    return;
                }
                else if (string.IsNullOrEmpty(xmppMessage.subject))//普通聊天和消息回执
                {
                    // receivedType stays None except in the chat with oneself across client
                    // devices. There the sender resource is split on '_', and the second part is
                    // read only when there are more than two parts. Example: "x_android_1" splits
                    // into ["x","android","1"], which gives Phone. "x_pc" has two parts and stays
                    // None.
                    EquipmentType receivedType = EquipmentType.None;
                    if (otherUserInfo.Jid == myUserInfo.Jid && RosterContactsManager.IsClientDevices)
                    {
                        // In the self-device chat, a message addressed to some other bare Jid is
                        // ignored.
                        if (new Jid(xmppMessage.to).getBareJid() != myUserInfo.Jid)
                        {
                            return;
                        }
                        string jidResource = new Jid(xmppMessage.from).Resource;
                        if (!string.IsNullOrWhiteSpace(jidResource))
                        {
                            string[] jidRes = jidResource.Split('_');
                            if (jidRes.Length > 2)
                            {
                                switch (jidRes[1])
                                {
                                    case "pc":
                                        receivedType = EquipmentType.PC;
                                        break;
                                    case "ios":
                                    case "android":
                                        // Besides setting the type, this renames the peer display
                                        // name to a fixed label for the rest of the window's life.
                                        OtherChatUserName = "我的手机";
                                        receivedType = EquipmentType.Phone;
                                        break;
                                }
                            }
                        }
                    }
                    // The window flashes for phone senders and for every unclassified sender,
                    // which includes all messages outside the self-device chat; PC echoes do not
                    // flash.
                    if (receivedType == EquipmentType.Phone || receivedType == EquipmentType.None)
                    {
                        Utils.FlashWindow(Handle, true);
                    }
                    // This check runs after the flash decision, so in the self-device chat,
                    // PC-originated and synced messages stop here without being drawn.
                    if (otherUserInfo.Jid == myUserInfo.Jid && RosterContactsManager.IsClientDevices)
                    {
                        if (receivedType == EquipmentType.PC || xmppMessage.IsSyncMsg)
                        {
                            return;
                        }
                    }
                    // The exact type comparison means subclasses of ReceiptMessage do not enter
                    // this branch and fall through to the checks below.
                    if (typeof(ReceiptMessage) == xmppMessage.GetType())//接收回执消息
                    {
                        var receiptMessage = (ReceiptMessage)xmppMessage;
                        // The stored record of the acknowledged message is looked up once for all
                        // receipt kinds and may be null.
                        tblPersonMsg personMsg = ChatRecordDbHelper.GetPersonMessaeByID(receiptMessage.MessageID);
                        switch (receiptMessage.ReceiptType)
                        {
                            case ReceiptMessage.ReceiptTypes.ReadMessage:
                                // The control was registered under this message id when the
                                // receipt-request message was drawn as a synced copy (see the
                                // receipt block further down). Here it moves to the sender-after
                                // state with the receipt time.
                                UCReceiptControl ctrl = (UCReceiptControl)_receiptCtrlTable[receiptMessage.MessageID];
                                if (ctrl != null)
                                {
                                    ctrl.SetState(UCReceiptControl.ReceiptControlState.SenderAfter, receiptMessage.ReceiptTime);
                                }
                                // The reminder shows the stored record's action time when the
                                // record exists, and otherwise the time carried by the receipt
                                // itself.
                                if (personMsg != null)
                                {
                                    ReminderMessage msg = new ReminderMessage(receiptMessage.ReceiptType);
                                    msg.AppendMessageReminder(rtbRecvMessage, personMsg.ActionTime.ToString());
                                }
                                else
                                {
                                    ReminderMessage msg = new ReminderMessage(receiptMessage.ReceiptType);
                                    msg.AppendMessageReminder(rtbRecvMessage, receiptMessage.ReceiptTime);
                                }
                                break;
                            case ReceiptMessage.ReceiptTypes.ReceiverFile:
                            case ReceiptMessage.ReceiptTypes.SenderFile:
                                // Waits up to 500 ms for the receipt's event, then resets it, so
                                // processing goes on after the timeout even if the event never
                                // fired. Ignored or synced file receipts then return without a
                                // reminder.
                                receiptMessage.WaitEvent.WaitOne(500);
                                receiptMessage.WaitEvent.Reset();
                                if (receiptMessage.IgnoreToShow || receiptMessage.IsSyncMsg)
                                {
                                    return;
                                }
                                ReminderMessage filemsg = new ReminderMessage(receiptMessage.ReceiptType);
                                filemsg.AppendFileReminder(rtbRecvMessage, personMsg, receiptMessage);
                                break;
                            case ReceiptMessage.ReceiptTypes.VoiceMessage:
                                // A voice receipt marks the matching audio control as sent
                                // successfully.
                                var ctrl1 = (AudioControl)_audioCtrlTable[receiptMessage.MessageID];
                                if (ctrl1 != null)
                                {
                                    ctrl1.SetState(AudioControl.AudioControlState.SendSuccess);
                                }
                                break;
                            default:
                                break;
                        }
                        // Receipts always return here or earlier, so they never reach the
                        // read-status handling at the end.
                        return;
                    }
                    else if (UnreadMsgManager.IsQuestionListMsg(xmppMessage.from, xmppMessage.body.text))//问句列表显示
                    {
                        // The body is JSON. Only type "robot" with a data array draws a title
                        // bubble plus a list with one entry per item's question. The method
                        // returns in every case.
                        QuestionListEntity entity = new QuestionListEntity();
                        dynamic data = JSON.DynamicParse(xmppMessage.body.text);

                        if (null != data && data.type == "robot" && null != data.data)
                        {
                            // The title uses the user's own name for synced copies and the peer's
                            // name otherwise; the same choice repeats in the branches below.
                            ChatRichTextBoxHelper.AddUserTitle(BaseRtbRecvMessage, false, RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, xmppMessage.IsSyncMsg ? MyChatUserName : OtherChatUserName), new Jid(xmppMessage.from), new Jid(xmppMessage.to), IMPP.Helper.Utils.UtilsDateTime.getDTime(xmppMessage.Time), xmppMessage.id, false, xmppMessage.type, xmppMessage.InterOut, xmppMessage.MsgVersion);//插入paopao

                            entity.contents = new List<Content>();
                            foreach (var item in data.data)
                            {
                                entity.contents.Add(new Content() { content = item.question });
                            }

                            UCCustomerQuestionList list = new UCCustomerQuestionList(entity, this, false, false);//初始化列表
                            InsertQuestionConfirmedMsg(BaseRtbRecvMessage, list);
                        }
                        return;
                    }
                    else if (xmppMessage.body.text.StartsWith("OFFLINE_FILE_TRANSFER"))//离线文件接收确认消息
                    {
                        // Each id in FetchBackedFileIDS is consumed once. The first message with
                        // that id removes it under the collection's SyncRoot and is dropped; the
                        // Contains test runs outside the lock.
                        if (_chat.FetchBackedFileIDS.Contains(xmppMessage.id))
                        {
                            lock (_chat.FetchBackedFileIDS.SyncRoot)
                            {
                                _chat.FetchBackedFileIDS.Remove(xmppMessage.id);
                            }
                            return;
                        }
                        string str = IMPP.Helper.Utils.UtilsDateTime.getDTime(xmppMessage.Time);
                        UCfetchBackLabel fetchCtrllabel = new UCfetchBackLabel();
                        //比较靠顶端的地方创建新控件，避免影响新消息的插入
                        fetchCtrllabel.Width = 1;
                        fetchCtrllabel.Height = 1;
                        // The hidden 1x1 label carries the fixed marker "FileState" as its
                        // MessageId, and the real message id goes in FileMsgId.
                        fetchCtrllabel.MessageId = "FileState";
                        fetchCtrllabel.MessageStamp = xmppMessage.MsgVersion;
                        fetchCtrllabel.FileMsgId = xmppMessage.id;

                        BaseRtbRecvMessage.InsertControl(fetchCtrllabel, BaseRtbRecvMessage.SelectionStart);

                        // The body is ';'-separated: field 1 is the token, field 2 the file name
                        // and field 3 the size. Example: "OFFLINE_FILE_TRANSFER;t;a.txt;2048"
                        // gives token t, name a.txt and size 2048. Fewer fields or a non-numeric
                        // size throws into the outer catch.
                        string[] oFileInfo = xmppMessage.body.text.Split(';');
                        string token = oFileInfo[1];
                        string fileName = oFileInfo[2];
                        long fileSize = long.Parse(oFileInfo[3]);

                        //离线文件创建
                        UC_FileReceive fileReceiveCtrl = new UC_FileReceive(_chat, fileName, fileSize, token, RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, xmppMessage.IsSyncMsg ? MyChatUserName : OtherChatUserName), xmppMessage);
                        // All handlers are attached before AddFilePanel and AcceptFile, so events
                        // raised while accepting are seen.
                        fileReceiveCtrl.FileReceiveStartEvent += fileReceiveCtrl_FileReceiveStartEvent;
                        fileReceiveCtrl.FileReceiveCompleted += _pnlRecv_FileReceiveCompleted;
                        fileReceiveCtrl.FileReceiveCancel += _pnlRecv_FileReceiveCancel;
                        fileReceiveCtrl.FileReceiveError += _pnlRecv_FileReceiveError;
                        fileReceiveCtrl.RecvToOfflineFile += FileReceiveCtrl_RecvToOfflineFile;
                        fileReceiveCtrl.RecvCancelSendFile += FileReceiveCtrl_RecvCancelSendFile;
                        fileReceiveCtrl.AutoSize = false;
                        AddFilePanel(fileReceiveCtrl);

                        // The file is accepted automatically only when its size is strictly below
                        // SendFileSize scaled by 1024*1024 and ignoreFileConfig is false. Example:
                        // SendFileSize 10 gives a limit of 10485760, so a 2048-byte file is
                        // auto-accepted. Otherwise the receive-all control is shown.
                        if (fileSize < ConfigSystemManager.GetSettingsInstance.SendFileSize * 1024 * 1024 && !ignoreFileConfig)
                        {
                            fileReceiveCtrl.AcceptFile(null, true);
                        }
                        else
                        {
                            ShowFileReceiveAllCtrl();
                        }
                    }
                    else if (xmppMessage.body.text.StartsWith("OFFLINE_VOICE_TRANSFER"))//离线语音接收
                    {
                        try
                        {
                            // Fetched-back voice messages are consumed and dropped the same way as
                            // offline files.
                            if (_chat.FetchBackedFileIDS.Contains(xmppMessage.id))
                            {
                                lock (_chat.FetchBackedFileIDS.SyncRoot)
                                {
                                    _chat.FetchBackedFileIDS.Remove(xmppMessage.id);
                                }
                                return;
                            }
                            var oFileInfo = xmppMessage.body.text.Split(';');
                            string token = oFileInfo[1];
                            // Field 3 is parsed and then thrown away, so a non-numeric size throws
                            // into the catch below and no audio control is built.
                            long.Parse(oFileInfo[3]);
                            string fileNameNew = oFileInfo[4];
                            string fileSavePath = ConfigPath.User.VoicesPath;
                            AudioBuilder builder = new AudioBuilder();
                            builder.ReceiveCompleted += builder_ReceiveCompleted;
                            // The audio is saved under the voices folder with a new GUID name in
                            // "N" format and an .amr extension; field 4 is passed as the file
                            // name. builder_ReceiveCompleted is attached before the request
                            // starts.
                            builder.GetReceiveAudioControl(_chat, token, fileSavePath + Guid.NewGuid().ToString("N") + ".amr", fileNameNew, xmppMessage);
                        }
                        catch (NullReferenceException nfe)
                        {
                            // Unlike the offline-file branch, failures here are logged locally and
                            // processing goes on to the read-status step.
                            Loger.Error(nfe);
                        }
                        catch (Exception e)
                        {
                            Loger.Error(e);
                        }
                    }
                    else if (xmppMessage is SuperXmppMessage)//消息有超链接
                    {
                        // A new rich message is placed at the end of the text. An update message
                        // keeps the current selection, so it is inserted wherever the caret
                        // already is.
                        if (!((SuperXmppMessage)xmppMessage).IsUpdateMessage)
                        {
                            BaseRtbRecvMessage.SelectionStart = BaseRtbRecvMessage.Text.Length;
                        }
                        // The title-drawing delegate is passed in, so InsertSuperMessage decides
                        // when to draw the title; a trailing newline is added only when the call
                        // returns true.
                        if (InsertSuperMessage(BaseRtbRecvMessage, (SuperXmppMessage)xmppMessage, delegate
                        {
                            ChatRichTextBoxHelper.AddUserTitle(BaseRtbRecvMessage, false, RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, xmppMessage.IsSyncMsg ? MyChatUserName : OtherChatUserName), new Jid(xmppMessage.from), new Jid(xmppMessage.to), IMPP.Helper.Utils.UtilsDateTime.getDTime(xmppMessage.Time), xmppMessage.id, false, xmppMessage.type, xmppMessage.InterOut, xmppMessage.MsgVersion);
                        }))
                        {
                            BaseRtbRecvMessage.AppendText("\r\n");
                        }
                    }
                    else if (xmppMessage is NotifyMessage)//包含通知消息
                    {
                        // Notify messages are drawn with no title or trailing newline.
                        InsertNotifyMessage(BaseRtbRecvMessage, (NotifyMessage)xmppMessage);
                    }
                    else if (xmppMessage is GroupCardMessage)
                    {
                        // The title comes from DisplayChatTitle with the sender Jid, and a newline
                        // follows only when the insert reports true.
                        if (InsertGroupCardMessage(BaseRtbRecvMessage, (GroupCardMessage)xmppMessage, delegate
                        {
                            DisplayChatTitle(new Jid(xmppMessage.from), xmppMessage);
                        }, false))
                        {
                            BaseRtbRecvMessage.AppendText("\r\n");
                        }
                    }
                    else if (xmppMessage is RaldeRiaTransferXmpp)
                    {
                        try
                        {
                            // The extension tab loads from the raw body before the body is parsed
                            // as a transfer message.
                            LoadExtendTabCtrl(xmppMessage.body.text);
                            RaldeRiaTransferMsg contentJsonMsg = JSON.parse<RaldeRiaTransferMsg>(xmppMessage.body.text);
                            // The welcome reply is sent at most once per window, through
                            // _isSendWelcomeMsg, and only when a connection exists and the content
                            // is not empty.
                            if (IMPPManager.Instance.Connection != null && !string.IsNullOrEmpty(contentJsonMsg.content) && !_isSendWelcomeMsg)
                            {
                                Font f = rtbSendMessage.Font;
                                StringBuilder sb = new StringBuilder();
                                sb.Append(contentJsonMsg.content);
                                // The outgoing text appends the send box's current font as
                                // ';'-separated key=value pairs inside #font#...#/font#: n family,
                                // b bold, i italic, u underline, s size, st strikeout, v vertical,
                                // c color name. Example:
                                // "hi#font#n=Arial;b=False;...;c=Black#/font#".
                                sb.Append("#font#");
                                sb.Append("n=" + f.FontFamily.Name + ";");
                                sb.Append("b=" + f.Bold.ToString() + ";");
                                sb.Append("i=" + f.Italic.ToString() + ";");
                                sb.Append("u=" + f.Underline.ToString() + ";");
                                sb.Append("s=" + f.Size + ";");
                                sb.Append("st=" + f.Strikeout.ToString() + ";");
                                sb.Append("v=" + f.GdiVerticalFont.ToString() + ";");
                                sb.Append("c=" + rtbSendMessage.ForeColor.Name);
                                sb.Append("#/font#");
                                XmppMessage message = CreateMessage(sb.ToString(), false, false);
                                IMPPManager.Instance.Connection.send(message.toXML());
                                _isSendWelcomeMsg = true;
                            }
                            // ShowTransferMsg runs whether or not a welcome was sent. Any
                            // exception in this branch is swallowed by the empty catch without
                            // being logged.
                            ShowTransferMsg(xmppMessage);
                        }
                        catch { }
                    }
                    else
                    {
                        // Fetched-back plain messages are consumed once and dropped here.
                        if (_chat.FetchBackedFileIDS.Contains(xmppMessage.id))
                        {
                            lock (_chat.FetchBackedFileIDS.SyncRoot)
                            {
                                _chat.FetchBackedFileIDS.Remove(xmppMessage.id);
                            }
                            return;
                        }

                        // Senders whose Jid starts with "app." (the case is ignored) carry JSON.
                        // Raw newlines are escaped first, and then the body text is replaced in
                        // place with the title, a newline, a full-width indent and the body. On
                        // failure the error is logged and the original text kept.
                        if (xmppMessage.from != null && xmppMessage.from.StartsWith("app.", true, null))
                        {
                            string content = xmppMessage.body.text;
                            try
                            {
                                content = content.Replace("\n", "\\n");
                                JsonMessage msg = JSON.parse<JsonMessage>(content);
                                var newcontent = msg.Title + System.Environment.NewLine + "　　" + msg.Body;
                                // The body text is changed on the message object itself, so the
                                // color, font and RoamImg steps below see the rewritten text.
                                xmppMessage.body.text = newcontent;
                            }
                            catch (Exception ex)
                            {
                                Loger.Error(ex);
                            }
                        }
                        // #ftp# markers are rewritten to #img#, so both image forms go through the
                        // same split.
                        var xmppBody = FrmUtils.getMessageContent(xmppMessage.body.text);
                        xmppBody = xmppBody.Replace("#ftp#", "#img#").Replace("#/ftp#", "#/img#");
                        if (xmppMessage.IsReceipt)
                        {
                            // Messages that ask for a receipt get a fixed text prefix. The prefix
                            // also stops the exact-text plugin checks at the end from matching.
                            xmppBody = "[回执消息]" + xmppBody;
                        }
                        // A split with a capturing group keeps the captured paths. Even indexes
                        // are text and odd indexes are image names. Example: "a#img#x.png#/img#b"
                        // gives ["a","x.png","b"].
                        Regex regex = new Regex("#img#([^#]*)#/img#");
                        string[] xmppBodys = regex.Split(xmppBody);
                        string strTime = IMPP.Helper.Utils.UtilsDateTime.getDTime(xmppMessage.Time);
                        //比较靠顶端的地方创建新控件，避免影响新消息的插入
                        UCfetchBackLabel ctrllabel = new UCfetchBackLabel();
                        ctrllabel.Width = 1;
                        ctrllabel.Height = 1;
                        // When from and to share a bare Jid, the label gets the marker "HasBack"
                        // instead of the message id. This label id is also the key used in
                        // _receiptCtrlTable further down.
                        if (new Jid(xmppMessage.from).getBareJid() == new Jid(xmppMessage.to).getBareJid())
                        {
                            ctrllabel.MessageId = "HasBack";
                        }
                        else
                        {
                            ctrllabel.MessageId = xmppMessage.id;
                        }
                        string jid = new Jid(xmppMessage.from).getBareJid();
                        ctrllabel.Jid = jid;
                        ctrllabel.MessageStamp = xmppMessage.MsgVersion;
                        // The label goes in before the header line, and the caret then moves to
                        // the end so the header follows it.
                        rtbRecvMessage.InsertControl(ctrllabel);
                        rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        Color messageNameColor = ConfigSystemManager.ChatForm_UserName_Color;

                        // The default header is the peer name, time and InterOut in the peer-name
                        // color. It switches to the user's own name and color for synced copies,
                        // or when the sender is the user's own bare Jid and the recipient differs.
                        string name = strTime + " " + xmppMessage.InterOut + "\r\n";
                        //对全名进行 获取备注 相关处理
                        name = RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, xmppMessage.IsSyncMsg ? MyChatUserName : OtherChatUserName) + " " + name;
                        string otherJid = new Jid(xmppMessage.to).getBareJid();
                        if (xmppMessage.IsSyncMsg || (_chat.myJid.getBareJid().Equals(jid) && !jid.Equals(otherJid)))
                        {
                            messageNameColor = ConfigSystemManager.ChatTo_UserName_Color;
                            name = MyChatUserName + " " + strTime + " " + xmppMessage.InterOut + "\r\n";
                        }
                        rtbRecvMessage.SelectionColor = messageNameColor;
                        // The header uses a fixed 9-point font with no indent, and the body that
                        // follows is indented by 10.
                        rtbRecvMessage.SelectionFont = new Font("宋体", 9);
                        rtbRecvMessage.SelectionIndent = 0;
                        rtbRecvMessage.AppendText(name);

                        // 设置文字色彩、字体
                        Color messageColor = FrmUtils.getMessageColor(xmppMessage.body.text);
                        // Color and font are read from the raw body text, not from the stripped
                        // xmppBody.
                        Font messageFont = FrmUtils.getMessageFont(xmppMessage.body.text);

                        rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        rtbRecvMessage.SelectionColor = messageColor;
                        rtbRecvMessage.SelectionFont = messageFont;
                        rtbRecvMessage.SelectionIndent = 10;

                        #region 插入信息内容
                        int numIndex = 0;
                        for (int i = 0; i < xmppBodys.Length; i++)
                        {
                            // The caret and formatting are set again before each text chunk,
                            // because images and controls inserted in between move the selection.
                            if (i % 2 == 0)
                            {
                                rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                                rtbRecvMessage.SelectionColor = messageColor;
                                rtbRecvMessage.SelectionFont = messageFont;
                                rtbRecvMessage.AppendText(xmppBodys[i]);
                            }
                            else if (xmppBodys[i].StartsWith("Face_") && xmppBodys[i].EndsWith("gif") && xmppBodys[i].IndexOfAny(new[] { '\\', '/', ':' }) < 0)//插入图片表情
                            {
                                string ImgPath = ConfigPath.Common.DefaultEmoticonsPath + xmppBodys[i];
                                rtbRecvMessage.InsertImage(ImgPath);
                            }
                            else//插入其他图片
                            {
                                string ImagePath = xmppBodys[i];
                                //插入图片信息（本地图片插入，网络图片替代）
                                if (IsLocalImagePath(ImagePath) && new FileInfo(ImagePath).Exists)
                                {
                                    rtbRecvMessage.InsertImage(ImagePath);
                                }
                                else
                                {
                                    RoamImg roamImg = new RoamImg();
                                    roamImg.Body = xmppMessage.body.text;
                                    roamImg.MsgFrom = xmppMessage.from;
                                    roamImg.MsgType = MsgType.P2P;
                                    roamImg.MsgId = xmppMessage.id;
                                    rtbRecvMessage.InsertControl(roamImg);
                                    numIndex += 1;
                                    roamImg.RoamCount = numIndex;
                                }
                            }
                        }
                        #endregion

                        // A closing newline ends the message block before any receipt control.
                        rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        rtbRecvMessage.AppendText("\r\n");
                        rtbRecvMessage.AppendText("");

                        //消息回执
                        if (xmppMessage.IsReceipt)
                        {
                            // For a synced copy, the control is set to sender-before and
                            // registered under the label's id, so a later read receipt can find
                            // it. Otherwise it is set to receiver-before, and clicking it sends a
                            // "chat" receipt through ReceiptProcessor.
                            UCReceiptControl receiptctrl = new UCReceiptControl(xmppMessage.id, _chat.OtherJid.getBareJid());
                            if (xmppMessage.IsSyncMsg)
                            {
                                receiptctrl.SetState(UCReceiptControl.ReceiptControlState.SenderBefore, "");
                                rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                                rtbRecvMessage.SelectionFont = new Font("宋体", 9);
                                _receiptCtrlTable.Add(ctrllabel.MessageId, receiptctrl);
                            }
                            else
                            {
                                receiptctrl.SendReceiptClicked += new SendReceiptHandler(ReceiptProcessor.GetInstance().SendReceiptMessage);
                                receiptctrl.ReceiptType = "chat";
                                receiptctrl.SetState(UCReceiptControl.ReceiptControlState.ReceiverBefore, "");
                            }
                            rtbRecvMessage.InsertControl(receiptctrl);
                            rtbRecvMessage.AppendText("\r\n");
                        }
                        //文本消息为消息号等，快捷引擎时时返回消息
                        string msgBody = xmppBody;
                        // Exact matches on both the peer name and the body text trigger plugin
                        // actions. The first sends a createworkorder request with the current
                        // user's id to "plugins.oamp"; the second opens the "plugins.foura" form.
                        if (otherUserInfo.Name == "运维助手" && msgBody == "正在启动工单系统")
                        {
                            PluginMessage pMsg = new PluginMessage();
                            pMsg.Content = "createworkorder|#" + IMPPManager.Instance.UserInfo.Id + "&设备检修单&现场检查设备运行状况";
                            PluginManager.GetInstance().DoNotifyAction("plugins.oamp", pMsg);
                        }
                        else if (otherUserInfo.Name == "运维助手" && msgBody == "正在启动4A系统")
                        {
                            IMPP.Interface.AbsPlugin.AppContextManager.ShowPluginForm("plugins.foura");
                        }
                    }
                }
                // This step is reached by every path that did not return, including messages with
                // a subject. Synced messages with a version get a read-status control flagged
                // false. A read message sent by the current user gets one flagged true, except in
                // customer-service chats: a configured customer CN that equals the peer id, a
                // finished transfer receipt, or a peer id ending in the configured suffix all
                // block it.
                if (xmppMessage.IsSyncMsg && !string.IsNullOrEmpty(xmppMessage.MsgVersion))
                {
                    IMPP.Client.Business.MessageCount.Controls.UCMsgReadedStatus.InsertMsgReadedStatusCtrl(rtbRecvMessage, xmppMessage.MsgVersion, false);
                }
                else if (xmppMessage.IsMsgReaded && new Jid(xmppMessage.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid
                    && (Config.BaseConfig == null || string.IsNullOrEmpty(Config.BaseConfig.CustomerCN()) || otherUserInfo == null || (Config.BaseConfig.CustomerCN() != otherUserInfo.Id && !_chat.IsRaldeRiaTransferReceipted && (string.IsNullOrEmpty(Config.BaseConfig.CustomerServiceSuffix()) || !otherUserInfo.Id.EndsWith(Config.BaseConfig.CustomerServiceSuffix())))))
                {
                    IMPP.Client.Business.MessageCount.Controls.UCMsgReadedStatus.InsertMsgReadedStatusCtrl(rtbRecvMessage, xmppMessage.MsgVersion, true);
                }
                // The send box takes focus only when this window is already in the foreground, so
                // background windows do not take focus.
                if (Handle == Utils.GetForegroundWindow())
                {
                    ucChatSendMessageBox1.GetChatRichTextBox().Focus();
                }
            }
            catch (NullReferenceException ors)
            {
                // Null references and other errors are only logged, and nothing is shown to the
                // user.
                Loger.Error(ors);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Returns false for null or empty paths, for paths whose full form starts with two
        /// backslashes or is a UNC URI, and for any path that GetFullPath or Uri rejects. Relative
        /// paths resolve against the current directory. Example: "C:\pics\a.png" gives true,
        /// "\\server\share\a.png" gives false. The caller checks separately that the file exists.
        /// </summary>
        private static bool IsLocalImagePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                string fullPath = Path.GetFullPath(path);
                return !fullPath.StartsWith(@"\\") && !new Uri(fullPath).IsUnc;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
