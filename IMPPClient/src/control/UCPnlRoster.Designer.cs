using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;

namespace IMPP.Client.control
{
    partial class UCPnlRoster
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPnlRoster));
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinToolStrip4 = new IMPP.UI.SkinControl.SkinToolStrip();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.toolContacts = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolAddContacts = new System.Windows.Forms.ToolStripMenuItem();
            this.toolAddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.ucRoster1 = new IMPP.Client.control.UCRoster();
            this.skinPanel1.SuspendLayout();
            this.skinToolStrip4.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.Controls.Add(this.skinToolStrip4);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(150, 14);
            this.skinPanel1.TabIndex = 0;
            // 
            // skinToolStrip4
            // 
            this.skinToolStrip4.Arrow = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.skinToolStrip4.AutoSize = false;
            this.skinToolStrip4.Back = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.skinToolStrip4.BackColor = System.Drawing.Color.Transparent;
            this.skinToolStrip4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.skinToolStrip4.BackRadius = 4;
            this.skinToolStrip4.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.skinToolStrip4.Base = System.Drawing.Color.Transparent;
            this.skinToolStrip4.BaseFore = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinToolStrip4.BaseForeAnamorphosis = false;
            this.skinToolStrip4.BaseForeAnamorphosisBorder = 4;
            this.skinToolStrip4.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.skinToolStrip4.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.skinToolStrip4.BaseHoverFore = System.Drawing.Color.Black;
            this.skinToolStrip4.BaseItemAnamorphosis = true;
            this.skinToolStrip4.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinToolStrip4.BaseItemBorderShow = true;
            this.skinToolStrip4.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("skinToolStrip4.BaseItemDown")));
            this.skinToolStrip4.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinToolStrip4.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("skinToolStrip4.BaseItemMouse")));
            this.skinToolStrip4.BaseItemNorml = null;
            this.skinToolStrip4.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinToolStrip4.BaseItemRadius = 4;
            this.skinToolStrip4.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.skinToolStrip4.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinToolStrip4.BindTabControl = null;
            this.skinToolStrip4.CanOverflow = false;
            this.skinToolStrip4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinToolStrip4.DropDownImageSeparator = System.Drawing.Color.DarkGray;
            this.skinToolStrip4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.skinToolStrip4.Fore = System.Drawing.Color.Black;
            this.skinToolStrip4.GripMargin = new System.Windows.Forms.Padding(0);
            this.skinToolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.skinToolStrip4.HoverFore = System.Drawing.Color.White;
            this.skinToolStrip4.ItemAnamorphosis = false;
            this.skinToolStrip4.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.skinToolStrip4.ItemBorderShow = false;
            this.skinToolStrip4.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.skinToolStrip4.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.skinToolStrip4.ItemRadius = 4;
            this.skinToolStrip4.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.skinToolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel5,
            this.toolContacts});
            this.skinToolStrip4.Location = new System.Drawing.Point(0, 0);
            this.skinToolStrip4.Name = "skinToolStrip4";
            this.skinToolStrip4.Padding = new System.Windows.Forms.Padding(0);
            this.skinToolStrip4.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.skinToolStrip4.Size = new System.Drawing.Size(150, 14);
            this.skinToolStrip4.SkinAllColor = true;
            this.skinToolStrip4.TabIndex = 5;
            this.skinToolStrip4.Text = "skinToolStrip1";
            this.skinToolStrip4.TitleAnamorphosis = false;
            this.skinToolStrip4.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.skinToolStrip4.TitleRadius = 4;
            this.skinToolStrip4.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel5.AutoSize = false;
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new System.Drawing.Size(5, 29);
            this.toolStripLabel5.Text = " ";
            // 
            // toolContacts
            // 
            this.toolContacts.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolContacts.AutoSize = false;
            this.toolContacts.AutoToolTip = false;
            this.toolContacts.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolContacts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolAddContacts,
            this.toolAddGroup});
            this.toolContacts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.toolContacts.Image = ResManager<System.Drawing.Image>.Resource("finger_add");
            this.toolContacts.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolContacts.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolContacts.Name = "toolContacts";
            this.toolContacts.Size = new System.Drawing.Size(58, 19);
            this.toolContacts.Text = "添加";
            this.toolContacts.ToolTipText = "添加联系人/分组";
            // 
            // toolAddContacts
            // 
            this.toolAddContacts.Name = "toolAddContacts";
            this.toolAddContacts.Size = new System.Drawing.Size(136, 22);
            this.toolAddContacts.Text = "添加联系人";
            this.toolAddContacts.Click += new System.EventHandler(this.toolAddContacts_Click);
            // 
            // toolAddGroup
            // 
            this.toolAddGroup.Name = "toolAddGroup";
            this.toolAddGroup.Size = new System.Drawing.Size(136, 22);
            this.toolAddGroup.Text = "添加分组";
            this.toolAddGroup.Click += new System.EventHandler(this.toolAddGroup_Click);
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.AutoPopDelay = 5000;
            this.toolTipInfo.InitialDelay = 200;
            this.toolTipInfo.ReshowDelay = 200;
            // 
            // ucRoster1
            // 
            this.ucRoster1.ArrowColor = System.Drawing.Color.DarkGray;
            this.ucRoster1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.ucRoster1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucRoster1.DrawHorizontalOffset = 10;
            this.ucRoster1.DrawMemeberDuty = null;
            this.ucRoster1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ucRoster1.ForeColor = System.Drawing.Color.Black;
            this.ucRoster1.FriendsMobile = true;
            this.ucRoster1.IconSizeMode = IMPP.UI.SkinControl.ChatListItemIcon.Small;
            this.ucRoster1.InstantType = "";
            this.ucRoster1.ItemColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.ucRoster1.ItemMouseOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(229)))), ((int)(((byte)(246)))));
            this.ucRoster1.ListHadOpenGroup = null;
            this.ucRoster1.ListSubItemMenu = null;
            this.ucRoster1.Location = new System.Drawing.Point(0, 14);
            this.ucRoster1.Name = "ucRoster1";
            this.ucRoster1.NewGroupName = null;
            this.ucRoster1.ScrollSliderDefaultColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(203)))));
            this.ucRoster1.ScrollSliderDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(134)))), ((int)(((byte)(136)))));
            this.ucRoster1.SelectItem = null;
            this.ucRoster1.SelectItemSmallHead = false;
            this.ucRoster1.SelectSubItem = null;
            this.ucRoster1.Size = new System.Drawing.Size(150, 136);
            this.ucRoster1.SubItemColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.ucRoster1.SubItemMenu = null;
            this.ucRoster1.SubItemMouseOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.ucRoster1.SubItemSelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.ucRoster1.SubItemSelectGraphicsColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.ucRoster1.SubItemSelectIsShowGraphics = true;
            this.ucRoster1.TabIndex = 1;
            this.ucRoster1.Text = "ucRoster1";
            this.ucRoster1.UserId = null;
            this.ucRoster1.UserName = null;
            this.ucRoster1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ucRoster1_MouseClick);
            this.ucRoster1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ucRoster1_MouseUp);
            // 
            // UCPnlRoster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucRoster1);
            this.Controls.Add(this.skinPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCPnlRoster";
            this.skinPanel1.ResumeLayout(false);
            this.skinToolStrip4.ResumeLayout(false);
            this.skinToolStrip4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private IMPP.UI.SkinControl.SkinToolStrip skinToolStrip4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripDropDownButton toolContacts;
        private System.Windows.Forms.ToolStripMenuItem toolAddContacts;
        private System.Windows.Forms.ToolStripMenuItem toolAddGroup;
        private UCRoster ucRoster1;
        private System.Windows.Forms.ToolTip toolTipInfo;
    }
}
