/*
 * Runs a borderless, layered update window that paints its whole surface itself into a cached
 * 32-bit bitmap and pushes it to the screen with UpdateLayeredWindow. On load it checks the start
 * arguments, wires the UpdateServer events and creates the UpdateManager. Those events set
 * _uiInfo.Status and trigger redraws, and DrawWindow chooses the screen for that status: progress,
 * download or unzip error, data error, or completed with a scrollable description. Buttons are
 * fixed rectangles with a Normal/Hover/Down state: OnMouseDown presses a button, OnMouseMove
 * toggles hover, and the global left-button-up handler finishes the click and runs repair, retry,
 * skip or start. Many redraws paint only the changed region onto the bitmap kept from the previous
 * frame, so they depend on a full frame having been drawn into it first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AutoPatch
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public class MainForm : Form
    {
        #region 字段

        /// <summary>
        /// 阴影宽度
        /// </summary>
        private Int32 _shadowWidth = 4;

        /// <summary>
        /// 窗口透明度
        /// </summary>
        private Double _opacity = 1;

        /// <summary>
        /// 最旧大小
        /// </summary>
        private Size _oldSize;

        /// <summary>
        /// 最旧位图
        /// </summary>
        private IntPtr _hBitmap = IntPtr.Zero;

        /// <summary>
        /// 阴影颜色
        /// </summary>
        private Color[] ShadowColors = new Color[] { Color.FromArgb(60, Color.Black), Color.Transparent };

        /// <summary>
        /// 角颜色
        /// </summary>
        private Color[] CornerColors = new Color[] { Color.FromArgb(180, Color.Black), Color.Transparent };

        /// <summary>
        /// 角半径
        /// </summary>
        private Int32 _radius = 4;

        /// <summary>
        /// UI显示信息
        /// </summary>
        private MainFormUIInfo _uiInfo = new MainFormUIInfo();

        /// <summary>
        /// 背景画刷
        /// </summary>
        private Brush _bruBack = new TextureBrush(Properties.Resources.background_normal);

        /// <summary>
        /// 信息展示背景画刷
        /// </summary>
        private Brush _bruInfoBack = new TextureBrush(Properties.Resources.background_info);

        /// <summary>
        /// 进度条背景画刷
        /// </summary>
        private Brush _bruProgressBack = new SolidBrush(Color.FromArgb(224, 238, 249));

        /// <summary>
        /// 进度条前景画刷
        /// </summary>
        private Brush _bruProgressFront = new SolidBrush(Color.FromArgb(49, 181, 245));

        /// <summary>
        /// 错误信息画刷
        /// </summary>
        private Brush _bruError = new SolidBrush(Color.FromArgb(255, 131, 131));

        /// <summary>
        /// 描述信息滚动条背景画刷
        /// </summary>
        private Brush _bruScroll = new SolidBrush(Color.FromArgb(94, 203, 255));

        /// <summary>
        /// 描述信息滚动条滑块画刷
        /// </summary>
        private Brush _bruSlider = new SolidBrush(Color.FromArgb(187, 233, 255));

        /// <summary>
        /// 百分比字体
        /// </summary>
        private Font _fontPercent = new Font("微软雅黑", 16);

        /// <summary>
        /// 信息呈现字体
        /// </summary>
        private Font _fontInfo = new Font("微软雅黑", 9.5f);

        /// <summary>
        /// 描述信息字体
        /// </summary>
        private Font _fontDesc = new Font("微软雅黑", 11.5f);

        /// <summary>
        /// 升级完成标题字体
        /// </summary>
        private Font _fontTitle = new Font("微软雅黑", 18);

        /// <summary>
        /// 标签字体
        /// </summary>
        private Font _fontBtn = new Font("微软雅黑", 12);

        /// <summary>
        /// 字符串格式化
        /// </summary>
        private StringFormat _fmCenter = new StringFormat();

        /// <summary>
        /// 字符串格式化
        /// </summary>
        private StringFormat _fmRight = new StringFormat();

        /// <summary>
        /// 修复矩形
        /// </summary>
        private Rectangle _rcRepair = new Rectangle(60, 310, 160, 40);

        /// <summary>
        /// 重试矩形
        /// </summary>
        private Rectangle _rcRetry = new Rectangle(60, 310, 160, 40);

        /// <summary>
        /// 关闭矩形
        /// </summary>
        private Rectangle _rcClose = new Rectangle(330, 310, 160, 40);

        /// <summary>
        /// 开始矩形
        /// </summary>
        private Rectangle _rcStart = new Rectangle(195, 310, 160, 40);

        /// <summary>
        /// 修复按钮状态
        /// </summary>
        private ButtonStatus _bsRepair;

        /// <summary>
        /// 重试按钮状态
        /// </summary>
        private ButtonStatus _bsRetry;

        /// <summary>
        /// 关闭按钮状态
        /// </summary>
        private ButtonStatus _bsClose;

        /// <summary>
        /// 开始按钮状态
        /// </summary>
        private ButtonStatus _bsStart;

        /// <summary>
        /// 全局消息处理
        /// </summary>
        private GlobalMessageHandler _gmessage = new GlobalMessageHandler();

        /// <summary>
        ///  进度条矩形
        /// </summary>
        private Rectangle _rcProgress;

        /// <summary>
        /// 解压出错的文件名
        /// </summary>
        private string _unzipErrorFileName = "";

        /// <summary>
        /// 升级描述
        /// </summary>
        private string _updateDescription = "";

        /// <summary>
        /// 版本号
        /// </summary>
        private string _version = "";

        /// <summary>
        /// 更新服务
        /// </summary>
        private UpdateServer _updateServer;

        /// <summary>
        /// 更新管理器
        /// </summary>
        private UpdateManager _updateManager;

        /// <summary>
        /// 滚动区域
        /// </summary>
        private float _scrollRegion = 0;

        /// <summary>
        /// 滚动视图大小
        /// </summary>
        private float _scrollSize = 125;

        /// <summary>
        /// 滑块位置
        /// </summary>
        private float _sliderpos = 0;

        /// <summary>
        /// 滑块按下位置
        /// </summary>
        private float _sliderbtndownpos;

        /// <summary>
        /// 滑块高度
        /// </summary>
        private float _sliderHeight;

        /// <summary>
        /// 是否显示滚动条
        /// </summary>
        private bool _isShowScroll;

        /// <summary>
        /// 描述信息区域
        /// </summary>
        private RectangleF _rcDesc;

        /// <summary>
        /// 滚动条区域
        /// </summary>
        private RectangleF _rcSlider;

        /// <summary>
        /// 滑块按钮状态
        /// </summary>
        private ButtonStatus _bsSlider;

        /// <summary>
        /// 窗口宽度
        /// </summary>
        private Int32 _windowWidth = 548;

        /// <summary>
        ///  main程序启动参数
        /// </summary>
        private string[] _args;

        /// <summary>
        /// 组件容器
        /// </summary>
        private IContainer components;

        #endregion 字段

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="args">启动参数</param>
        public MainForm(string[] args)
        {
            // InitializeComponent makes the window borderless, starts it minimized and hooks
            // MainForm_Load, which reads the _args stored on the next line.
            InitializeComponent();
            this._args = args;
        }

        #endregion 构造

        #region 重写方法

        /// <summary>
        /// WndProc intercepts mouse activation so clicks do not activate the window, adds a
        /// SetActiveWindow call on non-client activation, and sends everything else to the base
        /// handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_NCACTIVATE = 0x0086;
            switch (m.Msg)
            {
                // WM_MOUSEACTIVATE answered with 3 (MA_NOACTIVATE). Clicking the window does not
                // activate it, and the base handler is skipped for this message.
                case 0x0021:
                    m.Result = new System.IntPtr(3);
                    break;

                case WM_NCACTIVATE:
                    // A nonzero low word of wParam marks the activating case. The code passes
                    // lParam, or zero when lParam is zero, to SetActiveWindow, and then still lets
                    // the base class process the message.
                    if (((int)m.WParam & 0xFFFF) != 0)
                    {
                        if (m.LParam != IntPtr.Zero)
                        {
                            _ = NativeMethods.SetActiveWindow(m.LParam);
                        }
                        else
                        {
                            _ = NativeMethods.SetActiveWindow(IntPtr.Zero);
                        }
                    }
                    base.WndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// 创建参数
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Adds the class drop shadow to the default parameters. The extended style below
                // is needed because UpdateLayeredWindow works only on windows created as layered.
                CreateParams cp = base.CreateParams;
                const Int32 CS_DROPSHADOW = 0x20000; // 启用Windows阴影效果
                cp.Style |= CS_DROPSHADOW;

                // The layered style is skipped in design mode, so the designer still draws the
                // form normally.
                if (!this.DesignMode)
                    // 使用分层方式来支持半透明的窗体
                    cp.ExStyle |= 0x00080000;

                return cp;
            }
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button presses buttons or starts a drag; other buttons are ignored
            // entirely.
            if (e.Button != MouseButtons.Left) return;

            // In each status, a press inside one of that screen's buttons marks it Down, repaints
            // only that button with the pressed image over the cached frame, and returns.
            // Returning before the drag code below keeps a button click from moving the window.
            switch (this._uiInfo.Status)
            {
                // 数据发生错误的状态
                case UpdateStatus.DataError:

                    {
                        // Copied into a local so the redraw lambda captures a fixed rectangle.
                        Rectangle rc = this._rcRepair;
                        if (rc.Contains(e.X, e.Y))
                        {
                            _bsRepair = ButtonStatus.Down;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_down, rc);
                                g.DrawString("立即修复", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            return;
                        }
                    }

                    {
                        Rectangle rc = this._rcClose;
                        if (rc.Contains(e.X, e.Y))
                        {
                            _bsClose = ButtonStatus.Down;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_down, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            return;
                        }
                    }
                    break;

                // 下载发生错误的状态
                case UpdateStatus.DownloadError:
                    {
                        Rectangle rc = this._rcRetry;
                        if (rc.Contains(e.X, e.Y))
                        {
                            _bsRetry = ButtonStatus.Down;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_down, rc);
                                g.DrawString("立即重试", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            return;
                        }
                    }

                    {
                        Rectangle rc = this._rcClose;
                        if (rc.Contains(e.X, e.Y))
                        {
                            _bsClose = ButtonStatus.Down;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_down, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            return;
                        }
                    }
                    break;

                // 解压发生错误的状态
                case UpdateStatus.UnZipError:
                    {
                        Rectangle rc = this._rcRetry;
                        if (rc.Contains(e.X, e.Y))
                        {
                            _bsRetry = ButtonStatus.Down;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_down, rc);
                                g.DrawString("立即重试", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            return;
                        }
                    }

                    {
                        Rectangle rc = this._rcClose;
                        if (rc.Contains(e.X, e.Y))
                        {
                            _bsClose = ButtonStatus.Down;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_down, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            return;
                        }
                    }
                    break;

                // 完成更新状态
                case UpdateStatus.Completed:
                    {
                        Rectangle rc = this._rcStart;
                        if (rc.Contains(e.X, e.Y))
                        {
                            _bsStart = ButtonStatus.Down;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_down, rc);
                                g.DrawString("立即体验", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            return;
                        }
                        else if (this._rcSlider.Contains(e.X, e.Y))
                        {
                            // A press on the slider starts a drag. The Y is recorded as the anchor
                            // that the global mouse-move handler measures from; no repaint is
                            // needed yet.
                            _bsSlider = ButtonStatus.Down;
                            _sliderbtndownpos = e.Y;
                        }
                    }
                    break;
            }

            // 窗体拖动
            if (this._uiInfo.Status != UpdateStatus.Completed || !this._rcSlider.Contains(e.X, e.Y))
            {
                // Releasing capture and sending WM_SYSCOMMAND with 0xF012 (SC_MOVE combined with
                // the caption hit code) hands the drag to the system move loop, which moves the
                // borderless window.
                NativeMethods.ReleaseCapture();
                _ = NativeMethods.SendMessage(this.Handle, 0x0112, 0xF012, 0);
            }
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Repaints a button only when its state changes between Normal and Hover, not on every
            // move. A button in Down state is left alone, so the pressed image stays while the
            // pointer wanders until the button is released.
            switch (this._uiInfo.Status)
            {
                // 数据发生错误的状态
                case UpdateStatus.DataError:

                    {
                        Rectangle rc = this._rcRepair;
                        // Normal to Hover when the pointer enters the rectangle; the else branch
                        // turns Hover back to Normal when it leaves.
                        if (_bsRepair == ButtonStatus.Normal && rc.Contains(e.X, e.Y))
                        {
                            _bsRepair = ButtonStatus.Hover;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_hover, rc);
                                g.DrawString("立即修复", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                        else if (_bsRepair == ButtonStatus.Hover && !rc.Contains(e.X, e.Y))
                        {
                            _bsRepair = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("立即修复", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                    }

                    {
                        Rectangle rc = this._rcClose;
                        if (_bsClose == ButtonStatus.Normal && rc.Contains(e.X, e.Y))
                        {
                            _bsClose = ButtonStatus.Hover;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_hover, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                        else if (_bsClose == ButtonStatus.Hover && !rc.Contains(e.X, e.Y))
                        {
                            _bsClose = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                    }
                    break;

                // 下载发生错误的状态
                case UpdateStatus.DownloadError:
                    {
                        Rectangle rc = this._rcRetry;
                        if (_bsRetry == ButtonStatus.Normal && rc.Contains(e.X, e.Y))
                        {
                            _bsRetry = ButtonStatus.Hover;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_hover, rc);
                                g.DrawString("立即重试", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                        else if (_bsRetry == ButtonStatus.Hover && !rc.Contains(e.X, e.Y))
                        {
                            _bsRetry = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("立即重试", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                    }

                    {
                        Rectangle rc = this._rcClose;
                        if (_bsClose == ButtonStatus.Normal && rc.Contains(e.X, e.Y))
                        {
                            _bsClose = ButtonStatus.Hover;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_hover, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                        else if (_bsClose == ButtonStatus.Hover && !rc.Contains(e.X, e.Y))
                        {
                            _bsClose = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                    }
                    break;

                // 解压发生错误的状态
                case UpdateStatus.UnZipError:
                    {
                        Rectangle rc = this._rcRetry;
                        if (_bsRetry == ButtonStatus.Normal && rc.Contains(e.X, e.Y))
                        {
                            _bsRetry = ButtonStatus.Hover;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_hover, rc);
                                g.DrawString("立即重试", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                        else if (_bsRetry == ButtonStatus.Hover && !rc.Contains(e.X, e.Y))
                        {
                            _bsRetry = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("立即重试", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                    }

                    {
                        Rectangle rc = this._rcClose;
                        if (_bsClose == ButtonStatus.Normal && rc.Contains(e.X, e.Y))
                        {
                            _bsClose = ButtonStatus.Hover;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_hover, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                        else if (_bsClose == ButtonStatus.Hover && !rc.Contains(e.X, e.Y))
                        {
                            _bsClose = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                    }
                    break;

                // 完成更新状态
                case UpdateStatus.Completed:
                    {
                        Rectangle rc = this._rcStart;
                        if (_bsStart == ButtonStatus.Normal && rc.Contains(e.X, e.Y))
                        {
                            _bsStart = ButtonStatus.Hover;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_hover, rc);
                                g.DrawString("立即体验", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                        else if (_bsStart == ButtonStatus.Hover && !rc.Contains(e.X, e.Y))
                        {
                            _bsStart = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("立即体验", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 鼠标滚动事件
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Scrolls only on the completed screen, only when a scroll bar is shown and only with
            // the pointer over the description. One standard wheel notch has a delta of 120,
            // giving -120 / 12 = -10, so rolling up moves the slider up by 10 pixels.
            if (this._uiInfo.Status == UpdateStatus.Completed && _isShowScroll)
                if (_rcDesc.Contains(e.X, e.Y))
                    ScrollDesc(-e.Delta / 12);
        }

        #endregion 重写方法

        #region 私有方法

        /// <summary>
        /// 初始化更新服务
        /// </summary>
        private void InitUpdateServer()
        {
            // Every handler must be attached here before MainForm_Load starts CheckUpdate or
            // BeginUpdateOld, or early events would be missed.
            _updateServer = new UpdateServer();
            _updateServer.DataResolveErrorEvent += this.us_DataResolveErrorEvent;
            _updateServer.DownloadErrorEvent += this.us_DownloadErrorEvent;
            _updateServer.DownloadProgressEvent += this.us_DownloadProgressEvent;
            _updateServer.UnzipErrorEvent += this.us_UnzipErrorEvent;
            _updateServer.UpdateCompleteEvent += this.us_UpdateCompleteEvent;
            _updateServer.StartDownloadEvent += this._updateServer_StartDownloadEvent;
            _updateServer.DownloadCompletedEvent += this._updateServer_DownloadCompletedEvent;
        }

        /// <summary>
        /// 下载完成事件
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="e">事件参数</param>
        private void _updateServer_DownloadCompletedEvent(object sender, EventArgs e)
        {
            // Arguments are (total, received), as in the progress handler: (1, 1) shows the bar
            // full once downloading ends.
            _uiInfo.SetDownloadProgress(1, 1);
            RefreshWindow();
        }

        /// <summary>
        /// 开始下载事件
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="e">事件参数</param>
        private void _updateServer_StartDownloadEvent(object sender, EventArgs e)
        {
            // (1, 0) resets the bar to empty when a download starts; the total of 1 keeps the
            // fraction defined.
            _uiInfo.SetDownloadProgress(1, 0);
            RefreshWindow();
        }

        /// <summary>
        /// 初始化更新管理器
        /// </summary>
        /// <param name="updateServer">更新服务</param>
        private void InitUpdateManager(UpdateServer updateServer)
        {
            // The manager wraps the same server instance whose events this form already handles.
            _updateManager = new UpdateManager(updateServer);
        }

        /// <summary>
        /// 刷新窗口
        /// </summary>
        private void RefreshWindow()
        {
            // Server events may reach this method off the UI thread, so it re-enters itself
            // through a synchronous Invoke. It then repaints the content with DrawWindow but does
            // not clear or redraw the shadow, which stays in the cached bitmap from earlier
            // frames.
            if (this.InvokeRequired)
                this.Invoke(new Action(RefreshWindow));
            else
                this.UpdateLayeredWindow(this._opacity, g => this.DrawWindow(g));
        }

        /// <summary>
        /// 绘制窗口
        /// </summary>
        private void DrawWindow(Graphics g)
        {
            // Every full repaint starts by drawing the background for the status, which covers
            // whatever the previous screen left in the content area. The completed screen uses the
            // info background and all others use the normal one.
            Bitmap bmp = Properties.Resources.background_normal;
            if (this._uiInfo.Status == UpdateStatus.Completed)
                bmp = Properties.Resources.background_info;
            // The background is offset by _shadowWidth, so the shadow strips around it are not
            // overwritten.
            Rectangle rcBack = new Rectangle(this._shadowWidth, this._shadowWidth, bmp.Width, bmp.Height);
            g.DrawImage(bmp, rcBack);

            switch (_uiInfo.Status)
            {
                // 数据发生错误的状态
                case UpdateStatus.DataError:
                    {
                        Bitmap image = Properties.Resources.badface;
                        Rectangle rc = new Rectangle(100, 70, image.Width, image.Height);
                        g.DrawImage(image, rc);
                        String str = "命令行参数解析时出现错误！";
                        g.DrawString(str, _fontTitle, Brushes.White, 140, 68);
                        // Each error line is drawn 25 pixels lower and 25 pixels further right.
                        // Three lines land at (75,220), (100,245) and (125,270).
                        Int32 left = 75;
                        Int32 top = 220;
                        foreach (String s in _uiInfo.DataErrorDesc)
                        {
                            g.DrawString(s, _fontInfo, Brushes.Black, left, top);
                            top += 25;
                            left += 25;
                        }

                        {
                            Rectangle rc2 = this._rcRepair;
                            g.DrawImage(Properties.Resources.btn_normal, rc2);
                            g.DrawString("立即修复", this._fontBtn, Brushes.White, rc2, this._fmCenter);
                        }

                        {
                            Rectangle rc2 = this._rcClose;
                            g.DrawImage(Properties.Resources.btn_normal, rc2);
                            g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc2, this._fmCenter);
                        }
                    }
                    break;

                // 正常的状态
                case UpdateStatus.Normal:
                    {
                        // 绘制计算机
                        Bitmap image = Properties.Resources.computer;
                        // The normal screen is built back to front: artwork and circle, status
                        // text, grey track with its right cap, percent number, blue fill, then the
                        // left cap and a right cap that follows the fill's end.
                        Rectangle rcImage = new Rectangle(250, 50, image.Width, image.Height);
                        g.DrawImage(image, rcImage);

                        // 绘制百分比圈
                        Bitmap image2 = Properties.Resources.circle;
                        Rectangle rcCircle = new Rectangle(40, 40, image2.Width, image2.Height);
                        g.DrawImage(image2, rcCircle);

                        // 信息
                        g.DrawString(_uiInfo.UpdateDesc, _fontInfo, Brushes.Black, 50, 230);

                        // 绘制进度背景
                        g.FillRectangle(_bruProgressBack, _rcProgress);

                        // 绘制后面的圈背景
                        Bitmap backRight = Properties.Resources.progress_back_right;
                        Rectangle rcBackRight = new Rectangle(_rcProgress.X + _rcProgress.Width, _rcProgress.Y, backRight.Width, backRight.Height);
                        g.DrawImage(backRight, rcBackRight);

                        // 绘制百分比数字
                        g.DrawString(_uiInfo.Percent, _fontPercent, Brushes.White, rcCircle, this._fmCenter);

                        // 绘制进度
                        Rectangle rcFront = new Rectangle(_rcProgress.X, _rcProgress.Y, (int)(_rcProgress.Width * _uiInfo.ProgressPercent), _rcProgress.Height);
                        g.FillRectangle(_bruProgressFront, rcFront);

                        // 绘制左边的圈前景
                        Bitmap frontLeft = Properties.Resources.progress_front_left;
                        Rectangle rcFrontLeft = new Rectangle(_rcProgress.X - frontLeft.Width, _rcProgress.Y, frontLeft.Width, frontLeft.Height);
                        g.DrawImage(frontLeft, rcFrontLeft);

                        // 绘制后面的圈前景
                        Bitmap frontRight = Properties.Resources.progress_front_right;
                        Rectangle rcFrontRight = new Rectangle(rcFront.X + rcFront.Width, _rcProgress.Y, frontRight.Width, frontRight.Height);
                        g.DrawImage(frontRight, rcFrontRight);

                        // 绘制进度
                        Rectangle rcPlan = new Rectangle(this.Width - 250, 230, 200, 25);
                        g.FillRectangle(_bruBack, rcPlan);
                        g.DrawString(_uiInfo.Progress, _fontInfo, Brushes.Gray, rcPlan, this._fmRight);
                    }
                    break;

                // 下载发生错误的状态
                case UpdateStatus.DownloadError:
                    {
                        // 绘制计算机
                        Bitmap image = Properties.Resources.computer;
                        Rectangle rcImage = new Rectangle(250, 50, image.Width, image.Height);
                        g.DrawImage(image, rcImage);

                        // 信息
                        g.DrawString("下载文件时发生错误,可能是因为网络环境异常导致，请您稍后重试。", _fontInfo, _bruError, 50, 230);

                        // 绘制进度背景
                        g.FillRectangle(_bruProgressBack, _rcProgress);

                        // 绘制后面的圈背景
                        Bitmap backRight = Properties.Resources.progress_back_right;
                        Rectangle rcBackRight = new Rectangle(_rcProgress.X + _rcProgress.Width, _rcProgress.Y, backRight.Width, backRight.Height);
                        g.DrawImage(backRight, rcBackRight);

                        // 绘制进度
                        Rectangle rcFront = new Rectangle(_rcProgress.X, _rcProgress.Y, (int)(_rcProgress.Width * _uiInfo.ProgressPercent), _rcProgress.Height);
                        g.FillRectangle(_bruError, rcFront);

                        // 绘制左边的圈前景
                        Bitmap frontLeft = Properties.Resources.progress_error_left;
                        Rectangle rcFrontLeft = new Rectangle(_rcProgress.X - frontLeft.Width, _rcProgress.Y, frontLeft.Width, frontLeft.Height);
                        g.DrawImage(frontLeft, rcFrontLeft);

                        // 绘制后面的圈前景
                        Bitmap frontRight = Properties.Resources.progress_error_right;
                        Rectangle rcFrontRight = new Rectangle(rcFront.X + rcFront.Width, _rcProgress.Y, frontRight.Width, frontRight.Height);
                        g.DrawImage(frontRight, rcFrontRight);

                        // 重试按钮
                        {
                            Rectangle rc = this._rcRetry;
                            g.DrawImage(Properties.Resources.btn_normal, rc);
                            g.DrawString("立即重试", this._fontBtn, Brushes.White, rc, this._fmCenter);
                        }

                        // 关闭按钮
                        {
                            Rectangle rc = this._rcClose;
                            g.DrawImage(Properties.Resources.btn_normal, rc);
                            g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                        }
                    }
                    break;

                // 文件解压发生错误的状态
                case UpdateStatus.UnZipError:
                    {
                        // 绘制计算机
                        Bitmap image = Properties.Resources.computer;
                        Rectangle rcImage = new Rectangle(250, 50, image.Width, image.Height);
                        g.DrawImage(image, rcImage);

                        // 信息
                        g.DrawString("释放文件时发生错误，文件\"" + _unzipErrorFileName + "\"正在被其他程序占用。", _fontInfo, _bruError, 50, 230);

                        // 绘制进度背景
                        g.FillRectangle(_bruProgressBack, _rcProgress);

                        // 绘制后面的圈背景
                        Bitmap backRight = Properties.Resources.progress_back_right;
                        Rectangle rcBackRight = new Rectangle(_rcProgress.X + _rcProgress.Width, _rcProgress.Y, backRight.Width, backRight.Height);
                        g.DrawImage(backRight, rcBackRight);

                        // 绘制进度
                        Rectangle rcFront = new Rectangle(_rcProgress.X, _rcProgress.Y, (int)(_rcProgress.Width * _uiInfo.ProgressPercent), _rcProgress.Height);
                        g.FillRectangle(_bruError, rcFront);

                        // 绘制左边的圈前景
                        Bitmap frontLeft = Properties.Resources.progress_error_left;
                        Rectangle rcFrontLeft = new Rectangle(_rcProgress.X - frontLeft.Width, _rcProgress.Y, frontLeft.Width, frontLeft.Height);
                        g.DrawImage(frontLeft, rcFrontLeft);

                        // 绘制后面的圈前景
                        Bitmap frontRight = Properties.Resources.progress_error_right;
                        Rectangle rcFrontRight = new Rectangle(rcFront.X + rcFront.Width, _rcProgress.Y, frontRight.Width, frontRight.Height);
                        g.DrawImage(frontRight, rcFrontRight);

                        // 重试按钮
                        {
                            Rectangle rc = this._rcRetry;
                            g.DrawImage(Properties.Resources.btn_normal, rc);
                            g.DrawString("立即重试", this._fontBtn, Brushes.White, rc, this._fmCenter);
                        }

                        // 关闭按钮
                        {
                            Rectangle rc = this._rcClose;
                            g.DrawImage(Properties.Resources.btn_normal, rc);
                            g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                        }
                    }
                    break;

                // 完成更新的状态
                case UpdateStatus.Completed:
                    {
                        // 绘制完成图片
                        Bitmap image = Properties.Resources.completed;
                        Rectangle rcImage = new Rectangle(200, 35, image.Width, image.Height);
                        g.DrawImage(image, rcImage);

                        // 绘制更新完成标题
                        g.DrawString("更新完成", _fontTitle, Brushes.White, 200 + image.Width + 10, 33);

                        // 绘制更新信息
                        _rcDesc = new RectangleF(120, 100, 330, _scrollSize);
                        // A full repaint draws the text from its start, clipped to the 125-pixel
                        // box by the layout rectangle.
                        g.DrawString(_updateDescription, _fontDesc, Brushes.White, _rcDesc);

                        // 绘制新版本说明
                        RectangleF rcSubTitle = new RectangleF(0, 230, 540, 30);
                        g.DrawString("新版本 " + _version, _fontDesc, Brushes.White, rcSubTitle, this._fmCenter);

                        // 开始体验
                        {
                            Rectangle rc = this._rcStart;
                            g.DrawImage(Properties.Resources.btn_normal, rc);
                            g.DrawString("立即体验", this._fontBtn, Brushes.White, rc, this._fmCenter);
                        }

                        // 描述信息

                        string _letterInfo = this._updateDescription;
                        // The whole string is measured as one character range in a layout 330 wide
                        // and 2000 tall. The height of the resulting region is the height of all
                        // wrapped lines, not just the visible ones.
                        CharacterRange[] characterRanges = { new CharacterRange(0, _letterInfo.Length) };
                        StringFormat stringFormat = new StringFormat();
                        stringFormat.SetMeasurableCharacterRanges(characterRanges);
                        RectangleF layoutRect = new RectangleF(_rcDesc.X, _rcDesc.Y, _rcDesc.Width, 2000);
                        Region[] regions = g.MeasureCharacterRanges(_letterInfo, this._fontDesc, layoutRect, stringFormat);
                        RectangleF rcBounds = new RectangleF(0, 0, 0, 0);
                        // With no regions returned, the bounds stay zero, which is less than
                        // _scrollSize, so no scroll bar is shown.
                        if (regions.Count() > 0)
                        {
                            rcBounds = regions[0].GetBounds(g);
                        }

                        // 显示滚动条
                        _scrollRegion = rcBounds.Height;
                        // Text shorter than the 125-pixel box needs no scrolling. Setting the flag
                        // false also disables the wheel handler.
                        if (_scrollRegion < _scrollSize)
                        {
                            _isShowScroll = false;
                        }
                        else
                        {
                            _isShowScroll = true;
                            _sliderHeight = _scrollSize * _scrollSize / _scrollRegion;
                            // Track at x = Width - 30 (518 for 548), starting at y 100 like the
                            // description box and just as tall. Arrow images sit directly above
                            // and below it.
                            RectangleF rcScrollBack = new RectangleF(this.Width - 30, 100, 8, _scrollSize);
                            g.FillRectangle(_bruScroll, rcScrollBack);

                            Bitmap bmpUp = Properties.Resources.scroll_up;
                            RectangleF rcUp = new RectangleF(rcScrollBack.X, rcScrollBack.Y - bmpUp.Height, bmpUp.Width, bmpUp.Height);
                            g.DrawImage(bmpUp, rcUp);
                            Bitmap bmpDown = Properties.Resources.scroll_down;
                            RectangleF rcDown = new RectangleF(rcScrollBack.X, rcScrollBack.Y + rcScrollBack.Height, bmpDown.Width, bmpDown.Height);
                            g.DrawImage(bmpDown, rcDown);

                            // The thumb is placed _sliderpos below the top of the track and stored
                            // in _rcSlider so OnMouseDown can hit-test it. Cap images are attached
                            // at both ends.
                            _rcSlider = new RectangleF(this.Width - 30, 100 + _sliderpos, 8, _sliderHeight);
                            g.FillRectangle(_bruSlider, _rcSlider);
                            Bitmap bmpSliderUp = Properties.Resources.slider_up;
                            RectangleF rcSliderUp = new RectangleF(_rcSlider.X, _rcSlider.Y - bmpSliderUp.Height, bmpSliderUp.Width, bmpSliderUp.Height);
                            g.DrawImage(bmpSliderUp, rcSliderUp);
                            Bitmap bmpSliderDown = Properties.Resources.slider_down;
                            RectangleF rcSliderDown = new RectangleF(_rcSlider.X, _rcSlider.Y + _rcSlider.Height, bmpSliderDown.Width, bmpSliderDown.Height);
                            g.DrawImage(bmpSliderDown, rcSliderDown);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// 更新已经显示的分层窗体
        /// </summary>
        /// <param name="opacity">透明度</param>
        /// <param name="action">绘制方法</param>
        private void UpdateLayeredWindow(double opacity, Action<Graphics> action)
        {
            // A zero-sized window has no bitmap to draw into, so the call does nothing.
            if (this.Width <= 0 || this.Height <= 0) return;

            IntPtr oldBits = IntPtr.Zero;
            // A screen DC and a compatible memory DC are created on each call and released in the
            // finally block, whatever the drawing does.
            IntPtr hDc = NativeMethods.GetDC(IntPtr.Zero);
            IntPtr screenDc = NativeMethods.CreateCompatibleDC(hDc);

            try
            {
                // 发生大小改变时，创建位图
                if (this._oldSize != this.Size)
                {
                    this._oldSize = this.Size;

                    if (this._hBitmap != IntPtr.Zero)
                        _ = NativeMethods.DeleteObject(this._hBitmap);

                    NativeMethods.BITMAPINFO_FLAT bitmapInfo = new NativeMethods.BITMAPINFO_FLAT
                    {
                        bmiHeader_biSize = Marshal.SizeOf(typeof(NativeMethods.BITMAPINFOHEADER)),
                        bmiHeader_biBitCount = 32,
                        bmiHeader_biHeight = this.Height,
                        bmiHeader_biWidth = this.Width,
                        bmiHeader_biPlanes = 1,
                        bmiHeader_biCompression = 0,
                        bmiHeader_biXPelsPerMeter = 0,
                        bmiHeader_biYPelsPerMeter = 0,
                        bmiHeader_biClrUsed = 0,
                        bmiHeader_biClrImportant = 0
                    };

                    // 位图数据大小
                    bitmapInfo.bmiHeader_biSizeImage = bitmapInfo.bmiHeader_biWidth * bitmapInfo.bmiHeader_biHeight * bitmapInfo.bmiHeader_biBitCount / 8;

                    int bits = 0;
                    // The positive height gives a bottom-up DIB, and usage 0 means RGB colour
                    // entries. The handle is kept in _hBitmap for later calls.
                    this._hBitmap = NativeMethods.CreateDIBSection(screenDc, ref bitmapInfo, 0, ref bits, IntPtr.Zero, 0);
                }

                // The current location and size are passed on each update, so the layered window
                // is placed and sized from these values.
                Point topLoc = new Point(this.Location.X, this.Location.Y);
                Size bitMapSize = new Size(this.Width, this.Height);
                Point srcPos = new Point(0, 0);

                // The previous object of the DC is saved so it can be selected back in the finally
                // block.
                oldBits = NativeMethods.SelectObject(screenDc, this._hBitmap);
                // Disposing the Graphics before UpdateLayeredWindow flushes GDI+ output into the
                // memory DC, so the frame that is pushed includes everything the action drew.
                using (Graphics g = Graphics.FromHdc(screenDc))
                    action(g);

                // Per-pixel alpha from the bitmap (AlphaFormat 1) combined with a constant alpha
                // of 255 * opacity. An opacity of 0.5 gives 127.
                NativeMethods.BLENDFUNCTION blend = new NativeMethods.BLENDFUNCTION
                {
                    BlendOp = 0x00,
                    SourceConstantAlpha = (byte)(255 * opacity),
                    AlphaFormat = 0x01,
                    BlendFlags = 0
                };

                // 调用该API函数，实现分层窗体
                _ = NativeMethods.UpdateLayeredWindow(this.Handle, hDc, ref topLoc, ref bitMapSize, screenDc, ref srcPos, 0, ref blend, 0x00000002);
            }
            finally
            {
                // Selecting the old object back takes the bitmap out of the DC before the DC is
                // deleted, so the bitmap can be reused on the next call.
                if (this._hBitmap != IntPtr.Zero)
                {
                    _ = NativeMethods.SelectObject(screenDc, oldBits);
                }
                _ = NativeMethods.ReleaseDC(IntPtr.Zero, hDc);
                _ = NativeMethods.DeleteDC(screenDc);
            }
        }

        /// <summary>
        /// 绘制阴影
        /// </summary>
        /// <param name="g">绘制的画布</param>
        private void DrawShadow(Graphics g)
        {
            // With the default widths, corSize is 8x8. For a 548 x 378 window the side strips are
            // 4 x 362 and the top and bottom strips are 532 x 4, filling the space between the
            // corners.
            ShadowColors[0] = Color.FromArgb(60, Color.Black);
            CornerColors[0] = Color.FromArgb(180, Color.Black);

            int corWidth = _radius;
            Size corSize = new Size(_shadowWidth + corWidth, _shadowWidth + corWidth);
            Size gradientSize_LR = new Size(_shadowWidth, Size.Height - corSize.Height * 2);
            Size gradientSize_TB = new Size(Size.Width - corSize.Width * 2, _shadowWidth);
            this.DrawLines(
                g,
                corSize,
                gradientSize_LR,
                gradientSize_TB);
            this.DrawCorners(
                g,
                corSize);
        }

        /// <summary>
        /// 绘制阴影边框
        /// </summary>
        /// <param name="g">绘制的画布</param>
        /// <param name="corSize">角尺寸</param>
        /// <param name="gradientSize_LR">左右边线尺寸</param>
        /// <param name="gradientSize_TB">上下边线尺寸</param>
        private void DrawLines(Graphics g, Size corSize, Size gradientSize_LR, Size gradientSize_TB)
        {
            // The strips sit along the outer 4 pixels, starting after the 8-pixel corner squares.
            // Top starts at (8,0); right starts at x = Width - 4.
            Rectangle rcTop = new Rectangle(new Point(corSize.Width, 0), gradientSize_TB);
            Rectangle rcLeft = new Rectangle(new Point(0, corSize.Width), gradientSize_LR);
            Rectangle rcRight = new Rectangle(new Point(Size.Width - _shadowWidth, corSize.Width), gradientSize_LR);
            Rectangle rcBottom = new Rectangle(new Point(corSize.Width, Size.Height - _shadowWidth), gradientSize_TB);
            // Each gradient runs from transparent at the outer edge to the darker colour on the
            // side that touches the window body.
            using (LinearGradientBrush bTop = new LinearGradientBrush(rcTop, ShadowColors[1], ShadowColors[0], LinearGradientMode.Vertical))
            using (LinearGradientBrush bLeft = new LinearGradientBrush(rcLeft, ShadowColors[1], ShadowColors[0], LinearGradientMode.Horizontal))
            using (LinearGradientBrush bRight = new LinearGradientBrush(rcRight, ShadowColors[0], ShadowColors[1], LinearGradientMode.Horizontal))
            using (LinearGradientBrush bBottom = new LinearGradientBrush(rcBottom, ShadowColors[0], ShadowColors[1], LinearGradientMode.Vertical))
            {
                g.FillRectangle(bTop, rcTop);
                g.FillRectangle(bLeft, rcLeft);
                g.FillRectangle(bRight, rcRight);
                g.FillRectangle(bBottom, rcBottom);
            }
        }

        /// <summary>
        /// 绘制阴影边角
        /// </summary>
        /// <param name="g">绘制的画布</param>
        /// <param name="corSize">角尺寸</param>
        private void DrawCorners(Graphics g, Size corSize)
        {
            // Builds one corner's shape and fills it with a path gradient. The codes 1, 3 and 7
            // select top-left, top-right and bottom-left, and any other value, 9 here, selects
            // bottom-right.
            Action<Int32> drawCorner = (Int32 dir) =>
            {
                using (GraphicsPath gp = new GraphicsPath())
                {
                    Int32 r = _radius;
                    // With the defaults, bound is 16x16 and the inner ellipse is 8x8, centred in
                    // that box by endPoint.
                    Size bound = new Size(corSize.Width * 2, corSize.Height * 2);
                    Size ellipseSize = new Size(r * 2, r * 2);

                    Point startPoint;
                    Point endPoint;
                    Point linePoint_0;
                    Point linePoint_1;
                    Single startAngle;
                    PointF centerPoint;

                    switch (dir)
                    {
                        case 1: //左上角
                            startPoint = new Point(0, 0);
                            startAngle = 180;
                            centerPoint = new PointF(bound.Width - ellipseSize.Width * 0.5f, bound.Height - ellipseSize.Height * 0.5f);
                            linePoint_0 = new Point(corSize.Width, _shadowWidth);
                            linePoint_1 = new Point(_shadowWidth, corSize.Height);
                            break;

                        case 3: //右上角
                            startPoint = new Point(this.Width - bound.Width, 0);
                            startAngle = 270;
                            centerPoint = new PointF(startPoint.X + ellipseSize.Width * 0.5f, bound.Height - ellipseSize.Height * 0.5f);
                            linePoint_0 = new Point(this.Width - _shadowWidth, corSize.Height);
                            linePoint_1 = new Point(this.Width - corSize.Width, _shadowWidth);
                            break;

                        case 7: //左下角
                            startPoint = new Point(0, this.Height - bound.Height);
                            startAngle = 90;
                            centerPoint = new PointF(bound.Width - ellipseSize.Width * 0.5f, startPoint.Y + ellipseSize.Height * 0.5f);
                            linePoint_0 = new Point(_shadowWidth, this.Height - corSize.Height);
                            linePoint_1 = new Point(corSize.Width, this.Height - _shadowWidth);
                            break;

                        default://右下角
                            startPoint = new Point(this.Width - bound.Width, this.Height - bound.Height);
                            startAngle = 0;
                            centerPoint = new PointF(startPoint.X + ellipseSize.Width * 0.5f, startPoint.Y + ellipseSize.Height * 0.5f);
                            linePoint_0 = new Point(this.Width - corSize.Width, this.Height - _shadowWidth);
                            linePoint_1 = new Point(this.Width - _shadowWidth, this.Height - corSize.Height);
                            break;
                    }

                    Rectangle arcRect = new Rectangle(startPoint, bound);
                    // Offset by (16 - 8) / 2 = 4 on each axis, so the inner ellipse shares its
                    // centre with the outer arc box.
                    endPoint = new Point(startPoint.X + (bound.Width - ellipseSize.Width) / 2, startPoint.Y + (bound.Height - ellipseSize.Height) / 2);
                    Rectangle ellipseRect = new Rectangle(endPoint, ellipseSize);

                    // The outer arc spans 91 degrees. When the radius is above 3 the path returns
                    // along the inner ellipse by -91 degrees, forming a quarter ring; otherwise a
                    // straight line joins the two strip ends instead.
                    gp.AddArc(arcRect, startAngle, 91);
                    if (r > 3)
                        gp.AddArc(ellipseRect, startAngle + 90, -91);
                    else
                        gp.AddLine(linePoint_0, linePoint_1);

                    // The brush blends from transparent at the path boundary to black at alpha 180
                    // at centerPoint.
                    using (PathGradientBrush brush = new PathGradientBrush(gp))
                    {
                        Color[] colors = new Color[2];
                        Single[] positions = new Single[2];
                        ColorBlend blend = new ColorBlend();

                        colors[0] = CornerColors[1];
                        colors[1] = CornerColors[0];
                        positions[0] = 0;
                        positions[1] = 1;

                        blend.Colors = colors;
                        blend.Positions = positions;
                        brush.InterpolationColors = blend;
                        brush.CenterPoint = centerPoint;
                        g.FillPath(brush, gp);
                    }
                }
            };

            drawCorner(1);
            drawCorner(3);
            drawCorner(7);
            drawCorner(9);
        }

        /// <summary>
        /// 鼠标移动重绘滚动条
        /// </summary>
        /// <param name="offset">相对移动值</param>
        private Boolean ScrollDesc(Int32 offset)
        {
            // Clamps the new slider position to the track. With a track of 125, a slider of 62.5
            // and a position of 60, an offset of +10 asks for 70, which is cut back to 62.5.
            float y = _sliderpos + offset;
            if (y < 0)
            {
                y = 0;
            }
            else if (y + _sliderHeight > _scrollSize)
            {
                y = _scrollSize - _sliderHeight;
            }
            // When the clamped position equals the current one, nothing is redrawn and false is
            // returned, so the drag handler does not move its anchor.
            if (y == _sliderpos) return false;
            _sliderpos = y;

            UpdateLayeredWindow(_opacity, g =>
            {
                // 清除描述文字
                RectangleF rcClip = new RectangleF(_rcDesc.X, _rcDesc.Y - 10, _rcDesc.Width + 80, _rcDesc.Height + 20);
                g.FillRectangle(_bruInfoBack, rcClip);

                // 绘制滚动条
                RectangleF rcBack = new RectangleF(this.Width - 30, 100, 8, _scrollSize);
                g.FillRectangle(_bruScroll, rcBack);
                Bitmap bmpUp = Properties.Resources.scroll_up;
                RectangleF rcUp = new RectangleF(rcBack.X, rcBack.Y - bmpUp.Height, bmpUp.Width, bmpUp.Height);
                g.DrawImage(bmpUp, rcUp);
                Bitmap bmpDown = Properties.Resources.scroll_down;
                RectangleF rcDown = new RectangleF(rcBack.X, rcBack.Y + rcBack.Height, bmpDown.Width, bmpDown.Height);
                g.DrawImage(bmpDown, rcDown);

                // 绘制滑块
                _rcSlider = new RectangleF(this.Width - 30, 100 + _sliderpos, 8, _sliderHeight);
                g.FillRectangle(_bruSlider, _rcSlider);
                Bitmap bmpSliderUp = Properties.Resources.slider_up;
                RectangleF rcSliderUp = new RectangleF(_rcSlider.X, _rcSlider.Y - bmpSliderUp.Height, bmpSliderUp.Width, bmpSliderUp.Height);
                g.DrawImage(bmpSliderUp, rcSliderUp);
                Bitmap bmpSliderDown = Properties.Resources.slider_down;
                RectangleF rcSliderDown = new RectangleF(_rcSlider.X, _rcSlider.Y + _rcSlider.Height, bmpSliderDown.Width, bmpSliderDown.Height);
                g.DrawImage(bmpSliderDown, rcSliderDown);

                // 重绘文字
                float textOffset = _scrollRegion / _scrollSize * _sliderpos;
                // The layout rectangle is made 2000 pixels taller so the whole text is laid out;
                // SetClip then limits what is visible to the box.
                RectangleF rcBounds = new RectangleF(_rcDesc.X, _rcDesc.Y, _rcDesc.Width, _rcDesc.Height + 2000);

                g.SetClip(_rcDesc);
                g.TranslateTransform(0, -textOffset);
                g.DrawString(_updateDescription, _fontDesc, Brushes.White, rcBounds);
                // The translation is undone and the clip reset, so later drawing on this Graphics
                // is unaffected.
                g.TranslateTransform(0, textOffset);
                g.ResetClip();
            });

            return true;
        }

        /// <summary>
        /// 跳过升级
        /// </summary>
        private void StatrMainProcessStepUpdate()
        {
            // Used by every skip-upgrade button. It writes the fail log, starts the main process
            // with the arguments held by _updateManager, and closes the form.
            UpdateLog log = new UpdateLog();
            log.WriteFailLog();

            ProcessControler controler = new ProcessControler();
            controler.StartMainProcess(_updateManager.GetMainStartArgs());
            this.Close();
        }

        /// <summary>
        /// 初始化鼠标事件
        /// </summary>
        private void InitMouseEvent()
        {
            // The filter is registered with the application before handlers are attached, so
            // left-button-up and mouse-move reach this form even outside the button rectangles.
            GlobalMessageHandler.AddMessageFilter(this._gmessage);
            _gmessage.LeftButtonUp += this._gmessage_LeftButtonUp;
            _gmessage.MouseMove += this._gmessage_MouseMove;
        }

        /// <summary>
        ///全局鼠标移动事件
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="e">事件参数</param>
        private void _gmessage_MouseMove(object sender, MouseEventArgs e)
        {
            switch (this._uiInfo.Status)
            {
                case UpdateStatus.Completed:
                    // Slider dragging works only after a press on the thumb in the completed
                    // screen set _bsSlider to Down.
                    if (this._bsSlider == ButtonStatus.Down)
                    {
                        // The drag distance is the current Y minus the anchor. The anchor moves by
                        // that distance only when ScrollDesc actually moved the slider.
                        int y = e.Y - (int)this._sliderbtndownpos;
                        if (ScrollDesc(y))
                        {
                            this._sliderbtndownpos += y;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 全局鼠标抬起事件
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="e">事件参数</param>
        private void _gmessage_LeftButtonUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse turns any Down button back to Normal and repaints it. The action
            // runs only when the release point is still inside that button, so moving off the
            // button before releasing cancels the click.
            switch (_uiInfo.Status)
            {
                // 数据发生错误的状态
                case UpdateStatus.DataError:
                    {
                        Rectangle rc = this._rcRepair;
                        if (_bsRepair == ButtonStatus.Down)
                        {
                            _bsRepair = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("立即修复", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });

                            if (rc.Contains(e.X, e.Y))
                            {
                                ProcessControler controler = new ProcessControler();
                                // Repair starts through ProcessControler, and this form stays open
                                // in DataError status.
                                controler.StartRepair();
                            }
                        }
                    }

                    {
                        Rectangle rc = this._rcClose;
                        if (_bsClose == ButtonStatus.Down)
                        {
                            _bsClose = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            if (rc.Contains(e.X, e.Y))
                            {
                                this.StatrMainProcessStepUpdate();
                            }
                        }
                    }
                    break;

                // 下载发生错误的状态
                case UpdateStatus.DownloadError:
                    {
                        Rectangle rc = this._rcRetry;
                        if (_bsRetry == ButtonStatus.Down)
                        {
                            _bsRetry = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("立即重试", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            if (rc.Contains(e.X, e.Y))
                            {
                                // The server is told to retry, and the status goes back to Normal
                                // before the full repaint, so the progress screen replaces the
                                // error screen.
                                _updateServer.DownloadRetry();
                                _uiInfo.Status = UpdateStatus.Normal;
                                RefreshWindow();
                            }
                        }
                    }

                    {
                        Rectangle rc = this._rcClose;
                        if (_bsClose == ButtonStatus.Down)
                        {
                            _bsClose = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            if (rc.Contains(e.X, e.Y))
                            {
                                this.StatrMainProcessStepUpdate();
                            }
                        }
                    }
                    break;

                // 解压发生错误的状态
                case UpdateStatus.UnZipError:
                    {
                        Rectangle rc = this._rcRetry;
                        if (_bsRetry == ButtonStatus.Down)
                        {
                            _bsRetry = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("立即重试", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            if (rc.Contains(e.X, e.Y))
                            {
                                // Same pattern as the download retry, but the server is asked to
                                // retry the unzip step.
                                _updateServer.UnzipRetry();
                                _uiInfo.Status = UpdateStatus.Normal;
                                RefreshWindow();
                            }
                        }
                    }

                    {
                        Rectangle rc = this._rcClose;
                        if (_bsClose == ButtonStatus.Down)
                        {
                            _bsClose = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("跳过升级", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            if (rc.Contains(e.X, e.Y))
                            {
                                this.StatrMainProcessStepUpdate();
                            }
                        }
                    }
                    break;

                // 完成更新状态
                case UpdateStatus.Completed:
                    {
                        Rectangle rc = this._rcStart;
                        if (_bsStart == ButtonStatus.Down)
                        {
                            _bsStart = ButtonStatus.Normal;
                            this.UpdateLayeredWindow(this._opacity, g =>
                            {
                                g.DrawImage(Properties.Resources.btn_normal, rc);
                                g.DrawString("立即体验", this._fontBtn, Brushes.White, rc, this._fmCenter);
                            });
                            if (rc.Contains(e.X, e.Y))
                            {
                                ProcessControler controler = new ProcessControler();
                                // Starts the main process with the manager's arguments and closes
                                // the updater, the same as the automatic start in
                                // us_UpdateCompleteEvent.
                                controler.StartMainProcess(_updateManager.GetMainStartArgs());
                                this.Close();
                            }
                        }
                    }
                    // Ends a slider drag, so the global mouse-move handler stops scrolling.
                    if (_bsSlider == ButtonStatus.Down)
                    {
                        _bsSlider = ButtonStatus.Normal;
                    }
                    break;
            }
        }

        #endregion 私有方法

        #region 关闭窗口

        /// <summary>
        /// 关闭后释放资源
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnClosed(System.EventArgs e)
        {
            // After these brushes and fonts are disposed, no drawing lambda that uses them may
            // run.
            this._bruBack.Dispose();
            this._bruProgressBack.Dispose();
            this._bruProgressFront.Dispose();
            this._bruScroll.Dispose();
            this._bruError.Dispose();
            this._bruInfoBack.Dispose();
            this._fontPercent.Dispose();
            this._fontInfo.Dispose();
            this._fmRight.Dispose();
            this._fontTitle.Dispose();
            this._fontBtn.Dispose();
            this._fontDesc.Dispose();
        }

        /// <summary>
        /// 释放组件
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion 关闭窗口

        #region 显示窗口

        /// <summary>
        /// 窗体显示成功后
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnShown(EventArgs e)
        {
            // The alignments are set before the first full frame, which is the first drawing in
            // this form that uses these formats.
            _fmCenter.Alignment = StringAlignment.Center;
            _fmCenter.LineAlignment = StringAlignment.Center;
            _fmRight.Alignment = StringAlignment.Far;

            // 548 - 100 = 448 pixels wide with 50-pixel margins, leaving room for the cap images
            // at both ends.
            _rcProgress = new Rectangle(50, 255, _windowWidth - 100, 16);

            this.UpdateLayeredWindow(this._opacity, g =>
            {
                // The first frame starts from a fully transparent bitmap. Shadow and content are
                // drawn only if the window is already Normal; a minimized start stays blank until
                // RequestShowUI paints it.
                g.Clear(Color.Transparent);
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.DrawShadow(g);
                    this.DrawWindow(g);
                }
            });
        }

        #endregion 显示窗口

        #region 事件处理

        #region 下载更新

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="e">事件参数</param>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // Arguments that fail validation close the form at once, before any server, manager or
            // mouse filter is created.
            bool validateResult = UpdateManager.ValidateArguments(this._args);
            if (validateResult)
            {
                InitUpdateServer();
                InitUpdateManager(_updateServer);
                InitMouseEvent();
                // Arguments in the newer form subscribe to the manager's completion and show
                // requests and then call CheckUpdate. The manager decides whether the window is
                // shown at all.
                if (_updateManager.CheckNewArguments(_args))
                {
                    _updateManager.UpdateCompleted += new System.EventHandler(this._updateManager_UpdateCompleted);
                    // 绑定显示窗口的事件处理函数
                    _updateManager.RequestShowUI += new System.EventHandler(this._updateManager_RequestShowUI);
                    _updateManager.CheckUpdate(new ArgumentsInfo(_args));
                }
                else
                {
                    // 检测以前的方式
                    if (_args.Length % 7 == 0)
                    {
                        // The older path shows the window at once and sets UpdateFlag, so
                        // us_UpdateCompleteEvent later shows the result or starts the main process
                        // instead of just closing.
                        this.WindowState = FormWindowState.Normal;
                        _updateManager.UpdateFlag = true;
                        _updateManager.SetMainStartArgsWithOldArgs(_args);
                        _updateServer.BeginUpdateOld(_args);
                    }
                    else
                    {
                        this.Close();
                    }
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// 更新管理器的更新内部完成，关闭窗口；
        /// 在主窗口关闭之后产生事件触发
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="e">事件参数</param>
        private void _updateManager_UpdateCompleted(object sender, EventArgs e)
        {
            // Closes the window when the manager reports that updating finished without this form
            // needing to show anything.
            Close();
        }

        /// <summary>
        /// 当更新管理器请求显示UI界面时响应的函数， 显示窗口，激活更新界面
        /// 在准备工作完成之前产生事件触发
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="e">事件参数</param>
        private void _updateManager_RequestShowUI(object sender, EventArgs e)
        {
            // Both branches do the same work: restore the window to Normal and paint a full frame
            // with shadow, because the bitmap has nothing visible yet. When called off the UI
            // thread, the work goes through Invoke.
            if (this.InvokeRequired)
            {
                _ = Invoke(new Action(() =>
                {
                    this.SuspendLayout();
                    this.WindowState = FormWindowState.Normal;
                    this.UpdateLayeredWindow(this._opacity, g =>
                     {
                         this.DrawShadow(g);
                         this.DrawWindow(g);
                     });
                    this.ResumeLayout(false);
                }));
            }
            else
            {
                this.SuspendLayout();
                this.WindowState = FormWindowState.Normal;
                this.UpdateLayeredWindow(this._opacity, g =>
                {
                    this.DrawShadow(g);
                    this.DrawWindow(g);
                });
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// 解压出错事件
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="args">事件参数</param>
        private void us_UnzipErrorEvent(object sender, UnzipErrorEventArgs args)
        {
            // The status and file name are set before RefreshWindow, so DrawWindow picks the unzip
            // error screen with the right name.
            _uiInfo.Status = UpdateStatus.UnZipError;
            _unzipErrorFileName = args.FileName;
            RefreshWindow();
        }

        /// <summary>
        /// 下载进度事件
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="args">事件参数</param>
        private void us_DownloadProgressEvent(object sender, DownLoadProgressEventArgs args)
        {
            // The status is set back to Normal and the new totals are stored. Only the percent
            // circle interior, the bar fill, its caps and the progress text are repainted over the
            // last full frame.
            _uiInfo.Status = UpdateStatus.Normal;
            _uiInfo.SetDownloadProgress(args.AllSize, args.ReceiveSize);

            // Invoke is called even on the UI thread, where it runs the delegate directly.
            this.Invoke(new Action(() =>
            {
                this.UpdateLayeredWindow(this._opacity, g =>
                {
                    // 绘制百分比圈
                    Bitmap image2 = Properties.Resources.circle;
                    Rectangle rcCircle = new Rectangle(40, 40, image2.Width, image2.Height);
                    // Shrinking the circle rectangle by 16 on every side wipes only the inner area
                    // where the number sits and leaves the ring image intact.
                    rcCircle.Inflate(-16, -16);
                    g.FillRectangle(_bruBack, rcCircle);

                    // 绘制百分比数字
                    g.DrawString(_uiInfo.Percent, _fontPercent, Brushes.White, rcCircle, this._fmCenter);

                    // 绘制进度
                    Rectangle rcFront = new Rectangle(_rcProgress.X, _rcProgress.Y, (int)(_rcProgress.Width * _uiInfo.ProgressPercent), _rcProgress.Height);
                    g.FillRectangle(_bruProgressFront, rcFront);

                    // 绘制左边的圈前景
                    Bitmap frontLeft = Properties.Resources.progress_front_left;
                    Rectangle rcFrontLeft = new Rectangle(_rcProgress.X - frontLeft.Width, _rcProgress.Y, frontLeft.Width, frontLeft.Height);
                    g.DrawImage(frontLeft, rcFrontLeft);

                    // 绘制后面的圈前景
                    Bitmap frontRight = Properties.Resources.progress_front_right;
                    Rectangle rcFrontRight = new Rectangle(rcFront.X + rcFront.Width, _rcProgress.Y, frontRight.Width, frontRight.Height);
                    g.DrawImage(frontRight, rcFrontRight);

                    // 绘制进度
                    Rectangle rcPlan = new Rectangle(this.Width - 250, 230, 200, 25);
                    g.FillRectangle(_bruBack, rcPlan);
                    g.DrawString(_uiInfo.Progress, _fontInfo, Brushes.Gray, rcPlan, this._fmRight);
                });
            }));
        }

        /// <summary>
        /// 下载出错事件
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="args">事件参数</param>
        private void us_DownloadErrorEvent(object sender, DownloadErrorEventArgs args)
        {
            // After the status change, the full repaint shows the red bar plus the retry and skip
            // buttons.
            _uiInfo.Status = UpdateStatus.DownloadError;
            RefreshWindow();
        }

        /// <summary>
        /// 解析更新数据错误
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="args">事件参数</param>
        private void us_DataResolveErrorEvent(object sender, EventArgs args)
        {
            // Only the status is set here. The data error screen appears on the next full repaint.
            _uiInfo.Status = UpdateStatus.DataError;
        }

        /// <summary>
        /// 更新完成事件
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="args">事件参数</param>
        private void us_UpdateCompleteEvent(object sender, UpdateCompleteEventArgs args)
        {
            // The status becomes Completed before anything else, so any repaint draws the
            // completed screen with this description and version.
            _uiInfo.Status = UpdateStatus.Completed;
            _updateDescription = args.Description;
            _version = args.Version;

            // 如果没有更新， 则直接下载完成
            if (_updateManager.UpdateFlag)
            {
                // A description that is non-empty and not the literal "default" is shown, and the
                // user starts the main process with the button. Otherwise the main process starts
                // at once and the form closes.
                if ((_updateDescription != null && _updateDescription.Length > 0) && (_updateDescription != "default"))
                    RefreshWindow();
                else
                {
                    // 不需要显示时，自动打开游戏
                    ProcessControler controler = new ProcessControler();
                    controler.StartMainProcess(_updateManager.GetMainStartArgs());
                    this.Close();
                }
            }
            else
            {
                // 由于游戏完整性检查导致的更新结束
                this.Close();
            }
        }

        #endregion 下载更新

        #endregion 事件处理

        #region 窗体设计

        /// <summary>
        /// 初始化窗体布局
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 378);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Shadow";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        #endregion 窗体设计
    }
}
