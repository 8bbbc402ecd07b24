/*
 * Sends chat-room messages typed into the input rich text box, and tracks whether the connection
 * can be used. The reconnect and connect-error handlers set userOnLine, and both send methods
 * check it first; when it is false they show the offline panel instead of sending. SendMessage
 * walks the input one character position at a time. Plain characters become text, @-labels become
 * mention models, and embedded images or emoticons become inline markers; it can also attach a
 * quote-reply block. It then builds two messages from the same body: one is sent directly or
 * through the image upload path, and the other is shown locally and passed to MessageManager.
 * SendTxtMessage loads a given string into the box and follows the text-only part of that path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using IMPP.Common;
using IMPP.Model;
using IMPP.Service;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using Utilities.Lib.Base;
using Utilities.Lib.Base.NLog;
using System.Drawing;
using System.IO;
using IMPP.Client.Controls;
using IMPP.Client.Business.ChatManager.ImagesUpload;
using System.Threading;
using System.Web.Script.Serialization;
using IMPP.Helper.Config;
using System.Runtime.Caching;
using IMPP.Client.Business.ChatManager.WorkGroup.Classes;
using Image = System.Drawing.Image;
using IMPP.Client.utils;
using System.Linq;
using IMPP.UI;



namespace IMPP.Client.Business.ChatManager.BaseControl
{
    public partial class frmChatRoom : frmChatBase
    {
        #region vars

        //输入框的容器
        public Panel panel;

        //聊天对象
        public ChatRoom _chatRoom;
        //语音录制器
        protected IMPP.Client.Controls.Audio.SoundRecord _recorder;
        protected System.Windows.Forms.Timer _timer;
        protected string _sendAudioFilePath = string.Empty;

        protected List<AtMyMessage> AtMyLts = new List<AtMyMessage>();

        private XmppMessage _xmppMessage;
        /// <summary>
        /// Set true on reconnect and false on connect error. While it is false, both send methods
        /// only show the offline panel.
        /// </summary>
        public bool userOnLine = true;

        /// <summary>
        /// Rebuilt at the start of each send and filled with the outgoing body text. Both send
        /// methods share it, and it keeps the last body until the next send resets it.
        /// </summary>
        private StringBuilder _sb = null;

        private System.ComponentModel.IContainer components;

        #endregion vars

        public bool MultiAVTipJoinClick { get; set; }
        public bool LoadMultiPanelCompulete { get; set; }

        public event FileFetchBackCompletedHandler FileFetchBackCompleted;
        public event FileUploadCompletedHandler FileUploadCompleted;

        #region construction

        /// <summary>
        /// Runs the designer setup only. It does not set _chatRoom, which the send methods read.
        /// </summary>
        public frmChatRoom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the room for upload paths, message creation and the parent-group check; the base
        /// form also receives it.
        /// </summary>
        public frmChatRoom(ChatRoom p_chatRoom)
            : base(p_chatRoom)
        {
            _chatRoom = p_chatRoom;
        }

        #endregion construction

        /// <summary>
        /// 重连之后
        /// </summary>
        /// <param name="p_conn"></param>
        public void OnReConnectOk(XMPPConnection p_conn, long pSeconds)
        {
            userOnLine = true;
        }



        /// <summary>
        /// 对应OnConnectError事件的处理
        /// </summary>
        /// <param name="p_error_code"></param>
        public void _connection_OnConnectError(int p_error_code)
        {
            // Any error code marks the user offline, so the next send attempt shows the offline
            // panel instead of sending.
            userOnLine = false;
        }

        #region 推送、广播消息

        public void SendMessage()
        {
            UserInfo user = null;
            if (userOnLine)
            {
                // Hides the offline reminder left by an earlier attempt made while offline.
                panel.Visible = false;

                // An empty input sends nothing, and the panel stays hidden.
                if (BaseRtbSendMessage.TextLength < 1)
                {
                    return;
                }

                _sb = new StringBuilder();

                List<ImageUploader> imagelist = new List<ImageUploader>();
                List<XmppMessage.ATModel> atControlList = new List<XmppMessage.ATModel>();
                // Collects only the plain characters. The quote block later uses it to tell
                // whether images were sent together with text.
                StringBuilder mdlidStr = new StringBuilder();

                // Selecting each position in turn lets the loop read SelectionType. An embedded
                // object takes one character position, so text and objects keep their order in
                // _sb.
                for (int s = 0; s < BaseRtbSendMessage.TextLength; s++)
                {
                    try
                    {
                        BaseRtbSendMessage.Select(s, 1);
                        if (BaseRtbSendMessage.SelectionType != RichTextBoxSelectionTypes.Object)
                        {
                            string fontvalue = BaseRtbSendMessage.SelectedText;
                            // A one-position selection that yields more than one character is
                            // dropped rather than appended.
                            if (fontvalue.Length > 1)
                            {
                                fontvalue = "";
                            }
                            mdlidStr.Append(fontvalue);
                            _sb.Append(fontvalue);
                            continue;
                        }

                        // An object is located by the screen point of its character index and then
                        // matched to a hosted control.
                        Point pnt = BaseRtbSendMessage.GetPositionFromCharIndex(s);
                        Control ctrl = BaseRtbSendMessage.fnGetControl(pnt);

                        if (ctrl != null && ctrl.GetType() == typeof(AtOtherLable))
                        {
                            string str = ctrl.Text;

                            // When the member's user info is found, the label text is replaced by
                            // "@" plus the user's Name. A space is appended after it in the body.
                            user = UserInfoManager.getUserInfo(((AtOtherLable)ctrl).AtMemberJid, true);
                            if (user != null)
                            {
                                str = "@" + user.Name;
                            }
                            atControlList.Add(new XmppMessage.ATModel(str, ((AtOtherLable)ctrl).AtMemberJid));
                            _sb.Append(str).Append(" ");
                        }
                        else
                        {
                            // Objects that are not @-labels are treated as images. An empty path
                            // means the image has no backing file, so it is read from the
                            // clipboard.
                            string path = BaseRtbSendMessage.fnGetPointFileName(BaseRtbSendMessage.GetPositionFromCharIndex(s));

                            string finalPath = null;

                            if (String.IsNullOrEmpty(path))
                            {
                                // Copies the selected object to the clipboard, which replaces the
                                // clipboard's current content.
                                BaseRtbSendMessage.Copy();

                                IDataObject data = Clipboard.GetDataObject();

                                Image image = null;

                                if (data.GetDataPresent(DataFormats.Bitmap))
                                {
                                    image = Clipboard.GetImage();
                                }
                                else if (data.GetDataPresent(DataFormats.MetafilePict))
                                {
                                    // Metafile content is converted through the form's window
                                    // handle when no bitmap format is offered.
                                    image = FrmUtils.GetEnhMetafileOnClipboard(Handle);
                                }
                                if (image != null)
                                {
                                    // Saved under a new GUID name in the user's images folder, so
                                    // repeated pastes do not collide.
                                    finalPath = ConfigPath.User.ImagesPath + "IMG_" + Guid.NewGuid().ToString() + ".jpg";
                                    image.Save(finalPath);
                                    image.Dispose();
                                }
                            }
                            else
                            {
                                string pasteFromPath = path;

                                // Custom emoticons are reused by file name, so the file is copied
                                // only the first time that name is sent.
                                if (pasteFromPath.StartsWith(ConfigPath.User.CustomEmoticonsPath))
                                {
                                    string fileName = System.IO.Path.GetFileName(pasteFromPath);
                                    finalPath = ConfigPath.User.ImagesPath + fileName;
                                    if (!new FileInfo(finalPath).Exists)
                                    {
                                        File.Copy(pasteFromPath, finalPath);
                                    }
                                }
                                else if (pasteFromPath.StartsWith(ConfigPath.Common.DefaultEmoticonsPath))
                                {
                                    string img = "#img#" + System.IO.Path.GetFileName(pasteFromPath) + "#/img#";
                                    _sb.Append(img);
                                }
                                else
                                {
                                    // Any other file keeps its extension but gets a GUID name; for
                                    // example, photo.png becomes IMG_<guid>.png.
                                    string ext = System.IO.Path.GetExtension(pasteFromPath);
                                    string fileName = "IMG_" + Guid.NewGuid().ToString();
                                    finalPath = ConfigPath.User.ImagesPath + fileName + ext;
                                    File.Copy(pasteFromPath, finalPath);
                                }
                            }
                            if (finalPath != null)
                            {
                                // Each image with a local copy is referenced in the body by an
                                // #ftp# marker. The marker holds the room's remote upload path and
                                // the same file name, and the image is queued for upload.
                                string remoteUploadPath = FileTransferManager.GetUploadImagePath(_chatRoom);

                                string fileName = System.IO.Path.GetFileName(finalPath);
                                _sb.Append("#ftp#" + remoteUploadPath + fileName + "#/ftp#");

                                imagelist.Add(new ImageUploader(finalPath));
                            }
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


          
                #region 引用回复

                XmppMessage.ralderia ralderia = null;
                bool isQuote = false;
                // A quote is attached only when a reply control exists and could be removed from
                // the input box.
                if (BaseRtbSendMessage.MessageReplyControl != null &&
                    BaseRtbSendMessage.RemoveControl(BaseRtbSendMessage.MessageReplyControl) != -1)
                {
                    isQuote = true;

                    // otype describes the quoted message and type describes the new one; both
                    // start at 10. A quoted ShowText of "[图片]" alone gives an otype of 11, while
                    // "[图片]" followed by other text gives 16.
                    int otype = 10;
                    int type = 10;
                    if (BaseRtbSendMessage.MessageReplyControl.ShowText.Contains("[图片]"))
                    {
                        otype = BaseRtbSendMessage.MessageReplyControl.ShowText.Replace("[图片]", "").Length > 0 ? 16 : 11;
                    }
                    if (imagelist.Count > 0)
                    {
                        // When images are present, the new message gets 16 if plain text is also
                        // present, and 11 for images only.
                        type = mdlidStr.Length > 0 ? 16 : 11;
                    }
                    ralderia = new XmppMessage.ralderia();
                    ralderia.xmlns = "ralderia.im";
                    ralderia.sendtime = BaseRtbSendMessage.MessageReplyControl.Origin.sendtime;
                    ralderia.version = BaseRtbSendMessage.MessageReplyControl.Origin.sendtime;
                    ralderia.type = type.ToString();
                    ralderia.btype = "000001";
                    ralderia.sessionid = BaseRtbSendMessage.MessageReplyControl.Origin.id;
                    ralderia.origin = new XmppMessage.Origin();
                    ralderia.origin.from = BaseRtbSendMessage.MessageReplyControl.Origin.from;
                    ralderia.origin.nick = BaseRtbSendMessage.MessageReplyControl.Origin.nick;
                    ralderia.origin.sendtime = BaseRtbSendMessage.MessageReplyControl.Origin.sendtime;
                    ralderia.origin.id = BaseRtbSendMessage.MessageReplyControl.Origin.id;
                    ralderia.origin.type = otype.ToString();
                    ralderia.origin.originbody = BaseRtbSendMessage.MessageReplyControl.Origin.originbody;
                }
                #endregion


                //  是否是回执消息
                bool receiptState = false;
                // The checkbox decides whether the outgoing message is marked as a receipt
                // message.
                if (BaseReceiptCheckBox.Checked)
                    receiptState = true;

                // 生成用于通讯用XmppMessage
                string msg = _sb.ToString().TrimStart('\r').TrimStart('\n'); // 把字符串里面头顶部的空行字符去掉

                // A body of only whitespace is replaced by one space, so a message is still
                // created.
                if (string.IsNullOrWhiteSpace(msg))
                    msg = " ";

                // Two separate messages are built from the same body. message is the one sent on
                // the text path; xmppMessage is the local copy for display and for MessageManager.
                XmppMessage message = CreateMessage(msg, receiptState, ralderia);
                // Handed to the upload manager, and signalled only after the local copy has been
                // shown and parsed.
                AutoResetEvent sendThreadWait = new AutoResetEvent(false);

                //xmppMessage for MessageManager
                XmppMessage xmppMessage = CreateMessage(msg, receiptState, ralderia);
                try
                {
                    // For a parent group, from is split into a room id and a resource, and the
                    // speaking member's jid is inserted between them. For example, R/S with jid J
                    // becomes R/J/S. A from without '/' throws, and the empty catch ignores it.
                    if (_chatRoom.IsParentGroup)
                    {
                        string roomID = message.from.Split(new[] { '/' })[0];
                        string resource = message.from.Split(new[] { '/' })[1];
                        message.ChildmemberJid = roomID + "/" + _chatRoom.HasSpeechAuthJid+"/"+ resource;
                        message.ChildmemberName = _chatRoom.HasSpeechAuthName;
                    }
                }
                catch
                {
                }
                // With images, the local copy is compressed, and a clone is handed to the upload
                // manager together with the callback. message is not sent here, so its id is not
                // copied.
                if (imagelist.Count > 0)
                {
                    xmppMessage.AtControlList = atControlList;
                    ImageCompression.ImageCompress(imagelist, xmppMessage);

                    MessageInfo messageInfo = new MessageInfo(xmppMessage.Clone(), _chatRoom, receiptState, atControlList);
                    ImagesUploadManager imagesUploadManager = new ImagesUploadManager(imagelist);
                    imagesUploadManager.UploadImages(messageInfo, UploadImageCallBack, sendThreadWait);
                }
                else
                {
                    // The text-only path sends directly. The returned message supplies the id and
                    // @-list that are copied to the local copy.
                    message = this.sendMessage(msg, receiptState, atControlList, ralderia);
                }

                if (imagelist.Count <= 0)
                {
                    xmppMessage.id = message.id;
                }

                xmppMessage.AtControlList = imagelist.Count > 0 ? atControlList : message.AtControlList;

                // The sub-member fields are copied to the local copy only when both are set on
                // message.
                if (!string.IsNullOrEmpty(message.ChildmemberJid) && !string.IsNullOrEmpty(message.ChildmemberName))
                {
                    xmppMessage.ChildmemberJid = message.ChildmemberJid;
                    xmppMessage.ChildmemberName = message.ChildmemberName;
                }

                // The reply control is shown with the local message only when a quote was
                // attached.
                this.ShowNormalMessage(xmppMessage, imagelist, isQuote ? BaseRtbSendMessage.MessageReplyControl : null);
                MessageManager.MessageParsing(_chatRoom, xmppMessage, true);

                sendThreadWait.Set();
                // Clears the input box once the message has been displayed and parsed.
                this.ClearSendRtb();
            }
            else
            {
                // While offline, the input is kept and the reminder panel is shown.
                panel.Visible = true;//离线提醒
            }
        }



        /// <summary>
        /// Sends a given string as plain text. It replaces the input box content with the string
        /// and does no image, @-label or quote handling.
        /// </summary>
        public void SendTxtMessage(string content)
        {

            try
            {
                // Null or empty content returns before the input box is touched.
                if (string.IsNullOrEmpty(content))
                {
                    return;
                }

                // Overwrites anything already typed. ClearSendRtb empties the box only when the
                // send goes ahead.
                BaseRtbSendMessage.Text = content;

                if (userOnLine)
                {
                    panel.Visible = false;

                    if (BaseRtbSendMessage.TextLength < 1)
                    {
                        return;
                    }

                    _sb = new StringBuilder();

                    List<ImageUploader> imagelist = new List<ImageUploader>();
                    List<XmppMessage.ATModel> atControlList = new List<XmppMessage.ATModel>();
                    // The same character walk as in SendMessage, but embedded objects are skipped
                    // and errors at one position are not caught inside the loop.
                    for (int s = 0; s < BaseRtbSendMessage.TextLength; s++)
                    {
                        BaseRtbSendMessage.Select(s, 1);
                        if (BaseRtbSendMessage.SelectionType != RichTextBoxSelectionTypes.Object)
                        {
                            string fontvalue = BaseRtbSendMessage.SelectedText;
                            if (fontvalue.Length > 1)
                            {
                                fontvalue = "";
                            }
                            _sb.Append(fontvalue);
                        }
                    }

                    // 生成用于通讯用XmppMessage
                    bool receiptState = false;
                    if (BaseReceiptCheckBox.Checked)
                        receiptState = true;

                    // No leading-line trimming or whitespace replacement is done here; the body is
                    // used as collected.
                    XmppMessage message = CreateMessage(_sb.ToString(), receiptState, null);

                    XmppMessage xmppMessage = CreateMessage(_sb.ToString(), receiptState, null);

                    try
                    {
                        if (_chatRoom.IsParentGroup)
                        {
                            string roomID = message.from.Split(new[] { '/' })[0];
                            string resource = message.from.Split(new[] { '/' })[1];
                            message.ChildmemberJid = roomID + "/" + _chatRoom.HasSpeechAuthJid + "/" + resource;
                            message.ChildmemberName = _chatRoom.HasSpeechAuthName;
                        }
                    }
                    catch
                    {
                    }
                    // Sent with an empty @-list and no quote. The returned message supplies the id
                    // and @-list for the local copy.
                    message = this.sendMessage(_sb.ToString(), receiptState, atControlList, null);

                    if (imagelist.Count <= 0)
                    {
                        xmppMessage.id = message.id;
                    }

                    xmppMessage.AtControlList = message.AtControlList;

                    if (!string.IsNullOrEmpty(message.ChildmemberJid) && !string.IsNullOrEmpty(message.ChildmemberName))
                    {
                        xmppMessage.ChildmemberJid = message.ChildmemberJid;
                        xmppMessage.ChildmemberName = message.ChildmemberName;
                    }

                    this.ShowNormalMessage(xmppMessage, imagelist, null);
                    MessageManager.MessageParsing(_chatRoom, xmppMessage, true);

                    this.ClearSendRtb();
                }
                else
                {
                    panel.Visible = true;//离线提醒
                }


            }
            catch (Exception ex)
            {
                // Any exception from the whole send is logged under the method name instead of
                // being passed to the caller.
                Loger.Error("SendTxtMessage", ex);
            }
        }

        #endregion 推送、广播消息
    }
}
