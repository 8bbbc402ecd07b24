/*
 * Provides a message history viewer. The left column picks a message source: one-to-one chats,
 * work groups, temporary groups, system messages or files. The middle panel lists conversation
 * partners or file categories, and the right pane shows paged messages or a file grid. Picking a
 * source or changing a filter calls SearchMsgSource, which resets state and starts
 * _searchBw_MsgSource; its completion handler builds partner buttons and picks one through
 * GetTalkObj. Picking a partner starts _searchBw_JID with a copy of _qBuilder to fetch one page of
 * messages, shown oldest first. _qBuilder holds the source, JID, text filters and time range
 * shared by both workers, the pager and the delete actions.
 */
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.MessageManage.Classes;
using IMPP.Client.Business.MessageManage.WindowForm;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using IMPP.UI;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;

using com.vision.smack;
using com.vision.smack.muc;

namespace IMPP.Client.Business.MessageManage.WindowForm
{
    public partial class frmMsgView : CCSkinMain
    {
        #region 字段

        /// <summary>保存旧对象上下文名称，包含一和根下一级用户</summary>
        private string _oldMsgSourceName = "";
        /// <summary>保存型对象文件名称，包含已发送和已接收</summary>
        private string _oldFileObjName = "";
        /// <summary>用来搜索消息根源的线程</summary>
        private BackgroundWorker _searchBw_MsgSource = new BackgroundWorker();
        /// <summary>用来搜索各消息人物列表的线程</summary>
        private BackgroundWorker _searchBw_JID = new BackgroundWorker();
        /// <summary>每页显示的条数</summary>
        private int _pageLimit = 10;

        /// <summary>
        /// Name of the selected left-column button: "btnP2P", "btnWorkGroup", "btnTempGroup",
        /// "btnSys" or "btnFile". The switches in this form dispatch on it, and the message-page
        /// completion handler drops results whose source no longer equals it.
        /// </summary>
        private string _msgSourceStr = "";
        /// <summary>
        /// Set to the selected partner button's name in btnTalkObj_MouseDown, together with
        /// _qBuilder.JID and _selectJid.
        /// </summary>
        private string _JID = "";
        /// <summary>JID和对话消息根源名称</summary>
        private QueryBuilder _qBuilder = new QueryBuilder();

        /// <summary>选中的发送者</summary>
        private string _selectJid = "";
        /// <summary>联系人按钮</summary>
        private List < System.Windows.Forms.Button> _rosterButtonList = new List < Button>();
        /// <summary>聊天联系人对象集合</summary>
        private List < MyRoster> _myRoster = new List < MyRoster>();

        /// <summary>
        /// Recall window in minutes. rchEdit_MouseDown sets it from configuration when the user has
        /// the MsgBack authority, and to 0 otherwise or on error; 0 disables the recall menu item.
        /// messageback_Click refuses a recall once the message age in minutes reaches this value.
        /// </summary>
        private int _min = 5;
        /// <summary>
        /// Message id under the last right click, from FetchBackMessage.GetP2PMessageByGUID. The
        /// values "HasBack" and "FileState" are treated as not recallable.
        /// </summary>
        private string messageid="";
        /// <summary>
        /// Partner rows fetched per background page of the middle list. Page 0 asks for up to 20
        /// rows, page 1 for the next 20, and so on.
        /// </summary>
        private int _queryLimit = 20;
        /// <summary>各消息源交谈对象列表已加载到的页（滚动到底部时加载下一页）</summary>
        private int _p2pQueryIndex = 0;
        /// <summary>
        /// Paging cursors for work groups and temporary groups, used like _p2pQueryIndex.
        /// SearchMsgSource resets all three to 0. The worker advances a cursor only when its page
        /// returned rows, so an empty page is asked for again at the same index on the next scroll.
        /// </summary>
        private int _workGroupIndex = 0;
        private int _discussGroupIndex = 0;
        /// <summary>是否显示账号</summary>
        private bool _isShowAcctNo = false;
        /// <summary>当前选中的消息源按钮（左侧）</summary>
        private Button _clickMsgSourceBtn;
        /// <summary>当前选中的交谈对象按钮（中间）</summary>
        private Button _clickTalkObjBtn;
        /// <summary>当前消息对应的群（撤回群消息时用）</summary>
        private ChatRoom __cr;
        /// <summary>出现竖直滚动条时消息框加宽了 7 像素</summary>
        private bool _isAddWidth = false;
        /// <summary>当前交谈对象的消息（或文件）总数、当前页和总页数</summary>
        private int _recordCount = 0;
        /// <summary>
        /// Zero-based page shown in the message or file pane, clamped into 0.._pageCount-1 by
        /// SetPage.
        /// </summary>
        private int _pageIndex = 0;
        /// <summary>
        /// Never below 1, so an empty result still shows "1/1".
        /// </summary>
        private int _pageCount = 1;

        /// <summary>
        /// WS_VSCROLL is the window-style bit for a vertical scroll bar; GWL_STYLE is the
        /// GetWindowLong index of the style word. IsVerticalScrollBarVisible combines the two.
        /// </summary>
        private const int WS_VSCROLL = 0x00200000;
        private const int GWL_STYLE = -16;
        /// <summary>滚动条信息的全部字段（SIF_RANGE | SIF_PAGE | SIF_POS | SIF_TRACKPOS）</summary>
        private const int SIF_ALL = 0x17;

        /// <summary>
        /// Win32 GetWindowLong, which reads a window's style word from its handle; only
        /// IsVerticalScrollBarVisible calls it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hwnd, int nIndex);
        #endregion
        #region 属性
        /// <summary>
        /// Two slots: [0] is the source button name used by frmMsgView_Load, [1] is the partner JID
        /// used by GetTalkObj. A caller setting TypeArray must supply at least two elements,
        /// because GetTalkObj reads index 1.
        /// </summary>
        private string[] _typeArray = new string[2];

        /// <summary>打开时要显示的 [消息源按钮名, 交谈对象 JID]</summary>
        public string[] TypeArray
        {
            get { return _typeArray; }
            // When the window handle already exists, the setter reruns the Load handler, so an
            // open viewer jumps to the new source and partner. Before that, the normal Load event
            // reads the value itself.
            set { _typeArray = value; if (this.IsHandleCreated) { this.frmMsgView_Load(this, EventArgs.Empty); } }
        }
        #endregion
        /// <summary>
        /// Builds the controls, wires both background workers and the middle panel's scroll events,
        /// and fixes the start size; the first query runs from frmMsgView_Load.
        /// </summary>
        public frmMsgView()
        {
            this.InitializeComponent();
            // Read once per window; passed to Operation when messages and file details are
            // rendered.
            this._isShowAcctNo = Config.BaseConfig.IsShowUserTrait();
            // Index 0 is the "all" range, which coboxState_SelectedIndexChanged maps to null start
            // and end times.
            if (this.coboxState.Items.Count > 0)
            {
                this.coboxState.SelectedIndex = 0;
            }
            //设置消息记录的最近时间是openfire的此时时间
            dtpEndTime.MinDate=dtpStartTime.MaxDate = UtilsDateTime.GetOpenfireDateTime();
            // The source worker fetches one page of partners (or the file counts); its completion
            // handler runs on the UI thread and builds the buttons.
            this._searchBw_MsgSource.DoWork += new DoWorkEventHandler(searchBw_MsgSource_DoWork);
            this._searchBw_MsgSource.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_searchBw_MsgSource_RunWorkerCompleted);

            // The partner worker fetches one page of messages for the selected JID.
            this._searchBw_JID.DoWork += new DoWorkEventHandler(searchBw_JID_DoWork);
            //选择某一对象显示，下方消息记录列表显示后触发某一对象的历史记录查询时间
            this._searchBw_JID.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_searchBw_JID_RunWorkerCompleted);
            // Lets both workers accept the CancelAsync calls made when a newer query starts or the
            // form closes.
            this._searchBw_MsgSource.WorkerSupportsCancellation = this._searchBw_JID.WorkerSupportsCancellation = true;
            this.ToolStripSearch_Page.Visible = false;
            this.rchEdit.Visible = false;
                this.rchEdit.BackColor = Color.FromArgb(250, 250, 250);
            this.tlpFile.Visible = false;
            this.rchFile.BackColor = Color.FromArgb(250, 250, 250);
            // Fixed start size regardless of the designer size.
            this.Size = new Size(764, 615);
            // Detaches the handlers below when the form is disposed.
            this.Disposed += frmMsgView_Disposed;
            // Both the wheel and the scroll bar check whether the partner list reached its bottom
            // and then ask for the next page.
            this.panelC.MouseWheel += PanelC_MouseWheel;
            this.panelC.Scroll += panelC_Scroll;
        }

        /// <summary>
        /// Removes button and text-box handlers and the NickChanged subscriptions. A roster object
        /// keeps a reference to every handler subscribed to its event, so without this it would
        /// keep calling into the disposed form.
        /// </summary>
        void frmMsgView_Disposed(object sender, EventArgs e)
        {
            try
            {
                this.btnSearch_File.Click -= btnSearch_Click;
                this.btnClear_File.Click -= btnClear_Click;
                this.btnDel_File.Click -= btnDel_File_Click;
                this.btnRefresh_File.Click -= btnRefresh_Click;
                this.btnDel_Sys.Click -= btnDel_Click;
                this.btnRefresh_Sys.Click -= btnRefresh_Click;
                this.btnSearch_Group.Click -= btnSearch_Click;
                this.btnClear_Group.Click -= btnClear_Click;
                this.btnTalk_Group.Click -= btnTalk_Click;
                this.btnDel_Group.Click -= btnDel_Click;
                this.btnRefresh_Group.Click -= btnRefresh_Click;
                this.btnTalk_P2P.Click -= btnTalk_Click;
                this.btnDel_P2P.Click -= btnDel_Click;
                this.btnRefresh_P2P.Click -= btnRefresh_Click;
                this.btnSearch_P2P.Click -= btnSearch_Click;
                this.btnClear_P2P.Click -= btnClear_Click;
                this.txtPerson_File.KeyPress -= txtBox_KeyPress;
                this.txtCaption_File.KeyPress -= txtBox_KeyPress;
                this.txtCaption_Group.KeyPress -= txtBox_KeyPress;
                this.txtPerson_P2P.KeyPress -= txtBox_KeyPress;
                this.txtCaption_P2P.KeyPress -= txtBox_KeyPress;
                this.panelC.MouseWheel -= PanelC_MouseWheel;
                this.panelC.Scroll -= panelC_Scroll;
                foreach (MyRoster item in this._myRoster)
                {
                    if (item != null)
                    {
                        // Null entries are skipped; this list is filled only from RosterManager
                        // lookups that returned non-null.
                        item.NickChanged -= new NickChangeHandler(myRoster_NickChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors during teardown are only logged, so disposal continues.
                Loger.Error( ex);
            }
        }

        #region 搜索事件

        /// <summary>
        /// Runs on the worker thread with the shared _qBuilder as argument and returns a
        /// QueryMsgSrouceCompleted for the completion handler. Partner lists are paged with
        /// _queryLimit and the per-source cursor fields, which this thread also advances. System
        /// messages are fetched whole, and the file source only counts sent and received files.
        /// </summary>
        private void searchBw_MsgSource_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                QueryBuilder _qbuilder = e.Argument as QueryBuilder;
                if (_qbuilder != null)
                {
                    QueryMsgSrouceCompleted result = new QueryMsgSrouceCompleted();

                    string msgSource = _qbuilder.MsgSource;
                    switch (msgSource)
                    {
                        #region 点对点

                        case "btnP2P":
                            string linkMan = _qbuilder.LinkManName;
                            // Own conversations are listed under the label "我的手机" (see the P2P
                            // completion branch). Search text containing any of that label's
                            // characters is therefore replaced by the user's own name. The
                            // replacement is written back into the shared _qBuilder, so later
                            // pages use it too. For example, typing "手" searches for the user's
                            // own name.
                            if (linkMan.Contains("我") || linkMan.Contains("的") || linkMan.Contains("手") || linkMan.Contains("机"))
                            {
                                linkMan = IMPPManager.Instance.UserInfo != null ? IMPPManager.Instance.UserInfo.Name : _qbuilder.LinkManName;
                                _qbuilder.LinkManName = linkMan;
                            }
                            // Asks for page _p2pQueryIndex of up to _queryLimit partner rows
                            // matching the person, caption and time filters.
                            List<tblPersonMsg> p2pSearchList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchP2PListByPage(_qbuilder.LinkManName, _qbuilder.CaptionText, _qbuilder.StartTime, _qbuilder.EndTime, this._queryLimit, this._p2pQueryIndex);
                            // Advancing only on a non-empty page keeps the cursor on the first
                            // page not yet delivered.
                            if (p2pSearchList != null && p2pSearchList.Count != 0)
                            {
                                this._p2pQueryIndex++;
                            }
                            result.ObjList = p2pSearchList;
                            List<string> searchColList = new List<string>();
                            // Collects non-empty partner ids of this page for one batch
                            // user-information request.
                            foreach (tblPersonMsg item in p2pSearchList)
                            {
                                if (!string.IsNullOrEmpty(item.ObjPersonId))
                                {
                                    searchColList.Add(item.ObjPersonId);
                                }
                            }
                            if (searchColList.Count > 0)
                            {
                                // Requests user information for these ids under the current user's
                                // company id; the return value is not kept here.
                                UserInfoManager.GetUserInfoList(IMPPManager.Instance.UserInfo.CompanyID, searchColList);
                            }
                            break;

                        #endregion

                        #region 讨论组

                        case "btnWorkGroup":
                            // Work groups are searched by caption and time only; LinkManName is
                            // not passed.
                            List<tblMsgGroupPersonMsg> workGroupSearchList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchWorkGroupListByPage(_qbuilder.CaptionText, _qbuilder.StartTime, _qbuilder.EndTime, this._queryLimit, this._workGroupIndex);
                            if (workGroupSearchList != null && workGroupSearchList.Count != 0)
                            {
                                this._workGroupIndex++;
                            }
                            result.ObjList = workGroupSearchList;
                            break;

                        #endregion

                        #region 临时讨论组

                        case "btnTempGroup":
                            // Temporary groups page the same way with their own cursor.
                            List<tblMsgGroupPersonMsg> discussGroupSearchList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchDiscussGroupList(_qbuilder.CaptionText, _qbuilder.StartTime, _qbuilder.EndTime, this._queryLimit, this._discussGroupIndex);
                            if (discussGroupSearchList != null && discussGroupSearchList.Count != 0)
                            {
                                this._discussGroupIndex++;
                            }
                            result.ObjList = discussGroupSearchList;
                            break;

                        #endregion

                        #region system

                        case "btnSys":
                            // System messages use no paging cursor, so every scroll-to-bottom
                            // returns the whole list again; the completion handler skips message
                            // types that already have a button.
                            List<SystemMessageRecord> sysMsgList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchSysList(_qbuilder.StartTime, _qbuilder.EndTime, "WORK");
                            result.ObjList = sysMsgList;
                            break;

                        #endregion

                        #region 文件

                        case "btnFile":
                            // The file source returns only two counts. The file rows themselves
                            // are loaded page by page in LoadFilePage once a category button is
                            // selected.
                            int sendFilesCount = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchSendFileCount(_qbuilder.CaptionText, _qbuilder.LinkManName, _qbuilder.StartTime, _qbuilder.EndTime);
                            result.SendFilesCount = sendFilesCount;
                            int receiveFilesCount = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchReceiveFileCount(_qbuilder.CaptionText, _qbuilder.LinkManName, _qbuilder.StartTime, _qbuilder.EndTime);
                            result.ReceiveFilesCount = receiveFilesCount;
                            break;

                        #endregion
                    }

                    // Carries the queried source to the completion handler, which switches on it
                    // instead of on the current selection.
                    result.MsgSource = _qbuilder.MsgSource;

                    // When the argument is not a QueryBuilder, or an exception is caught below,
                    // e.Result stays null and the completion handler does nothing.
                    e.Result = result;
                }
            }
            catch (Exception ex)
            {
                Loger.Error( ex);
            }
        }

        /// <summary>
        /// 上下文菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rchEdit_MouseDown(object sender, MouseEventArgs e)
        {
            //取得当前右键点击的行数
            if (e.Button == MouseButtons.Right)
            {
                // A right click maps the clicked row to a message and decides whether context-menu
                // item 1 (recall) is shown or enabled. It then replaces the plugin items with ones
                // for that message. Drag handling at the end runs for every mouse button.
                string sendPersonID = "";
                int charIndex, lineIndex;
                int rInt = e.Location.Y;
                int rcWidth = this.rchEdit.Width;
                // Using the box's full width as x makes the character lookup depend only on the
                // click height, so the row is found wherever in it the user clicked.
                Point pt = new Point(rcWidth, rInt);
                charIndex = this.rchEdit.GetCharIndexFromPosition(pt);//取得鼠标位置处的字符索引
                lineIndex = this.rchEdit.GetLineFromCharIndex(charIndex);//取得鼠标位置处的行索引

                //取得登入账户ID
                string jid = IMPPManager.Instance.Connection.Jid.getBareJid().ToString();
                // By their use below, element 0 is the sender id and element 1 the message id.
                List<string> list = FetchBackMessage.GetP2PMessageByGUID(this.rchEdit, lineIndex);
                // When no message is found, messageid keeps its value from an earlier click and
                // sendPersonID stays empty, which fails the own-message check below.
                if (list != null)
                {
                    this.messageid = list[1];
                    sendPersonID = list[0];
                }
                //消息撤回配置
                try
                {
                    // Recall needs the MsgBack authority; the configured minutes are used only
                    // then, and any exception also leaves recall off through _min = 0.
                    if (UserAuthorityManager.HasAuthority(UserAuthority.AuthorityName.MsgBack))
                    {
                        int msgBack = Config.BaseConfig.MsgBack();
                        this._min = msgBack;
                    }
                    else
                    {
                        this._min = 0;
                    }
                }
                catch (Exception ex)
                {
                    this._min = 0;
                }

                if (this._min == 0)//不撤回消息
                {
                    // With recall off, the item stays in the menu but cannot be clicked.
                    this.sCmsRchEdit.Items[1].Enabled = false;
                }
                else//撤回消息
                {
                    // Recall is offered only for the user's own messages: the bare JID must equal
                    // the sender id, and the message must not carry the recalled or file-state
                    // marker.
                    if (this.messageid != null
                        && this.messageid != "HasBack"
                        && this.messageid != "FileState"
                        && jid == sendPersonID)
                    {
                        // The chat room lookup feeds group recall; for group sources the item is
                        // shown only when a room object exists for this JID.
                        this._selectJid = this._qBuilder.JID;
                        this.__cr = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(this._selectJid);
                        switch (this._clickMsgSourceBtn.Name)
                        {
                            //点对点消息
                            case "btnP2P":
                                this.sCmsRchEdit.Items[1].Visible = true;
                                break;
                            default:
                                //讨论组
                                if (this.__cr != null)
                                {
                                    this.sCmsRchEdit.Items[1].Visible = true;
                                }
                                else
                                {
                                    this.sCmsRchEdit.Items[1].Visible = false;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Not recallable: the recall item is hidden, and item 0 is given the
                        // handler that clears the message box.
                        this.sCmsRchEdit.Items[1].Visible = false;
                        //给关闭添加事件，为了加载底部工具菜单
                        this.sCmsRchEdit.Items[0].Click += new EventHandler(tsMenuItemCls_Click);
                    }
                }
                // Removes plugin items added by an earlier right click before new ones are loaded,
                // so they do not pile up. The j-- undoes the index shift after Remove. With items
                // [a, plugins.x, plugins.y], removing at j=1 moves plugins.y to index 1, and j
                // returns to 1 after the increment.
                for (int j = 0; j < this.sCmsRchEdit.Items.Count; j++)
                {
                    if (this.sCmsRchEdit.Items[j].Name.Contains("plugins."))
                    {
                        this.sCmsRchEdit.Items.Remove(this.sCmsRchEdit.Items[j]);
                        j--;
                    }
                }
                //右击编辑器右键菜单点击
                if (this.messageid != null)
                {
                    // System and file sources match no case, so chat stays null and no plugin
                    // items are added.
                    Chat chat = null;
                    //点对点消息
                    switch (this._clickMsgSourceBtn.Name)
                    {
                        //点对点消息
                        case "btnP2P":
                            chat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, this._selectJid);
                            break;
                        //工作组
                        case "btnWorkGroup":
                            chat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, this._selectJid, null, "RESERVED");
                            break;
                        //临时组
                        case "btnTempGroup":
                            chat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, this._selectJid, null, "RESERVED");
                            break;
                    }
                    if (!string.IsNullOrWhiteSpace(this.messageid) && null != chat)
                    {
                        // Plugin items are added only when both a non-blank message id and a chat
                        // exist.
                        IMPP.Client.Core.Plugins.Manager.PluginUtils.LoadPluginContextMenu(this.sCmsRchEdit,
                                                                                                           this.
                                                                                                               messageid,
                                                                                                           chat);
                    }
                }
            }
            // Mouse-down drag handling shared with the file detail box.
            FrmUtils.DoMouseDragFile(this, this.rchEdit, e);
        }
        //消息文件
        private void rchFile_MouseDown(object sender, MouseEventArgs e)
        {
            // Same drag handling as the message box, for the file detail box.
            FrmUtils.DoMouseDragFile(this, this.rchFile, e);
        }

        /// <summary>
        /// Mouse-move handling shared with the message box.
        /// </summary>
        private void rchFile_MouseMove(object sender, MouseEventArgs e)
        {
            FrmUtils.RecvMouseMove(rchFile, e);
        }

        /// <summary>
        /// Keeps the message box and file layout filling panelMsg.
        /// </summary>
        private void panelMsg_Resize(object sender, EventArgs e)
        {
            this.rchEdit.Location = new Point(5, 0);//解决鼠标不能随意点击下面底部
            this.rchEdit.Width = this.panelMsg.Width;//消除文件面板右方白色，更改宽度自适应面板
            this.rchEdit.Height = this.tlpFile.Height = this.panelMsg.Height;
            // When SetScrollposition has widened the box for a scroll bar, 2 more pixels are added
            // here after the width is reset to the panel width.
            if (_isAddWidth)
            {
                this.rchEdit.Width += 2;//补左边右划右边
            }
            this.tlpFile.Location = new Point(0, 0);
            // The file layout is 7 pixels wider than the panel.
            this.tlpFile.Width = this.panelMsg.Width + 7;//7填补左离白
        }

        /// <summary>
        /// Text and size changes can show or hide the scroll bar, so both re-check the width
        /// compensation.
        /// </summary>
        private void rchEdit_TextChanged(object sender, EventArgs e)
        {
            SetScrollposition();
        }

        private void rchEdit_Resize(object sender, EventArgs e)
        {
            SetScrollposition();
        }

        /// <summary>
        /// Returns false until the control has a window handle, because the style word can only be
        /// read from a handle. Otherwise it tests the WS_VSCROLL bit of GWL_STYLE.
        /// </summary>
        internal static bool IsVerticalScrollBarVisible(Control ctrl)
        {
            if (!ctrl.IsHandleCreated)
                return false;
            return (GetWindowLong(ctrl.Handle, GWL_STYLE) & WS_VSCROLL) != 0;
        }

        private void rchEdit_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Opens the clicked link through CommUtils.LoadBrowser.
            CommUtils.LoadBrowser(e.LinkText);
        }

        /// <summary>
        /// Recalls the right-clicked message. For chats and work groups, the message age is the
        /// server's current time minus the stored message time. If that age in minutes is at least
        /// _min, a tip window is shown instead of sending the recall. Temporary-group messages are
        /// sent without an age check.
        /// </summary>
        private void messageback_Click(object sender, EventArgs e)
        {

            if (this.messageid != null)
            {
                //point2point
                Chat chat = null;

                // Example: with _min 5, a message from 10:00 is recalled at 10:04 (4 < 5). At
                // 10:05 the age equals 5, so the tip is shown.
                DateTime msgTime = DateTime.Parse(UtilsDateTime.GetOpenfireTime());//当前openfire时间

                //点对点消息
                switch (this._clickMsgSourceBtn.Name)
                {
                    //点对点消息
                    case "btnP2P":
                        chat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, this._selectJid);
                        // One-to-one chats read the message time (ActionTime) from the local chat
                        // record store.
                        DateTime time = IMPP.Client.Framework.DataBase.ChatRecord.ChatRecordDbHelper.GetPersonMessaeByID(this.messageid).ActionTime;
                        TimeSpan span = msgTime.Subtract(time);
                        if (this._min <= span.TotalMinutes)
                        {
                            //计算出对象真实的坐标
                            Point p = rchEdit.PointToScreen(rchEdit.Location);
                            Rectangle rec = new Rectangle(p.X, p.Y, rchEdit.Width, this.rchEdit.Height);
                            //显示提示窗口
                            Form msg = new MessageTip(3, rec, this._min);
                            msg.ShowDialog();
                        }
                        else
                        {
                            FetchBackMessage.SendMessageFetchBack(this.rchEdit, this.messageid, chat, false);
                        }
                        break;
                    //工作组
                    case "btnWorkGroup":
                        chat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, this._selectJid, null, "RESERVED");
                        // Work groups read the message time (MsgTime) from the data layer.
                        DateTime time1 = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.GetGroupMessaeByID(this.messageid).MsgTime;
                        TimeSpan span1 = msgTime.Subtract(time1);
                        if (this._min <= span1.TotalMinutes)
                        {
                            //计算出对象真实的坐标
                            Point p = rchEdit.PointToScreen(rchEdit.Location);
                            Rectangle rec = new Rectangle(p.X, p.Y, rchEdit.Width, this.rchEdit.Height);
                            //显示提示窗口
                            Form msg = new MessageTip(3, rec, this._min);
                            msg.ShowDialog();
                        }
                        else
                        {
                            FetchBackMessage.SendMessageFetchBack(this.rchEdit, this.messageid, chat, false);
                        }
                        break;
                    //临时组
                    case "btnTempGroup":
                        // Temporary groups skip the time check and recall directly.
                        chat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, this._selectJid, null, "RESERVED");
                        FetchBackMessage.SendMessageFetchBack(this.rchEdit, this.messageid, chat, false);
                        break;
                }
            }
        }
        /// <summary>
        /// When the partner list is at its bottom and the source worker is idle, a running
        /// message-page query is cancelled and the next page of partners is requested with the
        /// shared _qBuilder. While the source worker is busy, a scroll only requests its
        /// cancellation.
        /// </summary>
        private void PanelC_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                if (IsScrolledToBottom())
                {
                    if (!this._searchBw_MsgSource.IsBusy && !this._searchBw_MsgSource.CancellationPending)
                    {
                        if (this._searchBw_JID.IsBusy)
                        {
                            this._searchBw_JID.CancelAsync();
                        }
                        this._searchBw_MsgSource.RunWorkerAsync(this._qBuilder);
                    }
                    else
                    {
                            this._searchBw_MsgSource.CancelAsync();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same next-page logic as PanelC_MouseWheel, for scroll bar movement.
        /// </summary>
        private void panelC_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                if (IsScrolledToBottom())
                {
                    if (!this._searchBw_MsgSource.IsBusy && !this._searchBw_MsgSource.CancellationPending)
                    {
                        if (this._searchBw_JID.IsBusy)
                        {
                            this._searchBw_JID.CancelAsync();
                        }
                        this._searchBw_MsgSource.RunWorkerAsync(this._qBuilder);
                    }
                    else
                    {
                        this._searchBw_MsgSource.CancelAsync();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread for each page of partners and appends buttons for it to panelC;
        /// panelC is cleared only by SearchMsgSource. After each page a partner is selected through
        /// GetTalkObj, so loading more partners by scrolling also reselects one and reloads its
        /// messages.
        /// </summary>
        private void _searchBw_MsgSource_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Cancelled runs and null results leave the panel unchanged.
                if (!e.Cancelled)
                {
                    QueryMsgSrouceCompleted result = e.Result as QueryMsgSrouceCompleted;
                    if (result != null)
                    {
                        this.rchEdit.Visible = true;
                        this.tlpFile.Visible = false;

                        // Refreshes the pager labels for the current _recordCount at page 0.
                        this.SetPage(this._pageLimit, 0);
                        // Sums MsgCount of this page's rows; it is only used to show "共 0 条" when
                        // nothing was added.
                        int num = 0;
                        string msgSource = result.MsgSource;
                        switch (msgSource)
                        {
                            #region 点对点

                            case "btnP2P":
                                List<tblPersonMsg> p2pList = result.ObjList as List<tblPersonMsg>;
                                // The roster lists are reset for each page, unlike the panel.
                                this._rosterButtonList.Clear();
                                this._myRoster.Clear();
                                if (p2pList != null && p2pList.Count > 0)
                                {
                                    foreach (tblPersonMsg item in p2pList)
                                    {
                                        Button btnTalkObj = new Button();
                                        Operation.SetBtnTalkObjStyle(btnTalkObj);

                                        // The button name is the partner JID, which GetTalkObj
                                        // matches and btnTalkObj_MouseDown copies into the query.
                                        // The tag keeps the row for its MsgCount.
                                        btnTalkObj.Name = item.ObjPersonId;
                                        btnTalkObj.Tag = item;
                                        num += item.MsgCount;

                                        // The user's own name is shown as the self label; the P2P
                                        // search code maps text containing its characters back to
                                        // the name.
                                        if (IMPPManager.Instance.UserInfo.Name == item.ObjPerson)
                                        {
                                            item.ObjPerson = "我的手机";
                                        }

                                        string showName = item.ObjPerson;
                                        // Partners in the roster get a NickChanged subscription,
                                        // so their button updates when their nickname changes.
                                        // Their display name also comes from the remark lookup
                                        // with the row name as the default.
                                        MyRoster mroster = IMPPManager.Instance.RosterManager.GetRosterByJid(item.ObjPersonId);
                                        if (null != mroster)
                                        {
                                            this._myRoster.Add(mroster);
                                            mroster.NickChanged += new NickChangeHandler(myRoster_NickChanged);
                                            showName = RosterRemarksManager.GetRosterRemarksByJid(mroster.Jid.getBareJid(), item.ObjPerson);
                                        }
                                        this.toolTipInfo.SetToolTip(btnTalkObj, showName);//气泡图片
                                        // A row whose sender equals its receiver, when client
                                        // devices are enabled, shows the device icon and the self
                                        // label. Other rows pick an icon by RecvPersonSex: 0 gives
                                        // the woman icon, any other value the man icon.
                                        if (item.SndPersonId == item.RecvPersonId && RosterContactsManager.IsClientDevices)
                                        {
                                            btnTalkObj.Image = ResManager<Image>.Resource("head_Info_device_online_16");
                                            showName = "我的手机";
                                        }
                                        else
                                        {
                                            btnTalkObj.Image = item.RecvPersonSex == 0L ? ResManager<Image>.Resource("tree_Woman_Online") : ResManager<Image>.Resource("tree_Man_Online");
                                        }

                                        // The name is cut by CutByteString at 12 with "..." and
                                        // given a leading space as a gap after the icon. A single
                                        // & in button text is read as a mnemonic prefix, so each &
                                        // is doubled to show literally.
                                        string text = " " + RegValue.CutByteString(showName, 12, "...");
                                        btnTalkObj.Text = text.Replace("&", "&&");

                                        btnTalkObj.MouseDown += new MouseEventHandler(this.btnTalkObj_MouseDown);
                                        this._rosterButtonList.Add(btnTalkObj);
                                        this.panelC.Controls.Add(btnTalkObj);
                                    }
                                    // The selection key is the person filter if set, else the
                                    // caption filter, else empty, which selects the first button.
                                    if (!string.IsNullOrWhiteSpace(this.txtPerson_P2P.Text.Trim()))
                                    {
                                        this.GetTalkObj(this.txtPerson_P2P.Text.Trim());
                                    }
                                    else if (null != this.txtCaption_P2P && this.txtCaption_P2P.Text.Length > 0)
                                    {
                                        this.GetTalkObj(this.txtCaption_P2P.Text);
                                    }
                                    else
                                    {
                                        this.GetTalkObj(string.Empty);
                                    }
                                }
                                break;

                            #endregion

                            #region 讨论组

                            case "btnWorkGroup":
                                List<tblMsgGroupPersonMsg> workGroup = result.ObjList as List<tblMsgGroupPersonMsg>;
                                if (workGroup != null && workGroup.Count > 0)
                                {
                                    foreach (tblMsgGroupPersonMsg item in workGroup)
                                    {
                                        Button btnTalkObj = new Button();
                                        Operation.SetBtnTalkObjStyle(btnTalkObj);

                                        // Work-group buttons are named by group id and carry the
                                        // row for its message count.
                                        btnTalkObj.Image = ResManager<Image>.Resource("message_manage_work");
                                        btnTalkObj.Name = item.MsgGroupId;
                                        btnTalkObj.Tag = item;
                                        num += item.MsgCount;

                                        this.toolTipInfo.SetToolTip(btnTalkObj, item.MsgGroupName);
                                        btnTalkObj.Text = " " + RegValue.CutByteString(item.MsgGroupName, 12, "...");

                                        btnTalkObj.MouseDown += new MouseEventHandler(this.btnTalkObj_MouseDown);
                                        this.panelC.Controls.Add(btnTalkObj);
                                    }
                                    this.GetTalkObj(this.txtCaption_Group.Text);
                                }
                                break;

                            #endregion

                            #region 临时讨论组

                            case "btnTempGroup":
                                List<tblMsgGroupPersonMsg> discussGroup = result.ObjList as List<tblMsgGroupPersonMsg>;
                                if (discussGroup != null && discussGroup.Count > 0)
                                {
                                    foreach (tblMsgGroupPersonMsg item in discussGroup)
                                    {
                                        Button btnTalkObj = new Button();
                                        Operation.SetBtnTalkObjStyle(btnTalkObj);

                                        btnTalkObj.Image = ResManager<Image>.Resource("message_manage_discuss");
                                        btnTalkObj.Name = item.MsgGroupId;
                                        btnTalkObj.Tag = item;
                                        num += item.MsgCount;
                                        string msgGroupName = string.Empty;
                                        // Temporary-group tooltips are wrapped when the name is
                                        // wide: it is measured in a 12-pixel font, and from 238
                                        // pixels on it is broken with newlines through
                                        // UtilsText.GetShowMsg. A name measuring 250 pixels gives
                                        // 251 >= 238 and is wrapped; the button text is still cut
                                        // at 12. The 1x1 bitmap only provides a Graphics object
                                        // for measuring.
                                        Font font = new Font("微软雅黑", 12, GraphicsUnit.Pixel);

                                        System.Drawing.SizeF sizefcaption = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1)).MeasureString(item.MsgGroupName, font);
                                        if ((int)sizefcaption.Width + 1 >= 238)
                                        {
                                            msgGroupName = UtilsText.GetShowMsg(item.MsgGroupName,
                                                                                                       238,
                                                                                                       font,
                                                                                                       Environment.NewLine);
                                        }
                                        else
                                            msgGroupName = item.MsgGroupName;

                                        this.toolTipInfo.SetToolTip(btnTalkObj, msgGroupName);
                                        btnTalkObj.Text = " " + RegValue.CutByteString(item.MsgGroupName, 12, "...");

                                        btnTalkObj.MouseDown += new MouseEventHandler(this.btnTalkObj_MouseDown);
                                        this.panelC.Controls.Add(btnTalkObj);
                                    }
                                    this.GetTalkObj(this.txtCaption_Group.Text);
                                }
                                break;

                            #endregion

                            #region system

                            case "btnSys":
                                List<SystemMessageRecord> sysMsgList = result.ObjList as List<SystemMessageRecord>;
                                if (sysMsgList != null && sysMsgList.Count > 0)
                                {
                                    foreach (SystemMessageRecord item in sysMsgList)
                                    {
                                        Button btnTalkObj = new Button();
                                        Operation.SetBtnTalkObjStyle(btnTalkObj);
                                        btnTalkObj.Image = ResManager<Image>.Resource("message_manage_sys");

                                        btnTalkObj.Name = item.MsgType;
                                        btnTalkObj.Tag = item;
                                        num += item.MsgCount;
                                        // Deduplicates by message type. The system list is
                                        // returned whole on every fetch, and ContainsKey matches
                                        // the control Name set just above.
                                        if (this.panelC.Controls.ContainsKey(item.MsgType))
                                        {
                                            btnTalkObj.Dispose();
                                            continue;
                                        }

                                        // The shown text comes from Operation.GetSysShowTypeName
                                        // for the type code.
                                        btnTalkObj.Text = " " + RegValue.CutByteString(Operation.GetSysShowTypeName(item.MsgType), 12, "...");
                                        btnTalkObj.MouseDown += new MouseEventHandler(this.btnTalkObj_MouseDown);
                                        this.panelC.Controls.Add(btnTalkObj);
                                    }
                                    this.GetTalkObj(this.txtCaption_Group.Text);
                                }
                                break;

                            #endregion

                            #region 文件

                            // The file source builds exactly two buttons: index 0 is "received"
                            // and index 1 is "sent". Each tag holds its file count for the pager.
                            case "btnFile":
                                this.rchEdit.Visible = false;
                                this.tlpFile.Visible = true;
                                int receiveFilesCount = 0;
                                int sendFilesCount = 0;
                                int fileid = 0;
                                // fileid 0 builds the received button and 1 the sent button; the
                                // loop stops once fileid reaches 2.
                                while (true)
                                {
                                    Button btnTalkObj = new Button();
                                    btnTalkObj.BackColor = Color.Transparent;
                                    btnTalkObj.FlatAppearance.BorderColor = Color.FromArgb(250, 250, 250);
                                    btnTalkObj.FlatAppearance.BorderSize = 0;
                                    btnTalkObj.FlatAppearance.MouseDownBackColor = Color.FromArgb(250, 250, 250);
                                    btnTalkObj.FlatAppearance.MouseOverBackColor = Color.Silver;
                                    btnTalkObj.FlatStyle = FlatStyle.Flat;
                                    btnTalkObj.ForeColor = Color.Black;
                                    btnTalkObj.Location = new Point(0, 0);
                                    btnTalkObj.Height = 42;
                                    btnTalkObj.Width = 139;
                                    btnTalkObj.Padding = new Padding(0, 0, 0, 0);
                                    btnTalkObj.Margin = new Padding(0, 0, 0, 0);
                                    btnTalkObj.ImageAlign = ContentAlignment.MiddleLeft;
                                    btnTalkObj.TextAlign = ContentAlignment.MiddleLeft;
                                    btnTalkObj.TextImageRelation = TextImageRelation.ImageBeforeText;

                                    if (fileid == 0)
                                    {
                                        btnTalkObj.Text = " 已接收";
                                        btnTalkObj.Name = "btnReceiveFile";
                                        btnTalkObj.Image = ResManager<Image>.Resource("message_manage_file_receive");
                                        btnTalkObj.Tag = receiveFilesCount = result.ReceiveFilesCount;
                                    }
                                    else
                                    {
                                        btnTalkObj.Text = " 已发送";
                                        btnTalkObj.Name = "btnSendFile";
                                        btnTalkObj.Image = ResManager<Image>.Resource("message_manage_file_send");
                                        btnTalkObj.Tag = sendFilesCount = result.SendFilesCount;
                                    }
                                    btnTalkObj.MouseDown += new MouseEventHandler(this.btnFile_MouseDown);
                                    this.panelC.Controls.Add(btnTalkObj);

                                    fileid++;
                                    if (fileid >= 2)
                                    {
                                        break;
                                    }
                                }

                                // The total of both counts decides whether "共 0 条" is shown below.
                                num = receiveFilesCount + sendFilesCount;
                                //如果为第一次加载或加载完后，还是点击已接收，则默认选中己接收，否则为已发送
                                if (string.IsNullOrWhiteSpace(this._oldFileObjName) || this._oldFileObjName == "btnReceiveFile")
                                {
                                    btnFile_MouseDown(this.panelC.Controls[0], null);
                                    this._oldFileObjName = this.panelC.Controls[0].Name;
                                }
                                else
                                {
                                    btnFile_MouseDown(this.panelC.Controls[1], null);
                                    this._oldFileObjName = this.panelC.Controls[1].Name;
                                }
                                break;

                            #endregion
                        }
                        // With content, the label is set by SetPage from the selected item's count
                        // instead.
                        if (num <= 0)
                        {
                            this.labRecordCount.Text = "共 0 条";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error( ex);
            }
        }
        #endregion

        #region 窗体

        /// <summary>
        /// Clears the designer's sample buttons, then simulates a click on the source named in
        /// _typeArray[0]. The search covers only panelL's direct children and falls back to btnP2P
        /// when the name is missing or does not match a button. The TypeArray setter also calls
        /// this.
        /// </summary>
        private void frmMsgView_Load(object sender, EventArgs e)
        {
            // 设计器里的示例按钮不显示
            this.panelC.Controls.Clear();
            Button sourceBtn = this.btnP2P;
            if (this._typeArray != null && !string.IsNullOrEmpty(this._typeArray[0]))
            {
                Control[] found = this.panelL.Controls.Find(this._typeArray[0], false);
                if (found.Length > 0 && found[0] is Button)
                {
                    sourceBtn = (Button)found[0];
                }
            }
            this.btnLeft_MouseDown(sourceBtn, null);
        }

        private void frmMsgView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cancels any running query and clears the manager's reference to this window.
            if (this._searchBw_MsgSource.IsBusy)
            {
                this._searchBw_MsgSource.CancelAsync();
            }
            if (this._searchBw_JID.IsBusy)
            {
                this._searchBw_JID.CancelAsync();
            }
            IMPPManager.Instance.frmMsgView = null;
        }

        #endregion

        #region 消息源与交谈对象

        /// <summary>
        /// 选中左侧的消息源（会话、工作组、讨论组、系统消息、文件）：显示它的搜索栏，重新查询交谈对象。
        /// </summary>
        private void btnLeft_MouseDown(object sender, MouseEventArgs e)
        {
            // Highlights the clicked source and stores it, also in the manager's
            // oldClickMsgSource. It then shows only the matching search panel, docked into
            // panelR_Top, and starts a fresh partner query.
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            foreach (Control c in this.panelL.Controls)
            {
                c.BackColor = Color.Transparent;
            }
            btn.BackColor = Color.FromArgb(250, 250, 250);
            this._clickMsgSourceBtn = btn;
            this._msgSourceStr = btn.Name;
            if (IMPPManager.Instance != null)
            {
                IMPPManager.Instance.oldClickMsgSource = btn.Name;
            }

            IMPP.UI.SkinControl.SkinPanel searchPanel = this.panelSearch_P2P;
            // btnP2P, and any name not listed, keeps the one-to-one search panel.
            switch (btn.Name)
            {
                case "btnWorkGroup":
                case "btnTempGroup":
                    searchPanel = this.panelSearch_Group;
                    break;
                case "btnSys":
                    searchPanel = this.panelSearch_Sys;
                    break;
                case "btnFile":
                    searchPanel = this.panelSearch_File;
                    break;
            }
            foreach (IMPP.UI.SkinControl.SkinPanel panel in new IMPP.UI.SkinControl.SkinPanel[] { this.panelSearch_P2P, this.panelSearch_Group, this.panelSearch_Sys, this.panelSearch_File })
            {
                panel.Visible = panel == searchPanel;
            }
            searchPanel.Parent = this.panelR_Top;
            searchPanel.Dock = DockStyle.Fill;
            searchPanel.BringToFront();
            // The open-chat button of the group panel is shown only for work and temporary groups.
            this.btnTalk_Group.Visible = btn.Name == "btnWorkGroup" || btn.Name == "btnTempGroup";

            // The file source shows the file grid layout; every other source shows the message
            // box.
            this.tlpFile.Visible = btn.Name == "btnFile";
            this.rchEdit.Visible = btn.Name != "btnFile";
            this._oldMsgSourceName = btn.Name;
            this.SearchMsgSource();
        }

        /// <summary>按当前消息源和搜索条件，从第一页重新查询交谈对象</summary>
        private void SearchMsgSource()
        {
            // Copies the visible source's text filters into _qBuilder; the time range is kept
            // there by coboxState_SelectedIndexChanged.
            this._qBuilder.MsgSource = this._msgSourceStr;
            switch (this._msgSourceStr)
            {
                case "btnP2P":
                    this._qBuilder.LinkManName = this.txtPerson_P2P.Text.Trim();
                    this._qBuilder.CaptionText = this.txtCaption_P2P.Text.Trim();
                    break;
                case "btnWorkGroup":
                case "btnTempGroup":
                    this._qBuilder.LinkManName = string.Empty;
                    this._qBuilder.CaptionText = this.txtCaption_Group.Text.Trim();
                    break;
                case "btnFile":
                    this._qBuilder.LinkManName = this.txtPerson_File.Text.Trim();
                    this._qBuilder.CaptionText = this.txtCaption_File.Text.Trim();
                    break;
                default:
                    this._qBuilder.LinkManName = string.Empty;
                    this._qBuilder.CaptionText = string.Empty;
                    break;
            }
            // Restarts every partner cursor at page 0 and clears the selection and record count,
            // so the pager reads "共 0 条" and "1/1" until a partner is chosen.
            this._p2pQueryIndex = this._workGroupIndex = this._discussGroupIndex = 0;
            this._clickTalkObjBtn = null;
            this._recordCount = 0;
            this._rosterButtonList.Clear();
            // Unsubscribes the nickname handlers before the roster list is cleared, since those
            // roster objects outlive this list.
            foreach (MyRoster item in this._myRoster)
            {
                item.NickChanged -= new NickChangeHandler(myRoster_NickChanged);
            }
            this._myRoster.Clear();
            this.panelC.Controls.Clear();
            Operation.ChartRichTboxCls(this.rchEdit);
            this.SetPage(this._pageLimit, 0);
            // Cancels a running message-page query; its late result is also rejected when its
            // source differs from _msgSourceStr.
            if (this._searchBw_JID.IsBusy)
            {
                this._searchBw_JID.CancelAsync();
            }
            // If a partner query is still running, no second one is started; the running query's
            // result fills the cleared panel.
            if (!this._searchBw_MsgSource.IsBusy)
            {
                this._searchBw_MsgSource.RunWorkerAsync(this._qBuilder);
            }
        }

        /// <summary>
        /// 交谈对象列表加载后选中一个：打开窗体时指定的 JID，否则名称含 key 的，否则第一个。
        /// </summary>
        private void GetTalkObj(string key)
        {
            // Choice order: first the button named by the JID passed to the window, which wins at
            // once; otherwise the first button whose text contains key; otherwise the first
            // button. With key "ab" and buttons " xy", " abc", " zab", the second is chosen.
            Button selectBtn = null;
            string jid = this._typeArray != null ? this._typeArray[1] : null;
            foreach (Control c in this.panelC.Controls)
            {
                Button btn = c as Button;
                if (btn == null)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(jid) && btn.Name == jid)
                {
                    selectBtn = btn;
                    break;
                }
                if (selectBtn == null && !string.IsNullOrEmpty(key) && btn.Text.Contains(key))
                {
                    selectBtn = btn;
                }
            }
            if (this._typeArray != null)
            {
                // Clears the passed JID after its first use, so later pages and searches do not
                // jump back to it.
                this._typeArray[1] = null;
            }
            if (selectBtn == null)
            {
                selectBtn = this.panelC.Controls.OfType<Button>().FirstOrDefault();
            }
            if (selectBtn != null)
            {
                this.btnTalkObj_MouseDown(selectBtn, null);
            }
        }

        /// <summary>选中一个交谈对象：显示它符合条件的消息（第一页）</summary>
        private void btnTalkObj_MouseDown(object sender, MouseEventArgs e)
        {
            // Highlights the button, copies its name into the JID fields, and reads the message
            // count from the row in its tag. A row of another type, or no row, gives 0, and the
            // message view opens at page 0.
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            if (this._clickTalkObjBtn != null && !this._clickTalkObjBtn.IsDisposed)
            {
                this._clickTalkObjBtn.BackColor = Color.Transparent;
            }
            btn.BackColor = Color.FromArgb(226, 226, 226);
            this._clickTalkObjBtn = btn;
            this._qBuilder.JID = btn.Name;
            this._selectJid = btn.Name;
            this._JID = btn.Name;

            tblPersonMsg p2p = btn.Tag as tblPersonMsg;
            tblMsgGroupPersonMsg group = btn.Tag as tblMsgGroupPersonMsg;
            SystemMessageRecord sys = btn.Tag as SystemMessageRecord;
            this._recordCount = p2p != null ? p2p.MsgCount : group != null ? group.MsgCount : sys != null ? sys.MsgCount : 0;
            this.QueryTalkObjPage(0);
        }

        /// <summary>查询当前交谈对象的第 pageIndex 页消息</summary>
        private void QueryTalkObjPage(int pageIndex)
        {
            // The pager is updated before the query so the labels show the requested page at once.
            this.SetPage(this._pageLimit, pageIndex);
            this._qBuilder.PageIndex = pageIndex;
            // While a message query is running, only cancellation is requested and no query for
            // this page starts.
            if (this._searchBw_JID.IsBusy)
            {
                this._searchBw_JID.CancelAsync();
                return;
            }
            // The worker gets a copy, so later changes to _qBuilder while it runs do not alter the
            // query in flight.
            QueryBuilder builder = new QueryBuilder
            {
                MsgSource = this._qBuilder.MsgSource,
                JID = this._qBuilder.JID,
                CaptionText = this._qBuilder.CaptionText,
                LinkManName = this._qBuilder.LinkManName,
                StartTime = this._qBuilder.StartTime,
                EndTime = this._qBuilder.EndTime,
                PageIndex = pageIndex
            };
            this._searchBw_JID.RunWorkerAsync(builder);
        }

        /// <summary>
        /// Fetches one page of _pageLimit messages for the JID with the caption and time filters. A
        /// blank JID leaves e.Result null. A source with no case here, such as the file source,
        /// returns a result with no list.
        /// </summary>
        private void searchBw_JID_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                QueryBuilder builder = e.Argument as QueryBuilder;
                if (builder == null || string.IsNullOrEmpty(builder.JID))
                {
                    return;
                }
                QueryTalkObjCompleted result = new QueryTalkObjCompleted();
                result.MsgSource = builder.MsgSource;
                switch (builder.MsgSource)
                {
                    case "btnP2P":
                        result.ObjList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchP2PMsg(builder.JID, builder.CaptionText, builder.StartTime, builder.EndTime, this._pageLimit, builder.PageIndex);
                        break;
                    case "btnWorkGroup":
                        result.ObjList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchGroupMsg(builder.JID, builder.CaptionText, builder.StartTime, builder.EndTime, GroupType.WORK, this._pageLimit, builder.PageIndex);
                        break;
                    case "btnTempGroup":
                        result.ObjList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchGroupMsg(builder.JID, builder.CaptionText, builder.StartTime, builder.EndTime, GroupType.DISCUSS, this._pageLimit, builder.PageIndex);
                        break;
                    case "btnSys":
                        result.ObjList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchSysMsg(builder.JID, builder.StartTime, builder.EndTime, this._pageLimit, builder.PageIndex);
                        break;
                }
                e.Result = result;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>一页消息查到后按时间先后显示（查询是新的在前）</summary>
        private void _searchBw_JID_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Results from a cancelled run, or from a source the user has since left, are
                // dropped.
                QueryTalkObjCompleted result = e.Cancelled ? null : e.Result as QueryTalkObjCompleted;
                if (result == null || result.MsgSource != this._msgSourceStr)
                {
                    return;
                }
                List<tblPersonMsg> p2pList = result.ObjList as List<tblPersonMsg>;
                List<tblMsgGroupPersonMsg> groupList = result.ObjList as List<tblMsgGroupPersonMsg>;
                List<SystemMessageRecord> sysList = result.ObjList as List<SystemMessageRecord>;
                // At most one list is non-null. Reversing turns the newest-first page into
                // chronological order before it is loaded into the message box.
                if (p2pList != null) p2pList.Reverse();
                if (groupList != null) groupList.Reverse();
                if (sysList != null) sysList.Reverse();
                this.rchEdit.Visible = true;
                this.tlpFile.Visible = false;
                Operation.LoadMessage(p2pList, groupList, sysList, this.rchEdit, this._qBuilder.JID ?? string.Empty, this.panelMsg, this._isShowAcctNo);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Nickname changes may arrive on another thread, so the call is posted to the UI thread.
        /// The button whose name equals the roster's bare JID is matched, and it gets the same
        /// remark lookup, cutting and &amp; doubling as when it was built.
        /// </summary>
        private void myRoster_NickChanged(MyRoster p_roster)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => myRoster_NickChanged(p_roster)));
                return;
            }
            foreach (Button btn in this._rosterButtonList)
            {
                if (btn.Name == p_roster.Jid.getBareJid())
                {
                    string showName = RosterRemarksManager.GetRosterRemarksByJid(p_roster.Jid.getBareJid(), p_roster.Nick);
                    this.toolTipInfo.SetToolTip(btn, showName);
                    btn.Text = (" " + RegValue.CutByteString(showName, 12, "...")).Replace("&", "&&");
                }
            }
        }

        #endregion

        #region 文件

        /// <summary>已接收（btnReceiveFile）或已发送（btnSendFile）的文件列表，第一页</summary>
        private void btnFile_MouseDown(object sender, MouseEventArgs e)
        {
            // Highlights the category, remembers it in _oldFileObjName for paging and for
            // reselection after reloads, and shows its first page. The tag holds the count set by
            // the file branch; a non-int tag gives 0.
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            foreach (Control c in this.panelC.Controls)
            {
                c.BackColor = Color.Transparent;
            }
            btn.BackColor = Color.FromArgb(226, 226, 226);
            this._oldFileObjName = btn.Name;
            this._clickTalkObjBtn = btn;
            this._recordCount = btn.Tag is int ? (int)btn.Tag : 0;
            this.LoadFilePage(0);
        }

        /// <summary>
        /// Loads one page of the remembered category only, with the same caption, person and time
        /// filters as the counts. It then fills the grid and shows details for the grid's current
        /// selection.
        /// </summary>
        private void LoadFilePage(int pageIndex)
        {
            this.SetPage(this._pageLimit, pageIndex);
            List<SendFileRecord> sendList = null;
            List<ReceiveFileRecord> receiveList = null;
            if (this._oldFileObjName == "btnSendFile")
            {
                sendList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchSendFileMessageList(this._qBuilder.CaptionText, this._qBuilder.LinkManName, this._qBuilder.StartTime, this._qBuilder.EndTime, null, this._pageLimit, pageIndex);
            }
            else
            {
                receiveList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchReceiveFileMessageList(this._qBuilder.CaptionText, this._qBuilder.LinkManName, this._qBuilder.StartTime, this._qBuilder.EndTime, null, this._pageLimit, pageIndex);
            }
            Operation.FillDataToDataGridView(this.dgvFile, this.flpDataGrid, sendList, receiveList);
            Operation.ShowFileInfo(this._oldFileObjName, this.dgvFile, this.rchFile, this._isShowAcctNo);
        }

        /// <summary>
        /// Shows details for the newly selected file row.
        /// </summary>
        private void dgvFile_SelectionChanged(object sender, EventArgs e)
        {
            Operation.ShowFileInfo(this._oldFileObjName, this.dgvFile, this.rchFile, this._isShowAcctNo);
        }

        private void flpDataGrid_Resize(object sender, EventArgs e)
        {
            // Keeps the grid exactly as wide as its container's client area.
            this.dgvFile.Width = this.flpDataGrid.ClientSize.Width;
        }

        /// <summary>删除选中的文件记录</summary>
        private void btnDel_File_Click(object sender, EventArgs e)
        {
            // The row tag is a sent or received record and decides which table the delete goes to;
            // after deleting, the whole source is queried again so counts and lists agree.
            if (this.dgvFile.CurrentRow == null)
            {
                return;
            }
            if (MessageBoxEx.Show("确定要删除选中的文件记录吗？", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            SendFileRecord send = this.dgvFile.CurrentRow.Tag as SendFileRecord;
            ReceiveFileRecord receive = this.dgvFile.CurrentRow.Tag as ReceiveFileRecord;
            if (send != null)
            {
                SELTEVIK.IMPP.DAL.IMPPDAL.Instance.DeleteSendMessage(send.SendMsgGuid);
            }
            else if (receive != null)
            {
                SELTEVIK.IMPP.DAL.IMPPDAL.Instance.DeleteReceiveMessage(receive.ReceiveMsgGuid);
            }
            this.SearchMsgSource();
        }

        #endregion

        #region 分页

        /// <summary>按当前对象的记录数显示"共 N 条"和"页/总页"，设置翻页按钮</summary>
        private void SetPage(int pageLimit, int pageIndex)
        {
            // Rounds up: 23 records with 10 per page give (23 + 9) / 10 = 3 pages, and 0 records
            // give max(1, 0) = 1.
            this._pageCount = Math.Max(1, (this._recordCount + pageLimit - 1) / pageLimit);
            // Clamps into range: asking for page 5 of 3 gives index 2, and -1 gives 0.
            this._pageIndex = Math.Min(Math.Max(0, pageIndex), this._pageCount - 1);
            this.labRecordCount.Text = string.Format("共 {0} 条", this._recordCount);
            this.labPage.Text = string.Format("{0}/{1}", this._pageIndex + 1, this._pageCount);
            // First and previous work only after page 0; next and last only before the final page.
            this.btnPageFirst.Enabled = this.btnPagePrevious.Enabled = this._pageIndex > 0;
            this.btnPageNext.Enabled = this.btnPageFinally.Enabled = this._pageIndex < this._pageCount - 1;
        }

        /// <summary>翻页：|&lt; 最新一页，&lt; 较新，&gt; 较早，&gt;| 最早</summary>
        private void btnPage_Click(object sender, EventArgs e)
        {
            // Computes the target page from the button and clamps it. Without a selected partner
            // or file category nothing is queried.
            int pageIndex = this._pageIndex;
            if (sender == this.btnPageFirst) pageIndex = 0;
            else if (sender == this.btnPagePrevious) pageIndex--;
            else if (sender == this.btnPageNext) pageIndex++;
            else if (sender == this.btnPageFinally) pageIndex = this._pageCount - 1;
            pageIndex = Math.Min(Math.Max(0, pageIndex), this._pageCount - 1);
            if (this._clickTalkObjBtn == null)
            {
                return;
            }
            if (this._msgSourceStr == "btnFile")
            {
                this.LoadFilePage(pageIndex);
            }
            else
            {
                this.QueryTalkObjPage(pageIndex);
            }
        }

        #endregion

        #region 搜索栏

        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.SearchMsgSource();
        }

        /// <summary>重置：清空搜索条件，显示范围回到全部</summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears the filters of every source panel. If the range is not already "all", setting
            // index 0 leaves the new search to the range handler; otherwise the search runs here.
            this.txtPerson_P2P.Text = this.txtCaption_P2P.Text = string.Empty;
            this.txtCaption_Group.Text = string.Empty;
            this.txtPerson_File.Text = this.txtCaption_File.Text = string.Empty;
            if (this.coboxState.SelectedIndex != 0)
            {
                this.coboxState.SelectedIndex = 0;
            }
            else
            {
                this.SearchMsgSource();
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.SearchMsgSource();
        }

        private void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter starts a search; Handled stops the key from reaching the text box.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                this.SearchMsgSource();
            }
        }

        /// <summary>删除选中交谈对象的（符合当前条件的）消息记录</summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Deletes the selected partner's messages that match the current caption and time
            // filters. System messages are deleted by type only, the JID there being the type
            // code. The whole source is then queried again.
            if (this._clickTalkObjBtn == null || string.IsNullOrEmpty(this._qBuilder.JID))
            {
                return;
            }
            string name = this._clickTalkObjBtn.Text.Trim();
            if (MessageBoxEx.Show(string.Format("确定要删除“{0}”的消息记录吗？", name), "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            switch (this._msgSourceStr)
            {
                case "btnP2P":
                    SELTEVIK.IMPP.DAL.IMPPDAL.Instance.DeleteP2PMsg(this._qBuilder.JID, this._qBuilder.CaptionText, this._qBuilder.StartTime, this._qBuilder.EndTime);
                    break;
                case "btnWorkGroup":
                    SELTEVIK.IMPP.DAL.IMPPDAL.Instance.DeleteGroupMsg(this._qBuilder.JID, this._qBuilder.CaptionText, this._qBuilder.StartTime, this._qBuilder.EndTime, GroupType.WORK);
                    break;
                case "btnTempGroup":
                    SELTEVIK.IMPP.DAL.IMPPDAL.Instance.DeleteGroupMsg(this._qBuilder.JID, this._qBuilder.CaptionText, this._qBuilder.StartTime, this._qBuilder.EndTime, GroupType.DISCUSS);
                    break;
                case "btnSys":
                    SELTEVIK.IMPP.DAL.IMPPDAL.Instance.DeleteSysMsg(this._qBuilder.JID);
                    break;
            }
            this.SearchMsgSource();
        }

        /// <summary>打开与选中交谈对象的会话窗口</summary>
        private void btnTalk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this._qBuilder.JID))
            {
                return;
            }
            Chat chat = null;
            // System and file sources match no case, so no chat window opens.
            switch (this._msgSourceStr)
            {
                case "btnP2P":
                    chat = IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, this._qBuilder.JID);
                    break;
                case "btnWorkGroup":
                    chat = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, this._qBuilder.JID, null, "RESERVED");
                    break;
                case "btnTempGroup":
                    // Temporary groups are opened with "INSTANT", work groups with "RESERVED".
                    chat = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, this._qBuilder.JID, null, "INSTANT");
                    break;
            }
            if (chat != null)
            {
                IMPP.Client.Framework.Utils.UtilsForm.ShowChatFrmLevel(chat);
            }
        }

        /// <summary>显示范围：全部、最近7天、最近1个月、最近3个月、一段时间（用两个日期框）</summary>
        private void coboxState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ranges use server time and begin at midnight. Index 1 at 15:30 on some day gives a
            // start at midnight seven days earlier and an end at 15:30. Index 4 runs from the
            // start picker's date to 23:59:59 on the end picker's date. Index 0 and others give
            // null bounds. The search is skipped until a source has been selected, as during
            // construction.
            DateTime now = UtilsDateTime.GetOpenfireDateTime();
            this.panelSelTime.Visible = this.coboxState.SelectedIndex == 4;
            switch (this.coboxState.SelectedIndex)
            {
                case 1:
                    this._qBuilder.StartTime = now.Date.AddDays(-7);
                    this._qBuilder.EndTime = now;
                    break;
                case 2:
                    this._qBuilder.StartTime = now.Date.AddMonths(-1);
                    this._qBuilder.EndTime = now;
                    break;
                case 3:
                    this._qBuilder.StartTime = now.Date.AddMonths(-3);
                    this._qBuilder.EndTime = now;
                    break;
                case 4:
                    this._qBuilder.StartTime = this.dtpStartTime.Value.Date;
                    this._qBuilder.EndTime = this.dtpEndTime.Value.Date.AddDays(1).AddSeconds(-1);
                    break;
                default:
                    this._qBuilder.StartTime = null;
                    this._qBuilder.EndTime = null;
                    break;
            }
            if (this._clickMsgSourceBtn != null)
            {
                this.SearchMsgSource();
            }
        }

        private void coboxState_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Each item of the range box is drawn 24 pixels high.
            e.ItemHeight = 24;
        }

        private void dtp_ValueChanged(object sender, EventArgs e)
        {
            // The pickers only change the query while the custom range (index 4) is chosen.
            if (this.coboxState.SelectedIndex == 4)
            {
                this.coboxState_SelectedIndexChanged(sender, e);
            }
        }

        #endregion

        #region 消息框

        private void tsMenuItemCls_Click(object sender, EventArgs e)
        {
            // Clears the message box.
            Operation.ChartRichTboxCls(this.rchEdit);
        }

        private void rchEdit_MouseMove(object sender, MouseEventArgs e)
        {
            // Mouse-move handling shared with the file detail box.
            FrmUtils.RecvMouseMove(this.rchEdit, e);
        }

        /// <summary>出现竖直滚动条时消息框加宽 7 像素，滚动条消失时还原</summary>
        private void SetScrollposition()
        {
            // Widens the box by 7 pixels when a vertical scroll bar appears and narrows it when it
            // goes away. The flag keeps the change from being applied twice, and panelMsg_Resize
            // reads it to add its own 2 pixels.
            if (IsVerticalScrollBarVisible(this.rchEdit) && !this._isAddWidth)
            {
                this.rchEdit.Width = this.rchEdit.Width + 7;
                this._isAddWidth = true;
            }
            else if (!IsVerticalScrollBarVisible(this.rchEdit) && this._isAddWidth)
            {
                this.rchEdit.Width = this.rchEdit.Width - 7;
                this._isAddWidth = false;
            }
        }

        /// <summary>交谈对象列表是否已滚动到底部（到底时加载下一页）</summary>
        private bool IsScrolledToBottom()
        {
            // True when there is no scroll bar, or when the visible bottom is within one unit of
            // Maximum. With Maximum 500, client height 300 and Value 199, 199 + 300 = 499 >= 499
            // counts as bottom. Without a scroll bar, any wheel turn over the list asks for
            // another page.
            VScrollProperties scroll = this.panelC.VerticalScroll;
            return !scroll.Visible || scroll.Value + this.panelC.ClientSize.Height >= scroll.Maximum - 1;
        }

        #endregion
    }
}
