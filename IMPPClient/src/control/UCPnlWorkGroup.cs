/*
 * Hosts the group list with a two-button header that switches its view, a "create" drop-down, and
 * a delayed info popup for group heads. Hovering a head stores that sub-item and starts a
 * one-second timer; if the mouse is still on the head when it ticks, FrmGroupInfoShow opens beside
 * the main form. Both create-group and create-interconnect-group run Bk_DoWork on a
 * BackgroundWorker to check the owned work-group limit over HTTP. Each then opens
 * FrmCreateReservedRoom from its completion handler on the UI thread. The interconnect menu item
 * starts hidden and appears only after QueryHasCreateInterconnectGroupAuthority has been called
 * and the server answers true.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using IMPP.Client.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using System.IO;
using IMPP.Client.utils;
using System.Drawing;
using IMPP.Common;
namespace IMPP.Client.control
{
    public partial class UCPnlWorkGroup : UserControl
    {
        /// <summary>
        /// Runs while enabled. It is disabled after the popup shows, or on a double-click or
        /// right-click while a sub-item is selected.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Sub-item under the mouse: MouseEnterHead sets it, MouseLeaveHead clears it, and
        /// timer_Tick reads it to decide whether to show the popup.
        /// </summary>
        private ChatListSubItem item;
        /// <summary>
        /// Placeholders 0 to 3 are the gateway protocol, host, port and the user's Jid, filled in
        /// QueryAuthorityWorker_DoWork.
        /// </summary>
        const string _queryAuthorityUrl="{0}://{1}:{2}/pweb/enter/checkUserIsInRelationship?fromJid={3}&token=111";
        /// <summary>
        /// Starts as Default and is set to Create only in toolShowCreate_MouseDown. Nothing in the
        /// class sets it back, so after the first press the create button keeps its pressed image.
        /// </summary>
        SelectType selectType;

        public UCPnlWorkGroup()
        {
            InitializeComponent();
            // Replaces the designer's fixed list and sub-item colours with the shared application
            // background colour.
            this.ucWorkGroup1.BackColor = IMPPManager.BackColor;
            ucWorkGroup1.SubItemColor = IMPPManager.BackColor;

            this.ucWorkGroup1.MouseEnterHead += new ChatListBox.ChatListSubItemEventHandler(MouseEnterHead);
            this.ucWorkGroup1.MouseLeaveHead += new ChatListBox.ChatListSubItemEventHandler(MouseLeaveHead);

            // A Windows Forms timer ticks on the UI thread, so timer_Tick can create and show
            // forms directly.
            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
        }

        void timer_Tick(object sender, EventArgs e)
        {
            if (item != null)
            {
                // Example: main form at X=600 gives x=600-240-5=355, so the popup sits to its
                // left. Main form at X=100 gives x=-145, so the popup goes to the right at
                // 100+286+5=391. Y follows the mouse.
                int width = 240;
                int interval = 5;//间隔宽度
                int locationXOffset = 286;
                frmMain frmMain = IMPPManager.Instance.frmMain;
                Point point = new Point(0, Control.MousePosition.Y);
                int x = frmMain.Location.X - width - interval;
                if (x < 0)
                {
                    point.X = frmMain.Location.X + locationXOffset + interval;
                }
                else
                {
                    point.X = x;
                }

                // Disabling the timer here means each hover shows the popup once.
                FrmGroupInfoShow.GetInstance().Init(item, ucWorkGroup1, point).Show();
                timer.Enabled = false;
            }
        }

        void MouseEnterHead(object sender, ChatListSubItemEventArgs e)
        {
            item = e.MouseOnSubItem;
            timer.Enabled = true;
        }
        void MouseLeaveHead(object sender, ChatListSubItemEventArgs e)
        {
            // A tick that comes after leaving finds item null and does nothing, though the timer
            // stays enabled.
            if (item != null) item = null;
        }
        public UCWorkGroup GetUCWorkGroup()
        {
            return ucWorkGroup1;
        }

        #region 已经创建工作组的用户查询创建互联组的权限
        /// <summary>
        /// 查询当前用户是否具有创建互联组的权限
        /// </summary>
        public void QueryHasCreateInterconnectGroupAuthority()
        {
            // Each call uses a new worker. DoWork runs off the UI thread, and the completion
            // handler touches the menu, so start this from the UI thread.
            BackgroundWorker queryAuthorityWorker = new BackgroundWorker();
            queryAuthorityWorker.DoWork += new DoWorkEventHandler(QueryAuthorityWorker_DoWork);
            queryAuthorityWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(QueryAuthorityWorker_RunWorkerCompleted);
            queryAuthorityWorker.RunWorkerAsync();
        }

        private void QueryAuthorityWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            bool queryResult = false;
            HttpItem _httpItem = ServiceManager.GetAuthHttpItem();
            string queryUrl = string.Format(_queryAuthorityUrl, Config.ServerInfo.GateWayServer.GetProtocol(), Config.ServerInfo.GateWayServer.IP, Config.ServerInfo.GateWayServer.Port, IMPPManager.Instance.UserInfo.Jid);
            _httpItem.URL = queryUrl;
            HttpResult httpResult = new HttpHelper().GetHtml(_httpItem);
            if (null != httpResult && !string.IsNullOrEmpty(httpResult.Html))
            {
                // Any null or empty response skips parsing and leaves the result false.
                dynamic resultJson = JSON.DynamicParse(httpResult.Html);
                if (resultJson != null && resultJson.data != null)
                {
                    // data may arrive as a JSON boolean or as a string. A string counts only if it
                    // equals "true" exactly, so "True" gives false.
                    queryResult = resultJson.data is bool ? resultJson.data : resultJson.data == "true";
                }
            }
            e.Result = queryResult;
        }
        void QueryAuthorityWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Utilities.Lib.Base.NLog.Loger.Error(e.Error);
                return;
            }
            // A false answer or an error never hides the item again; only true changes visibility.
            if (e.Result is Boolean && (bool)e.Result)
            {
                menuGroup_CreateInterconnectGroup.Visible = true;
            }
        }
        #endregion

        #region 创建互联组
        private void MenuGroup_CreateInterconnectGroup_Click(object sender, EventArgs e)
        {
            // Uses the same limit check as creating a work group; only the completion handler
            // differs.
            BackgroundWorker bk = new BackgroundWorker();
            bk.DoWork += new DoWorkEventHandler(Bk_DoWork);
            bk.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InterconnectWorker_RunWorkerCompleted);
            bk.RunWorkerAsync();
        }
        void InterconnectWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Utilities.Lib.Base.NLog.Loger.Error(e.Error);
                MessageBoxEx.Show("获取创建工作组上限失败，请联系客服！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An exception thrown in Bk_DoWork has already been handled above, so Result holds the
            // CheckLimit value from the limit check.
            CheckLimit limitResult = (CheckLimit)e.Result;
            //检查请求是否成功
            if (limitResult == CheckLimit.状态获取失败)
            {
                MessageBoxEx.Show("获取创建工作组上限失败，请联系客服！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //检查是否到达创建上限
            if (limitResult == CheckLimit.已到上限)
            {
                MessageBoxEx.Show("您创建的工作组已经到达上限，无法创建新的工作组！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The second constructor argument is true here and false in Bk_RunWorkerCompleted.
            // That is the only difference from ordinary group creation.
            if (limitResult == CheckLimit.未到上限)
            {
                // 创建互联组
                FrmCreateReservedRoom FrmCreateReservedRoom = new FrmCreateReservedRoom(true, true);
                FrmCreateReservedRoom.Show();
                FrmCreateReservedRoom.Activate();
            }
        }
        #endregion

        /// <summary>
        /// Wired to menuGroup_AddGroup's Click, which is not placed in any item list, and does
        /// nothing.
        /// </summary>
        private void menuGroup_AddGroup_Click(object sender, EventArgs e)
        {
        }

        private void btn_WorkGroup_Click(object sender, EventArgs e)
        {
            SelectPanel(0);
            // Swapping the normal images makes the chosen button look pressed. The designer starts
            // with the work-group button in that state.
            btn_WorkGroup.NormlBack = ResManager<Image>.Resource("btn_group_click");
            btn_Disscuss.NormlBack = ResManager<Image>.Resource("btn_group_normal");
        }

        private void btn_Disscuss_Click(object sender, EventArgs e)
        {
            SelectPanel(1);
            btn_WorkGroup.NormlBack = ResManager<Image>.Resource("btn_group_normal");
            btn_Disscuss.NormlBack = ResManager<Image>.Resource("btn_group_click");
        }

        private void toolShowCreate_MouseEnter(object sender, EventArgs e)
        {
            //工具栏添加按钮
            if (selectType == SelectType.Create)
            {
                // While selectType is Create, the pressed image wins over the hover image.
                toolShowCreate.BackgroundImage = ResManager<Image>.Resource("tool_Button_Down");
            }
            else
            {
                toolShowCreate.BackgroundImage = ResManager<Image>.Resource("tool_Button_Hover");
            }
        }

        private void toolShowCreate_MouseLeave(object sender, EventArgs e)
        {
            if (selectType == SelectType.Create)
            {
                toolShowCreate.BackgroundImage = ResManager<Image>.Resource("tool_Button_Down");
            }
            else
            {
                // Clearing the image restores the plain strip look when the button was never
                // pressed.
                toolShowCreate.BackgroundImage = null;
            }
        }

        private void toolShowCreate_MouseDown(object sender, MouseEventArgs e)
        {
            toolShowCreate.BackgroundImage = ResManager<Image>.Resource("tool_Button_Down");
            selectType = SelectType.Create;
        }

        private void menuGroup_CreateGroup_Click(object sender, EventArgs e)
        {
            // The limit check is a blocking HTTP call, so it runs on the worker to keep the UI
            // responsive.
            BackgroundWorker bk = new BackgroundWorker();
            bk.DoWork += new DoWorkEventHandler(Bk_DoWork);
            bk.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bk_RunWorkerCompleted);
            bk.RunWorkerAsync();
        }

        private void Bk_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Utilities.Lib.Base.NLog.Loger.Error(e.Error);
                MessageBoxEx.Show("获取创建工作组上限失败，请联系客服！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            CheckLimit limitResult = (CheckLimit)e.Result;
            //检查请求是否成功
            if (limitResult == CheckLimit.状态获取失败)
            {
                MessageBoxEx.Show("获取创建工作组上限失败，请联系客服！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //检查是否到达创建上限
            if (limitResult == CheckLimit.已到上限)
            {
                MessageBoxEx.Show("您创建的工作组已经到达上限，无法创建新的工作组！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;

            }
            // Other CheckLimit values fall through without opening a form or showing a message.
            if (limitResult == CheckLimit.未到上限)
            {
                //创建工作组流程 
                FrmCreateReservedRoom FrmCreateReservedRoom = new FrmCreateReservedRoom(true, false);
                FrmCreateReservedRoom.Show();
                FrmCreateReservedRoom.Activate();
            }
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls. Exceptions reach the completion
        /// handlers as e.Error.
        /// </summary>
        private void Bk_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkGroupManageHttp workGroupManageHttp = new WorkGroupManageHttp();
            CheckLimit limitResult = workGroupManageHttp.CheckOwnWorkGroupLimit(IMPPManager.Instance.UserInfo.Jid);
            e.Result = limitResult;
        }

        private void MenuGroup_CreateDiscussGroup_Click(object sender, EventArgs e)
        {
            // Runs on the UI thread with no limit check, unlike the two work-group creation paths.
            DisscussChatRoomManage manage = new DisscussChatRoomManage();
            manage.CreateDisscussGroup();
        }

        private void ucWorkGroup1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Cancels a pending popup so it does not appear over whatever the double-click opens.
            if (ucWorkGroup1.SelectSubItem != null)
            {
                timer.Enabled = false;
            }
        }

        private void ucWorkGroup1_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click on a selected sub-item likewise cancels the pending popup, for example
            // while a context menu is shown.
            if (e.Button == MouseButtons.Right)
            {
                if (ucWorkGroup1.SelectSubItem != null)
                {
                    timer.Enabled = false;
                }
            }
        }

        private void SelectPanel(int index)
        {
            // 0 selects work groups and 1 selects discussion groups; the two header buttons pass
            // these values.
            ucWorkGroup1.SwitchGroupType(index);
        }
    }

    /// <summary>
    /// Tracks whether the create button has been pressed, for its background image.
    /// </summary>
    public enum SelectType
    {
        Default = 0,
        Create = 1,
    }
}
