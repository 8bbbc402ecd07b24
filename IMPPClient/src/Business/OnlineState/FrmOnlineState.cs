/*
 * Shows a modal dialog for adding a custom status of category 在线 or 离开 with optional auto-reply
 * text, or for editing the auto-reply of an existing status. The static OpenWindow and
 * UpdateWindow keep one instance in a static field, register it as the main window's
 * CurrentModalForm and show it with ShowDialog; FormClosed clears the field. The parameterless
 * constructor routes Save to btnSave_Click, which validates input and stores a new UserStatusModel
 * through StatusManage. The other constructor routes Save to Update_Click, which changes only the
 * description and the auto-reply flag. frmLocation places the dialog beside the main window,
 * inside the screen's working area.
 */
using IMPP.Model.ChatRecord;
using IMPP.UI;
using IMPP.Client.Business.OnlineState.Classes;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using IMPP.UI.SkinControl;
using SkinDrawType = IMPP.UI.SkinControl.DrawStyle;

namespace IMPP.Client.Business.OnlineState

{
    public class FrmOnlineState : CCSkinMain
    {
        /// <summary>
        /// Holds the open dialog. It is set before ShowDialog and reset to null in
        /// FrmOnlineState_FormClosed, so while it is non-null the Open and Update calls return it
        /// instead of creating a second window.
        /// </summary>
        private static FrmOnlineState frmOnlineState;
        private System.ComponentModel.IContainer components;
        private SkinPanel skinPanel1;
        private SkinLabel skinLabel1;
        private SkinLabel skinLabel2;
        private SkinComboBox skinCmbStatus;
        private SkinWaterTextBox skinWtbGroupDescription;
        private SkinButton btnClose;
        private SkinButton btnSave;
        private SkinLabel skinLabel3;
        private SkinWaterTextBox skinWtbStatusName;
        private SkinLabel lblnumber;
        #region 初始化窗体
        /// <summary>
        /// Creates and shows the add dialog only when none is open. Otherwise it returns the
        /// existing instance without showing it again.
        /// </summary>
        public static FrmOnlineState OpenWindow()
        {
            if (frmOnlineState == null)
            {
                frmOnlineState = new FrmOnlineState();
                IMPPManager.Instance.frmMain.CurrentModalForm = frmOnlineState;
                frmOnlineState.ShowDialog();
            }
            return frmOnlineState;
        }

        /// <summary>
        /// Works like OpenWindow, but builds the edit variant from the given model.
        /// </summary>
        public static FrmOnlineState UpdateWindow(UserStatusModel userStatusModel)
        {
            if (frmOnlineState == null)
            {
                frmOnlineState = new FrmOnlineState(userStatusModel);
                IMPPManager.Instance.frmMain.CurrentModalForm = frmOnlineState;
                frmOnlineState.ShowDialog();
            }
            return frmOnlineState;
        }

        /// <summary>
        /// Stores the model in Tag, where Update_Click reads it back. Status must be 0 or 1 to
        /// match the two combo items, or setting SelectedIndex throws. Category and name are
        /// disabled, so only the auto-reply can change.
        /// </summary>
        public FrmOnlineState(UserStatusModel userStatusModel)
        {
            InitializeComponent();
            // btnSave has no designer Click handler, so each constructor attaches exactly one
            // handler here.
            this.btnSave.Click += Update_Click;
            // Must run after InitializeComponent, because it reads this.Width and this.Height from
            // the designer size. StartPosition is Manual, so the Location it sets is kept.
            frmLocation();
            this.Tag = userStatusModel;
            this.skinCmbStatus.SelectedIndex = userStatusModel.Status;
            this.skinCmbStatus.Enabled = false;
            this.skinWtbStatusName.Text = userStatusModel.StatusName;
            this.skinWtbStatusName.Enabled = false;
            this.skinWtbGroupDescription.Text = userStatusModel.Information;
            this.skinWtbGroupDescription.Focus();
        }

        public FrmOnlineState()
        {
            InitializeComponent();
            this.btnSave.Click += btnSave_Click;
            frmLocation();
            // Index 0 preselects 在线. The title set here replaces the designer's 编辑自动回复.
            this.skinCmbStatus.SelectedIndex = 0;
            this.Text = "添加状态信息";
            this.skinWtbGroupDescription.Focus();
        }
        #endregion

        #region 窗体位置属性
        /// <summary>
        /// Each later check overwrites Position, so order decides the result, and the two combined
        /// checks at the end win for corner cases.
        /// </summary>
        private void frmLocation()
        {
            int Top = IMPPManager.Instance.frmMain.Top;
            int Right = IMPPManager.Instance.frmMain.Right;
            int Left = IMPPManager.Instance.frmMain.Left;
            int Width = IMPPManager.Instance.frmMain.Width;
            int Height = IMPPManager.Instance.frmMain.Height;
            int mHeight = System.Windows.Forms.Screen.GetWorkingArea(this).Height;//获取窗体所在屏幕高
            int mWidth = System.Windows.Forms.Screen.GetWorkingArea(this).Width;//获取窗体所在屏幕宽
            System.Drawing.Point mainFrmPostion = IMPPManager.Instance.frmMain.Location;
            // Centres the dialog on the main window, horizontally and vertically. Example: main
            // window at X=1000 and 280 wide, dialog 385 wide, gives X = 1000 - (385-280)/2 = 1000
            // - 52 = 948.
            System.Drawing.Point Position = new System.Drawing.Point(mainFrmPostion.X - (this.Width - Width) / 2, mainFrmPostion.Y + (Height - this.Height) / 2);
            // When the main window's vertical midpoint is below the working-area height, the
            // dialog is pinned 5 pixels above the bottom.
            if (Top + Height / 2 > mHeight)
            {
                Position = new System.Drawing.Point(mainFrmPostion.X - (this.Width - Width) / 2, mHeight - this.Height - 5);
            }
            if (Right > mWidth - (this.Width - Width) / 2)
            {
                Position = new System.Drawing.Point(mWidth - this.Width - 5, mainFrmPostion.Y + (Height - this.Height) / 2);
            }
            if (Left < (this.Width - Width) / 2)
            {
                Position = new System.Drawing.Point(5, mainFrmPostion.Y + (Height - this.Height) / 2);
            }
            // These corner tests compare against mWidth and 0 directly, not the half-width margins
            // used above. So the dialog goes into a corner only when the main window itself
            // crosses the screen edge.
            if (Top + Height / 2 > mHeight && Right > mWidth)
            {
                Position = new System.Drawing.Point(mWidth - this.Width - 5, mHeight - this.Height - 5);
            }
            if (Top + Height / 2 > mHeight && Left < 0)
            {
                Position = new System.Drawing.Point(5, mHeight - this.Height - 5);
            }
            this.Location = Position;
        }
        #endregion

        #region 窗体关闭事件
        /// <summary>
        /// Clearing the static field lets the next Open or Update call build a fresh dialog.
        /// </summary>
        private void FrmOnlineState_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmOnlineState = null;
        }
        #endregion

        #region 关闭(&C)
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 保存(&S)
        private void btnSave_Click(object sender, EventArgs e)
        {
            string statusName = this.skinWtbStatusName.Text.Trim();//状态名称
            string statusDescription = this.skinWtbGroupDescription.Text.Trim();//自动回复
            List<UserStatusModel> list = StatusManage.GetInstance().StatusGet();
            for (int i = 0; i < list.Count; i++)
            {
                // Because && binds tighter than ||, a match is either the same category with the
                // same name, or the name 在线 under category 0. The second case is only reached when
                // the list has at least one entry.
                if (list[i].Status == skinCmbStatus.SelectedIndex && list[i].StatusName == statusName.Trim() || statusName == "在线" && skinCmbStatus.SelectedIndex == 0)
                {
                    MessageBoxEx.Show("已存在相同状态！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // Checks the raw, untrimmed text for & < > ' and " before the empty check runs.
            if (skinWtbStatusName.Text.Contains("&") || skinWtbStatusName.Text.Contains("<") || skinWtbStatusName.Text.Contains(">") || skinWtbStatusName.Text.Contains("'") || skinWtbStatusName.Text.Contains("\""))
            {
                MessageBoxEx.Show("状态名称不能包含下列字符：& < > ，请重新填写！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (skinWtbGroupDescription.Text.Contains("&") || skinWtbGroupDescription.Text.Contains("<") || skinWtbGroupDescription.Text.Contains(">") || skinWtbGroupDescription.Text.Contains("'") || skinWtbGroupDescription.Text.Contains("\""))
            {
                MessageBoxEx.Show("自动回复内容不能包含下列字符：& < > ，请重新填写！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Whitespace-only names are rejected here, so the empty-string branch below cannot be
            // reached with an empty name.
            if (string.IsNullOrWhiteSpace(statusName))
            {
                MessageBoxEx.Show("状态名称不能为空！", "信息提示", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (statusName == string.Empty)
            {
                return;
            }
            else
            {
                // Each new status gets a fresh GUID as its Id, and Update_Click later uses that Id
                // as the key.
                string StatusID = System.Guid.NewGuid().ToString();
                UserStatusModel userStatusModel = new UserStatusModel();
                userStatusModel.Id = StatusID;
                userStatusModel.Status = this.skinCmbStatus.SelectedIndex;
                userStatusModel.StatusName = statusName.Trim();
                userStatusModel.Information = statusDescription;
                // Auto-reply is on (1) only when the description has non-whitespace text.
                userStatusModel.StatusAnswer = string.IsNullOrWhiteSpace(statusDescription) ? 0 : 1;
                // Makes the new status the current one before it is saved.
                StatusManage.GetInstance().userStatusModel = userStatusModel;
                StatusManage.GetInstance().StatusSet(userStatusModel);
                // Maps category index 0 to 在线 and 1 to 离开 when reporting the status.
                if (userStatusModel.Status == 0)
                {

                    IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatusModel.StatusName, "在线");
                }
                if (userStatusModel.Status == 1)
                {
                    IMPPManager.Instance.GetUserStatusManager().SetStatus(userStatusModel.StatusName, "离开");
                }
            }
            Close();
        }
        #endregion

        #region 更新(&S)
        private void Update_Click(object sender, EventArgs e)
        {
            UserStatusModel userStatusModel = this.Tag as UserStatusModel;
            // Both lines read the Tag set by the edit constructor. The cast throws if Tag holds a
            // different type.
            userStatusModel = (UserStatusModel)this.Tag;
            if (skinWtbStatusName.Text.Contains("&") || skinWtbStatusName.Text.Contains("<") || skinWtbStatusName.Text.Contains(">") || skinWtbStatusName.Text.Contains("'") || skinWtbStatusName.Text.Contains("\""))
            {
                MessageBoxEx.Show("状态名称不能包含下列字符：& < > ，请重新填写！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (skinWtbGroupDescription.Text.Contains("&") || skinWtbGroupDescription.Text.Contains("<") || skinWtbGroupDescription.Text.Contains(">") || skinWtbGroupDescription.Text.Contains("'") || skinWtbGroupDescription.Text.Contains("\""))
            {
                MessageBoxEx.Show("自动回复内容不能包含下列字符：& < > ，请重新填写！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string statusDescription = this.skinWtbGroupDescription.Text.Trim();//自动回复
            userStatusModel.Information = statusDescription;
            StatusManage.GetInstance().SetStatusInformation(userStatusModel.Id, statusDescription);

            // A blank description switches auto-reply off. Non-blank text leaves StatusAnswer at
            // whatever value the model already had.
            if (string.IsNullOrWhiteSpace(this.skinWtbGroupDescription.Text))
            {
                userStatusModel.StatusAnswer = 0;
                StatusManage.GetInstance().SetStatusAnswer(userStatusModel.Id, userStatusModel.StatusAnswer);//修改是否开启自动回复状态
            }
            // When the edited status is the current one, the cached model is updated too, so it
            // matches what was saved.
            if (userStatusModel.Id == StatusManage.GetInstance().userStatusModel.Id)
            {
                StatusManage.GetInstance().userStatusModel.Information = statusDescription;
                StatusManage.GetInstance().userStatusModel.StatusAnswer = userStatusModel.StatusAnswer;

            }

            Close();
        }
        #endregion

        #region 编辑框输入事件

        /// <summary>
        /// The /30 counter matches the description box's MaxLength of 30.
        /// </summary>
        private void skinWtbGroupDescription_TextChanged(object sender, EventArgs e)
        {
            int count = this.skinWtbGroupDescription.TextLength;
            this.lblnumber.Text = count.ToString() + "/30";
        }

        private void skinWtbGroupDescription_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 13 is carriage return and 10 is line feed. Marking them handled stops typed line
            // breaks, so the multiline box holds a single line.
            int Enter = 10;
            int Enter1 = 13;
            if (e.KeyChar == Enter1 || e.KeyChar == Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Blocks the same two key characters in the name box.
        /// </summary>
        private void skinWtbStatusName_KeyPress(object sender, KeyPressEventArgs e)
        {
            int Enter = 10;
            int Enter1 = 13;
            if (e.KeyChar == Enter1 || e.KeyChar == Enter)
            {
                e.Handled = true;
            }
        }
        #endregion

        /// <summary>
        /// Frees the components container, which InitializeComponent as shown never assigns, then
        /// lets the base form dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. btnClose has DialogResult Cancel, so clicking it also ends
        /// ShowDialog. The name box is limited to 10 characters and the description box to 30.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOnlineState));
            this.skinPanel1 = new SkinPanel();
            this.lblnumber = new SkinLabel();
            this.skinWtbStatusName = new SkinWaterTextBox();
            this.skinLabel3 = new SkinLabel();
            this.btnClose = new SkinButton();
            this.btnSave = new SkinButton();
            this.skinWtbGroupDescription = new SkinWaterTextBox();
            this.skinCmbStatus = new SkinComboBox();
            this.skinLabel2 = new SkinLabel();
            this.skinLabel1 = new SkinLabel();
            this.skinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.Controls.Add(this.lblnumber);
            this.skinPanel1.Controls.Add(this.skinWtbStatusName);
            this.skinPanel1.Controls.Add(this.skinLabel3);
            this.skinPanel1.Controls.Add(this.btnClose);
            this.skinPanel1.Controls.Add(this.btnSave);
            this.skinPanel1.Controls.Add(this.skinWtbGroupDescription);
            this.skinPanel1.Controls.Add(this.skinCmbStatus);
            this.skinPanel1.Controls.Add(this.skinLabel2);
            this.skinPanel1.Controls.Add(this.skinLabel1);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(383, 217);
            this.skinPanel1.TabIndex = 0;
            // 
            // lblnumber
            // 
            this.lblnumber.AutoSize = true;
            this.lblnumber.BackColor = System.Drawing.Color.Transparent;
            this.lblnumber.BorderColor = System.Drawing.Color.White;
            this.lblnumber.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblnumber.Location = new System.Drawing.Point(13, 173);
            this.lblnumber.Name = "lblnumber";
            this.lblnumber.Size = new System.Drawing.Size(34, 17);
            this.lblnumber.TabIndex = 94;
            this.lblnumber.Text = "0/30";
            // 
            // skinWtbStatusName
            // 
            this.skinWtbStatusName.BackColor = System.Drawing.Color.White;
            this.skinWtbStatusName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.skinWtbStatusName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinWtbStatusName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.skinWtbStatusName.Location = new System.Drawing.Point(244, 13);
            this.skinWtbStatusName.MaxLength = 10;
            this.skinWtbStatusName.Name = "skinWtbStatusName";
            this.skinWtbStatusName.Size = new System.Drawing.Size(129, 23);
            this.skinWtbStatusName.TabIndex = 93;
            this.skinWtbStatusName.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.skinWtbStatusName.WaterText = "10字以内";
            this.skinWtbStatusName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skinWtbStatusName_KeyPress);
            // 
            // skinLabel3
            // 
            this.skinLabel3.AutoSize = true;
            this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel3.BorderColor = System.Drawing.Color.White;
            this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel3.Location = new System.Drawing.Point(185, 16);
            this.skinLabel3.Name = "skinLabel3";
            this.skinLabel3.Size = new System.Drawing.Size(56, 17);
            this.skinLabel3.TabIndex = 92;
            this.skinLabel3.Text = "状态名称";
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
            this.btnClose.DrawType = SkinDrawType.Rect;
            this.btnClose.EnableMouse = null;
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.IsShowToolText = false;
            this.btnClose.IsToolText = null;
            this.btnClose.Location = new System.Drawing.Point(303, 181);
            this.btnClose.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnClose.MouseBack")));
            this.btnClose.Name = "btnClose";
            this.btnClose.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnClose.NormlBack")));
            this.btnClose.Size = new System.Drawing.Size(70, 26);
            this.btnClose.TabIndex = 91;
            this.btnClose.Text = "关闭(&C)";
            ((System.Windows.Forms.ButtonBase)this.btnClose).UseCompatibleTextRendering = true;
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
            this.btnSave.DrawType = SkinDrawType.Rect;
            this.btnSave.EnableMouse = null;
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.IsShowToolText = false;
            this.btnSave.IsToolText = null;
            this.btnSave.Location = new System.Drawing.Point(223, 181);
            this.btnSave.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnSave.MouseBack")));
            this.btnSave.Name = "btnSave";
            this.btnSave.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnSave.NormlBack")));
            this.btnSave.Size = new System.Drawing.Size(70, 26);
            this.btnSave.TabIndex = 90;
            this.btnSave.Text = "保存(&S)";
            ((System.Windows.Forms.ButtonBase)this.btnSave).UseCompatibleTextRendering = true;
            this.btnSave.UseVisualStyleBackColor = false;
            // 
            // skinWtbGroupDescription
            // 
            this.skinWtbGroupDescription.BackColor = System.Drawing.Color.White;
            this.skinWtbGroupDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.skinWtbGroupDescription.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinWtbGroupDescription.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.skinWtbGroupDescription.Location = new System.Drawing.Point(11, 75);
            this.skinWtbGroupDescription.MaxLength = 30;
            this.skinWtbGroupDescription.Multiline = true;
            this.skinWtbGroupDescription.Name = "skinWtbGroupDescription";
            this.skinWtbGroupDescription.Size = new System.Drawing.Size(362, 97);
            this.skinWtbGroupDescription.TabIndex = 89;
            this.skinWtbGroupDescription.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.skinWtbGroupDescription.WaterFontAlign = System.Windows.Forms.TextFormatFlags.Default;
            this.skinWtbGroupDescription.WaterText = "请填写自动回复内容，如不填写则无自动回复。";
            this.skinWtbGroupDescription.TextChanged += new System.EventHandler(this.skinWtbGroupDescription_TextChanged);
            this.skinWtbGroupDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skinWtbGroupDescription_KeyPress);
            // 
            // skinCmbStatus
            // 
            this.skinCmbStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.skinCmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.skinCmbStatus.DropDownWidth = 85;
            this.skinCmbStatus.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinCmbStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinCmbStatus.FormattingEnabled = true;
            this.skinCmbStatus.Items.AddRange(new object[] {
            "在线",
            "离开"});
            this.skinCmbStatus.Location = new System.Drawing.Point(89, 13);
            this.skinCmbStatus.Name = "skinCmbStatus";
            this.skinCmbStatus.Size = new System.Drawing.Size(85, 24);
            this.skinCmbStatus.TabIndex = 26;
            this.skinCmbStatus.WaterText = "";
            // 
            // skinLabel2
            // 
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinLabel2.Location = new System.Drawing.Point(8, 50);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(80, 17);
            this.skinLabel2.TabIndex = 0;
            this.skinLabel2.Text = "自动回复内容";
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinLabel1.Location = new System.Drawing.Point(8, 16);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(80, 17);
            this.skinLabel1.TabIndex = 0;
            this.skinLabel1.Text = "选择状态类别";
            // 
            // FrmOnlineState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 248);
            this.Controls.Add(this.skinPanel1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOnlineState";
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "编辑自动回复";
            this.TopMost = true;
            this.FormClosed += new FormClosedEventHandler(FrmOnlineState_FormClosed);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
