/*
 * A borderless, topmost popup with three UCStatus rows for a user status: the information row, the
 * no-reply row and the edit row. Only one instance is kept, in a static field; it is created on
 * demand and cleared again in FormClosed. The caller passes a UserStatusModel and an anchor
 * rectangle to SetFrmStatus, which stores the model in Tag, fills the information row, places the
 * popup next to the anchor and marks the selected answer row. A row click reads the model back
 * from Tag, updates StatusManage and the user status manager, raises DefautButtonClicked and
 * closes the popup. A timer closes the popup once IsFMove is set and the cursor is outside it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IMPP.Model;

using IMPP.Client.Business.ResourceManage;
using IMPP;
using IMPP.Client.Business.OnlineState.Controls;
using IMPP.Client.Business.OnlineState.Classes;
using IMPP.UI;
using IMPP.Model.ChatRecord;

namespace IMPP.Client.Business.OnlineState
{
    public partial class FrmStatusSet : CCSkinMain
    {
        /// <summary>
        /// 窗口实例
        /// </summary>
        public static FrmStatusSet frmStatusSet;
        /// <summary>
        /// 鼠标是否在窗口区域
        /// </summary>
        private bool isFMove = false;
        #region"事件"
        public delegate void DefautButtonClickHandle();
        //鼠标单击事件
        public event DefautButtonClickHandle DefautButtonClicked;

        #endregion


        /// <summary>
        /// 获取窗口
        /// </summary>
        /// <returns></returns>
        public static FrmStatusSet GetFrmStatusSet()
        {
            // Returns the shared instance without showing it; OpenWindow does the same and then
            // calls Show.
            if (frmStatusSet == null)
            {
                frmStatusSet = new FrmStatusSet();
            }
            return frmStatusSet;
        }
        /// <summary>
        /// 打开窗口
        /// </summary>
        /// <returns></returns>
        public static FrmStatusSet OpenWindow()
        {
            if (frmStatusSet == null)
            {
                frmStatusSet = new FrmStatusSet();
            }
            frmStatusSet.Show();
            return frmStatusSet;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmStatusSet()
        {
            InitializeComponent();
            // Routes each row's click event to its handler. The row's Tag is not used; the
            // handlers read the model from the form's Tag.
            ucStatusInformation.DefautButtonClicked += new UCStatus.DefautButtonClickHandle(ucStatusInformation_Click);
            ucStatusNoFollow.DefautButtonClicked += new UCStatus.DefautButtonClickHandle(ucStatusNoFollow_Click);
            ucStatusEdit.DefautButtonClicked += new UCStatus.DefautButtonClickHandle(ucStatusEdit_Click);
        }

        /// <summary>
        /// 在线状态事件 在线/离开 Answer为1
        /// </summary>
        /// <param name="tag"></param>
        void ucStatusInformation_Click(Object tag)
        {
            UserStatusModel userStatusModel = new UserStatusModel();
            // Requires SetFrmStatus to have stored a non-null model in Tag first; otherwise
            // reading Id below throws.
            userStatusModel = (UserStatusModel)this.Tag;
            // Saves answer mode 1 for this status Id, then sets the same value on the model.
            StatusManage.GetInstance().SetStatusAnswer(userStatusModel.Id, 1);
            userStatusModel.StatusAnswer = 1;
            // The model becomes the current model if its Information matches the current one or
            // its Status is 0 or 1. For example, Status 2 with different Information only saves
            // the answer mode and calls neither SetStatus.
            if (userStatusModel.Information == StatusManage.GetInstance().userStatusModel.Information)
            {
                StatusManage.GetInstance().userStatusModel = userStatusModel;
            }
            if (userStatusModel.Status == 0)
            {
                StatusManage.GetInstance().userStatusModel = userStatusModel;
                // Status 0 sends 在线, and Status 1 sends 离开, together with the status name.
                IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatusModel.StatusName, "在线");
            }
            if (userStatusModel.Status == 1)
            {
                StatusManage.GetInstance().userStatusModel = userStatusModel;
                IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatusModel.StatusName, "离开");
            }
            if (DefautButtonClicked != null)
            {
                DefautButtonClicked();
            }
            // Close runs FormClosing, which disposes the form, and FormClosed, which clears the
            // shared instance.
            Close();
        }
        /// <summary>
        /// 无回复事件 Answer为0
        /// </summary>
        /// <param name="tag"></param>
        void ucStatusNoFollow_Click(Object tag)
        {
            UserStatusModel userStatusModel = new UserStatusModel();
            userStatusModel = (UserStatusModel)this.Tag;
            // Same flow as ucStatusInformation_Click, but with answer mode 0.
            StatusManage.GetInstance().SetStatusAnswer(userStatusModel.Id, 0);
            userStatusModel.StatusAnswer = 0;
            if (userStatusModel.Information == StatusManage.GetInstance().userStatusModel.Information)
            {
                StatusManage.GetInstance().userStatusModel = userStatusModel;
            }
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
            if (DefautButtonClicked != null)
            {
                DefautButtonClicked();
            }
            Close();
        }
        /// <summary>
        /// 编辑事件
        /// </summary>
        /// <param name="tag"></param>
        void ucStatusEdit_Click(Object tag)
        {
            UserStatusModel usm = new UserStatusModel();
            // The model is read before Close, so it can still be passed on after the form is
            // disposed.
            UserStatusModel userStatusModel = (UserStatusModel)this.Tag;

            if (DefautButtonClicked != null)
            {
                DefautButtonClicked();
            }
            Close();
            // The edit window opens only after the popup has closed and the shared instance has
            // been cleared.
            FrmOnlineState.UpdateWindow(userStatusModel);
        }

        /// <summary>
        /// 设置窗口
        /// </summary>
        /// <param name="userStatusModel"></param>
        /// <param name="rectangle"></param>
        /// <returns></returns>
        public void SetFrmStatus(IMPP.Model.ChatRecord.UserStatusModel userStatusModel, Rectangle rectangle)
        {
            // Width must be set before frmLocation, because it decides whether the popup flips to
            // the left side of the anchor.
            if (userStatusModel == null)
            {
                ucStatusInformation.Visible = false;
                Width = 48;
            }
            else if (userStatusModel.Information == string.Empty)
            {
                ucStatusInformation.Visible = false;
                Width = 48;
            }
            else if (userStatusModel.Information != string.Empty)
            {
                ucStatusInformation.Visible = true;
                Width = 70;
            }
            // Every click handler depends on this Tag.
            this.Tag = userStatusModel;
            SetInformation(userStatusModel);
            frmLocation(rectangle);
            GetAnswerStatus(userStatusModel);
        }
        /// <summary>
        /// 获得图标
        /// </summary>
        /// <param name="userStatusModel"></param>
        private void SetInformation(UserStatusModel userStatusModel)
        {
            if (userStatusModel == null)
            {
                ucStatusInformation.UCtext = string.Empty;

                return;
            }
            // The shortened text keeps only what comes before its first line break, so the row
            // shows one line; the full Information goes to the tooltip, which wraps it itself.
            string strInformation = IMPP.Common.UtilsText.CapturePersonName(userStatusModel.Information, 15, null);
            if (strInformation.Contains(Environment.NewLine))
            {
                strInformation = strInformation.Substring(0, strInformation.IndexOf(Environment.NewLine, StringComparison.Ordinal));
            }
            ucStatusInformation.UCtext = strInformation;
            ucStatusInformation.UCtextShowTip = userStatusModel.Information;
        }
        /// <summary>
        /// 窗口位置
        /// </summary>
        /// <param name="rectangle"></param>
        private void frmLocation(Rectangle rectangle)
        {
            int frmWindow = Screen.GetWorkingArea(this).Height;
            int frmWidth = Screen.GetWorkingArea(this).Width;
            // The popup opens 1 px to the right of the anchor, at the same top. For example, an
            // anchor at X 1800 with width 135, a popup width of 70 and a work area 1920 wide gives
            // 1800 + 135 + 70 - 1 = 2004, which is more than 1920, so X becomes 1800 - 70 = 1730.
            Point point = new Point(rectangle.X + rectangle.Width + 1, rectangle.Y);
            if ((rectangle.X + rectangle.Width + this.Width - 1) > frmWidth)
            {
                point = new Point(rectangle.X - this.Width, rectangle.Y);
            }
            this.Location = point;
        }
        /// <summary>
        /// 设置图标
        /// </summary>
        /// <param name="userStatusModel"></param>
        public void GetAnswerStatus(IMPP.Model.ChatRecord.UserStatusModel userStatusModel)
        {
            if (userStatusModel != null)
            {
                // Only one of the two answer rows shows the check image. Values other than 0 or 1,
                // and a null model, leave both images as they are.
                if (userStatusModel.StatusAnswer == 0)
                {
                    ucStatusNoFollow.LeftImage = ResManager<Image>.Resource("status_dropdownitem_selected");
                    ucStatusInformation.LeftImage = null;
                }
                else if (userStatusModel.StatusAnswer == 1)
                {
                    ucStatusInformation.LeftImage = ResManager<Image>.Resource("status_dropdownitem_selected");
                    ucStatusNoFollow.LeftImage = null;
                }
            }
        }

        /// <summary>
        /// 是否在编辑框
        /// </summary>
        public bool IsFMove
        {
            set { isFMove = value; }
            get { return isFMove; }
        }
        /// <summary>
        /// Timer事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timShow_Tick(object sender, EventArgs e)
        {

            // The timer starts enabled from the designer. Once IsFMove is true, the first tick
            // with the cursor outside the popup stops the timer and closes the popup. Stopping the
            // timer first stops further ticks on a disposed form.
            if (isFMove)
            {
                if (!Bounds.Contains(Cursor.Position))
                {
                    timShow.Enabled = false;
                    Close();
                    return;
                }
            }
            else if (!isFMove)
            {
                // While IsFMove is false, the popup is only shown again when the cursor is over
                // it.
                if (Bounds.Contains(Cursor.Position))
                {
                    Show();
                }
            }


        }
        /// <summary>
        /// 窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmStatusSet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Lets the next GetFrmStatusSet or OpenWindow create a new instance.
            frmStatusSet = null;
        }
        /// <summary>
        /// 窗口关闭 释放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmStatusSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the form and its rows as soon as closing starts.
            this.Dispose();
        }
        /// <summary>
        /// 设置窗口颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinFlowLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
            // The panel fills the form with 1 px padding, so the form's client rectangle matches
            // the panel's and the gray border is drawn inside that padding.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.FromArgb(185, 185, 185), ButtonBorderStyle.Solid);
        }

    }
}
