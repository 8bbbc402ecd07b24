/*
 * Handles the main window's runtime events as part of the frmMain class: connection errors and
 * reconnection, the tray icon and its menus, presence status changes, window dragging, plugin
 * start requests, and work that runs after background loading finishes. Connection and
 * plugin-failure callbacks change controls through Invoke, so that work runs on the form's thread.
 * Presence changes all go through the shared StatusManage instance. Its userStatusModel is
 * replaced or edited first, and then IMPPManager's user status manager receives the status name
 * and its online or away category. Both dropdown menus are rebuilt each time they open, so plugin
 * items and the lock hotkey text are current.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.UI.SkinControl;
using IMPP.Client.control;
using IMPP.Common;
using IMPP.UI;
using IMPP.Helper;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using IMPP.Client.Framework.Utils;
using IMPP.Client.Forms;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Core.Plugins.Deployer;
using com.vision.smack.muc;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Linq;
using IMPP.Client.Business.RaldeRiaAssistant;
using System.Drawing;
using com.vision.smack;
using System.Drawing.Text;
using IMPP.Client.Business.FontManage;
using System.Diagnostics;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.OnlineState.Classes;
using IMPP.Client.Business.Logon;
using NLog = Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    public partial class frmMain : CCSkinMain
    {
        #region 重连成功...
        /// <summary>
        /// Reacts to a connection error code. Only code 0 sets _canShowReConnectionForm, shows the
        /// offline avatar and clears userLineState. For every code, all open FrmMultiAVChatTips
        /// windows are closed on the form's thread.
        /// </summary>
        private void _connection_OnConnectError(int p_error_code)
        {
            if (p_error_code == 0)
            {
                // Set outside the Invoke call, so the flag is raised even if the avatar update
                // below throws and is only logged.
                _canShowReConnectionForm = true;

                this.Invoke(new Action(() =>
                {
                    try
                    {
                        // The Offline_70 variant of the user's custom avatar replaces the header
                        // panel's background, and Refresh repaints it at once.
                        Image img = Business.CustomEffigy.CustomEffigyManager.GetInstance().GetCustomEffigyImage(_UserInfo, Business.CustomEffigy.CustomEffigyType.Offline_70);
                        panelHeadImg.BackgroundImage = img;

                        panelHeadImg.Refresh();
                        // While userLineState is false, toolDownSettings_Click refuses to open the
                        // settings form and shows the offline warning instead.
                        userLineState = false;
                    }
                    catch (NullReferenceException nex)
                    {
                        NLog.Loger.Error(nex);
                    }
                    catch (Exception err)
                    {
                        NLog.Loger.Error("frmMain-OnConnectError", err);
                    }
                }));
            }

            this.Invoke(new Action(() =>
            {
                // Copied into an array first, because closing a form removes it from
                // Application.OpenForms, and changing that collection while enumerating it would
                // fail.
                FrmMultiAVChatTips[] wins = (from win in Application.OpenForms.OfType<FrmMultiAVChatTips>()
                                             select win).ToArray();

                if (wins != null)
                {
                    for (int i = 0; i < wins.Count(); i++)
                    {
                        wins[i].Close();
                    }
                }
            }));
        }

        /// <summary>
        /// Runs after a reconnect. It compares the locally configured companies with the ones the
        /// server reports as friends of the user's company. It may restart the interconnection for
        /// one company that is missing, and then it refreshes the online state on the form's
        /// thread. Any exception is logged, and in that case the state refresh is skipped.
        /// </summary>
        private void OnReConnectOk(XMPPConnection p_conn, long pSeconds)
        {
            try
            {
                var friendsCompany = Config.Server.GetFriendsCompany(IMPPManager.Instance.UserInfo.CompanyID);
                List<string> hyCompanyIds = friendsCompany == null ? null : friendsCompany.Select(n => n.ID).ToList();
                // Except removes duplicate IDs. When the server result is null, it is replaced by
                // an empty list, so every local company ends up in the difference.
                List<string> diffCompanyIds = Config.Companys.Select(n => n.ID).ToList().Except(hyCompanyIds ?? new List<string>()).ToList();

                bool isOneComp;
                // A null server result leaves hyCompanyIds null and is handled here.
                if (hyCompanyIds == null)//方法GetFriendsCompany服务器没返回结果
                {
                    isOneComp = false;
                }
                else
                {
                    // A non-null but empty server list counts as a single-company setup. For
                    // example, if the server returns [] and the local list is [A, B], the
                    // difference is [A, B], yet nothing is restarted.
                    isOneComp = (hyCompanyIds.Count == 0);
                }

                // The interconnection is restarted only for the first locally configured company
                // that the server did not list. It does not happen when the server returned an
                // empty company list.
                if (diffCompanyIds.Any() && !isOneComp)
                {
                    // Example: local [A, B, C] and server [A, B] give a difference of [C], so C is
                    // restarted. A null server result gives [A, B, C], and A is restarted.
                    this.InterConnectionManager_Restart(diffCompanyIds.FirstOrDefault());
                }

                // UpdateStateOnLine is invoked through the UserStateOnLine delegate, so the
                // online-state controls change on the form's thread.
                this.Invoke(new UserStateOnLine(UpdateStateOnLine));
            }
            catch (NullReferenceException nex)
            {
                NLog.Loger.Error(nex);
            }
            catch (Exception err)
            {
                NLog.Loger.Error("frmMain-OnReConnectOk", err);
            }
        }
        #endregion

        #region 设置...
        /// <summary>
        /// Lets the user pick an image and applies it, stretched, as the background of open forms
        /// named frmMain, frmDock or frmMDIParents. One Bitmap instance is shared by all of them.
        /// Cancelling the dialog changes nothing.
        /// </summary>
        private void qqButton1_Click(object sender, EventArgs e)
        {
            // The first filter entry accepts all five image extensions together. Each later entry
            // narrows the choice to one type.
            openFileDialog1.Filter = "文件(*.gif *.jpeg *.jpg *.bmp *.png)|*.gif;*.jpeg;*.jpg;*.bmp;*.png|gif(*.gif)|*.gif|jpeg(*.jpeg)|*.jpeg|jpg(*.jpg)|*.jpg|bmp(*.bmp)|*.bmp|png(*png)|*.png";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                Bitmap bitMap = new Bitmap(openFileDialog1.FileName);
                // Forms are matched by their Name string, not by their type, so a form with a
                // different Name keeps its background.
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Name == "frmMain")
                    {
                        form.BackgroundImage = bitMap;
                        form.BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    else if (form.Name == "frmDock")
                    {
                        form.BackgroundImage = bitMap;
                        form.BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    else if (form.Name == "frmMDIParents")
                    {
                        form.BackgroundImage = bitMap;
                        form.BackgroundImageLayout = ImageLayout.Stretch;
                    }
                }
            }
            openFileDialog1.Dispose();
        }
        #endregion

        private void frmMain_SysBottomClick(object sender, SysButtonEventArgs e)
        {

        }

        #region 托盘事件...
        /// <summary>
        /// A double-click with the right button is ignored. Any other button shows and activates
        /// the main window, but only when a message notifier exists and is not showing a newly
        /// opened message.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                return;
            else
            {
                if (messageNotify != null && !messageNotify.isNewMessageOpen)
                {
                    bool hasVisible = this.Visible;
                    this.Show();

                    if (this.WindowState == FormWindowState.Maximized && !hasVisible)// 避免最大化后，由于调用 this.Show() 导致的任务栏顺序改变
                    {
                        this.WindowState = FormWindowState.Normal;
                        this.WindowState = FormWindowState.Maximized;
                    }

                    this.Activate();
                    //从消息弹窗中打开时
                    if (this.Location.Y == (this.Height - 6) * -1)
                    {
                        // The check matches a Y of -(Height - 6), the position this comment's case
                        // refers to. For example, a height of 600 gives Y -594, and the form is
                        // then moved down to Y 10 with its X unchanged.
                        this.Location = new Point(this.Location.X, 10);
                    }
                }
            }
        }
        #endregion
        #region 系统设置菜单事件...
        private void menuSwitchUser_Click(object sender, EventArgs e)
        {
            // 解决登录界面之前保存的自动登录变成取消无法重置的问题
            LoginInfo logInfo = Config.LoginInfo;
            // The login info is saved only when auto-login was on, and it is saved with auto-login
            // turned off for the next logon.
            if (logInfo.AutoLogin)
            {
                logInfo.AutoLogin = false;
                Config.SaveLoginInfo(logInfo, true);
            }

            // Set before Close so that the code handling the form's closing reads ReLogon.
            _Quit_Type = QuitType.ReLogon;
            this.Close();
        }

        /// <summary>
        /// Edits the current shared model in place into the plain online status (Status 0,
        /// StatusAnswer 0) rather than replacing it, and then publishes 在线.
        /// </summary>
        private void menuMyState1_Click(object sender, EventArgs e)
        {
            StatusManage.GetInstance().userStatusModel.StatusName = "在线";
            StatusManage.GetInstance().userStatusModel.Status = 0;
            StatusManage.GetInstance().userStatusModel.StatusAnswer = 0;
            IMPPManager.Instance.GetUserStatusManager().SetStatus("在线");
        }

        /// <summary>
        /// Makes the stored entry whose Id is leave the current model and sets the away status. If
        /// no entry has that Id, nothing changes.
        /// </summary>
        private void menuMyState2_Click(object sender, EventArgs e)
        {
            List<Model.ChatRecord.UserStatusModel> stausList = StatusManage.GetInstance().StatusGet();

            foreach (Model.ChatRecord.UserStatusModel item in stausList)
            {
                if (item.Id == "leave")
                {
                    StatusManage.GetInstance().userStatusModel = item;
                    // Only this path clears IsPermitAutoChangeUserState. The tray status items
                    // further down leave it as it is.
                    IMPPManager.Instance.IsPermitAutoChangeUserState = false;
                    IMPPManager.Instance.GetUserStatusManager().SetStatus("离开", "离开");
                }
            }
        }

        /// <summary>
        /// The settings form receives the user info and then this form as its parameter list.
        /// toolDownSettings_Click builds the same list.
        /// </summary>
        private void menuSettings_Click(object sender, EventArgs e)
        {
            List<object> param = new List<object>();
            param.Add(_UserInfo);
            param.Add(this);
            CommMethod.OpenForm(OpenFormType.Settings, OpenFormLocation.PopupNotModal, "", param);
        }

        private void menuNewFunction_Click(object sender, EventArgs e)
        {
            // frmNewFunction is one shared instance. The same instance is shown automatically
            // after delayed loading when it has images.
            Forms.frmNewFunction.GetInstance().Show();
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            CommMethod.OpenForm(OpenFormType.About, OpenFormLocation.PopupNotModal);
        }
        #endregion       

        #region 工具下菜单事件...
        /// <summary>
        /// Rebuilds the system dropdown every time it is clicked. It clears the items, adds the
        /// fixed items, puts any plugin-provided items between the two fixed groups, refreshes the
        /// lock hotkey text, and shows the menu above the toolbar.
        /// </summary>
        private void toolDownSystem_Click(object sender, EventArgs e)
        {
            mainMenu.Items.Clear();

            // With plugin items, they follow menuConsole behind an extra separator. With none, the
            // two fixed groups meet directly at toolStripSeparator2.
            if (UtilsPlugin.NotifuIconContextMenuItems != null && UtilsPlugin.NotifuIconContextMenuItems.Count > 0)
            {
                mainMenu.Items.AddRange(new ToolStripItem[] { 
                    menuSwitchUser,
                    toolStripSeparator1,
                    ToolStripMenuItem,
                    menuSettings, 
                    menuMailInvitation,
                menuConsole });
                mainMenu.Items.Add(new ToolStripSeparator());
                // A ToolStripItem has one owner at a time, so adding the plugin items here takes
                // them out of the tray menu, which adds the same list when it opens. Rebuilding on
                // each open puts them back where they are needed.
                mainMenu.Items.AddRange(UtilsPlugin.NotifuIconContextMenuItems.ToArray());
                mainMenu.Items.AddRange(new ToolStripItem[] { 
                toolStripSeparator2, 
                menuNewFunction, 
                menuDataRecovery, 
                menuAbout,
                menuLock, 
                menuExit });
            }
            else
            {
                mainMenu.Items.AddRange(new ToolStripItem[] { 
                    menuSwitchUser,
                    toolStripSeparator1,
                    ToolStripMenuItem,
                    menuSettings, 
                    menuMailInvitation,
                menuConsole,
                toolStripSeparator2, 
                menuNewFunction, 
                menuDataRecovery, 
                menuAbout,
                menuLock, 
                menuExit });
            }

            // 锁定快捷键名称
            menuLock.Text = "锁定 Ctrl+Alt+" + ConfigSystemManager.GetSettingsInstance.LockShotHotKey;

            // The point (3, 1) is relative to skinToolStrip1, and the menu grows upward and to the
            // right from it.
            mainMenu.Show(skinToolStrip1, new Point(3, 1), ToolStripDropDownDirection.AboveRight);
        }
        /// <summary>
        /// 退出事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuExit_Click(object sender, EventArgs e)
        {
            // Exit is refused while the portal process is running, and the user is told to close
            // that first.
            if (MvpLogin.PortalProcessExist())
            {
                MessageBoxEx.Show("因即时通讯门户客服在线为您服务，所以须退出门户后，才能退出即时通讯。");
                return;
            }
            // Chat positions and the main window's location, state and size are saved first. When
            // chat recovery is enabled, bgwWorkGroupRoster_RunWorkerCompleted restores them at the
            // next start.
            ChatRecoverManager.ChangChatListLocation();
            ChatRecoverManager.WriteFromMainLocation(this.Location, this.WindowState, this.Size);

            SaveFrmMainSize();//保存上一次的窗体大小信息
            OnFrmClosedEvent();
            // The environment exits last, after the sizes are saved and the closed event is
            // raised.
            ImppEnvironment.Instance.Exit();
        }

        private void menuLock_Click(object sender, EventArgs e)
        {
            // Same action as the Ctrl+Alt lock hotkey, whose key is shown in the menu text.
            // menuRunLock_Click does the same from the tray.
            HotKeyManager.SysLock();
        }

        /// <summary>
        /// 由于启动时，i-Sphere可能需要加载，可能会耗时，因此会在线程中执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuStartRaldeRia_Click(object sender, EventArgs e)
        {
            // The task is not awaited, so the click returns at once and any exception stays inside
            // the task.
            Task.Factory.StartNew(() =>
            {
                RaldeRiaManage.FindIMPPRaldeRia(this.Text, true);
            });
        }
        /// <summary>
        /// 打开修改密码窗口...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // OpenWindow may return null, so BringToFront runs only when a window came back.
            FrmChangePassword frmCp = FrmChangePassword.OpenWindow();
            if (frmCp != null)
                frmCp.BringToFront();
        }
        #endregion
        #region 搜索联系人...
        /// <summary>
        /// Opens the contact search with the same parameter list as settings. Errors are logged
        /// instead of reaching the click handler.
        /// </summary>
        private void toolDownSearch_Click(object sender, EventArgs e)
        {
            try
            {
                List<object> param = new List<object>();
                param.Add(_UserInfo);
                param.Add(this);
                CommMethod.OpenForm(OpenFormType.FindContact, OpenFormLocation.PopupNotModal, "", param);
            }
            catch (NullReferenceException nex)
            {
                NLog.Loger.Error(nex);
            }
            catch (Exception err)
            {
                NLog.Loger.Error(err);
            }
        }
        #endregion

        private void toolDownSettings_Click(object sender, EventArgs e)
        {
            // userLineState is cleared by a connection error with code 0, and a warning is shown
            // instead while it is false.
            if (userLineState)
            {
                List<object> param = new List<object>();
                param.Add(_UserInfo);
                param.Add(this);
                CommMethod.OpenForm(OpenFormType.Settings, OpenFormLocation.PopupNotModal, "", param);
            }
            else
            {
                MessageBoxEx.Show("您已经处于离线状态，请先登录再使用系统设置！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void toolDownMessage_Click(object sender, EventArgs e)
        {
            try
            {
                // The message viewer is created lazily and kept on IMPPManager, so later clicks
                // reuse it.
                if (IMPPManager.Instance.frmMsgView == null)
                {
                    IMPPManager.Instance.frmMsgView = new Business.MessageManage.WindowForm.frmMsgView();
                }

                // Each click resets TypeArray to the last clicked message source plus an empty
                // string, then restores the window from minimized and brings it to the front.
                IMPPManager.Instance.frmMsgView.TypeArray = new string[] { IMPPManager.Instance.oldClickMsgSource, "" };
                IMPPManager.Instance.frmMsgView.Show();
                IMPPManager.Instance.frmMsgView.WindowState = FormWindowState.Normal;
                IMPPManager.Instance.frmMsgView.BringToFront();
            }
            catch (NullReferenceException nex)
            {
                NLog.Loger.Error(nex);
            }
            catch (Exception err)
            {
                NLog.Loger.Error(err);
            }
        }
        private void toolDownOpenBusiness_Click(object sender, EventArgs e)
        {
            // LocationForm(false) is the counterpart of the LocationForm(true) call made when a
            // plugin asks to start.
            LocationForm(false);
        }

        private void menuOnLine_ShowMain_Click(object sender, EventArgs e)
        {
            this.Show();
            this.Activate();
        }

        private void menuOnLine_Exit_Click(object sender, EventArgs e)
        {
            // Set before Close so that the closing code can tell a tray-menu close apart from
            // other closes.
            isClickCloseButton = true;//右下角点击关闭
            this.Close();
        }

        private void menuOnLine_About_Click(object sender, EventArgs e)
        {
            CommMethod.OpenForm(OpenFormType.About, OpenFormLocation.PopupNotModal);
        }

        private void menuRunLock_Click(object sender, EventArgs e)
        {
            HotKeyManager.SysLock();
        }

        /// <summary>
        /// Handles the fixed 离开 item and every custom status item. It first tries a manual
        /// reconnect, then reads the status model from the item's Tag. For Status 0 or 1 it makes
        /// that model current and publishes its name with the online or away category. Any other
        /// Status changes only the connection attempt.
        /// </summary>
        private void ItemClick(object sender, EventArgs e)
        {
            ManualReConn();

            ToolStripMenuItem item = sender as ToolStripMenuItem;
            Model.ChatRecord.UserStatusModel userStatus = new Model.ChatRecord.UserStatusModel();
            userStatus = (Model.ChatRecord.UserStatusModel)item.Tag;
            if (userStatus.Status == 0)
            {
                StatusManage.GetInstance().userStatusModel = userStatus;
                IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatus.StatusName, "在线");
            }
            if (userStatus.Status == 1)
            {
                StatusManage.GetInstance().userStatusModel = userStatus;
                IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatus.StatusName, "离开");
            }
            // The tray menu is closed explicitly once a status has been chosen.
            menuRunState.Close();
        }
        /// <summary>
        /// Unlike ItemClick, it does not replace the model but edits the current one into the plain
        /// online status after trying to reconnect.
        /// </summary>
        private void OnlineItem_Click(object sender, EventArgs e)
        {
            ManualReConn();

            StatusManage.GetInstance().userStatusModel.StatusName = "在线";
            StatusManage.GetInstance().userStatusModel.Status = 0;
            StatusManage.GetInstance().userStatusModel.StatusAnswer = 0;
            IMPPManager.Instance.GetUserStatusManager().SetStatus("在线", "在线");
        }
        /// <summary>
        /// Sets StatusAnswer to 1 for the tagged status, both through SetStatusAnswer by Id and on
        /// the model itself. It then republishes the status when its Status is 0 or 1.
        /// </summary>
        private void InformationItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            Model.ChatRecord.UserStatusModel userStatus = new Model.ChatRecord.UserStatusModel();
            userStatus = (Model.ChatRecord.UserStatusModel)item.Tag;
            StatusManage.GetInstance().SetStatusAnswer(userStatus.Id, 1);
            userStatus.StatusAnswer = 1;
            // When its Information equals the current model's, the tagged model becomes current
            // even if its Status is neither 0 nor 1.
            if (userStatus.Information == StatusManage.GetInstance().userStatusModel.Information)
            {
                StatusManage.GetInstance().userStatusModel = userStatus;
            }
            if (userStatus.Status == 0)
            {
                StatusManage.GetInstance().userStatusModel = userStatus;
                IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatus.StatusName, "在线");
            }
            if (userStatus.Status == 1)
            {
                StatusManage.GetInstance().userStatusModel = userStatus;
                IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatus.StatusName, "离开");
            }
        }
        /// <summary>
        /// Same steps as InformationItem_Click, but StatusAnswer is set to 0 instead of 1.
        /// </summary>
        private void NoFollowItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            Model.ChatRecord.UserStatusModel userStatus = new Model.ChatRecord.UserStatusModel();
            userStatus = (Model.ChatRecord.UserStatusModel)item.Tag;
            StatusManage.GetInstance().SetStatusAnswer(userStatus.Id, 0);
            userStatus.StatusAnswer = 0;
            if (userStatus.Information == StatusManage.GetInstance().userStatusModel.Information)
            {
                StatusManage.GetInstance().userStatusModel = userStatus;
            }
            if (userStatus.Status == 0)
            {
                StatusManage.GetInstance().userStatusModel = userStatus;
                IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatus.StatusName, "在线");
            }
            if (userStatus.Status == 1)
            {
                StatusManage.GetInstance().userStatusModel = userStatus;
                IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatus.StatusName, "离开");
            }
        }
        private void EditItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            Model.ChatRecord.UserStatusModel userStatus = new Model.ChatRecord.UserStatusModel();
            // Opens the status editor for the model held in the clicked item's Tag.
            Business.OnlineState.FrmOnlineState.UpdateWindow((Model.ChatRecord.UserStatusModel)item.Tag);
        }
        /// <summary>
        /// Rebuilds the tray menu on every open. The fixed 在线 and 离开 items come first, and each
        /// custom status is placed directly after the fixed item with the same Status. The current
        /// state is marked with (当前). After that come any plugin items and the fixed tail, which
        /// includes the assistant item only when the config enables it.
        /// </summary>
        private void menuRunState_Opening(object sender, CancelEventArgs e)
        {
            menuRunLock.Text = "锁定 Ctrl+Alt+" + ConfigSystemManager.GetSettingsInstance.LockShotHotKey;

            menuRunState.Items.Clear();
            List<Model.ChatRecord.UserStatusModel> stausList = StatusManage.GetInstance().StatusGet();
            // The list is reversed because each status is inserted right after its fixed item,
            // which flips the order back. For example, stored online statuses [A, B] are walked as
            // B, A and shown as A, B.
            stausList.Reverse();

            string stateName = string.Empty;
            // stateName stays empty when there is no current model, which switches off the name
            // match further down.
            if (StatusManage.GetInstance().userStatusModel != null)
            {
                stateName = StatusManage.GetInstance().userStatusModel.StatusName;
            }
            // With no stored statuses, neither 在线 nor 离开 is added, and the menu holds only the
            // fixed tail.
            if (stausList.Count > 0)
            {
                ToolStripMenuItem onlineItem = new ToolStripMenuItem();
                onlineItem.Text = "在线";
                onlineItem.Image = Business.ResourceManage.ResManager<Image>.Resource("status_online");
                onlineItem.ImageScaling = ToolStripItemImageScaling.None;
                onlineItem.Click += new EventHandler(OnlineItem_Click);
                menuRunState.Items.Add(onlineItem);

                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Text = "离开";
                menuItem.Image = Business.ResourceManage.ResManager<Image>.Resource("status_away");
                menuItem.ImageScaling = ToolStripItemImageScaling.None;
                menuItem.Click += new EventHandler(ItemClick);
                menuRunState.Items.Add(menuItem);

                foreach (Model.ChatRecord.UserStatusModel status in stausList)
                {
                    ToolStripMenuItem statusItem = new ToolStripMenuItem();
                    statusItem.Text = status.StatusName;
                    statusItem.Tag = status;
                    statusItem.Click += new EventHandler(ItemClick);
                    statusItem.ImageScaling = ToolStripItemImageScaling.None;
                    // The leave entry gets no item of its own. Its model goes on the fixed 离开
                    // item's Tag, so clicking 离开 passes that model to ItemClick.
                    if (status.Id == "leave")
                    {
                        //离开状态————不可编辑
                        menuItem.Tag = status;
                        AddToolStripMenuItem(menuItem, status);
                    }
                    else
                    {
                        //可编辑状态
                        if (status.Status == 0)
                        {
                            statusItem.Image = Business.ResourceManage.ResManager<Image>.Resource("status_online");
                            menuRunState.Items.Insert(menuRunState.Items.IndexOf(onlineItem) + 1, statusItem);
                        }
                        else if (status.Status == 1)
                        {
                            statusItem.Image = Business.ResourceManage.ResManager<Image>.Resource("status_away");
                            menuRunState.Items.Insert(menuRunState.Items.IndexOf(menuItem) + 1, statusItem);
                        }
                        AddToolStripMenuItem(statusItem, status);
                    }
                    // A custom item is marked current only when both its name and its Status match
                    // the current model.
                    if (stateName != "" && stateName == status.StatusName && status.Status == StatusManage.GetInstance().userStatusModel.Status)
                    {
                        statusItem.Text = statusItem.Text + "(当前)";
                    }
                    // This check sits inside the loop, so 在线 is marked only when at least one
                    // stored status exists.
                    if (stateName == "在线" || stateName == null)
                    {
                        onlineItem.Text = "在线(当前)";
                    }
                    // 离开 is marked only when some stored status has Status 1 and the current
                    // model's Status is also 1.
                    if (stateName == "离开" && status.Status == 1 && status.Status == StatusManage.GetInstance().userStatusModel.Status)
                    {
                        menuItem.Text = "离开(当前)";
                    }
                }
            }

            // Any exception from reading the config is swallowed and leaves the assistant entry
            // hidden.
            bool RaldeRiaAssistantEnable = false;
            try
            {
                RaldeRiaAssistantEnable = Config.BaseConfig.RaldeRiaAssistantEnable();
            }
            catch
            {

            }

            // Both paths add a separator, About, Show Main, Separator3, Lock and Exit. Plugin
            // items, if any, come before them, and menuStartRaldeRia goes before Exit only when it
            // is enabled.
            if (UtilsPlugin.NotifuIconContextMenuItems != null && UtilsPlugin.NotifuIconContextMenuItems.Count > 0)
            {
                menuRunState.Items.Add(new ToolStripSeparator());
                menuRunState.Items.AddRange(UtilsPlugin.NotifuIconContextMenuItems.ToArray());

                if (RaldeRiaAssistantEnable)
                {
                    menuRunState.Items.AddRange(new ToolStripItem[] { 
                        new ToolStripSeparator(),
                    menuOnLine_About, 
                    menuOnLine_ShowMain, 
                    Separator3, 
                    menuRunLock,
                    menuStartRaldeRia ,
                    menuOnLine_Exit });
                }
                else
                {
                    menuRunState.Items.AddRange(new ToolStripItem[] { 
                        new ToolStripSeparator(),
                    menuOnLine_About, 
                    menuOnLine_ShowMain, 
                    Separator3, 
                    menuRunLock,
                    menuOnLine_Exit });
                }
                // Returns early so the tail items are not added a second time below.
                return;
            }

            ToolStripSeparator separator = new ToolStripSeparator();
            if (RaldeRiaAssistantEnable)
            {
                menuRunState.Items.AddRange(new ToolStripItem[] { 
                separator,
                    menuOnLine_About, 
                    menuOnLine_ShowMain, 
                    Separator3, 
                    menuRunLock,
                    menuStartRaldeRia ,
                    menuOnLine_Exit });
            }
            else
            {
                menuRunState.Items.AddRange(new ToolStripItem[] { 
                separator,
                menuOnLine_About, 
                menuOnLine_ShowMain, 
                Separator3, 
                menuRunLock,
                menuOnLine_Exit });
            }
        }
        #region 主窗口拖动...
        private void skinToolStrip1_MouseDown(object sender, MouseEventArgs e)
        {
            // The toolbar, the title label and the service phone label all start a window drag
            // through MouseDownUpdateForm.
            MouseDownUpdateForm(this, e);
        }

        private void skinLabel1_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownUpdateForm(this, e);
        }

        private void skinLabelServiceTel_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownUpdateForm(this, e);
        }

        private void linkLabelService_MouseClick(object sender, MouseEventArgs e)
        {
            XMPPConnection conn = IMPPManager.Instance.Connection;
            // The service JID is serviceAccount, an @, and the HTTP file server's domain. The chat
            // manager returns the one-to-one chat for that JID, and the chat is then shown.
            string serviceUser = serviceAccount + "@" + Config.ServerInfo.HTTPFileServer.Domain;
            Chat chat = IMPPManager.Instance.P2PChatManager.GetChat(conn, serviceUser, null, null);
            UtilsForm.ShowChatFrmLevel(chat, false);
        }
        #endregion
        #region 延迟绑定或初始化...

        /// <summary>
        /// Runs after the delay worker finishes. It reveals the signature bar, the quick start bar
        /// and the fuzzy search, then shows the new-features window only on its first showing and
        /// when it has at least one image.
        /// </summary>
        private void backgroundWorkerDelay_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ucSignature.Visible = true;
            ucQuickStartBar.Visible = true;
            ucFuzzyQuery1.Visible = true;

            NLog.Loger.Debug("延迟显示部分控件");

            // 加载后显示新特性
            Forms.frmNewFunction frmNewF = Forms.frmNewFunction.GetInstance();
            if (frmNewF.IsFirst &&
                frmNewF.ImageList != null &&
                frmNewF.ImageList.Count > 0)
            {
                frmNewF.Show();
            }

            NLog.Loger.Debug("新特性判断");
        }
        #endregion

        private void notifyIcon_MouseMove(object sender, MouseEventArgs e)
        {
            // Hovering over the tray icon reopens the stacked-notification window when it holds
            // information and is hidden.
            if (_frmStacking.HasInfomation() && !_frmStacking.Visible)
            {
                _frmStacking.ShowWindow();
            }
        }

        /// <summary>
        /// Handles a plugin's start request. If the plugin's window asks to follow moves, its
        /// handle is recorded, and any error while doing so is ignored. Unless CheckMVPVersion
        /// stops it, the main window is then shown and laid out.
        /// </summary>
        private void frmMain_AskStartPlugin(object sender, PluginManagerEventArgs e)
        {
            try
            {
                if (e.FrmMain != null && e.FrmMain.RegWindowMoveEvent == true)//绑定1个窗体的列表，随移动右窗体
                {
                    if (m_WindowMoveListeners == null)
                    {
                        // The listener list is created on first use, and each request that asks
                        // for it appends another handle.
                        m_WindowMoveListeners = new List<nint>();
                    }
                    m_WindowMoveListeners.Add(e.FrmMain.Handle);
                }
            }
            catch
            {

            }

            // When CheckMVPVersion returns true, the request ends before the window is shown or
            // activated.
            if (CheckMVPVersion())
            {
                return;
            }

            if (!this.Visible)
            {
                this.Show();
            }

            // If the right panel is already visible, the window is only activated. Otherwise
            // LocationForm(true) lays out the form before activation.
            if (panelRightVisible)
            {
                this.Activate();
                return;
            }
            else
            {
                panelRightVisible = false;
                LocationForm(true);
            }
            this.Activate();
        }

        /// <summary>
        /// Fills the app panel, the plugin tabs and the quick start bar once the plugin manager
        /// reports that initialization has completed.
        /// </summary>
        private void frmMain_PluginManagerInitCompleted(object sender, EventArgs e)
        {
            //界面初始化内置应用
            ucAppStore1.InitAppPanel();

            //界面初始化内置标签
            ucPluginTabControl1.InitTabControl();

            //界面初始化快速入口
            ucQuickStartBar.InitQuickStartBar();

            PluginLog.CommonLog("初始化主界面");
        }

        private void frmMain_PluginManagerInitFail(object sender, PluginManagerExceptionEventArgs e)
        {
            // The failure update goes through Invoke so it runs on the form's thread. The app
            // store is set to its error state and keeps the exception.
            this.Invoke(new Action(() =>
            {
                ucAppStore1.Status = PluginFormStatus.Error;
                ucAppStore1.InitFailException = e.exc;
            }));
        }

        /// <summary>
        /// Runs after the work-group roster worker finishes, and an error from the worker is only
        /// logged. It then restores saved chat windows or clears their saved info, depending on the
        /// setting. It also opens a reserved room passed from login and may start a font download.
        /// </summary>
        private void bgwWorkGroupRoster_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Loger.Error(e.Error);
            }

            #region 恢复聊天位置...
            if (ConfigSystemManager.GetSettingsInstance.IsRecoverChat)
            {
                ChatRecoverManager.RecoverPosition();
            }
            else
            {
                ChatRecoverManager.ClearSaveChatInfo();
            }
            #endregion

            #region 登录后打开房间...

            if (IMPPManager.Instance.fromLoginInfo != null && !String.IsNullOrEmpty(IMPPManager.Instance.fromLoginInfo.reserverID))
            {
                string conserver = @"@conference." + IMPPManager.Instance.UserInfo.Domain;
                // A reserverID without @ is a bare room name. It gets @conference. plus the user's
                // domain appended, while a full JID is used unchanged.
                string roomJID = IMPPManager.Instance.fromLoginInfo.reserverID.Contains("@") ? IMPPManager.Instance.fromLoginInfo.reserverID : IMPPManager.Instance.fromLoginInfo.reserverID + conserver;
                XMPPConnection conn = IMPPManager.Instance.Connection;
                // The room is fetched from the multi-user chat manager with RESERVED as the fourth
                // argument, then shown like any chat window.
                ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(conn, roomJID, null, "RESERVED");
                UtilsForm.ShowChatFrmLevel(chatRoom, false);
            }
            #endregion

            // 安装字体
            try
            {
                // Folds Major and Minor into one float. For example, 5 and 1 give 5.1, and 6 and 1
                // give 6.1.
                float OSVersion = System.Environment.OSVersion.Version.Major + System.Environment.OSVersion.Version.Minor / 10F;
                string fontDownLoadPath = Config.BaseConfig.GetFontDownLoadPath();
                // The font step runs only when that value equals 5.1 and a download path is
                // configured. Every exception in this block is swallowed.
                if (OSVersion == 5.1F && !string.IsNullOrEmpty(fontDownLoadPath))
                {
                    InstalledFontCollection fontCollection = new InstalledFontCollection();
                    // Creating FontDownLoad is the whole action here, and it happens only when no
                    // installed family is named 微软雅黑.
                    if (fontCollection.Families.Where(f => f.Name == "微软雅黑").ToList().Count < 1)
                    {
                        FontDownLoad fontDownLoad = new FontDownLoad();
                    }
                }
            }
            catch { }
        }
    }
}
