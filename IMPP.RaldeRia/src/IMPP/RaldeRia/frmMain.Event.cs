/*
 * Event handlers that make the floating ball behave. On load it lays out the logo and button
 * geometry and starts a 100 ms timer that docks the form half off-screen at an edge and slides it
 * back while the cursor is on the logo. Panel mouse-down records the grab offset and which button
 * or logo was pressed; mouse-move drags the form and schedules tooltips; the global left-button-up
 * completes a click when press and release match and no drag happened. Clicks go through
 * _btnClickWorker: DoWork handles the logo and consulting IDs, and RunWorkerCompleted opens the
 * matching window on the UI thread. Tray and menu handlers restore the form or end the process.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IMPP.RaldeRia.Controls.ContextMenu;
using System.Drawing;
using IMPP.RaldeRia.ButtonManage;
using Microsoft.Win32;
using System.Threading;

using Utilities.Lib.Base.NLog;
using IMPP.RaldeRia.Utils;
using System.ComponentModel;
using IMPP.UI;

namespace IMPP.RaldeRia
{
    /// <summary>
    /// 窗体的按钮事件消息
    /// </summary>
    public partial class frmMain
    {
        #region Button Event
        /// <summary>
        /// 窗口加载
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                InitNotifyContextMenu();
                // Black is both back color and transparency key, so every unpainted pixel is
                // see-through and only the drawn ball shows.
                BackColor = Color.Black;
                TransparencyKey = Color.Black;
                
                //此处定义界面的中心点位置
                Center = new Point(Width / 2, Height / 2);

                // With a 200x200 form, Center is (100,100) and RcLogo, the circle's bounding box,
                // is (65,65,70,70).
                RcLogo = new Rectangle(Center.X - Radius, Center.Y - Radius, Radius * 2, Radius * 2);
                // The logo image goes into the largest square inside the circle, side = diameter /
                // sqrt 2: 70 / 1.414 = 49.49, truncated to 49.
                int wh = (int)(RcLogo.Width / Math.Sqrt(2));
                // Rounded down to even so the margin divides exactly: 49 becomes 48, differ = (70
                // - 48) / 2 = 11, and _rcLogo = (76,76,48,48).
                wh = wh % 2 == 0 ? wh : wh - 1;
                int differ = (RcLogo.Width - wh)/2;
                _rcLogo = new Rectangle(RcLogo.X+differ, RcLogo.Y+differ, wh, wh);
                // RcExtend becomes (35,35,130,130), and RcBorder grows RcLogo by one pixel per
                // side to (64,64,72,72).
                RcExtend = new Rectangle(Center.X - RadiusExtend, Center.Y - RadiusExtend, RadiusExtend * 2, RadiusExtend * 2);
                RcBorder = new Rectangle(RcLogo.X - RadiusBorder, RcLogo.Y - RadiusBorder, RcLogo.Width + (RadiusBorder * 2), RcLogo.Height + (RadiusBorder * 2));

                InitPainter();

                GetBtnRegion();

                TopMost = true;
                // The timer is local and not stopped anywhere here, so it keeps driving edge
                // docking for as long as the form runs.
                System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
                _timer.Tick += StopRectTimer_Tick;
                _timer.Interval = 100;
                _timer.Enabled = true;
                Rectangle rc = Screen.PrimaryScreen.WorkingArea;
                // Starts at 80% of the primary working area's width, e.g. x = 1536 on a 1920-pixel
                // area, keeping the current vertical position.
                Location = new Point((int)(rc.Width * 0.8), Location.Y);
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 鼠标悬着停靠定时器
        /// </summary>
        private void StopRectTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // RcLogo is in form coordinates, so it is offset by Bounds before comparing with
                // the screen-space cursor.
                Rectangle rcLogo = new Rectangle(Bounds.X + RcLogo.X, Bounds.Y + RcLogo.Y, RcLogo.Width, RcLogo.Height);
                if (rcLogo.Contains(Cursor.Position))
                {
                    // While hovered, the form slides so the whole logo touches the docked edge:
                    // Top sets Y = -RcLogo.Y (-65 in the 200x200 layout), putting the logo's top
                    // at row 0; Right sets X = screen width - RcLogo.Right, e.g. 1920 - 135 =
                    // 1785.
                    switch (StopAanhor)
                    {
                        case AnchorStyles.Top:
                            Location = new Point(Location.X, -RcLogo.Y);
                            break;
                        case AnchorStyles.Left:
                            Location = new Point(-RcLogo.X, Location.Y);
                            break;
                        case AnchorStyles.Right:
                            Location = new Point(Screen.PrimaryScreen.Bounds.Width - RcLogo.Right, Location.Y);
                            break;
                    }

                    // Returning skips the hiding step below, so the logo stays out while the
                    // cursor is on it.
                    return;
                }

                // Otherwise half the form is pushed off the docked side, e.g. Y = -100 for Top
                // with a 200-pixel form; any StopAanhor other than Top, Left or Right leaves the
                // form in place. Each real move raises LocationChanged.
                switch (StopAanhor)
                {
                    case AnchorStyles.Top:
                        Location = new Point(Location.X, -Bounds.Height / 2);
                        break;
                    case AnchorStyles.Left:
                        Location = new Point(-Bounds.Width / 2, Location.Y);
                        break;
                    case AnchorStyles.Right:
                        Location = new Point(Screen.PrimaryScreen.Bounds.Width - Bounds.Width / 2, Location.Y);
                        break;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void pnlMain_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // A press starts a possible click; _isMouseDrag is set again only by
                // pnlMain_MouseMove when the form actually moves.
                _isMouseDown = true;
                _isMouseDrag = false;

                // The negated press point is the grab offset; pnlMain fills the form from (0,0),
                // so panel and form coordinates agree. Pressing at (100,100) and moving the cursor
                // to screen (500,300) puts the form at (400,200).
                ptMouse.X = -e.X;
                ptMouse.Y = -e.Y;

                if (e.Button == MouseButtons.Right)
                {
                    Point screenPosition = Control.MousePosition;
                    ContextMenuStrip menu = BuildContextMenu();
                    // A null menu is skipped, so nothing opens.
                    if (menu != null)
                    {
                        menu.Show(screenPosition);
                    }
                }
                else
                {
                    // _rcBtnList and BtnList are parallel by index, so the index is only trusted
                    // when their counts match.
                    if (_rcBtnList != null && BtnList != null && _rcBtnList.Count == BtnList.Count)
                    {
                        for (int i = 0; i < _rcBtnList.Count; i++)
                        {
                            var p = _rcBtnList[i];
                            if (p.Contains(e.X, e.Y))
                            {
                                _mouseDownBtnId = BtnList[i].BtnID;
                                break;
                            }
                        }
                    }
                    // Checked after the buttons, so a press inside the logo circle overrides any
                    // button hit.
                    if (RcLogo.Contains(e.X, e.Y))
                    {
                        _mouseDownBtnId = RaldeRia;
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
            // Passes the event on to the form's own mouse-down processing, with panel coordinates.
            base.OnMouseDown(e);
        }

        private void pnlMain_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Left-button movement drags the form; _isMouseDrag is set only when the location
                // really changes, so a press without motion still counts as a click.
                if (e.Button == MouseButtons.Left)
                {
                    Point location = Control.MousePosition;
                    location.Offset(ptMouse.X, ptMouse.Y);
                    if (DesktopLocation != location)
                    {
                        DesktopLocation = location;
                        _isMouseDrag = true;
                    }
                }

                // Hovering a button or the logo enables the 150 ms _timerShowTip once;
                // _showMsgBackup holds the name it will show when it fires.
                if (_rcBtnList != null && _rcBtnList.Count == BtnList.Count)
                {
                    string curShowTip = string.Empty;
                    for (int i = 0; i < _rcBtnList.Count; i++)
                    {
                        var p = _rcBtnList[i];
                        if (p.Contains(e.X, e.Y))
                        {
                            if (!_isShowToolTip)
                            {
                                _isShowToolTip = true;
                                _timerShowTip.Enabled = true;
                            }
                            _showMsgBackup = BtnList[i].BtnName;
                            curShowTip = _showMsgBackup;
                            break;
                        }
                    }
                    // The logo is tested after the loop, so its name wins over a button under the
                    // same point.
                    if (RcLogo.Contains(e.X, e.Y))
                    {
                        if (!_isShowToolTip)
                        {
                            _isShowToolTip = true;
                            _timerShowTip.Enabled = true;
                        }
                        _showMsgBackup = _ralderiaBtnInfo.BtnName;
                        curShowTip = _showMsgBackup;
                    }
                    // An empty curShowTip means the cursor is over nothing, so the pending timer
                    // is cancelled and any visible tip is hidden.
                    if (string.IsNullOrEmpty(curShowTip))
                    {
                        _isShowToolTip = false;
                        _timerShowTip.Enabled = false;
                        HiddenTipFrm();
                    }
                }
                // The hand cursor follows both the logo and the tooltip flag, so it also shows
                // over buttons.
                if (RcLogo.Contains(e.X, e.Y) || _isShowToolTip)
                {
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }

            base.OnMouseMove(e);
        }

        private void frmMain_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // Any move, from a drag or from the dock timer, hides the expanded button region
                // before mStopAnthor runs.
                if (_painter != null)
                {
                    _painter.HideBtnRegion();
                }
                mStopAnthor();
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 右键菜单的返回桌面项
        /// </summary>
        private void returnDesk_Click(object sender, EventArgs e)
        {
            try
            {
                Show();
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 右键菜单的关闭项
        /// </summary>
        private void close_Click(object sender, EventArgs e)
        {
            try
            {
                // The registry write of "true" is what separates this item from shutDown_Click.
                ButtonManage.ButtonManage.SetRaldeRiaReportRegistry("true");
                // Kill skips normal disposal, so the tray icon is hidden first; otherwise it would
                // linger in the notification area.
                notifyIcon.Visible = false;
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 窗体消息处理
        /// </summary>
        private void _globalMeg_LeftButtonUp(object sender, MouseEventArgs e)
        {
            try
            {
                // A release with no preceding press on pnlMain only resets the click state.
                if (!_isMouseDown)
                {
                    _isMouseDown = false;
                    _mouseDownBtnId = string.Empty;
                    return;
                }
                _isMouseDown = false;
                // The release point is hit-tested against the same parallel lists; a button click
                // needs the pressed and released IDs to match.
                if (_rcBtnList != null && BtnList != null && _rcBtnList.Count == BtnList.Count)
                {
                    string tagBtnId = string.Empty;
                    for (int i = 0; i < _rcBtnList.Count; i++)
                    {
                        var p = _rcBtnList[i];
                        if (p.Contains(e.X, e.Y))
                        {
                            tagBtnId = BtnList[i].BtnID;
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(_mouseDownBtnId))
                    {
                        if (_mouseDownBtnId == tagBtnId)
                        {
                            // The lookup exposes EnabledType for the check below. Skipping the
                            // click while the worker is busy avoids the exception RunWorkerAsync
                            // throws when called again.
                            ButtonInfo showBtn = BtnList.FirstOrDefault(p => p.BtnID == tagBtnId);
                            if (showBtn != null)
                            {
                                HideToolTip();
                                //一键提报和常用该网站也需要增加EnableType的判断
                                if (!_isMouseDrag && !_btnClickWorker.IsBusy && showBtn.EnabledType == "1")
                                {
                                    _btnClickWorker.RunWorkerAsync(_mouseDownBtnId);
                                }
                            }
                        }
                        else if (_mouseDownBtnId == RaldeRia)
                        {
                            // For the logo the release point is not tested; any release without a
                            // drag after pressing the logo starts the worker.
                            if (!_isMouseDrag && !_btnClickWorker.IsBusy)
                            {
                                _btnClickWorker.RunWorkerAsync(_mouseDownBtnId);
                            }
                        }
                    }
                }
                // Cleared after every handled press so the next click starts fresh.
                _mouseDownBtnId = string.Empty;
                _isMouseDrag = false;
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void _timerShowTip_Tick(object sender, EventArgs e)
        {
            try
            {
                // Acts once per scheduling: it disables itself, replaces any open tip and shows
                // the last hovered name.
                if (_timerShowTip.Enabled)
                {
                    _timerShowTip.Enabled = false;
                    HiddenTipFrm();
                    ShowTipFrm(_showMsgBackup);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread. The logo and BusinessConsulting IDs are handled here through
        /// FindIMPP and leave Result null; any other ID is passed on as Result.
        /// </summary>
        private void _btnClickWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string btnID = (string)e.Argument;
                if (btnID == RaldeRia)
                {
                    FindIMPP();
                }
                else if (btnID == BusinessConsulting)
                {
                    FindIMPP(true);
                }
                else
                {
                    e.Result = btnID;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Raised on the thread that started the worker, the UI thread here, so creating and
        /// showing forms is allowed.
        /// </summary>
        private void _btnClickWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // For the logo and consulting IDs Result is null, so btn stays null and none of
                // the branches below match.
                string btnID = (string)e.Result;
                var btn = BtnList.Cast<ButtonInfo>().FirstOrDefault(p => p.BtnID == btnID);
                string btnName = string.Empty;
                string btnUrl = string.Empty;
                if (btn != null)
                {
                    if (!string.IsNullOrEmpty(btn.BtnName))
                    {
                        btnName = btn.BtnName;
                    }
                    if (!string.IsNullOrEmpty(btn.NavigationUrl))
                    {
                        btnUrl = btn.NavigationUrl;
                    }
                }
                // Report, screenshot and recording IDs have their own actions; any other ID opens
                // its NavigationUrl, and an ID without a URL does nothing.
                if (btnID == OneKeyReport)
                {
                    OneKeyReportClick(btnUrl, btnName);
                }
                else if (btnID == OneKeyScreenShot)
                {
                    OneKeyScreenShotClick();
                }
                else if (btnID == ScreenRecording)
                {
                    ScreenRecordingClick();
                }
                else if (!string.IsNullOrEmpty(btnID) && !string.IsNullOrEmpty(btnUrl))
                {
                    // Unlike the report window, a new form is created on every click, and no
                    // reference to it is kept.
                    frmGeneral frmHotFrequentlyUsedWeb = new frmGeneral();
                    frmHotFrequentlyUsedWeb.Text = !string.IsNullOrEmpty(btnName) ? btnName : "常用网站";
                    frmHotFrequentlyUsedWeb.Url = btnUrl;
                    frmHotFrequentlyUsedWeb.BackColor = SkinColor;
                    frmHotFrequentlyUsedWeb.Activate();
                    frmHotFrequentlyUsedWeb.Show();
                    frmHotFrequentlyUsedWeb.BringToFront();
                    frmHotFrequentlyUsedWeb.WindowState = FormWindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void _frmOneKeyReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposing and nulling lets OneKeyReportClick build a new window next time; the
                // catch still nulls the field if Dispose throws.
                frmOneKeyReport.Dispose();
                frmOneKeyReport = null;
            }
            catch (Exception ex)
            {
                frmOneKeyReport = null;
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void _startIMPPTimer_Tick(object sender, EventArgs e)
        {
            // One-shot: 3000 ms after being enabled it clears _isStartedIMPPProcess and stops
            // itself.
            _isStartedIMPPProcess = false;
            _startIMPPTimer.Enabled = false;
        }
        #endregion

        #region 记录上次关闭还是保留

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Right clicks return early so the ContextMenuStrip set in the designer opens
                // instead of the window being restored.
                if (e.Button == MouseButtons.Right)
                {
                    return;
                }
                this.Show();
                Activate();
                this.BringToFront();
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    return;
                }
                this.Show();
                Activate();
                this.BringToFront();
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void _initBtnWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread; the completion handler repaints once the button data and
            // regions are refreshed.
            QueryBtnInfo();
            GetBtnRegion();
        }
        private void _initBtnWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Invalidate();
        }
        #endregion

        private void shutDown_Click(object sender, EventArgs e)
        {
            // Same exit as close_Click, but without the registry write.
            notifyIcon.Visible = false;
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
