namespace IMPP.Client.Business.RosterContacts
{
    partial class UC_RosterContacts
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_RosterContacts));
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.panelFill = new IMPP.UI.SkinControl.SkinPanel();
            this.tabControl = new IMPP.UI.SkinControl.SkinTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chatContacts = new IMPP.UI.SkinControl.ChatListBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ucDepartment = new UC_RosterContactsDepartment();
            this.panelTop = new IMPP.UI.SkinControl.SkinPanel();
            this.ddlSearch = new IMPP.UI.SkinControl.SkinDropDownList();
            this.panelFill.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFill
            // 
            this.panelFill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panelFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panelFill.BorderShowColor = true;
            this.panelFill.Controls.Add(this.tabControl);
            this.panelFill.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFill.DownBack = null;
            this.panelFill.Location = new System.Drawing.Point(0, 46);
            this.panelFill.MouseBack = null;
            this.panelFill.Name = "panelFill";
            this.panelFill.NormlBack = null;
            this.panelFill.Padding = new System.Windows.Forms.Padding(1);
            this.panelFill.Size = new System.Drawing.Size(207, 277);
            this.panelFill.TabIndex = 1;
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.tabControl.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl.HeadBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("tabcontrol_back_default_back");
            this.tabControl.IcoStateSwitch = true;
            this.tabControl.ImgSize = new System.Drawing.Size(21, 20);
            this.tabControl.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.tabControl.ItemSize = new System.Drawing.Size(101, 32);
            this.tabControl.Location = new System.Drawing.Point(1, 1);
            this.tabControl.Name = "tabControl";
            this.tabControl.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("tabControl.PageArrowDown")));
            this.tabControl.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("tabControl.PageArrowHover")));
            this.tabControl.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("tabControl.PageCloseHover")));
            this.tabControl.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("tabControl.PageCloseNormal")));
            this.tabControl.PageDown = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("roster_Tab_BackImage");
            this.tabControl.PageFontColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(169)))), ((int)(((byte)(233)))));
            this.tabControl.PageFontColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tabControl.PageHover = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("tabcontrol_back_default");
            this.tabControl.PageImagePosition = IMPP.UI.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.tabControl.PageNorml = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("tabcontrol_back_default");
            this.tabControl.SelectedIndex = 0;
            this.tabControl.ShowToolTips = true;
            this.tabControl.Size = new System.Drawing.Size(205, 275);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chatContacts);
            this.tabPage1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPage1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tabPage1.ImageIndex = 0;
            this.tabPage1.Location = new System.Drawing.Point(0, 32);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(205, 243);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "联系人";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // chatContacts
            // 
            this.chatContacts.ArrowColor = System.Drawing.Color.DarkGray;
            this.chatContacts.BackColor = System.Drawing.Color.White;
            this.chatContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chatContacts.DrawHeadSpace = 1;
            this.chatContacts.DrawHorizontalOffset = 5;
            this.chatContacts.DrawMemeberAudioStatus = null;
            this.chatContacts.DrawMemeberDuty = null;
            this.chatContacts.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chatContacts.ForeColor = System.Drawing.Color.Black;
            this.chatContacts.FriendsMobile = true;
            this.chatContacts.InstantType = "";
            this.chatContacts.IsShowGroupBtn = false;
            this.chatContacts.ItemColor = System.Drawing.Color.White;
            this.chatContacts.ListHadOpenGroup = null;
            this.chatContacts.ListSubItemMenu = null;
            this.chatContacts.Location = new System.Drawing.Point(0, 0);
            this.chatContacts.Name = "chatContacts";
            this.chatContacts.NewGroupName = null;
            this.chatContacts.ScrollSliderDefaultColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(203)))));
            this.chatContacts.ScrollSliderDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(134)))), ((int)(((byte)(136)))));
            this.chatContacts.SelectItem = null;
            this.chatContacts.SelectItemSmallHead = false;
            this.chatContacts.SelectSubItem = null;
            this.chatContacts.Size = new System.Drawing.Size(205, 243);
            this.chatContacts.SubItemColor = System.Drawing.Color.White;
            this.chatContacts.SubItemMenu = null;
            this.chatContacts.SubItemMouseOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.chatContacts.SubItemSelectGraphicsColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.chatContacts.TabIndex = 0;
            this.chatContacts.Text = "chatListBox1";
            this.chatContacts.UserId = null;
            this.chatContacts.UserName = null;
            this.chatContacts.MouseEnterSubItemText += new IMPP.UI.SkinControl.ChatListBox.ChatListSubItemEventHandler(this.chatContacts_MouseEnterDisplayName);
            this.chatContacts.MouseLeaveSubItemContains += new IMPP.UI.SkinControl.ChatListBox.ChatListSubItemEventHandler(this.chatContacts_MouseLeaveContains);
            this.chatContacts.MouseEnterAddRect += new IMPP.UI.SkinControl.ChatListBox.ChatListItemEventHandler(this.chatContacts_MouseEnterIAddRectEvent);
            this.chatContacts.MouseEnterGroupRect += new IMPP.UI.SkinControl.ChatListBox.ChatListItemEventHandler(this.chatContacts_MouseEnterGroupRect);
            this.chatContacts.ChatListItemButtonClick += new IMPP.UI.SkinControl.ChatListBox.ChatListItemButtonEventHandler(this.chatContacts_ChatListItemButtonClick);
            this.chatContacts.GroupBtnClick += new IMPP.UI.SkinControl.ChatListBox.ChatListItemButtonEventHandler(this.chatContacts_GroupBtnClick);
            this.chatContacts.MouseEnterItemText += new IMPP.UI.SkinControl.ChatListBox.ChatListItemEventHandler(this.chatContacts_MouseEnterItemRectEvent);
            this.chatContacts.MouseLeaveItemContains += new IMPP.UI.SkinControl.ChatListBox.ChatListItemEventHandler(this.chatContacts_MouseLeaveItemContains);
            this.chatContacts.MouseLeave += new System.EventHandler(this.chatContacts_MouseLeave);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ucDepartment);
            this.tabPage2.ImageIndex = 2;
            this.tabPage2.Location = new System.Drawing.Point(0, 32);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(205, 243);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "组织架构";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ucDepartment
            // 
            this.ucDepartment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ucDepartment.Dock = System.Windows.Forms.DockStyle.Left;
            this.ucDepartment.ImageIndex = 0;
            this.ucDepartment.Location = new System.Drawing.Point(0, 0);
            this.ucDepartment.Name = "ucDepartment";
            this.ucDepartment.SelectedImageIndex = 0;
            this.ucDepartment.ShowLines = false;
            this.ucDepartment.ShowNodeToolTips = true;
            this.ucDepartment.ShowPlusMinus = false;
            this.ucDepartment.Size = new System.Drawing.Size(205, 243);
            this.ucDepartment.TabIndex = 0;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.White;
            this.panelTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panelTop.BorderWidth = 0;
            this.panelTop.Controls.Add(this.ddlSearch);
            this.panelTop.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.DownBack = null;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.MouseBack = null;
            this.panelTop.Name = "panelTop";
            this.panelTop.NormlBack = null;
            this.panelTop.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panelTop.Size = new System.Drawing.Size(207, 46);
            this.panelTop.TabIndex = 0;
            // 
            // ddlSearch
            // 
            this.ddlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.ddlSearch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ddlSearch.ForeColor = System.Drawing.Color.Black;
            this.ddlSearch.IsDropDownClick = false;
            this.ddlSearch.Location = new System.Drawing.Point(0, 10);
            this.ddlSearch.Margin = new System.Windows.Forms.Padding(0);
            this.ddlSearch.Name = "ddlSearch";
            this.ddlSearch.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ddlSearch.ShowResultControl = null;
            this.ddlSearch.ShowResultPanel = null;
            this.ddlSearch.Size = new System.Drawing.Size(207, 27);
            this.ddlSearch.TabIndex = 0;
            this.ddlSearch.Text = "skinDropDownList1";
            this.ddlSearch.WaterText = "人员搜索";
            // 
            // UC_RosterContacts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelFill);
            this.Controls.Add(this.panelTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UC_RosterContacts";
            this.Size = new System.Drawing.Size(207, 323);
            this.panelFill.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IMPP.UI.SkinControl.SkinPanel panelTop;
        private IMPP.UI.SkinControl.SkinPanel panelFill;
        private IMPP.UI.SkinControl.SkinTabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private IMPP.UI.SkinControl.ChatListBox chatContacts;
        private UC_RosterContactsDepartment ucDepartment;
        private IMPP.UI.SkinControl.SkinDropDownList ddlSearch;
        private System.Windows.Forms.ToolTip toolTipInfo;
    }
}
