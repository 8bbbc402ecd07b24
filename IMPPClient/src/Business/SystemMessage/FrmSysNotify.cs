/*
 * A topmost notice window that draws a message into an offscreen bitmap, places it at the bottom
 * right of the primary screen's working area, and closes itself after 30 seconds, on a click
 * inside the content area, or from its close button. The constructor picks the layout: the default
 * 240×80 plain message, or, when isGroupDestroyed is passed, a 125-high layout fitted to the
 * measured text that also shows the icon, divider and button. The size fields must be settled
 * before InitWindowSizeAndLocation, which sizes the form and reallocates the bitmap that
 * DrawClient and DrawRTFText repaint on every paint.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.UI;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using IMPP.UI.SkinControl;
using System.Drawing.Drawing2D;

namespace IMPP.Client.Business.SystemMessage
{
    public partial class FrmSysNotify : CCSkinMain
    {
        #region 变量
        /// <summary>
        /// Copied only when the constructor gets a value; DrawRTFText uses it to choose text
        /// offsets, button position and text colour.
        /// </summary>
        private bool _isGroupDestroyed;
        /// <summary>
        /// Content area in pixels; the content is drawn TITLEOFFSET pixels below the form's top,
        /// leaving that strip for the title.
        /// </summary>
        private int WIDTH = 240;
        private int HEIGHT = 80;
        private int TITLEOFFSET = 25;        
        /// <summary>
        /// Replaced in InitWindowSizeAndLocation by a bitmap of the final WIDTH×HEIGHT.
        /// </summary>
        private Bitmap _bmpContent = new Bitmap(240, 80); //内容图Bitmap
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        private string _message = string.Empty;         
        #endregion

        public FrmSysNotify(string message, bool? isGroupDestroyed = null)
        {
            InitializeComponent();
            // Any non-null value, true or false, switches to the larger layout; only DrawRTFText's
            // offsets depend on the actual value.
            if (isGroupDestroyed != null)
            {
                _isGroupDestroyed = (bool)isGroupDestroyed;
                WIDTH = 322;
                Font font = new Font("微软雅黑", 9f);
                Graphics g = Graphics.FromImage(new Bitmap(1, 1));
                SizeF msg = g.MeasureString(message, font);
                // Short text shrinks the width. A message measuring 200 pixels gives WIDTH 280,
                // while anything over 245 keeps 322 and is left to wrap or end in an ellipsis when
                // drawn.
                if (msg.Width <= 245)
                {
                    WIDTH = (int)msg.Width + 80;
                }
                font.Dispose();
                g.Dispose();
                TITLEOFFSET = 30;
                HEIGHT = 125;
                LblVisisble(true);
            }
            else
            {
                LblVisisble(false);
            }
            this.CreateHandle();
            InitWindowSizeAndLocation();

            // 30000 ms, so an unanswered notice closes after 30 seconds.
            _timer.Interval = 30000;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
            _message = message;

            this.Text = "系统消息";
            if (isGroupDestroyed != null)
            {
                this.Text = "信息提示";
            }
        }

        /// <summary>
        /// Shows or hides the icon, divider line and close button together; only the larger layout
        /// shows them.
        /// </summary>
        public void LblVisisble(bool isShow)
        {
            labIcon.Visible = isShow;
            panel1.Visible = isShow;
            skinButton1.Visible = isShow;
        }

        #region 外观
        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawClient(e.Graphics);
        }

        /// <summary>
        /// InitWindowSizeAndLocation
        /// </summary>
        private void InitWindowSizeAndLocation()
        {            
            this.Width = WIDTH;
            // The extra pixel sits below the content. The default layout gives 80+25+1=106 and the
            // larger one 125+30+1=156.
            this.Height = HEIGHT + TITLEOFFSET+1;

            //初始化位置
            Rectangle rect = Screen.PrimaryScreen.WorkingArea;
            // Keeps the window 15 pixels from the right and 6 from the bottom of the working
            // area's width and height.
            int x =  rect.Width - this.Width-15;
            int y =  rect.Height - this.Height-6;
            this.Location = new Point(x,y);
            _bmpContent = new Bitmap(WIDTH, HEIGHT);
        }

        /// <summary>
        /// 绘制控件客户区
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawClient(Graphics graphics)
        {
            Point mousePoint = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            mousePoint = this.PointToClient(mousePoint);
            mousePoint.Offset(0, -TITLEOFFSET);

            Graphics g = Graphics.FromImage(_bmpContent);
            g.SmoothingMode = SmoothingMode.HighQuality;

            this.DrawRTFText(g, _message);

            // The bitmap is copied at y=TITLEOFFSET, so the title strip above it stays as the base
            // form painted it.
            graphics.DrawImage(_bmpContent, 0, TITLEOFFSET, WIDTH, HEIGHT);
            g.Dispose();


        }

        //显示RTF的文字
        private void DrawRTFText(Graphics g, string info)
        {
            Rectangle rc = this.GetClientRectangle();

            Brush BackgroundBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
            // White fill over the whole bitmap, then grey lines on its left and right edges only.
            g.FillRectangle(BackgroundBrush, rc);

            Pen pen = new Pen(Color.FromArgb(185, 185, 185));
            g.DrawLine(pen, rc.X, rc.Y, rc.X, rc.Y + rc.Height);
            g.DrawLine(pen, rc.X + rc.Width - 1, rc.Y, rc.X + rc.Width - 1, rc.Y + rc.Height);
            // Insets the text by 5 pixels on the left and top; the height loses 15 so the text
            // stops short of the bottom.
            rc.Offset(5, 5);
            rc.Width = rc.Width - 5;
            rc.Height = rc.Height - 15;
            Brush TextBrush = new SolidBrush(Color.FromArgb(72, 72, 72));

            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            if (_isGroupDestroyed)
            {
                var font = new Font("微软雅黑", 9f);
                Graphics new_g = Graphics.FromImage(new Bitmap(1, 1));
                SizeF msg = new_g.MeasureString(info, font);
                new_g.Dispose();
                // Same 245-pixel threshold as the constructor: a short message sits 21 pixels
                // lower, a wrapped one 15, and the 50-pixel shift clears the icon. For the
                // 125-high layout a short message ends up in (55, 26, WIDTH−55, 99).
                if ((int)msg.Width <= 245)
                {
                    rc.Offset(50, 21);
                }
                else
                {
                    rc.Offset(50, 15);
                }
                rc.Width -= 50;
                rc.Height -= 11;
                // Set on each paint because WIDTH varies, keeping the button 84 pixels from the
                // right edge.
                skinButton1.Location = new Point(WIDTH - 84, 119);
                TextBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
            }
            g.DrawString(info, new Font("微软雅黑", 9f), TextBrush, rc, format);
            TextBrush.Dispose();
            BackgroundBrush.Dispose();
            pen.Dispose();
            format.Dispose();
        }

        /// <summary>
        /// 获取控件客户区
        /// </summary>
        /// <returns></returns>
        private Rectangle GetClientRectangle()
        {
            return new Rectangle(0, 0, WIDTH, HEIGHT);
        }

        #region  事件
        /// <summary>
        /// 处理OnMouseDown事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            //调整客户区命中点
            Point clientPoint = new Point(e.X, e.Y);
            clientPoint.Offset(0, -TITLEOFFSET);

            
             // After the TITLEOFFSET shift, clicks on the title strip fall outside the content
             // rectangle and leave the window open.
             if (this.GetClientRectangle().Contains(clientPoint.X, clientPoint.Y))
            {
                this.Close();
            }
        }
        #endregion
        #endregion

        #region 计时处理
        /// <summary>
        /// 计时器 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _timer_Tick(object sender, EventArgs e)
        {
            this.Close();                
        }
        #endregion

        private void skinButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
