/*
 * Runs the group chat window's toolbar, startup and shutdown, and its input handlers. On load it
 * colours the controls, sets the send font and reads the user's own affiliation to show the
 * management buttons. It also adds plugin toolbar buttons and the group's bound-plugin menu,
 * replays queued read receipts and starts a thread that shows unread messages. Plugin buttons are
 * filtered by the group's extend keys, and the task plugin's buttons also carry a JSON description
 * of the group wrapped in XML. On close the form detaches handlers, leaves or drops any
 * multi-party audio/video room tied to this group, and closes the AV panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using com.vision.smack;
using com.vision.smack.muc;
using Utilities.Lib.Base.NLog;

using IMPP.Client.Business;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.MessageManage;
using IMPP.Client.Business.MessageManage.Classes;
using IMPP.Client.Business.MultiAVManage;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Common;
using IMPP.Interface;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using IMPP.Helper;

using SkinControl = IMPP.UI.SkinControl;

using IMPP.Client.AudioChat;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.AudioChat.ui;
using RalreRio;

using IMPP.Client.Controls.Classes;
using IMPP.Client.Controls;
using System.Web.Script.Serialization;

namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    public partial class frmReserveChatRoom : IMPP.Client.Business.ChatManager.BaseControl.frmChatRoom, IMultiplayerAVUI
    {
        /// <summary>
        /// 绑定第三方插件的bb
        /// </summary>
        /// <param name="occupant"></param>
        private void InitPluginMenu(Occupant occupant)
        {
            //在线应用
            List<Core.Plugins.Manager.IMPlugin> PluginList = Core.Plugins.Manager.PluginManager.GetInstance().GetPluginList();

            // The list can be null, in which case no plugin toolbar buttons are added, but the
            // bound-plugin menu and the event subscriptions below still run.
            if (PluginList != null)
            {
                for (int i = 0; i < PluginList.Count; i++)
                {
                    //显示在工具栏中的按钮
                    //临时聊天室也能显示
                    ArrayList btnItems = PluginList[i].GroupChatToolbar;
                    // Each toolbar entry is cast straight to GroupChatToolItem, so every element
                    // of the plugin's GroupChatToolbar list is expected to be of that type.
                    for (int j = 0; j < btnItems.Count; j++)
                    {
                        Core.Plugins.Manager.GroupChatToolItem item = (Core.Plugins.Manager.GroupChatToolItem)btnItems[j];
                        // A button is shown only when the group has every extend key the item
                        // lists as a condition; see IsNeed.
                        if (IsNeed(item, _chatRoom.Extend.Extends))
                        {
                            // TransferData is set on the item before the button is requested, so
                            // the button built next is made from an item that already holds this
                            // group's data.
                            item.TransferData = GetTransferData(item, _chatRoom.Extend.Extends);
                            var tolstripBtn = item.GetToolStripButtonInstance(_chatRoom);
                            // Buttons are matched by Name, so a plugin button already in the
                            // toolbar is not added a second time.
                            if (tolstripBtn != null &&
                                !tspMenu.Items.ContainsKey(tolstripBtn.Name))
                            {
                                this.tspMenu.Items.Add(tolstripBtn);
                            }
                        }
                    }
                }
            }

            //已接入应用
            InitGroupOwnPluginMenu();

            // The load and unload requests from the plugin manager are routed to this form's own
            // handlers so its toolbar can follow plugin changes while it is open.
            Core.Plugins.Manager.PluginManager.GetInstance().AskLoadPlugin += new Core.Plugins.Manager.PluginManagerEventHandler(frmReserveChatRoom_AskLoadPlugin);
            Core.Plugins.Manager.PluginManager.GetInstance().AskUnloadPlugin += new Core.Plugins.Manager.PluginManagerEventHandler(frmReserveChatRoom_AskUnloadPlugin);

            // The extend manager raises this for any chat room, so the handler below checks that
            // the room is this window's room before changing the AV menus.
            WorkGroupExtendManager.GetInstance().LoadExtendCompleted += FrmReserveChatRoom_LoadExtendCompleted;
            this.FormClosing += new FormClosingEventHandler(Plugin_FormClosing);
        }

        /// <summary>
        /// Rebuilds the bound-plugin menu after the group's extend data arrives, then sets the
        /// multi-party audio/video menu visibility for this room only.
        /// </summary>
        private void FrmReserveChatRoom_LoadExtendCompleted(ChatRoom chatRoom)
        {
            // Runs before the room check, so any room's extend completion can add the bound-plugin
            // menu here; InitGroupOwnPluginMenu adds it at most once.
            InitGroupOwnPluginMenu();
            // Rooms are compared by bare JID, and all four objects must be non-null before the
            // comparison.
            if (chatRoom != null && _chatRoom != null && _chatRoom.ChatRoomJid != null && chatRoom.ChatRoomJid != null
                && _chatRoom.ChatRoomJid.getBareJid() == chatRoom.ChatRoomJid.getBareJid())
            {
                // Interconnect groups always hide both AV menus. Other groups follow the global
                // IsShowMultiAV setting, which can undo the hiding done during load.
                if (chatRoom.IsInterconnectGroup)// 跨服务器属性
                {
                    ucMultiAudioMenu.Visible = false;
                    ucMultiVideoMenu.Visible = false;
                }
                else
                {
                    var isShow = Config.BaseConfig.IsShowMultiAV();
                    ucMultiAudioMenu.Visible = isShow;
                    ucMultiVideoMenu.Visible = isShow;
                }
            }
        }

        /// <summary>
        /// 已绑定的插件bb 固定写死的菜单项
        /// </summary>
        private void InitGroupOwnPluginMenu()
        {
            // PluginMenu starts as null, and Contains(null) is false, so the first call proceeds.
            // Later calls return here once the menu is in the toolbar, which keeps repeated calls
            // from load and extend completion from adding a second menu.
            if (tspMenu.Items.Contains(PluginMenu))
            {
                return;
            }
            // If the group has no bound plugins, no menu is created and PluginMenu stays as it
            // was.
            List<IMPlugin> PluginList = IMPP.Client.Business.WorkGroupManage.GroupPluginHandler.GetInstance().GetGroupPluginMenuList(_chatRoom);

            if (PluginList == null || PluginList.Count == 0)
            {
                return;
            }

            //这里添加一个toolbar把已绑定的应用放进来 
            PluginMenu = new UCGroupPluginMenu();
            PluginMenu.Text = "已接入应用";
            PluginMenu.ToolTipText = "已接入应用";

            // LoadMenu fills the new menu from this room before the menu is placed in the toolbar.
            PluginMenu.LoadMenu(_chatRoom);
            this.tspMenu.Items.Add(PluginMenu);
        }


        /// <summary>
        /// Builds the payload a plugin button carries. For any plugin other than "plugins.task"
        /// (compared without case) it returns an empty string.
        /// </summary>
        private string GetTransferData(Core.Plugins.Manager.GroupChatToolItem toolItem, Dictionary<string, string> chatRoomExtends)
        {
            if (!toolItem.MainPluginObject.PluginID.ToUpper().Equals("plugins.task".ToUpper()))
            {
                return string.Empty;
            }
            // Condition holds the extend keys the item requires; their values are copied into the
            // payload after the fixed group fields.
            List<string> extendKeys = toolItem.Condition;

            Dictionary<string, string> dicOption = new Dictionary<string, string>();

            // These fixed keys are added with Add, so a condition key with the same name as one of
            // them, such as "groupId", makes the later Add throw ArgumentException.
            dicOption.Add("user", IMPPManager.Instance.Connection.Jid.getBareJid());
            dicOption.Add("groupId", _chatRoom.Extend.RoomJid);
            dicOption.Add("groupName", _chatRoom.Name);
            dicOption.Add("groupDesc", _chatRoom.description);
            dicOption.Add("groupType", "workgroup");

            dicOption.Add("groupCreator", _chatRoom.OwnerJid);
            dicOption.Add("groupCreateDate", _chatRoom.Extend.CreationDate);
            dicOption.Add("groupHeadImg", _chatRoom.Extend.Portrait);
            dicOption.Add("groupMemberLimit", _chatRoom.Extend.MemberLimit.ToString());

            // Keys missing from the room's extends are skipped rather than added with an empty
            // value. Example: Condition ["dept","proj"] with extends {dept:"A"} adds only dept.
            if (extendKeys != null && extendKeys.Count > 0)
            {
                foreach (var key in extendKeys)
                {
                    if (chatRoomExtends.ContainsKey(key))
                    {
                        dicOption.Add(key, chatRoomExtends[key]);
                    }
                }
            }

            JavaScriptSerializer js = new JavaScriptSerializer();
            // The single dictionary is wrapped in a list, so the JSON is an array holding one
            // object, e.g. [{"user":"...","groupId":"...",...}].
            var list = new List<Dictionary<string, string>> { dicOption };
            var jsonStr = js.Serialize(list);

            // The JSON goes in ConvertContent of a ConvertInfo serialized to XML. ConvertType gets
            // a new GUID on every call, so two calls for the same item never return the same
            // string.
            return CommonTools.XMLSerialize<ConvertInfo>(new ConvertInfo()
            {
                OptType = toolItem.OptType,
                ConvertType = Guid.NewGuid().ToString(),
                OptPcUrl = toolItem.OptPcUrl,
                ConvertContent = jsonStr
            });
        }

        /// <summary>
        /// Decides whether a toolbar item applies to this group. It returns true when the item has
        /// no conditions; otherwise every condition key must be present in the extends, and only
        /// the keys are checked, not their values.
        /// </summary>
        private bool IsNeed(GroupChatToolItem item, Dictionary<string, string> chatRoomExtends)
        {
            if (item.Condition == null || item.Condition.Count == 0)
            {
                return true;
            }

            // With conditions present but no extends at all, the item is always rejected. Example:
            // Condition ["a"] with null or empty extends gives false.
            if (chatRoomExtends == null || chatRoomExtends.Count == 0)
            {
                return false;
            }

            // The first missing key decides the result. Example: Condition ["a","b"] with extends
            // {a:"1"} returns false at "b".
            foreach (string key in item.Condition)
            {
                if (!chatRoomExtends.ContainsKey(key))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Removes the toolbar button whose Name equals the plugin ID, ignoring case. Items that
        /// are not ToolStripButton, such as the bound-plugin menu, are skipped.
        /// </summary>
        private void RemovePluginMenu(string pluginID)
        {
            foreach (Object obj in tspMenu.Items)
            {
                System.Windows.Forms.ToolStripButton btn = obj as System.Windows.Forms.ToolStripButton;
                if (null == btn)
                {
                    continue;
                }

                if (btn.Name.Equals(pluginID, StringComparison.OrdinalIgnoreCase))
                {
                    tspMenu.Items.Remove(btn);
                    // The loop stops after the first match, so at most one button is removed per
                    // call.
                    break;
                }
            }
        }

        /// <summary>
        /// Adds a button for every toolbar item of the plugin. Unlike InitPluginMenu, it does not
        /// apply IsNeed, set TransferData or check for a button with the same name.
        /// </summary>
        private void AddPluginMenu(Core.Plugins.Manager.IMPlugin plugin)
        {
            ArrayList btnItems = plugin.GroupChatToolbar;
            for (int i = 0; i < btnItems.Count; i++)
            {
                Core.Plugins.Manager.GroupChatToolItem item = (Core.Plugins.Manager.GroupChatToolItem)btnItems[i];
                this.tspMenu.Items.Add(item.GetToolStripButtonInstance(_chatRoom));
            }
        }

        /// <summary>
        /// Expose the form's send box and its multi-party AV panels; the panels may be null when
        /// not open, and only the audio panel can be replaced from outside.
        /// </summary>
        public UCChatSendMessageBox UCChatSendMessageBox
        {
            get { return this.ucChatSendMessageBox1; }
        }

        public frmMultiVideoPanel MultiVideoPanel
        {
            get { return this._frmMultiVideoPanel; }
        }

        public IMPP.Client.AudioChat.ui.FrmMultiAudioChatPanel VideoWaitForJoinPanel
        {
            get { return this._frmVideoWaitForJoinPanel; }
        }

        public IMPP.Client.AudioChat.ui.FrmMultiAudioChatPanel MultiAudioChatPanel
        {
            get { return this._frmMultiAudioChatPanel; }
            set { this._frmMultiAudioChatPanel = value; }
        }

        /// <summary>
        /// Stays null until InitGroupOwnPluginMenu finds bound plugins for this group.
        /// </summary>
        public IMPP.Client.Controls.UCGroupPluginMenu PluginMenu { get; set; }

        public event SyncDeleteFileHandler SyncDeleteFileCompletedEvent;

        public event SyncDownLoadFileHandler SyncDownLoadFileCompletedEvnet;

        /// <summary>
        /// Sets up the window on first show; the order matters because role flags and toolbar
        /// buttons set here are read by later steps.
        /// </summary>
        private void frmReserveChatRoom_Load(object sender, EventArgs e)
        {
            //工具栏背景色
            this.tspMenu.BackColor = System.Drawing.Color.FromArgb(238, 236, 236);

            //窗口背景色
            this.skinTabControl1.BackColor = IMPPManager.SessionColor;
            this.rtbRecvMessage.BackColor = IMPPManager.SessionColor;
            this.panelMessage.BackColor = IMPPManager.SessionColor;
            this.skinPanel5.BackColor = IMPPManager.SessionColor;
            this.splitContainer1.BackColor = IMPPManager.SessionColor;

            //分割线色
            this.skinPnlQueryBorder.BackColor = IMPPManager.LineColor;
            this.skinPanel3.BackColor = IMPPManager.LineColor;
            this.splitContainerIn.BackColor = IMPPManager.LineColor;
            this.pnlToolStript.BackColor = IMPPManager.LineColor;
            this.splitContainerIn.Panel2.BackColor = IMPPManager.LineColor;
            this.skinTabControl1.HeadBottomLineColor = IMPPManager.LineColor;

            //发送消息字体设置
            ConfigSystemModel configSystemModel = ConfigSystemManager.GetSettingsInstance;
            // With no settings object the send box keeps its designer font and colour.
            if (configSystemModel != null)
            {
                string nf = configSystemModel.Font;
                float nfSize = configSystemModel.Size;
                string nfStyle = configSystemModel.FontStyle;
                System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular;
                if (!string.IsNullOrEmpty(nfStyle))
                {
                    // Enum.Parse accepts a single name or a comma-separated list, e.g. "Bold,
                    // Italic" gives both flags; a name that does not parse throws out of Load.
                    fontStyle = (FontStyle)System.Enum.Parse(typeof(System.Drawing.FontStyle), nfStyle);
                }
                System.Drawing.Font font_ = new System.Drawing.Font(nf, nfSize, fontStyle);
                this.ucChatSendMessageBox1.GetChatRichTextBox().Font = font_;
                // The colour is read as an HTML colour string, such as "#FF0000" or a named
                // colour.
                System.Drawing.Color color_ = System.Drawing.ColorTranslator.FromHtml(configSystemModel.Color);
                this.ucChatSendMessageBox1.GetChatRichTextBox().ForeColor = color_;
            }
            _isShowAcctNo = Config.BaseConfig.IsShowUserTrait();
            this.ucChatRoomMember1.MemberChangeEvent += new MemberChangeHandler(ucChatRoomMember1_MemberChangeEvent);
            this.ucChatRoomMember1.MemberListLoaded += new EventHandler(ucChatRoomMember1_MemberListLoaded);

            //事件绑定
            GroupMemberManager.MessageVerifyList += new GroupMemberManager.MessageVerifyListHandler(OnMessageVerifyList);

            // The member list loads here; its MemberListLoaded event, hooked just above, later
            // applies AV status and member rights.
            this.ucChatRoomMember1.Load(_chatRoom, false);

            //显示群公告
            this.ucGroupNotice1.Init();
            toolBtnMemberAdd.Visible = false;

            // The user's own occupant entry is looked up by bare JID; if it is missing, both role
            // flags stay false and the add-member button stays hidden.
            Occupant occupant = (Occupant)_chatRoom.Occupants[this.BaseConnection.Jid.getBareJid()];
            if (occupant != null)
            {
                // An owner is also a manager: "owner" sets both flags and "admin" sets only the
                // manager flag, and either one shows the add-member button.
                if (occupant.Affiliation == "owner")
                {
                    _isOwner = true;
                }
                if (occupant.Affiliation == "owner" || occupant.Affiliation == "admin")
                {
                    _isManagerRole = true;
                    toolBtnMemberAdd.Visible = true;
                }
            }

            //多人音视频的定制需求 在这里还有语音按钮是不需要的
            this.ucMultiAudioMenu.Visible = false;
            // Both AV menus start hidden; FrmReserveChatRoom_LoadExtendCompleted may show them
            // later for this room.
            this.ucMultiVideoMenu.Visible = false;
            //我的部门群和我的群不能退群
            if (_chatRoom.IsParentGroup)
            {
                // Parent groups get no exit or settings button and skip plugin buttons entirely,
                // because InitPluginMenu runs only in the else branch.
                toolBtnExit.Visible = false;
                toolBtnWorkGroupSet.Visible = false;
            }
            else
            {
                //绑定第三方插件的bb
                InitPluginMenu(occupant);
            }

            try
            {
                // Puts the exit button into the toolbar if it is not there yet; any error from
                // this is swallowed so Load continues.
                if (!this.tspMenu.Items.Contains(this.toolBtnExit))
                {
                    this.tspMenu.Items.Add(this.toolBtnExit);
                }
            }
            catch
            {
            }

            #region 启用消息回执功能
            try
            {
                // Read receipts queued on the room before the window opened are replayed as if
                // they came from the "pc" source, then the queue is cleared so they are not
                // replayed again.
                if (_chatRoom != null
                    && _chatRoom.ReadedSyncList != null
                    && _chatRoom.ReadedSyncList.Count > 0)
                {
                    foreach (string message in _chatRoom.ReadedSyncList)
                    {
                        _chatRoom_ContactMsgReaded(message, "pc");
                    }
                    _chatRoom.ReadedSyncList.Clear();
                }
            }
            catch
            {
            }

            #endregion

            // The receipt handlers are attached and unread messages are fetched on a separate
            // thread, so Load does not wait for them; the queued receipts above are handled before
            // this live handler exists.
            new Thread(() =>
            {
                _chatRoom.SendMsgReceipt += _chatRoom_SendMsgReceipt;
                _chatRoom.ContactMsgReaded += _chatRoom_ContactMsgReaded;
                ShowUnreadMessage(_chatRoom, new ShowLastMessageCallBack(ShowLastMessageCompleted), _isShowAcctNo);
            }).Start();

            this.ucChatSendMessageBox1.Select();

            //聊天记录背景 群名称标题栏背景
            this.lblGroupName.BackColor = this.BackColor;

            // The file-manage icon switches to its red image when the group has new shared files.
            if (WorkGroupFileShareManager.GetInstance().HasNewGroupFile(_chatRoom.ChatRoomJid.getBareJid()))
            {
                this.ucFileManage1.Image = ResManager<Image>.Resource("toolBtnFileManageRed");
            }

            // The read-burn option is hidden in this window.
            this.ucChatSendMessageBox1.HideReadBurn();

            // KeyPreview lets the form's KeyDown handler see Esc and Ctrl+W before the focused
            // child control does.
            this.KeyPreview = true;

            LoadMultiplayerAVRoom();

            ucChatSendFileMenu.frmParent = this;

            // When the form has no title yet, the group's name is fetched from the MUC service. A
            // null result or an exception is only logged, and the title stays empty.
            if (string.IsNullOrEmpty(this.Text))
            {
                try
                {
                    MucInforDTO info = ServiceManager.MUCWService.queryMucInforByJID(_chatRoom.ChatRoomJid.getBareJid());
                    MucInfoDTO groupDto = WorkGroupExtendManager.GetInstance().ConvertOldType(info);
                    if (groupDto != null)
                    {
                        this.Text = groupDto.naturalname;
                    }
                    else
                    {
                        Utilities.Lib.Base.NLog.Loger.Error("重新查询群组名称queryMucInforByJID服务返回null，参数jid：" + _chatRoom.ChatRoomJid.getBareJid());
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Lib.Base.NLog.Loger.Error("重新查询群组名称接口异常", ex);
                }
            }

            // Without speech rights the input box is disabled at load;
            // GetSpeechAuthWorker_RunWorkerCompleted can later enable or disable it again.
            if (!GetVirtualSpeechAuth())
            {
                ChatRichTextBox rt = ucChatSendMessageBox1.GetChatRichTextBox();
                if (rt != null)
                {
                    rt.Enabled = false;
                }
            }
            LoadPluginTabCtrl(_pluginInfo);
        }

        /// <summary>
        /// After the member list loads, AV status is refreshed on the members only when a video
        /// panel is open, and member rights are applied every time.
        /// </summary>
        void ucChatRoomMember1_MemberListLoaded(object sender, EventArgs e)
        {
            if (_frmMultiVideoPanel != null)
            {
                SetMultiAVStatus(ucChatRoomMember1);
            }
            SetMemberAuth();
        }

        /// <summary>
        /// Runs the speech-rights check on a BackgroundWorker thread; the bool result goes to the
        /// completed handler below.
        /// </summary>
        void GetSpeechAuthWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = GetVirtualSpeechAuth();
        }

        void GetSpeechAuthWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // If DoWork threw, reading e.Result throws, and the outer catch logs it. Only a
                // bool result changes the box.
                if (e.Result is bool)
                {
                    ChatRichTextBox rt = ucChatSendMessageBox1.GetChatRichTextBox();
                    if (rt != null)
                    {
                        rt.Enabled = (bool)e.Result;
                        if (!rt.Enabled)
                        {
                            try
                            {
                                // When speech is revoked, any text already typed in the box is
                                // discarded, and a failure while clearing is ignored.
                                rt.Clear();
                            }
                            catch { ;}
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("GetSpeechAuthWorker_RunWorkerCompleted", ex);
            }
        }

        void ucChatRoomMember1_MemberChangeEvent()
        {
            this.slab_MemeberCount.Text = ucChatRoomMember1.OnLineMemeberString;
        }

        /// <summary>
        /// All cleanup runs only when the close was not cancelled by another FormClosing handler.
        /// </summary>
        void frmReserveChatRoom_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!e.Cancel)
            {
                // The microphone button in the send box is turned visible again before the
                // handlers are detached.
                this.UCChatSendMessageBox.SetBtnMicVisible(true);
                //解除事件
                this._chatRoom.OccupantStatusChanged -= new ChatRoom.OccupantStatusChangedHander(_chatRoom_OccupantStatusChanged);
                ////解除回执事件
                _chatRoom.ContactMsgReaded -= _chatRoom_ContactMsgReaded;
                //解除事件绑定
                this.ucChatRoomMember1.Dispose();

                // The connection lives beyond this form, so its handlers must be removed here or
                // they would keep the closed form reachable.
                IMPPManager.Instance.Connection.OnConnectError -= new com.vision.smack.XMPPConnection.OnConnectErrorHandler(_connection_OnConnectError);
                IMPPManager.Instance.Connection.OnReConnectOk -= new com.vision.smack.XMPPConnection.OnReConnectOkHandler(OnReConnectOk);     //重连

                //新多人AV
                if (AVRoomManager.Instance.RoomDictionary.Count > 0)
                {
                    // A non-empty JoinRoomID means a join is in progress. Its room is looked up by
                    // that ID and cleaned up only if it belongs to this group.
                    if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))//正在加入
                    {
                        var mAVRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                        if (mAVRoom.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid())
                        {
                            AVRoomManager.Instance.JoinRoomID = string.Empty;
                            MultiplayerAVRoomUpdater.CloseLocalDevice();
                            MultiplayerAVRoomUpdater.RefuseChannel(mAVRoom);
                            // The leave request is sent only while the group chat is still open in
                            // the MUC manager; otherwise the room entry is simply dropped from the
                            // dictionary.
                            if (IMPPManager.Instance.MucManager.JidChats.ContainsKey(mAVRoom.ChatRoomJID))
                            {
                                AVRoomManager.Instance.LeaveRoomRequest(mAVRoom.RoomID, mAVRoom.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                            }
                            else
                            {
                                AVRoomManager.Instance.RoomDictionary.Remove(mAVRoom.RoomID);
                            }
                        }
                    }
                    else
                    {
                        // With no join in progress, only a room of this group still in the
                        // Building state is left and removed. Rooms in any other state stay in the
                        // dictionary.
                        var mRoom = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()
                            && c.RoomState == RoomStateEnum.Building).FirstOrDefault();
                        if (mRoom != null)
                        {
                            AVRoomManager.Instance.LeaveRoomRequest(mRoom.RoomID, mRoom.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                            AVRoomManager.Instance.RoomDictionary.Remove(mRoom.RoomID);
                        }
                    }
                }


                // The video panel is closed and cleared under _lockCloseVideo, so code that takes
                // the same lock does not see a panel that is half closed.
                lock (_lockCloseVideo)
                {
                    if (_frmMultiVideoPanel != null)
                    {
                        this._frmMultiVideoPanel.Close();
                        this._frmMultiVideoPanel = null;
                    }
                }

                // Each audio panel releases its audio tab before Close and is then set to null so
                // later code sees that it is gone.
                if (_frmMultiAudioChatPanel != null)
                {
                    this._frmMultiAudioChatPanel.DisposeAudioTab();
                    this._frmMultiAudioChatPanel.Close();
                    this._frmMultiAudioChatPanel = null;
                }

                //关闭相关窗体，释放相关资源
                if (_frmVideoWaitForJoinPanel != null)
                {
                    this._frmVideoWaitForJoinPanel.DisposeAudioTab();
                    this._frmVideoWaitForJoinPanel.Close();
                    this._frmVideoWaitForJoinPanel = null;
                }

                string roomJid = _chatRoom.ChatRoomJid.getBareJid();
                int pos = roomJid.IndexOf('@');
                if (pos > 0)
                {
                    roomJid = roomJid.Substring(0, pos);
                }

                //有可能此时视频还没关闭，那么可能用户不能退出群组
                foreach (com.vision.smack.muc.Occupant occupant in _chatRoom.Occupants.Values)
                {
                    // Each occupant's entry in the multi-AV member list is marked as no longer in
                    // audio chat.
                    IMPP.UI.SkinControl.ChatListSubItem item1 = UCMultiAVChatRoomMemberHelper.FindItem(roomJid, occupant.Jid);
                    if (item1 != null)
                    {
                        item1.IsJoinedAudioChat = false;
                        // Assigning DisplayName to itself is done only to make the item redraw
                        // with the new state.
                        item1.DisplayName = item1.DisplayName;//刷新
                    }
                }
            }
        }

        private void frmReserveChatRoom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Esc closes at once when the send box is empty; otherwise the user must confirm,
                // so typed text is not lost by accident.
                if (e.KeyCode == Keys.Escape)
                {
                    if (string.IsNullOrEmpty(ucChatSendMessageBox1.GetChatRichTextBox().Text.ToString()))
                    {
                        this.Close();
                    }
                    else
                    {
                        if (MessageBoxEx.Show("您按下ESC键,确认关闭聊天窗口吗?", "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            this.Close();
                        }
                    }
                }
                // Modifiers must equal Control exactly, so Ctrl+Shift+W does not close the window.
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.W)
                {
                    this.Close();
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
        }

        /// <summary>
        /// Checks every dropped file's name before sending. If any one is too long, nothing is sent
        /// and only the first offending name is reported.
        /// </summary>
        private void ucChatSendMessageBox1_OnSendOfflineFiles(string[] pFiles)
        {
            List<string> overmaximumfilenames = new List<string>();
            if (pFiles != null)
            {
                foreach (string file in pFiles)
                {
                    try
                    {
                        //读取文件名时 若是文件名过长或者文件路径过长 会抛异常
                        FileInfo fileInfo = new FileInfo(file);
                        string fileName = Path.GetFileName(file);
                        //长度限制120
                        string extension = Path.GetExtension(file);
                        string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(file);
                        // Names over 120 characters are shortened for the message to the first 4
                        // characters, "...", the last 3 of the name without extension, then the
                        // extension. Example: a 130-character "reportABCD…xyz.docx" becomes
                        // "repo...xyz.docx".
                        if (fileName.Length > 120)
                        {
                            //取文件名前4位加“...”加文件名后面3位加扩展名
                            string fileNameString = fileName.Substring(0, 4) + "..." + fileNameWithoutExtension.Substring(fileNameWithoutExtension.Length - 3, 3);
                            string fullFileString = fileNameString + extension;
                            overmaximumfilenames.Add(fullFileString);
                        }


                    }
                    catch (PathTooLongException)
                    {
                        //文件名前四个字符+“...”+文件名后五个字符（含扩展名）
                        int num = file.LastIndexOf(@"\");
                        string fileNameWithExt = file.Substring(num, file.Length - num);
                        string fileName = fileNameWithExt.Substring(0, 4) + "..." + fileNameWithExt.Substring(fileNameWithExt.Length - 5, 5);
                        overmaximumfilenames.Add(fileName);
                    }
                }
            }
            if (overmaximumfilenames.Count > 0)
            {
                //显示超长文件提示
                _pathNameTooLongTimer.Enabled = true;
                panelMemberAt.Visible = true;
                panelMemberAt.Width = panelMessage.Width;
                lbAtText.Text = "“" + overmaximumfilenames[0] + "”文件名或文件路径过长，发送失败。";
            }
            else
            {
                // Files are sent only while the user is online; offline, the notice panel is shown
                // instead and nothing is sent.
                if (userOnLine)
                {
                    this.panel1.Visible = false;
                    this.SendFiles(pFiles);
                }
                else
                {
                    this.label1.Text = "您已处于离线状态，无法发送文件，请上线后再次尝试！";
                    this.panel1.Visible = true;
                }
            }

        }

        private void ucChatSendMessageBox1_OnSendMessageClick()
        {
            try
            {
                // The edit control is hidden while the receipt and message are sent. If either
                // throws, the error is logged and the control is still shown again.
                this.ucChatSendMessageBox1.HideEditControl();
                //发送消息回执
                SendMsgReadReceipt();
                // SendMessage runs only if the read receipt was sent without throwing; an
                // exception skips it but still reaches the finally block.
                SendMessage();
            }
            catch (System.Exception ex)
            {
                Loger.Error(ex);
            }
            finally
            {
                this.ucChatSendMessageBox1.ShowEditControl();
            }

        }



        /// <summary>
        /// Clears only the visible receive box of the window.
        /// </summary>
        private void ucChatSendMessageBox1_OnClearScreenClick()
        {
            this.rtbRecvMessage.Clear();
        }

        /// <summary>
        /// Hides the offline notice panel that ucChatSendMessageBox1_OnSendOfflineFiles shows.
        /// </summary>
        private void skinButton1_Click(object sender, EventArgs e)
        {
            this.panel1.Visible = false;
        }

        /// <summary>
        /// Opens the message manager for group messages, keyed by the room's bare JID as held by
        /// the group notice control.
        /// </summary>
        private void ucChatSendMessageBox1_OnShowMessageManagerClick()
        {
            IMPP.Client.Business.MessageManage.Classes.Operation.OpenMsgManageForm(MsgType.Group, this.ucGroupNotice1.ChatRoomNew.ChatRoomJid.getBareJid());
        }

        /// <summary>
        /// Toggles the chat-record view. The first click embeds a new record form in a closable tab
        /// and selects it; the next click removes that tab and disposes the form.
        /// </summary>
        private void ucChatSendMessageBox1_OnChatRecordClick()
        {
            if (_frmChatRecord == null)
            {
                // AddOpenTabPage(false) here is paired with RemoveOpenTabPage(false) when the
                // record tab goes away.
                this.AddOpenTabPage(false);
                _frmChatRecord = new frmChatRecord(this._chatRoom.myJid.Name, MsgType.Group, _chatRoom.ChatRoomJid.getBareJid(), this.BaseConnection);
                // TopLevel must be false before the form can be added as a child control of the
                // tab page.
                _frmChatRecord.TopLevel = false;
                _frmChatRecord.FormClosed += new FormClosedEventHandler(frm_FormClosed);
                _frmChatRecord.ShowBorder = false;
                _frmChatRecord.Dock = DockStyle.Fill;
                _frmChatRecord.Padding = new Padding(0);
                _frmChatRecord.Show();

                SkinControl.SkinTabPage tabPage = new SkinControl.SkinTabPage(_frmChatRecord.Text);
                tabPage.TabPageClose = true;
                tabPage.BackColor = IMPPManager.SessionColor;
                tabPage.Controls.Add(_frmChatRecord);
                this.skinTabControl1.TabPages.Add(tabPage);
                this.skinTabControl1.SelectedIndex = GetSelectIndex(_frmChatRecord.Text);

                this.skinTabControl1.SelectTab(tabPage);
                //页关闭事件
                tabPage.PageCloseClick += new SkinControl.SkinTabPage.PageCloseEventHandler(tabPage_PageCloseClick);
            }
            else
            {
                SkinControl.SkinTabPage tabPage = _frmChatRecord.Parent as SkinControl.SkinTabPage;
                // If the record tab is the one selected, selection first moves to the tab on its
                // left so the control is not left pointing at a removed page.
                if (this.skinTabControl1.SelectedTab == tabPage)
                {
                    this.skinTabControl1.SelectedIndex = this.skinTabControl1.SelectedIndex - 1;
                }
                if (tabPage != null && this.skinTabControl1.TabPages.Contains(tabPage))
                {
                    this.skinTabControl1.TabPages.Remove(tabPage);
                }
                _frmChatRecord.Dispose();
                RemoveOpenTabPage(false);
                _frmChatRecord = null;
            }
            // Focus returns to the send box in both branches.
            this.ucChatSendMessageBox1.Focus();
        }

        /// <summary>
        /// Reads the Win32 window style of the control and tests the WS_VSCROLL bit. A control
        /// whose handle does not exist yet always reports no scroll bar.
        /// </summary>
        internal static bool IsVerticalScrollBarVisible(Control ctrl)
        {
            if (!ctrl.IsHandleCreated)
            {
                return false;
            }
            return (GetWindowLong(ctrl.Handle, GWL_STYLE) & WS_VSCROLL) != 0;
        }

        /// <summary>
        /// Sizes the receive box and the @-mention panel to the message panel's width minus the
        /// box's left offset, plus 7 when a vertical scroll bar shows. Example: width 600 with X 10
        /// gives 590, or 597 with a scroll bar.
        /// </summary>
        private void panelMessage_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                int result = 0;

                if (IsVerticalScrollBarVisible(this.rtbRecvMessage))
                {
                    result = this.panelMessage.Width - this.rtbRecvMessage.Location.X + 7;
                }
                else
                {
                    result = this.panelMessage.Width - this.rtbRecvMessage.Location.X;
                }

                rtbRecvMessage.Width = result;
                panelMemberAt.Width = result;

                _isAddWidth = false;
                if (IsVerticalScrollBarVisible(this.rtbRecvMessage) && !_isAddWidth)
                {
                    _isAddWidth = true;
                    rtbRecvMessage.Width = result;
                }
                else if (!IsVerticalScrollBarVisible(this.rtbRecvMessage) && _isAddWidth)
                {
                    _isAddWidth = false;
                    rtbRecvMessage.Width = result;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 页面关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabPage_PageCloseClick(object sender, EventArgs e)
        {
            // Closing the record form raises frm_FormClosed, which removes its tab page; the
            // reference is cleared here so the next record click creates a new form.
            if (_frmChatRecord != null)
            {
                _frmChatRecord.Close();
                _frmChatRecord = null;
                this.ucChatSendMessageBox1.Focus();
            }
        }

        /// <summary>
        /// frm窗体关闭事件，在frmChatRecord释放时会触发此事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Finds the record tab by the form's title and removes it. If it is not found, only
            // the reference is cleared; errors from RemoveOpenTabPage are shown in a message box.
            int index = GetSelectIndex(_frmChatRecord.Text);
            if (index >= 0)
            {
                this.skinTabControl1.TabPages.RemoveAt(index);
            }
            else
            {
                _frmChatRecord = null;
            }
            try
            {
                RemoveOpenTabPage(false);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("关闭聊天记录窗体异常:" + ex.ToString(), "信息提示");
            }
        }

        /// <summary>
        /// The send box's close button closes the window through the same path as Esc and Ctrl+W,
        /// so FormClosing cleanup still runs.
        /// </summary>
        private void ucChatSendMessageBox1_OnCloseClick()
        {
            this.Close();
        }
    }
}
