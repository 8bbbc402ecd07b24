/*
 * The partial class of a one-to-one chat form. It opens plugin web pages as closable tabs from a
 * JSON description and sends the send box's text as an XMPP message with the font appended. It
 * hooks chat events that closing unhooks, routes VNC window messages, hides toolbar features the
 * user lacks authority for, and deletes audio files embedded in a rich text box. Plugin tabs are
 * tracked in _frmPluginTabCtrls, and firstMessageSended keeps the first-send flag for the form's
 * lifetime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using RalreRio;
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Client.utils;
using IMPP.Client.VideoChat;
using IMPP.Client.vnc;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using com.vision.smack;
using com.vision.smack.packet;
using ThoughtWorks.QRCode.Codec;
using IMPP.Client.Business.TCPFileManage;
using System.Net;
using System.Net.Sockets;
using Utilities.Lib.Base.NLog;
using Utilities.Lib.Base;
using System.Timers;
using IMPP.Client.Business.ChatManager.ImagesUpload;
using IMPP.Client.AudioChat;
using System.Net.Mail;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : frmChatBase
    {
        /// <summary>
        /// Reads PluginID, Url and an optional ChatId from the JSON, looks the plugin up by id and
        /// shows its first UserChatTabCtrl as a tab. A plugin that is already open in this form is
        /// reused without a new page. An unknown plugin, or one with no tab controls, only updates
        /// the ChatId.
        /// </summary>
        public void LoadPluginTabCtrl(string pluginInfo)
        {
            try
            {
                // Creating forms and tab pages must happen on the UI thread, so the call is
                // marshalled there; the return stops the caller's thread from running the body as
                // well.
                if (InvokeRequired)
                {
                    this.Invoke(new Action(() => LoadPluginTabCtrl(pluginInfo)));
                    return;
                }
                if (!string.IsNullOrEmpty(pluginInfo))
                {
                    dynamic jsonObj = JSON.DynamicParse(pluginInfo);
                    dynamic pluginID = jsonObj.PluginID;
                    dynamic strUrl = jsonObj.Url;
                    // pluginID is dynamic, so the comparison is bound at run time; Find yields
                    // null when no plugin matches.
                    IMPlugin imPlugin = PluginManager.GetInstance().GetPluginList().Find(p => p.PluginID == pluginID);
                    // ChatId is taken only when it is a string; any other JSON type leaves
                    // _conversationSource unchanged.
                    if (jsonObj.ChatId != null && jsonObj.ChatId is string)
                    {
                        _conversationSource = jsonObj.ChatId;
                    }
                    if (imPlugin != null && imPlugin.UserChatTabCtrl.Count > 0)
                    {
                        // The registered item serves only as a template: a new
                        // UserChatTabControlItem copies its tab name and plugin object, so each
                        // chat form owns its own instance.
                        UserChatTabControlItem tabctl = (UserChatTabControlItem)imPlugin.UserChatTabCtrl[0];
                        UserChatTabControlItem frmpluginTabCtrl = new UserChatTabControlItem();
                        bool exist = false;
                        if (_frmPluginTabCtrls != null && _frmPluginTabCtrls.Count > 0)
                        {
                            // Matching on MainPluginObject.PluginID keeps at most one tab per
                            // plugin in this form; a match sets exist, which skips building the
                            // page below.
                            var obj = _frmPluginTabCtrls.FirstOrDefault(p => p.MainPluginObject != null && p.MainPluginObject.PluginID == pluginID);
                            if (obj != null)
                            {
                                frmpluginTabCtrl = obj;
                                exist = true;
                            }
                            else
                            {
                                frmpluginTabCtrl = new UserChatTabControlItem()
                                {
                                    TabName = tabctl.TabName,
                                    Name = tabctl.TabName,
                                    Text = tabctl.TabName,
                                    MainPluginObject = tabctl.MainPluginObject
                                };

                                _frmPluginTabCtrls.Add(frmpluginTabCtrl);

                            }
                        }
                        else
                        {
                            frmpluginTabCtrl = new UserChatTabControlItem()
                            {
                                TabName = tabctl.TabName,
                                Name = tabctl.TabName,
                                Text = tabctl.TabName,
                                MainPluginObject = tabctl.MainPluginObject
                            };

                            _frmPluginTabCtrls.Add(frmpluginTabCtrl);
                        }
                        // Only a newly built item is set up: TopLevel=false is required before a
                        // Form can be placed inside another control, and the page gets a close
                        // button wired to PluginTabPage_PageCloseClick.
                        if (!exist)
                        {
                            AddOpenTabPage(false);
                            frmpluginTabCtrl.TopLevel = false;
                            // FormClosed is attached only on this new-item path, so a reused item
                            // is never subscribed twice.
                            frmpluginTabCtrl.FormClosed += FrmpluginTabCtrl_FormClosed;
                            frmpluginTabCtrl.ShowBorder = false;
                            frmpluginTabCtrl.Padding = new Padding(0);
                            frmpluginTabCtrl.Dock = DockStyle.Fill;
                            frmpluginTabCtrl.CefBrowser.NavigateTo(strUrl);
                            SkinTabPage pluginTabPage = new SkinTabPage(frmpluginTabCtrl.TabName);
                            pluginTabPage.ShowCloseButton = true;
                            pluginTabPage.TabPageClose = true;
                            pluginTabPage.BackColor = IMPPManager.SessionColor;
                            pluginTabPage.Padding = new Padding(0, 0, 0, 0);
                            pluginTabPage.Controls.Add(frmpluginTabCtrl);
                            pluginTabPage.PageCloseClick += new SkinTabPage.PageCloseEventHandler(PluginTabPage_PageCloseClick);
                            skinTabControl1.PageCloseVisble = true;

                            if (InvokeRequired)
                            {
                                this.Invoke(new Action(() =>
                                {
                                    skinTabControl1.TabPages.Add(pluginTabPage);
                                }));
                            }
                            else
                            {
                                skinTabControl1.TabPages.Add(pluginTabPage);
                            }
                            // The index is looked up by tab name through GetSelectIndex, and the
                            // page itself is also selected directly.
                            skinTabControl1.SelectedIndex = this.GetSelectIndex(frmpluginTabCtrl.TabName);
                            skinTabControl1.SelectTab(pluginTabPage);
                            frmpluginTabCtrl.Show();
                        }
                        // Focus returns to the message box whether the tab was new or reused.
                        ucChatSendMessageBox1.Focus();
                    }

                }
            }
            catch (Exception ex)
            {

                // Malformed JSON, missing members or a failed navigation are logged here rather
                // than raised to the caller.
                Loger.Error("LoadPluginTabCtrl", ex);
            }
        }

        /// <summary>
        /// Puts content into the send box and, when the contact is online, rebuilds plain text from
        /// the box and sends it; when offline it only shows panel1.
        /// </summary>
        public void SendTxtMessage(string content)
        {
            try
            {
                // Null or empty content returns before the send box is touched.
                if (string.IsNullOrEmpty(content))
                {
                    return;
                }
                this.rtbSendMessage.Text = content;
                if (userOnLine)
                {
                    this.panel1.Visible = false;
                    if (this.rtbSendMessage.TextLength < 1)
                        return;
                    StringBuilder messageText = new StringBuilder();
                    List<ImageUploader> imgList = new List<ImageUploader>();
                    this.ucChatSendMessageBox1.HideEditControl();
                    // Walks the box one position at a time: embedded OLE objects are skipped, and
                    // a one-position selection that yields more than one character is dropped
                    // rather than appended.
                    for (int i = 0; i < this.rtbSendMessage.TextLength; i++)
                    {
                        this.rtbSendMessage.Select(i, 1);
                        if (this.rtbSendMessage.SelectionType != RichTextBoxSelectionTypes.Object)
                        {
                            string charText = this.rtbSendMessage.SelectedText;
                            if (charText.Length > 1)
                                charText = "";
                            messageText.Append(charText);
                        }
                    }
                    // The font is appended as a tag block; for a 9 pt bold font in black it reads
                    // "#font#n=<family>;b=True;i=False;u=False;s=9;st=False;v=False;c=Black#/font#".
                    Font f = rtbSendMessage.Font;
                    messageText.Append("#font#");
                    messageText.Append("n=" + f.FontFamily.Name + ";");
                    messageText.Append("b=" + f.Bold.ToString() + ";");
                    messageText.Append("i=" + f.Italic.ToString() + ";");
                    messageText.Append("u=" + f.Underline.ToString() + ";");
                    messageText.Append("s=" + f.Size + ";");
                    messageText.Append("st=" + f.Strikeout.ToString() + ";");
                    messageText.Append("v=" + f.GdiVerticalFont.ToString() + ";");
                    messageText.Append("c=" + this.rtbSendMessage.ForeColor.Name);
                    messageText.Append("#/font#");
                    XmppMessage packet = CreateMessage(messageText.ToString(), false, _isBrun);
                    // Only the first message sent from this form carries HelloChat; the flag is
                    // set after SendMessage, so if the send throws, the next attempt is flagged
                    // again.
                    if (!firstMessageSended)
                    {
                        packet.Flags.SetFlag(MessageFlagType.HelloChat);
                    }
                    this.SendMessage(packet);
                    // A clone is saved and displayed, so the local copy is a separate object from
                    // the packet handed to _chat.
                    this.SaveAndShowMessage(packet.Clone(), imgList);
                    this.ClearSendRtb();
                    // The edit control hidden before the loop is shown again here on success, or
                    // in the catch block on failure.
                    this.ucChatSendMessageBox1.ShowEditControl();
                    if (!firstMessageSended)
                    {
                        firstMessageSended = true;
                    }
                }
                else
                {
                    panel1.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("SendTxtMessage", ex);
                this.ucChatSendMessageBox1.ShowEditControl();
            }
        }

        /// <summary>
        /// Fills everything from 30 px down across the full width with LineColor over the base
        /// painting; the top 30 px keep what base.OnPaint drew.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle rect = new Rectangle(0, 30, Width, Height);
            Brush myBrush = new SolidBrush(IMPPManager.LineColor);
            e.Graphics.FillRectangle(myBrush, rect);
        }

        /// <summary>
        /// Attaches the three chat handlers and then calls PushMessageManual. OnClosing removes the
        /// same three handlers, and nothing here detaches them first, so a second call would attach
        /// duplicates.
        /// </summary>
        protected void ShowLastMessageCompleted()
        {
            _chat.OnMessageProcessing += this.ProccessChatMessage;
            _chat.ContactMsgReaded += _chat_ContactMsgReaded;
            _chat.SendMsgReceipt += _chat_SendMsgReceipt;
            _chat.PushMessageManual();
        }

        /// <summary>
        /// Removes the message filter, lets the base run, closes any VNC, video and audio sessions,
        /// then detaches the chat handlers. Errors are logged and not rethrown.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                GlobalMessageHandler.RemoveMessageFilter(gmh);
                base.OnClosing(e);
                if (vncChatObj != null)
                {
                    vncChatObj.onChatClose();
                }
                if (videoChatChatObj != null)
                {
                    videoChatChatObj.OnChatClose(false);
                }
                if (this.audioChatSession != null)
                {
                    this.audioChatSession.OnChatClose(false);
                }
                if (_chat != null)
                {
                    _chat.OnMessageProcessing -= this.ProccessChatMessage;
                    _chat.ContactMsgReaded -= this._chat_ContactMsgReaded;
                    _chat.SendMsgReceipt -= this._chat_SendMsgReceipt;
                    // Both chat flags are reset to false when this form closes.
                    _chat.IsRaldeRiaTransferReceipted = false;
                    _chat.ConsumeFormOpened = false;
                }
                
            }
            catch (NullReferenceException Ex)
            {
                Loger.Error(Ex);
            }
            catch (Exception Ex)
            {
                Loger.Error(Ex);
            }
        }

        #region Vnc

        /// <summary>
        /// Four VNC window messages are forwarded to vncChatObj and are not passed to the base;
        /// vncChatObj must be set whenever one of them can arrive. All other messages take default
        /// handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_VNC_CLOSED)
            {
                vncChatObj.ControllingDisconn_Clicked();
                return;
            }
            if (m.Msg == WM_VIEWER_STARTED)
            {
                vncChatObj.onViewerConnected();
                return;
            }
            if (m.Msg == WM_VIEWER_RETURN)
            {
                vncChatObj.onViewerReturn();
                return;
            }
            if (m.Msg == WM_SERVER_STARTED)
            {
                vncChatObj.onServerStarted();
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Tests the WS_VSCROLL bit of the window style. Reading Handle would create the window, so
        /// a control without a handle reports false instead.
        /// </summary>
        internal static bool IsVerticalScrollBarVisible(Control ctrl)
        {
            if (!ctrl.IsHandleCreated)
                return false;
            else
                return ((GetWindowLong(ctrl.Handle, GWL_STYLE) & WS_VSCROLL) != 0);
        }

        #endregion

        /// <summary>
        /// Starts one TCP sender per path toward the endpoint for the contact's Jid and hooks
        /// Connected on each; a null sender is skipped. The base call runs whether or not the list
        /// is null or empty.
        /// </summary>
        protected override void SendTCPFiles(IPEndPoint info, List<string> filesPath)
        {
            if (filesPath != null && filesPath.Count > 0)
            {
                foreach (var item in filesPath)
                {
                    TcpSenderInfo tcpInfo = TCPFileManager.StartConnectRecvTcp(info, otherUserInfo.Jid, item);
                    if (tcpInfo != null)
                    {
                        tcpInfo.Connected += SenderInfo_Connected;
                    }
                }
            }
            base.SendTCPFiles(info, filesPath);
        }

        /// <summary>
        /// Hides toolbar entries for each missing authority; without file-transfer rights, dropping
        /// onto the message box is also turned off, so files cannot be dragged in.
        /// </summary>
        private void InitAuthority()
        {
            if (!UserAuthorityManager.HasAuthority(AuthorityName.AudioAndVideo))
            {
                this.toolBtnAudio.Visible = false;
                this.toolBtnVideo.Visible = false;
            }
            if (!UserAuthorityManager.HasAuthority(AuthorityName.CreateDiscussion))
            {
                this.toolBtnInvite.Visible = false;
            }
            if (!UserAuthorityManager.HasAuthority(AuthorityName.FileTransfer))
            {
                this.ucChatSendFileMenu.Visible = false;
                ucChatSendMessageBox1.GetChatRichTextBox().AllowDrop = false;
            }
        }

        /// <summary>
        /// 删除语音文件，彻底清除发送过的
        /// </summary>
        /// <param name="textbox"></param>
        private void DelAudio(ChatRichTextBox textbox)
        {
            // Collects every OLE object in the box; for each AudioControl whose file exists, the
            // read-only flag is cleared and the file deleted. The try covers the whole loop, so
            // the first failure stops the remaining deletions.
            List<REOBJECT> allreObj = textbox.RichEditOle.GetAllREOBJECT();
            try
            {
                for (int i = 0; i < allreObj.Count; i++)
                {
                    object obj = System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(allreObj[i].poleobj);
                    if (obj.GetType() == typeof(AudioControl))
                    {
                        if (((AudioControl)obj).AudioPath != null && File.Exists(((AudioControl)obj).AudioPath))
                        {
                            var fileInfo = new FileInfo(((AudioControl)obj).AudioPath);
                            // The attribute flags are checked through their string form for
                            // "ReadOnly"; assigning Normal clears every attribute, not just that
                            // one.
                            if (fileInfo.Attributes.ToString().IndexOf("ReadOnly") != -1)
                            {
                                fileInfo.Attributes = FileAttributes.Normal;     //设置为普通模式
                            }
                            UtilsFile.DeleteFile(((AudioControl)obj).AudioPath, false);
                        }
                    }
                }
            }
            catch (NullReferenceException Ex)
            {
                Loger.Error(Ex);
            }
            catch (Exception Ex)
            {
                Loger.Error(Ex);
            }
        }

        /// <summary>
        /// Shows the add-contact button again and an offline notice in label1; the panel becomes
        /// visible only if the form itself is visible.
        /// </summary>
        private void AddLinkManFail()
        {
            toolBtnAddRoster.Visible = true;
            label1.Text = "您已处于离线状态，无法添加联系人，请上线后再次尝试！";
            panel1.Visible = this.Visible;
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="message"></param>
        private void SendMessage(XmppMessage message)
        {
            // Every send from this form goes through _chat.SendXmppMessage.
            _chat.SendXmppMessage(message);
        }
    }



}
