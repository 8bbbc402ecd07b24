/*
 * A borderless, topmost popup that shows an account balance next to a hovered label. GetInstance
 * creates one instance lazily and reuses it for every hover. Callers set its title and count with
 * SetAccountType, show it, then place it with SetLocation, which keeps it inside the primary
 * screen's working area and off the label. The panel's Paint handler draws a white background with
 * a light gray one-pixel frame, and CreateParams keeps the window out of the taskbar and Alt+Tab.
 */
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.UI.SkinClass;

namespace IMPP.Client.Business.Account {
    public partial class frmAccountHover : CCSkinMain {

        #region 成员
        /// <summary>
        /// The shared instance: it is created on the first GetInstance call, and only GetInstance
        /// assigns it.
        /// </summary>
        private static frmAccountHover _instance;
        private Bitmap _bmp = null;
        #endregion

        #region 构造函数
        private frmAccountHover() {
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            InitializeComponent();
        }
        #endregion
        
        #region 重绘边框
        private void pnlMain_Paint(object sender, PaintEventArgs e) {
            Graphics g = e.Graphics;
            // The picture is built in an offscreen bitmap the size of the form, then copied to the
            // panel in one DrawImage call.
            _bmp = new Bitmap(this.Size.Width, this.Size.Height);
            Graphics gBmp = Graphics.FromImage(_bmp);
            Pen pen = new Pen(Color.FromArgb(220,220,220));
            Point pt1 = new Point(0, 0);
            // Corners use width-1 and height-1 so the right and bottom lines fall on the last
            // visible pixels. For the 85x50 panel the corners are (0,0), (84,0), (84,49) and
            // (0,49).
            Point pt2 = new Point(pnlMain.Size.Width - 1, 0);
            Point pt3 = new Point(pnlMain.Size.Width - 1, pnlMain.Size.Height - 1);
            Point pt4 = new Point(0, pnlMain.Size.Height - 1);
            gBmp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            gBmp.FillRectangle(Brushes.White, new Rectangle(0, 0, pnlMain.Size.Width, pnlMain.Size.Height));
            gBmp.DrawLine(pen, pt1, pt2);
            gBmp.DrawLine(pen, pt2, pt3);
            gBmp.DrawLine(pen, pt3, pt4);
            gBmp.DrawLine(pen, pt4, pt1);
            gBmp.Dispose();
            g.DrawImage(_bmp, 0, 0);
            if (g.ClipBounds.X < 0) {
                g.Dispose();
            }
        }
        #endregion

        #region 静态函数
        public static frmAccountHover GetInstance() {
            // The first call builds the form. Later calls return the same object, so the text and
            // position set by one hover remain until the next.
            if (_instance == null) {
                _instance = new frmAccountHover();
            }
            return _instance;
        }

        public void SetAccountType(AccountType type, string count) {
            this.labCount.Text = count;
            // For a type not listed here, the count is still updated but the previous title stays.
            switch (type) {
                case AccountType.RalderiaBean:
                    this.labTitle.Text = "云豆数";
                    break;
                case AccountType.GoldCoin:
                    this.labTitle.Text = "金币数";
                    break;
                case AccountType.ShoeShapedGold:
                    this.labTitle.Text = "元宝数";
                    break;
            }
        }

        public void SetLocation(Point ptHover, Rectangle rcLab) {
            Rectangle rcScreen = Screen.PrimaryScreen.WorkingArea;
            Rectangle rc = new Rectangle(ptHover.X, ptHover.Y, this.Size.Width, this.Size.Height);
            // A negative left edge is moved to 10 pixels from the screen's left.
            if (rc.X < 0) {
                rc.X = 10;
            }
            if (rc.Right > rcScreen.Right) {
                //向左偏移动
                Point ptLabLeft = new Point(rcLab.Right, rcLab.Y);
                // Example: a working-area right edge of 1920 and a width of 85 give X = 1833, two
                // pixels inside the edge.
                rc.X = rcScreen.Right - this.Size.Width - 2;
            }
            if (rc.Bottom > rcScreen.Bottom) {
                //向上偏移动
                Point ptLabUp = new Point(rcLab.X, rcLab.Bottom);
                // Lifts the popup by its overflow plus 10. With a working-area bottom of 1040, Y =
                // 1050 and height 50, Y becomes 1050 - 60 - 10 = 980.
                rc.Y = rc.Y - (rc.Bottom - rcScreen.Bottom) - 10;
                // If the lifted popup now overlaps the label rectangle, it is moved entirely above
                // the label with a 10 pixel gap.
                if (rc.Y < rcLab.Bottom && rc.Y > rcLab.Y - rc.Height && rc.X > rcLab.X - rc.Width && rc.X < rcLab.Right) {
                    rc.Y = rcLab.Y - rc.Height - 10;
                }
            }
            this.Location = rc.Location;
        }
        #endregion
        #region CreateParams设置：不在任务栏显示
        protected override CreateParams CreateParams {
            get {
                CreateParams param = base.CreateParams;
                param.ExStyle &= ~0x40000;//WS_EX_APPWINDOW:强制一个最高层窗口
                param.ExStyle |= 0x80;//WS_EX_TOOLWINDOW:创建一个工具窗口，即该窗口不会出现在任务栏中，也不会在点取alt+tab时出现
                return param;
            }
        }
        #endregion
    }
}
