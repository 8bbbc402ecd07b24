/*
 * Event handlers for the one-to-one chat form. They route file transfers, remote sessions, audio
 * and video calls, contact adds, plugin and extension tabs, read receipts and customer-group
 * loading into the form's shared fields. Handlers raised off the UI thread use a blocking Invoke
 * so that every control access happens on the UI thread. Each embedded panel can close two ways:
 * its tab's close button closes the hosted form, and the form's FormClosed event removes the tab
 * whose title GetSelectIndex matches to the form's Text. The call buttons share one chain of
 * checks before a session object is created and registered with its dispatcher under the other
 * user's Jid. A BackgroundWorker loads groups, a default question list and a welcome message in
 * parallel, and its completed handler builds the question list control and the transfer drop-down.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Timers;

using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Interface;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.Util;
using IMPP.Client.Forms;
using IMPP.Client.Controls;
using IMPP.Client.Business;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.MessageCount;
using IMPP.Client.Business.MessageCount.Controls;

using IMPP.Client.Core.Plugins.Manager;

using IMPP.Client.Framework;
using IMPP.Client.Framework.Utils;

using RalreRio;
using IMPP.Client.AudioChat;

using IMPP.Client.Business.RaldeRiaAssistant;

using Utilities.Lib.Base;
using Utilities.Lib.Base.NLog;
using SELTEVIK.IMPP.DAL;
using IMPP.UI;
using IMPP.Client.VideoChat;
using IMPP.Client.VideoChat.ui;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.TCPFileManage;
using IMPP.Client.Business.ChatManager;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : frmChatBase
    {
        #region  聊天界面事件

        /// <summary>
        /// 文件发送控件完成事件
        /// </summary>
        /// <param name="fileSendCtrl">发送文件控件</param>
        public override void fileSendControl_FileSendCompleted(UC_FileSend fileSendCtrl, com.vision.smack.packet.XmppMessage sendMessage)
        {
            // A call from another thread is marshalled with Invoke, which blocks until the UI
            // thread has run it; either path ends in the same FileSendCompleted call with the same
            // control and message.
            if (InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    FileSendCompleted(fileSendCtrl, sendMessage);
                }));
            }
            else
            {
                FileSendCompleted(fileSendCtrl, sendMessage);
            }
        }

        /// <summary>
        /// 文件发送控件取消事件
        /// </summary>
        /// <param name="fileSendCtrl">发送文件控件</param>
        public override void fileSendControl_FileSendCancel(UC_FileSend fileSendCtrl)
        {
            //发送文件控件被移除
            if (fileSendCtrl != null)
            {
                // A null control is ignored; otherwise the cancel reaches FileSendCancel on the UI
                // thread, marshalled the same way as the completion handler.
                if (InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        FileSendCancel(fileSendCtrl);
                    }));
                }
                else
                {
                    FileSendCancel(fileSendCtrl);
                }
            }
        }
        #endregion

        #region 远程会话提示
        /// <summary>
        /// Hides the notice panel and starts a remote-session invite through vncChatObj; a chat
        /// with oneself stops here with a local message and never reaches vncChatObj.
        /// </summary>
        private void InviteRequest_Clicked()
        {
            panel1.Visible = false;
            // The names are compared with a case-sensitive string Equals, so only an exact match
            // counts as chatting with oneself.
            if (MyChatUserName.Equals(OtherChatUserName))
            {
                appendMessage("不能向自己发起远程邀请");
                return;
            }

            vncChatObj.InviteRequest_Clicked();
        }

        /// <summary>
        /// Runs when the remote-session panel form closes: the tab that hosts it is removed if one
        /// is found, and the panel reference on vncChatObj is cleared before focus goes back to the
        /// send box.
        /// </summary>
        private void vncPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            // GetSelectIndex looks the tab up by the panel's Text; a negative index means no tab
            // carries that title, so nothing is removed from skinTabControl1.
            int selectIndex = GetSelectIndex(vncChatObj.getVncPanel().Text);
            if (selectIndex >= 0)
            {
                skinTabControl1.TabPages.RemoveAt(selectIndex);
            }
            else
            {
                vncChatObj.setVncPanel(null);
            }
            vncChatObj.setVncPanel(null);

            ucChatSendMessageBox1.Focus();
        }

        /// <summary>
        /// Close button on the remote-session tab: the panel reference is detached first, then
        /// onChatClose ends the session on vncChatObj.
        /// </summary>
        private void tabPage_VncPanelClick(object sender, EventArgs e)
        {
            vncChatObj.setVncPanel(null);
            vncChatObj.onChatClose();

            ucChatSendMessageBox1.Focus();
        }

        /// <summary>
        /// Same gate as the invite: hides the notice panel, refuses a request to oneself, and
        /// otherwise hands the request to vncChatObj.
        /// </summary>
        private void RequestControl_Clicked()
        {
            panel1.Visible = false;
            if (MyChatUserName.Equals(OtherChatUserName))
            {
                appendMessage("不能向自己发起远程请求");
                return;
            }

            vncChatObj.RequestControl_Clicked();
        }
        #endregion

        #region 视频聊天事件
        /// <summary>
        /// Starting a video call runs these checks in order, and each failure ends the click with a
        /// message: a call to oneself, a call already in progress on the dispatcher, the
        /// cross-enterprise limit from CanMultiAVEnterprises, then the other user's cached
        /// presence.
        /// </summary>
        private void toolBtnVideoChat_Click(object sender, EventArgs e)
        {
            panel1.Visible = false;

            if (MyChatUserName.Equals(OtherChatUserName))
            {
                appendMessage("不能向自己发起视频通话");
                return;
            }

            // While the video dispatcher reports a call in progress, no new session is created.
            if (videoChatDispatcher.GetInVideoChatProcess())
            {
                appendMessage("正在音视频通话中，结束当前通话后再试");
                return;
            }

            // When CanMultiAVEnterprises returns false, a modal warning box is shown instead of a
            // line in the chat, and the click ends.
            if (!CanMultiAVEnterprises())
            {
                MessageBoxEx.Show("暂不支持跨企业音视频通话！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Presence is read from the StatusCachePool singleton by the other user's Jid; "xa"
            // and "away" each block the call with their own message, and any other status lets it
            // go ahead.
            com.vision.smack.status.StatusEntity otherStatus = com.vision.smack.status.StatusCachePool.GetInstance().GetStatus(getOtherUserInfo().Jid);
            if ("xa".Equals(otherStatus.Status))
            {
                appendMessage("对方离开，无法进行视频通话");
                return;
            }
            else if ("away".Equals(otherStatus.Status))
            {
                appendMessage("对方不在线，无法进行视频通话");
                return;
            }

            // A new VideoChatObj replaces any earlier one held in videoChatChatObj and is
            // registered with the dispatcher under the other user's Jid before the invite is sent.
            this.videoChatChatObj = new VideoChatObj(this);
            this.videoChatDispatcher.AddAVChatSession(getOtherUserInfo().Jid, this.videoChatChatObj);

            this.videoChatChatObj.VideoInvite_Clicked();

        }

        /// <summary>
        /// Runs when the video panel form closes: the hosting tab is removed if it is found, and
        /// the panel reference is cleared before focus returns to the send box.
        /// </summary>
        private void videoChatPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // With no current video session, only focus is restored.
                if (this.videoChatChatObj != null)
                {
                    FrmVideoChatPanel frmVideoChatPane = this.videoChatChatObj.GetVideoChatPanel();
                    if (frmVideoChatPane != null)
                    {
                        int selectIndex = GetSelectIndex(frmVideoChatPane.Text);
                        if (selectIndex >= 0)
                        {
                            skinTabControl1.TabPages.RemoveAt(selectIndex);
                        }
                        else
                        {
                            this.videoChatChatObj.SetVideoChatPanel(null);
                        }
                    }
                    this.videoChatChatObj.SetVideoChatPanel(null);
                }
                ucChatSendMessageBox1.Focus();
            }
            catch (NullReferenceException ex)
            {
                // A NullReferenceException is logged with the exception alone and any other
                // exception with the handler name; neither is rethrown, so a close never raises an
                // error into the form.
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error("videoChatPanel_FormClosed", ex);
            }
        }

        /// <summary>
        /// Close button on the video tab: clears the panel reference, then ends the session through
        /// OnChatClose(true).
        /// </summary>
        private void tabPage_VideoChatPanelClick(object sender, EventArgs e)
        {
            videoChatChatObj.SetVideoChatPanel(null);
            videoChatChatObj.OnChatClose(true);

            ucChatSendMessageBox1.Focus();
        }

        #endregion

        #region 音频聊天事件

        /// <summary>
        /// Mirrors the video call button. The in-progress check also asks videoChatDispatcher, so
        /// an active video or audio session blocks an audio call through the same flag.
        /// </summary>
        private void toolBtnAudioChat_Click(object sender, EventArgs e)
        {
            panel1.Visible = false;

            if (MyChatUserName.Equals(OtherChatUserName))
            {
                appendMessage("不能向自己发起音频通话");
                return;
            }

            if (videoChatDispatcher.GetInVideoChatProcess())
            {
                appendMessage("正在音视频通话中，结束当前通话后再试");
                return;
            }

            if (!CanMultiAVEnterprises())
            {
                MessageBoxEx.Show("暂不支持跨企业音视频通话！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Same presence rule as video calls: "xa" and "away" each stop the call with their own
            // message.
            com.vision.smack.status.StatusEntity otherStatus = com.vision.smack.status.StatusCachePool.GetInstance().GetStatus(getOtherUserInfo().Jid);
            if ("xa".Equals(otherStatus.Status))
            {
                appendMessage("对方离开，无法进行音频通话");
                return;
            }
            else if ("away".Equals(otherStatus.Status))
            {
                appendMessage("对方不在线，无法进行音频通话");
                return;
            }

            // A new AudioChatSession replaces the previous one and is registered with
            // audioChatDispatcher under the other user's Jid before the invite goes out.
            this.audioChatSession = new AudioChatSession(this);
            this.audioChatDispatcher.AddAVChatSession(getOtherUserInfo().Jid, this.audioChatSession);

            this.audioChatSession.AudioInvite_Clicked();

            // Unlike the video button, this one puts focus back into the message text box once the
            // invite has been sent.
            ucChatSendMessageBox1.rtbSendMessage.Focus();

        }

        /// <summary>
        /// Runs when the audio panel form closes; the panel's Text finds the hosting tab, the tab
        /// is removed if it exists, and the panel reference is then cleared.
        /// </summary>
        private void audioChatPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            int selectIndex = GetSelectIndex(this.audioChatSession.GetAudioChatPanel().Text);
            if (selectIndex >= 0)
            {
                skinTabControl1.TabPages.RemoveAt(selectIndex);
            }
            else
            {
                this.audioChatSession.SetAudioChatPanel(null);
            }
            this.audioChatSession.SetAudioChatPanel(null);
            ucChatSendMessageBox1.Focus();
        }

        /// <summary>
        /// Close button on the audio tab: here the session is closed first with OnChatClose(true),
        /// and only then is the panel reference cleared.
        /// </summary>
        private void tabPage_AudioChatPanelClick(object sender, EventArgs e)
        {
            this.audioChatSession.OnChatClose(true);
            this.audioChatSession.SetAudioChatPanel(null);
            ucChatSendMessageBox1.Focus();
        }
        #endregion

        #region 所有需要触发getFriendList方法的操作
        /// <summary>
        /// 添加联系人按下按钮后，执行的相应操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmP2PChat_OnAddRoster(object sender, EventArgs e)
        {

            // After the other user is added as a contact, the add button is hidden and the notice
            // label shows the user's name. The notice panel is shown only when the form itself is
            // visible.
            if (InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    toolBtnAddRoster.Visible = false;

                    label1.Text = otherUserInfo.Name + "已添加到“我的联系人”分组中。";

                    panel1.Visible = this.Visible;

                    MyRoster roster = RosterRemarksManager.GetRosterByJid(otherUserInfo.Jid);
                    if (roster != null)
                    {
                        // Subscribing myRoster_NickChanged to the roster entry, when one is found,
                        // lets later nickname changes for this contact reach the form.
                        roster.NickChanged += new NickChangeHandler(myRoster_NickChanged);
                    }
                }));
            }
            else
            {
                toolBtnAddRoster.Visible = false;

                label1.Text = otherUserInfo.Name + "已添加到“我的联系人”分组中。";

                panel1.Visible = this.Visible;

                MyRoster roster = RosterRemarksManager.GetRosterByJid(otherUserInfo.Jid);
                if (roster != null)
                {
                    roster.NickChanged += new NickChangeHandler(myRoster_NickChanged);
                }
            }

            // Because Invoke blocks, this line runs only after the UI work is done. The handler
            // then detaches itself, so it acts on a single add unless it is subscribed again.
            OnAddRoster -= frmP2PChat_OnAddRoster;
        }

        #endregion

        #region 插件接口嵌入窗体
        /// <summary>
        /// Close button on a plugin tab: the first control on the tab page is taken as the hosted
        /// plugin item, removed from _frmPluginTabCtrls and then closed. A page with no such
        /// control is left alone.
        /// </summary>
        private void PluginTabPage_PageCloseClick(object sender, EventArgs e)
        {
            try
            {
                TabPage tabPage = sender as TabPage;
                if (tabPage != null)
                {
                    if (tabPage != null && tabPage.Controls != null && tabPage.Controls.Count > 0)
                    {
                        UserChatTabControlItem pluginTabPage = tabPage.Controls[0] as UserChatTabControlItem;
                        if (pluginTabPage != null)
                        {
                            // The item leaves the tracking list before Close, so the list no
                            // longer holds it once the plugin form has closed.
                            _frmPluginTabCtrls.Remove(pluginTabPage);
                            pluginTabPage.Close();
                            pluginTabPage = null;
                        }
                    }
                }
                ucChatSendMessageBox1.Focus();
            }
            catch (Exception ex)
            {
                Loger.Error("PluginTabPage_PageCloseClick", ex);
            }
        }

        /// <summary>
        /// Runs when a plugin form closes: the tab whose title matches the form's Text is removed
        /// if found, and RemoveOpenTabPage(false) is then called in both cases.
        /// </summary>
        private void FrmpluginTabCtrl_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                UserChatTabControlItem frmPluginTabCtrl = sender as UserChatTabControlItem;
                if (frmPluginTabCtrl != null)
                {
                    int selectIndex = GetSelectIndex(frmPluginTabCtrl.Text);
                    if (selectIndex >= 0)
                    {
                        skinTabControl1.TabPages.RemoveAt(selectIndex);
                    }
                    else
                    {
                        frmPluginTabCtrl = null;
                    }
                    RemoveOpenTabPage(false);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("FrmpluginTabCtrl_FormClosed", ex);
            }
        }
        #endregion

        #region 应答接口嵌入窗体

        /// <summary>
        /// Runs when an extension form closes; it removes the tab titled like the form and then
        /// calls RemoveOpenTabPage(false).
        /// </summary>
        private void FrmExtendTabCtrl_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                IMPP.Client.Business.RaldeRiaAssistant.frmExtendTabCtrl frmExtendTabCtrl =
                        sender as IMPP.Client.Business.RaldeRiaAssistant.frmExtendTabCtrl;
                if (frmExtendTabCtrl != null)
                {
                    int selectIndex = GetSelectIndex(frmExtendTabCtrl.Text);
                    if (selectIndex >= 0)
                    {
                        skinTabControl1.TabPages.RemoveAt(selectIndex);
                    }
                    else
                    {
                        // When no tab holds the form, the transfer, edit and appraisal handlers
                        // are detached here so the closed form no longer calls into this chat
                        // form.
                        frmExtendTabCtrl.TransferEvent -= FrmExtendTabCtrl_TransferEvent;
                        frmExtendTabCtrl.EditMsgEvent -= FrmExtendTabCtrl_EditMsgEvent;
                        frmExtendTabCtrl.ShowAppraisalMsgEvent -= FrmExtendTabCtrl_ShowAppraisalMsgEvent;
                        frmExtendTabCtrl = null;
                    }
                    RemoveOpenTabPage(false);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("FrmExtendTabCtrl_FormClosed", ex);
            }
        }

        /// <summary>
        /// Close button on an extension tab: the hosted frmExtendTabCtrl is removed from
        /// _frmExtendTabCtrls before it is closed, and focus then returns to the send box.
        /// </summary>
        private void ExtendTabPage_PageCloseClick(object sender, EventArgs e)
        {
            try
            {
                TabPage tabPage = sender as TabPage;
                if (tabPage != null)
                {
                    if (tabPage != null && tabPage.Controls != null && tabPage.Controls.Count > 0)
                    {
                        IMPP.Client.Business.RaldeRiaAssistant.frmExtendTabCtrl extendTabCtrl =
                                tabPage.Controls[0] as IMPP.Client.Business.RaldeRiaAssistant.frmExtendTabCtrl;
                        if (extendTabCtrl != null)
                        {
                            _frmExtendTabCtrls.Remove(extendTabCtrl);
                            extendTabCtrl.Close();
                            extendTabCtrl = null;
                        }
                    }
                }
                ucChatSendMessageBox1.Focus();
            }
            catch (Exception ex)
            {
                Loger.Error("ExtendTabPage_PageCloseClick", ex);
            }
        }
        #region 相关事件

        /// <summary>
        /// Switches this form to the chat found for customerJid. The message, read and receipt
        /// handlers move from the old _chat to the new one, and the transfer-receipted flag moves
        /// with them.
        /// </summary>
        private void FrmExtendTabCtrl_TransferEvent(string customerJid)
        {
            try
            {
                // GetChat looks up a single chat by Jid; a null result, or a chat that is not a
                // P2PChat, leaves the current chat and its subscriptions unchanged.
                Chat customerChat = UtilsChat.GetChat(customerJid, IMPP.Helper.Utils.UtilsEnum.ChatType.kSingleChat);
                if (customerChat != null && customerChat is P2PChat)
                {
                    // The old chat loses all three handlers and has IsRaldeRiaTransferReceipted
                    // cleared before _chat is reassigned, so it stops feeding this form.
                    _chat.OnMessageProcessing -= ProccessChatMessage;
                    this._chat.ContactMsgReaded -= _chat_ContactMsgReaded;
                    this._chat.SendMsgReceipt -= _chat_SendMsgReceipt;
                    _chat.IsRaldeRiaTransferReceipted = false;
                    _chat = customerChat as P2PChat;
                    // Each handler is removed before it is added, so a chat this form already
                    // listens to does not get a second subscription.
                    _chat.OnMessageProcessing -= ProccessChatMessage;
                    _chat.OnMessageProcessing += ProccessChatMessage;
                    this._chat.ContactMsgReaded -= _chat_ContactMsgReaded;
                    this._chat.ContactMsgReaded += _chat_ContactMsgReaded;
                    this._chat.SendMsgReceipt -= _chat_SendMsgReceipt;
                    this._chat.SendMsgReceipt += _chat_SendMsgReceipt;
                    // ConsumeFormOpened is set on the new chat because _chat_SendMsgReceipt
                    // handles receipts only while the current chat has this flag.
                    _chat.ConsumeFormOpened = true;
                    _chat.IsRaldeRiaTransferReceipted = true;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("FrmExtendTabCtrl_TransferEvent", ex);
            }
        }

        /// <summary>
        /// Appends the text sent by the extension form to the end of the send box's current text,
        /// on the UI thread.
        /// </summary>
        private void FrmExtendTabCtrl_EditMsgEvent(string obj)
        {
            try
            {

                if (InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        ucChatSendMessageBox1.rtbSendMessage.Text += obj;
                    }));
                }
                else
                {
                    ucChatSendMessageBox1.rtbSendMessage.Text += obj;
                }


            }
            catch (Exception ex)
            {
                Loger.Error("FrmExtendTabCtrl_EditMsgEvent", ex);
            }
        }

        /// <summary>
        /// Shows the text as a system reminder line in the receive box, using a new ReminderMessage
        /// each time.
        /// </summary>
        private void FrmExtendTabCtrl_ShowAppraisalMsgEvent(string obj)
        {
            try
            {
                ReminderMessage reminder = new ReminderMessage();
                reminder.AppendSystemMessageReminder(BaseRtbRecvMessage, obj);
            }
            catch (Exception ex)
            {
                Loger.Error("FrmExtendTabCtrl_ShowAppraisalMsgEvent", ex);
            }
        }
        #endregion
        #endregion


        #region 消息已读

        /// <summary>
        /// Timer tick that ends a temporary notice. It hides the burn-after-reading panel and
        /// brings back panel1 only if panel1visible says it was showing. It then stops the timer so
        /// it fires once, and resets label2 to "burn-after-reading mode is on".
        /// </summary>
        private void _pathNameTooLongTimer_Tick(object sender, EventArgs e)
        {
            if (panel1visible)
            {
                panelMessageBurn.Visible = false;
                panel1.Visible = true;
            }
            else
            {
                panelMessageBurn.Visible = false;
            }
            _pathNameTooLongTimer.Enabled = false;
            label2.Text = "阅后即焚模式已开启";
        }

        /// <summary>
        /// Marks the DAL's unread records for the other user's bare Jid and the given client type
        /// as read. When a stamp is given and the receive box exists, it also updates the
        /// read-status controls for that stamp.
        /// </summary>
        private void _chat_ContactMsgReaded(string stamp, string clientType)
        {
            //标记消息状态为已读
            IMPPDAL.Instance.UpdateP2PUnreadMsgStatus(this._chat.OtherJid.getBareJid(), clientType, "");
            //消息已读反标记
            if (!string.IsNullOrEmpty(stamp) && this.BaseRtbRecvMessage != null)
            {
                UCMsgReadedStatus.SetUnreadCtrlStatus(this.rtbRecvMessage, stamp);
            }
        }

        /// <summary>
        /// If called off the UI thread, the method re-enters itself through Invoke and returns, so
        /// the steps below always run on the UI thread.
        /// </summary>
        private void _chat_SendMsgReceipt(string msgId, string stamp)
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this._chat_SendMsgReceipt(msgId, stamp);
                }));
                return;
            }

            // Receipts are handled only while a current chat exists with ConsumeFormOpened set;
            // otherwise they are dropped.
            if (_chat != null && _chat.ConsumeFormOpened)
            {
                // The stamp is saved against msgId in the DAL first, and then the fetch-back label
                // for that msgId is looked up in the receive box.
                IMPPDAL.Instance.UpdateSendMsgStamp(msgId, stamp, isFteach: true);
                UCfetchBackLabel item = UCMsgReadedStatus.GetMsgfetchBackLabel(rtbRecvMessage, msgId);
                if (item != null)
                {
                    // The read-status control is added unless the other user's Id equals
                    // CustomerCN() or ends with CustomerServiceSuffix(). Missing config, an empty
                    // CN or no user info always add it. Example: with CN "svc" and suffix "_svc",
                    // Ids "svc" and "a_svc" get no control, while "bob" does.
                    if (Config.BaseConfig == null || String.IsNullOrEmpty(Config.BaseConfig.CustomerCN()) || this.otherUserInfo == null
                                                  || (Config.BaseConfig.CustomerCN() != this.otherUserInfo.Id
                                                      && (String.IsNullOrEmpty(Config.BaseConfig.CustomerServiceSuffix())
                                                        || !this.otherUserInfo.Id.EndsWith(Config.BaseConfig.CustomerServiceSuffix()))))
                    {
                        item.MessageStamp = stamp;
                        // The label takes the stamp first, and then a status control is inserted
                        // for that stamp with isSet false.
                        UCMsgReadedStatus.InsertMsgReadedStatusCtrl(rtbRecvMessage, stamp, isSet: false);
                    }
                }
                //需要延后一些，回执会比fileMessageIdList.Add(msgId)操作更快一些,导致无法刷新消息已读未读状态
                else if (!String.IsNullOrEmpty(msgId)
                       && !String.IsNullOrEmpty(stamp)
                       && this._fileMsgInfo != null
                       && !_fileMsgInfo.ContainsKey(msgId))
                {
                    // With no label yet, the receipt is kept in _fileMsgInfo by msgId for later
                    // use. An empty id or stamp, or an id already stored, is skipped.
                    this._fileMsgInfo.Add(msgId, stamp);
                }
            }
        }
        #endregion

        #region 经过服务器端的消息处理
        /// <summary>
        /// TCP-delivered messages go to ProccessRecvMessage on the UI thread, marshalled like the
        /// other handlers.
        /// </summary>
        private void FrmP2PChat_OnTcpMessageArrived(XmppMessage obj)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    ProccessRecvMessage(obj);
                }));
            }
            else
            {
                ProccessRecvMessage(obj);
            }
        }
        #endregion

        #region TCP文件管理
        /// <summary>
        /// TCP类型连接OK，连接对象连接成功
        /// </summary>
        /// <param name="obj">发送信息</param>
        private void SenderInfo_Connected(TcpSenderInfo obj)
        {
            // Once the TCP connection succeeds, the transfer starts from the file path and size
            // carried in the sender info, and the sender object is passed along too.
            SendTcpFiles(obj.FilePath, obj.FileSize, obj);
        }

        /// <summary>
        /// TCP文件发送取消
        /// </summary>
        /// <param name="fileSendControl"></param>
        private void FileSendControl_TcpFileSendCancel(UC_FileSend fileSendControl)
        {
            // Cancelling a TCP send removes its control through fnRemoveFlow and puts focus back
            // into the message box; a null control is ignored.
            if (fileSendControl != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        fnRemoveFlow(fileSendControl);
                        this.ucChatSendMessageBox1.rtbSendMessage.Focus();
                    }));
                }
                else
                {
                    fnRemoveFlow(fileSendControl);
                    this.ucChatSendMessageBox1.rtbSendMessage.Focus();
                }
            }
        }
        #endregion

        #region 初始化技能组工作方法
        /// <summary>
        /// Runs on the BackgroundWorker thread. The three queries start as parallel tasks, and all
        /// three are waited on, so the step takes about as long as the slowest one.
        /// </summary>
        private void InitCustomerInfoWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            QuestionListEntity questionListEntity = new QuestionListEntity();// 初始化问题列表
            string customerWelcomMessage = "";// 欢迎语
            
            Task<QuestionListEntity> taskDefaultList = Task<QuestionListEntity>.Factory.StartNew(QueryDefaultGroupList);// 获取技能组信息
            Task<List<Group>> taskGroupList = Task<List<Group>>.Factory.StartNew(QueryCustomerGroupList);// 获取技能组信息
            // QueryWelcomeMsg gets a list of three empty strings as its state argument.
            Task<string> taskWelcomMsg = Task<string>.Factory.StartNew(QueryWelcomeMsg, new List<string>() { "", "", "" });// 获取欢迎语信息

            // Wait rethrows a failed task's exception as an AggregateException, which ends DoWork
            // at that point.
            taskGroupList.Wait();
            taskDefaultList.Wait();
            taskWelcomMsg.Wait();

            if (taskWelcomMsg != null && taskWelcomMsg.Status == TaskStatus.RanToCompletion)
            {
                customerWelcomMessage = taskWelcomMsg.Result;
            }
            else
            {
                customerWelcomMessage = "您好，有什么能帮到您？";
            }

            // A null default list makes questionListEntity null. The group list is then neither
            // attached to it nor stored in _customerGroups.
            if (taskDefaultList != null && taskDefaultList.Result != null)
            {
                questionListEntity = taskDefaultList.Result;
            }
            else
            {
                questionListEntity = null;
            }

            if (questionListEntity != null)
            {
                questionListEntity.Groups = taskGroupList.Result;
                _customerGroups = taskGroupList.Result;
            }

            // The result is a two-item list in fixed order, question list first and welcome text
            // second, and RunWorkerCompleted reads it by those indexes.
            e.Result = new List<object> { questionListEntity, customerWelcomMessage };
        }

        private void InitCustomerInfoWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null && e.Result is List<object>)
            {
                // The as casts turn a wrong element type into null, so the question list control
                // can be built with a null list.
                var result = (e.Result as List<object>)[0] as QuestionListEntity;
                var customerWelcomMessage = (e.Result as List<object>)[1] as string;

                // 初始化问题列表控件
                UCCustomerQuestionList ucCustomerQuestionList = new UCCustomerQuestionList(result, this, false, true);

                ucCustomerQuestionList.SendQuestion += QuestionListCtrl_SendQuestion;// 发送问题列表事件
                ucCustomerQuestionList.TransferToLaborEvent += QuestionListCtrl_TransferToLaborEvent;// 转人工事件按钮被点击
                ucCustomerQuestionList.QueryQuestionListByGroupId += QuestionListCtrl_QueryQuestionListByGroupId;// 通过技能组ID查询问题列表Task

                // 显示欢迎语
                AppendToRichTxtBox(customerWelcomMessage, null, false);

                // A null question list means the default-list query returned nothing. The user
                // gets a warning and no groups or list control appear, though the welcome text has
                // already been added.
                if (result != null)
                {
                    // 创建技能组下拉列表项
                    if (_customerGroups != null && _customerGroups.Count > 0)
                    {
                        //添加技能组信息到下拉列表内
                        foreach (Group group in _customerGroups)
                        {
                            // Groups with an empty id or name get no menu item.
                            if (!String.IsNullOrEmpty(group.GroupId) && !String.IsNullOrEmpty(group.GroupName))
                            {
                                ToolStripMenuItem newItem = new ToolStripMenuItem();
                                //ToolStripMenuItem 属性 Name 保存技能组 GroupID 属性
                                newItem.MouseDown += ToolStripMenuItemCustomerGroup_MouseDown;

                                // The MouseDown handler reads Name back to learn which group was
                                // clicked.
                                newItem.Name = group.GroupId;
                                newItem.Size = new System.Drawing.Size(148, 22);
                                newItem.Text = group.GroupName;
                                this.transferDropDownBtn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                newItem});
                            }
                        }
                        // The drop-down is shown only when it holds at least one item, so a group
                        // list whose entries all lack an id or name leaves it hidden.
                        if (this.transferDropDownBtn.DropDownItems != null && this.transferDropDownBtn.DropDownItems.Count > 0)
                        {
                            transferDropDownBtn.Visible = true;
                        }
                    }
                    // 显示新问题列表控件
                    AppendToRichTxtBox("", ucCustomerQuestionList, false);
                }
                else
                {
                    MessageBoxEx.Show("获取技能组信息失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Each click starts a new BackgroundWorker with the group id from the clicked item's Name
        /// as its argument. GetToCustomerWorker_DoWork receives that id, and the completed handler
        /// gets the outcome.
        /// </summary>
        private void ToolStripMenuItemCustomerGroup_MouseDown(object sender, EventArgs e)
        {
            try
            {
                string customerGroupId = (sender as ToolStripMenuItem).Name;
                BackgroundWorker getToCustomerBgWorker = new BackgroundWorker();
                getToCustomerBgWorker.DoWork += GetToCustomerWorker_DoWork;
                getToCustomerBgWorker.RunWorkerCompleted += GetToCustomerWorker_RunWorkerCompleted;
                getToCustomerBgWorker.RunWorkerAsync(customerGroupId);
            }
            catch (Exception ex)
            {
                Loger.Error("ToolStripMenuItemCustomerGroup_MouseDown", ex);
            }
        }
        #endregion
    }
}
