using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using com.OffLineMessage;
using IMPP.Client.Business.Account;
using IMPP.Client.Business.MessageAlert;
using IMPP.Client.Business.ReConnection.WindowForm;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.WeatherManage;
using IMPP.Client.control;
using IMPP.Client.Framework.Config;
using IMPP.Common;
using IMPP.UI;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    /// <summary>
    /// The main window's state and the handlers its designer wires: the tab bar of the left list
    /// (contacts, work groups, organisation, recent chats, apps), the collapsible right workbench,
    /// and the start-up workers that fill the window after log-in.
    /// </summary>
    public partial class frmMain : IMPP.UI.CCSkinMain
    {
        #region 字段

        private frmLogin _frmLogin;
        private UserInfo _UserInfo;
        public QuitType _Quit_Type = QuitType.Normal;
        /// <summary>天气默认城市（门户配置），为空时不请求天气</summary>
        private string configProperty;
        /// <summary>与服务器的连接是否在线</summary>
        private bool userLineState = true;
        /// <summary>右侧工作台是否展开</summary>
        public bool panelRightVisible = false;
        /// <summary>左侧面板宽度</summary>
        public int leftWidth = 288;
        /// <summary>右侧工作台宽度（展开时恢复）</summary>
        public int rightWidth = 712;
        private const int PnlMinWidth = 400;
        /// <summary>功能页签图标的位置：0 联系人、1 群组、2 组织架构、3 最近会话、4 应用</summary>
        private Rectangle _rc0 = new Rectangle(18, 7, 21, 20);
        private Rectangle _rc1 = new Rectangle(75, 7, 21, 20);
        private Rectangle _rc2 = new Rectangle(132, 7, 21, 20);
        private Rectangle _rc3 = new Rectangle(189, 7, 21, 20);
        private Rectangle _rc4 = new Rectangle(246, 7, 21, 20);
        private int _tooltipIndex = -1;
        private int _selectedTabIndex = 3;
        private int _hoverTabIndex = -1;
        /// <summary>随主窗口移动的插件窗口句柄</summary>
        private List<nint> m_WindowMoveListeners;
        public MessageNotify messageNotify;
        private bool isShowMessageBox = false;
        private readonly object objShow = new object();
        /// <summary>托盘菜单中点击了退出</summary>
        private bool isClickCloseButton = false;
        private FrmStacking _frmStacking;
        private string serviceAccount = string.Empty;
        private FrmWeather frmWeather;
        /// <summary>主窗口停靠的屏幕边</summary>
        public AnchorStyles StopAanhor = AnchorStyles.None;
        private bool DepartmentFlag = false;
        /// <summary>状态菜单中自动回复文字的最大长度</summary>
        private int m_nHostHeight = 30;
        /// <summary>断线后托盘上可显示重连窗口</summary>
        private bool _canShowReConnectionForm = false;

        /// <summary>主窗口滚轮（应用面板随之滚动）</summary>
        public event MouseEventHandler MainFormMouseWheel;

        #endregion

        #region 构造函数

        public frmMain(frmLogin frmLogin, NotifyIcon notifyIcon)
        {
            _frmLogin = frmLogin;
            this.notifyIcon = notifyIcon;
            InitializeComponent();
            IMPPManager.Instance.frmMain = this;

            // 登录成功后托盘换用主界面的菜单
            this.notifyIcon.ContextMenuStrip = menuRunState;
            this.notifyIcon.MouseDoubleClick += new MouseEventHandler(notifyIcon_MouseDoubleClick);

            this.Text = Config.OrganizeName;
            // the logged-in user is known from here on: the start-up workers (weather, account) read it
            _UserInfo = IMPPManager.Instance.UserInfo;
            configProperty = Config.BaseConfig.WeatherDefaultCity();
            menuDataRecovery.Visible = Business.Update.UpdateServer.NeedDataRecovery();
            menuMailInvitation.Visible = Config.BaseConfig.IsShowMailInvite() == "true";
            UpdateControlsColor();
            SwitchPanel(_selectedTabIndex);

            // 隐藏掉登录界面
            _frmLogin.Hide();
        }

        #endregion

        #region 属性

        /// <summary>当前由主窗口弹出的模态窗口，主窗口被激活时置前</summary>
        public Form CurrentModalForm { get; set; }

        /// <summary>断线期间（错误码 0）鼠标移到托盘图标上可弹出重连窗口</summary>
        public bool CanShowReConnectionForm
        {
            get { return _canShowReConnectionForm; }
        }

        public bool UserLineState
        {
            get { return userLineState; }
        }

        #endregion

        #region 公开方法

        public void BringModalFormToFront()
        {
            Form modal = CurrentModalForm;
            if (modal != null && !modal.IsDisposed && modal.Visible)
            {
                modal.Activate();
                modal.BringToFront();
            }
        }

        /// <summary>
        /// 搜索框中的查询文字
        /// </summary>
        public string getFastFindText()
        {
            if (ucFuzzyQuery1.frm == null || ucFuzzyQuery1.frm.skinAlphaTxt == null)
            {
                return string.Empty;
            }
            return RegValue.ReplaceIllegalChat(ucFuzzyQuery1.frm.skinAlphaTxt.Text.Trim());
        }

        /// <summary>
        /// 调整窗体宽度：左侧面板固定，展开工作台时右侧占其余宽度
        /// </summary>
        public void updateFormSize(int width)
        {
            pnlLeft.Width = leftWidth;
            // the right panel (it holds the plug-in forms) is hidden before the window narrows and shown only after it
            // widens: a form embedded at zero width is not shown again under Mono (its re-show recurses)
            if (!panelRightVisible)
            {
                pnlRight.Visible = false;
            }
            this.Width = width;
            pnlRight.Visible = panelRightVisible;
            if (panelRightVisible)
            {
                ucPluginTabControl1.Size = new Size(pnlRight.Width, pnlRight.Height - ucPluginTabControl1.Top);
            }
            ResetDownloadListLocation();
        }

        /// <summary>
        /// 互联互通单位变化：重新取本单位的互联单位列表，刷新组织架构
        /// </summary>
        public void InterConnectionManager_Restart(string companyId)
        {
            try
            {
                string orgId = IMPPManager.Instance.UserInfo.CompanyID;
                Loger.Info("互联互通重启：" + companyId);
                List<Company> companies = Config.Server.GetFriendsCompany(orgId);
                Config.Local.SaveFriendCompany(orgId, companies);
                Config.Companys = Config.Local.LoadFriendCompany();
                foreach (Company com in Config.Companys)
                {
                    com.Propery = com.ID == orgId ? "Local" : "Remote";
                }
                CommUtils.CompanysDomains = Config.Companys.Where(c => !string.IsNullOrEmpty(c.AppServerDNS)).Select(c => c.AppServerDNS).ToList();

                // 组织架构已加载过时按新的单位列表重新加载
                if (DepartmentFlag)
                {
                    this.Invoke(new Action(() =>
                    {
                        ucDepartment1.Nodes.Clear();
                        ucDepartment1.LoadTree(true);
                    }));
                }
            }
            catch (Exception ex)
            {
                Loger.Error("InterConnectionManager_Restart", ex);
            }
        }

        #endregion

        #region 启动时的后台线程

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            InitLoad(e);
        }

        /// <summary>
        /// 用户信息加载完毕：显示主窗体，其余控件延迟显示
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Loger.Error(e.Error);
            }
            ConfigFrmMainRecover recover = ConfigRecoverManager.GetFrmMainRecover();
            Rectangle workArea = Screen.GetWorkingArea(this);
            if (recover != null && workArea.Contains(new Rectangle(recover.location, new Size(this.Width, 100))))
            {
                this.Location = recover.location;
            }
            else
            {
                this.Location = new Point(Math.Max(workArea.Left, workArea.Right - this.Width - 20), workArea.Top + 20);
            }
            ShowWindow();
            if (!backgroundWorkerDelay.IsBusy)
            {
                backgroundWorkerDelay.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 等待离线消息归属到会话（群列表加载后），再取未读消息数
        /// </summary>
        private void GetUnreadMsgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DateTime timeout = DateTime.Now.AddSeconds(30);
            while (!OfflineMessageManager.IsGroupLoaded && DateTime.Now < timeout)
            {
                Thread.Sleep(500);
            }
            e.Result = IMPPManager.Instance.GetMessageCenter().GetChatMessageCount();
        }

        private void GetUnreadMsgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Loger.Error("GetUnreadMsgWorker", e.Error);
                return;
            }
            int unReadCount = (int)e.Result;
            toolMessageBox.Text = unReadCount > 0 ? unReadCount.ToString() : "";
        }

        /// <summary>
        /// 登录后账户增加积分，按返回的余额和待办标记刷新账户显示
        /// </summary>
        private void BalanceAddWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string host = string.Empty;
                if (Config.ServerInfo != null && Config.ServerInfo.APPServer != null)
                {
                    Server server = Config.ServerInfo.APPServer;
                    host = server.Protocol + "://" + server.IP + ":" + server.Port;
                }
                string url = string.Format(host + "/plugins-account/rpc/balanceAdd?cn={0}&orgId={1}", IMPPManager.Instance.UserInfo.Id, IMPPManager.Instance.UserInfo.CompanyID);
                string result = HttpResponse.HttpPut(url);
                if (string.IsNullOrEmpty(result) || !result.Contains("\"code\":200"))
                {
                    Loger.Info("账户：增加积分失败！" + Environment.NewLine + "url：" + url + Environment.NewLine + "res：" + result);
                    return;
                }
                TaskInfoJson info = new JavaScriptSerializer().Deserialize<TaskInfoJson>(result);
                if (info != null && info.data != null && !string.IsNullOrEmpty(info.data.balance) && !string.IsNullOrEmpty(info.data.show))
                {
                    AccountSignin(Convert.ToDouble(info.data.balance).ToString(), Convert.ToBoolean(info.data.show));
                }
            }
            catch (Exception ex)
            {
                Loger.Error("BalanceAddWorker_DoWork", ex);
            }
        }

        #endregion

        #region 热键

        /// <summary>
        /// 主窗体创建后按系统设置注册截图、提取消息和锁定三个热键（Ctrl+Alt+键），热键消息送到主窗体
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                ConfigSystemModel settings = ConfigSystemManager.GetSettingsInstance;
                HotKeyManager.keyIDs = new System.Collections.Hashtable();
                HotKeyManager.hotKeyManager = new HotKeyManager();
                HotKeyManager.hotKeyManager.RegisterHotkey(string.IsNullOrEmpty(settings.ScreenShotHotKey) ? "P" : settings.ScreenShotHotKey, "Screen", this.Handle);
                HotKeyManager.hotKeyManager.RegisterHotkey(string.IsNullOrEmpty(settings.MegShotHotKey) ? "D" : settings.MegShotHotKey, "Meg", this.Handle);
                HotKeyManager.hotKeyManager.RegisterHotkey(string.IsNullOrEmpty(settings.LockShotHotKey) ? "K" : settings.LockShotHotKey, "Lock", this.Handle);
            }
            catch (Exception ex)
            {
                Loger.Error("frmMain_Load-RegisterHotkey", ex);
            }
            try
            {
                IMPPManager.Instance.GetMessageCenter().OnRecentlyMessageArrived += MessageCenter_AutoReply;
            }
            catch (Exception ex)
            {
                Loger.Error("frmMain_Load-AutoReply", ex);
            }
        }

        /// <summary>
        /// 单聊收到联系人的新消息：当前状态设了自动回复（StatusAnswer 为 1）时回复状态的回复内容。
        /// 离线消息、回执和别人的自动回复不回，两端都设了自动回复也不会来回答复。
        /// </summary>
        private void MessageCenter_AutoReply(com.vision.smack.Chat pChat, com.vision.smack.packet.XmppMessage pMessage)
        {
            try
            {
                if (!(pChat is com.vision.smack.P2PChat) || pMessage == null || pMessage is com.vision.smack.packet.ReceiptMessage)
                {
                    return;
                }
                if (pMessage.IsOffLineMessage || pMessage.IsOffline || pMessage.IsRoaming)
                {
                    return;
                }
                if (!string.Equals(pMessage.type, com.vision.smack.packet.XmppMessage.TYPE_CHAT, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                string text = pMessage.body == null ? null : pMessage.body.text;
                if (string.IsNullOrEmpty(text) || text.StartsWith("[自动回复]"))
                {
                    return;
                }
                Business.OnlineState.Classes.StatusManage.GetInstance().SendMessage(pChat, pMessage);
            }
            catch (Exception ex)
            {
                Loger.Error("frmMain.MessageCenter_AutoReply", ex);
            }
        }

        #endregion

        #region 窗体布局

        /// <summary>
        /// 展开或收起右侧工作台；isOpen 为 true 时只展开
        /// </summary>
        private void LocationForm(bool isOpen)
        {
            if (isOpen || !panelRightVisible)
            {
                panelRightVisible = true;
                this.MaximizeBox = true;
                updateFormSize(leftWidth + rightWidth);
                toolDownOpenBusiness.Image = ResManager<Image>.Resource("tool_main_expand_open");
                // 展开后超出屏幕右侧时左移
                Rectangle workArea = Screen.GetWorkingArea(this);
                if (this.Right > workArea.Right)
                {
                    this.Left = Math.Max(workArea.Left, workArea.Right - this.Width);
                }
            }
            else
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                UpdateRightWidth();
                panelRightVisible = false;
                this.MaximizeBox = false;
                updateFormSize(leftWidth + 2);
                toolDownOpenBusiness.Image = ResManager<Image>.Resource("tool_main_expand_close");
            }
        }

        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            if (panelRightVisible && this.WindowState == FormWindowState.Normal)
            {
                UpdateRightWidth();
            }
            // the service phone and link stand in the form's caption, left of its buttons (as the log-in placed them)
            skinLabelServiceTel.Left = this.Width - skinLabelServiceTel.Width - 89;
            linkLabelService.Left = skinLabelServiceTel.Left - linkLabelService.Width;
            ResetDownloadListLocation();
        }

        private void frmMain_LocationChanged(object sender, EventArgs e)
        {
            mStopAnthor();
        }

        /// <summary>
        /// 主窗体关闭后关闭（隐藏着的）登录窗体，程序随之退出；重新登录时新进程已经启动
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            _frmLogin.Close();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            BringModalFormToFront();
        }

        #endregion

        #region 功能页签

        private Rectangle[] TabRectangles()
        {
            return new Rectangle[] { _rc0, _rc1, _rc2, _rc3, _rc4 };
        }

        /// <summary>
        /// 鼠标所在的页签：图标所在的列（图标左右各留 18 像素），落在面板外的页签不显示
        /// </summary>
        private int TabIndexAt(Point p)
        {
            Rectangle[] rects = TabRectangles();
            for (int i = 0; i < rects.Length; i++)
            {
                Rectangle cell = new Rectangle(rects[i].X - 18, 0, rects[i].Width + 36, skinPanel5.Height);
                if (rects[i].Right <= skinPanel5.Width && cell.Contains(p))
                {
                    return i;
                }
            }
            return -1;
        }

        private void skinPanel5_Paint(object sender, PaintEventArgs e)
        {
            Rectangle[] rects = TabRectangles();
            for (int i = 0; i < rects.Length; i++)
            {
                if (rects[i].Right > skinPanel5.Width)
                {
                    continue;
                }
                string state = i == _selectedTabIndex ? "down" : (i == _hoverTabIndex ? "hover" : "normal");
                Image img = ResManager<Image>.Resource(string.Format("tab_0{0}_{1}", i, state));
                if (img != null)
                {
                    e.Graphics.DrawImage(img, rects[i]);
                }
                if (i == _selectedTabIndex)
                {
                    using (Pen pen = new Pen(Color.FromArgb(80, 163, 236), 2))
                    {
                        e.Graphics.DrawLine(pen, rects[i].X - 10, skinPanel5.Height - 2, rects[i].Right + 10, skinPanel5.Height - 2);
                    }
                }
            }
        }

        private void skinPanel5_MouseMove(object sender, MouseEventArgs e)
        {
            int index = TabIndexAt(e.Location);
            if (index != _hoverTabIndex)
            {
                _hoverTabIndex = index;
                skinPanel5.Invalidate();
            }
            if (index >= 0)
            {
                ShowToolTip(index);
            }
            else
            {
                HideToolTip();
            }
        }

        private void skinPanel5_MouseLeave(object sender, EventArgs e)
        {
            _hoverTabIndex = -1;
            skinPanel5.Invalidate();
            HideToolTip();
        }

        private void skinPanel5_MouseClick(object sender, MouseEventArgs e)
        {
            int index = TabIndexAt(e.Location);
            if (index < 0 || index == _selectedTabIndex)
            {
                return;
            }
            _selectedTabIndex = index;
            SwitchPanel(index);
            skinPanel5.Invalidate();
            skinTabControl1_SelectedIndexChanged(index);
        }

        #endregion

        #region 其他事件

        /// <summary>
        /// 点击头像编辑个人资料
        /// </summary>
        private void panelHeadImg_Click(object sender, EventArgs e)
        {
            if (_UserInfo == null)
            {
                return;
            }
            if (IMPPManager.Instance.frmLinkmainInfo == null || IMPPManager.Instance.frmLinkmainInfo.IsDisposed)
            {
                IMPPManager.Instance.frmLinkmainInfo = new frmLinkmainInfo();
                IMPPManager.Instance.frmLinkmainInfo.Show();
            }
            IMPPManager.Instance.frmLinkmainInfo.UserJid = _UserInfo.Jid;
            IMPPManager.Instance.frmLinkmainInfo.EditFlag = true;
            IMPPManager.Instance.frmLinkmainInfo.Activate();
        }

        private void menuDataRecovery_Click(object sender, EventArgs e)
        {
            Business.Update.UpdateServer.StartDataRecovery();
        }

        /// <summary>
        /// 重连成功：托盘上不再弹出重连窗口
        /// </summary>
        private void frmMain_OnReConnectionSucceed(object sender, EventArgs e)
        {
            _canShowReConnectionForm = false;
            try
            {
                this.Invoke(new Action(() =>
                {
                    FrmReConnection frmReConnection = FrmReConnection.GetInstance();
                    if (frmReConnection.IsShow)
                    {
                        frmReConnection.Hide();
                    }
                }));
            }
            catch (Exception ex)
            {
                Loger.Error("frmMain_OnReConnectionSucceed", ex);
            }
        }

        #endregion
    }
}
