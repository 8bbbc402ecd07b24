/*
 * A painted button inside a PainterBase surface, with normal, hover and pressed images, that
 * raises Click when a press ends inside its image. OnDraw picks the image from the pressed flag
 * and the mouse position. Entering hover arms a 150 ms timer, and its first tick replaces any open
 * tip window with a new one at the cursor. The timer has a Tick handler only after ShowToolTip.
 * Leaving the button, HideToolTip or a click closes the tip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Plugins.Schedule.Painter
{
    class PnImageButton:PainterBase
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);


        public event EventHandler Click;

        /// <summary>
        /// Holds the three state images; all are drawn into a rectangle the size of ImgDown.
        /// </summary>
        private PnImageButtonUIInfo _uiInfo = new PnImageButtonUIInfo();
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread; it has no Tick handler until
        /// ShowToolTip wires one.
        /// </summary>
        private Timer _timerShowTip = new Timer();

        private bool _isMouseDown = false;
        private string _showMsgBackup = string.Empty;
        private string _btnId = string.Empty;
        private IMPP.Plugins.Schedule.Utils.FrmShowTipCommon _frmShowTipCommon = null;
        /// <summary>
        /// Lets OnDraw tell hover entry from repeated redraws while hovering, so the timer is armed
        /// once per entry.
        /// </summary>
        private bool _isHover = false;  // 当前是否鼠标移上

        public string ShowMsgBackup { get { return _showMsgBackup; } }
        public string BtnId { get { return _btnId; } }

        public PnImageButton(Image imgNormal, Image imgHover, Image imgDown)
        {
            _uiInfo.InitUIInfo();
            _uiInfo.ImgNormal = imgNormal;
            _uiInfo.ImgHover = imgHover;
            _uiInfo.ImgDown = imgDown;

            Visable = true;
            IsEraseChild = true;
        }
        /// <summary>
        ///显示tips 
        /// </summary>
        /// <param name="content"></param>
        public void ShowToolTip(string content, string btnId = "")
        {
            // Each call replaces the timer. The stored text shows 150 ms after hover starts.
            _timerShowTip = new Timer();
            _timerShowTip.Interval = 150;//间隔时间
            _timerShowTip.Tick += new EventHandler(_timerShowTip_Tick);
            _showMsgBackup = content;
            _btnId = btnId;
        }
        private void _timerShowTip_Tick(object sender, EventArgs e)
        {
            if (_timerShowTip.Enabled)
            {
                // Disabling first lets each hover show at most one tip, and the old tip form is
                // closed before the new one opens.
                _timerShowTip.Enabled = false;
                HiddenTipFrm();
                ShowTipFrm(_showMsgBackup);
            }
        }
        public void HideToolTip()
        {
            _isHover = false;
            if (_timerShowTip != null)
            {
                _timerShowTip.Enabled = false;
            }
            HiddenTipFrm();
        } 

        protected override void OnDraw(Graphics g)
        {
            Point ptCur = this.GetMousePos();

            //如果为鼠标按下状态则绘制鼠标按下的图片

            Rectangle rect = new Rectangle(0, 0, _uiInfo.ImgDown.Width, _uiInfo.ImgDown.Height);

            // The hover test shifts the image area down by the parent's ScrollPos: with scroll 40
            // and a 24-pixel-high image, y from 40 to 63 counts as hover. With no parent the
            // offset is 0.
            int scrollPos = Parent == null ? 0 : Parent.ScrollPos;
            Rectangle rectWhole = new Rectangle(0, scrollPos, rect.Width, rect.Height);

            // The pressed state wins over hover whatever the mouse position.
            if (_isMouseDown)
            {
                g.DrawImage(_uiInfo.ImgDown, rect);
            }
            else if (rectWhole.Contains(ptCur))
            {
                g.DrawImage(_uiInfo.ImgHover, rect);
                if (!_isHover)
                {
                    _isHover = true;
                    _timerShowTip.Enabled = true;
                }
            }
            else
            {
                g.DrawImage(_uiInfo.ImgNormal, rect);
                _isHover = false;
                _timerShowTip.Enabled = false;
                HiddenTipFrm();
            }
        }
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
          
             _isMouseDown = true;
       }

        protected override void OnGlobalMouseUp(MouseEventArgs e)
        {
             // A release anywhere arrives here; one not preceded by a press on this button is
             // ignored.
             if (!_isMouseDown)
             {
                 _isMouseDown = false;
                 return;
             }

              _isMouseDown = false;
            // The click test uses ImgNormal's size at (0,0) with no scroll offset; a 24x24 image
            // accepts releases at x and y from 0 to 23.
            Rectangle rect = new Rectangle(0, 0, _uiInfo.ImgNormal.Width, _uiInfo.ImgNormal.Height);
            if (rect.Contains(e.X, e.Y))
            {
                HiddenTipFrm();
                PublishClickEvent();
            }
       }

        protected override void OnDispose()
        {
             Visable = false;
            _uiInfo.ImgNormal = null;
            _uiInfo.ImgHover = null;
            _uiInfo.ImgDown = null;
            // Removes the handler from the current timer so its ticks no longer open tips.
            _timerShowTip.Tick -= new EventHandler(_timerShowTip_Tick);
        }

        private void PublishClickEvent()
        {
            if (Click != null)
            {
                Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// 隐藏提示窗口
        /// </summary>
        private void HiddenTipFrm()
        {
            if (_frmShowTipCommon != null)
            {
                // Clearing the field lets the next ShowTipFrm create a fresh form.
                _frmShowTipCommon.Hide();
                _frmShowTipCommon.Dispose();
                _frmShowTipCommon = null;
            }
        }

        /// <summary>
        /// 显示提示窗口
        /// </summary>
        /// <param name="showTip"></param>
        private void ShowTipFrm(string showTip)
        {
            Point ptCur = GetMousePos();
            ptCur = PointToScreen(ptCur.X, ptCur.Y);
            if (string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))
            {
                return;
            }
            _frmShowTipCommon = new Utils.FrmShowTipCommon(showTip, ptCur);
            // nCmdShow 4 is SW_SHOWNOACTIVATE, so the tip appears without taking focus from the
            // current window.
            ShowWindow(_frmShowTipCommon.Handle, 4);
            _frmShowTipCommon.TopMost = true;

        }
    }
}
