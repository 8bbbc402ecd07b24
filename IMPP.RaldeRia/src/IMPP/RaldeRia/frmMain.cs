/*
 * Declares the floating ball form's state and builds it. The constructor wires the designer
 * controls and feeds startup args to InitParam. It then hooks the global left-button-up filter,
 * the tooltip and restart timers and both background workers, and calls QueryBtnInfo
 * synchronously; geometry is computed later in frmMain_Load. Button data lives in index-aligned
 * lists (BtnList, _gpBtnList, _rcBtnList), which the paint and mouse handlers use only when their
 * counts match. Button IDs are compared with the string constants to pick an action, and RaldeRia
 * stands for the logo itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Microsoft.Win32;
using System.Threading;

using IMPP.RaldeRia;
using IMPP.RaldeRia.Controls.ContextMenu;
using IMPP.RaldeRia.ButtonManage;
using IMPP.RaldeRia.Utils;
using IMPP.RaldeRia.MainPanel;
using IMPP.RaldeRia.Properties;

using IMPP.Common.Json;
using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.UI.SkinClass;
using IMPP.Plugins.Schedule.Utils;

using Utilities.Lib.Base.NLog;

namespace IMPP.RaldeRia
{
    /// <summary>
    /// 合创圈悬浮球
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// 消息点及背景窗体
        /// </summary>
        private MainPainter _painter = null;
        #region Public Value

        /// <summary>
        /// 皮肤颜色
        /// </summary>
        public static Color SkinColor = Color.FromArgb(98, 177, 213);

        /// <summary>
        /// 单例実体
        /// </summary>
        public static frmMain Instance = null;

        /// <summary>
        /// 鼠标点
        /// </summary>
        private Point ptMouse;

        /// <summary>
        /// 鼠标是否按下
        /// </summary>
        private bool _isMouseDown = false;
        #endregion

        #region Public Properties

        /// <summary>
        /// 按钮的区域
        /// </summary>
        public Region RgBorder = new Region();

        /// <summary>
        /// 圆的按钮圆环处理
        /// </summary>
        private List<Region> _rgBtnList = new List<Region>();

        /// <summary>
        /// 按钮列表
        /// </summary>
        public List<ButtonInfo> BtnList = new List<ButtonInfo>();

        /// <summary>
        /// 圆的按钮分区
        /// </summary>
        private List<GraphicsPath> _gpBtnList = new List<GraphicsPath>();

        /// <summary>
        /// 按钮圆环的位置信息
        /// </summary>
        private List<Rectangle> _rcBtnList = new List<Rectangle>();

        /// <summary>
        /// 鼠标按下区域按钮ID
        /// </summary>
        private string _mouseDownBtnId = string.Empty;

        /// <summary>
        /// 窗体消息处理
        /// </summary>
        private GlobalMessageHandler _globalMeg = new GlobalMessageHandler();

        /// <summary>
        /// 显示tips文本定时器
        /// </summary>
        private System.Windows.Forms.Timer _timerShowTip = new System.Windows.Forms.Timer();

        /// <summary>
        /// 鼠标是否拖拽
        /// </summary>
        private bool _isMouseDrag = false;

        /// <summary>
        /// 显示tips文本的备份
        /// </summary>
        private string _showMsgBackup = string.Empty;
        #endregion 

        #region Private Fields

        /// <summary>
        /// 显示tips信息窗体
        /// </summary>
        private FrmShowTipCommon _frmShowTipCommon = null;

        /// <summary>
        /// 停靠方向
        /// </summary>
        internal AnchorStyles StopAanhor;

        /// <summary>
        /// 传参前缀
        /// </summary>
        private const string _imppRaldeRia = "imppralderia:";

        /// <summary>
        /// IMPlatformClient进程文件名
        /// </summary>
        private const string _imppProcessName = "IMPlatformClient.exe";

        /// <summary>
        /// 录屏工具文件名
        /// </summary>
        private const string _screenRecordingName = "licecap.exe";

        /// <summary>
        /// IMPlatformClient进程标题
        /// </summary>
        private string _imppFormName = string.Empty;

        /// <summary>
        /// 是否正在展示ToolTip
        /// </summary>
        private bool _isShowToolTip = false;

        /// <summary>
        /// 当前账号是否与IMPlatformClient当前登录的账号相同
        /// </summary>
        private bool _isCurAccountLogined = false;

        /// <summary>
        /// 按钮点击事件的Worker
        /// </summary>
        private BackgroundWorker _btnClickWorker = new BackgroundWorker();

        /// <summary>
        /// 当前账号的jid（文件传输助手无法获取正确的jid）
        /// </summary>
        private string _curAccountJid = string.Empty;

        /// <summary>
        /// 助手服务器地址
        /// </summary>
        private string _assistantUrl = string.Empty;

        /// <summary>
        /// Http服务器地址
        /// </summary>
        private string _httpServerUrl = string.Empty;

        /// <summary>
        /// 查询用户桌面按钮信息地址
        /// </summary>
        private const string _queryBtnInfoUrl = "/v1/common/suspendedBallList";

        /// <summary>
        /// 是否已经启动IMPlatformClient进程
        /// </summary>
        private bool _isStartedIMPPProcess = false;

        /// <summary>
        /// 定时清除_isStartedIMPPProcess的标识
        /// </summary>
        private System.Windows.Forms.Timer _startIMPPTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Logo画刷
        /// </summary>
        private Brush _brLogo = Brushes.White;

        /// <summary>
        /// 是否画Logo的背景色
        /// </summary>
        private bool _isShowLogoBackColor = true;

        /// <summary>
        /// 悬浮球基本信息
        /// </summary>
        private ButtonInfo _ralderiaBtnInfo = new ButtonInfo();

        /// <summary>
        /// 初始化按钮的后台线程
        /// </summary>
        private BackgroundWorker _initBtnWorker = new BackgroundWorker();

        /// <summary>
        /// Logo图片绘制位置
        /// </summary>
        private Rectangle _rcLogo;
        #endregion

        #region Public Fields
        public string AuthParam = string.Empty;
        public string OrgID = string.Empty;
        public string Account = string.Empty;
        public string Riddle = string.Empty;
        public string OneKeyReportUrl = string.Empty;


        /// <summary>
        /// 文件服务覆盖IP
        /// </summary>
        public string FileServerIP = string.Empty;

        /// <summary>
        /// 文件服务覆盖端口
        /// </summary>
        public string FileServerPort = string.Empty;

        /// <summary>
        /// 用户家目录插件目录
        /// </summary>
        public string UserPluginsPath = string.Empty;

        //动画窗体位置
        public Rectangle RcExtend;
        //Logo位置
        public Rectangle RcLogo;
        //边界位置
        public Rectangle RcBorder;
        //中心位置
        public Point Center;

        //球的半径
        public const int Radius = 35;
        //动画球的半径
        public const int RadiusExtend = 65;
        //边缘球的半径差
        public const int RadiusBorder = 1;

        /// <summary>
        /// Gates OnPaint's drawing of the button ring; while false, only the logo is painted.
        /// </summary>
        public bool IsShowBtnRegion = false;
        public bool IsHover = false;

        //一键提报
        public const string OneKeyReport = "OneKeyReport";
        //一键截图
        public const string OneKeyScreenShot = "OneKeyScreenShot";
        //一键录屏
        public const string ScreenRecording = "ScreenRecording";
        /// <summary>
        /// Checked in _btnClickWorker_DoWork, where this ID runs FindIMPP(true) on the worker
        /// thread instead of reaching the completion handler.
        /// </summary>
        public const string BusinessConsulting = "BusinessConsulting";
        /// <summary>
        /// ID for the logo itself: pnlMain_MouseDown stores it in _mouseDownBtnId for a press
        /// inside RcLogo, and DoWork answers it with FindIMPP().
        /// </summary>
        public const string RaldeRia = "RaldeRia";

        //一键提报的窗体引用
        public frmGeneral frmOneKeyReport = null;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="args">启动参数</param>
        public frmMain(string[] args)
        {
            // Any failure below is logged and swallowed, so a partly initialised form can still be
            // returned.
            try
            {
                Instance = this;
                // Must come before the notifyIcon setup, because this call creates notifyIcon and
                // the other designer controls.
                InitializeComponent();
                // Startup args go through the same InitParam that DefWndProc uses for strings
                // received via WM_COPYDATA.
                InitParam(args);
                // With all painting done in WM_PAINT, the separate background erase is skipped,
                // which reduces flicker on the transparent form.
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                Icon = Resources.sys_logo_all;
                notifyIcon.Icon = Resources.ralderia_notify;
                // The form is reached through the tray icon rather than the taskbar.
                ShowInTaskbar = false;
                // The logo image lives on _ralderiaBtnInfo, which OnPaint draws and whose BtnName
                // is shown as the logo's tooltip.
                _ralderiaBtnInfo.BtnImg = Resources.ralderia_robot;
                _globalMeg.LeftButtonUp += _globalMeg_LeftButtonUp;
                // Installed as an application message filter; left-button releases reach
                // _globalMeg_LeftButtonUp through it rather than through pnlMain.
                GlobalMessageHandler.AddMessageFilter(_globalMeg);
                // Replaces the field with a 150 ms timer, the hover delay before
                // pnlMain_MouseMove's scheduled tooltip appears.
                _timerShowTip = new System.Windows.Forms.Timer();
                _timerShowTip.Interval = 150;
                _timerShowTip.Tick += _timerShowTip_Tick;
                _btnClickWorker.DoWork += _btnClickWorker_DoWork;
                _btnClickWorker.RunWorkerCompleted += _btnClickWorker_RunWorkerCompleted;
                _initBtnWorker.DoWork += _initBtnWorker_DoWork;
                _initBtnWorker.RunWorkerCompleted += _initBtnWorker_RunWorkerCompleted;
                // A 3000 ms one-shot whose tick clears _isStartedIMPPProcess.
                _startIMPPTimer = new System.Windows.Forms.Timer();
                _startIMPPTimer.Interval = 3000;
                _startIMPPTimer.Tick += _startIMPPTimer_Tick;
                // Button info is fetched synchronously during construction; the regions used for
                // hit-testing and painting are built in frmMain_Load by GetBtnRegion.
                QueryBtnInfo();
            }
            catch (Exception ex)
            {
                Loger.Error("frmMain", ex);
            }
        }

        /// <summary>
        /// 获取通知栏图标
        /// </summary>
        /// <returns></returns>
        public NotifyIcon GetNotifyIcon()
        {
            return notifyIcon;
        }

        #region Private Methods

        #region DLL Import

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        #endregion

        /// <summary>
        /// 透明处理
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Starts from the base parameters and ORs in one extended-style bit, which takes
                // effect when the window handle is created.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        #endregion
    }
}
