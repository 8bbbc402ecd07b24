/*
 * Loads the floating ball's buttons from the assistant service, lays them out as pie slices around
 * the ball, builds the two right-click menus, and starts or reactivates the main client process.
 * QueryBtnInfo fills and orders BtnList, and the other methods build on it. GetBtnRegion turns the
 * count into hit regions, GetBtnImgRectangle places each icon, and BuildContextMenu and
 * InitNotifyContextMenu filter the list by flags. InitParam parses the single launch argument into
 * credentials and URLs, which QueryBtnInfo and FindIMPP then use; FindIMPP also reads the login
 * flag InitParam sets. Most methods catch and log their own exceptions instead of throwing.
 */
using IMPP.RaldeRia.ButtonManage;
using IMPP.RaldeRia.Controls.ContextMenu;
using IMPP.RaldeRia.Properties;
using IMPP.UI;
using IMPP.UI.SkinClass;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

using IMPP.RaldeRia.MainPanel;
using IMPP.RaldeRia.Utils;
using Utilities.Lib.Base.NLog;
using IMPP.UI.SkinControl;
using IMPP.Common.Json;

using IMPP.Plugins.Schedule.Utils;
using System.IO;
using System.Net;

namespace IMPP.RaldeRia
{
    /// <summary>
    /// 私有函数
    /// </summary>
    public partial class frmMain
    {
        #region Method Group
        /// <summary>
        /// 初始化消息点及背景窗体
        /// </summary>
        private void InitPainter()
        {
            try
            {
                // The painter covers the whole of pnlMain from its top-left corner. If any step
                // throws, the error is only logged and _painter may already hold a half-set-up
                // instance.
                _painter = new MainPainter(Instance);
                _painter.Location = new Point(0, 0);
                _painter.Size = pnlMain.Size;
                _painter.MountPanel(pnlMain);
                _painter.Show();
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 创建右键菜单
        /// </summary>
        /// <returns></returns>
        private ContextMenuStrip BuildContextMenu()
        {
            try
            {
                SkinContextMenuStrip smenu = new SkinContextMenuStrip();
                smenu.ItemRadiusStyle = RoundStyle.None;
                // Only buttons that are both enabled ("1") and flagged for the context menu are
                // offered. FindAll returns an empty list rather than null when nothing matches.
                List<ButtonInfo> btns = BtnList.FindAll(p => p.EnabledType == "1" && p.ContextMenu == "1");
                if (btns != null && btns.Count > 0)
                {
                    btns.Sort(ContextMenuSort);

                    foreach (var btn in btns)
                    {
                        // Only these four button IDs have menu items. Any other enabled,
                        // context-flagged button is silently left out of the menu.
                        if (btn.BtnID == OneKeyReport)
                        {
                            smenu.Items.Add(new OneKeyReportItem(Instance));
                        }
                        else if (btn.BtnID == OneKeyScreenShot)
                        {
                            smenu.Items.Add(new OneKeyScreenShotItem(Instance));
                        }
                        else if (btn.BtnID == ScreenRecording)
                        {
                            smenu.Items.Add(new ScreenRecordingItem(Instance));
                        }
                        else if (btn.BtnID == BusinessConsulting)
                        {
                            smenu.Items.Add(new BusinessConsultingItem(Instance));
                        }
                    }
                }
                // These four entries are appended after the feature items whether or not any
                // button matched, so the menu always ends with them.
                smenu.Items.Add(new AutoRunItem(Instance));
                smenu.Items.Add(new AlwaysTopMostItem(Instance));
                smenu.Items.Add(new ShutdownRaldeRia(Instance));
                smenu.Items.Add(new CloseRaldeRia(Instance));

                return smenu;
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
                // Callers get null instead of a partly filled menu when construction fails.
                return null;
            }
        }

        /// <summary>
        /// 获取按钮的区域
        /// </summary>
        private void GetBtnRegion()
        {
            try
            {
                if (BtnList != null && BtnList.Count > 0)
                {
                    // Integer division splits the circle evenly, e.g. 4 buttons give 90 degrees
                    // each and 3 give 120. A count that does not divide 360 leaves a small
                    // unassigned gap at the end.
                    int offsetAngle = 360 / BtnList.Count;
                    int startAngle = 0;
                    // The three lists are rebuilt together so that index i in each still matches
                    // BtnList[i].
                    _rgBtnList.Clear();
                    _gpBtnList.Clear();
                    _rcBtnList.Clear();
                    for (int i = 0; i < BtnList.Count; i++)
                    {
                        GraphicsPath gp = new GraphicsPath();
                        // Both pies share the same angles. Under GraphicsPath's default alternate
                        // fill mode, their overlap is excluded from the Region, so if RcBorder
                        // lies inside RcExtend the hit area is the ring slice between the two
                        // circles.
                        gp.AddPie(RcExtend, startAngle, offsetAngle);
                        gp.CloseFigure();
                        gp.AddPie(RcBorder, startAngle, offsetAngle);
                        Rectangle btnImgRc = GetBtnImgRectangle(offsetAngle, startAngle);
                        _gpBtnList.Add(gp);
                        _rgBtnList.Add(new Region(gp));
                        _rcBtnList.Add(btnImgRc);
                        // GDI+ measures these angles clockwise from the positive x-axis, so the
                        // slices run clockwise starting at three o'clock.
                        startAngle += offsetAngle;
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 获取按钮图片绘画的位置
        /// </summary>
        /// <param name="offsetAngle">单个按钮偏移角度</param>
        /// <param name="startAngle">开始角度</param>
        /// <returns></returns>
        private Rectangle GetBtnImgRectangle(int offsetAngle, int startAngle)
        {
            try
            {
                //按钮图片绘制点离以为球图片中心点的距离
                int offsetIn = 5;
                //当前按钮的中心角度
                int curCenterAngle = startAngle + offsetAngle / 2;
                #region 计算出以中心点为圆点，以球半径加offsetIn为半径的弧度对应的点位置

                // The bisector of the slice, e.g. 45 degrees for the first of 4 buttons, is
                // converted to radians for Math.Cos and Math.Sin.
                double curArc = curCenterAngle * Math.PI / 180;
                int radius = RcBorder.Width / 2 + offsetIn;
                // Screen y grows downward, so positive angles turn clockwise, which matches the
                // pie slices drawn in GetBtnRegion.
                Point curPoint = new Point((int)(Math.Cos(curArc) * radius) + Center.X, (int)(Math.Sin(curArc) * radius) + Center.Y);
                #endregion
                #region 处理图片左上角相对curPoint的偏移量
                // The icon is a 20 by 20 square, since imgWH is its half-size. Every quadrant
                // branch below shifts its corner relative to curPoint.
                int imgWH = 10;
                double rFHDAngle = Math.PI;

                int curRealAngle = curCenterAngle;

                double curHDAngle = Math.PI;
                double fCurHD = 0.1;
                Point rPEHDPoint = new Point(0, 0);
                //暂支持4个按钮
                if (curCenterAngle <= 90)
                {
                    rFHDAngle = (90 - curCenterAngle) * Math.PI / 180;
                    curHDAngle = (45 + curRealAngle / 2) * Math.PI / 180;
                    // The chord of a circle of radius imgWH spanning rFHDAngle, from
                    // sqrt(2r²(1−cos θ)). For a 45-degree centre, that is sqrt(200 × 0.2929) ≈
                    // 7.65.
                    fCurHD = Math.Sqrt(2 * Math.Pow(imgWH, 2) * Math.Abs(1 - Math.Cos(Math.Abs(rFHDAngle))));
                    // Continuing the 45-degree case: curHDAngle is (45 + 22) degrees because 45/2
                    // truncates. The offset is ((int)(0.9205 × 7.65) − 10, ceil(0.3907 × 7.65)) =
                    // (−3, 3).
                    rPEHDPoint = new Point((int)(Math.Sin(curHDAngle) * fCurHD) - imgWH, (int)Math.Ceiling(Math.Cos(curHDAngle) * fCurHD));
                }
                else if (curCenterAngle > 90 && curCenterAngle <= 180)
                {
                    // Each later quadrant mirrors the angle back into 0 to 90 degrees and flips
                    // the sign or adds 2 × imgWH to the offset. A centre angle above 360 matches
                    // no branch, so the offset stays (0, 0).
                    curRealAngle = 180 - curCenterAngle;
                    rFHDAngle = (90 - curRealAngle) * Math.PI / 180;
                    curHDAngle = (45 + curRealAngle / 2) * Math.PI / 180;
                    fCurHD = Math.Sqrt(2 * Math.Pow(imgWH, 2) * Math.Abs(1 - Math.Cos(Math.Abs(rFHDAngle))));
                    rPEHDPoint = new Point((-1) * (int)(imgWH + Math.Sin(curHDAngle) * fCurHD), (int)Math.Ceiling(Math.Cos(curHDAngle) * fCurHD));
                }
                else if (curCenterAngle > 180 && curCenterAngle <= 270)
                {
                    curRealAngle = curCenterAngle - 180;
                    rFHDAngle = (90 - curRealAngle) * Math.PI / 180;
                    curHDAngle = (45 + curRealAngle / 2) * Math.PI / 180;
                    fCurHD = Math.Sqrt(2 * Math.Pow(imgWH, 2) * Math.Abs(1 - Math.Cos(Math.Abs(rFHDAngle))));
                    rPEHDPoint = new Point((-1) * (int)(imgWH + Math.Sin(curHDAngle) * fCurHD), 2 * imgWH - (int)Math.Ceiling(Math.Cos(curHDAngle) * fCurHD));
                }
                else if (curCenterAngle > 270 && curCenterAngle <= 360)
                {
                    curRealAngle = 360 - curCenterAngle;
                    rFHDAngle = (90 - curRealAngle) * Math.PI / 180;
                    curHDAngle = (45 + curRealAngle / 2) * Math.PI / 180;
                    fCurHD = Math.Sqrt(2 * Math.Pow(imgWH, 2) * Math.Abs(1 - Math.Cos(Math.Abs(rFHDAngle))));
                    rPEHDPoint = new Point((int)(Math.Sin(curHDAngle) * fCurHD) - imgWH, 2 * imgWH - (int)Math.Ceiling(Math.Cos(curHDAngle) * fCurHD));
                }
                #endregion
                // The y offset is subtracted. In the 45-degree example, the icon's top-left corner
                // ends up at (curPoint.X − 3, curPoint.Y − 3).
                return new Rectangle(curPoint.X + rPEHDPoint.X, curPoint.Y - rPEHDPoint.Y, imgWH * 2, imgWH * 2);
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
                // An empty rectangle at the origin signals that the icon position could not be
                // computed.
                return new Rectangle();
            }
        }

        /// <summary>
        /// 隐藏提示消息
        /// </summary>
        private void HideToolTip()
        {
            try
            {
                // The flag is cleared and the timer stopped before the form closes, so a pending
                // tick cannot show the tip again.
                _isShowToolTip = false;
                if (_timerShowTip != null)
                {
                    _timerShowTip.Enabled = false;
                }
                HiddenTipFrm();
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 隐藏提示消息窗体
        /// </summary>
        private void HiddenTipFrm()
        {
            try
            {
                if (_frmShowTipCommon != null)
                {
                    _frmShowTipCommon.Hide();
                    _frmShowTipCommon.Dispose();
                    // Nulling the field after Dispose lets the null check above skip repeated
                    // calls. It also makes ShowTipFrm create a fresh form next time.
                    _frmShowTipCommon = null;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 显示提示消息
        /// </summary>
        /// <param name="showTip"></param>
        private void ShowTipFrm(string showTip)
        {
            try
            {
                // IsNullOrWhiteSpace already covers the empty case, so blank or whitespace-only
                // text shows nothing.
                if (string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))
                {
                    return;
                }
                _frmShowTipCommon = new FrmShowTipCommon(showTip, Cursor.Position);
                // Win32 command 4 is SW_SHOWNOACTIVATE, so the tip appears at the cursor without
                // taking focus from the current window.
                ShowWindow(_frmShowTipCommon.Handle, 4);
                _frmShowTipCommon.TopMost = true;
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 判断是否停靠窗体
        /// </summary>
        private void mStopAnthor()
        {
            try
            {
                // Edges are tested in the order top, left, right, and the first match wins. The
                // form counts as docked once the logo's edge reaches the screen edge, e.g. with
                // RcLogo.Y = 20, at Top <= −20.
                if (this.Top <= -RcLogo.Y)
                {
                    StopAanhor = AnchorStyles.Top;
                    // The form is forced topmost only when the logo is pushed strictly past the
                    // edge and the window is not maximised. In the same example, Top = −21 does
                    // this but Top = −20 does not.
                    if (this.Top < -RcLogo.Y && WindowState != FormWindowState.Maximized)
                    {
                        TopMost = true;
                    }
                }
                else if (this.Left <= -RcLogo.X)
                {
                    StopAanhor = AnchorStyles.Left;
                    if (this.Left < -RcLogo.X && WindowState != FormWindowState.Maximized)
                    {
                        TopMost = true;
                    }
                }
                else if (this.Right >= Screen.PrimaryScreen.Bounds.Width + (Bounds.Width - RcLogo.Right))
                {
                    // Form.Right >= screen width + (Width − RcLogo.Right) is the same as the
                    // logo's right edge reaching the primary screen's right edge. Only the primary
                    // screen is considered.
                    StopAanhor = AnchorStyles.Right;
                    if (this.Right > Screen.PrimaryScreen.Bounds.Width + (Bounds.Width - RcLogo.Right) && WindowState != FormWindowState.Maximized)
                    {
                        TopMost = true;
                    }
                }
                else
                {
                    // Any position away from all three edges clears the docking state.
                    StopAanhor = AnchorStyles.None;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 初始化传参
        /// </summary>
        /// <param name="args"></param>
        private void InitParam(string[] args)
        {
            try
            {
                // Only a single non-empty argument is handled; no argument or several are ignored.
                if (args == null || args.Length != 1 || string.IsNullOrEmpty(args[0]))
                {
                    return;
                }

                // Only the argument is lowercased before the prefix check, so the match is
                // case-insensitive only if _imppRaldeRia is itself lowercase.
                if (args[0].ToLower().StartsWith(_imppRaldeRia))
                {
                    // Without a colon, IndexOf returns −1 and the whole argument is taken as the
                    // payload. A trailing colon with nothing after it is rejected just below.
                    int indexOfMath = args[0].IndexOf(":");
                    if (args[0].Length <= indexOfMath + 1)
                    {
                        Loger.Info(string.Format("悬浮球参数异常：{0}", args[0]));
                        return;
                    }
                    string strIndexOf = args[0].Substring(indexOfMath + 1, args[0].Length - indexOfMath - 1);
                    if (!strIndexOf.Contains(","))
                    {
                        Loger.Info(string.Format("悬浮球参数异常：{0}", args[0]));
                        return;
                    }

                    // Positions 0 to 11 of the comma list are read by index. With fewer than 12
                    // fields, the IndexOutOfRangeException is caught by the outer handler, and
                    // fields already assigned keep their new values.
                    string[] paramLink = strIndexOf.Split(',');
                    OrgID = paramLink[0];
                    Account = paramLink[1];
                    // 客户端启动时密码位为空，密码从标准输入读一行（命令行可被本机其他进程读到）
                    Riddle = string.IsNullOrEmpty(paramLink[2]) ? Console.ReadLine() : paramLink[2];
                    AuthParam = paramLink[3];
                    _imppFormName = paramLink[4];
                    _curAccountJid = paramLink[5];
                    _assistantUrl = paramLink[6];
                    _httpServerUrl = paramLink[7];
                    FileServerIP = paramLink[8];
                    FileServerPort = paramLink[9];
                    // Backslashes are trimmed on both sides so exactly one separator joins the
                    // Documents folder and the relative plugin path.
                    UserPluginsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal).TrimEnd('\\') + @"\" + paramLink[10].TrimStart('\\');
                    try
                    {
                        // A value ColorTranslator cannot parse falls back to the fixed light-blue
                        // skin colour instead of aborting the parse.
                        SkinColor = ColorTranslator.FromHtml(paramLink[11]);
                    }
                    catch {
                        SkinColor = Color.FromArgb(98, 177, 213);
                    }
                    // A fresh login argument resets the flag; FindIMPP relies on it to decide
                    // whether to launch the client.
                    _isCurAccountLogined = false;
                }
                else if (!string.IsNullOrEmpty(_curAccountJid) && args[0] == _curAccountJid)
                {
                    // A later argument equal to the stored JID marks that account as already
                    // logged in. FindIMPP then forwards to the running window without starting a
                    // new process.
                    _isCurAccountLogined = true;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 启动&激活IMPP
        /// </summary>
        private void FindIMPP(bool isChat = false)
        {
            try
            {
                //传参完整数据则进行IMPP激活判断
                if (!string.IsNullOrEmpty(OrgID) && !string.IsNullOrEmpty(Account) && !string.IsNullOrEmpty(Riddle) && !string.IsNullOrEmpty(_curAccountJid))
                {
                    // FindWindowEx is called with the previous handle as the start point, so the
                    // loop visits every top-level window with this title. The same payload is sent
                    // to each one.
                    bool isStartIMPP = false;
                    IntPtr hWnd = IntPtr.Zero;
                    string chat = isChat ? ",BusinessConsulting" : string.Empty;
                    while ((hWnd = Native.FindWindowEx(IntPtr.Zero, hWnd, null, _imppFormName)) != IntPtr.Zero)
                    {
                        isStartIMPP = true;

                        // The payload is the prefix plus OrgID, JID and password, comma-separated,
                        // with ",BusinessConsulting" appended when a chat was requested.
                        string sendData = _imppRaldeRia + OrgID + "," + _curAccountJid + "," + Riddle + chat;

                        byte[] sarr = Encoding.UTF8.GetBytes(sendData);

                        Native.COPYDATASTRUCT cds;
                        cds.dwData = IntPtr.Zero;
                        cds.cbData = sarr.Length;
                        // WM_COPYDATA data is only valid during the call. Because SendMessage
                        // blocks until the receiver has handled it, the unmanaged buffer can be
                        // freed right afterwards. cbData carries the byte length; no terminating
                        // zero is sent.
                        cds.lpData = Marshal.AllocHGlobal(sarr.Length);
                        Marshal.Copy(sarr, 0, cds.lpData, sarr.Length);
                        Native.SendMessage(hWnd, Native.WM_COPYDATA, 0, ref cds);
                        Marshal.FreeHGlobal(cds.lpData);
                    }
                    // The client is launched when no matching window exists or the account has not
                    // been confirmed as logged in. The launch arguments use Account rather than
                    // the JID.
                    if (!isStartIMPP || !_isCurAccountLogined)
                    {
                        string paramInfo = _imppRaldeRia + OrgID + "," + Account + "," + Riddle + chat;
                        string imppPath = Application.StartupPath.TrimEnd('\\') + "\\" + _imppProcessName;
                        // _isStartedIMPPProcess limits this credentialed launch to once per
                        // session, even if FindIMPP is called again.
                        if (File.Exists(imppPath) && !_isStartedIMPPProcess)
                        {
                            System.Diagnostics.ProcessStartInfo myStartInfo = new System.Diagnostics.ProcessStartInfo();
                            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                            myStartInfo.FileName = imppPath;
                            myStartInfo.Arguments = paramInfo;
                            myProcess.StartInfo = myStartInfo;
                            myProcess.Start();
                            _isStartedIMPPProcess = true;
                            // The Windows Forms timer must be enabled on the UI thread, so calls
                            // from another thread marshal through Invoke.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new Action(() =>
                                {
                                    _startIMPPTimer.Enabled = true;
                                }));
                            }
                            else
                            {
                                _startIMPPTimer.Enabled = true;
                            }
                        }
                    }
                    // Clearing the flag makes the next call need a new confirmation from InitParam
                    // before it can skip the launch.
                    _isCurAccountLogined = false;
                }
                else
                {
                    // Without full credentials, the client is started with no arguments. This path
                    // does not check _isStartedIMPPProcess.
                    string imppPath = Application.StartupPath.TrimEnd('\\') + "\\" + _imppProcessName;
                    if (File.Exists(imppPath))
                    {
                        System.Diagnostics.ProcessStartInfo myStartInfo = new System.Diagnostics.ProcessStartInfo();
                        System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                        myStartInfo.FileName = imppPath;
                        myProcess.StartInfo = myStartInfo;
                        myProcess.Start();
                        _isStartedIMPPProcess = true;
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(() =>
                            {
                                _startIMPPTimer.Enabled = true;
                            }));
                        }
                        else
                        {
                            _startIMPPTimer.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("FindIMPPRaldeRia", ex);
            }
        }

        /// <summary>
        /// 获取按钮的图片
        /// </summary>
        /// <param name="url">图片地址</param>
        /// <param name="isLogo">是否是悬浮球Logo的图片</param>
        /// <returns></returns>
        private Image GetBtnImg(string url, bool isLogo = false)
        {
            try
            {
                // The fallback image starts as the placeholder; only the catch below swaps in the
                // robot image for the logo.
                Bitmap img = Resources.no_img;
                try
                {
                    using (Stream stream = WebRequest.Create(url).GetResponse().GetResponseStream())
                    {
                        using (Image tmp = Image.FromStream(stream))
                        {
                            // Copying into a new Bitmap lets the stream and temporary image be
                            // disposed, since GDI+ needs the source stream for the lifetime of an
                            // Image read from it.
                            return new Bitmap(tmp);
                        }
                    }
                }
                catch
                {
                    // Download and decode failures are swallowed here without logging, and the
                    // caller just gets the fallback image.
                    if (isLogo)
                    {
                        img = Resources.ralderia_robot;
                    }
                    else
                    {
                        img = Resources.no_img;
                    }
                }

                return img;
            }
            catch (Exception ex)
            {
                // The outer handler returns the same fallback as the inner one, but also logs the
                // error.
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
                if (isLogo)
                {
                    return Resources.ralderia_robot;
                }
                return Resources.no_img;
            }
        }

        /// <summary>
        /// 获取通知图标
        /// </summary>
        /// <param name="url">通知图标地址</param>
        /// <returns></returns>
        private Icon GetNotifyIcon(string url)
        {
            try
            {
                Icon icon = Resources.ralderia_notify;
                try
                {
                    Image img = Resources.no_img;
                    using (Stream stream = WebRequest.Create(url).GetResponse().GetResponseStream())
                    {
                        img = Image.FromStream(stream);
                        // The downloaded image must be a Bitmap for GetHicon. A non-raster image
                        // fails the cast and falls back to the built-in tray icon.
                        icon = System.Drawing.Icon.FromHandle(((Bitmap)img).GetHicon());
                    }
                }
                catch
                {
                    icon = Resources.ralderia_notify;
                }

                return icon;
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
                return Resources.ralderia_notify;
            }
        }

        /// <summary>
        /// 查询用户桌面按钮信息
        /// </summary>
        private void QueryBtnInfo()
        {
            try
            {
                // The response is parsed dynamically, so every member access below is resolved at
                // run time. A missing or mistyped member throws and is handled per entry.
                dynamic resultObj = Json.DynamicParse(UtilsHttp.Get(_assistantUrl + _queryBtnInfoUrl, -1));

                // Only a code of 200 with a non-null data array is processed; any other response
                // falls to the default logo settings below.
                if (resultObj != null && resultObj.code == 200 && resultObj.data != null)
                {
                    foreach (var btnObj in resultObj.data)
                    {
                        try
                        {
                            int startIndex = 0;
                            int endIndex = 0;
                            string color = string.Empty;
                            string[] r_g_b = new string[0];

                            #region 解析Logo颜色

                            try
                            {
                                // Extracts the text between the first "(" and the last ")" and
                                // rejoins the first three trimmed parts. For example, "rgb(98,
                                // 177, 213)" becomes "98,177,213".
                                startIndex = (btnObj.rgb as string).IndexOf("(") + 1;
                                endIndex = (btnObj.rgb as string).LastIndexOf(")");
                                color = (btnObj.rgb as string).Substring(startIndex, endIndex - startIndex);
                                r_g_b = color.Split(',');
                                color = r_g_b[0].Trim() + "," + r_g_b[1].Trim() + "," + r_g_b[2].Trim();
                            }
                            catch
                            {
                                // A value without parentheses, such as a hex code, makes Substring
                                // throw with a negative length, so the raw string is used as the
                                // colour.
                                color = btnObj.rgb;
                            }

                            #endregion
                            // The entry whose ruleId equals RaldeRia configures the ball itself
                            // instead of adding a button.
                            if (btnObj.ruleId == RaldeRia)
                            {
                                #region 悬浮球logo的颜色

                                // With no rgb value, the logo background is turned off and a fixed
                                // blue brush is still assigned.
                                if (!string.IsNullOrEmpty(btnObj.rgb))
                                {
                                    _brLogo = new SolidBrush(ColorTranslator.FromHtml(color));
                                }
                                else
                                {
                                    _isShowLogoBackColor = false;
                                    _brLogo = new SolidBrush(Color.FromArgb(122, 174, 250));
                                }
                                #endregion

                                #region 悬浮球LOGO

                                if (!string.IsNullOrEmpty(btnObj.btnUrl))
                                {
                                    _ralderiaBtnInfo.BtnImg = GetBtnImg(string.Format(_httpServerUrl, btnObj.btnUrl), true);
                                }
                                #endregion

                                #region 悬浮球其他属性信息

                                _ralderiaBtnInfo.BtnName = btnObj.title;
                                // The tray icon is replaced only when an icon path is given and
                                // the NotifyIcon exists.
                                if (!string.IsNullOrEmpty(btnObj.spare1) && notifyIcon != null)
                                {
                                    notifyIcon.Icon = GetNotifyIcon(string.Format(_httpServerUrl, btnObj.spare1));
                                }
                                #endregion
                            }
                            else
                            {
                                ButtonInfo btnInfo = new ButtonInfo();

                                btnInfo.BtnName = btnObj.title;
                                btnInfo.BtnImg = GetBtnImg(string.Format(_httpServerUrl, btnObj.btnUrl));
                                btnInfo.BtnID = btnObj.ruleId;
                                // Disabled buttons (enabledType "0") are always drawn light grey,
                                // whatever colour the service sends.
                                btnInfo.BtnColor = btnObj.enabledType == "0" ? Brushes.LightGray : new SolidBrush(ColorTranslator.FromHtml(color));
                                btnInfo.Sort = btnObj.sort;
                                btnInfo.NavigationUrl = btnObj.navigationUrl;
                                btnInfo.BtnGreyUrl = btnObj.btnGreyUrl;
                                btnInfo.ContextMenu = btnObj.contextMenu;
                                btnInfo.ContextSort = btnObj.ContextSort;
                                btnInfo.NotifyMenu = btnObj.notifyMenu;
                                btnInfo.NotifySort = btnObj.notifySort;
                                btnInfo.EnabledType = btnObj.enabledType;

                                // The button is added only after every field has been read, so an
                                // entry that throws is skipped whole.
                                BtnList.Add(btnInfo);

                                // The one-key-report button also provides the URL its menu action
                                // uses, built from the assistant base URL.
                                if (btnObj.ruleId == OneKeyReport)
                                {
                                    OneKeyReportUrl = _assistantUrl + btnObj.navigationUrl;
                                }
                            }
                        }
                        catch
                        {
                            // A failure in one entry only skips that entry; the rest of the list
                            // is still processed.
                            continue;
                        }
                    }
                }
                else
                {
                    // When the query fails or returns no data, the ball falls back to the default
                    // blue brush and robot logo, and BtnList gets no new entries.
                    _brLogo = new SolidBrush(Color.FromArgb(122, 174, 250));
                    _ralderiaBtnInfo.BtnImg = Resources.ralderia_robot;
                }
                // Sorting after loading fixes the order that GetBtnRegion uses to assign slices
                // clockwise.
                BtnList.Sort(BtnSort);
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 按钮排序
        /// </summary>
        /// <param name="btn1">按钮1</param>
        /// <param name="btn2">按钮2</param>
        /// <returns></returns>
        private int BtnSort(ButtonInfo btn1, ButtonInfo btn2)
        {
            // Sort values 1–4 become 5–8 and 5–8 become 1–4; other values are left unchanged. For
            // example, a button with Sort 6 (mapped to 2) goes before one with Sort 2 (mapped to
            // 6).
            int btn1Sort = btn1.Sort;
            int btn2Sort = btn2.Sort;

            if (btn1Sort >= 1 && btn1Sort <= 4)
            {
                btn1Sort = btn1Sort + 4;
            }
            else if (btn1Sort >= 5 && btn1Sort <= 8)
            {
                btn1Sort = btn1Sort - 4;
            }

            if (btn2Sort >= 1 && btn2Sort <= 4)
            {
                btn2Sort = btn2Sort + 4;
            }
            else if (btn2Sort >= 5 && btn2Sort <= 8)
            {
                btn2Sort = btn2Sort - 4;
            }

            // Plain subtraction gives ascending order of the mapped values. A Sort of 0 goes
            // before all mapped buttons, and 9 goes after them.
            return btn1Sort - btn2Sort;
        }

        /// <summary>
        /// Orders context-menu buttons by their numeric ContextSort, e.g. "3" before "7". If btn1's
        /// value is not an integer, btn1 goes first; otherwise a non-integer btn2 goes first.
        /// </summary>
        private int ContextMenuSort(ButtonInfo btn1, ButtonInfo btn2)
        {
            int btn1Sort = 0;
            int btn2Sort = 0;

            if (!int.TryParse(btn1.ContextSort, out btn1Sort))
            {
                return -1;
            }
            if (!int.TryParse(btn2.ContextSort, out btn2Sort))
            {
                return 1;
            }

            return btn1Sort - btn2Sort;
        }

        /// <summary>
        /// Same rule as ContextMenuSort, applied to NotifySort for the tray menu.
        /// </summary>
        private int NotifyMenuSort(ButtonInfo btn1, ButtonInfo btn2)
        {
            int btn1Sort = 0;
            int btn2Sort = 0;

            if (!int.TryParse(btn1.NotifySort, out btn1Sort))
            {
                return -1;
            }
            if (!int.TryParse(btn2.NotifySort, out btn2Sort))
            {
                return 1;
            }

            return btn1Sort - btn2Sort;
        }

        /// <summary>
        /// 初始化通知栏的右键菜单
        /// </summary>
        private void InitNotifyContextMenu()
        {
            try
            {
                shutDown.Text = "本次关闭智能小A";
                close.Text = "永久关闭智能小A";
                // The tray menu is rebuilt only when at least one enabled button is flagged for
                // it; otherwise the existing items stay as they are.
                List<ButtonInfo> btns = BtnList.FindAll(p => p.EnabledType == "1" && p.NotifyMenu == "1");
                if (btns != null && btns.Count > 0)
                {
                    btns.Sort(NotifyMenuSort);
                    // Clearing first stops repeated calls from duplicating items. The two close
                    // entries are re-added at the end so they stay last.
                    ContextMenuStrip.Items.Clear();
                    foreach (var btn in btns)
                    {
                        if (btn.BtnID == OneKeyReport)
                        {
                            ContextMenuStrip.Items.Add(new OneKeyReportItem(Instance));
                        }
                        else if (btn.BtnID == OneKeyScreenShot)
                        {
                            ContextMenuStrip.Items.Add(new OneKeyScreenShotItem(Instance));
                        }
                        else if (btn.BtnID == ScreenRecording)
                        {
                            ContextMenuStrip.Items.Add(new ScreenRecordingItem(Instance));
                        }
                        else if (btn.BtnID == BusinessConsulting)
                        {
                            ContextMenuStrip.Items.Add(new BusinessConsultingItem(Instance));
                        }
                    }
                    ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    shutDown,
                    close});
                }
            }
            catch (Exception ex)
            {
                // If building failed before any item was added, the two close entries are restored
                // so the tray menu still offers a way to exit.
                if (ContextMenuStrip.Items.Count == 0)
                {
                    ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    shutDown,
                    close});
                }
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
    }
}
