/*
 * A status row made of an icon label, a text label and a close-button label; it turns pointer and
 * click activity on any of the three into events that carry the control's Tag. The Expand
 * properties only store a value and invalidate, and OnPaint then copies the stored values into the
 * child labels, so a change shows up on the next paint. Enter and leave handlers switch the row
 * and icon between a highlight colour and their resting colours. UCbinding decides whether the
 * close label changes image and whether clicking it raises DefautCloseButtonClicked and disposes
 * the row.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.OnlineState.Controls
{
    public partial class UCStatus : UserControl
    {
        #region"事件"
        /// <summary>
        /// Raised by Btn_MouseClick for clicks on the row itself, its icon or its text.
        /// </summary>
        public delegate void DefautButtonClickHandle(Object Tag);
        //鼠标单击事件
        public event DefautButtonClickHandle DefautButtonClicked;
        public delegate void DefautCloseButtonClickHandle(Object Tag);
        //关闭按钮
        public event DefautCloseButtonClickHandle DefautCloseButtonClicked;
        public delegate void DefautCloseButtonMouseEnterHandle(Object Tag);
        //鼠标停留事件
        public event DefautCloseButtonMouseEnterHandle DefautButtonMouseEnter;
        /// <summary>
        /// Hover subscribers also receive the row's bounds in screen coordinates.
        /// </summary>
        public delegate void DefautCloseButtonMouseHoverHandle(Object Tag,Rectangle rectangle);
        //鼠标停留事件
        public event DefautCloseButtonMouseHoverHandle DefautButtonMouseHover;
        //鼠标离开事件
        public delegate void DefautCloseButtonMouseLeaveHandle(Object Tag);
        public event DefautCloseButtonMouseLeaveHandle DefautButtonMouseLeave;
        #endregion

        #region"属性"
        /// <summary>
        /// Backing fields are read by OnPaint; setting them directly skips the invalidate and
        /// leaves the labels stale until something else repaints.
        /// </summary>
        private Image leftImage;
        private bool displaybutton;
        /// <summary>
        /// 控件左边图标
        /// </summary>
        [System.ComponentModel.Category("Expand"), System.ComponentModel.Description("左边图标")]
        public Image LeftImage
        {
            get
            {
                return leftImage;
            }
            set
            {
                // Assigning the same value again does not invalidate, which avoids extra repaints.
                if (leftImage != value)
                {
                    leftImage = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// 控件是否带有关闭按钮
        /// </summary>
        [System.ComponentModel.Category("Expand"), System.ComponentModel.Description("是否显示关闭按钮")]
        public bool Displaybutton
        {
            get
            {
                return displaybutton;
            }
            set
            {
                if (displaybutton != value)
                {
                    displaybutton = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// 获得控件状态文本
        /// </summary>
        private string uctext = "";
        [System.ComponentModel.Category("Expand"), System.ComponentModel.Description("文本框内容")]
        public string UCtext
        {
            get
            {
                return uctext;
            }
            set
            {
                if (uctext != value)
                {
                    uctext = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// 获得控件状态文本
        /// </summary>
        private string uctextShowTip = "";
        [System.ComponentModel.Category("Expand"), System.ComponentModel.Description("文本框内容")]
        public string UCtextShowTip
        {
            get
            {
                return uctextShowTip;
            }
            set
            {
                if (uctextShowTip != value)
                {
                    uctextShowTip = value;
                    // A null or empty value skips the tooltip update, so any tooltip set earlier
                    // stays on lblstatus.
                    if (!string.IsNullOrEmpty(uctextShowTip))
                    {
                        string content = string.Empty;
                        Font font = new Font("微软雅黑", 12, GraphicsUnit.Pixel);
                        Graphics graph = Graphics.FromImage(new Bitmap(1,1));
                        // Text is measured in a 12 px font on a 1x1 bitmap. For example, a width
                        // of 240.3 becomes 240 + 1 = 241, which is at least 236, so it is wrapped;
                        // 234.9 becomes 235 and is shown unchanged.
                        if ((int)graph.MeasureString(uctextShowTip, font).Width + 1 >= 236)
                        {
                            // Splits the text into lines of at most 236 px, joined by
                            // Environment.NewLine.
                            content = IMPP.Common.UtilsText.GetShowMsg(uctextShowTip, 236, font, Environment.NewLine);
                        }
                        else
                        {
                            content = uctextShowTip;
                        }
                        this.toolTipInfo.SetToolTip(lblstatus,content);
                        graph.Dispose();  
                        font.Dispose();
                    }
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// 获得控件Close按钮事件
        /// </summary>
        private bool ucbinding = false;
        [System.ComponentModel.Category("Expand"), System.ComponentModel.Description("是否绑定Close按钮事件")]
        public bool UCbinding
        {
            set
            {
                if (ucbinding != value)
                {
                    ucbinding = value;
                    this.Invalidate();
                }
            }
            get { return ucbinding; }
        }
        #endregion   

        /// <summary>
        /// 构造函数
        /// </summary>
        public UCStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 重写onpaint绘画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Repaints the background after the base paint, then pushes the stored property values
            // into the three child labels.
            this.OnPaintBackground(e);
            lblPicStatus.Image = leftImage;
            lblBtnClose.Visible = displaybutton;
            lblstatus.Text = uctext;
        }

        /// <summary>
        /// 鼠标离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void UCStatus_MouseLeave(Object sender, EventArgs e)
        {
            // Moving from a child label onto the row raises MouseLeave on the label while the
            // pointer is still inside. The screen-bounds test keeps the highlight until the
            // pointer really leaves the whole row.
            if (!this.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition))
            {
                // Restores the resting colours set in the designer: 254 gray for the row and 241
                // gray for the icon.
                this.BackColor = this.BackColor = Color.FromArgb(254, 254, 254);
                lblPicStatus.BackColor = Color.FromArgb(241, 241, 241);
                if (DefautButtonMouseLeave != null)
                {
                    DefautButtonMouseLeave(this.Tag);
                }
                lblBtnClose.Image = ResManager<Image>.Resource("status_noaction");
            }

        }
        /// <summary>
        /// 鼠标悬停事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCStatus_MouseHover(object sender, EventArgs e)
        {
            // Hover events from a child label are only passed on while the pointer is still inside
            // the row's screen bounds.
            if (this.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition))
            {
                if (DefautButtonMouseHover != null)
                {
                    Rectangle rectangleframe = this.RectangleToScreen(this.ClientRectangle);
                    DefautButtonMouseHover(this.Tag,rectangleframe);
                }
            }
        }
        /// <summary>
        /// 鼠标进入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCStatus_MouseEnter(Object sender, EventArgs e)
        {

            // The test rectangle has the row's client size, placed at the icon label's screen
            // origin. The icon is docked left at (0,0), so the two origins match. For example, a
            // row at screen (500,300) gives (500,300,135,26).
            if (lblPicStatus.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition))
            {
                // The row and the icon take the same highlight colour, so the icon strip blends
                // into the row.
                this.BackColor = Color.FromArgb(120, 193, 239);
                lblPicStatus.BackColor = Color.FromArgb(120, 193, 239);
                if (DefautButtonMouseEnter != null)
                {
                    DefautButtonMouseEnter(this.Tag);
                }
                if (ucbinding)
                {
                    lblBtnClose.Image = ResManager<Image>.Resource("status_online_state_down");
                }
               
            }

        }
        /// <summary>
        /// 状态事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblBtnClose_Click(object sender, EventArgs e)
        {
            // Subscribers run before Dispose, so they can still read the Tag and the row. After
            // Dispose the row is gone from its parent.
            if (ucbinding)
            {
                if (DefautCloseButtonClicked != null)
                {
                    DefautCloseButtonClicked(this.Tag);
                }
                this.Dispose();
            }
        }
        /// <summary>
        /// 鼠标单机事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_MouseClick(object sender, MouseEventArgs e)
        {
            // e.Location is in the coordinates of whichever control raised the click, and it is
            // checked against this row's client rectangle.
            if (this.ClientRectangle.Contains(e.Location))
            {
                if (DefautButtonClicked != null)
                {
                    DefautButtonClicked(this.Tag);
                }
            }
        }
        /// <summary>
        /// 关闭按钮鼠标进入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblBtnClose_MouseEnter(object sender, EventArgs e)
        {

            // Uses the same icon-origin rectangle test as UCStatus_MouseEnter, but shows the hover
            // image instead of the pressed one.
            if (lblPicStatus.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition))
            {
                this.BackColor = Color.FromArgb(120, 193, 239);
                lblPicStatus.BackColor = Color.Transparent;
                lblPicStatus.BackColor = Color.FromArgb(120, 193, 239);
                if (DefautButtonMouseEnter != null)
                {
                    DefautButtonMouseEnter(this.Tag);
                }

                if (ucbinding)
                {
                    lblBtnClose.Image = ResManager<Image>.Resource("status_online_state_hover");
                }
             
            }

        }
        /// <summary>
        /// 关闭按钮鼠标离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblBtnClose_MouseLeave(object sender, EventArgs e)
        {
            // As in UCStatus_MouseLeave, the highlight stays while the pointer is still over the
            // row.
            if (!this.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition))
            {
                this.BackColor = this.BackColor = Color.FromArgb(254, 254, 254);
                lblPicStatus.BackColor = Color.FromArgb(241, 241, 241);
                if (DefautButtonMouseLeave != null)
                {
                    DefautButtonMouseLeave(this.Tag);
                }
            }
            // Unlike the row's own leave handler, this resets the close image whenever UCbinding
            // is set, even if the pointer is still inside the row.
            if (ucbinding)
            {
                lblBtnClose.Image = ResManager<Image>.Resource("status_noaction");
            }
        }
    }
}
