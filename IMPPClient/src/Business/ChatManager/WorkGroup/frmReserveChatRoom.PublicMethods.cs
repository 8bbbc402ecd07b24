/*
 * Partial form class for a group chat room that embeds multi-person audio and video panels, plugin
 * pages and the chat view as tabs in skinTabControl1, and reacts to the chat connection going up
 * or down. The audio/video entry points build a fresh FrmMultiAudioChatPanel, drop any older tab
 * with the same title, and select the new tab. The reconnect and connect-error handlers share the
 * userOnLine flag; the error handler hands this form's wait-for-join methods to
 * MultiplayerAVRoomUpdater as callbacks. Methods that can be called off the UI thread re-run
 * themselves through Invoke before touching controls. Other members forward file-sync events, send
 * group-card and text messages, and set control visibility from user permissions and room role.
 */
using IMPP.Client.AudioChat.ui;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.MultiAVManage;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Core;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.MultiplayerAV;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.utils;
using IMPP.UI.SkinControl;
using IMPP.Util;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    public partial class frmReserveChatRoom : frmChatRoom, IMultiplayerAVUI
    {
        #region 多人音视频相关

        /// <summary>
        /// Shrinks the form back after the side panel is no longer needed, leaving the tab control
        /// exactly 2 × BasePanelRightWidth wide when it has more than two pages, else
        /// BasePanelRightWidth wide. A minimized window is restored for the resize and minimized
        /// again afterwards, so the user's window state is kept.
        /// </summary>
        public void RestoreCurFrmSize()
        {
            try
            {
                bool isMin = false;
                if (WindowState == FormWindowState.Minimized)
                {
                    isMin = true;
                    WindowState = FormWindowState.Normal;
                }

                // A maximized video panel is taken out of full screen first, before the form is
                // made narrower.
                if (_frmMultiVideoPanel.WindowState == FormWindowState.Maximized)
                {
                    _frmMultiVideoPanel.ChangeFullScreenMode();
                }

                // Example: with 3 pages, a width of 900 and BasePanelRightWidth 250, stepValue =
                // 900 − 500 = 400. MinimumSize, the tab control and the form each lose 400, which
                // leaves the tab control at 500. With 2 pages, stepValue = 650 and the tab control
                // ends at 250.
                int stepValue = skinTabControl1.TabPages.Count > 2 ? skinTabControl1.Width - 2 * BasePanelRightWidth : skinTabControl1.Width - BasePanelRightWidth;
                // MinimumSize is lowered before Width, because the form cannot be set narrower
                // than its minimum size.
                MinimumSize = new System.Drawing.Size(MinimumSize.Width - stepValue, MinimumSize.Height);
                skinTabControl1.Width = skinTabControl1.Width - stepValue;
                Width = Width - stepValue;

                if (isMin)
                {
                    WindowState = FormWindowState.Minimized;
                }

                UCChatSendMessageBox.SetBtnMicVisible(true);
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
        /// Invoke is synchronous, so a call from a worker thread waits until the tab is built on
        /// the UI thread. Each call replaces _frmVideoWaitForJoinPanel with a new panel; the video
        /// variant passes true where AudioWaitForJoin passes false.
        /// </summary>
        public override void VideoWaitForJoin()
        {
            bool flag = InvokeRequired;
            if (flag)
            {
                base.Invoke(new Action(() =>
                {
                    VideoWaitForJoin();
                }));
                return;
            }

            _frmVideoWaitForJoinPanel = new FrmMultiAudioChatPanel(this, true, _chatRoom, true);

            // Removing the video tab and any tab titled like the new panel keeps repeated calls
            // from stacking duplicate tabs.
            RemoveTabPagesByText("多人视频");
            RemoveTabPagesByText(_frmVideoWaitForJoinPanel.Text);

            // A Form must stop being top-level before it can be added as a child control of the
            // tab page.
            _frmVideoWaitForJoinPanel.TopLevel = false;
            _frmVideoWaitForJoinPanel.ShowBorder = false;
            _frmVideoWaitForJoinPanel.Dock = DockStyle.Fill;
            _frmVideoWaitForJoinPanel.Padding = new Padding(0);
            _frmVideoWaitForJoinPanel.Show();

            // Only the video variant also sets the state on the inner panel, in addition to the
            // form-level SetMultiAVStatus call below.
            _frmVideoWaitForJoinPanel.GetPanel().SetPanelState(UCMultiAudioChat.AddInStatus.WaitForVideo);
            _frmVideoWaitForJoinPanel.LoadMemberList(false);
            _frmVideoWaitForJoinPanel.SetMultiAVStatus(UCMultiAudioChat.AddInStatus.WaitForVideo, false);

            SkinTabPage myTabPage = new SkinTabPage("多人视频");
            myTabPage.BackColor = IMPPManager.BackColor;
            myTabPage.Controls.Add(_frmVideoWaitForJoinPanel);
            myTabPage.ShowCloseButton = false;
            myTabPage.TabPageClose = false;

            this.skinTabControl1.TabPages.Add(myTabPage);

            this.skinTabControl1.SelectedIndex = this.GetSelectIndex("多人视频");
            this.skinTabControl1.SelectTab(myTabPage);

            UCChatSendMessageBox.SetBtnMicVisible(true);
        }

        /// <summary>
        /// Same flow as VideoWaitForJoin, but it stores the panel in _frmMultiAudioChatPanel and
        /// puts it in a tab with the audio title. Before adding, it removes the video tab and any
        /// tab with the new panel's text.
        /// </summary>
        public override void AudioWaitForJoin()
        {
            bool flag = InvokeRequired;
            if (flag)
            {
                base.Invoke(new Action(() =>
                {
                    AudioWaitForJoin();
                }));
                return;
            }

            _frmMultiAudioChatPanel = new FrmMultiAudioChatPanel(this, false, _chatRoom, true);

            RemoveTabPagesByText("多人视频");
            RemoveTabPagesByText(_frmMultiAudioChatPanel.Text);

            _frmMultiAudioChatPanel.TopLevel = false;
            _frmMultiAudioChatPanel.ShowBorder = false;
            _frmMultiAudioChatPanel.Dock = DockStyle.Fill;
            _frmMultiAudioChatPanel.Padding = new Padding(0);
            _frmMultiAudioChatPanel.Show();
            _frmMultiAudioChatPanel.LoadMemberList(false);
            _frmMultiAudioChatPanel.SetMultiAVStatus(UCMultiAudioChat.AddInStatus.WaitForAudio, false);

            SkinTabPage myTabPage = new SkinTabPage("多人音频");
            myTabPage.BackColor = IMPPManager.BackColor;
            myTabPage.Controls.Add(_frmMultiAudioChatPanel);
            myTabPage.ShowCloseButton = false;
            myTabPage.TabPageClose = false;

            this.skinTabControl1.TabPages.Add(myTabPage);

            this.skinTabControl1.SelectedIndex = this.GetSelectIndex("多人音频");
            this.skinTabControl1.SelectTab(myTabPage);

            UCChatSendMessageBox.SetBtnMicVisible(true);
        }

        /// <summary>
        /// 连接服务器成功后执行
        /// </summary>
        /// <param name="p_conn"></param>
        /// <param name="pSeconds"></param>
        public void OnReConnectOk(com.vision.smack.XMPPConnection p_conn, long pSeconds)
        {
            try
            {
                // userOnLine is set here and cleared by _connection_OnConnectError.
                userOnLine = true;

                if (!MediaWorker.Instance.IsConnect)
                {
                    // Connects the media worker only if it is not already connected. A port that
                    // is not a valid unsigned number makes uint.Parse throw, and the catch below
                    // logs it.
                    MediaWorker.Instance.Connect(Config.ServerInfo.MultiAVServer.IP, uint.Parse(Config.ServerInfo.MultiAVServer.Port));
                }

            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Marks the user offline. Beyond that, it acts only when the user has joined an AV room
        /// whose ChatRoomJID equals this room's bare JID.
        /// </summary>
        public void _connection_OnConnectError(int p_error_code)
        {
            userOnLine = false;

            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];

                if (room != null && room.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid())
                {
                    // The updater receives both wait-for-join methods as callbacks, _widthStep,
                    // and a flag that is true only when the tab control holds exactly two tabs.
                    MultiplayerAVRoomUpdater.NetworkDisconnected(this, room, new VoidFunctionDelegate(VideoWaitForJoin), new VoidFunctionDelegate(AudioWaitForJoin), _widthStep, this.skinTabControl1.TabCount == 2, skinTabControl1);
                }
            }
        }

        public override void RefreshAVRoomPanel(string memberJID)
        {
            // Picks the first room in the dictionary tied to this chat room's bare JID.
            // FirstOrDefault yields null when none matches, and then nothing is refreshed.
            string id = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()).Select(c => c.RoomID).FirstOrDefault();

            if (!string.IsNullOrEmpty(id))
            {
                // The object array tells the updater to add the given member JID to the room's
                // member status.
                MultiplayerAVRoomUpdater.ChangeMember(this, id, new UpdateMemberStatusDelegate(SetMultiAVMemberStatus), ucChatRoomMember1, new object[] { ChangeMemberEnum.Add, memberJID });
            }
        }

        /// <summary>
        /// Clears the AV status markers on the member list and removes both AV tabs by title.
        /// </summary>
        public void CloseMulitPanel()
        {
            RemoveMultiAVStatus(ucChatRoomMember1);
            RemoveTabPagesByText("多人音频");
            RemoveTabPagesByText("多人视频");
        }

        #endregion

        /// <summary>
        /// A failure while registering the roster listener is logged and not passed to the caller.
        /// </summary>
        public void AddRostAddedListener(com.vision.smack.MyRoster p_myRoster)
        {
            try
            {
                ucChatRoomMember1.AddRosterAddedListener(p_myRoster);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 同步删除文件
        /// </summary>
        /// <param name="fileID"></param>
        public void PublishDeleteFileCompletedEvent(string fileID)
        {
            // The event is null when nothing has subscribed, so it is raised only when there is at
            // least one handler.
            if (this.SyncDeleteFileCompletedEvent != null)
            {
                this.SyncDeleteFileCompletedEvent(fileID);
            }
        }

        /// <summary>
        /// 发布下载文件
        /// </summary>
        public void PublishDownLoadFileCompletedEvnet(string fileID, string downloadFilePath)
        {
            if (this.SyncDownLoadFileCompletedEvnet != null)
            {
                this.SyncDownLoadFileCompletedEvnet(fileID, downloadFilePath);
            }
        }

        public void ResetStartRows()
        {
            if (_frmWorkGroupFileQuery != null)
            {
                _frmWorkGroupFileQuery.ResetStartRows();
            }
        }

        /// <summary>
        /// Recommends the given chatRoom to the current room _chatRoom. The card carries a new GUID
        /// id, the current user's JID as sender, type "groupchat", and the recommended room's name
        /// and bare JID.
        /// </summary>
        public void SendGroupCardMsg(com.vision.smack.muc.ChatRoom chatRoom)
        {
            string from = IMPPManager.Instance.UserInfo.Jid;
            com.vision.smack.VirtualGroup.GroupCardMessage msg = new com.vision.smack.VirtualGroup.GroupCardMessage(Guid.NewGuid().ToString(), from, _chatRoom.ChatRoomJid.getBareJid(), "groupchat");
            msg.body = new com.vision.smack.packet.XmppMessage.Body("推荐群组：" + chatRoom.Name);
            msg.GroupCardName = chatRoom.Name;
            msg.GroupCardJid = chatRoom.ChatRoomJid.getBareJid();
            msg.Time = IMPP.Helper.Utils.UtilsDateTime.getDTimeAll(IMPP.Helper.Utils.UtilsDateTime.GetOpenfireDateTime());
            _chatRoom.SendMessage(msg);
            // The sent message also goes through MessageManager.MessageParsing, so it is handled
            // locally as well as sent to the server.
            MessageManager.MessageParsing(_chatRoom, msg, true);
        }

        public void SendTxtMsg(string content)
        {
            try
            {
                // The edit control is hidden while SendTxtMessage runs and shown again after it
                // returns; any exception is logged.
                this.ucChatSendMessageBox1.HideEditControl();
                this.SendTxtMessage(content);
                this.ucChatSendMessageBox1.ShowEditControl();
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// pluginInfo is JSON with PluginID and Url fields; null or empty input does nothing. The
        /// first UserChatTabCtrl item of the matching plugin serves as a template for the tab's
        /// name and plugin object.
        /// </summary>
        public void LoadPluginTabCtrl(string pluginInfo)
        {
            try
            {
                if (InvokeRequired)
                {
                    base.Invoke(new Action(() =>
                    {
                        LoadPluginTabCtrl(pluginInfo);
                    }));
                    return;
                }

                if (!string.IsNullOrEmpty(pluginInfo))
                {
                    dynamic info = JSON.DynamicParse(pluginInfo);

                    //取得插件内部标记,用来判断是那个插件窗体
                    dynamic pluginID = info.PluginID;
                    //取得页面地址
                    dynamic url = info.Url;

                    //通过插件内部标记比较并取得页面添加地址
                    IMPlugin plugin = PluginManager.GetInstance().GetPluginList().Find(p => p.PluginID == pluginID);

                    // Plugins that are not found, or that declare no chat tab controls, are
                    // ignored.
                    if (plugin != null && plugin.UserChatTabCtrl.Count > 0)
                    {
                        UserChatTabControlItem imPlugin = (UserChatTabControlItem)plugin.UserChatTabCtrl[0];
                        UserChatTabControlItem c = new UserChatTabControlItem();
                        bool tabCreated = false;

                        if (_frmPluginTabCtrls != null && _frmPluginTabCtrls.Count > 0)
                        {
                            // An existing tab for the same PluginID is reused: tabCreated stays
                            // true, so no second page is built or navigated, and only the focus
                            // moves back to the input box.
                            var pc = _frmPluginTabCtrls.FirstOrDefault(p => p.MainPluginObject != null && p.MainPluginObject.PluginID == pluginID);

                            if (pc != null)
                            {
                                c = pc;
                                tabCreated = true;//页面已存在
                            }
                            else
                            {
                                c = new UserChatTabControlItem()
                                {
                                    TabName = imPlugin.TabName,
                                    Name = imPlugin.TabName,
                                    Text = imPlugin.TabName,
                                    MainPluginObject = imPlugin.MainPluginObject
                                };

                                _frmPluginTabCtrls.Add(c);
                            }
                        }
                        else
                        {
                            c = new UserChatTabControlItem()
                            {
                                TabName = imPlugin.TabName,
                                Name = imPlugin.TabName,
                                Text = imPlugin.TabName,
                                MainPluginObject = imPlugin.MainPluginObject
                            };

                            _frmPluginTabCtrls.Add(c);
                        }

                        if (!tabCreated)
                        {
                            // This part runs only for a newly created plugin control. It wires the
                            // close handlers, loads the Url and hosts the control in a closable
                            // tab page.
                            AddOpenTabPage(false);

                            c.TopLevel = false;
                            // FrmpluginTabCtrl_FormClosed is attached once per new control,
                            // because reused controls skip this block.
                            c.FormClosed += new FormClosedEventHandler(FrmpluginTabCtrl_FormClosed);
                            c.ShowBorder = false;
                            c.Padding = new Padding(0);
                            c.Dock = DockStyle.Fill;

                            //导航到指定页面
                            c.CefBrowser.NavigateTo(url);

                            SkinTabPage pluginTabPage = new SkinTabPage(c.TabName);
                            pluginTabPage.ShowCloseButton = true;
                            pluginTabPage.TabPageClose = true;
                            pluginTabPage.BackColor = IMPPManager.SessionColor;
                            pluginTabPage.Padding = new Padding(0, 0, 0, 0);
                            pluginTabPage.Controls.Add(c);
                            pluginTabPage.PageCloseClick += PluginTabPage_PageCloseClick;

                            // Turns on close buttons for the whole tab control, since plugin
                            // pages, unlike the AV tabs, can be closed.
                            this.skinTabControl1.PageCloseVisble = true;

                            // The method re-enters itself on the UI thread above, so the page is
                            // normally added directly here.
                            if (InvokeRequired)
                            {
                                base.Invoke(new Action(() =>
                                {
                                    this.skinTabControl1.TabPages.Add(pluginTabPage);
                                }));
                            }
                            else
                            {
                                this.skinTabControl1.TabPages.Add(pluginTabPage);
                            }

                            this.skinTabControl1.SelectedIndex = this.GetSelectIndex(c.TabName); ;
                            this.skinTabControl1.SelectTab(pluginTabPage);

                            // The control is shown only after its page has been added and
                            // selected.
                            c.Show();
                        }

                        ucChatSendMessageBox1.Focus();
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure, including JSON parsing or browser navigation, is logged under the
                // method name and does not reach the caller.
                Loger.Error("LoadPluginTabCtrl", ex);
            }
        }

        /// <summary>
        /// After the base painting, fills everything from 30 pixels down with LineColor; the top
        /// 30-pixel strip keeps what the base painted.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle Rectclient = new Rectangle(0, 30, base.Width, base.Height);
            Brush b = new SolidBrush(IMPPManager.LineColor);
            e.Graphics.FillRectangle(b, Rectclient);
        }

        #region 权限控制

        /// <summary>
        /// Users without file-transfer permission lose the send-file menu, and dropping onto the
        /// rich text box is disabled. The AV menus are changed only once the room's extended data
        /// is ready; until then their visibility stays as it was.
        /// </summary>
        private void InitAuthority()
        {
            if (!UserAuthorityManager.HasAuthority(AuthorityName.FileTransfer))
            {
                ucChatSendFileMenu.Visible = false;
                ucChatSendMessageBox1.GetChatRichTextBox().AllowDrop = false;
            }

            if (_chatRoom != null && _chatRoom.ExtendReady)
            {
                // Interconnect groups never show the AV menus; other rooms follow the
                // configuration setting.
                if (_chatRoom.IsInterconnectGroup)
                {
                    ucMultiAudioMenu.Visible = false;
                    ucMultiVideoMenu.Visible = false;
                }
                else
                {
                    bool showMultiAv = Config.BaseConfig.IsShowMultiAV();
                    ucMultiAudioMenu.Visible = showMultiAv;
                    ucMultiVideoMenu.Visible = showMultiAv;
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads the default value of the registry key holding the http open command to find the
        /// browser executable.
        /// </summary>
        private void BrowserShow(string linkstr)
        {
            string htmlpath = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\").GetValue("").ToString();
            // Takes the text between the first character and the next quote, so a leading quote is
            // expected. Example: "C:\B\b.exe" -- "%1" gives Substring(1) = C:\B\b.exe" -- "%1",
            // the quote index is 10, and the result is C:\B\b.exe.
            if (!string.IsNullOrEmpty(htmlpath) && htmlpath.Substring(1).IndexOf("\"") > -1)
            {
                htmlpath = htmlpath.Substring(1, htmlpath.Substring(1).IndexOf("\""));
            }
            // If that executable exists, the link is started through the shell association;
            // otherwise iexplore.exe is started with the link.
            if (File.Exists(htmlpath))
            {
                Process.Start(linkstr);
            }
            else
            {
                Process.Start("iexplore.exe", linkstr);
            }
        }

        /// <summary>
        /// Only the occupant matching the current user's bare JID affects the add-member button.
        /// Admin or owner shows it, any other affiliation hides it, and other occupants leave it as
        /// it is.
        /// </summary>
        private void SetAddMemberVisible(com.vision.smack.muc.Occupant occupant)
        {
            if (occupant.Jid == this.BaseConnection.Jid.getBareJid())
            {
                var affiliation = occupant.Affiliation;
                if (affiliation == "admin" || affiliation == "owner")
                {
                    this.toolBtnMemberAdd.Visible = true;
                }
                else
                {
                    this.toolBtnMemberAdd.Visible = false;
                }
            }
        }
    }
}
