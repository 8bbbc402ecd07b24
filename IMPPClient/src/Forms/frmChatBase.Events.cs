/*
 * Turns the end of each file transfer in the chat window into UI, history and notices. UC_FileSend
 * and UC_FileReceive controls raise the public handlers here. Each non-empty handler marshals to
 * the UI thread with Invoke and calls a private worker. The worker removes the control from the
 * file tab through fnRemoveFlow, writes a notice in BaseRtbRecvMessage and, depending on the
 * outcome, saves a history record, sends a receipt or updates the recent-chat list. The receive
 * handlers then raise the form's own events for other listeners. DownloadFtpFile builds and starts
 * a receive control from a message, and FileDownloadAll starts every queued receive at once.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IMPP.UI.SkinControl;
using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.muc;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Common;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Core.MessageEngine;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;
using IMPP.Model;
using IMPP.Interface;
using IMPP.Client.control;
using IMPP.Client.utils;
using IMPP.UI;
using IMPP.Client.Controls;

namespace IMPP.Client.Forms
{
    public partial class frmChatBase
    {
        #region 事件（发送和接收文件时触发）

        /// <summary>
        /// 文件发送结束事件
        /// </summary>
        /// <param name="fileSendControl"></param>
        /// <param name="sendMessage"></param>
        public virtual void fileSendControl_FileSendCompleted(UC_FileSend fileSendControl, XmppMessage sendMessage)
        {
        }

        /// <summary>
        /// 取消文件传送
        /// </summary>
        /// <param name="fileSendControl"></param>
        public virtual void fileSendControl_FileSendCancel(UC_FileSend fileSendControl)
        {
        }

        /// <summary>
        /// 文件发送失败事件
        /// </summary>
        /// <param name="fileSendCtrl"></param>
        /// <param name="ex"></param>
        public void fileSendControl_FileSendError(UC_FileSend fileSendCtrl, System.Exception ex)
        {
            // A null control is ignored, so nothing is shown or removed.
            if (fileSendCtrl != null)
            {
                // Invoke blocks the calling thread until FileSendError has finished on the UI
                // thread. So the rich text box and the file panel are only changed there, and the
                // handler returns after the notice is written.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        FileSendError(fileSendCtrl, ex);
                    }));
                }
                else
                {
                    FileSendError(fileSendCtrl, ex);
                }
            }
        }

        /// <summary>
        /// The failure text names the control's display file name. If the exception carries its own
        /// text under the ExceptionType.CustomException key of ex.Data, that text is used instead,
        /// so the thrower chooses what the user reads.
        /// </summary>
        private void FileSendError(UC_FileSend fileSendCtrl, System.Exception ex)
        {
            // The header time is the current time from GetOpenfireTime, not the time of the file
            // message being sent.
            string showTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
            string errContent = "发送文件 \"" + fileSendCtrl.ShowFileName + "\" 失败。";
            // Data is searched only when it has at least one entry, so a null exception or an
            // empty Data keeps the default text.
            if (ex != null && ex.Data != null && ex.Data.Count > 0)
            {
                // A CustomException entry in ex.Data replaces the default text. If Data has
                // entries but none with that key, the default text is kept.
                DictionaryEntry customEntry = ex.Data.Cast<DictionaryEntry>().FirstOrDefault(p => p.Key is ExceptionType && (ExceptionType)p.Key == ExceptionType.CustomException);
                // FirstOrDefault over DictionaryEntry yields a default entry with a null Value
                // when no key matches, so this null test is also the found check. A matching key
                // with a null value also keeps the default text.
                if (customEntry.Value != null)
                {
                    errContent = customEntry.Value.ToString();
                }
            }
            // Shown as the current user's own message, and the send control is removed afterwards.
            this.DisplayMessage(string.Empty, showTime, ConfigSystemManager.ChatForm_UserName_Color, errContent);
            //移除发送正在文件
            fnRemoveFlow(fileSendCtrl);
        }

        /// <summary>
        /// 文件接收完毕后进制发送方法
        /// </summary>
        /// <param name="fileReceiveControl"></param>
        public void _pnlRecv_FileReceiveCompleted(UC_FileReceive fileReceiveControl)
        {
            if (fileReceiveControl != null)
            {
                // Invoke is synchronous. By the time the event below fires, FileReceiveCompleted
                // has already removed the control, written the card and saved the record.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        FileReceiveCompleted(fileReceiveControl);
                    }));
                }
                else
                {
                    FileReceiveCompleted(fileReceiveControl);
                }
            }

            // Subscribers are raised even when fileReceiveControl is null.
            if (FileReceiveCompletedEvent != null)
            {
                // If the receive was shown in the chat box, FileReceiveCompleted has already
                // rewritten the control's Message in place. Subscribers therefore see a receive-OK
                // type and a body that starts with the local path.
                FileReceiveCompletedEvent(fileReceiveControl);
            }
            //通知消息更新
            if (!(BaseChat is ChatRoom) || !((BaseChat as ChatRoom).Type == "RESERVED"))
            {

                // A new message is built with the id, from, to and current type of the file
                // message, plus a fixed success text, so the saved record's body never appears in
                // the recent list. Reserved rooms get no recent-chat update.
                com.vision.smack.packet.XmppMessage xm = new com.vision.smack.packet.XmppMessage(fileReceiveControl.Message.id, fileReceiveControl.Message.from, fileReceiveControl.Message.to, fileReceiveControl.Message.type);
                xm.body.text = "成功接收文件：\"" + fileReceiveControl.ShowFileName + "\"";
                IMPPManager.Instance.frmMain.ucRecentChat1.UCRecentChat_OnRecentlyMessageArrived(BaseChat, xm);
            }
        }

        /// <summary>
        /// 文件接收取消
        /// </summary>
        /// <param name="fileReceiveControl"></param>
        public void _pnlRecv_FileReceiveCancel(UC_FileReceive fileReceiveControl, bool saveCancelTip)
        {
            if (fileReceiveControl != null)
            {
                // The worker runs on the UI thread before subscribers are told, so listeners see
                // the control already removed from the panel. saveCancelTip only reaches the
                // worker.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        FileReceiveCancel(fileReceiveControl, saveCancelTip);
                    }));
                }
                else
                {
                    FileReceiveCancel(fileReceiveControl, saveCancelTip);
                }
                // Subscribers are raised only for a non-null control, unlike the completed and
                // error paths.
                if (FileReceiveCancelEvent != null)
                {
                    FileReceiveCancelEvent(fileReceiveControl);
                }
            }
        }

        /// <summary>
        /// 文件接收错误事件
        /// </summary>
        /// <param name="fileReceiveCtrl"></param>
        /// <param name="ex"></param>
        public virtual void _pnlRecv_FileReceiveError(UC_FileReceive fileReceiveCtrl, System.Exception ex)
        {
            // As in the completed handler, the private worker runs first on the UI thread, and
            // then subscribers get the original exception unchanged.
            if (fileReceiveCtrl != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        FileReceiveError(fileReceiveCtrl, ex);
                    }));
                }
                else
                {
                    FileReceiveError(fileReceiveCtrl, ex);
                }
            }
            // Subscribers are raised even when the control is null.
            if (FileReceiveErrorEvent != null)
            {
                // Passing ex unchanged lets subscribers apply the same 404 test that
                // FileReceiveError uses to choose its text.
                FileReceiveErrorEvent(fileReceiveCtrl, ex);
            }
        }

        /// <summary>
        /// 文件接收时转为离线文件传输通知发送
        /// </summary>
        /// <param name="fileReceiveCtrl"></param>
        public void FileReceiveCtrl_RecvToOfflineFile(UC_FileReceive fileReceiveCtrl)
        {
            // Both TCP fallbacks raise the error event with an empty exception so subscribers
            // treat them like a failed receive.
            Exception ex = new Exception("");
            // Passing true below makes TcpFileCancelSend say the file switched to offline sending
            // instead of saying it was cancelled.
            if (fileReceiveCtrl != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        TcpFileCancelSend(fileReceiveCtrl, true);
                    }));
                }
                else
                {
                    TcpFileCancelSend(fileReceiveCtrl, true);
                }
            }
            if (FileReceiveErrorEvent != null)
            {
                // FileReceiveError is never called on this path, so only subscribers see the empty
                // exception.
                FileReceiveErrorEvent(fileReceiveCtrl, ex);
            }
        }

        /// <summary>
        /// 文件接收时转为离取消文件发送
        /// </summary>
        /// <param name="fileReceiveCtrl"></param>
        public void FileReceiveCtrl_RecvCancelSendFile(UC_FileReceive fileReceiveCtrl)
        {
            Exception ex = new Exception("");
            // Same flow as FileReceiveCtrl_RecvToOfflineFile, but false selects the text saying
            // the sender cancelled the file.
            if (fileReceiveCtrl != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        TcpFileCancelSend(fileReceiveCtrl, false);
                    }));
                }
                else
                {
                    TcpFileCancelSend(fileReceiveCtrl, false);
                }
            }
            if (FileReceiveErrorEvent != null)
            {
                FileReceiveErrorEvent(fileReceiveCtrl, ex);
            }
        }


        #region 方法（对事件进行响应）

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="message"></param>
        /// <param name="isAddReceiveRichTextBox">是否添加接收文件文字到聊天记录富文本框中</param>
        public void DownloadFtpFile(XmppMessage message, bool isAddReceiveRichTextBox = true, string customSavePathName = null)
        {
            //离线消息记录
            try
            {
                // bareJid is the sender whose name labels the receive control.
                Jid bareJid = null;
                if (this.BaseChat is P2PChat)
                {
                    // In a one-to-one chat the label is always the peer, even when the message
                    // came from the user's own other device.
                    bareJid = ((P2PChat)this.BaseChat).OtherJid;
                }
                else if (this.BaseChat is ChatRoom)
                {
                    // Room messages come from room/resource, so the resource is parsed again as
                    // the member's JID.
                    var curJid = new Jid(message.from);
                    bareJid = new Jid(curJid.Resource);
                }
                string otherUser = bareJid.Name;
                // The roster lookup may return null. Then the JID's name part stays as the label;
                // otherwise the label becomes 'Name(Id)'.
                var userInfo = UserInfoManager.getUserInfo(bareJid.getBareJid(), true);
                if (userInfo != null)
                {
                    otherUser = userInfo.Name + "(" + userInfo.Id + ")";
                }
                // The body is split on ';'. Field 1 is the GUID, field 2 the path and field 3 the
                // size, for example "X;guid;a.txt;1024". Missing fields throw and are only logged.
                string[] messageBody = message.body.text.Split(';');
                string messageGuid = messageBody[1];
                string filePath = messageBody[2];
                long fileSize = long.Parse(messageBody[3]);
                // The control keeps the original message, which FileReceiveCompleted later
                // rewrites and saves.
                UC_FileReceive f = new UC_FileReceive(BaseChat, filePath, fileSize, messageGuid, otherUser, message);
                // Handlers are attached before AddFilePanel and AcceptFile, so any outcome raised
                // once the download starts reaches this form.
                f.FileReceiveCompleted += new UC_FileReceive.FileReceiveCompletedHandler(this._pnlRecv_FileReceiveCompleted);
                f.FileReceiveCancel += new UC_FileReceive.FileReceiveCancelHandler(this._pnlRecv_FileReceiveCancel);
                f.FileReceiveError += new UC_FileReceive.FileReceiveErrorHandler(this._pnlRecv_FileReceiveError);
                f.AutoSize = false;
                // This flag later decides whether FileReceiveCompleted and FileReceiveError write
                // anything to the chat box.
                f.IsAddReceiveRichTextBox = isAddReceiveRichTextBox;

                // Receive controls skip the duplicate check, so the download always starts.
                this.AddFilePanel(f);
                // A null customSavePathName leaves the save location to the control;
                // FileDownloadAll passes a folder-based path instead.
                f.AcceptFile(customSavePathName, false);
            }
            catch (NullReferenceException nex)
            {
                // A failure before AddFilePanel leaves no control in the panel. A failure after it
                // leaves the control shown but not started.
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 文件发送接收完成
        /// </summary>
        /// <param name="fileReceiveCtrl"></param>
        private void FileReceiveCompleted(UC_FileReceive fileReceiveCtrl)
        {
            try
            {
                //1、移除文件板块
                fnRemoveFlow(fileReceiveCtrl);

                // Moves the caret to the end before any early return, so later appends and color
                // changes act on new text.
                BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);
                // A receive started with isAddReceiveRichTextBox false ends here, after the
                // control is removed: no card, no saved record and no receipt.
                if (!fileReceiveCtrl.IsAddReceiveRichTextBox)
                {
                    return;
                }

                // -1 means the result is appended at the end. In rooms, and for files the current
                // user sent, the progress control's place in the box is reused instead.
                int hotpoint = -1;
                if (BaseChat is ChatRoom)
                {
                    hotpoint = BaseRtbRecvMessage.RemoveControl(fileReceiveCtrl);
                }
                else if (fileReceiveCtrl.Message.from == IMPPManager.Instance.UserInfo.Jid) //自己发送
                {
                    hotpoint = BaseRtbRecvMessage.RemoveControl(fileReceiveCtrl);
                }
                // Default stored type for one-to-one chats; rooms switch to the group type below
                // together with the '?' flag.
                IMPP.Model.ChatRecord.MsgType type = IMPP.Model.ChatRecord.MsgType.PC_MsgType;
                string flag = "@";

                if (BaseChat is ChatRoom)
                {
                    type = IMPP.Model.ChatRecord.MsgType.PC_Groupmsgtype;
                    // "@" or "?" goes between the saved path and the original body and marks
                    // one-to-one versus group. The stored type also changes, to the file or folder
                    // success type.
                    flag = "?";
                }

                // time keeps the raw message time for the card; showTime is its display form for
                // the header.
                string time = fileReceiveCtrl.Message.Time;
                string showTime = UtilsDateTime.getDTime(fileReceiveCtrl.Message.Time);

                com.vision.smack.packet.XmppMessage halfTransferTextMsg = fileReceiveCtrl.Message;
                Jid fromJid = new Jid(halfTransferTextMsg.from);
                if (halfTransferTextMsg.IsSyncMsg)
                {
                    BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);
                }
                if (BaseChat is ChatRoom)
                {
                    // In rooms the real sender is the resource part of 'from'.
                    fromJid = new Jid(new Jid(halfTransferTextMsg.from).Resource);
                }
                //昵称颜色
                if ((fromJid.getBareJid() == IMPPManager.Instance.UserInfo.Jid) || (fromJid.ToString() == IMPPManager.Instance.UserInfo.Jid))
                {
                    // This color applies to the header appended next: the 'to' color for the
                    // user's own files and the 'from' color for everyone else's.
                    BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                }
                else
                {
                    BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
                }

                BaseRtbRecvMessage.SelectionIndent = 0;
                string nick = fileReceiveCtrl.SenderNick;
                // The nick comes from roster remarks; the control's SenderNick is overwritten.
                nick = RosterRemarksManager.GetSubStringRosterRemarks(fromJid.getBareJid(), string.Empty);
                // Receive is the card's default direction; only a synced one-to-one message
                // switches it to Send.
                FileTransferMethod method = FileTransferMethod.Receive;

                // A header is written only when the card is appended at the end. When the card
                // takes the progress control's place, the header already above that place is kept.
                if (-1 == hotpoint)
                {
                    if (BaseChat is ChatRoom)
                    {
                        // In rooms the header goes through AddLinkID, so the sender's name becomes
                        // a link.
                        AddLinkID(nick, fromJid, showTime, halfTransferTextMsg.InterOut);
                    }
                    else
                    {
                        // A message synced from the user's own device is shown as a send, with the
                        // user's own name and color.
                        if (halfTransferTextMsg.IsSyncMsg)
                        {
                            method = FileTransferMethod.Send;
                            // The header reads 'nick(account) time', for example 'Li(li01) '
                            // followed by showTime.
                            string rtfString = string.Format("{0}({1}) {2}", nick, fromJid.Name, showTime);
                            BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                            BaseRtbRecvMessage.AppendText(rtfString + new string('\r', 1) + new string('\n', 1));
                        }
                        else
                        {
                            // The body is empty, so only the sender's header line is written; the
                            // card below carries the file details.
                            DisplayChatMessage(nick, showTime, ConfigSystemManager.ChatForm_UserName_Color, "", fromJid, halfTransferTextMsg.InterOut, halfTransferTextMsg.MsgVersion, halfTransferTextMsg.id); // 接收文本消息
                        }
                    }

                }

                // The stored type marks a successful receive. A folder gets its own type, chosen
                // from the control's FileType.
                string fileType = "OFFLINE_FILE_RECV_OK";
                if (fileReceiveCtrl.FileType == FileTransferType.Folder)
                {
                    fileType = "Offline_Folder_Receive_OK";
                }

                UC_ChatFile ucFile = new UC_ChatFile(method, fileReceiveCtrl.FileType, type, fileReceiveCtrl.FilePath, time, fileReceiveCtrl.FileSize, fileReceiveCtrl.MessageGuid, true);
                //添加消息ID
                if (fileReceiveCtrl.Message != null)
                {
                    // Tag holds the message id only when the control has a message.
                    ucFile.Tag = fileReceiveCtrl.Message.id;
                }
                // Indent 10 lines the card up with the message bodies written by
                // displayChatMessage and DisplayMessage.
                BaseRtbRecvMessage.SelectionIndent = 10;
                if (-1 != hotpoint)
                {
                    BaseRtbRecvMessage.InsertControl(ucFile, hotpoint);
                }
                else
                {
                    BaseRtbRecvMessage.InsertControl(ucFile);
                }
                // Ends the card's line so the next message starts below it.
                BaseRtbRecvMessage.AppendText("\r\n");

                if (halfTransferTextMsg.IsSyncMsg && BaseChat is P2PChat)
                {
                    P2PChat p2pChat = (P2PChat)BaseChat;
                    // Only the user's own synced file in a one-to-one chat can be recalled, tied
                    // to the current end of the text.
                    ucFile.SetFetchBackParam(halfTransferTextMsg.id, BaseRtbRecvMessage.TextLength, p2pChat.OtherJid.getBareJid(), BaseRtbRecvMessage);
                }
                //通知客户端写本地消息数据库
                halfTransferTextMsg.type = fileType;
                // The message object is changed in place before saving, so anything else holding
                // it sees the new type and body.
                halfTransferTextMsg.body.text = fileReceiveCtrl.FilePath + flag + halfTransferTextMsg.body.text;

                // Saved after the in-place rewrite, so the record holds path, flag and original
                // body. For example, a one-to-one chat saves 'C:\in\a.txt@X;guid;a.txt;1024'.
                MessageManager.SaveReceiveFileMsg(BaseChat, halfTransferTextMsg);

                // Receipts are not sent for messages synced from the user's own devices.
                if (this.BaseChat is P2PChat && !halfTransferTextMsg.IsSyncMsg)
                {
                    //单人聊天接收文件发送回执消息
                    ReceiptProcessor.GetInstance().SendFileReceipt(halfTransferTextMsg, ReceiptMessage.ReceiptTypes.Receive, fileReceiveCtrl.ShowFileName);
                }
            }
            catch (NullReferenceException nex)
            {
                // Any failure skips the remaining steps; the error is only logged, and focus still
                // returns to the send box below.
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

            // Runs after the try and catch so the send box regains focus whatever happened.
            BaseRtbSendMessage.Focus();
        }

        /// <summary>
        /// 文件接收取消
        /// </summary>
        /// <param name="fileReceiveControl"></param>
        private void FileReceiveCancel(UC_FileReceive fileReceiveControl, bool saveCancelTip)
        {
            try
            {
                // Without saveCancelTip the control is only removed; nothing is shown, saved or
                // receipted.
                if (saveCancelTip)
                {
                    // The shown time is the current time; the saved record below uses the file
                    // message's own time instead.
                    string showTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
                    string cancelMsg = "你取消了“" + fileReceiveControl.ShowFileName + "”文件接收。";
                    DisplayMessage(null, showTime, ConfigSystemManager.ChatForm_UserName_Color, cancelMsg);


                    // Builds a FILE_RECV_CANCEL record for history with a null id. Rooms use the
                    // room JID at both ends; one-to-one chats go from the user's JID to the
                    // peer's.
                    com.vision.smack.packet.XmppMessage xmppMessage = null;
                    if (this.BaseChat is ChatRoom)
                    {
                        ChatRoom chatRoom = (ChatRoom)this.BaseChat;
                        xmppMessage = new com.vision.smack.packet.XmppMessage(null, chatRoom.ChatRoomJid.ToString(), chatRoom.ChatRoomJid.ToString(), "FILE_RECV_CANCEL");
                    }
                    else if (this.BaseChat != null)
                    {
                        // Any chat other than a room is cast to P2PChat here.
                        P2PChat chatP2P = (P2PChat)this.BaseChat;
                        xmppMessage = new com.vision.smack.packet.XmppMessage(null, chatP2P.myJid.ToString(), chatP2P.OtherJid.ToString(), "FILE_RECV_CANCEL");
                    }
                    xmppMessage.body.text = cancelMsg;
                    // Copies the file message's time, so the saved cancel record carries the same
                    // time as the message it cancels.
                    xmppMessage.Time = fileReceiveControl.Message.Time;
                    //存储消息记录
                    MessageManager.ReceivingFileCancelMsg(this.BaseChat, xmppMessage);

                    //发送已接收反馈消息
                    if (this.BaseChat is P2PChat && !fileReceiveControl.Message.IsSyncMsg)
                    {
                        //单人聊天接收文件发送回执消息
                        ReceiptProcessor.GetInstance().SendFileReceipt(fileReceiveControl.Message, ReceiptMessage.ReceiptTypes.Reject, fileReceiveControl.ShowFileName);
                    }
                }
                #region 移除文件板块
                //移除文件板块
                fnRemoveFlow(fileReceiveControl);
                #endregion
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

            // Focus returns to the send box even when cancelling failed.
            BaseRtbSendMessage.Focus();
        }

        /// <summary>
        /// TCP发送取消的方法
        /// </summary>
        /// <param name="fileReceiveCtrl"></param>
        private void TcpFileCancelSend(UC_FileReceive fileReceiveCtrl, bool isRecvToOffline)
        {
            try
            {
                #region 移除文件板块
                //移除文件板块
                fnRemoveFlow(fileReceiveCtrl);
                #endregion
                // fnRemoveFlow accepts null, so removal runs first and only the notice below needs
                // the control.
                if (fileReceiveCtrl != null)
                {
                    string showTime = "";
                    // Falls back to the current time from GetOpenfireDateTime when the message or
                    // its time is missing.
                    if (fileReceiveCtrl.Message == null || fileReceiveCtrl.Message.Time == null)
                    {
                        showTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime());
                    }
                    else
                    {
                        showTime = UtilsDateTime.getDTime(fileReceiveCtrl.Message.Time);
                    }
                    string tipText = "文件 \"" + fileReceiveCtrl.ShowFileName + "\" 已转为离线发送。";
                    if (!isRecvToOffline)
                    {
                        tipText = "文件 \"" + fileReceiveCtrl.ShowFileName + "\" 已被取消发送。";
                    }
                    // The notice is written under the peer's name, which is read through the
                    // frmP2PChat form.
                    UserInfo otherUser = ((frmP2PChat)this).getOtherUserInfo();
                    // Empty interOut, stamp and msgId are passed, so the hidden marker written
                    // before the notice carries no message id.
                    this.DisplayChatMessage(otherUser.Name, showTime, ConfigSystemManager.ChatForm_UserName_Color, tipText, new Jid(otherUser.Jid), "", "", "");
                }

                if (!(BaseChat is ChatRoom) || !((BaseChat as ChatRoom).Type == "RESERVED"))
                {
                    // The offline fallback and the sender's cancel both show the same failure text
                    // in recent chats.
                    com.vision.smack.packet.XmppMessage xm = new com.vision.smack.packet.XmppMessage(fileReceiveCtrl.Message.id, fileReceiveCtrl.Message.from, fileReceiveCtrl.Message.to, fileReceiveCtrl.Message.type);
                    xm.body.text = "文件接收失败：\"" + fileReceiveCtrl.ShowFileName + "\"";
                    IMPPManager.Instance.frmMain.ucRecentChat1.UCRecentChat_OnRecentlyMessageArrived(this.BaseChat, xm);
                }
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 文件接收错误
        /// </summary>
        /// <param name="fileReceiveCtrl"></param>
        /// <param name="ex"></param>
        private void FileReceiveError(UC_FileReceive fileReceiveCtrl, System.Exception ex)
        {
            try
            {
                #region 移除文件板块
                //移除文件板块
                fnRemoveFlow(fileReceiveCtrl);
                #endregion
                // When the receive was not meant to appear in the chat box, nothing is shown and
                // the recent list is not updated.
                if (!fileReceiveCtrl.IsAddReceiveRichTextBox)
                {
                    return;
                }
                if (fileReceiveCtrl != null)
                {
                    string showTime = "";
                    if (fileReceiveCtrl.Message == null || fileReceiveCtrl.Message.Time == null)
                    {
                        showTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime());
                    }
                    else
                    {
                        showTime = UtilsDateTime.getDTime(fileReceiveCtrl.Message.Time);
                    }
                    // Default text says the file does not exist or has expired.
                    string errContent = "文件 \"" + fileReceiveCtrl.ShowFileName + "\" 不存在或已过期。";

                    // Only a 404 keeps the "missing or expired" text; any other error asks the
                    // user to download again.
                    if (!ex.Message.Contains("404"))
                    {
                        //连接失败时提示重新下载
                        errContent = "连接失败，请尝试重新下载。";
                    }


                    // An access-denied error also opens the shared notice window.
                    if (ex is UnauthorizedAccessException)
                    {
                        // Errors from the notice window are swallowed so the chat-box notice below
                        // is still written.
                        try
                        {

                            if (this.InvokeRequired)
                            {
                                // Needed only for direct calls off the UI thread;
                                // _pnlRecv_FileReceiveError already calls this method through
                                // Invoke.
                                Invoke(new Action(() =>
                                {
                                    Control f = frmUnauthorizedNotice.GetInstance();
                                    f.Show();
                                    f.BringToFront();
                                }));
                            }
                            else
                            {

                                Control f = frmUnauthorizedNotice.GetInstance();
                                f.Show();
                                f.BringToFront();
                            }
                        }
                        catch
                        {
                        }
                    }

                    // DisplayMessage labels the notice with the current user's name, not the
                    // sender's.
                    this.DisplayMessage(string.Empty, showTime, ConfigSystemManager.ChatForm_UserName_Color, errContent);
                }
                //通知消息更新
                if (!(BaseChat is ChatRoom) || !((BaseChat as ChatRoom).Type == "RESERVED"))
                {
                    // Same recent-chat failure update as TcpFileCancelSend, skipped for reserved
                    // rooms.
                    com.vision.smack.packet.XmppMessage xm = new com.vision.smack.packet.XmppMessage(fileReceiveCtrl.Message.id, fileReceiveCtrl.Message.from, fileReceiveCtrl.Message.to, fileReceiveCtrl.Message.type);
                    xm.body.text = "文件接收失败：\"" + fileReceiveCtrl.ShowFileName + "\"";
                    IMPPManager.Instance.frmMain.ucRecentChat1.UCRecentChat_OnRecentlyMessageArrived(this.BaseChat, xm);
                }
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex1)
            {
                Loger.Error(ex1);
            }
        }

        /// <summary>
        /// 方法内部显示文件全部接收控件
        /// </summary>
        public void ShowFileReceiveAllCtrl()
        {
            // Reuses one control for the whole window; it is added to the file tab again every
            // time this is called.
            if (flowLayoutPanel1 != null)
            {
                // Created and wired only once, so repeated calls reuse it without attaching its
                // handlers again.
                if (this.FileReceiveAllControl == null)
                {
                    this.FileReceiveAllControl = new IMPP.Client.Business.ChatManager.UC_FileReceiveAll();
                    // Docked at the bottom of the file tab, under the list of transfers.
                    this.FileReceiveAllControl.Dock = DockStyle.Bottom;
                    this.FileReceiveAllControl.FileReceiveAllEvent += new IMPP.Client.Business.ChatManager.UC_FileReceiveAll.FileReceiveAllHandler(FileReceiveAllControl_FileReceiveAllEvent);
                    this.FileReceiveAllControl.FileSaveAsAllEvent += new IMPP.Client.Business.ChatManager.UC_FileReceiveAll.FileSaveAsAllHandler(FileReceiveAllControl_FileSaveAsAllEvent);
                }
                _tabPageFile.Controls.Add(FileReceiveAllControl);
            }
        }

        /// <summary>
        /// 方法内部隐藏文件全部接收控件
        /// </summary>
        public void HideFileReceiveAllCtrl()
        {
            // With no panel or an empty one there is nothing to decide, and the receive-all
            // control is left as it is.
            if (flowLayoutPanel1 == null || flowLayoutPanel1.Controls.Count == 0)
            {
                return;
            }
            bool isExistWaitingFile = false;
            foreach (var file in flowLayoutPanel1.Controls)
            {
                // A receive whose download has not started counts as waiting. Sends and running
                // downloads do not keep the control shown.
                if (file is UC_FileReceive && ((UC_FileReceive)file).IsDownloadingStart == false)
                {
                    isExistWaitingFile = true;
                    break;
                }
            }
            // The control is hidden only once no waiting receive is left.
            if (FileReceiveAllControl != null && isExistWaitingFile == false)
            {
                _tabPageFile.Controls.Remove(FileReceiveAllControl);
            }
        }

        /// <summary>
        /// 文件全部接收
        /// </summary>
        private void FileReceiveAllControl_FileReceiveAllEvent()
        {
            // Passing null keeps each control's own save location.
            FileDownloadAll(null);
        }

        /// <summary>
        /// 文件全部另接收
        /// </summary>
        private void FileReceiveAllControl_FileSaveAsAllEvent()
        {
            // Cancelling the folder dialog starts nothing.
            System.Windows.Forms.FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                FileDownloadAll(fbd.SelectedPath);
            }
        }

        /// <summary>
        /// 文件全部下载
        /// </summary>
        private void FileDownloadAll(string fileSavePath = null)
        {
            if (flowLayoutPanel1 == null)
            {
                return;
            }
            //文件另存为对话框不选则路径为空
            if (!string.IsNullOrWhiteSpace(fileSavePath))
            {
                // A chosen folder that does not exist stops the whole batch before any download
                // starts. A null or blank path skips this check.
                if (!Directory.Exists(fileSavePath))
                {
                    IMPP.UI.MessageBoxEx.Show("请选择合法路径！", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            //1、移除文件全部接收板块
            if (FileReceiveAllControl != null)
            {
                // The receive-all control is removed before downloads start, so it is gone while
                // the batch runs.
                _tabPageFile.Controls.Remove(FileReceiveAllControl);
            }
            if (flowLayoutPanel1.Controls.Count == 0)
            {
                return;
            }
            // Every pending receive starts; with a folder chosen, each file goes to
            // "<folder>\<name>".
            foreach (var file in flowLayoutPanel1.Controls)
            {
                if (file is UC_FileReceive)
                {
                    var fileReceiveCtrl = (UC_FileReceive)file;
                    string customSavePathName = null;
                    if (!string.IsNullOrWhiteSpace(fileSavePath))
                    {
                        // TrimEnd avoids a doubled separator: 'D:\out\' and 'D:\out' both give
                        // 'D:\out\a.txt' for a file shown as a.txt.
                        customSavePathName = fileSavePath.TrimEnd('\\') + "\\" + fileReceiveCtrl.ShowFileName;
                    }
                    // No IsDownloadingStart check is made here. Every receive control in the panel
                    // gets AcceptFile, with the same false flag as DownloadFtpFile.
                    fileReceiveCtrl.AcceptFile(customSavePathName, false);
                }
            }
        }
        #endregion
        #endregion
    }
}
