/*
 * Shows a contact's profile card beside a one-to-one chat and keeps its avatar in step with that
 * contact's presence. LoadUserInfo is the entry point: it records the signed-in user and the
 * contact, fills either the own-phone device layout or the normal profile fields, then subscribes
 * to the status cache entry for the contact's bare JID and applies it at once. Presence changes
 * flow through StatusChangedHandler to status_StatusChanged, which picks a status string and hands
 * it to SetCustomImage to choose the avatar; an away status also notifies the hosting chat form.
 * The Disposed handler removes the avatar, status, status-removed and nick-change subscriptions.
 * Clicks on the avatar, mobile number and email open the contact info window, the SMS plugin or
 * the mail plugin.
 */
using IMPP.UI;
using IMPP.Common;
using IMPP.Interface.Plugins;
using IMPP.UI.SkinControl;
using System;
using System.Windows.Forms;
using IMPP.Model;
using System.Drawing;

namespace IMPP.Client.Business.ChatManager
{
    public partial class UCUserInformation : UserControl
    {
        /// <summary>
        /// Signed-in user, taken from IMPPManager in LoadUserInfo; compared with the contact's JID
        /// to detect the own-device view.
        /// </summary>
        UserInfo myUserInfo;
        /// <summary>
        /// Contact being shown; set by LoadUserInfo and read by every handler, so handlers that run
        /// before it is set see null.
        /// </summary>
        UserInfo _otherUserInfo;
        /// <summary>
        /// Last form returned by the SMS plugin's SENDSHORTMESSAGE action.
        /// </summary>
        CCSkinMain frmSendMeg;
        /// <summary>
        /// Status cache entry this control is subscribed to; replaced when the cache drops and
        /// recreates the entry for this contact.
        /// </summary>
        com.vision.smack.status.StatusEntity status;
        /// <summary>
        /// Full, untruncated display name (roster remark or user name), used as the tooltip when
        /// the label text is shortened.
        /// </summary>
        private string _rosterRemarksText = string.Empty;
        /// <summary>
        /// 标识是否查看自己设备的资料
        /// </summary>
        private bool _isClientDevices = false;

        /// <summary>
        /// 构造
        /// </summary>
        public UCUserInformation()
        {
            // The designer colours are overwritten at runtime so every field matches the session's
            // background colour.
            InitializeComponent();
            panel1.BackColor = IMPPManager.SessionColor;
            swtxt_Duty.BackColor = IMPPManager.SessionColor;
            tbTel.BackColor = IMPPManager.SessionColor;
            tbMobile.BackColor = IMPPManager.SessionColor;
            tbEmail.BackColor = IMPPManager.SessionColor;
            rTxtBoxDeptName.BackColor = IMPPManager.SessionColor;
            picHeadImage.BackColor = IMPPManager.SessionColor;
            skinLine1.LineColor = IMPPManager.LineColor;
            //订阅好友自定义头像的事件
            IMPP.Client.Business.CustomEffigy.CustomEffigyManager.CustomEffigyPublicChanged += new IMPP.Client.Business.CustomEffigy.CustomEffigyChangedHandler(CustomEffigyManager_CustomEffigyChanged);
            // The custom-avatar event is static, so it must be unsubscribed when the control is
            // disposed or the manager keeps calling into a dead control.
            this.Disposed += new EventHandler(UCUserInformation_Disposed);
        }

        /// <summary>
        /// Undoes the subscriptions made in the constructor, LoadUserInfo, loadUserinfo and
        /// UCUserInformation_StatusRemoved; any exception is logged and swallowed so the remaining
        /// disposal is not interrupted.
        /// </summary>
        void UCUserInformation_Disposed(object sender, EventArgs e)
        {
            try
            {
                //取消好友自定义头像的事件
                IMPP.Client.Business.CustomEffigy.CustomEffigyManager.CustomEffigyPublicChanged -= CustomEffigyManager_CustomEffigyChanged;
                com.vision.smack.status.StatusCachePool.GetInstance().StatusRemoved -= new com.vision.smack.status.StatusRemovedDelegate(UCUserInformation_StatusRemoved);
                if (status != null)
                {
                    status.StatusChanged -= StatusChangedHandler;
                }
                // The nick-change handler was attached to the roster entry found the same way in
                // loadUserinfo, so the same lookup is used to detach it.
                com.vision.smack.MyRoster roster = IMPPManager.Instance.RosterManager.GetRosterByJid(_otherUserInfo.Jid);
                if (roster != null)
                {
                    roster.NickChanged -= new com.vision.smack.NickChangeHandler(myRoster_NickChanged);
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }
        /// <summary>
        /// 加载个人资料
        /// </summary>
        /// <param name="otherUserInfo"></param>
        public void LoadUserInfo(UserInfo otherUserInfo)
        {
            // Must be set before the device check and before any status callback, because
            // SetCustomImage compares against it.
            myUserInfo = IMPPManager.Instance.UserInfo;
            _otherUserInfo = otherUserInfo;
            if (_otherUserInfo != null)
            {
                // The own-device layout is used only when the contacts manager reports client
                // devices and the contact is the signed-in user.
                if (IMPP.Client.Business.RosterContacts.RosterContactsManager.IsClientDevices && otherUserInfo.Jid == myUserInfo.Jid)
                {
                    _isClientDevices = true;
                }
                if (_isClientDevices)
                {
                    loadMyDeviceInfo();
                }
                else
                {
                    loadUserinfo();
                }
                
                // Status is keyed by bare JID, so any resource part of the contact's JID is
                // dropped before the lookup.
                status = com.vision.smack.status.StatusCachePool.GetInstance().GetStatus(new com.vision.smack.Jid(_otherUserInfo.Jid).getBareJid());
                status.StatusChanged += new com.vision.smack.status.StatusNotifyHandler(StatusChangedHandler);
                // Calling the handler directly applies the current status immediately instead of
                // waiting for the first change notification.
                StatusChangedHandler(status);

                // Lets the control re-attach if the cache removes this contact's status entry and
                // a new one appears later.
                com.vision.smack.status.StatusCachePool.GetInstance().StatusRemoved += new com.vision.smack.status.StatusRemovedDelegate(UCUserInformation_StatusRemoved);
            }
        }

        /// <summary>
        /// Refreshes the name label when the roster nick changes, repeating the name and icon
        /// positioning done in loadUserinfo.
        /// </summary>
        void myRoster_NickChanged(com.vision.smack.MyRoster roster)
        {
            if (roster != null)
            {
                _rosterRemarksText = IMPP.Client.Business.RosterRemarks.RosterRemarksManager.GetRosterRemarksByJid(roster.Jid.getBareJid(), "");

                //联系人备注
                toolTipInfo.SetToolTip(lbl_UserName, _rosterRemarksText);
                // Each ampersand is doubled so the label shows it literally instead of taking it
                // as a mnemonic prefix; the text is then shortened with a trailing "...".
                this.lbl_UserName.Text = IMPP.Common.RegValue.CutByteString(_rosterRemarksText.Replace("&", "&&"), 7, "...");
                //重置位置
                this.lbl_UserName.Location = new System.Drawing.Point((this.panel1.Width - this.lbl_UserName.Width - 15) / 2, this.lbl_UserName.Location.Y);
                //联系人性别
                this.spnl_Sex.Location = new System.Drawing.Point(this.lbl_UserName.Location.X + this.lbl_UserName.Width - 2, this.spnl_Sex.Location.Y);
            }
        }
        /// <summary>
        /// 加载我的设备个人资料
        /// </summary>
        private void loadMyDeviceInfo()
        {
            // Own-device view: a fixed device image is shown and the avatar is disabled so it does
            // not open the profile window.
            picHeadImage.Image = IMPP.Client.Business.ResourceManage.ResManager<Image>.Resource("head_Info_device_offline_85");
            picHeadImage.Enabled = false;
            lbl_UserName.Text = "我的手机";
            // Centres the label under the 85-pixel avatar; with the designer values (avatar X 38,
            // label width 74) X becomes 38 + 2 + (85 - 74) / 2 = 45.
            lbl_UserName.Location = new Point(picHeadImage.Location.X+2 + (picHeadImage.Width - lbl_UserName.Width) / 2, lbl_UserName.Location.Y);
            // The three description labels replace all profile fields, which are hidden below.
            lblTop.Visible = true;
            lblMiddle.Visible = true;
            lblBottom.Visible = true;
            spnl_Sex.Visible = false;
            swtxt_Duty.Visible = false;
            tbTel.Visible = false;
            tbMobile.Visible = false;
            tbEmail.Visible = false;
            rTxtBoxDeptName.Visible = false;
            lblDeptName.Visible = false;
            lblDuty.Visible = false;
            lblEmail.Visible = false;
            lblMobile.Visible = false;
            lblTel.Visible = false;
        }
        /// <summary>
        /// 加载个人资料
        /// </summary>
        private void loadUserinfo()
        {
            
            // Any value other than "女" (female), including null, gets the male icon.
            if (_otherUserInfo.Sex == "女")
            {
                this.spnl_Sex.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<Image>.Resource("userinfoshow_woman");
            }
            else
            {
                this.spnl_Sex.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<Image>.Resource("userinfoshow_man");
            }

            // A roster entry means the contact is on the signed-in user's list, so a remark is
            // used and nick changes are followed.
            com.vision.smack.MyRoster roster = IMPPManager.Instance.RosterManager.GetRosterByJid(_otherUserInfo.Jid);
            if (roster != null)
            {
                roster.NickChanged += new com.vision.smack.NickChangeHandler(myRoster_NickChanged);
                
                // The empty default means a contact with no stored remark gets an empty name
                // label.
                _rosterRemarksText = IMPP.Client.Business.RosterRemarks.RosterRemarksManager.GetRosterRemarksByJid(_otherUserInfo.Jid, "");
                //联系人昵称
                this.lbl_UserName.Text = IMPP.Common.RegValue.CutByteString(_rosterRemarksText.Replace("&", "&&"), 7, "...");
            }
            else
            {
                // Without a roster entry the profile name is used and no nick-change subscription
                // is made.
                _rosterRemarksText = _otherUserInfo.Name;
                //联系人昵称
                this.lbl_UserName.Text = IMPP.Common.RegValue.CutByteString(_rosterRemarksText.Replace("&", "&&"), 7, "...");
            }

            //重置位置
            this.lbl_UserName.Location = new System.Drawing.Point((this.panel1.Width - this.lbl_UserName.Width - 15) / 2, this.lbl_UserName.Location.Y);
            //联系人性别
            this.spnl_Sex.Location = new System.Drawing.Point(this.lbl_UserName.Location.X + this.lbl_UserName.Width - 2, this.spnl_Sex.Location.Y);

            //联系人职务
            this.swtxt_Duty.Text = IsRegistration(_otherUserInfo.Duty);
            //联系人电话
            this.tbTel.Text = IsRegistration(_otherUserInfo.Tel);
            //联系人手机
            this.tbMobile.Text = IsRegistration(_otherUserInfo.Mobile);
            //联系人邮箱
            if (IsRegistration(_otherUserInfo.Email).Length>30)
            {
                // Addresses longer than 30 characters keep their first 28 plus "...", so a
                // 40-character address becomes 31 characters.
                this.tbEmail.Text = IsRegistration(_otherUserInfo.Email).Substring(0, 28) + "...";
            }
            else
            {
                this.tbEmail.Text = IsRegistration(_otherUserInfo.Email);
            }

            // The email becomes a link only if the mail plugin is installed and an address is
            // registered.
            bool emailFlag = false;
            //判断是否安装邮件插件
            if (IMPP.Client.Core.Plugins.Manager.PluginManager.GetInstance().GetPlugin("plugins.emaillib") != null)
            {
                emailFlag = true;
            }
            //发送邮件
            if (this.tbEmail.Text == "未登记" || !emailFlag)
            {
                this.tbEmail.Font = new System.Drawing.Font("微软雅黑", 9F);
                this.tbEmail.Cursor = System.Windows.Forms.Cursors.Default;
                // Called on both branches because the email box height and the department position
                // depend on the final email text length.
                UpdateControlsLocation();
            }
            else
            {
                toolTipInfo.SetToolTip(tbEmail, "发送邮件");
                this.tbEmail.Cursor = System.Windows.Forms.Cursors.Hand;
                this.tbEmail.Click += new EventHandler(tbEmail_Click);
                this.tbEmail.MouseEnter += new EventHandler(tbEmail_MouseEnter);
                this.tbEmail.MouseLeave += new EventHandler(tbEmail_MouseLeave);
                UpdateControlsLocation();
            }
            
            // A tooltip with the full name is added only when the label text contains "..." after
            // its first character.
            if (this.lbl_UserName.Text.IndexOf("...") > 0)
            {
                toolTipInfo.SetToolTip(lbl_UserName, _rosterRemarksText);
            }
            //判断是否安装短信插件

            if (IMPP.Client.Core.Plugins.Manager.PluginManager.GetInstance().GetPlugin("Plugins.ShortMessage") != null)
            {
                //短信发送
                if (tbMobile.Text != "未登记")
                {
                    // Cursor and tooltip are set only for a registered number, while the handlers
                    // are wired regardless and check the text again themselves.
                    tbMobile.Cursor = System.Windows.Forms.Cursors.Hand;
                    toolTipInfo.SetToolTip(tbMobile, "发送短信");
                }
                this.tbMobile.Click += new EventHandler(picMobile_Click);
                this.tbMobile.MouseEnter += new EventHandler(picMobile_MouseEnter);
                this.tbMobile.MouseLeave += new EventHandler(picMobile_MouseLeave);
            }

            //单位
            this.rTxtBoxDeptName.Text = IsRegistration(_otherUserInfo.DeptName);
            //个性头像
            IMPP.Client.Business.CustomEffigy.CustomEffigyManager customEffigyManagerOffLine = new IMPP.Client.Business.CustomEffigy.CustomEffigyManager(_otherUserInfo, IMPP.Client.Business.CustomEffigy.CustomEffigyType.Offline_85);
            // A contact whose Id equals the configured customer CN always gets the online avatar;
            // everyone else starts with the offline one until the status handler runs.
            if (_otherUserInfo != null && Config.BaseConfig != null)
            {
                string CN = Config.BaseConfig.CustomerCN();
                if (!string.IsNullOrEmpty(CN) && CN == _otherUserInfo.Id)
                {
                    customEffigyManagerOffLine = new IMPP.Client.Business.CustomEffigy.CustomEffigyManager(_otherUserInfo, IMPP.Client.Business.CustomEffigy.CustomEffigyType.Online_85);
                }
            }
            picHeadImage.Image = customEffigyManagerOffLine.CustomEffigyImage;
        }

        /// <summary>
        /// 有备注调整控件位置
        /// </summary>
        private void UpdateControlsLocation()
        {
            // Emails over 15 characters get a two-line box (height 34) and push the department row
            // down to Y 274; shorter ones use one line (height 17) and Y 253.
            if (tbEmail.Text.Length > 15)
            {
                tbEmail.Height = 34;
                lblDeptName.Location = new Point(10, 274);
                rTxtBoxDeptName.Location = new Point(44, 274);
            }
            else
            {
                tbEmail.Height = 17;
                lblDeptName.Location = new Point(10, 253);
                rTxtBoxDeptName.Location = new Point(44, 253);
            }
                
        }

        /// <summary>
        /// The event fires for any user's custom avatar, so only a sender whose JID matches the
        /// shown contact triggers a refresh.
        /// </summary>
        void CustomEffigyManager_CustomEffigyChanged(object sender, Image args)
        {
            if (sender != null)
            {
                UserInfo newUserInfo = (UserInfo)sender;
                if (newUserInfo != null && _otherUserInfo != null && newUserInfo.Jid == _otherUserInfo.Jid)
                {
                    com.vision.smack.MyRoster roster = IMPPManager.Instance.RosterManager.GetRosterByJid(newUserInfo.Jid);
                    if (roster != null)
                    {
                        // Uses the roster entry's current presence to choose which avatar variant
                        // to load.
                        SetCustomImage(roster.Show);
                    }
                    else
                    {
                        // "away" has no case in SetCustomImage, so a contact without a roster
                        // entry gets the offline avatar.
                        SetCustomImage("away");
                    }
                }
            }
        }

        /// <summary>
        /// When the cache drops this contact's entry, a fresh one is fetched; if it exists it
        /// becomes the tracked status, is subscribed to and applied at once.
        /// </summary>
        void UCUserInformation_StatusRemoved(string jid)
        {
            if (jid.Equals(_otherUserInfo.Jid))
            {
                com.vision.smack.status.StatusEntity gs = com.vision.smack.status.StatusCachePool.GetInstance().GetStatus(new com.vision.smack.Jid(jid).getBareJid());
                if (gs != null)
                {
                    status = gs;
                    gs.StatusChanged += new com.vision.smack.status.StatusNotifyHandler(StatusChangedHandler);
                    StatusChangedHandler(gs);
                }
            }
            
            
        }
        /// <summary>
        /// 键接状态改变事件处理
        /// </summary>
        /// <param name="status"></param>
        private void StatusChangedHandler(com.vision.smack.status.StatusEntity status)
        {
            // Single entry point for status notifications, used both as the event handler and for
            // the immediate refresh.
            status_StatusChanged(status);
        }

        /// <summary>
        /// Maps a presence string to an avatar: "chat" gives online, "xa" gives leave, and anything
        /// else (including "away") gives offline; own-device view uses fixed device images instead
        /// of the custom avatar.
        /// </summary>
        private void SetCustomImage(string status)
        {
            //判断是否查看我的设备信息
            bool flag = false;
            // Recomputed here rather than read from _isClientDevices, with the same two
            // conditions.
            if (IMPP.Client.Business.RosterContacts.RosterContactsManager.IsClientDevices && _otherUserInfo.Jid == myUserInfo.Jid)
            {
                flag = true;
            }
            Image showImage = null;
            IMPP.Client.Business.CustomEffigy.CustomEffigyType type;
            switch (status)
            {
                case "chat":
                    //设备在线
                    if (myUserInfo.Jid == _otherUserInfo.Jid&&flag)
                    {
                        showImage = IMPP.Client.Business.ResourceManage.ResManager<Image>.Resource("head_Info_device_online_85");
                    }
                    type = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Online_85;
                    break;
                case "xa":
                    //设备离开
                    if (myUserInfo.Jid == _otherUserInfo.Jid&&flag)
                    {
                        showImage = IMPP.Client.Business.ResourceManage.ResManager<Image>.Resource("head_Info_device_leave_85");
                    }
                    type = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Leave_85;
                    break;
                default:
                    //设备离线
                    if (myUserInfo.Jid == _otherUserInfo.Jid&&flag)
                    {
                        showImage = IMPP.Client.Business.ResourceManage.ResManager<Image>.Resource("head_Info_device_offline_85");
                    } 
                    type = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Offline_85;
                    break;
            }
            // Outside the own-device view no fixed image was chosen, so the custom avatar of the
            // mapped type is loaded.
            if (showImage == null)
            {
                Image customImage = IMPP.Client.Business.CustomEffigy.CustomEffigyManager.GetInstance().GetCustomEffigyImage(_otherUserInfo, type);
                showImage = customImage;
            }
            // The configured customer CN overrides the status-based choice with the online avatar,
            // matching loadUserinfo.
            if (_otherUserInfo != null && Config.BaseConfig != null)
            {
                string CN = Config.BaseConfig.CustomerCN();
                if (!string.IsNullOrEmpty(CN) && CN == _otherUserInfo.Id)
                {
                    IMPP.Client.Business.CustomEffigy.CustomEffigyManager customEffigyManagerOffLine = new IMPP.Client.Business.CustomEffigy.CustomEffigyManager(_otherUserInfo, IMPP.Client.Business.CustomEffigy.CustomEffigyType.Online_85);
                    showImage = customEffigyManagerOffLine.CustomEffigyImage;
                }
            }
            // Status notifications may arrive off the UI thread, so the image is assigned through
            // Invoke when required.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { this.picHeadImage.Image = showImage; }));
            }
            else
            {
                this.picHeadImage.Image = showImage;
            }
            this.toolTipInfo.SetToolTip(this.picHeadImage, "查看联系人资料");
        }
        /// <summary>
        /// 联系人在线状态改变
        /// </summary>
        /// <param name="status"></param>
        private void status_StatusChanged(com.vision.smack.status.StatusEntity status)
        {
            // Own-device view reads the device status; otherwise the contact's presence status is
            // used.
            string show = string.Empty;
            if (_isClientDevices)
            {
                show = status.MyDeviceStatus;
            }
            else
            {
                show = status.Status;
            }
            
            if (_otherUserInfo != null)
            {
                // An empty status is shown as online ("chat").
                if (string.IsNullOrEmpty(show))
                {
                    SetCustomImage("chat");
                }
                else { SetCustomImage(show); }
            }
            // Only the exact string "away" notifies the hosting chat form; an empty status does
            // not.
            if (show == "away")
            {
                Business.ChatManager.SingleChat.frmP2PChat parentForm = (Business.ChatManager.SingleChat.frmP2PChat)this.ParentForm;
                if (parentForm != null)
                {
                    parentForm.OnOtherUserOffline();
                }
            }

        }

        /// <summary>
        /// 短信发送按钮单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picMobile_Click(object sender, EventArgs e)
        {
            // Only a left mouse click acts; clicks whose arguments are not mouse arguments are
            // ignored.
            MouseEventArgs mouseEvent = e as MouseEventArgs;
            if (mouseEvent != null)
            {
                if (mouseEvent.Button == MouseButtons.Left)
                {
                    if (tbMobile.Text != "未登记")
                    {
                        // Asks the SMS plugin for a send form for this contact; a null result
                        // means nothing is shown.
                        this.frmSendMeg = IMPP.Client.Core.Plugins.Manager.PluginManager.GetInstance().GetPlugin("Plugins.ShortMessage").DoUserAction("SENDSHORTMESSAGE", _otherUserInfo);
                        if (this.frmSendMeg != null)
                        {
                            // If a form of the same type is already open for this contact, it is
                            // brought forward instead of showing the new one.
                            IMPP.UI.CCSkinMain OpenP2P = CommMethod.GetOpenFormByP2P(this.frmSendMeg.GetType().FullName, _otherUserInfo);
                            if (OpenP2P == null)
                            {
                                frmSendMeg.ToUserInfo = _otherUserInfo;
                                this.frmSendMeg.Show();
                            }
                            else
                            {
                                OpenP2P.BringToFront();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 鼠标离开手机按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picMobile_MouseLeave(object sender, EventArgs e)
        {
            // Restores the regular font set on hover in picMobile_MouseEnter.
            tbMobile.Font = new System.Drawing.Font("微软雅黑", 9F);
        }

        /// <summary>
        /// 鼠标进入手机按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picMobile_MouseEnter(object sender, EventArgs e)
        {
            // The link styling (hand cursor, underline) is applied only when a number is
            // registered.
            if (tbMobile.Text != "未登记")
            {
                tbMobile.Cursor = System.Windows.Forms.Cursors.Hand;
                tbMobile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline);
            }
        }

        /// <summary>
        /// 鼠标离开邮箱文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbEmail_MouseLeave(object sender, EventArgs e)
        {
            tbEmail.Font = new System.Drawing.Font("微软雅黑", 9F);
        }

        /// <summary>
        /// 鼠标进入邮箱文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbEmail_MouseEnter(object sender, EventArgs e)
        {
            // Underline and hand cursor mark the email as a link while hovered; these handlers are
            // wired only when it is clickable.
            tbEmail.Cursor = System.Windows.Forms.Cursors.Hand;
            tbEmail.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline);
        }

        /// <summary>
        /// ”该用户还没有登记“字符串
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string IsRegistration(string name)
        {
            // Returns the input unchanged, or the placeholder "未登记" (not registered) for null,
            // empty, whitespace-only or any-case "null" input, or if checking throws.
            string isRegistration = "未登记";
            try
            {
                if (string.IsNullOrWhiteSpace(name) || name.ToUpper() == "NULL")
                {
                    isRegistration = "未登记";
                }
                else
                {
                    isRegistration = name;
                }
            }
            catch
            {
                isRegistration = "未登记";
            }
            return isRegistration;
        }

        /// <summary>
        /// 调用插件
        /// </summary>
        /// <param name="pluginName"></param>
        private void CallPlugin(string pluginName)
        {
            // Runs the plugin's SENDMAIL action for the contact and shows the returned form, if
            // any.
            UI.CCSkinMain ret = IMPP.Client.Core.Plugins.Manager.PluginManager.GetInstance().GetPlugin(pluginName).DoUserAction("SENDMAIL", _otherUserInfo);
            if (ret != null)
            {
                ret.Show();
            }
        }
        /// <summary>
        /// 鼠标单击邮箱事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbEmail_Click(object sender, EventArgs e)
        {
            // Only a left mouse click opens the mail plugin.
            MouseEventArgs mouseEvent = e as MouseEventArgs;
            if (mouseEvent != null)
            {
                if (mouseEvent.Button == MouseButtons.Left)
                {
                    CallPlugin("plugins.emaillib");
                }
            }
        }

        /// <summary>
        /// Single and double clicks both open the same profile window.
        /// </summary>
        private void imgMeShow_Click(object sender, EventArgs e)
        {
            ShowUserInfo();
        }

        private void imgMeShow_DoubleClick(object sender, EventArgs e)
        {
            ShowUserInfo();
        }

        /// <summary>
        /// 显示个人信息
        /// </summary>
        private void ShowUserInfo()
        {
            try
            {
                // One shared profile window is kept on IMPPManager and created on first use, so
                // repeated clicks reuse it.
                if (IMPPManager.Instance.frmLinkmainInfo == null)
                {
                    IMPPManager.Instance.frmLinkmainInfo = new frmLinkmainInfo();
                }
                IMPPManager.Instance.frmLinkmainInfo.UserJid = _otherUserInfo.Jid;
                // Editing is enabled only when the shown contact is the signed-in user.
                if (_otherUserInfo.Jid == IMPPManager.Instance.UserInfo.Jid)
                {
                    IMPPManager.Instance.frmLinkmainInfo.EditFlag = true;
                }
                else
                {
                    IMPPManager.Instance.frmLinkmainInfo.EditFlag = false;
                }

                IMPPManager.Instance.frmLinkmainInfo.Show();
                IMPPManager.Instance.frmLinkmainInfo.Activate();
            }
            catch (NullReferenceException ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }
    }
}
