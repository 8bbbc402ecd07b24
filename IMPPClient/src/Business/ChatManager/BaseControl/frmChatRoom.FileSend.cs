/*
 * Finishes or cancels an outgoing file transfer in a group chat-room window. On success it writes
 * the sender header and a file entry into the received-messages box, saves a FILE_SEND_OK or
 * Folder_Send_OK record, and removes the transfer control. If a FileUploadCompleted handler is
 * attached, it also receives a FileInfoDTO. On cancel it shows and saves a cancellation notice and
 * removes the control the same way. Both paths log any exception and then return focus to the
 * input box.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using IMPP.Client.Business;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Core;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.Forms;
using IMPP.Common;
using IMPP.Helper;
using IMPP.Helper.Utils;
using IMPP.Model;
using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.muc;
using Utilities.Lib.Base.NLog;
using RalreRio;
namespace IMPP.Client.Business.ChatManager.BaseControl
{
    public partial class frmChatRoom : frmChatBase
    {
        #region Override
        /// <summary>
        /// Frees the designer container, if one was created, before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 文件处理事件
        /// <summary>
        /// The one raise shown passes true for isDeleteRole.
        /// </summary>
        public delegate void FileUploadCompletedHandler(FileInfoDTO fileInfo, bool isDeleteRole);

        public delegate void FileFetchBackCompletedHandler(string fileId);

        /// <summary>
        /// 文件发送
        /// </summary>
        private void FileSendCompleted(UC_FileSend fileSendCtrl, XmppMessage sendMessage)
        {
            // Builds the sender header, inserts a file control that can later be fetched back,
            // saves the record and raises the upload callback. Any exception is logged rather than
            // thrown.
            try
            {
                panel.Visible = false;
                string dispilyTime = string.Empty;
                // When the message has no time of its own, the current server clock is displayed
                // instead.
                if (!string.IsNullOrWhiteSpace(sendMessage.Time))
                {
                    dispilyTime = UtilsDateTime.getDTime(sendMessage.Time);
                }
                else
                {
                    dispilyTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
                }
                UserInfo userInfo = IMPPManager.Instance.UserInfo;
                // The connection's JID name is the fallback when no profile is loaded; a loaded
                // profile's name replaces it.
                string SendName = BaseConnection.Jid.Name;
                if (userInfo != null)
                {
                    SendName = userInfo.Name;
                }
                try
                {
                    // For a parent group the sender is recorded through the member holding speech
                    // authority. For example, from "room@conf/alice" becomes ChildmemberJid
                    // "room@conf/<HasSpeechAuthJid>/alice".
                    if (_chatRoom.IsParentGroup)
                    {
                        string fromJid = sendMessage.from.Split('/')[0];
						string AuthJid = sendMessage.from.Split('/')[1];
						sendMessage.ChildmemberJid = fromJid + "/" + _chatRoom.HasSpeechAuthJid + "/" + AuthJid;
                        sendMessage.ChildmemberName = _chatRoom.HasSpeechAuthName;
                    }

                    // A child-member name, or else the user's department when the room has groups,
                    // is appended to the name. CutByteString then trims the result to 25, ending
                    // it with "...".
                    if (!string.IsNullOrEmpty(sendMessage.ChildmemberJid) && !string.IsNullOrEmpty(sendMessage.ChildmemberName))
                    {
                        SendName = RegValue.CutByteString(SendName+" "+sendMessage.ChildmemberName, 25, "...");
                    }
                    else if (_chatRoom.Groups != null && _chatRoom.Groups.Count > 0)
                    {
                        UserInfo info = UserInfoManager.getUserInfo(BaseConnection.Jid.getBareJid(), true);
                        if (info != null && !string.IsNullOrEmpty(info.DeptName))
                        {
                            SendName = RegValue.CutByteString(SendName + " "+info.DeptName, 25, "...");
                        }
                    }
                }
                catch { }

                // At 1x1 pixel this label is effectively invisible. It carries the message version
                // and id so the file entry can be found later.
                UCfetchBackLabel fetchback = new UCfetchBackLabel();
                fetchback.Width = 1;
                fetchback.Height = 1;
                fetchback.MessageId = "FileState";
                fetchback.MessageStamp = sendMessage.MsgVersion;
                fetchback.FileMsgId = sendMessage.id;
                base.BaseRtbRecvMessage.InsertControl(fetchback);

                // The caret moves to the end so the header is appended. The header is written at
                // indent 0 and the file entry at indent 10.
                BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);
                BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                BaseRtbRecvMessage.SelectionIndent = 0;
                AddLinkID(SendName, BaseConnection.Jid, dispilyTime, sendMessage.InterOut);
                BaseRtbRecvMessage.SelectionIndent = 10;

                string messageType = "FILE_SEND_OK";
                if (fileSendCtrl.FileType == FileTransferType.Folder)
                {
                    messageType = "Folder_Send_OK";
                }
                UC_ChatFile chatFileSend = new UC_ChatFile(FileTransferMethod.Send, fileSendCtrl.FileType, IMPP.Model.ChatRecord.MsgType.Group_Chat, fileSendCtrl.FilePath,
                                                           sendMessage.Time,
                                                           fileSendCtrl.FileSize,fileSendCtrl.MessageGuid ,true);
                chatFileSend.Tag = sendMessage.id;
                BaseRtbRecvMessage.InsertControl(chatFileSend);
                BaseRtbRecvMessage.AppendText("\r\n");
                BaseRtbRecvMessage.AppendText("\r\n");

                // The second ';'-separated field of the body is passed to the fetch-back logic. It
                // goes with the text length measured after the file control and two line breaks.
                string[] inter = sendMessage.body.text.Split(';');
                chatFileSend.SetFetchBackParam(inter[1], BaseRtbRecvMessage.TextLength, _chatRoom.ChatRoomJid.getBareJid(), BaseRtbRecvMessage);
                string fileName = fileSendCtrl.FilePath;
                // The saved record reuses the sent message id. Its from is the room's bare JID
                // plus "/" plus the user's bare JID, and its body is the local file path.
                XmppMessage xmppMessage = new XmppMessage(sendMessage.id, _chatRoom.ChatRoomJid.getBareJid() + "/" + BaseConnection.Jid.getBareJid(), BaseConnection.Jid.getBareJid(), messageType);
                xmppMessage.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
                xmppMessage.body.text = fileName;

                if (!string.IsNullOrEmpty(sendMessage.ChildmemberJid) && !string.IsNullOrEmpty(sendMessage.ChildmemberName))
                {
                    xmppMessage.ChildmemberJid = sendMessage.ChildmemberJid;
                    xmppMessage.ChildmemberName = sendMessage.ChildmemberName;
                }

                MessageManager.GroupSaveSendFileMsg(xmppMessage, _chatRoom);
                this.fnRemoveFlow(fileSendCtrl);
                //上传文件回调(暂时只考虑单个文件的处理)
                if (FileUploadCompleted != null)
                {
                    FileInfoDTO fileInfo = new FileInfoDTO();
                    fileInfo.name = fileSendCtrl.ShowFileName;
                    fileInfo.sender = IMPPManager.Instance.UserInfo.Id;
                    fileInfo.senderName = IMPPManager.Instance.UserInfo.Name;
                    // The sender time is parsed back from the timestamp string set on the record
                    // above. The file id is the sent message id, which ties it to the fetch-back
                    // label.
                    fileInfo.sendertime = DateTime.Parse(xmppMessage.Time);
                    fileInfo.filesize = fileSendCtrl.FileSize;
                    fileInfo.filepath = FileTransferManager.GetUploadFilePath(_chatRoom);
                    fileInfo.fileid = sendMessage.id;
                    FileUploadCompleted(fileInfo, true);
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
            // Focus returns to the input box even after a logged exception, because this line sits
            // outside the try.
            base.BaseRtbSendMessage.Focus();
        }

        /// <summary>
        /// 取消文件发送
        /// </summary>
        private void FileSendCancel(UC_FileSend fileSendCtrl)
        {
            // The cancellation record has a null id, and both its ends are the room JID. Its body
            // is the same notice text the user sees.
            try
            {
                string dispilyTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
                string cancelText = "你取消了“" + fileSendCtrl.ShowFileName + "”文件发送。";
                this.DisplayMessage(null, dispilyTime, ConfigSystemManager.ChatForm_UserName_Color, cancelText, "");
                XmppMessage message = new XmppMessage(null, _chatRoom.ChatRoomJid.ToString(), _chatRoom.ChatRoomJid.ToString(), "FILE_SEND_CANCEL");
                message.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
                message.body.text = cancelText;
                MessageManager.SaveFileCancelMsgChatRoom(message, _chatRoom);
                this.fnRemoveFlow(fileSendCtrl);
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            base.BaseRtbSendMessage.Focus();
        }

        #endregion

        #region 发送消息
        private delegate void SendChatRoomMessageHandler();
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmChatRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Name = "frmChatRoom";
            this.Radius = 1;
            this.ShowBorder = false;
            this.ShowIcon = true;
            this.Text = "frmChatRoom";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
