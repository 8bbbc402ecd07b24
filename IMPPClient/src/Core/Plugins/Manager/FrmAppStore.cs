/*
 * Draws the store into an off-screen bitmap on each paint and picks one of four views (loading,
 * error, no apps, normal) from _formStatus. The constructor starts an async request for the store
 * list; its completion handler builds _pluginUIInfoList and _pluginTypeList, picks a current type
 * and switches to the normal view. Mouse handlers hit-test fixed rectangles and per-plugin
 * rectangles, which GetCurrentPluginList recomputes for the visible page each time it is called.
 * Downloads run on a BackgroundWorker, and its result plus the deployer's progress, install,
 * delete and error events update per-plugin flags on the UI thread before a repaint. OnClosed
 * detaches the event handlers and the message filter that the constructor attached.
 */
using IMPP.Common;
using IMPP.Helper.Config;
using IMPP.Model.ChatRecord;
using IMPP.Util;
using IMPP.UI;
using IMPP.UI.SkinClass;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core.Plugins.Deployer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IMPP.Interface;
using Utilities.Lib.Base.NLog;
using SELTEVIK.IMPP.DAL;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 应用商店界面类
    /// </summary>
    public partial class FrmAppStore : CCSkinMain
    {
        /// <summary>
        /// 应用商店tiitle的高度
        /// </summary>
        private static int TITLEOFFSET = 30;

        /// <summary>
        /// FrmAppStore的宽度
        /// </summary>
        private static int WIDTH = 498;

        /// <summary>
        /// FrmAppStore的高度
        /// </summary>
        private static int HEIGHT = 400 - TITLEOFFSET - 1;


        /// <summary>
        /// FrmAppStore的绘制图形
        /// </summary>
        private Bitmap _bmpContent = new Bitmap(WIDTH, HEIGHT);
        
        /// <summary>
        /// 客户端内容区的商店标题区的矩形区域
        /// </summary>
        private Rectangle _rcType = new Rectangle(0, 30, WIDTH, 35);

        /// <summary>
        /// 客户端搜索放大镜矩形区域
        /// </summary>
        private Rectangle _rcMagnifier = new Rectangle(WIDTH - 185, 40, 15, 15);

        /// <summary>
        /// 客户端搜索文字矩形区域
        /// </summary>
        private Rectangle _rcSearchText = new Rectangle(WIDTH - 190, 35, 120, 25);
 
        /// <summary>
        /// 客户端搜索按钮矩形区域
        /// </summary>
        private Rectangle _rcSearchBtn = new Rectangle(WIDTH - 70, 35, 50, 25);
        
        /// <summary>
        /// 应用商店的插件列表
        /// </summary>
        private List<PluginAppStoreUIInfo> _pluginUIInfoList = new List<PluginAppStoreUIInfo>();

        /// <summary>
        /// 应用商店插件类型的列表
        /// </summary>
        private List<PluginTypeUIInfo> _pluginTypeList = new List<PluginTypeUIInfo>();

        /// <summary>
        /// 全局消息处理
        /// </summary>
        private GlobalMessageHandler _globalMessageHandler = new GlobalMessageHandler();

        /// <summary>
        /// 应用信息窗
        /// </summary>
        private FrmPluginInfo _frmInfo= new FrmPluginInfo();

        /// <summary>
        /// 当前插件类型
        /// </summary>
        private PluginTypeUIInfo _curType;

        /// <summary>
        /// 搜索查询条件
        /// </summary>
        private string _searchCondition = "";

        /// <summary>
        /// 提示定时器
        /// </summary>
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// 插件处理服务
        /// </summary>
        private PluginService _pluginService;

        /// <summary>
        /// 窗体状态标记
        /// </summary>
        private PluginFormStatus _formStatus = PluginFormStatus.Loading;

        /// <summary>
        /// 每页显示的插件数量
        /// </summary>
        private int _pageSize = 18;

        /// <summary>
        /// 翻页器
        /// </summary>
        private AppStorePager _pager = new AppStorePager(WIDTH, HEIGHT);

        /// <summary>
        /// 虚拟屏上一次的提示
        /// </summary>
        private string _lastToolTip = "";

        /// <summary>
        /// 应用商店搜索按钮是否被按下
        /// </summary>
        private bool _isSearchBtnDown = false;   
        
        #region 构造函数
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="pluginService"></param>
        public FrmAppStore(PluginService pluginService)
        {
            /* 初始化控件组件对象 */
            this.InitializeComponent();

            /* 设置文本框输入控制的输入法模式 */
            this.txtSearch.ImeMode = ImeMode.Hangul;

            /* 初始化应用商店插件UI展示数据类及插件类型UI展示数据类、请求插件商店列表 */
            _pluginService = pluginService;
            // The handler is attached before the request starts, so the completion cannot be
            // raised before the form is listening.
            _pluginService.RequestPluginStoreListComplete += new RequestPluginStoreEventHandler(pluginService_RequestPluginStoreListComplete);
            // The form stays in the Loading view, the initial value of _formStatus, until the
            // completion handler switches it to Error, NoApp or Normal.
            _pluginService.RequestPluginStoreListAsync();

            /* 绑定插件下载进度更新事件 */
            PluginDeployer deployer = PluginManager.GetInstance().PluginDeployer;
            // The deployer comes from the PluginManager instance and outlives this form, so every
            // handler attached here is detached again in OnClosed.
            deployer.PluginDownloadProgress += new PluginDownloadProgressHandler(deployer_PluginDownloadProgress);

            /* 绑定插件安装完成的时间 */
            deployer.PluginInstallComplete += new PluginEventHandler(deployer_PluginInstallComplete);

            /* 绑定插件删除事件 */
            deployer.PluginDelete += new PluginEventHandler(deployer_PluginDelete);

            /* 绑定插件下载失败事件 */
            deployer.PluginDownloadError += new PluginDownloadErrorHandler(deployer_PluginDownloadError);
            // LeftButtonUp from this filter ends a press on the drawn search button in
            // _globalMessageHandler_LBUTTONUP. OnClosed removes the filter again.
            GlobalMessageHandler.AddMessageFilter(_globalMessageHandler);
            _globalMessageHandler.LeftButtonUp += new MouseEventHandler(_globalMessageHandler_LBUTTONUP);
            var pm = PluginManager.GetInstance();
            if (pm != null)
            {
                // Enable changes are raised through PluginManager, and the handler updates the
                // plugin's Enable value and repaints so the grayscale icon follows the new state.
                pm.PluginUpdateEnableStatus += PluginInstance_PluginUpdateEnableStatus;
            }

            /* 设置并启动应用商店内应用提示显示定时器 */
            _timer.Interval = 500;
            // The timer is only set up here. ShowPluginInfoWindow starts it on hover, so the info
            // window appears after a 500 ms delay, and timer_Tick stops it after showing the
            // window once.
            _timer.Tick += new EventHandler(timer_Tick);
        }
        #endregion

        #region OnPaint
        /// <summary>
        /// 绘制应用商店界面
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base skin paints the frame and title first. The content bitmap is then drawn
            // over the area below the title.
            base.OnPaint(e);

            // All drawing goes onto the reused _bmpContent. Shifting by -TITLEOFFSET lets every
            // rectangle use form client coordinates: _rcType at y=30 lands on bitmap row 0, and
            // the bitmap is copied back at y=30. Drawn shapes therefore line up with mouse
            // coordinates.
            Graphics g = Graphics.FromImage(_bmpContent);
            g.TranslateTransform(0, -TITLEOFFSET);
            Brush brush = new SolidBrush(Color.FromArgb(255, 250, 250, 250));
            // In shifted coordinates this covers bitmap rows 0 to 368 (HEIGHT = 400 - 30 - 1 =
            // 369). That is the whole bitmap, so nothing from the previous paint survives.
            g.FillRectangle(brush, 0, TITLEOFFSET, WIDTH, HEIGHT);
            brush.Dispose();

            Brush b = new SolidBrush(Color.FromArgb(255, 236, 236, 236));
            // The grey band from y=30 to y=65 is the strip behind the type tabs and the search
            // box. It is drawn in every view.
            g.FillRectangle(b, _rcType);
            b.Dispose();

            // Only the view-specific content changes with the status. An unknown status leaves
            // just the background and the tab band.
            switch (_formStatus)
            {
                case PluginFormStatus.Error:
                    DrawErrorClient(g);
                    break;

                case PluginFormStatus.Loading:
                    DrawLoadingClient(g);
                    break;

                case PluginFormStatus.NoApp:
                    DrawNoAppClient(g);
                    break;

                case PluginFormStatus.Normal:
                    DrawNormalClient(g);
                    break;

                default:
                    break;
            }            

            // The finished bitmap is copied in one call at x=1, y=TITLEOFFSET. The 1-pixel x
            // offset matches the left padding of 1 set on the form.
            e.Graphics.DrawImage(_bmpContent, 1, TITLEOFFSET, WIDTH, HEIGHT);
            g.Dispose();
        }
        #endregion

        #region OnMouseDown
        /// <summary>
        /// 鼠标左键按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The checks below are not exclusive: one click can press the search button, toggle
            // the text box, switch a tab, start a download and hit the pager, depending on which
            // rectangles contain the point.
            base.OnMouseDown(e);

            /* 点击搜索按钮 */
            if (_rcSearchBtn.Contains(e.X, e.Y))
            {
                // This only marks the button as pressed, which draws it light blue. The search
                // itself runs when the left button is released over the same rectangle.
                _isSearchBtnDown = true;
                DrawClient();
            }

            /* 点击搜索文本输入框 */
            if (this._rcSearchText.Contains(e.X, e.Y))
            {
                // txtSearch is a borderless 75x16 box placed inside the drawn search field (x 308
                // to 428, y 35 to 60). It is enabled only while the user clicks into that field,
                // and any click elsewhere disables it again.
                this.txtSearch.Enabled = true;
                this.txtSearch.Focus();
            }
            else
            {
                this.txtSearch.Enabled = false;
            }

            // Clicking a tab makes it current, resets the pager for it and clears its red dot
            // through SwitchCurType.
            foreach (PluginTypeUIInfo type in _pluginTypeList)
            {
                /* 切换插件类型 */
                if (type.RCType.Contains(e.X, e.Y))
                {
                    SwitchCurType(type);
                    DrawClient();
                }
            }

            /* 点击下载插件 */
            foreach (PluginAppStoreUIInfo plugin in GetCurrentPluginList().Where(p => !p.IsInstalled && !p.IsInstalling))
            {
                // Plugins that are installed or already downloading were filtered out above, so a
                // second click cannot start a second download. Only Limit "0" may be added; the
                // other codes only show their reason text on hover.
                if (plugin.RCText.Contains(e.X, e.Y) && "0".Equals(plugin.Limit))
                {
                    DownLoadPlugin(plugin);
                }
            }

            /* 翻页器点击 */
            Point pointPager = new Point(e.X, e.Y);
            // The form repaints only when ClickPager returns true. The next GetCurrentPluginList
            // call then lays out the page that _curType points at.
            if (_pager.ClickPager(pointPager))
            {
                this.Refresh();
            }
        }
        #endregion

        #region OnMouseMove
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // This call also re-lays out the visible page, so the icon rectangles tested below
            // match what was last drawn.
            List<PluginAppStoreUIInfo> currentPlugin = GetCurrentPluginList();

            /* 设置鼠标悬浮应用提示或者隐藏应用提示 */
            bool isOnRC = false;
            // Only the first icon under the pointer counts. Hovering starts the delayed info
            // window for it.
            foreach (PluginAppStoreUIInfo plugin in currentPlugin)
            {
                if (plugin.RCImage.Contains(e.X, e.Y))
                {
                    isOnRC = true;
                    ShowPluginInfoWindow(plugin);
                    break;
                }
            }
            if (!isOnRC)
            {
                // When the pointer is over no icon, the timer is stopped and its Tag cleared, so
                // the delay starts again on the next hover.
                HidePluginInfoWindow();
            }

            /* 翻页器提示 */
            Point pointPager = new Point(e.X, e.Y);
            // The pager supplies the tooltip text and position for the point. An empty result
            // hides any tooltip that is showing.
            PagerToolTipInfo tooltip = _pager.GetToolTip(pointPager);
            if (tooltip.IsEmpty())
            {
                HideToolTip();
            }
            else
            {
                ShowToolTip(tooltip.Info, tooltip.Pos);
            }

            // Repainting on every move keeps the hover effects in step with the pointer: the
            // search button shade, the "添加" overlay and the pager drawing.
            DrawClient();
        }
        #endregion

        #region OnClosed
        /// <summary>
        /// 重写关闭后事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            /* 释放绑定的事件 */
            PluginDeployer deployer = PluginManager.GetInstance().PluginDeployer;
            // Removal with a new delegate works because delegates compare equal when they have the
            // same target and method.
            deployer.PluginDownloadProgress -= new PluginDownloadProgressHandler(deployer_PluginDownloadProgress);
            deployer.PluginInstallComplete -= new PluginEventHandler(deployer_PluginInstallComplete);
            deployer.PluginDelete -= new PluginEventHandler(deployer_PluginDelete);
            deployer.PluginDownloadError -= new PluginDownloadErrorHandler(deployer_PluginDownloadError);
            PluginManager.GetInstance().PluginUpdateEnableStatus -= PluginInstance_PluginUpdateEnableStatus;
            _pluginService.RequestPluginStoreListComplete -= new RequestPluginStoreEventHandler(pluginService_RequestPluginStoreListComplete);
            // The global handler stops receiving messages here, so its LeftButtonUp no longer
            // reaches this closed form.
            Application.RemoveMessageFilter(_globalMessageHandler);
            base.OnClosed(e);
        }
        #endregion

        #region private方法
        /// <summary>
        /// 通知重绘客户区
        /// </summary>
        private void DrawClient()
        {
            // Refresh invalidates the form and paints at once, so a state change is visible before
            // the handler returns. Every state change in this class ends here.
            Refresh();
        }

        #region 客户端绘制
        /// <summary>
        /// 绘制应用商店商店界面
        /// </summary>
        /// <param name="g"></param>
        private void DrawNormalClient(Graphics g)
        {
            // A paint has no mouse arguments, so the current cursor position is read and converted
            // to client coordinates for the hover effects below.
            Point location = base.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            // The font is disposed near the end of this method, after the last text that uses it
            // has been drawn.
            Font font = new Font("微软雅黑", 9.0f);
            StringFormat formatCenter = new StringFormat();
            formatCenter.Alignment = StringAlignment.Center;
            formatCenter.LineAlignment = StringAlignment.Center;
            Brush brush = new SolidBrush(Color.FromArgb(255, 52, 52, 52));

            /* 绘制插件类型列表 */
            if (_pluginTypeList != null)
            {
                foreach (PluginTypeUIInfo type in _pluginTypeList)
                {
                    Rectangle typeRC = type.RCType;

                    // The normal view is entered only after the completion handler has chosen a
                    // type whenever the type list is non-empty, so _curType is set whenever this
                    // loop has tabs to draw.
                    if (_curType.Type == type.Type)
                    {
                        g.FillRectangle(Brushes.White, typeRC);
                    }

                    // The label is centred in its tab rectangle, whose width ComputeTypeRectangle
                    // made 20 pixels wider than the measured text.
                    g.DrawString(type.Type, font, brush, typeRC, formatCenter);

                    //添加小红点标识
                    var isNewItem = _pluginService != null && _pluginService.PluginTypeList != null &&
                                    _pluginService.PluginTypeList.Contains(type.Type);
                    // A tab gets a dot while PluginService.PluginTypeList still contains its type.
                    // SwitchCurType removes the type from that list, so the dot disappears once
                    // the tab is opened.
                    if (isNewItem)
                    {
                        using (var brush1 = new SolidBrush(Color.FromArgb(218, 81, 88)))
                        {
                            // The dot is 7x7 pixels, placed 13 pixels in from the tab's right edge
                            // and 6 pixels below its top.
                            g.FillEllipse(brush1, new RectangleF(typeRC.Right - 13, typeRC.Top + 6, 7, 7));
                        }
                    }
                }
            }

            /* 绘制搜索区域 */
            g.FillRectangle(Brushes.White, _rcSearchText);
            // The magnifier is drawn at the left end of the search field, and the borderless text
            // box sits to its right.
            g.DrawImage(ResManager<Image>.Resource("plugin_search"), _rcMagnifier);

            // The button has three shades. It is light blue while pressed, darker grey while the
            // pointer is over it, and light grey otherwise.
            if (_isSearchBtnDown)
            {
                using (Brush btnBrush = new SolidBrush(Color.FromArgb(255, 190, 231, 253)))
                {
                    g.FillRectangle(btnBrush, _rcSearchBtn);
                }
            }
            else
            {
                if (_rcSearchBtn.Contains(location.X, location.Y))
                {
                    using (Brush btnBrush = new SolidBrush(Color.FromArgb(255, 227, 227, 227)))
                    {
                        g.FillRectangle(btnBrush, _rcSearchBtn);
                    }
                }
                else
                {
                    using (Brush btnBrush = new SolidBrush(Color.FromArgb(255, 244, 244, 244)))
                    {
                        g.FillRectangle(btnBrush, _rcSearchBtn);
                    }
                }
            }

            Pen pen = new Pen(Color.FromArgb(255, 166, 166, 166));
            // The outlines are drawn after the fills so the fills cannot cover them.
            g.DrawRectangle(pen, _rcSearchText);
            g.DrawRectangle(pen, _rcSearchBtn);
            g.DrawString("搜索", font, Brushes.Black, _rcSearchBtn, formatCenter);
            pen.Dispose();

            // Besides returning the page, this call places each plugin's rectangles and shows only
            // the loading overlays that belong to this page.
            List<PluginAppStoreUIInfo> plugins = GetCurrentPluginList();

            /* 当没有插件时绘制无插件图片 */
            if (plugins.Count == 0)
            {
                // The image is centred on the form's Width and Height. It is drawn only when the
                // filter and the page leave no plugins.
                Image img = ResManager<Image>.Resource("plugin_no_plugin");
                Rectangle rc = new Rectangle(Width / 2 - img.Width / 2, Height / 2 - img.Height / 2, img.Width, img.Height);
                g.DrawImage(img, rc);
            }

            /* 绘制插件信息 */
            foreach (PluginAppStoreUIInfo plugin in plugins)
            {
                // While downloading, neither the icon nor the badges are drawn. The overlay
                // PictureBox covers the icon area with the loading image, and the caption shows
                // "下载中".
                if (plugin.IsInstalling)
                {
                    g.DrawString("下载中", font, Brushes.Black, plugin.RCText, formatCenter);
                }
                else
                {
                    // Enable "2" draws the icon in grayscale. If the conversion returns null, the
                    // colour icon is drawn instead.
                    if (plugin.Enable == "2")
                    {
                        //变灰
                        var grayBtm = CommUtils.RgbToGrayScale(plugin.Img as Bitmap);
                        if (grayBtm != null)
                            g.DrawImage(grayBtm, plugin.RCImage);
                        else
                            g.DrawImage(plugin.Img, plugin.RCImage);
                    }
                    else
                        g.DrawImage(plugin.Img, plugin.RCImage);

                    //是否是新插件
                    if (plugin.IsNewApp == "1")
                    {
                        // The new badge sits 27 pixels right of the icon's left edge and 12 pixels
                        // above its top, so it sticks out of the top-right corner.
                        g.DrawImage(ResManager<Image>.Resource("new_plugin"), new PointF(plugin.RCImage.X + 27, plugin.RCImage.Y - 12));
                    }

                    //绘制已安装标识
                    if (plugin.IsInstalled)
                    {
                        // The checkmark and the limit mark share one 16x16 spot at the icon's
                        // top-right, 2 pixels down. An installed plugin shows the checkmark even
                        // when it also has a limit code.
                        Rectangle rcType = new Rectangle(plugin.RCImage.X + plugin.RCImage.Width - 16, plugin.RCImage.Y + 2, 16, 16);
                        g.DrawImage(ResManager<Image>.Resource("plugin_checkmark"), rcType);
                    }
                    //绘制权限标识
                    else if (plugin.Limit == "1" || plugin.Limit == "2" || plugin.Limit == "3" || plugin.Limit == "4")
                    {
                        Rectangle rcType = new Rectangle(plugin.RCImage.X + plugin.RCImage.Width - 16, plugin.RCImage.Y + 2, 16, 16);
                        g.DrawImage(ResManager<Image>.Resource("plugin_limitmark"), rcType);
                    }

                    /* 绘制添加插件 */

                    if (!plugin.IsInstalled && IsMouseInPluginRegion(location, plugin))
                    {
                        string text = "";

                        // Each limit code maps to its caption. Any other code leaves the text
                        // empty, so only the grey box is drawn.
                        switch (plugin.Limit)
                        {
                            case "0":
                                // The leading spaces push the word right to leave room for the
                                // plus sign drawn at the caption's left.
                                text = "    添加";
                                break;

                            case "1":
                                text = "应用超期";
                                break;

                            case "2":
                                text = "应用超限";
                                break;

                            case "3":
                                text = "未知错误";
                                break;
                            
                            case "4":
                                text = "未 授 权";
                                break;

                            default:
                                break;
                        }

                        //添加插件图标
                        if (plugin.Limit.Equals("0"))
                        {
                            // The two bars make a plus sign. The vertical bar is 2x10 at (X+13,
                            // Y+9) and the horizontal bar is 10x2 at (X+9, Y+13), and both are
                            // centred on (X+14, Y+14) of the caption rectangle.
                            Rectangle rcVertical = new Rectangle(0, 0, 2, 10);
                            Rectangle rcHorizon = new Rectangle(0, 0, 10, 2);
                            rcVertical.Offset(plugin.RCText.X + 13, plugin.RCText.Y + 9);
                            rcHorizon.Offset(plugin.RCText.X + 9, plugin.RCText.Y + 13);
                            g.FillRectangle(Brushes.Gray, rcVertical);
                            g.FillRectangle(Brushes.Gray, rcHorizon);
                        }

                        Rectangle rcA = plugin.RCText;
                        // Shrinking by 3 pixels at top and bottom turns the 30-pixel caption into
                        // a 24-pixel frame around the text.
                        rcA.Inflate(0, -3);
                        g.DrawRectangle(Pens.LightGray, rcA);
                        g.DrawString(text, font, Brushes.Black, plugin.RCText, formatCenter);
                    }
                    else
                    {
                        // A failed download keeps a red "下载失败" caption until a new download clears
                        // DownloadError.
                        if (plugin.DownloadError)
                        {
                            g.DrawString("下载失败", font, Brushes.Red, plugin.RCText, formatCenter);
                        }
                        else
                        {
                            g.DrawString(plugin.Name, font, Brushes.Black, plugin.RCText, formatCenter);
                        }
                    }
                }
            }

            font.Dispose();

            /* 绘制翻页器 */
            _pager.DrawPager(g, location);
        }

        /// <summary>
        /// 绘制加载应用商店的等待界面
        /// </summary>
        /// <param name="g"></param>
        private void DrawLoadingClient(Graphics g)
        {
            Brush brush = new SolidBrush(Color.FromArgb(255, 128, 128, 128));
            Font font = new Font("微软雅黑", 9.75f);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            // The text is centred on the band from y=230 to y=255, just below the loading picture
            // placed at y=190 to 230 in the designer.
            Rectangle rc = new Rectangle(0, 230, this.Width, 25);
            g.DrawString("正在加载应用", font, brush, rc, format);
            font.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// 绘制加载应用商店失败界面
        /// </summary>
        /// <param name="g"></param>
        private void DrawErrorClient(Graphics g)
        {
            Brush brush = new SolidBrush(Color.FromArgb(255, 128, 128, 128));
            Font font = new Font("微软雅黑", 9.75f);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            // The same band as the loading text. The reload link made visible in this state sits
            // below it at y=260.
            Rectangle rc = new Rectangle(0, 230, this.Width, 25);
            g.DrawString("应用商店加载失败", font, brush, rc, format);
        }

        /// <summary>
        /// 在应用商店没有应用时绘制建设中的背景图以及文字
        /// </summary>
        /// <param name="g"></param>
        private void DrawNoAppClient(Graphics g)
        {
            // The placeholder image covers y=100 to 320, and the caption band at y=270 to 295 is
            // drawn over its lower part.
            Rectangle rc = new Rectangle(120, 100, 260, 220);
            g.DrawImage(ResManager<Image>.Resource("plugin_appnone"), rc);

            Brush brush = new SolidBrush(Color.FromArgb(255, 128, 128, 128));
            Font font = new Font("微软雅黑", 9.75f);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            Rectangle rc2 = new Rectangle(0, 270, this.Width, 25);
            g.DrawString("正在建设中，敬请期待", font, brush, rc2, format);
        }
        #endregion

        #region 形式切换
        /// <summary>
        /// 切换应用商店界面的显示状态
        /// </summary>
        /// <param name="status">应用商店界面要切换的状态</param>
        private void SwitchFormLoadStatus(PluginFormStatus status)
        {
            // All three controls are hidden first and then only those the new status needs are
            // shown, so no control from the previous status stays visible.
            _formStatus = status;
            picBox.Visible = false;
            txtSearch.Visible = false;
            linReLoad.Visible = false;
            switch (status)
            {
                case PluginFormStatus.Error:
                    /* 控件设置 */
                    linReLoad.Visible = true;
                    picBox.Visible = true;
                    // Error and Loading reuse the one PictureBox and only swap its image.
                    picBox.Image = ResManager<Image>.Resource("plugin_error");
                    break;

                case PluginFormStatus.Loading:
                    /* 控件设置 */
                    picBox.Visible = true;
                    picBox.Image = ResManager<Image>.Resource("plugin_loading");
                    break;

                case PluginFormStatus.Normal:
                    /* 控件设置 */
                    txtSearch.Visible = true;
                    break;

                case PluginFormStatus.NoApp:
                    break;

                default:
                    break;
            }

            // The repaint picks the matching Draw method for the new status.
            DrawClient();
        }
        #endregion

        #region 插件商店对象计算
        /// <summary>
        /// 根据插件类型计算该插件类型的矩形区域
        /// </summary>
        /// <param name="type">插件类型</param>
        /// <returns></returns>
        private Rectangle ComputeTypeRectangle(string type)
        {
            // Tabs are laid out left to right. x starts 10 pixels into _rcType and then skips the
            // widths of the tabs already in _pluginTypeList, so this must be called before the new
            // tab is added to that list.
            int gap = 10;
            int x = _rcType.X + gap;
            int y = _rcType.Y;

            // The width is the measured text width plus 20 pixels. For example, a label that
            // measures 50 gives a first tab at x=10 with width 70, and the next tab then starts at
            // x=80.
            int width = Convert.ToInt32(this.CreateGraphics().MeasureString(type, new Font("微软雅黑", 9.0f)).Width) + 20;
            int height = _rcType.Height;

            foreach (PluginTypeUIInfo t in _pluginTypeList)
            {
                x = x + t.RCType.Width;
            }

            return new Rectangle(x, y, width, height);
        }
        #endregion

        #region 插件下载管理
        /// <summary>
        /// 下载插件
        /// </summary>
        /// <param name="plugin">下载的插件（插件商店格式）</param>
        private void DownLoadPlugin(PluginAppStoreUIInfo plugin)
        {
            /* 将插件更改为正下载状态 */
            plugin.IsInstalling = true;
            // The overlay is created once per plugin and reused after a failed download, so its
            // MouseHover handler is attached only once.
            if (plugin.PicBox == null)
            {
                /* 初始化应用图标上盖的pictureBox组件作为下载中的提示 */
                plugin.PicBox = new PictureBox();
                // The form's OnMouseMove gets no moves over a child control. The Tag carrying the
                // plugin ID lets PicBox_MouseHover find the plugin and still show the info window.
                plugin.PicBox.Tag = plugin.PluginID;
                plugin.PicBox.BackColor = Color.FromArgb(255, 250, 250, 250);
                plugin.PicBox.MouseHover += PicBox_MouseHover;
            }

            // The overlay is first placed over the icon's current rectangle, and
            // GetCurrentPluginList moves it again on each layout.
            plugin.PicBox.Location = new Point(plugin.RCImage.X, plugin.RCImage.Y);
            plugin.PicBox.Width = plugin.RCImage.Width;
            plugin.PicBox.Height = plugin.RCImage.Height;
            plugin.PicBox.Image = ResManager<Image>.Resource("plugin_loading");
            // Clearing the error lets the caption go back from "下载失败" to its normal text.
            plugin.DownloadError = false;

            this.Controls.Add(plugin.PicBox);

            /* 将插件商店格式转换为插件授权信息格式 */
            PluginAuthInfo auth = new PluginAuthInfo();
            // The store entry is copied into the PluginAuthInfo shape that
            // SubscribeAndInstallPlugin takes on the worker thread.
            auth.PluginID = plugin.PluginID;
            auth.Version = plugin.Version;
            auth.DownloadPath = plugin.DownloadPath;
            auth.DownloadFileSize = plugin.DownloadFileSize;
            auth.SetupPath = plugin.SetupPath;
            auth.IsDefaultPlugin = false;
            auth.Parameters = plugin.Parameters;

            #region 判断下载的插件路径是否有写入权限
            // Creating the setup directory, or an "images" folder inside an existing one, tests
            // whether the path is writable before any download starts. CreateDirectory on an
            // existing folder does nothing.
            try
            {
                if (!Directory.Exists(plugin.SetupPath))
                {
                    Directory.CreateDirectory(plugin.SetupPath);
                }
                else
                {
                    Directory.CreateDirectory((plugin.SetupPath.EndsWith("\\")
                        ? plugin.SetupPath
                        : (plugin.SetupPath + "\\")) + "images");
                }
            }
            catch (UnauthorizedAccessException)
            {
                /* 当下载的插件路径没有写入权限的时候作如下处理 */
                plugin.IsInstalling = false;
                // The installing state is rolled back and the overlay removed, so the plugin shows
                // "下载失败" and can be clicked again.
                this.Controls.Remove(plugin.PicBox);
                plugin.DownloadError = true;
                MessageBoxEx.Show(@"检测到插件下载路径没有写权限，请尝试以管理员身份运行！", @"信息提示",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            #endregion

            /* 异步下载插件服务 */
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            // DoWork runs off the UI thread. RunWorkerCompleted is raised back on the UI thread
            // because the worker was started from it.
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            // The PluginAuthInfo travels as the worker argument, so DoWork never touches the form
            // or its plugin list.
            backgroundWorker.RunWorkerAsync(auth);
        }
        #endregion

        #region 商店插件管理
        /// <summary>
        /// 判断鼠标是否处于应用图标的矩形区域内
        /// </summary>
        /// <param name="pt">鼠标位置点</param>
        /// <param name="plugin">判断的矩形区域对应的应用</param>
        /// <returns></returns>
        private bool IsMouseInPluginRegion(Point pt, PluginAppStoreUIInfo plugin)
        {
            // The test is strict on all sides. Horizontally it spans only the icon, and vertically
            // it runs from the icon top to the caption bottom. With an icon at (30,80,40,40) and a
            // caption at (20,120,60,30), the points x 31 to 69 and y 81 to 149 count as inside.
            return pt.X > plugin.RCImage.X
                && pt.X < plugin.RCImage.X + plugin.RCImage.Width
                && pt.Y > plugin.RCImage.Y
                && pt.Y < plugin.RCText.Y + plugin.RCText.Height;
        }

        /// <summary>
        /// 切换插件类型
        /// </summary>
        /// <param name="type"></param>
        private void SwitchCurType(PluginTypeUIInfo type)
        {
            // The pager is switched to the new type before the red-dot bookkeeping below.
            this._curType = type;
            _pager.SwitchPager(_curType);

            //如果数据中包含该类型，去除标识
            if (_pluginService != null && _pluginService.PluginTypeList != null && _pluginService.PluginTypeList.Contains(_curType.Type)
                && _pluginService.PluginUpdateList != null && _pluginService.PluginUpdateList.Count > 0)
            {
                //标识该类型已阅读，更新数据库标识
                var updateList = _pluginService.PluginUpdateList.FindAll(p => p.PluginType == _curType.Type);
                // Every pending update message for a plugin of this type is marked read in the
                // database.
                if (updateList != null && updateList.Count > 0)
                {
                    foreach (var u in updateList)
                    {
                        IMPPDAL.Instance.UpdatePluginUpdateMsgStatus(u.PluginId);
                    }
                }
                // Removing the type clears its tab dot. IsShowRedPoint then records whether any
                // other type still has unread updates.
                _pluginService.PluginTypeList.Remove(_curType.Type);

                if (_pluginService.PluginTypeList != null && _pluginService.PluginTypeList.Count > 0)
                {
                    _pluginService.IsShowRedPoint = true;
                }
                else
                {
                    _pluginService.IsShowRedPoint = false;
                }
            }
        }

        /// <summary>
        /// 根据当前选中的插件的类型对下应的当前页面内的插件
        /// </summary>
        /// <returns></returns>
        private List<PluginAppStoreUIInfo> GetCurrentPluginList()
        {
            // Before the first successful load there is no current type, so the mouse handlers and
            // the drawing see an empty page.
            if (_curType == null)
            {
                return new List<PluginAppStoreUIInfo>();
            }

            // The filter keeps plugins of the current type whose Name contains the search text,
            // and an empty search matches all of them. The page then skips PageNum × 18 entries:
            // page 1 covers entries 18 to 35.
            List<PluginAppStoreUIInfo> plugins = _pluginUIInfoList.Where(p => p.Type == _curType.Type && p.Name.Contains(_searchCondition)).Skip(_pageSize * _curType.PageNum).Take(_pageSize).ToList();

            /* 只显示当前页插件的下载提示图 */
            try
            {
                // Overlays of plugins off this page are hidden and those on it are shown, matched
                // by PluginID, so a download's loading image appears only on its own page.
                foreach (var item in _pluginUIInfoList.Where(p => plugins.Any(show => show.PluginID == p.PluginID)==false))
                {
                    if (item.PicBox != null)
                    {
                        item.PicBox.Visible = false;
                    }
                }
                foreach (var item in plugins)
                {
                    if (item.PicBox != null)
                    {
                        item.PicBox.Visible = true;
                    }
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

            // The grid has 6 columns spaced (Width - 30) / 6 apart, 78 pixels for a 500-wide form,
            // and rows 100 apart starting at y=80. A full page of 18 fills three rows at y=80, 180
            // and 280.
            int y = 0;
            int x = 0;
            int col = 6;
            int offsetX = 30;
            int offsetY = 80;

            int gap = (this.Width - offsetX) / col;

            int top = 100;

            foreach (PluginAppStoreUIInfo plugin in plugins)
            {
                plugin.RCImage = new Rectangle(x * gap + offsetX, y * top + offsetY, 40, 40);
                // The caption box is 20 pixels wider than the icon, starts 10 pixels to its left
                // and sits directly under it. For example, the 8th entry (column 1, row 1) gets an
                // icon at (108,180) and a caption at (98,220,60,30).
                plugin.RCText = new Rectangle(plugin.RCImage.X - 10, plugin.RCImage.Y + plugin.RCImage.Height, plugin.RCImage.Width + 20, 30);

                if (plugin.PicBox != null)
                {
                    // Overlays are moved along with their icons, so a page change or search keeps
                    // them over the right cells.
                    plugin.PicBox.Location = new Point(plugin.RCImage.X, plugin.RCImage.Y);
                    plugin.PicBox.Width = plugin.RCImage.Width;
                    plugin.PicBox.Height = plugin.RCImage.Height;
                }

                x++;
                if (x >= col)
                {
                    y++;
                    x = 0;
                }
            }

            return plugins;
        }
        #endregion

        #region Timer
        /// <summary>
        /// FrmAppStore的时钟处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The Tag holds the plugin that ShowPluginInfoWindow stored when the hover began.
            System.Windows.Forms.Timer timer = sender as System.Windows.Forms.Timer;
            PluginAppStoreUIInfo plugin = timer.Tag as PluginAppStoreUIInfo;

            Point pt = new Point();
            // The window appears 15 pixels right of the icon and 10 pixels below its vertical
            // middle, converted to screen coordinates because it is a separate top-level window.
            pt.X = plugin.RCImage.X + plugin.RCImage.Width + 15;
            pt.Y = plugin.RCImage.Y + plugin.RCImage.Height / 2 + 10;
            pt = this.PointToScreen(pt);

            // The previous window is closed and a new one created for each plugin shown.
            _frmInfo.Close();
            _frmInfo = new FrmPluginInfo();
            _frmInfo.Location = pt;
            _frmInfo.PluginName = plugin.Name;
            _frmInfo.Version = plugin.Version.ToString();
            // Bytes are shown as megabytes with two decimals. For example, 3145728 bytes becomes
            // "3.00M".
            string size = (plugin.DownloadFileSize / 1024.0f / 1024.0f).ToString("f2") + "M"; /* 插件文件大小转换成FTP插件格式大小 */
            _frmInfo.FileSize = size;
            _frmInfo.PublishDate = plugin.Date;
            _frmInfo.Description = plugin.Description;
            _frmInfo.Show();

            // Stopping here makes the timer fire once per hover. Moving to another plugin restarts
            // it.
            timer.Stop();
        }
        #endregion

        #region OnDeactivate
        /// <summary>
        /// 当应用商店失去焦点后隐藏应用信息窗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmAppStore_Deactivate(object sender, EventArgs e)
        {
            // Without this, the info window would stay open after the store loses focus.
            HidePluginInfoWindow();
        }
        #endregion

        #region linReLoad_Click
        /// <summary>
        /// 重新加载应用商店
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linReLoad_Click(object sender, EventArgs e)
        {
            // The view returns to the loading picture before the same request as in the
            // constructor is sent again. Its completion reuses the already attached handler.
            SwitchFormLoadStatus(PluginFormStatus.Loading);
            _pluginService.RequestPluginStoreListAsync();
        }
        #endregion

        #region txtSearch_KeyDown
        /// <summary>
        /// 搜索框的Enter回车按键处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                StartSearch();
            }
        }
        #endregion

        #region txtSearch_TextChanged
        /// <summary>
        /// 搜索框内容改变触发的搜索事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Each edit searches at once. Enter runs the same search again with the same text.
            StartSearch();
        }
        #endregion

        #region 插件下载完成，安装插件
        /// <summary>
        /// 插件商店订阅插件并安装的后台工作线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on a worker thread and must not touch the form or its plugin list.
            try
            {
                PluginAuthInfo plugin = e.Argument as PluginAuthInfo;
                // The value returned by SubscribeAndInstallPlugin becomes the plugin's limit code
                // in the completed handler.
                string returnValue = PluginManager.GetInstance().SubscribeAndInstallPlugin(plugin);

                /* 将返回值与插件ID用管道符拼接成字符串传入下载插件完成事件 */
                e.Result = returnValue + "|" + plugin.PluginID;
            }
            catch (Exception ex)
            {
                PluginLog.AppStoreDownloadError(ex);
                PluginAuthInfo failed = e.Argument as PluginAuthInfo;
                if (failed != null)
                {
                    // On failure the limit part is left empty, so "|id" tells the completed
                    // handler to mark the download as failed.
                    e.Result = "|" + failed.PluginID;
                }
            }
        }

        /// <summary>
        /// 插件商店订阅插件并安装后完成的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //接收返回值
            string returnValue = "";
            // If no result was set, Result is null. "null" splits into one part, so the handler
            // below logs it and returns without touching any plugin state.
            if (e.Result == null)
            {
                returnValue = "null";
            }
            else
            {
                returnValue = e.Result.ToString();
            }

            // A valid result splits into exactly two parts, the limit code and the plugin ID.
            string[] flag = returnValue.Split('|');

            //当接收值不为两个时记录日志并且返回
            if (flag.Length != 2)
            {
                PluginLog.AppStoreDownloadThreadReturnValueError(returnValue);
                return;
            }

            string limit = flag[0];
            string pluginID = flag[1];

            //当找不到界面中的插件时记录日志并且返回
            PluginAppStoreUIInfo plugin = _pluginUIInfoList.Where(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            // The list may have been rebuilt by a reload while the worker ran, so the ID can be
            // missing.
            if (plugin == null)
            {
                PluginLog.AppStroeUpdatePluginStateFail(pluginID, "没有找到完成下载线程结束的插件");
                return;
            }

            //如果插件已经安装直接返回
            if (plugin.IsInstalled)
            {
                // If the deployer's install-complete event already marked the plugin installed,
                // nothing is left to update.
                return;
            }

            //当插件还订阅并安装完成则有权限
            if (plugin.IsInstalling)
            {
                // The overlay is removed here only if it is still marked installing, because the
                // error event may already have removed it.
                plugin.IsInstalling = false;
                this.Controls.Remove(plugin.PicBox);
            }

            if (String.IsNullOrEmpty(limit))
            {
                // An empty limit comes from the worker's failure path. The plugin shows "下载失败" and
                // can be clicked again.
                plugin.DownloadError = true;
                DrawClient();
                return;
            }

            // The new limit code drives the hover caption, for example "应用超期" for "1", and whether
            // the plugin can be clicked for download again.
            plugin.Limit = limit;

            DrawClient();
        }
        #endregion

        #region 监听插件下载进度变化的事件
        /// <summary>
        /// 插件下载进度更改后更新插件应用商店对应的插件的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void deployer_PluginDownloadProgress(object sender, PluginDownloadProgressEventArgs e)
        {
            // Deployer events can arrive off the UI thread. Invoke runs the update on the UI
            // thread and waits for it to finish.
            Invoke(new Action(() =>
            {
                //当应用商店中没有找到该插件时记录日志返回
                PluginAppStoreUIInfo plugin = _pluginUIInfoList.Where(
                    p => p.PluginID.Equals(e.PluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (plugin == null)
                {
                    PluginLog.AppStroeUpdatePluginStateFail(e.PluginID, "没有找到更新安装进度的插件");
                    return;
                }

                //更新进度
                plugin.Progress = e.Percent;

                DrawClient();
            }));
        }
        #endregion

        #region 监听插件下载失败的事件
        /// <summary>
        /// 插件下载失败后更新插件应用商店对应的插件的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void deployer_PluginDownloadError(object sender, PluginDownloadErrorEventArgs e)
        {
            Invoke(new Action(() =>
            {
                PluginAppStoreUIInfo plugin = _pluginUIInfoList.Find(p => p.PluginID.Equals(e.PluginID, StringComparison.OrdinalIgnoreCase));
                if (plugin == null)
                {
                    return;
                }

                // Only a plugin still marked installing is moved to the error state, so a late
                // error event does not touch an installed plugin.
                if (plugin.IsInstalling)
                {
                    plugin.IsInstalling = false;
                    this.Controls.Remove(plugin.PicBox);
                    plugin.DownloadError = true;
                }

                DrawClient();
            }));
        }
        #endregion

        #region 监听插件安装完成的事件
        /// <summary>
        /// 插件安装完成后更新插件应用商店对应的插件的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void deployer_PluginInstallComplete(object sender, PluginEventArgs e)
        {
            Invoke(new Action(delegate ()
            {
                //当应用商店中没有找到该插件时记录日志返回
                PluginAppStoreUIInfo plugin = _pluginUIInfoList.Where(p => p.PluginID.Equals(e.PluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (plugin == null)
                {
                    PluginLog.AppStroeUpdatePluginStateFail(e.PluginID, "没有找到完成安装的插件");
                    return;
                }

                // Both flags are set together, so the plugin leaves the downloading caption and
                // shows the checkmark.
                plugin.IsInstalling = false;
                plugin.IsInstalled = true;
                this.Controls.Remove(plugin.PicBox);

                DrawClient();
            }));
        }
        #endregion

        #region 监听插件删除的事件
        /// <summary>
        /// 删除插件后更新插件应用商店对应的插件的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void deployer_PluginDelete(object sender, PluginEventArgs e)
        {
            Invoke(new Action(delegate ()
            {
                //当应用商店中没有找到该插件时记录日志返回
                PluginAppStoreUIInfo plugin = _pluginUIInfoList.Where(p => p.PluginID.Equals(e.PluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (plugin == null)
                {
                    PluginLog.AppStroeUpdatePluginStateFail(e.PluginID, "没有找到删除的插件");
                    return;
                }

                // Only the installed flag is cleared. The plugin keeps its limit code, so a plugin
                // with limit "0" offers "添加" again.
                plugin.IsInstalled = false;

                DrawClient();
            }));
        }
        #endregion

        #region 处理插件商店列表请求完成后的回调方法
        /// <summary>
        /// 请求插件商店列表成功，处理插件商店数据并绘制界面
        /// </summary>
        /// <param name="sender">传入的插件API</param>
        /// <param name="e">传入的插件商店列表请求完成后的事件</param>
        private void pluginService_RequestPluginStoreListComplete(object sender, PluginStoreEventArgs e)
        {
            // The service may complete on another thread. All list rebuilding and control changes
            // therefore run on the UI thread.
            Invoke(new Action(() =>
            {
                try
                {
                    /* 切换应用商店界面为异常或没有插件的状态 */
                    if (e.Error != null)
                    {
                        SwitchFormLoadStatus(PluginFormStatus.Error);
                        return;
                    }
                    else if (e.PluginList.Count() == 0)
                    {
                        // An empty server list shows the placeholder view and leaves the earlier
                        // lists untouched.
                        SwitchFormLoadStatus(PluginFormStatus.NoApp);
                        return;
                    }

                    /* 将插件数据转换成ui界面使用的数据结构 */
                    _pluginUIInfoList = new List<PluginAppStoreUIInfo>();
                    foreach (var plugin in e.PluginList)
                    {
                        // Entries with limit "4" are left out of the store entirely.
                        if (plugin.isLimit == "4")
                            continue;
                        // A plugin the local PluginManager knows and has marked not visible is
                        // also left out.
                        var sinfo = PluginManager.GetInstance().GetPluginInfo(plugin.appMark);
                        if (sinfo != null && sinfo.Visable == false)
                        {
                            continue;
                        }

                        PluginAppStoreUIInfo p = new PluginAppStoreUIInfo();

                        p.PluginID = plugin.appMark;
                        p.Name = plugin.appName;
                        p.Date = plugin.publishTime;
                        p.Description = plugin.description;
                        p.IsInstalling = false;
                        p.Progress = 0;
                        p.Type = plugin.appType;
                        // A non-numeric version makes Convert.ToInt32 throw. The outer catch logs
                        // it and shows the error view.
                        p.Version = Convert.ToInt32(plugin.version);
                        p.DownloadPath = plugin.url;
                        // Each plugin installs into a folder named after its appMark under the
                        // plugins root.
                        p.SetupPath = ConfigPath.Plugins.PluginsPath + plugin.appMark;
                        p.Limit = plugin.isLimit;
                        p.IsNewApp = plugin.isNewApp;

                        #region 接收插件参数
                        // If a parameter name repeats, the first value is kept.
                        if (plugin.parameters != null)
                        {
                            foreach (var item in plugin.parameters)
                            {
                                //检查插件参数中是否重复
                                if (!p.Parameters.Keys.Contains(item.name))
                                {
                                    p.Parameters.Add(item.name, item.value);
                                }
                            }
                        }
                        #endregion

                        #region 补充处理未知错误

                        // A missing limit code counts as "0", so the plugin can be added.
                        if (String.IsNullOrEmpty(p.Limit))
                        {
                            p.Limit = "0";
                        }

                        #endregion

                        #region 判断是否当前插件已安装并作处理
                        /* 没有安装的情况下考虑是不是正在安装 */
                        var plu = PluginManager.GetInstance().GetPlugin(p.PluginID);
                        // A plugin that is not installed but still downloading gets its overlay
                        // back. A download that began before a reload then keeps showing as in
                        // progress.
                        if (plu == null)
                        {
                            p.IsInstalled = false;

                            /* 当插件正在下载安装的状态 */
                            if (PluginManager.GetInstance().PluginDeployer.IsDownLoading(p.PluginID))
                            {
                                p.IsInstalling = true;
                                if (p.PicBox == null)
                                {
                                    p.PicBox = new PictureBox();
                                    p.PicBox.Tag = p.PluginID;
                                    p.PicBox.BackColor = Color.FromArgb(255, 250, 250, 250);
                                    p.PicBox.MouseHover += PicBox_MouseHover;
                                }
                                p.PicBox.Image = ResManager<Image>.Resource("plugin_loading");
                                // The overlay is added without a position here.
                                // GetCurrentPluginList places it over the icon when its page is
                                // laid out.
                                this.Controls.Add(p.PicBox);
                            }
                            else
                            {
                                p.IsInstalling = false;
                            }
                        }
                        /* 当前插件已安装 */
                        else
                        {
                            p.IsInstalled = true;
                        }
                        #endregion

                        #region 插件图片转换
                        try
                        {
                            // Any failure to decode the icon bytes falls back to the default image
                            // and is logged with the plugin ID.
                            MemoryStream ms = new MemoryStream(plugin.picBytes);
                            ms.Position = 0L;
                            p.Img = Image.FromStream(ms);
                        }
                        catch (IOException iex)
                        {
                            Loger.Error(iex);
                            p.Img = PluginDefaultValue.DefaultImage;
                            PluginLog.AppStoreImageConvertError(p.PluginID, iex);
                        }
                        catch (Exception ex)
                        {
                            p.Img = PluginDefaultValue.DefaultImage;
                            PluginLog.AppStoreImageConvertError(p.PluginID, ex);
                        }
                        #endregion

                        #region 处理插件文件大小
                        // The size is nullable. A missing size uses
                        // PluginDefaultValue.DownLoadFileSize for the info window.
                        if (plugin.filesize == null)
                        {
                            /* 当插件文件大小数在插件为null时处理 */
                            p.DownloadFileSize = PluginDefaultValue.DownLoadFileSize;
                        }
                        else
                        {
                            p.DownloadFileSize = (int)plugin.filesize;
                        }
                        #endregion

                        p.Enable = plugin.enable;
                        _pluginUIInfoList.Add(p);
                    }

                    /* 将插件类型数据转换成ui界面使用的数据结构 */
                    _pluginTypeList = new List<PluginTypeUIInfo>();
                    // Tabs follow the order of e.PluginType. MaxCount counts the plugins kept
                    // above, and PageCount = (MaxCount - 1) / 18 + 1 gives 1 for 0 or 18 plugins
                    // and 2 for 19.
                    foreach (string type in e.PluginType)
                    {
                        var plugins = _pluginUIInfoList.Where(p => p.Type == type);

                        PluginTypeUIInfo t = new PluginTypeUIInfo();
                        t.Type = type;
                        t.RCType = ComputeTypeRectangle(type);
                        t.MaxCount = plugins.Count();
                        t.PageCount = (t.MaxCount - 1) / _pageSize + 1;
                        t.PageNum = 0;

                        _pluginTypeList.Add(t);
                    }

                    /* 默认 */
                    if ((_pluginTypeList.Count != 0)
                        && ((_curType == null)
                            || String.IsNullOrEmpty(_curType.Type)
                            || (_pluginTypeList.Where(p => p.Type == _curType.Type).FirstOrDefault() == null)))
                    {
                        SwitchCurType(_pluginTypeList[0]);
                    }

                    // Normal is entered even when every plugin was filtered out. That page then
                    // shows the no-plugin image.
                    SwitchFormLoadStatus(PluginFormStatus.Normal);
                }
                catch (NullReferenceException ex)
                {
                    // Any exception during the rebuild, such as a non-numeric version, ends in the
                    // error view with its reload link.
                    Loger.Error(ex);
                    SwitchFormLoadStatus(PluginFormStatus.Error);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                    SwitchFormLoadStatus(PluginFormStatus.Error);
                }
            }));
        }
        #endregion

        #region 用鼠标悬浮的方式显示隐藏插件信息
        /// <summary>
        /// 鼠标悬浮插件时显示插件信息
        /// </summary>
        /// <param name="plugin"></param>
        private void ShowPluginInfoWindow(PluginAppStoreUIInfo plugin)
        {
            // If the pointer stays on the same plugin, the pending timer is not restarted, so
            // repeated mouse moves over one icon do not push the delay back.
            var info = _timer.Tag as PluginAppStoreUIInfo;
            if (info != null && info.PluginID == plugin.PluginID)
            {
                return;
            }
            // The plugin is stored on the timer for timer_Tick. Starting the timer restarts its
            // 500 ms interval.
            _timer.Tag = plugin;
            _timer.Start();
        }

        /// <summary>
        /// 鼠标离开插件时隐藏
        /// </summary>
        private void HidePluginInfoWindow()
        {
            // Clearing the Tag makes the next hover on the same plugin start a fresh delay.
            _timer.Stop();
            _timer.Tag = null;
            _frmInfo.Hide();
        }

        /// <summary>
        /// 鼠标悬浮出现插件信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicBox_MouseHover(object sender, EventArgs e)
        {
            PictureBox pictureBox = sender as PictureBox;
            // The Tag was set to the plugin ID when the overlay was created, so the matching store
            // entry is looked up by that ID.
            string pluginID = pictureBox.Tag.ToString();
            PluginAppStoreUIInfo plugin = _pluginUIInfoList.Where(p => p.PluginID == pluginID).FirstOrDefault();

            ShowPluginInfoWindow(plugin);
        }
        #endregion

        #region 执行搜索
        /// <summary>
        /// 按条件搜索匹配的插件
        /// </summary>
        private void StartSearch()
        {
            // The search text is trimmed and stored in a field, so GetCurrentPluginList applies
            // the same filter on every later layout.
            _searchCondition = txtSearch.Text.Trim();

            PluginTypeUIInfo type = _curType;
            // The pages are recounted for the filtered set and the view returns to page 0. For
            // example, 20 matches give (20 - 1) / 18 + 1 = 2 pages.
            var plugins = _pluginUIInfoList.Where(p => p.Type == _curType.Type && p.Name.Contains(_searchCondition));
            type.PageCount = (plugins.Count() - 1) / _pageSize + 1;
            type.PageNum = 0;

            // The pager is switched again so it reflects the new page count.
            _pager.SwitchPager(type);
            DrawClient();
        }
        #endregion

        #region 虚拟屏提示处理
        /// <summary>
        /// 提示
        /// </summary>
        /// <param name="desc"></param>
        /// <param name="pos"></param>
        private void ShowToolTip(string desc, Point pos)
        {
            // The tooltip is called on every mouse move. Re-showing the same text is skipped so it
            // is not redrawn each time.
            if (_lastToolTip == desc)
            {
                return;
            }

            toolTip.Show(desc, this, pos.X, pos.Y);
            _lastToolTip = desc;
        }

        /// <summary>
        /// 隐藏提示
        /// </summary>
        private void HideToolTip()
        {
            toolTip.Hide(this);
            // Resetting the last text lets the same tooltip show again after it has been hidden.
            _lastToolTip = "";
        }
        #endregion

        #region 全局消息处理
        /// <summary>
        /// 全局消息处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _globalMessageHandler_LBUTTONUP(object sender, MouseEventArgs e)
        {
            //应用商店搜索按钮响应鼠标抬起事事件
            if (_rcSearchBtn.Contains(e.X, e.Y))
            {
                // The search runs only when the press began on the button in OnMouseDown and the
                // release also lands on it.
                if (_isSearchBtnDown)
                {
                    this.StartSearch();
                }
            }

            // Any left-button release clears the pressed state, so releasing elsewhere cancels the
            // press without searching.
            _isSearchBtnDown = false;

            this.DrawClient();
        }
        #endregion

        #region 插件启用与禁用状态
        /// <summary>
        /// This can be raised from a thread other than the UI thread. The Enable value is set
        /// directly, and only the repaint request is marshalled through Invoke when needed.
        /// </summary>
        private void PluginInstance_PluginUpdateEnableStatus(string pluginId, string enable)
        {
            if (_pluginUIInfoList != null)
            {
                var currentplugin = _pluginUIInfoList.FirstOrDefault(p => p.PluginID == pluginId);
                if (currentplugin != null)
                {
                    currentplugin.Enable = enable;
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            this.Invalidate();
                        }));
                        return;
                    }
                    this.Invalidate();
                }
            }
        }
        #endregion
        #endregion
    }
}
