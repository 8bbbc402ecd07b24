/*
 * Public members of the one-to-one chat form, through which other parts of the client push content
 * into the window and open embedded panels. AddShowMessage and AddShowSendFileControl move onto
 * the UI thread with Invoke before calling the private display methods. The VNC, video and audio
 * openers each build a borderless child form, host it filling a closable SkinTabPage, add and
 * select that page, hook its close handlers, and return the form through an out parameter. Getters
 * and setters expose the per-conversation session objects held in vncChatObj, videoChatChatObj and
 * audioChatSession. LoadExtendTabCtrl parses a JSON tab list and reuses or creates browser tabs
 * tracked in _frmExtendTabCtrls.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using RalreRio;

using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.muc;
using com.vision.smack.VirtualGroup;
using IMPP.UI.SkinControl;

using IMPP.Client.Forms;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Common;
using IMPP.Client.Core;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.vnc;
using IMPP.Client.vnc.ui;
using IMPP.Client.VideoChat;
using IMPP.Client.VideoChat.ui;

using IMPP.Client.Business.RosterManager;
using ThoughtWorks.QRCode.Codec;
using IMPP.Client.Business.RaldeRiaAssistant;
using IMPP.Client.utils;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;
using System.Web;
using IMPP.Util.Log;
using Utilities.Lib.Base;
using IMPP.Client.AudioChat.ui;
using IMPP.Client.AudioChat;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    /// <summary>
    /// 用于个人聊天
    /// </summary>
    public partial class frmP2PChat : frmChatBase
    {

        #region [公开方法]

        /// <summary>
        /// 插入截取图
        /// </summary>
        /// <param name="imageFilePath">截图路径</param>
        public void InsertCaptureImage(string imageFilePath)
        {
            // Only Img.FullName from the wrapper is used. Focusing first makes SelectionStart
            // refer to the send box caret, so the image lands where the user was typing; the
            // second Focus returns input to the box.
            SelectFaceArgs selectFaceArgs = new SelectFaceArgs(new ImageEntity(imageFilePath));
                rtbSendMessage.Focus();
                this.rtbSendMessage.InsertImage(selectFaceArgs.Img.FullName,
                                                rtbSendMessage.SelectionStart);
                rtbSendMessage.Focus();
        }

        /// <summary>
        /// 显示消息的详细信息(供第三方调用)
        /// </summary>
        /// <param name="xmppMessage">xmpp消息</param>
        public void AddShowMessage(XmppMessage xmppMessage)
        {
            // InvokeRequired is true when the call comes from a thread other than the form's, such
            // as a network callback. Invoke blocks until addShowMessage has run on the UI thread,
            // and the return stops it from running a second time.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => addShowMessage(xmppMessage)));
                return;
            }
            addShowMessage(xmppMessage);
        }

        /// <summary>
        /// 供外部使用的发送消息后显示文件的方法 *
        /// </summary>
        /// <param name="fileArgs"></param>
        /// <param name="xmppMessage"></param>
        public void AddShowSendFileControl(FileTransferArgs fileArgs, XmppMessage xmppMessage)
        {
            // Same marshalling pattern as AddShowMessage, so callers on any thread can add the
            // file-transfer control.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => addSendFileControl(fileArgs, xmppMessage)));
                return;
            }
            addSendFileControl(fileArgs, xmppMessage);
        }

        /// <summary>
        /// 临时文件传输消息
        /// </summary>
        /// <param name="message"></param>
        public void appendMessage(string message)
        {
            // panel1 and label1 form a notice strip for transfer messages; hideMessagePanel hides
            // the strip again.
            panel1.Visible = true;
            label1.Text = message;
        }

        /// <summary>
        /// 打开vnc连接窗口
        /// </summary>
        public void openVncPanel(out FrmVncPanel vncPanel)
        {
            //1.1.new frmVncPanel
            vncPanel = new FrmVncPanel();
            // A Form must have TopLevel set to false before it can be added as a child control;
            // WinForms throws if a top-level form is added to a control collection.
            vncPanel.TopLevel = false;
            // Hooking FormClosed lets this form react when the VNC panel closes itself rather than
            // through the tab's close button.
            vncPanel.FormClosed += vncPanel_FormClosed;

            vncPanel.ShowBorder = false;
            vncPanel.Dock = DockStyle.Fill;
            vncPanel.Padding = new Padding(0);

            vncPanel.Show();

            //1.2.new tabPage
            SkinTabPage tabPage = new SkinTabPage(vncPanel.Text);
            tabPage.TabPageClose = true;
            tabPage.BackColor = IMPPManager.SessionColor;
            tabPage.Controls.Add(vncPanel);

            this.skinTabControl1.TabPages.Add(tabPage);
            // GetSelectIndex finds the index by tab title. SelectTab then activates the page
            // object itself, so the new page is shown even if another tab has the same title.
            this.skinTabControl1.SelectedIndex = GetSelectIndex(vncPanel.Text);
            this.skinTabControl1.SelectTab(tabPage);
            // The tab close button is handled separately from the panel's own FormClosed event, so
            // both close routes are covered.
            tabPage.PageCloseClick += tabPage_VncPanelClick;
        }

        /// <summary>
        /// 返回对方用户信息
        /// </summary>
        /// <returns></returns>
        public UserInfo getOtherUserInfo()
        {
            return otherUserInfo;
        }

        /// <summary>
        /// 返回vnc连接对象
        /// </summary>
        /// <returns></returns>
        public VncChatObj getVncObj()
        {
            return this.vncChatObj;
        }

        /// <summary>
        /// 隐藏panel
        /// </summary>
        public void hideMessagePanel()
        {
            this.panel1.Visible = false;
        }

        /// <summary>
        /// 显示视频拒绝消息
        /// </summary>
        /// <param name="msg">视频拒绝的消息</param>
        public void showVideoMessage(string msg)
        {
            // Both times come from the same server-time value: sendTime is the display form, and
            // message.Time is the full form stored with the record.
            DateTime timesp = UtilsDateTime.GetOpenfireDateTime();
            string sendTime = UtilsDateTime.getDTime(timesp);

            string localRes = msg;
            DisplayMessage("", sendTime, ConfigSystemManager.ChatForm_UserName_Color, localRes, "");

            // The notice is also stored as a history record from this user to the other party,
            // with a null message id and type "FILE_RECV_REJECT", so it shows up again when the
            // history is reloaded.
            XmppMessage message = new XmppMessage(null, _chat.myJid.ToString(), _chat.OtherJid.ToString(), "FILE_RECV_REJECT");
            message.Time = UtilsDateTime.getDTimeAll(timesp);
            message.body.text = localRes;
            MessageManager.SaveVideMsgChat(_chat, message);
        }

        /// <summary>
        /// Returns the current video session object; setVideoChatObj replaces it, and the two are
        /// the only accessors for videoChatChatObj.
        /// </summary>
        public VideoChatObj getVideoChatObj()
        {
            return videoChatChatObj;
        }

        public void setVideoChatObj(VideoChatObj obj)
        {
            this.videoChatChatObj = obj;
        }

        public void openVideoChatPanel(out FrmVideoChatPanel videoChatPanel)
        {
            //1.1.new frmVideoChatPanel
            videoChatPanel = new FrmVideoChatPanel();
            videoChatPanel.TopLevel = false;

            videoChatPanel.FormClosed += videoChatPanel_FormClosed;

            videoChatPanel.ShowBorder = false;
            videoChatPanel.Dock = DockStyle.Fill;
            videoChatPanel.Padding = new Padding(0);

            videoChatPanel.Show();

            //1.2.new tabPage
            SkinTabPage tabPage = new SkinTabPage(videoChatPanel.Text);
            tabPage.TabPageClose = true;
            tabPage.BackColor = IMPPManager.SessionColor;
            tabPage.Controls.Add(videoChatPanel);

            this.skinTabControl1.TabPages.Add(tabPage);
            this.skinTabControl1.SelectedIndex = GetSelectIndex(videoChatPanel.Text);
            this.skinTabControl1.SelectTab(tabPage);
            tabPage.PageCloseClick += tabPage_VideoChatPanelClick;
        }

        /// <summary>
        /// 获取当前语音会话
        /// </summary>
        /// <returns></returns>
        public AudioChatSession getAudioChatSession()
        {
            return this.audioChatSession;
        }

        /// <summary>
        /// 设置会话
        /// </summary>
        public void setAudioChatSession(AudioChatSession session)
        {
            this.audioChatSession = session;
        }

        /// <summary>
        /// 打开语音
        /// </summary>
        public void openAudioChatPanel(out FrmAudioChatPanel audioChatPanel)
        {
            //1.1.new 
            audioChatPanel = new FrmAudioChatPanel(_chat.OtherJid.getBareJid());
            // Unlike the VNC and video panels, the audio panel is created with the other party's
            // bare JID, which has the resource part stripped.
            audioChatPanel.TopLevel = false;

            audioChatPanel.FormClosed += audioChatPanel_FormClosed;

            audioChatPanel.ShowBorder = false;
            audioChatPanel.Dock = DockStyle.Fill;
            audioChatPanel.Padding = new Padding(0);

            audioChatPanel.Show();

            //1.2.new tabPage
            SkinTabPage tabPage = new SkinTabPage(audioChatPanel.Text);
            tabPage.TabPageClose = true;
            tabPage.BackColor = IMPPManager.SessionColor;
            tabPage.Controls.Add(audioChatPanel);

            this.skinTabControl1.TabPages.Add(tabPage);
            this.skinTabControl1.SelectedIndex = GetSelectIndex(audioChatPanel.Text);
            this.skinTabControl1.SelectTab(tabPage);
            tabPage.PageCloseClick += tabPage_AudioChatPanelClick;
        }
        public void OnOtherUserOffline()
        {
            // Nothing happens when no audio call is active. Otherwise the call is hung up and the
            // session is removed from the dispatcher by the other user's Jid; audioChatSession
            // itself is left set.
            if (this.audioChatSession != null)
            {
                this.audioChatSession.OnAVHangedUp();
                AudioChatDispatcher.GetInstance().RemoveAVChatSession(otherUserInfo.Jid);
            }
        }

        public static void OnAddRosterCompleted(string jid)

        {
            // This is a static event, so one handler list serves every chat window. The null check
            // skips raising it when nothing is subscribed, and the second argument is always null.
            if (OnAddRoster != null)
            {
                OnAddRoster(jid, null);
            }
        }



        public void SendGroupCardMsg(ChatRoom chatRoom)
        {
            string myJid = IMPPManager.Instance.UserInfo.Jid;

            // A new GUID gives each group card its own message id, and type "chat" marks it as a
            // one-to-one message addressed to the other user.
            var xmppMessage = new GroupCardMessage(
                Guid.NewGuid().ToString(), //tag消息ID
                myJid, //发送者id
                otherUserInfo.Jid,
                "chat"
            );

            // The body carries a fixed prefix plus the room name as readable text. The name and
            // bare room JID also travel in dedicated fields that the receiving client can use.
            xmppMessage.body = new XmppMessage.Body("推荐群组：" + chatRoom.Name);
            xmppMessage.GroupCardName = chatRoom.Name;
            xmppMessage.GroupCardJid = chatRoom.ChatRoomJid.getBareJid();

            xmppMessage.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());

            // The message is sent first, then saved to local history as sent by myUserInfo, then
            // rendered in the receive box.
            _chat.SendMessage(xmppMessage);
            this.SaveMessage(xmppMessage, myUserInfo);

            // The callback draws the sender heading using this user's own Jid. A line break is
            // appended only when InsertGroupCardMessage reports that it inserted the card.
            if (InsertGroupCardMessage(BaseRtbRecvMessage, xmppMessage, () =>
            {
                base.DisplayChatTitle(new Jid( myJid), xmppMessage); //显示自己发送的记录
            }))
                BaseRtbRecvMessage.AppendText("\r\n");
        }

        /// <summary>
        /// 加载扩展项显示表格
        /// </summary>
        /// <param name="extendTabJson"></param>
        /// <returns></returns>
        public bool LoadExtendTabCtrl(string extendTabJson)
        {
            try
            {
                // isExist becomes true if any entry matched a tab that is already open. Example:
                // with two entries, where the first shares a title with an open tab and the second
                // is new, the method returns true and only the second gets a page.
                bool isExist = false;
                if (!string.IsNullOrEmpty(extendTabJson))
                {
                    // A null or empty string, a null parse result, or an empty tabCtrl array all
                    // skip the loop and return false.
                    RaldeRiaTransferMsg msgObj = JSON.parse<RaldeRiaTransferMsg>(extendTabJson, false);
                    if (msgObj != null && msgObj.tabCtrl != null && msgObj.tabCtrl.Length > 0)
                    {
                        foreach (RaldeRiaTabCtrlInfo ctrl in msgObj.tabCtrl)
                        {
                            var frmExtendTabCtrl = new frmExtendTabCtrl();
                            bool isCurrentExist = false;
                            // An empty title falls back to a default label, which is then used
                            // both for matching and as the tab text.
                            string frmText = !string.IsNullOrEmpty(ctrl.title) ? ctrl.title : "扩展项";
                            if (_frmExtendTabCtrls != null && _frmExtendTabCtrls.Count > 0)
                            {
                                // A match on either title or URL counts as existing. Such an entry
                                // reuses the tracked form and opens no new page.
                                var tmpFrmExtendTabCtrl = _frmExtendTabCtrls.FirstOrDefault(p => p.TabName == frmText || p.TabUrl == ctrl.url);
                                if (tmpFrmExtendTabCtrl != null)
                                {
                                    frmExtendTabCtrl = tmpFrmExtendTabCtrl;
                                    isExist = true;
                                    isCurrentExist = true;
                                }
                                else
                                {
                                    frmExtendTabCtrl = new frmExtendTabCtrl()
                                    {
                                        TabName = frmText,
                                        TabUrl = ctrl.url
                                    };
                                    // Each new form is recorded in _frmExtendTabCtrls before its
                                    // page is built, so later entries in the same call, and later
                                    // calls, can match it.
                                    _frmExtendTabCtrls.Add(frmExtendTabCtrl);
                                }
                            }
                            else
                            {
                                frmExtendTabCtrl = new frmExtendTabCtrl()
                                {
                                    TabName = frmText,
                                    TabUrl = ctrl.url
                                };
                                _frmExtendTabCtrls.Add(frmExtendTabCtrl);
                            }

                            //当前没有已创建相同标签和url的选项卡，则重新加载一个
                            if (!isCurrentExist)
                            {
                                AddOpenTabPage(false);

                                // Child-form setup mirrors the VNC panel. The browser is pointed
                                // at the URL before the form is shown.
                                frmExtendTabCtrl.TopLevel = false;
                                frmExtendTabCtrl.FormClosed += FrmExtendTabCtrl_FormClosed;
                                frmExtendTabCtrl.TransferEvent += FrmExtendTabCtrl_TransferEvent;
                                frmExtendTabCtrl.EditMsgEvent += FrmExtendTabCtrl_EditMsgEvent;
                                frmExtendTabCtrl.ShowAppraisalMsgEvent += FrmExtendTabCtrl_ShowAppraisalMsgEvent;
                                frmExtendTabCtrl.ShowBorder = false;
                                frmExtendTabCtrl.Padding = new Padding(0);
                                frmExtendTabCtrl.Dock = DockStyle.Fill;
                                frmExtendTabCtrl.CefBrowser.NavigateTo(ctrl.url);

                                var extendTabPage = new SkinTabPage(frmText);
                                extendTabPage.ShowCloseButton = true;
                                extendTabPage.TabPageClose = true;
                                extendTabPage.BackColor = IMPPManager.SessionColor;
                                extendTabPage.Padding = new Padding(0, 0, 0, 0);
                                extendTabPage.Controls.Add(frmExtendTabCtrl);
                                extendTabPage.PageCloseClick += ExtendTabPage_PageCloseClick;

                                skinTabControl1.PageCloseVisble = true;
                                // Only TabPages.Add is marshalled to the UI thread; the selection
                                // and Show calls that follow run on the calling thread.
                                if (this.InvokeRequired)
                                {
                                    this.Invoke(new Action(() =>
                                    {
                                        skinTabControl1.TabPages.Add(extendTabPage);
                                    }));
                                }
                                else
                                {
                                    skinTabControl1.TabPages.Add(extendTabPage);
                                }
                                // For a new form, TabName equals frmText, so the index lookup uses
                                // the title just given to the page.
                                this.skinTabControl1.SelectedIndex = GetSelectIndex(frmExtendTabCtrl.TabName);
                                this.skinTabControl1.SelectTab(extendTabPage);
                                frmExtendTabCtrl.Show();
                            }

                        }


                        // Focus returns to the send box once after all entries are handled, even
                        // when every entry matched an existing tab.
                        this.ucChatSendMessageBox1.Focus();
                    }
                }
                return isExist;
            }
            catch (Exception ex)
            {
                // Any exception is logged and the method returns false. Tabs added earlier in the
                // loop stay open.
                Loger.Error("LoadExtendTabCtrl", ex);
                return false;
            }
        }

        #endregion


    }
}
