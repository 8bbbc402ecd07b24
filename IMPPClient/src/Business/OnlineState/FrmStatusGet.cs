/*
 * Shows a borderless, topmost status picker next to a given rectangle and applies the chosen
 * online, away or custom status. OpenWindow keeps one instance in a static field that FormClosed
 * clears, so the next call builds a fresh form. On Load the built-in rows get their handlers,
 * AddStatus inserts one row per stored custom status and sets the row widths, and frmLocation then
 * places the form beside the anchor rectangle. Hovering the Leave row or a custom row opens a
 * FrmStatusSet detail form held in frmStatusSet, and the status handlers also close that form. A
 * global left-button hook and a window-message check close both when the user clicks elsewhere.
 */
namespace IMPP.Client.Business.OnlineState
{
    using System;
    using System.Collections.Generic;
    using IMPP.Model.ChatRecord;
    using IMPP.Client.Business.OnlineState.Classes;
    using System.Drawing;
    using System.Windows.Forms;
    using IMPP.Client.Business.OnlineState.Controls;
    using IMPP.Client.Business.ResourceManage;
    using IMPP.UI;
    using IMPP.UI.SkinClass;

    public partial class FrmStatusGet : CCSkinMain
    {
        #region 变量
        /// <summary>
        /// The one open picker; FormClosed resets it to null, so after each close OpenWindow builds
        /// a new form with the new rectangle.
        /// </summary>
        private static FrmStatusGet frmStatusGet;
        /// <summary>
        /// Only grows during AddStatus's measurements, and every row width is set to controlWidth +
        /// 92.
        /// </summary>
        private int controlWidth;//状态文本宽度
        /// <summary>
        /// 点击状态设置后的窗体矩形
        /// </summary>
        private Rectangle statusGetRectangle;
        /// <summary>
        /// List last fetched from StatusManage; AddStatus reverses it in place and
        /// ucStatusAddState_Click replaces it to count the entries.
        /// </summary>
        private List<UserStatusModel> statusModel;
        /// <summary>
        /// Detail form opened on hover; it stays assigned after it closes, so handlers check it for
        /// null and IsDisposed before closing it.
        /// </summary>
        private FrmStatusSet frmStatusSet = null;
        #endregion

        /// <summary>
        /// 提供窗口的停靠
        /// </summary>
        /// <returns>停靠状态栏设置的窗口</returns>
        public static new FrmStatusGet OpenWindow(Rectangle rectangle)
        {
            // Only the first call's rectangle is used; while an instance exists, the argument is
            // ignored and the same form is shown again.
            if (frmStatusGet == null)
            {
                frmStatusGet = new FrmStatusGet(rectangle);
            }
            frmStatusGet.Show();
            return frmStatusGet;
        }

        /// <summary>
        /// 重写CreateParams属性
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams params2 = base.CreateParams;
                params2.ExStyle |= 0x02000000;
                return params2;
            }
        }
        /// <summary>
        /// Per-instance hook; Load registers it with GlobalMessageHandler.AddMessageFilter and
        /// subscribes to LeftButtonDown, and FormClosing unsubscribes.
        /// </summary>
        GlobalMessageHandler _globalMessageHandler = new GlobalMessageHandler();
        public FrmStatusGet(Rectangle rectangle)
        {
            InitializeComponent();
            // Stored only; positioning waits for Load, after AddStatus has set the final width,
            // because frmLocation uses this.Width and this.Height.
            statusGetRectangle = rectangle;
        }

        public FrmStatusGet()
        {
            InitializeComponent();
            // statusGetRectangle is still empty here, so this places the form at (0, 5); Load runs
            // frmLocation again.
            frmLocation();
        }

        #region 事件
        private void FrmStatusGet_Load(object sender, EventArgs e)
        {
            this.ucStatusAddState.DefautButtonClicked += new UCStatus.DefautButtonClickHandle(ucStatusAddState_Click);
            this.ucStatusAddState.DefautButtonMouseEnter += new UCStatus.DefautCloseButtonMouseEnterHandle(ucStatus_MouseEnter);
            this.ucStatusOnline.DefautButtonClicked += new UCStatus.DefautButtonClickHandle(OnlineStatusClick);
            this.ucStatusOnline.DefautButtonMouseEnter += new UCStatus.DefautCloseButtonMouseEnterHandle(ucStatus_MouseEnter);
            this.ucStatusLeave.DefautButtonClicked += new UCStatus.DefautButtonClickHandle(AwayStatusClick);
            this.ucStatusLeave.DefautButtonMouseHover += new UCStatus.DefautCloseButtonMouseHoverHandle(UCStatusMouseHover);
            // Must run before frmLocation, because AddStatus adds 22 pixels of width per custom
            // row and the right-edge check uses that width.
            AddStatus();
            frmLocation();
            //1.赋值
            GlobalMessageHandler.AddMessageFilter(_globalMessageHandler);
            // Until FormClosing removes this handler, every left-button press the hook reports
            // reaches _globalMessageHandler_LBUTTONDOWN.
            _globalMessageHandler.LeftButtonDown += new MouseEventHandler(_globalMessageHandler_LBUTTONDOWN);
        }

        

        void ucStatusAddState_Click(object tag)
        {
            statusModel = StatusManage.GetInstance().StatusGet();
            // Opens the add form only while fewer than six entries exist: 5 opens FrmOnlineState,
            // 6 shows the limit message. The picker closes first in both branches, which also
            // clears the static instance.
            if (statusModel.Count < 6)
            {
                this.Close();
                FrmOnlineState.OpenWindow();
            }
            else
            {
                this.Close();
                MessageBoxEx.Show("您的自定义状态已经达到最大限制5个！",
                          "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        void ucStatus_MouseEnter(object tag)
        {
            // Wired to the add and Online rows, so moving onto them dismisses a detail form opened
            // from another row.
            if (frmStatusSet != null && !frmStatusSet.IsDisposed)
            {
                this.frmStatusSet.Close();
            }
        }

        /// <summary>
        /// 确定窗体弹出位置
        /// </summary>
        private void frmLocation()
        {
            // Places the form below the anchor with a 5-pixel gap, flips it above when the bottom
            // would pass the work-area height, and moves it left of the anchor when the right edge
            // would pass the work-area width. Example: height 1080, anchor Y 1000 and height 30,
            // form height 81: 1000 + 81 + 30 + 5 = 1116 > 1080, so Y = 1000 - 81 - 5 = 914.
            int a = Screen.GetWorkingArea(this).Height; //获取屏幕工作区域的高度
            int c = Screen.GetWorkingArea(this).Width;  //获取屏幕工作区域的宽度
            Point location = new Point(this.statusGetRectangle.X, this.statusGetRectangle.Y + this.statusGetRectangle.Height + 5);

            if (this.statusGetRectangle.Y + this.Height + this.statusGetRectangle.Height + 5 > a)
            {   //下方无足够空间 窗体在上方弹出
                location = new Point(this.statusGetRectangle.X, this.statusGetRectangle.Y - this.Height - 5);
            }

            if (this.statusGetRectangle.X + this.Width > c)
            {   //窗体左移
                // This branch resets Y to below the anchor, so the next check restores the above
                // position when both conditions hold.
                location = new Point(this.statusGetRectangle.X - this.Width - 5, this.statusGetRectangle.Y + this.statusGetRectangle.Height + 5);
            }

            if (this.statusGetRectangle.Y + this.Height + this.statusGetRectangle.Height + 5 > a && this.statusGetRectangle.X + this.Width > c)
            {    //下面无空间窗体向上弹出 右侧空间不够窗体左移
                location = new Point(this.statusGetRectangle.X - this.Width - 5, this.statusGetRectangle.Y - this.Height - 5);
            }
            this.Location = location;
        }

        private void FrmStatusGet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Lets OpenWindow create a new instance next time.
            frmStatusGet = null;
        }

        /// <summary>
        /// Detaching before the close stops the hook from calling _globalMessageHandler_LBUTTONDOWN
        /// on this form once it is closed.
        /// </summary>
        void FrmStatusGet_FormClosing(object sender, FormClosingEventArgs e)
        {
            //2.撤消
            _globalMessageHandler.LeftButtonDown -= new MouseEventHandler(_globalMessageHandler_LBUTTONDOWN);
        }

        #endregion

        #region 方法

        private void AddStatus()
        {
            statusModel = StatusManage.GetInstance().StatusGet();
            // Rows are inserted directly after their anchor row, which puts later inserts above
            // earlier ones, so reversing first keeps the list order on screen. Example: [A, B, C]
            // becomes [C, B, A], and inserting C, B, A after the Online row yields A, B, C.
            statusModel.Reverse();
            string str = string.Empty;
            // str stays empty when no current status is set, which turns off the custom "(当前)"
            // marker below.
            if (StatusManage.GetInstance().userStatusModel != null)
            {
                str = StatusManage.GetInstance().userStatusModel.StatusName;
            }

            if (statusModel.Count > 0)
            {
                UCStatus ucStatus;
                // The loop variable shadows the field, so this.statusModel is the whole list and
                // statusModel is the current entry.
                foreach (UserStatusModel statusModel in statusModel)
                {
                    ucStatus = new UCStatus();
                    // Re-measures every name on each outer pass. controlWidth grows only when a
                    // name is wider than its current value, which already includes the 8-pixel
                    // margin: widths 40 then 45 give 48, and it stays 48.
                    for (int j = 0; j < this.statusModel.Count; j++)
                    {
                        Graphics g = CreateGraphics();//获取一个空间
                        SizeF sizeF = g.MeasureString(this.statusModel[j].StatusName.ToString(), new Font("微软雅黑", 9));
                        if (sizeF.Width > controlWidth)
                        {
                            controlWidth = (int)sizeF.Width + 8;
                        }
                        g.Dispose();
                    }
                    // The entry with Id "leave" gets no new row; it relabels the designer's Leave
                    // row and becomes its Tag, which AwayStatusClick reads.
                    if (statusModel.Id == "leave")
                    {
                        this.ucStatusLeave.UCbinding = false;//不允许点击
                        this.ucStatusLeave.UCtext = statusModel.StatusName;
                        this.ucStatusLeave.Displaybutton = true;
                        this.ucStatusLeave.Tag = statusModel;
                    }
                    else
                    {
                        ucStatus.UCbinding = true;//允许点击
                        ucStatus.UCtext = statusModel.StatusName;
                        ucStatus.Displaybutton = true;
                        ucStatus.Tag = statusModel;
                        ucStatus.DefautButtonMouseHover += new UCStatus.DefautCloseButtonMouseHoverHandle(UCStatusMouseHover);
                        ucStatus.DefautCloseButtonClicked += new UCStatus.DefautCloseButtonClickHandle(UCStatusCloseClick);
                        ucStatus.DefautButtonClicked += new UCStatus.DefautButtonClickHandle(UCStatusClick);

                        // Status 0 rows go under Online with the online icon; any other value goes
                        // under Leave with the away icon.
                        if (statusModel.Status == 0)
                        {
                            ucStatus.LeftImage = ResManager<Image>.Resource("status_online");
                            int index = this.skinFlowLayoutPanel.Controls.IndexOf(this.ucStatusOnline);
                            this.skinFlowLayoutPanel.Controls.Add(ucStatus);
                            this.skinFlowLayoutPanel.Controls.SetChildIndex(ucStatus, index + 1);
                        }
                        else
                        {
                            ucStatus.LeftImage = ResManager<Image>.Resource("status_away");
                            int index = this.skinFlowLayoutPanel.Controls.IndexOf(this.ucStatusLeave);
                            this.skinFlowLayoutPanel.Controls.Add(ucStatus);
                            this.skinFlowLayoutPanel.Controls.SetChildIndex(ucStatus, index + 1);
                        }
                        // UCStatusClick subtracts the same 22 pixels after a custom row is chosen.
                        this.Width += 22;
                    }
                    // Marks the row whose name and Status value both match the current status, and
                    // makes it unclickable.
                    if (str != string.Empty && str == statusModel.StatusName && statusModel.Status == StatusManage.GetInstance().userStatusModel.Status)
                    {
                        ucStatus.UCtext = ucStatus.UCtext + "(当前)";
                        ucStatus.UCbinding = false;//不允许点击
                    }

                    // The built-in markers are set inside this loop, so they appear only when the
                    // list has at least one entry.
                    if (str == "在线" || str == null)
                    {
                        this.ucStatusOnline.UCtext = "在线(当前)";
                    }

                    if(str == "离开" && statusModel.Status==1 && statusModel.Status == StatusManage.GetInstance().userStatusModel.Status)
                    {
                        this.ucStatusLeave.UCtext = "离开(当前)";
                    }
                    // Row width is the text width plus 92 pixels of fixed space: a controlWidth of
                    // 48 gives 140.
                    ucStatus.Width = controlWidth + 52 + 12 + 28;
                }
            }
            // The three designer rows get the same width so the column lines up; with an empty
            // list controlWidth is 0 and the formula gives 92.
            this.ucStatusOnline.Width = controlWidth + 52 + 12 + 28;
            this.ucStatusLeave.Width = controlWidth + 52 + 12 + 28;
            this.ucStatusAddState.Width = controlWidth + 52 + 12 + 28;
        }

        /// <summary>
        /// 状态删除按钮
        /// </summary>
        private void UCStatusCloseClick(object tag)
        {
            UserStatusModel ustmodel = new UserStatusModel();
            ustmodel = (UserStatusModel)(tag);
            // Deletes by Id in StatusManage, then fits the form to the auto-sized panel.
            StatusManage.GetInstance().DeleteStatus(ustmodel.Id);
            this.Size = this.skinFlowLayoutPanel.Size;

            if (frmStatusSet != null && !frmStatusSet.IsDisposed)
            {
                this.frmStatusSet.Close();
            }
        }

        /// <summary>
        /// 在线离开自定义状态状态栏UC点击事件
        /// </summary>
        private void UCStatusClick(object tag)
        {
            UserStatusModel userStatusModel = new UserStatusModel();
            userStatusModel = (UserStatusModel)(tag);
            // Status 0 is sent as online and 1 as away; any other value changes nothing but still
            // closes the picker.
            if (userStatusModel.Status == 0)
            {
                StatusManage.GetInstance().userStatusModel = userStatusModel;
                IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatusModel.StatusName, "在线");
            }
            if (userStatusModel.Status == 1)
            {
                StatusManage.GetInstance().userStatusModel = userStatusModel;
                IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatusModel.StatusName, "离开");
            }
            this.Close();
            // Runs after Close and takes back the 22 pixels AddStatus added for a custom row.
            this.Width = this.Width - 22;

            if (frmStatusSet != null && !frmStatusSet.IsDisposed)
            {
                this.frmStatusSet.Close();
            }
        }

        /// <summary>
        /// 在线按钮点击事件
        /// </summary>
        private void OnlineStatusClick(object tag)
        {
            // Overwrites the fields of the existing current-status object instead of replacing it,
            // so StatusManage.userStatusModel must already be set.
            StatusManage.GetInstance().userStatusModel.StatusName = "在线";
            StatusManage.GetInstance().userStatusModel.Status = 0;
            StatusManage.GetInstance().userStatusModel.StatusAnswer = 0;
            IMPPManager.Instance.GetUserStatusManager().SetStatus("在线", "在线");
            this.Close();

            if (frmStatusSet != null && !frmStatusSet.IsDisposed)
            {
                this.frmStatusSet.Close();
            }
        }

        /// <summary>
        /// 离开按钮点击事件
        /// </summary>
        private void AwayStatusClick(object tag)
        {
            UserStatusModel userStatusModel = new UserStatusModel();
            // The tag is the "leave" entry AddStatus attached; when no such entry exists, the
            // Leave row's Tag is still null and the current model becomes null.
            userStatusModel = (UserStatusModel)(tag);
            StatusManage.GetInstance().userStatusModel = userStatusModel;
            IMPPManager.Instance.GetUserStatusManager().SetStatus("离开", "离开");
            this.Close();

            if (frmStatusSet != null && !frmStatusSet.IsDisposed)
            {
                this.frmStatusSet.Close();
            }
        }

        //鼠标经过状态设置按钮事件，弹出窗体显示对应状态设置
        private void UCStatusMouseHover(object tag, Rectangle rectangle)
        {
            UserStatusModel userStatusmodel = (UserStatusModel)tag;
            // GetFrmStatusSet supplies the instance, and the null and IsDisposed check guards its
            // use; SetFrmStatus receives the hovered row's model and rectangle before Show.
            frmStatusSet = FrmStatusSet.GetFrmStatusSet();
            if (frmStatusSet != null && !frmStatusSet.IsDisposed)
            {
                this.frmStatusSet.IsFMove = false;
                // A click on the detail form's button then closes this picker through
                // FrmStatusSetClose.
                this.frmStatusSet.DefautButtonClicked += new FrmStatusSet.DefautButtonClickHandle(FrmStatusSetClose);
                this.frmStatusSet.SetFrmStatus(userStatusmodel, rectangle);
                this.frmStatusSet.Show();
            }
        }

        /// <summary>
        /// 关闭状态栏窗口
        /// </summary>
        private void FrmStatusSetClose()
        {
            this.Close();
        }

        private void _globalMessageHandler_LBUTTONDOWN(object sender, MouseEventArgs e)
        {
            //判断鼠标是否在窗体上,注意，在这里应不用PointToClient方法
            Rectangle rc = this.RectangleToScreen(this.ClientRectangle);
            // Clicks inside the picker are ignored. Outside it, nothing happens if a live detail
            // form contains the click; otherwise the picker and any live detail form close.
            if (!rc.Contains(Control.MousePosition))
            {
                if (frmStatusSet != null && !frmStatusSet.IsDisposed)
                {
                    Rectangle rctmp = this.frmStatusSet.RectangleToScreen(this.frmStatusSet.ClientRectangle);
                    if (!rctmp.Contains(Control.MousePosition))
                    {
                        this.Close();
                        this.frmStatusSet.Close();
                    }
                }
                else
                {
                    this.Close();
                    if (frmStatusSet != null && !frmStatusSet.IsDisposed)
                    {
                        this.frmStatusSet.Close();
                    }
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // This message closes the picker and the detail form and is not passed on to
            // base.WndProc.
            if (m.Msg == 0x001C)//应用程序激活状态改变时把本窗体和子窗体都关闭
            {
                this.Close();
                if (frmStatusSet != null && !frmStatusSet.IsDisposed)
                {
                    this.frmStatusSet.Close();
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// 绘制窗体灰色边边
        /// </summary>
        private void skinFlowLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel gray frame around the form's client area; the panel fills the form
            // from (0, 0) with 1-pixel padding, so the frame falls in that padding.
            System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics,
                 this.ClientRectangle,
                 Color.FromArgb(185, 185, 185),
                 System.Windows.Forms.ButtonBorderStyle.Solid);
        }

        #endregion
    }
}
