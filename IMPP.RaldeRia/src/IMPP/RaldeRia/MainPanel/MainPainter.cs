using System.Drawing;
using System.Windows.Forms;
using IMPP.Plugins.Schedule.Painter;

namespace IMPP.RaldeRia.MainPanel
{
    /// <summary>
    /// 悬浮球面板的画板：鼠标停在球上（未按键）时展开按钮圆环，移出圆环时收起；圆环由 frmMain 的绘制画出
    /// </summary>
    public class MainPainter : PainterBase
    {
        private readonly frmMain _main;

        public MainPainter(frmMain main)
        {
            _main = main;
        }

        protected override void OnDraw(Graphics g)
        {
            Point pt = GetMousePos();
            Rectangle rcLogo = _main.RcLogo;
            Point center = _main.Center;
            if (!_main.IsShowBtnRegion)
            {
                if (rcLogo.Contains(pt) && Control.MouseButtons == MouseButtons.None && _main.BtnList.Count > 0)
                {
                    _main.IsShowBtnRegion = true;
                    _main.IsHover = true;
                    Invalidate();
                }
            }
            else
            {
                int dx = pt.X - center.X;
                int dy = pt.Y - center.Y;
                if (dx * dx + dy * dy > frmMain.RadiusExtend * frmMain.RadiusExtend)
                {
                    HideBtnRegion();
                }
            }
        }

        /// <summary>
        /// 收起按钮圆环
        /// </summary>
        public void HideBtnRegion()
        {
            if (_main.IsShowBtnRegion)
            {
                _main.IsShowBtnRegion = false;
                _main.IsHover = false;
                Invalidate();
            }
        }
    }
}
