/*
 * Manages the settings of one discussion room: its display name and whether new messages raise an
 * alert. GetInstance hands out the dialog. The constructor reads the stored alert choice from the
 * local discuss configuration and subscribes to the MucManager rename event. Load fetches the
 * server's room record on a worker task into GroupInformation. Save checks the name on a worker
 * thread, sends the edited record to the web service, rewrites the alert entry in the
 * configuration list and retitles a matching open chat window. GroupSetCallBack then stores
 * extension info and shows the result, so a save can only get past validation once
 * GroupInformation has been loaded.
 */
using com.vision.smack.muc;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Framework.Config;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq;
using Utilities.Lib.Base.NLog;
using System.Drawing;
using com.vision.smack.packet;

namespace IMPP.Client.Forms
{
    public class frmDiscussManage : CCSkinMain
    {
        /// <summary>
        /// The room whose settings are edited, set once in the constructor. Its JID name and domain
        /// key the local alert entry and the server query.
        /// </summary>
        private ChatRoom _chatRoom;
        /// <summary>
        /// The server's record for the room, assigned by GetGroupInfo on a worker thread. It stays
        /// null until that call returns, or for good if it throws. UpdateUserGroupSet edits it in
        /// place before sending it, and GroupSetCallBack passes it on to SaveGroupExtendInfo.
        /// </summary>
        private MucInfoDTO GroupInformation;
        /// <summary>
        /// The outcome of the last save. UpdateUserGroupSet writes it on the worker thread and
        /// GroupSetCallBack reads it. It is reset to false at the start of each attempt, so any
        /// thrown step leaves it false.
        /// </summary>
        private bool SaveResult;
        private System.ComponentModel.IContainer components;
        private IMPP.UI.SkinControl.SkinPanel pnlMain;
        private IMPP.UI.SkinControl.SkinLabel labSetDiscuss;
        private IMPP.UI.SkinControl.SkinPanel pnlCtrl;
        private IMPP.UI.SkinControl.SkinRadioButton rdReceiveNoPrompt;
        private IMPP.UI.SkinControl.SkinRadioButton rdReceiveAndHint;
        private IMPP.UI.SkinControl.SkinButton btnSave;
        private IMPP.UI.SkinControl.SkinButton btnClose;
        private IMPP.UI.SkinControl.SkinLabel labMessage;
        private IMPP.UI.SkinControl.SkinButton btnChangeName;
        private IMPP.UI.SkinControl.SkinPanel skinPanel9;
        private IMPP.UI.SkinControl.SkinPanel pnlUPhoto;
        private IMPP.Client.control.UCTextBox skinWtbGroupName;
        private IMPP.UI.SkinControl.SkinLabel lblHint;

        /// <summary>
        /// The dialog currently shown, or null. FormClosing clears it, so GetInstance never returns
        /// a disposed form.
        /// </summary>
        private static frmDiscussManage _instance = null;

        /// <summary>
        /// These strings are the values stored in ConfigDiscussModel.Type. On load, only an exact
        /// match with ReceiveNoPrompt selects the no-alert button.
        /// </summary>
        public static string ReceiveAndHint = "ReceiveAndHint";
        public static string ReceiveNoPrompt = "ReceiveNoPrompt";

        #region 方法事件

        #region 保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Hides any earlier success or failure text so it does not linger while the new save
            // runs.
            this.labMessage.Visible = false;
            Task.Factory.StartNew(() =>
            {
                // The save runs off the UI thread because it calls the web service. Save is
                // disabled right after starting it to block a second concurrent save.
                UpdateUserGroupSet(new FrmWorkGroupManage.CallBack(GroupSetCallBack));
            });
            this.btnSave.Enabled = false;
        }
        #endregion

        #region 关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which unsubscribes, disposes the form and clears
            // _instance.
            this.Close();
        }
        #endregion

        #region 收到消息提示
        /// <summary>
        /// The two choices are kept mutually exclusive by hand, setting both buttons on every
        /// click.
        /// </summary>
        private void rdReceiveAndHint_Click(object sender, EventArgs e)
        {
            this.rdReceiveAndHint.Checked = true;
            this.rdReceiveNoPrompt.Checked = false;
        }
        #endregion

        #region 收到消息不提示
        private void rdReceiveNoPrompt_Click(object sender, EventArgs e)
        {
            this.rdReceiveAndHint.Checked = false;
            this.rdReceiveNoPrompt.Checked = true;
        }
        #endregion

        #region 窗口关闭
        /// <summary>
        /// Unsubscribes from the manager-wide rename event before disposing. Otherwise the
        /// long-lived MucManager would keep calling into the dead form.
        /// </summary>
        private void frmDiscussManage_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Load -= FrmDiscussManage_Load;
            IMPPManager.Instance.MucManager.GroupNameChanged -= MucManager_GroupNameChanged;
            // Disposing here makes IsDisposed true, which lets GroupSetCallBack skip its UI update
            // if a save finishes after the window is gone.
            this.Dispose();
            // Clearing the static slot lets the next GetInstance call build a fresh dialog instead
            // of reusing this disposed one.
            _instance = null;
        }
        #endregion

        #region 群改名
        private void btnChangeName_Click(object sender, EventArgs e)
        {
            // btnChangeName is created with Visible set to false in InitializeComponent, so this
            // handler fires only once the button has been made visible.
            DisscussRoomRename.GetInstance(_chatRoom).Show();
        }
        #endregion

        #region 窗口信息加载
        private void FrmDiscussManage_Load(object sender, EventArgs e)
        {
            // The service query blocks, so it runs on a task. GetGroupInfo marshals its text
            // update back through Invoke.
            Task.Factory.StartNew(() =>
            {
                // 群信息
                GetGroupInfo(_chatRoom);
            });              
        }
        #endregion

        #region 房间名称变更
        private void MucManager_GroupNameChanged(ChatRoom chatRoom, GroupNameChangedMessage message)
        {
            try
            {
                // The event fires for every room, so only renames of this dialog's room retitle
                // it. Exceptions from a form being torn down are swallowed.
                if (chatRoom.ChatRoomJid == this._chatRoom.ChatRoomJid)
                {
                    this.Text = message.GroupName;
                }
            }
            catch
            {
                // do nothing;
            }
        }
        #endregion

        #endregion

        #region 构造函数
        /// <summary>
        /// Only one dialog exists at a time. Asking again closes the current one, whose FormClosing
        /// handler clears _instance, and then builds a fresh dialog for the given room.
        /// </summary>
        public static frmDiscussManage GetInstance(ChatRoom chatRoom)
        {
            if (_instance == null)
            {
                _instance = new frmDiscussManage(chatRoom);
            }
            else
            {
                // Closing the old dialog runs its FormClosing handler, which sets _instance to
                // null. The next line then stores the new dialog, so the slot ends up pointing at
                // the new form.
                _instance.Close();
                _instance = new frmDiscussManage(chatRoom);
            }
            return _instance;
        }

        /// <summary>
        /// 根据房间获取窗口配置
        /// </summary>
        public static ConfigDiscussModel GetDiscussModelByChatRoom(ChatRoom chatRoom)
        {
            try
            {
                // A missing list is treated as empty, so Find simply returns null. The model built
                // below is only a match key, and its Type plays no part. For example, a room named
                // r1 on domain d1 matches an entry only when both ChatID is r1 and Domain is d1.
                // Any exception also yields null, which the constructor treats as ReceiveAndHint.
                List<ConfigDiscussModel> discusses = ConfigRecoverManager.GetDiscussConfigure();
                discusses = discusses == null ? new List<ConfigDiscussModel>() : discusses;
                ConfigDiscussModel discuss = new ConfigDiscussModel()
                {
                    Type = ReceiveAndHint,
                    ChatID = chatRoom.ChatRoomJid.Name,
                    Domain = chatRoom.ChatRoomJid.Domain
                };
                return discusses.Find((ConfigDiscussModel p) => { return (p.ChatID == discuss.ChatID && p.Domain == discuss.Domain); });
            }
            catch (Exception)
            {
                return null;
            }
        }

        // 构造函数
        private frmDiscussManage(ChatRoom chatRoom)
        {
            // Controls must exist before the radio buttons and name box below are set.
            InitializeComponent();
            this.Load += FrmDiscussManage_Load;
            _chatRoom = chatRoom;
            // The radio buttons start from the stored choice. A missing entry, or any type other
            // than ReceiveNoPrompt, selects ReceiveAndHint.
            var discussConfig = GetDiscussModelByChatRoom(chatRoom);
            if (discussConfig == null)
            {
                this.rdReceiveAndHint.Checked = true;
                this.rdReceiveNoPrompt.Checked = false;
            }
            else
            {
                if (discussConfig.Type == ReceiveNoPrompt)
                {
                    this.rdReceiveAndHint.Checked = false;
                    this.rdReceiveNoPrompt.Checked = true;
                }
                else
                {
                    this.rdReceiveAndHint.Checked = true;
                    this.rdReceiveNoPrompt.Checked = false;
                }
            }
            this.labMessage.Visible = false;
            // Shows the local room name right away. GetGroupInfo replaces it with the server's
            // name once loaded.
            this.skinWtbGroupName.Text = this._chatRoom.Name;
            // Paired with the unsubscribe in FormClosing. The handler checks the JID itself
            // because the event covers every room.
            IMPPManager.Instance.MucManager.GroupNameChanged += MucManager_GroupNameChanged;
        }
        #endregion

        #region 私有方法

        #region 保存群设置
        /// <summary>
        /// Runs on a worker thread from btnSave_Click and ends by invoking the callback, which
        /// marshals back to the UI thread. Each validation failure returns before the callback, so
        /// re-enabling btnSave there is the only way the button comes back.
        /// </summary>
        private void UpdateUserGroupSet(FrmWorkGroupManage.CallBack sendMessage)
        {
            // This method runs on a worker thread, so the textbox is read through Invoke on the UI
            // thread. Leading and trailing spaces are dropped, so a name of only spaces counts as
            // empty.
            string groupName = (string)this.Invoke(new Func<string>(() => this.skinWtbGroupName.Text.Trim()));

            if (string.IsNullOrEmpty(groupName))
            {
                MessageBoxEx.Show("讨论组名称不能为空，请输入！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Invoke(new Action(() => { this.skinWtbGroupName.Focus(); this.btnSave.Enabled = true; }));

                return;
            }
            else if (RegValue.GroupRegStr(groupName))
            {
                MessageBoxEx.Show("讨论组名称中不得含有特殊字符！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Invoke(new Action(() => { this.skinWtbGroupName.Focus(); this.btnSave.Enabled = true; }));

                return;
            }

            char comma = '，';
            // The keyword check returns the matched words joined by full-width commas, so the
            // trailing one is trimmed before showing them. An empty result means no banned word
            // was found.
            string keyContent = KeywordsManager.CheckContent(groupName).Trim().TrimEnd(comma);
            if (keyContent.Length > 0)
            {
                MessageBoxEx.Show("讨论组名称中包含敏感词：" + keyContent + "！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Invoke(new Action(() => { this.skinWtbGroupName.Focus(); this.btnSave.Enabled = true; }));

                return;
            }
            
            // Reached when the load task has not finished or GetGroupInfo failed. Without this
            // check, the edits below would have no record to change.
            if (GroupInformation == null)
            {
                MessageBoxEx.Show("讨论组信息尚未加载完成，请稍后重试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Invoke(new Action(() => { this.btnSave.Enabled = true; }));
                return;
            }

            // The record's name, JID and description are overwritten on every save. The
            // description is always sent as an empty string.
            GroupInformation.naturalname = groupName;
            GroupInformation.name = WorkGroupManage.getChatRoomJid(_chatRoom);
            GroupInformation.description = "";

            // The portrait entry is refreshed from the chat room's current extension, so the
            // update does not send an older image back to the server.
            for (int j = 0; j < GroupInformation.mucexpansion.Length; j++)
            {
                if (GroupInformation.mucexpansion[j].type == "IMAGE")
                {
                    GroupInformation.mucexpansion[j].expansion = this._chatRoom.Extend.Portrait;
                }
            }

            // Reset before the call, so a thrown service error leaves the save marked as failed.
            SaveResult = false;
            try
            {
                SaveResult = ServiceManager.MUCWService.updateMUCInfo(GroupInformation);//更新群组信息
            }
            catch (Exception e)
            {
                // A failed service ticket is told apart by this text in the exception message.
                // Each such failure raises Tickets.StCount, and the user sees the re-login prompt
                // only once the count passes ServiceTicket.CASRequestCount(). For example, with a
                // limit of 3, the fourth failure shows the message. Either way the save still
                // counts as failed, because SaveResult stays false.
                if (e.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount = Tickets.StCount + 1;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }
                // Every service exception is logged, whether or not it was a ticket failure.
                Loger.Error("updateUserGroupSet", e);
            }


            //记录消息提示开关列表
            try
            {
                // The configuration is re-read right before writing, so entries for other rooms
                // saved elsewhere since load are kept.
                List<ConfigDiscussModel> discusses = ConfigRecoverManager.GetDiscussConfigure();
                discusses = discusses == null ? new List<ConfigDiscussModel>() : discusses;

                // The stored Type follows whichever radio button is checked at this moment.
                string type = this.rdReceiveAndHint.Checked ? ReceiveAndHint : ReceiveNoPrompt;
                ConfigDiscussModel discuss = new ConfigDiscussModel()
                {
                    Type = type,
                    ChatID = this._chatRoom.ChatRoomJid.Name,
                    Domain = this._chatRoom.ChatRoomJid.Domain
                };
                // Keeps at most one entry per ChatID and Domain pair. An existing entry is
                // replaced rather than edited, and a new pair is appended.
                var item = discusses.Find((ConfigDiscussModel p) => { return (p.ChatID == discuss.ChatID && p.Domain == discuss.Domain); });
                if (item != null)
                {
                    discusses.Remove(item);
                    discusses.Add(discuss);
                }
                else
                {
                    discusses.Add(discuss);
                }

                ConfigRecoverManager.SaveDiscussConfigure(discusses);
            }
            catch (Exception e)
            {
                // A failure to store the alert choice marks the whole save as failed, even if the
                // server update succeeded.
                SaveResult = false;
                Loger.Error("updateUserGroupSet", e);
            }

            try
            {
                // A failure while scanning or retitling windows is only logged and does not change
                // SaveResult.
                foreach (var item in Application.OpenForms) //查询已打开的窗体
                {
                    if (item.GetType().Equals(typeof(IMPP.Client.Forms.frmTempChatRoom))) //如果已经打开
                    {
                        var discussForm = item as frmTempChatRoom;
                        // Open chat windows are matched by "name@domain", the same form
                        // getChatRoomJid produces for GroupInformation.name. Only the first
                        // matching window with a different title is retitled, and the loop then
                        // stops.
                        if ((discussForm._chatRoom.ChatRoomJid.Name + "@" + discussForm._chatRoom.ChatRoomJid.Domain).ToString().Equals(GroupInformation.name) && discussForm.Text != GroupInformation.naturalname)
                        {
                            discussForm.Text = GroupInformation.naturalname;
                            break; //跳出该循环
                        }
                    }
                }
            }
            catch
            {
                Loger.Error("updateUserGroupSet", new Exception("设置讨论组窗体名称失败！"));
            }
            // Reached after every step once validation passes, whatever SaveResult holds. The
            // early returns above never call the callback.
            sendMessage.Invoke();
        }
        #endregion

        #region 保存消息后的回调
        private void GroupSetCallBack()
        {
            // The extension info is stored only after a successful save. This runs on the worker
            // thread, before the IsDisposed check.
            if (this.SaveResult)
            {
                // Passes the edited record, an empty MemberExpansionDTO and true to the extend
                // manager, and skips this when the save failed.
                WorkGroupExtendManager.GetInstance().SaveGroupExtendInfo(this._chatRoom, this.GroupInformation, new MemberExpansionDTO(), true);
            }

            // The dialog may have been closed while the save was running. Invoking on a disposed
            // form would throw, so the label update is skipped in that case.
            if (!this.IsDisposed)
            {
                this.Invoke(new Action(() =>
                {
                    if (this.SaveResult)
                    {
                        // The success look uses the receipt_success icon and dark grey text, and
                        // it turns Save back on for further edits.
                        this.labMessage.Image = ResManager<Image>.Resource("receipt_success");
                        this.labMessage.ForeColor = Color.FromArgb(51, 51, 51);
                        this.labMessage.Text = "保存成功";
                        this.labMessage.Visible = true;
                        this.btnSave.Enabled = true;
                    }
                    else
                    {

                        this.labMessage.Image = ResManager<Image>.Resource("receipt_cancel");
                        this.labMessage.ForeColor = Color.FromArgb(224, 76, 69);
                        this.labMessage.Text = "保存失败";
                        this.labMessage.Visible = true;
                        // After a failure, Save stays disabled until the dialog is reopened.
                        this.btnSave.Enabled = false;
                    }
                }));
            }
        }
        #endregion

        #region 获取群信息
        /// <summary>
        /// 群信息(初始化赋值)
        /// </summary>
        private void GetGroupInfo(ChatRoom chatRoom)
        {
            try
            {
                // Looks the room up by the same JID string that UpdateUserGroupSet sends back.
                // ConvertOldType turns the returned MucInforDTO into the MucInfoDTO that
                // updateMUCInfo accepts.
                MucInforDTO groupDetail = ServiceManager.MUCWService.queryMucInforByJID(WorkGroupManage.getChatRoomJid(chatRoom));
                GroupInformation = WorkGroupExtendManager.GetInstance().ConvertOldType(groupDetail);
                this.Invoke(new Action(() =>
                {
                    // The text is written only when it differs. A name the user typed before the
                    // load finished is still replaced by the server's name.
                    if (this.skinWtbGroupName.Text != GroupInformation.naturalname)
                    {
                        this.skinWtbGroupName.Text = GroupInformation.naturalname;
                    }
                }));
            }
            catch (Exception e) { Loger.Error("GetGroupInfo", e); }
        }
        #endregion

        #endregion

        #region InitializeComponent
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The name box takes at most 15 characters, which bounds what
        /// UpdateUserGroupSet validates. btnChangeName starts hidden, btnClose carries
        /// DialogResult.Cancel, and labMessage starts hidden with the failure text and colour until
        /// a save sets it. Both radio buttons sit in pnlCtrl, and their Click handlers keep exactly
        /// one checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDiscussManage));
            this.pnlMain = new IMPP.UI.SkinControl.SkinPanel();
            this.skinWtbGroupName = new IMPP.Client.control.UCTextBox();
            this.skinPanel9 = new IMPP.UI.SkinControl.SkinPanel();
            this.pnlUPhoto = new IMPP.UI.SkinControl.SkinPanel();
            this.btnChangeName = new IMPP.UI.SkinControl.SkinButton();
            this.btnClose = new IMPP.UI.SkinControl.SkinButton();
            this.btnSave = new IMPP.UI.SkinControl.SkinButton();
            this.labMessage = new IMPP.UI.SkinControl.SkinLabel();
            this.pnlCtrl = new IMPP.UI.SkinControl.SkinPanel();
            this.rdReceiveNoPrompt = new IMPP.UI.SkinControl.SkinRadioButton();
            this.rdReceiveAndHint = new IMPP.UI.SkinControl.SkinRadioButton();
            this.labSetDiscuss = new IMPP.UI.SkinControl.SkinLabel();
            this.lblHint = new IMPP.UI.SkinControl.SkinLabel();
            this.pnlMain.SuspendLayout();
            this.skinPanel9.SuspendLayout();
            this.pnlCtrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.pnlMain.BorderWidth = 0;
            this.pnlMain.Controls.Add(this.skinWtbGroupName);
            this.pnlMain.Controls.Add(this.skinPanel9);
            this.pnlMain.Controls.Add(this.btnChangeName);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.btnSave);
            this.pnlMain.Controls.Add(this.labMessage);
            this.pnlMain.Controls.Add(this.pnlCtrl);
            this.pnlMain.Controls.Add(this.labSetDiscuss);
            this.pnlMain.Controls.Add(this.lblHint);
            this.pnlMain.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlMain.DownBack = null;
            this.pnlMain.Location = new System.Drawing.Point(1, 30);
            this.pnlMain.MouseBack = null;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.NormlBack = null;
            this.pnlMain.Size = new System.Drawing.Size(448, 317);
            this.pnlMain.TabIndex = 0;
            // 
            // skinWtbGroupName
            // 
            this.skinWtbGroupName.BackColor = System.Drawing.Color.White;
            this.skinWtbGroupName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinWtbGroupName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.skinWtbGroupName.Location = new System.Drawing.Point(186, 47);
            this.skinWtbGroupName.MaxLength = 15;
            this.skinWtbGroupName.Name = "skinWtbGroupName";
            this.skinWtbGroupName.Size = new System.Drawing.Size(246, 26);
            this.skinWtbGroupName.TabIndex = 89;
            // 
            // skinPanel9
            // 
            this.skinPanel9.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("skinPanel9.BackgroundImage")));
            this.skinPanel9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.skinPanel9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel9.Controls.Add(this.pnlUPhoto);
            this.skinPanel9.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel9.DownBack = null;
            this.skinPanel9.Location = new System.Drawing.Point(18, 24);
            this.skinPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.skinPanel9.MouseBack = null;
            this.skinPanel9.Name = "skinPanel9";
            this.skinPanel9.NormlBack = null;
            this.skinPanel9.Size = new System.Drawing.Size(76, 76);
            this.skinPanel9.TabIndex = 0;
            // 
            // pnlUPhoto
            // 
            this.pnlUPhoto.BackColor = System.Drawing.Color.Transparent;
            this.pnlUPhoto.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlUPhoto.BackgroundImage")));
            this.pnlUPhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlUPhoto.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnlUPhoto.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlUPhoto.DownBack = null;
            this.pnlUPhoto.Location = new System.Drawing.Point(0, 0);
            this.pnlUPhoto.Margin = new System.Windows.Forms.Padding(0);
            this.pnlUPhoto.MouseBack = null;
            this.pnlUPhoto.Name = "pnlUPhoto";
            this.pnlUPhoto.NormlBack = null;
            this.pnlUPhoto.Size = new System.Drawing.Size(76, 76);
            this.pnlUPhoto.TabIndex = 12;
            // 
            // btnChangeName
            // 
            this.btnChangeName.BackColor = System.Drawing.Color.Transparent;
            this.btnChangeName.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnChangeName.DownBack = ((System.Drawing.Image)(resources.GetObject("btnChangeName.DownBack")));
            this.btnChangeName.DrawNarrowImage = null;
            this.btnChangeName.DrawNarrowText = null;
            this.btnChangeName.DrawRightCircle = false;
            this.btnChangeName.DrawRightCircleText = null;
            this.btnChangeName.DrawType = IMPP.UI.SkinControl.DrawStyle.Image;
            this.btnChangeName.EnableMouse = null;
            this.btnChangeName.IsShowToolText = false;
            this.btnChangeName.IsToolText = null;
            this.btnChangeName.Location = new System.Drawing.Point(34, 348);
            this.btnChangeName.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnChangeName.MouseBack")));
            this.btnChangeName.Name = "btnChangeName";
            this.btnChangeName.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnChangeName.NormlBack")));
            this.btnChangeName.Size = new System.Drawing.Size(60, 26);
            this.btnChangeName.TabIndex = 11;
            this.btnChangeName.Text = "改名";
            this.btnChangeName.UseCompatibleTextRendering = true;
            this.btnChangeName.UseVisualStyleBackColor = false;
            this.btnChangeName.Visible = false;
            this.btnChangeName.Click += new System.EventHandler(this.btnChangeName_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnClose.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.DownBack = ((System.Drawing.Image)(resources.GetObject("btnClose.DownBack")));
            this.btnClose.DrawNarrowImage = null;
            this.btnClose.DrawNarrowText = null;
            this.btnClose.DrawRightCircle = false;
            this.btnClose.DrawRightCircleText = null;
            this.btnClose.DrawType = IMPP.UI.SkinControl.DrawStyle.Image;
            this.btnClose.EnableMouse = null;
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.IsShowToolText = false;
            this.btnClose.IsToolText = null;
            this.btnClose.Location = new System.Drawing.Point(367, 281);
            this.btnClose.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnClose.MouseBack")));
            this.btnClose.Name = "btnClose";
            this.btnClose.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnClose.NormlBack")));
            this.btnClose.Size = new System.Drawing.Size(70, 26);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseCompatibleTextRendering = true;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnSave.DownBack = ((System.Drawing.Image)(resources.GetObject("btnSave.DownBack")));
            this.btnSave.DrawNarrowImage = null;
            this.btnSave.DrawNarrowText = null;
            this.btnSave.DrawRightCircle = false;
            this.btnSave.DrawRightCircleText = null;
            this.btnSave.DrawType = IMPP.UI.SkinControl.DrawStyle.Image;
            this.btnSave.EnableMouse = null;
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.IsShowToolText = false;
            this.btnSave.IsToolText = null;
            this.btnSave.Location = new System.Drawing.Point(287, 281);
            this.btnSave.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnSave.MouseBack")));
            this.btnSave.Name = "btnSave";
            this.btnSave.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnSave.NormlBack")));
            this.btnSave.Size = new System.Drawing.Size(70, 26);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseCompatibleTextRendering = true;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // labMessage
            // 
            this.labMessage.BackColor = System.Drawing.Color.Transparent;
            this.labMessage.BorderColor = System.Drawing.Color.White;
            this.labMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.labMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(76)))), ((int)(((byte)(69)))));
            this.labMessage.Image = ((System.Drawing.Image)(resources.GetObject("labMessage.Image")));
            this.labMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labMessage.Location = new System.Drawing.Point(199, 283);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(94, 23);
            this.labMessage.TabIndex = 10;
            this.labMessage.Text = "保存失败";
            this.labMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labMessage.Visible = false;
            // 
            // pnlCtrl
            // 
            this.pnlCtrl.BackColor = System.Drawing.Color.Transparent;
            this.pnlCtrl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnlCtrl.Controls.Add(this.rdReceiveNoPrompt);
            this.pnlCtrl.Controls.Add(this.rdReceiveAndHint);
            this.pnlCtrl.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlCtrl.DownBack = null;
            this.pnlCtrl.Location = new System.Drawing.Point(20, 154);
            this.pnlCtrl.MouseBack = null;
            this.pnlCtrl.Name = "pnlCtrl";
            this.pnlCtrl.NormlBack = null;
            this.pnlCtrl.Size = new System.Drawing.Size(276, 62);
            this.pnlCtrl.TabIndex = 7;
            // 
            // rdReceiveNoPrompt
            // 
            this.rdReceiveNoPrompt.AutoSize = true;
            this.rdReceiveNoPrompt.BackColor = System.Drawing.Color.Transparent;
            this.rdReceiveNoPrompt.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.rdReceiveNoPrompt.DownBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveNoPrompt.DownBack")));
            this.rdReceiveNoPrompt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdReceiveNoPrompt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.rdReceiveNoPrompt.LightEffect = false;
            this.rdReceiveNoPrompt.Location = new System.Drawing.Point(12, 33);
            this.rdReceiveNoPrompt.MouseBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveNoPrompt.MouseBack")));
            this.rdReceiveNoPrompt.Name = "rdReceiveNoPrompt";
            this.rdReceiveNoPrompt.NormlBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveNoPrompt.NormlBack")));
            this.rdReceiveNoPrompt.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveNoPrompt.SelectedDownBack")));
            this.rdReceiveNoPrompt.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveNoPrompt.SelectedMouseBack")));
            this.rdReceiveNoPrompt.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveNoPrompt.SelectedNormlBack")));
            this.rdReceiveNoPrompt.Size = new System.Drawing.Size(194, 21);
            this.rdReceiveNoPrompt.TabIndex = 32;
            this.rdReceiveNoPrompt.Text = "接收但不提示消息，只显示数目";
            this.rdReceiveNoPrompt.UseVisualStyleBackColor = false;
            this.rdReceiveNoPrompt.Click += new System.EventHandler(this.rdReceiveNoPrompt_Click);
            // 
            // rdReceiveAndHint
            // 
            this.rdReceiveAndHint.AutoSize = true;
            this.rdReceiveAndHint.BackColor = System.Drawing.Color.Transparent;
            this.rdReceiveAndHint.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.rdReceiveAndHint.DownBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveAndHint.DownBack")));
            this.rdReceiveAndHint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdReceiveAndHint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.rdReceiveAndHint.LightEffect = false;
            this.rdReceiveAndHint.Location = new System.Drawing.Point(12, 6);
            this.rdReceiveAndHint.MouseBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveAndHint.MouseBack")));
            this.rdReceiveAndHint.Name = "rdReceiveAndHint";
            this.rdReceiveAndHint.NormlBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveAndHint.NormlBack")));
            this.rdReceiveAndHint.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveAndHint.SelectedDownBack")));
            this.rdReceiveAndHint.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveAndHint.SelectedMouseBack")));
            this.rdReceiveAndHint.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rdReceiveAndHint.SelectedNormlBack")));
            this.rdReceiveAndHint.Size = new System.Drawing.Size(110, 21);
            this.rdReceiveAndHint.TabIndex = 33;
            this.rdReceiveAndHint.Text = "接收并提示消息";
            this.rdReceiveAndHint.UseVisualStyleBackColor = false;
            this.rdReceiveAndHint.Click += new System.EventHandler(this.rdReceiveAndHint_Click);
            // 
            // labSetDiscuss
            // 
            this.labSetDiscuss.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labSetDiscuss.BorderColor = System.Drawing.Color.White;
            this.labSetDiscuss.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labSetDiscuss.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labSetDiscuss.Location = new System.Drawing.Point(11, 124);
            this.labSetDiscuss.Name = "labSetDiscuss";
            this.labSetDiscuss.Size = new System.Drawing.Size(426, 28);
            this.labSetDiscuss.TabIndex = 6;
            this.labSetDiscuss.Text = "   请选择消息提醒方式";
            this.labSetDiscuss.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.BackColor = System.Drawing.Color.Transparent;
            this.lblHint.BorderColor = System.Drawing.Color.White;
            this.lblHint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHint.ForeColor = System.Drawing.Color.Black;
            this.lblHint.Location = new System.Drawing.Point(108, 52);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(80, 17);
            this.lblHint.TabIndex = 92;
            this.lblHint.Text = "讨论组名称：";
            // 
            // frmDiscussManage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(450, 348);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.Name = "frmDiscussManage";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "讨论组管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDiscussManage_FormClosing);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.skinPanel9.ResumeLayout(false);
            this.pnlCtrl.ResumeLayout(false);
            this.pnlCtrl.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
