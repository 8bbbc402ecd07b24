/*
 * Draws a panel of installed plugin icons grouped under type headings, by hand, into an off-screen
 * bitmap, and handles launching, drag-to-delete, right-click uninstall, a custom scrollbar and the
 * loading, error and empty states. InitPluginUIInfo joins the plugin manager's visible plugins
 * with the store's type list and group entries into rectangles that painting and hit tests share,
 * and it reruns on manager and store events. Layout coordinates are unscrolled: hit tests add
 * GetScrollOffset to the mouse Y, and painting translates by the same amount. InitAppPanel must be
 * called to subscribe and request the store list; until that list arrives the panel stays Loading.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.Common;
using IMPP.Interface;
using IMPP.UI;
using IMPP.UI.SkinClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class UCAppPanel : UserControl
    {
        /// <summary>
        /// 开始拖拽
        /// </summary>
        private bool _startDrag = false;


        /// <summary>
        /// 拖拽图片
        /// </summary>
        private Image _imgDrag;

        /// <summary>
        /// 正在拖拽的控件
        /// </summary>
        private PluginPanelUIInfo _dragPlugin;

        /// <summary>
        /// 要删除的插件
        /// </summary>
        private PluginPanelUIInfo _deletePlugn;

        private IContainer components;
        private ContextMenuStrip _context;
        private ToolStripMenuItem _tlsItem_Delete;
        private ToolTip toolTip;
        /// <summary>
        /// These flags remember which tooltip is showing, so repeated mouse moves over the same
        /// button don't call ToolTip.Show again; HideToolTip clears both.
        /// </summary>
        private bool _showAddToolTip;
        private bool _showDelToolTip;

        /// <summary>
        /// Both fields are static, so every instance shares them; OnResize overwrites them with the
        /// control's size, and layout, painting and the button rectangles all read them.
        /// </summary>
        private static int _controlWidth = 286;
        private static int _controlHeight = 464;

        /// <summary>
        /// 控件的界面
        /// </summary>
        private Bitmap _bmpContent = new Bitmap(_controlWidth, _controlHeight);
        /// <summary>
        /// Holds the layout of each shown plugin in unscrolled content coordinates.
        /// InitPluginUIInfo builds a new list under _pluginUIInfoLock and swaps the reference
        /// instead of adding to this one.
        /// </summary>
        private List<PluginPanelUIInfo> _pluginUIInfo = new List<PluginPanelUIInfo>();
        /// <summary>
        /// Only the rebuild in InitPluginUIInfo takes this lock; painting and the mouse handlers
        /// read _pluginUIInfo without it.
        /// </summary>
        private readonly object _pluginUIInfoLock = new object();
        private List<PluginTypeUIInfo> _pluginTypeUIInfo = new List<PluginTypeUIInfo>();
        /// <summary>
        /// These are the add (open store) and delete (drop target) buttons in the bottom 50-pixel
        /// strip, which is cut off the scrolling area. OnResize rebuilds them at 30x30 from the new
        /// size.
        /// </summary>
        private Rectangle _rcAdd = new Rectangle(_controlWidth - 90, _controlHeight - 45, 40, 40);
        private Rectangle _rcDel = new Rectangle(_controlWidth - 50, _controlHeight - 45, 40, 40);
        /// <summary>
        /// Number of icons per row. The column pitch is (Width - 25) / 4, e.g. 65 pixels at the
        /// default width of 286.
        /// </summary>
        private int _pluginNumberInEachRow = 4;
        /// <summary>
        /// True when no store window is open. OpenAppStroe creates a new window only in that case,
        /// and the window's FormClosed handler sets the flag back.
        /// </summary>
        private bool _isfrmShoreClosed = true;
        private GlobalMessageHandler _globalMessageHandler = new GlobalMessageHandler();
        private PictureBox _picBox = new PictureBox();
        private LinkLabel _linkAdd = new LinkLabel();
        private LinkLabel _linkRetry = new LinkLabel();
        private LinkLabel _linkDetail = new LinkLabel();
        /// <summary>
        /// Badge counts above 99 are shown as the three-character string, which makes the badge
        /// pill wider.
        /// </summary>
        private int _maxMessageCount = 99;
        private string _maxMessageCountString = "99+";
        /// <summary>
        /// Selects which Draw*Client method OnPaint uses and which mouse actions are live. Change
        /// it only through SwitchFormLoadStatus or Status, so that the overlay controls follow.
        /// </summary>
        private PluginFormStatus _formLoadStatus = PluginFormStatus.Loading;
        private PluginService _pluginService = new PluginService();
        /// <summary>
        /// Type names from the store list, in display order. InitPluginUIInfo draws one heading for
        /// each type that has at least one matching plugin.
        /// </summary>
        private List<string> _pluginType = new List<string>();
        /// <summary>
        /// Store entries that tie an appMark, matched to PluginID ignoring case, to an appType.
        /// </summary>
        private List<AppInfoDTO> _pluginGroupInfo = new List<AppInfoDTO>();
        /// <summary>
        /// Logical DPI divided by 96, e.g. 1.5 at 144 DPI. DrawNormalClient divides its 9-point
        /// title font by this rate.
        /// </summary>
        private float _dpiRate = 1;
        public UCAppPanel()
        {
            InitComponent();
            // Left-button releases and mouse moves arrive through the global message handler
            // rather than OnMouseUp. Ending a drag, a thumb grab or a held scroll arrow is
            // therefore all done in _globalMessageHandler_LBUTTONUP.
            GlobalMessageHandler.AddMessageFilter(_globalMessageHandler);
            _globalMessageHandler.LeftButtonUp += new MouseEventHandler(_globalMessageHandler_LBUTTONUP);
            _globalMessageHandler.MouseMove += new MouseEventHandler(_globalMessageHandler_MOUSEMOVE);

            // Publishes this instance on IMPPManager; building another panel replaces that
            // reference.
            IMPPManager.Instance.UCAppPanel = this;

            _dpiRate = GetSystemDpiRate();
        }
        #region 屏幕滚动相关

        /// <summary>
        /// True only when the content is taller than the area above the button strip. Set by
        /// CalculateScroll, it gates scrollbar drawing, scrollbar hit tests and wheel scrolling.
        /// </summary>
        private bool _needScroll;
        /// <summary>
        /// Thumb offset in pixels from the top of the track. ScrollWindow clamps it to 0 ..
        /// _scrollRegion - _scrollHeight, and GetScrollOffset maps it to content pixels.
        /// </summary>
        private int _scrollPos;
        /// <summary>
        /// True while the thumb is held. The global mouse-move handler drags it, and the global
        /// release clears it.
        /// </summary>
        private bool _isScrollDown;
        /// <summary>
        /// Mouse Y and thumb position at the moment the thumb was grabbed. A drag then moves the
        /// thumb by how far the mouse Y has changed from that point.
        /// </summary>
        private int _scrollDownY;
        private int _scrollOriPos;
        /// <summary>
        /// Thumb height and track height in pixels, both set by CalculateScroll.
        /// </summary>
        private int _scrollHeight;
        private int _scrollRegion;
        /// <summary>
        /// Content height and visible height in pixels. _pluginRegion is also the Y below which an
        /// icon drag scrolls down.
        /// </summary>
        private int _pluginTotalHeight;
        private int _pluginRegion;
        /// <summary>
        /// True while the up or down arrow is held. _timer_Tick keeps scrolling until the global
        /// release clears them.
        /// </summary>
        private bool _isScrollBtnUpDown;
        private bool _isScrollBtnDownDown;
        /// <summary>
        /// Stays false until the store list has arrived once. Until then InitPluginUIInfo keeps the
        /// panel in Loading, even if plugins exist.
        /// </summary>
        private bool _hasPluginTypeInfo = false;
        /// <summary>
        /// The setter goes through SwitchFormLoadStatus, so the overlay controls and a repaint
        /// follow the change.
        /// </summary>
        public PluginFormStatus Status
        {
            get { return _formLoadStatus; }
            set { SwitchFormLoadStatus(value); }
        }
        /// <summary>
        /// The detail link shows its Message in the Error state; nothing in this class assigns it.
        /// </summary>
        public Exception InitFailException { get; set; }

        private void _linkAdd_Click(object sender, EventArgs e)
        {
            OpenAppStroe();
        }
        private void _linkDetail_Click(object sender, EventArgs e)
        {
            MessageBoxEx.Show(InitFailException.Message, "提示");
        }
        private void _linkRetry_Click(object sender, EventArgs e)
        {
            // Shows the loading overlay first, then reruns plugin initialisation on a separate
            // thread so the UI thread is not blocked. The manager_PluginManagerInitCompleted
            // handler subscribed in OnLoad rebuilds the layout when that event fires.
            SwitchFormLoadStatus(PluginFormStatus.Loading);
            Thread t = new Thread(new ThreadStart(InitPlugin));
            t.Start();
        }
        private void InitPlugin()
        {
            PluginManager.GetInstance().InitPlugins(IMPPManager.Instance.frmMain);
        }
        private void UCAppStore_AskLoadPlugin(object sender, PluginManagerEventArgs e)
        {
            // Invoke runs the rebuild on the thread that owns the control and waits until it
            // finishes.
            Invoke(new Action(() => { InitPluginUIInfo(); }));
        }

        private void UCAppStore_AskUnloadPlugin(object sender, PluginManagerEventArgs e)
        {
            // Passes the unloading plugin's ID so the rebuild leaves it out of the layout,
            // whatever the manager's list still holds.
            Invoke(new Action(() => { InitPluginUIInfo(e.IMPlugin.PluginID); }));
        }
        private void _frmStore_FormClosed(object sender, FormClosedEventArgs e)
        {
            _isfrmShoreClosed = true;
        }

        private void _tlsItem_Delete_Click(object sender, EventArgs e)
        {
            // ShowDeleteButton set _deletePlugn when the right-click menu opened over an icon.
            DeletePlugin(_deletePlugn.PluginID);
        }
        /// <summary>
        /// The single open FrmAppStore, typed as object and cast back in OpenAppStroe.
        /// </summary>
        private object _frmAppStore = null;

        #endregion

        #region 事件挂钩

        private void _globalMessageHandler_LBUTTONUP(object sender, MouseEventArgs e)
        {
            try
            {
                // Converts the point to unscrolled content coordinates for testing icon
                // rectangles; the button rectangles are tested with the raw point.
                Point location = new Point(e.X, e.Y + GetScrollOffset());
                // Any release ends a thumb grab or a held arrow. _timer_Tick then sees the cleared
                // flags and stops itself.
                _isScrollDown = false;
                _isScrollBtnUpDown = false;
                _isScrollBtnDownDown = false;
                if (_startDrag)
                {
                    // On a drop over the delete button, the drag state is cleared and redrawn
                    // before the modal confirmation opens, so the floating icon does not stay
                    // drawn behind the dialog.
                    if (_rcDel.Contains(e.X, e.Y))
                    {
                        _startDrag = false;
                        DrawClient();
                        DeletePlugin(_dragPlugin.PluginID);
                    }
                }
                _startDrag = false;

                // An icon launches only if it was pressed and the release lands inside that same
                // icon. DrawNormalClient clears IsMouseDown once a drag leaves the icon, so a real
                // drag never launches. Every icon's press flag is reset either way.
                foreach (PluginPanelUIInfo plugin in _pluginUIInfo)
                {
                    if (plugin.IsMouseDown)
                    {
                        if (plugin.RCImage.Contains(location.X, location.Y))
                        {
                            plugin.IsMouseDown = false;
                            PluginManager.GetInstance().StartPlugin(plugin.PluginID);
                        }
                    }
                    plugin.IsMouseDown = false;
                }
                DrawClient();
            }
            catch { }
        }

        private void _globalMessageHandler_MOUSEMOVE(object sender, MouseEventArgs e)
        {
            if (_isScrollDown)
            {
                // Computes the thumb's target position from the grab point and passes the
                // difference, so ScrollWindow applies the clamp. E.g. grabbed at Y 100 with the
                // thumb at 30, mouse now at 140: the target is 70, so the call is ScrollWindow(70
                // - _scrollPos).
                int newPos = _scrollOriPos + (e.Y - _scrollDownY);
                ScrollWindow(newPos - _scrollPos);
            }
            else if (_startDrag)
            {
                // While an icon is dragged, moving above the panel top scrolls up 10 thumb pixels
                // per move event. Moving below the visible area scrolls down, but only left of the
                // add button, so hovering over the add and delete buttons does not scroll.
                if (e.Y < 0)
                {
                    ScrollWindow(-10);
                }
                else if (e.Y > _pluginRegion && e.X < _rcAdd.X)
                {
                    ScrollWindow(10);
                }
            }
        }

        private void frmMain_MainFormMouseWheel(object sender, MouseEventArgs e)
        {
            if (!_needScroll)
            {
                return;
            }
            // Only wheel events whose screen position falls inside this panel's screen rectangle
            // scroll it. The sender is cast to CCSkinMain to turn its point into screen
            // coordinates.
            Point p = (sender as CCSkinMain).PointToScreen(e.Location);
            Point point = this.PointToScreen(this.Location);
            var rect = new Rectangle(point.X, point.Y, this.Width, this.Height);
            if (!rect.Contains(p))
            {
                return;
            }
            // One notch (Delta 120) gives 15 thumb pixels. Forward wheel motion has a positive
            // Delta, so it is negated to scroll up.
            int step = (e.Delta / 8);
            ScrollWindow(-step);
        }

        private void manager_PluginOrderChanged(object sender, EventArgs e)
        {
            InitPluginUIInfo();
        }

        private void manager_PluginMessageNotify(object sender, PluginMessageEventArgs e)
        {
            // Badge counts changed, so the whole layout is rebuilt on the UI thread to pick up
            // each plugin's MessageCount.
            Invoke(new Action(() => { InitPluginUIInfo(); }));
        }

        private void manager_PluginManagerInitCompleted(object sender, EventArgs e)
        {
            InitPluginUIInfo();
            PluginLog.CommonLog("初始化应用面板");
        }
        /// <summary>
        /// Drives repeated scrolling while a scroll arrow is held; it is configured in
        /// InitAppPanel.
        /// </summary>
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        #endregion
        public void InitAppPanel()
        {
            // Builds a first layout before the store list exists, which leaves the panel in
            // Loading.
            InitPluginUIInfo();

            var _manager = PluginManager.GetInstance();
            _manager.AskLoadPlugin += new PluginManagerEventHandler(UCAppStore_AskLoadPlugin);
            _manager.AskUnloadPlugin += new PluginManagerEventHandler(UCAppStore_AskUnloadPlugin);
            _manager.PluginOrderChanged += new EventHandler(manager_PluginOrderChanged);
            _manager.PluginMessageNotify += new PluginMessageEventHandler(manager_PluginMessageNotify);

            // The completion handler is attached before the request is sent, so it is in place
            // when the result arrives.
            _pluginService.RequestPluginStoreListComplete += _pluginService_RequestPluginStoreListComplete;
            _pluginService.RequestPluginStoreListAsync();

            // Wheel events come from the main form, so frmMain must already be set when this runs.
            IMPPManager.Instance.frmMain.MainFormMouseWheel += frmMain_MainFormMouseWheel;

            // The timer is only configured here; pressing a scroll arrow starts it, and the first
            // repeat comes after 500 ms.
            _timer.Interval = 500;
            _timer.Tick += _timer_Tick;

        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Holding an arrow scrolls 10 thumb pixels per tick: first after the 500 ms delay,
            // then every 100 ms. Once the release clears both flags, the next tick restores 500 ms
            // and stops, ready for the next press.
            if (_isScrollBtnUpDown)
            {
                _timer.Interval = 100;
                ScrollWindow(-10);
            }
            else if (_isScrollBtnDownDown)
            {
                _timer.Interval = 100;
                ScrollWindow(10);
            }
            else
            {
                _timer.Interval = 500;
                _timer.Stop();
            }
        }

        private void _pluginService_RequestPluginStoreListComplete(object sender, PluginStoreEventArgs e)
        {
            // A null type list keeps the previous one, while the plugin group list is always
            // replaced.
            _pluginType = e.PluginType == null ? _pluginType : e.PluginType;
            _pluginGroupInfo = e.PluginList;
            // The group data is also handed to the plugin manager.
            PluginManager.GetInstance().PluginGroupInfo = _pluginGroupInfo;
            // From here on the panel may leave the Loading state.
            this._hasPluginTypeInfo = true;
            InitPluginUIInfo();
            // LoadAccount needs the main form. When the form does not exist yet, a background
            // worker waits for it and passes the event args on to the completion handler.
            if (IMPPManager.Instance.frmMain != null)
            {
                IMPPManager.Instance.frmMain.LoadAccount(e);
                return;
            }
            BackgroundWorker _loadAccountWroker = new BackgroundWorker();
            _loadAccountWroker.DoWork += LoadAccountWorker_DoWork;
            _loadAccountWroker.RunWorkerCompleted += LoadAccountWorker_RunWorkerCompleted;
            _loadAccountWroker.RunWorkerAsync(e);
        }
        private void LoadAccountWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Polls every 100 ms on the worker thread, with no time limit, until the main form
            // exists.
            while (IMPPManager.Instance.frmMain == null)
            {
                Thread.Sleep(100);
            }
            // Passes the original event args through unchanged as the worker's result.
            e.Result = e.Argument;
        }
        private void LoadAccountWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IMPPManager.Instance.frmMain.LoadAccount((PluginStoreEventArgs)e.Result);
        }

        #region 消息

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var _manager = PluginManager.GetInstance();
            // These subscriptions are made at load, not in InitAppPanel. The retry link relies on
            // the init-completed handler to rebuild the layout after InitPlugins.
            _manager.PluginManagerInitCompleted += new EventHandler(manager_PluginManagerInitCompleted);
            _manager.PluginUpdateCommand += Manager_PluginUpdateCommand;
            _manager.PluginUpdateEnableStatus += Manager_PluginUpdateEnableStatus;
        }

        private void Manager_PluginUpdateCommand(com.vision.smack.commandCenter.CommandMessage obj)
        {
            if (_pluginService != null)
            {
                // An update command triggers a fresh store-list request, and its completion
                // handler rebuilds the layout.
                _pluginService.RequestPluginStoreListAsync();
            }
        }

        private void Manager_PluginUpdateEnableStatus(string pluginId, string enable)
        {
            // An enable change only needs a rebuild, which copies each plugin's Enable value for
            // the grayscale drawing.
            InitPluginUIInfo();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // The buffer is null while the control has zero width or height (see OnResize),
                // and painting is skipped then.
                if (_bmpContent == null)
                {
                    return;
                }
                // Everything is drawn into the off-screen _bmpContent and copied to the screen in
                // one DrawImage. DrawClient calls this method directly for immediate redraws.
                Graphics g = Graphics.FromImage(_bmpContent);
                g.SmoothingMode = SmoothingMode.HighQuality;
                Brush brush = new SolidBrush(IMPPManager.BackColor);
                // Fills one pixel beyond each edge so nothing from the previous frame stays along
                // the border.
                g.FillRectangle(brush, -1, -1, _controlWidth + 2, _controlHeight + 2);
                switch (_formLoadStatus)
                {
                    case PluginFormStatus.Normal: DrawNormalClient(g); break;
                    case PluginFormStatus.Loading: DrawLoadingClient(g); break;
                    case PluginFormStatus.Error: DrawErrorClient(g); break;
                    case PluginFormStatus.NoApp: DrawNoAppClient(g); break;
                }
                e.Graphics.DrawImage(_bmpContent, 0, 0, _controlWidth, _controlHeight);
                g.Dispose();
            }
            catch (NullReferenceException ex)
            {
                PluginLog.PaintError("UCAppPanel", ex);
            }
            catch (Exception ex)
            {
                PluginLog.PaintError("UCAppPanel", ex);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            switch (_formLoadStatus)
            {
                case PluginFormStatus.Normal:
                    {
                        // Handles tooltips only. In Normal they cover the add and delete buttons.
                        // In NoApp the add icon is drawn in the delete button's place, so the
                        // store tooltip is shifted by the gap between the two (40 pixels).
                        if (_rcAdd.Contains(e.X, e.Y))
                        {
                            ShowOpenAppStoreToolTip();
                        }
                        else if (_rcDel.Contains(e.X, e.Y))
                        {
                            ShowDeleteAppToolTip();
                        }
                        else
                        {
                            HideToolTip();
                        }
                        break;
                    }
                case PluginFormStatus.NoApp:
                    {
                        if (_rcDel.Contains(e.X, e.Y))
                        {
                            ShowOpenAppStoreToolTip(_rcDel.X - _rcAdd.X);
                        }
                        else
                        {
                            HideToolTip();
                        }
                        break;
                    }
                default: break;
            }
            // Redraws on every move so the hover effects follow the pointer: lifted icons, button
            // highlights and the floating drag icon.
            DrawClient();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point location = new Point(e.X, e.Y + GetScrollOffset());
            if (_formLoadStatus == PluginFormStatus.Normal)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // A left press over an icon only marks it. Pointer movement and the global
                    // release then decide whether it becomes a launch or a drag.
                    foreach (PluginPanelUIInfo plugin in _pluginUIInfo)
                    {
                        var rc = plugin.RCImage;
                        if (rc.Contains(location.X, location.Y))
                        {
                            StartDrat(plugin);
                            break;
                        }
                    }
                    if (_rcAdd.Contains(e.X, e.Y))
                    {
                        OpenAppStroe();
                    }
                    if (_needScroll)
                    {
                        var rcScroll = GetScrollRectangle();
                        var rcSlide = GetScrollSlideRectangle();
                        // A press on the thumb starts a thumb drag. A press elsewhere on the track
                        // pages by one thumb height toward the click.
                        if (!_isScrollDown && rcScroll.Contains(e.X, e.Y))
                        {
                            _isScrollDown = true;
                            _scrollDownY = e.Y;
                            _scrollOriPos = _scrollPos;
                            DrawClient();
                        }
                        else if (rcSlide.Contains(e.X, e.Y))
                        {
                            // E.g. with the thumb spanning Y 23..281, a click at Y 300 pages down
                            // by the thumb height; a click above the thumb pages up.
                            if (rcScroll.Y + rcScroll.Height < e.Y)
                            {
                                ScrollWindow(_scrollHeight);
                            }
                            else
                            {
                                ScrollWindow(-_scrollHeight);
                            }
                        }
                        // An arrow press scrolls 10 at once and restarts the timer, whose ticks
                        // keep scrolling while the flag stays set.
                        var rcUp = GetScrollUpButtonRectangle();
                        if (rcUp.Contains(e.X, e.Y))
                        {
                            _isScrollBtnUpDown = true;
                            _timer.Stop();
                            _timer.Start();
                            ScrollWindow(-10);
                        }
                        var rcDown = GetScrollDownButtonRectangle();
                        if (rcDown.Contains(e.X, e.Y))
                        {
                            _isScrollBtnDownDown = true;
                            _timer.Stop();
                            _timer.Start();
                            ScrollWindow(10);
                        }
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // A right press over an icon opens the uninstall menu at the pointer.
                    foreach (PluginPanelUIInfo plugin in _pluginUIInfo)
                    {
                        var rc = plugin.RCImage;
                        if (rc.Contains(location.X, location.Y))
                        {
                            ShowDeleteButton(plugin, e.X, e.Y);
                            break;
                        }
                    }
                }
            }
            else if (_formLoadStatus == PluginFormStatus.NoApp)
            {
                // In NoApp the delete button's slot shows the add icon, so a click there opens the
                // store.
                if (e.Button == MouseButtons.Left && _rcDel.Contains(e.X, e.Y))
                {
                    OpenAppStroe();
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Writes the static size fields, so every instance sees the latest size.
            _controlWidth = Width;
            _controlHeight = Height;
            // The old buffer is released first. No new buffer is made at zero size, and OnPaint
            // then does nothing.
            if (_bmpContent != null)
            {
                _bmpContent.Dispose();
                _bmpContent = null;
            }
            if (_controlWidth > 0 && _controlHeight > 0)
            {
                _bmpContent = new Bitmap(_controlWidth, _controlHeight);
            }
            _rcAdd = new Rectangle(_controlWidth - 90, _controlHeight - 45, 30, 30);
            _rcDel = new Rectangle(_controlWidth - 50, _controlHeight - 45, 30, 30);
            // Reuses the content height from the last layout, because resizing does not rebuild
            // it. The column pitch also stays as the last InitPluginUIInfo computed it.
            CalculateScroll(_pluginHeight);
            DrawClient();
        }

        #endregion

        #region 绘图

        public void OpenAppStroe()
        {
            // Keeps at most one store window. A new one is created only when the flag says the
            // last one closed; otherwise the open one is restored and brought to the front.
            if (_isfrmShoreClosed == true)
            {
                _frmAppStore = new FrmAppStore(_pluginService);
                var _frmAppStoreInstance = _frmAppStore as FrmAppStore;
                _frmAppStoreInstance.StartPosition = FormStartPosition.CenterScreen;
                _isfrmShoreClosed = false;
                _frmAppStoreInstance.FormClosed += new FormClosedEventHandler(_frmStore_FormClosed);
                _frmAppStoreInstance.Show();
            }
            else
            {
                var _frmAppStoreInstance = _frmAppStore as FrmAppStore;
                _frmAppStoreInstance.WindowState = System.Windows.Forms.FormWindowState.Normal;
                _frmAppStoreInstance.BringToFront();
            }
        }

        private void DrawClient()
        {
            // Paints synchronously through a fresh Graphics instead of invalidating, so hover and
            // drag feedback appears during the same mouse event. OnPaint ignores the empty clip
            // rectangle.
            using (Graphics graphics = this.CreateGraphics())
            {
                PaintEventArgs eventArgs = new PaintEventArgs(graphics, new Rectangle(0, 0, 0, 0));
                this.OnPaint(eventArgs);
            }
        }

        private void DrawNormalClient(Graphics g)
        {
            //刷新鼠标的位置
            Point mouse = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            // Reads the live cursor position instead of an event point, so every redraw path gets
            // the same hover state.
            mouse = this.PointToClient(mouse);

            Font _titleFont = new Font("微软雅黑", 9f);
            try
            {
                // Scales the font down by the DPI rate, e.g. 9 / 1.5 = 6 at 144 DPI. If that
                // fails, the 9-point font is used.
                _titleFont = new Font("微软雅黑", 9 / _dpiRate);
            }
            catch (Exception)
            {
                _titleFont = new Font("微软雅黑", 9f);
            }

            //绘制文本
            StringFormat rightAlignStringFormat = new StringFormat();
            rightAlignStringFormat.Alignment = StringAlignment.Center;
            rightAlignStringFormat.LineAlignment = StringAlignment.Center;
            //绘制角标
            StringFormat _wordSf = new StringFormat();
            _wordSf.LineAlignment = StringAlignment.Center;
            Brush _wordBrush = new SolidBrush(Color.FromArgb(255, 218, 81, 88));

            if (_rcAdd.Contains(mouse.X, mouse.Y))
            {
                g.DrawImage(ResManager<Image>.Resource("plugin_add_pre"), _rcAdd);
            }
            else
            {
                g.DrawImage(ResManager<Image>.Resource("plugin_add_nor"), _rcAdd);
            }

            // Draws a 6x6 red dot at the top-right of the add button when the store service sets
            // IsShowRedPoint.
            if (_pluginService != null && _pluginService.IsShowRedPoint)
            {
                //绘制红点
                using (var brush = new SolidBrush(Color.FromArgb(218, 81, 88)))
                {
                    var rect = new RectangleF(_rcAdd.Right - 9, _rcAdd.Top + 3, 6, 6);
                    g.FillEllipse(brush, rect);
                }
            }

            // The delete button is highlighted only while an icon is dragged over it, marking it
            // as the drop target.
            if (_startDrag && _rcDel.Contains(mouse.X, mouse.Y))
            {
                g.DrawImage(ResManager<Image>.Resource("plugin_del_pre"), _rcDel);
            }
            else
            {
                g.DrawImage(ResManager<Image>.Resource("plugin_del_nor"), _rcDel);
            }

            if (_needScroll)
            {
                // The scrollbar is drawn before the clip and transform set below, so it stays
                // fixed while the content scrolls.
                var rc = GetScrollUpButtonRectangle();
                var rcMouse = mouse;
                if (rc.Contains(rcMouse))
                {
                    g.DrawImage(ResManager<Image>.Resource("scroll_up_hover"), rc);
                }
                else
                {
                    g.DrawImage(ResManager<Image>.Resource("scroll_up_normal"), rc);
                }
                rc = this.GetScrollDownButtonRectangle();
                if (rc.Contains(rcMouse))
                {
                    g.DrawImage(ResManager<Image>.Resource("scroll_down_hover"), rc);
                }
                else
                {
                    g.DrawImage(ResManager<Image>.Resource("scroll_down_normal"), rc);
                }
                var rcSld = GetScrollSlideRectangle();

                // Track and thumb are each drawn as a pill: a 9-pixel circle at each end, with the
                // rectangle between them shrunk by 4 pixels at top and bottom.
                var rcTop = new RectangleF(rcSld.X, rcSld.Y - 2, 9, 9);
                var rcBottom = new RectangleF(rcSld.X, rcSld.Y + rcSld.Height - 7, 9, 9);
                rcSld.Inflate(0, -4);
                using (var brush = new SolidBrush(Color.FromArgb(255, 220, 220, 220)))
                {
                    g.FillEllipse(brush, rcTop);
                    g.FillEllipse(brush, rcBottom);
                    g.FillRectangle(brush, rcSld);
                }
                // The thumb uses the same pill shape in a darker grey, at its current position on
                // the track.
                rcSld = GetScrollRectangle();
                rcTop = new RectangleF(rcSld.X, rcSld.Y - 2, 9, 9);
                rcBottom = new RectangleF(rcSld.X, rcSld.Y + rcSld.Height - 7, 9, 9);
                rcSld.Inflate(0, -4);
                using (var brush = new SolidBrush(Color.FromArgb(255, 195, 200, 203)))
                {
                    g.FillEllipse(brush, rcTop);
                    g.FillEllipse(brush, rcBottom);
                    g.FillRectangle(brush, rcSld);
                }
            }
            // Clips to the area above the 50-pixel button strip and shifts drawing up by the
            // scroll offset, so layout rectangles are used unchanged. E.g. at offset 186, an icon
            // laid out at Y 300 is drawn at Y 114.
            g.SetClip(new Rectangle(0, 0, _controlWidth, _controlHeight - 50));
            int offset = GetScrollOffset();
            g.TranslateTransform(0, -offset);
            // The pointer in content coordinates, for comparison with layout rectangles.
            Point mouseUnscroll = new Point(mouse.X, mouse.Y + offset);
            foreach (PluginTypeUIInfo pluginType in _pluginTypeUIInfo)
            {
                g.DrawString(pluginType.Type, _titleFont, Brushes.Black, pluginType.RCType);
            }
            foreach (PluginPanelUIInfo plugin in _pluginUIInfo)
            {
                var rc = plugin.RCImage;
                // A pressed icon is nudged 1 pixel down-right and a hovered one 1 pixel up-left.
                // Hover is ignored while an icon is being dragged.
                if (plugin.IsMouseDown)
                {
                    rc.Offset(1, 1);
                }
                else if (plugin.RCImage.Contains(mouseUnscroll.X, mouseUnscroll.Y) && !_startDrag)
                {
                    rc.Offset(-1, -1);
                }
                // When Enable is "2", a grayscale copy is drawn; if the conversion returns null,
                // the normal image is used.
                if (plugin.Enable == "2")
                {
                    var bmp = CommUtils.RgbToGrayScale(plugin.Img as Bitmap);
                    if (bmp != null)
                    {
                        g.DrawImage(bmp, rc);
                    }
                    else
                    {
                        g.DrawImage(plugin.Img, rc);
                    }
                }
                else
                {
                    g.DrawImage(plugin.Img, rc);
                }
                g.DrawString(plugin.Name, _titleFont, Brushes.Black, plugin.RCText, rightAlignStringFormat);

                // Extended plugins show a fixed mark instead of a message badge.
                if (plugin.IsExtended)
                {
                    Rectangle _imgRc = new Rectangle(rc.Left + rc.Width - 14, rc.Top, 16, 16);
                    g.DrawImage(ResManager<Image>.Resource("plugin_limitmark"), _imgRc);
                }
                else if (plugin.MessageCount > 0)
                {
                    string countString = plugin.MessageCount.ToString();
                    if (plugin.MessageCount > _maxMessageCount)
                        countString = _maxMessageCountString;
                    // The badge is a left circle rl. For 2 or 3 characters it adds a right circle
                    // rr, shifted 8 or 16 pixels, and a rectangle rc2 joining the two centres,
                    // forming a pill. E.g. count 12: rr starts 8 pixels right of rl and rc2 is 8
                    // wide from rl's centre. Count 150 shows as 99+ and uses the 16-pixel shift.
                    int length = countString.Length;
                    RectangleF rl = new RectangleF(rc.Left + rc.Width - 14, rc.Top, 15, 15);
                    RectangleF rr = new RectangleF(rc.Left + rc.Width - 14, rc.Top, 15, 15);
                    if (length == 2)
                    {
                        rr = new RectangleF(rc.Left + rc.Width - 6, rc.Top, 15, 15);
                    }
                    else if (length == 3)
                    {
                        rr = new RectangleF(rc.Left + rc.Width + 2, rc.Top, 15, 15);
                    }
                    RectangleF rc2 = new RectangleF(rc.Left + rc.Width - 14 + 8, rc.Top, rr.Left - rl.Left, 15);
                    RectangleF rwrd = new RectangleF(rc.Left + rc.Width - 11, rc.Top, 35, 15);
                    if (length != 1)
                    {
                        g.FillEllipse(_wordBrush, rr);
                        g.FillRectangle(_wordBrush, rc2);
                    }
                    g.FillEllipse(_wordBrush, rl);
                    g.DrawString(countString, _titleFont, Brushes.White, rwrd, _wordSf);
                }

            }
            // The clip is removed but the scroll transform stays. The floating drag icon is
            // therefore placed in content coordinates and can cover the button strip.
            g.ResetClip();
            #region 绘制拖动应用
            if (_startDrag)
            {
                // Once the pointer leaves the pressed icon, the translucent copy follows it, 10
                // pixels up-left of the pointer. The press flag is cleared so the release cannot
                // launch the plugin.
                if (!_dragPlugin.RCImage.Contains(mouseUnscroll.X, mouseUnscroll.Y))
                {
                    var rc = _dragPlugin.RCImage;
                    rc.X = mouseUnscroll.X - 10;
                    rc.Y = mouseUnscroll.Y - 10;
                    g.DrawImage(_imgDrag, rc);
                    _dragPlugin.IsMouseDown = false;
                }
            }
            #endregion
            _wordBrush.Dispose();
            _titleFont.Dispose();
            _wordSf.Dispose();
            rightAlignStringFormat.Dispose();

        }

        private void DrawLoadingClient(Graphics g)
        {
            Brush loaingBrush = new SolidBrush(Color.FromArgb(255, 128, 128, 128));
            Font font = new Font("微软雅黑", 9.75f);
            //加载中

            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            // Draws only centred grey text at Y 200; SwitchFormLoadStatus shows the loading
            // picture box as an overlay.
            Rectangle rcTip1 = new Rectangle(0, 200, Width, 25);
            g.DrawString("正在加载应用", font, loaingBrush, rcTip1, stringFormat);

        }

        private void DrawErrorClient(Graphics g)
        {
            Brush loaingBrush = new SolidBrush(Color.FromArgb(255, 128, 128, 128));
            Font font = new Font("微软雅黑", 9.75f);

            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            // In this status SwitchFormLoadStatus also shows the error picture and the retry and
            // detail links.
            Rectangle rcTip1 = new Rectangle(0, 200, Width, 25);
            g.DrawString("我的应用加载失败", font, loaingBrush, rcTip1, stringFormat);

        }

        private void DrawNoAppClient(Graphics g)
        {
            Point mouse = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            mouse = this.PointToClient(mouse);
            // The empty-state picture sits above the message.
            Rectangle rcPic = new Rectangle(13, 60, 260, 220);
            g.DrawImage(ResManager<Image>.Resource("plugin_appnone"), rcPic);
            Brush loaingBrush = new SolidBrush(Color.FromArgb(255, 128, 128, 128));
            Font font = new Font("微软雅黑", 9.75f);
            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            Rectangle rcTip1 = new Rectangle(0, 250, Width, 25);
            // The run of spaces leaves a gap in the centred sentence. In this status _linkAdd is
            // made visible, placed near that row.
            g.DrawString("当前应用为空，请" + "         " + "应用", font, loaingBrush, rcTip1, stringFormat);
            // The add icon is drawn in the delete button's rectangle, matching how NoApp handles
            // clicks and tooltips.
            if (_rcDel.Contains(mouse.X, mouse.Y))
            {
                g.DrawImage(ResManager<Image>.Resource("plugin_add_pre"), _rcDel);
            }
            else
            {
                g.DrawImage(ResManager<Image>.Resource("plugin_add_nor"), _rcDel);
            }
            loaingBrush.Dispose();
            font.Dispose();
        }
        #endregion

        #region 辅助
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, DeviceCaps nIndex);

        /// <summary>
        /// This class reads only LOGPIXELSX.
        /// </summary>
        private enum DeviceCaps
        {
            LOGPIXELSX = 88, // Logical pixels/inch in X
            HORZRES = 8, // Horizontal width in pixels
            DESKTOPHORZRES = 118, // Horizontal width of entire desktop in pixels
        }
        /// <summary>
        /// Returns the desktop's horizontal logical DPI divided by 96: 1 at 96 DPI, 1.25 at 120.
        /// Any failure returns 1.
        /// </summary>
        public static float GetSystemDpiRate()
        {
            try
            {
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    var desktop = graphics.GetHdc();
                    int LogicalScreenHeight = GetDeviceCaps(desktop, DeviceCaps.LOGPIXELSX);
                    // The device context handle is released before the value is returned.
                    graphics.ReleaseHdc(desktop);
                    return LogicalScreenHeight / 96f;
                }
            }
            catch (Exception)
            {
                return 1f;
            }
        }
        /// <summary>
        /// Bottom Y of the last layout, kept so OnResize can recompute the scrollbar without a
        /// rebuild.
        /// </summary>
        private int _pluginHeight;
        /// <summary>
        /// 初始化显示界面需要显示的应用信息
        /// </summary>
        private void InitPluginUIInfo(string unloadPluginID = "")
        {
            // The previous lists are kept so that a failure leaves the last good layout in place.
            var listPlugin = _pluginUIInfo;
            var listType = _pluginTypeUIInfo;
            try
            {
                int gap = 0;
                int startX = 25;
                int startY = 10;
                int width = 40;
                int height = 40;
                int txtHeight = 60;
                int txtHeight2 = 30;
                // E.g. at Width 286: (286 - 25) / 4 = 65, so the columns start at X 25, 90, 155
                // and 220.
                int markWidth = (Width - startX) / _pluginNumberInEachRow;
                int pluginHeight = 75;
                int pluginTypeHeight = 25;
                lock (_pluginUIInfoLock)
                {
                    var pluginUIInfo = new List<PluginPanelUIInfo>();
                    // A deferred query that drops the plugin being unloaded and any plugin that is
                    // not visible.
                    var _pluginList = PluginManager.GetInstance().GetPluginList().Where(p => p.PluginID != unloadPluginID && p.Visable);
                    var pluginTypeUIInfo = new List<PluginTypeUIInfo>();
                    // Types are visited in store order. A plugin is placed under a type when a
                    // store entry of that type has an appMark equal to its PluginID, ignoring
                    // case. A plugin that matches no type is not shown, and one that matches two
                    // types appears twice.
                    foreach (var type in _pluginType)
                    {
                        var grouplist = _pluginGroupInfo.Where(p => p.appType != null && p.appType.Equals(type));
                        var _prueplugin = _pluginList.Where(p => grouplist.Any(g => g.appMark != null && g.appMark.Equals(p.PluginID, StringComparison.OrdinalIgnoreCase)));
                        // A heading is added only for a type that has plugins, and it takes 25
                        // pixels above the first row.
                        if (_prueplugin.Count() != 0)
                        {
                            PluginTypeUIInfo pluginType = new PluginTypeUIInfo();
                            pluginType.Type = type;
                            pluginType.RCType = new Rectangle(10, startY, 200, 20);
                            pluginTypeUIInfo.Add(pluginType);
                            startY += pluginTypeHeight;
                        }
                        foreach (IMPlugin plugin in _prueplugin)
                        {
                            // Rows wrap after 4 icons, so the fifth icon starts a new row 75
                            // pixels down.
                            if (gap >= _pluginNumberInEachRow)
                            {
                                gap = 0;
                                startY += pluginHeight;
                            }

                            PluginPanelUIInfo pp = new PluginPanelUIInfo();
                            pp.PluginID = plugin.PluginID;
                            pp.Name = plugin.Name;
                            pp.Command = plugin.Command;
                            pp.Img = plugin.ImageLarge;
                            pp.RCImage = new Rectangle(gap * markWidth + startX, startY, width, height);
                            // The name box is 60 wide and starts 10 pixels left of the icon,
                            // directly below it, so it is centred under the 40-pixel icon.
                            pp.RCText = new Rectangle(gap * markWidth + startX - 10, startY + height, txtHeight, txtHeight2);
                            pp.IsMouseDown = false;
                            pp.MessageCount = plugin.MessageCount;
                            pp.IsExtended = plugin.IsExtended;
                            pp.Enable = plugin.Enable;
                            gap++;
                            pluginUIInfo.Add(pp);
                        }
                        // After a non-empty group, the next heading starts below its last row.
                        // E.g. from startY 10: the heading moves it to 35, five plugins fill rows
                        // at 35 and 110, and the next group starts at 185.
                        if (_prueplugin.Count() != 0)
                        {
                            gap = 0;
                            startY += pluginHeight;
                        }
                    }
                    _pluginUIInfo = pluginUIInfo;
                    _pluginTypeUIInfo = pluginTypeUIInfo;
                }
                // The final startY is the content height used for scrolling.
                _pluginHeight = startY;
                CalculateScroll(startY);
                // The status is chosen on the UI thread: Loading before the store list has
                // arrived, NoApp when nothing matched, and Normal otherwise.
                Invoke(new Action(() =>
                {
                    if (!this._hasPluginTypeInfo)
                    {
                        SwitchFormLoadStatus(PluginFormStatus.Loading);
                    }
                    else if (_pluginUIInfo.Count == 0)
                    {
                        SwitchFormLoadStatus(PluginFormStatus.NoApp);
                    }
                    else
                    {
                        SwitchFormLoadStatus(PluginFormStatus.Normal);
                    }
                }));
            }
            catch (Exception ex)
            {
                // Puts the previous layout back and logs the error.
                _pluginUIInfo = listPlugin;
                _pluginTypeUIInfo = listType;
                Loger.Error("InitPluginUIInfo", ex);
            }
        }

        private Image GetChangeAlphaImage(Image image)
        {
            // Copies the icon and gives every pixel with nonzero alpha an alpha of 200, keeping
            // its colour, to make the floating drag image; fully transparent pixels stay
            // transparent. A clone is returned because newBitmap is disposed when the using block
            // ends.
            Bitmap bitmap = new Bitmap(image);
            using (Bitmap newBitmap = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(newBitmap))
                {
                    g.DrawImage(bitmap, 0, 0);
                    //设置图片中像素的透明度
                    for (int i = 0; i <= bitmap.Height - 1; i++)
                    {
                        for (int j = 0; j <= bitmap.Width - 1; j++)
                        {
                            Color temp = bitmap.GetPixel(j, i);
                            if (temp.A != 0)
                            {
                                newBitmap.SetPixel(j, i, Color.FromArgb(200, temp.R, temp.G, temp.B));
                            }
                        }
                    }
                    return newBitmap.Clone() as Image;
                }
            }
        }

        private void DeletePlugin(string pluginID)
        {
            // Looks the plugin up in the current layout by ID, ignoring case; callers pass an ID
            // taken from that layout.
            PluginPanelUIInfo plugin = _pluginUIInfo.Where(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            // Whether this is a default plugin is passed to the confirmation dialog, along with
            // the icon and name.
            var flag = PluginManager.GetInstance().PluginDeployer.PluginAuth.IsDefaultPlugin(plugin.PluginID);
            var frmDeleteMessage = new FrmDeleteMessage(plugin.Img, plugin.Name, flag);
            // Places the dialog 60 pixels right of and 220 below the panel's screen point. Its
            // right edge is kept 5 pixels inside the working-area width and its left edge at least
            // 5. E.g. width 1920, dialog 300 wide at left 1700: 2000 > 1915, so left becomes 1615.
            Point p = this.PointToScreen(this.Location);
            p.X += 60;
            p.Y += 220;
            frmDeleteMessage.Location = p;
            int maxXLocation = Screen.GetWorkingArea(frmDeleteMessage).Width;
            if (frmDeleteMessage.Left + frmDeleteMessage.Width > maxXLocation - 5)
            {
                frmDeleteMessage.Left = maxXLocation - frmDeleteMessage.Width - 5;
            }
            else if (frmDeleteMessage.Left <= 5)
            {
                frmDeleteMessage.Left = 5;
            }
            // The plugin is unsubscribed and deleted only when the dialog is confirmed.
            if (frmDeleteMessage.ShowDialog() == DialogResult.OK)
            {
                PluginManager.GetInstance().UnsubscribeAndDeletePlugin(plugin.PluginID);
            }
        }
        private void InitComponent()
        {
            // Turns on full custom painting with double buffering; the control draws all of its
            // content itself in OnPaint.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            // No automatic scaling: sizes are fixed pixels, and only the title font uses _dpiRate.
            this.AutoScaleMode = AutoScaleMode.None;

            this.components = new System.ComponentModel.Container();
            #region 右键菜单
            this._context = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._tlsItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._context.SuspendLayout();
            this.SuspendLayout();
            // The context menu has a single uninstall item, opened by ShowDeleteButton.
            this._context.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this._tlsItem_Delete
            });
            this._context.Name = "_context";
            this._context.ShowImageMargin = false;
            this._context.ShowItemToolTips = false;
            this._context.Size = new System.Drawing.Size(40, 25);

            this._tlsItem_Delete.Name = "_tlsItem_Delete";
            this._tlsItem_Delete.Size = new System.Drawing.Size(40, 25);
            this._tlsItem_Delete.Text = "   卸载";
            this._tlsItem_Delete.Click += new System.EventHandler(this._tlsItem_Delete_Click);
            #endregion
            #region 状态提示组件
            //状态控件

            this._picBox.Name = "_picBox";
            // The picture box starts visible with the loading image, matching the initial Loading
            // status. All three links start hidden.
            this._picBox.Size = new Size(40, 40);
            this._picBox.Location = new Point(126, 144);
            this._picBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
            this._picBox.Image = ResManager<Image>.Resource("plugin_loading");
            this._picBox.BackColor = Color.FromArgb(255, 249, 249, 249);

            this._linkAdd.Name = "_linkAdd";
            this._linkAdd.Size = new Size(35, 25);
            this._linkAdd.Location = new Point(166, 252);
            this._linkAdd.Text = "添加";
            this._linkAdd.Font = new Font("微软雅黑", 9.75f);
            this._linkAdd.BackColor = Color.Transparent;
            this._linkAdd.Click += new EventHandler(_linkAdd_Click);
            this._linkAdd.Visible = false;

            this._linkRetry.Name = "_linkRetry";
            this._linkRetry.Size = new Size(35, 25);
            this._linkRetry.Location = new Point(100, 250);
            this._linkRetry.Text = "重试";
            this._linkRetry.Font = new Font("微软雅黑", 9.75f);
            this._linkRetry.BackColor = Color.Transparent;
            this._linkRetry.Click += new EventHandler(_linkRetry_Click);
            this._linkRetry.Visible = false;

            this._linkDetail.Name = "_linkDetail";
            this._linkDetail.Size = new Size(35, 25);
            this._linkDetail.Location = new Point(150, 250);
            this._linkDetail.Text = "详情";
            this._linkDetail.Font = new Font("微软雅黑", 9.75f);
            this._linkDetail.BackColor = Color.Transparent;
            this._linkDetail.Click += new EventHandler(_linkDetail_Click);
            this._linkDetail.Visible = false;

            this.Controls.Add(_linkAdd);
            this.Controls.Add(this._linkRetry);
            this.Controls.Add(this._linkDetail);
            this.Controls.Add(this._picBox);
            #endregion
            this._context.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void StartDrat(PluginPanelUIInfo plugin)
        {
            // This marks a press, not a committed drag. The translucent copy is made now so
            // painting can float it once the pointer leaves the icon.
            plugin.IsMouseDown = true;
            _startDrag = true;
            _imgDrag = GetChangeAlphaImage(plugin.Img);
            _dragPlugin = plugin;
            DrawClient();
        }

        private void ShowDeleteButton(PluginPanelUIInfo plugin, int x, int y)
        {
            // Remembers the target for the menu's click handler, then shows the menu at the press
            // point in screen coordinates.
            _deletePlugn = plugin;
            Point screen = this.PointToScreen(this.Location);
            screen.X += x;
            screen.Y += y;
            _context.Show(screen);
        }
        private void ShowOpenAppStoreToolTip(int offset = 0)
        {
            if (_showAddToolTip)
            {
                return;
            }
            _showAddToolTip = true;
            _showDelToolTip = false;
            // The tooltip appears 8 pixels right of and 16 above the add button; offset shifts it
            // to another slot.
            toolTip.Show("打开应用仓库", this, _rcAdd.X + 8 + offset, _rcAdd.Y - 16);
        }

        private void ShowDeleteAppToolTip()
        {
            if (_showDelToolTip)
            {
                return;
            }
            _showDelToolTip = true;
            _showAddToolTip = false;
            toolTip.Show("拖拽删除应用", this, _rcDel.X + 8, _rcDel.Y - 16);
        }

        private void HideToolTip()
        {
            _showAddToolTip = false;
            _showDelToolTip = false;
            toolTip.Hide(this);
        }
        private Rectangle GetAppShowRectangle()
        {
            // The visible content area: everything above the 50-pixel button strip.
            return new Rectangle(0, 0, this.Width, this.Height - 50);
        }

        private Rectangle GetScrollUpButtonRectangle()
        {
            // The arrow buttons are 10x10 at the right edge, 2 pixels in. The up arrow is at Y 10,
            // and the down arrow sits 4 pixels above the content area's bottom, e.g. Y 400 at
            // height 464.
            return new Rectangle(this.Width - 2 - 10, 10, 10, 10);
        }

        private Rectangle GetScrollDownButtonRectangle()
        {
            return new Rectangle(this.Width - 2 - 10, GetAppShowRectangle().Height - 4 - 10, 10, 10);
        }

        private RectangleF GetScrollSlideRectangle()
        {
            var _rcUp = GetScrollUpButtonRectangle();
            var _rcDown = GetScrollDownButtonRectangle();
            // The track runs between the arrows, with a 3-pixel gap on each side. At height 464 it
            // starts at Y 23 with height 400 - 3 - 23 = 374.
            return new RectangleF(_rcUp.X, _rcUp.Y + _rcUp.Height + 3, 9, _rcDown.Y - 3 - (_rcUp.Y + _rcUp.Height + 3));
        }

        private RectangleF GetScrollRectangle()
        {
            var _rcSld = GetScrollSlideRectangle();
            // The thumb sits _scrollPos pixels down the track, 1 pixel below the track's top.
            return new RectangleF(_rcSld.X, _scrollPos + _rcSld.Y + 1, 9, _scrollHeight);
        }

        private void CalculateScroll(int offset)
        {
            // Scrolling is needed only when the content is taller than the area above the button
            // strip; otherwise the thumb is reset to the top.
            int regionHeight = _controlHeight - 50;
            int totalHeight = offset;
            if (regionHeight < totalHeight)
            {
                _needScroll = true;
            }
            else
            {
                _needScroll = false;
                _scrollPos = 0;
                return;
            }
            var rcSld = GetScrollSlideRectangle();
            int slideHeight = totalHeight;
            // Thumb height is track height times visible height divided by content height. E.g.
            // track 374, visible 414, content 600: 374 * 414 / 600 = 258 after truncation, which
            // leaves 116 pixels of travel.
            int pluginHeight = (int)(rcSld.Height * regionHeight / slideHeight);
            _pluginTotalHeight = offset;
            _pluginRegion = regionHeight;
            _scrollRegion = (int)rcSld.Height;
            _scrollHeight = pluginHeight;
            // Re-clamps the current thumb position to the new range and redraws.
            ScrollWindow(0);
        }

        private void ScrollWindow(int offset)
        {
            // The offset is in thumb pixels, not content pixels. The result is clamped to 0 ..
            // track - thumb, and then the panel redraws.
            _scrollPos += offset;
            if (_scrollPos < 0)
            {
                _scrollPos = 0;
            }
            else if (_scrollPos >= (_scrollRegion - _scrollHeight))
            {
                _scrollPos = _scrollRegion - _scrollHeight;
            }
            DrawClient();
        }

        private int GetScrollOffset()
        {
            if (_scrollPos == 0)
            {
                return 0;
            }
            // Scales thumb pixels to content pixels by content height / track height. E.g. thumb
            // at its maximum of 116, content 600, track 374: 116 * 600 / 374 = 186, exactly the
            // content height minus the visible 414.
            return (int)((float)_scrollPos * _pluginTotalHeight / GetScrollSlideRectangle().Height);
        }
        private void SwitchFormLoadStatus(PluginFormStatus status)
        {
            _formLoadStatus = status;
            // Hides every overlay control, then shows the ones for the new status: the error
            // picture with the detail and retry links for Error, the loading picture for Loading,
            // the add link for NoApp, and none for Normal.
            _picBox.Visible = false;
            _linkAdd.Visible = false;
            _linkDetail.Visible = false;
            _linkRetry.Visible = false;
            switch (status)
            {
                case PluginFormStatus.Error:
                    {
                        _picBox.Image = ResManager<Image>.Resource("plugin_error");
                        _picBox.Visible = true;
                        _linkDetail.Visible = true;
                        _linkRetry.Visible = true;
                        break;
                    }
                case PluginFormStatus.Loading:
                    {
                        _picBox.Image = ResManager<Image>.Resource("plugin_loading");
                        _picBox.Visible = true;
                        break;
                    }
                case PluginFormStatus.NoApp:
                    {
                        _linkAdd.Visible = true;
                        break;
                    }
                case PluginFormStatus.Normal:
                default: break;
            }
            // Refresh repaints at once, so the drawing for the new status appears immediately.
            Refresh();
        }

        #endregion

    }
}
