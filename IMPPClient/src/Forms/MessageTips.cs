/*
 * Shows a small topmost notice whose message is picked by an index code: 3 reports a failed
 * message recall with a minute limit, 0 reports a wrong account or password, and any other value
 * reports a server connection failure, the last two adding the customer phone from configuration.
 * The constructor that takes a rectangle also places the tip over that frame and pulls it back
 * inside the screen working area, while the single-argument constructor leaves the location unset.
 * The OK button only closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.Forms
{
    public partial class MessageTip : IMPP.UI.CCSkinMain
    {
        /// <summary>
        /// Screen bounds of the frame the tip is positioned against; only frmLocation reads it.
        /// </summary>
        Rectangle retcfrm;
        int nIndex = 0;
        int _min = 0;
        public MessageTip(int index)
        {
            InitializeComponent();
            nIndex = index;
            showInfoTip();
          
        }

        public MessageTip(int index, Rectangle _retcfrm, int min = 0)
        {
            InitializeComponent();
            nIndex = index;
            // _min must be stored before showInfoTip runs, because that method formats it into the
            // recall message.
            _min = min;
            showInfoTip();
            retcfrm = _retcfrm;
            // Runs after showInfoTip because the placement depends on the width that method set
            // (292 or 315).
            frmLocation();

        }
        /// <summary>
        /// 继续显示信息提醒
        /// </summary>
        private void showInfoTip()
        {
            if (nIndex == 3)
            {
                Text = "提醒";
                skinLabel1.Text = "信息撤回失败 !";
                skinLabel1.Font = new System.Drawing.Font("微软雅黑", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                Width = 292;
                skinLabel2.Font = new System.Drawing.Font("微软雅黑", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                skinLabel2.Text = string.Format("此信息的发送时间超过{0}分钟", _min);
                skinLabel2.ForeColor = System.Drawing.Color.Black;
            }
            else if(nIndex == 0)
            {
                skinLabel1.Text = "系统中不存在此帐号或密码不正确 !";
                skinLabel2.Text = Config.BaseConfig.CustomerPhone();
                this.Width = 292;
            }
            else
            {
                skinLabel1.Text = "连接远程服务器失败，请检查网络或重试 !";
                skinLabel2.Text = Config.BaseConfig.CustomerPhone();
                // The connection message is longer, so the form and the one-pixel divider line are
                // both widened to 315.
                this.Width = 315;
                this.panel1.Width = 315;
            }
            this.BringToFront();
        }

       
        private void skinButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmLocation()
        {
            int t = retcfrm.Y;

            int l = retcfrm.X;           //左边距
            int r = retcfrm.X + retcfrm.Width;   //右边距

            int wt = retcfrm.Width;
            int bt = retcfrm.Height;

            int fc = System.Windows.Forms.Screen.GetWorkingArea(this).Height;
            int k = System.Windows.Forms.Screen.GetWorkingArea(this).Width;

            // The default centres the tip on the frame: for a frame at (100,200) sized 400x300 and
            // a 292x150 tip, x = 100 - (292-400)/2 = 154 and y = 200 + (300-150)/2 = 275.
            System.Drawing.Point loc = new System.Drawing.Point((retcfrm.X - (this.Width - wt) / 2),
                                                retcfrm.Y + (bt - this.Height) / 2);
            // Each later check overwrites loc, so the combined corner cases at the end win over
            // the single-edge ones, and a left overflow wins over a right one; the bottom test
            // uses the frame's vertical centre, not its bottom edge.
            if (t + bt / 2 > fc)
            {
                loc = new System.Drawing.Point((retcfrm.X - (this.Width - wt) / 2),
                   fc - this.Height - 5);  //框体底边超过工作区边兰就在框体上方贴工作区表显示  
            }

            if (r > k)
            {
                loc = new System.Drawing.Point(k - this.Width - 5,
                                            retcfrm.Y + (bt - this.Height) / 2);//右边超框体右边距就在框体左侧紧贴工具条显示  
            }
            if (l < 0)
            {
                loc = new System.Drawing.Point(5,
                                            retcfrm.Y + (bt - this.Height) / 2);//左边距小于0 在框体工具条右侧显示提示框  
            }
            if (t + bt / 2 > fc && r > k)
            {
                loc = new System.Drawing.Point(k - this.Width - 5,
                    fc - this.Height - 5);            //右下角超框体右边距和下边距就在工作区右下角显示  
            }
            if (t + bt / 2 > fc && l < 0)
            {
                loc = new System.Drawing.Point(5, fc - this.Height - 5);     //左下角小于0框体边距就在工作区左下角显示  
            }

            base.Location = loc;
        }
    }
}
