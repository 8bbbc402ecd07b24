/*
 * Skinned button that shows the current user's online status as an icon and offers the online and
 * away choices. InitControl builds a two-item menu whose Text, Tag and Image act as the table of
 * known statuses. The constructor subscribes to the status manager's OnUserStatusChanged and the
 * Disposed handler unsubscribes. When the event fires, SetStatus finds the item whose text matches
 * and copies its image and tag onto the button. Clicking an item sends that item's text to the
 * status manager, clicking the button opens FrmStatusGet at the button, and hovering shows the
 * stored tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.OnlineState;
using IMPP.UI.SkinControl;
using IMPP.UI.SkinClass;

namespace IMPP.Client.control
{
    /// <summary>
    ///用户状态控件
    /// </summary>
    /// <remarks>
    /// 包括图片变更，切换用户在线状态
    /// </remarks>
    public class UCUserStatus : SkinButton
    {
        /// <summary>
        /// One tooltip is reused on every hover, and each SetToolTip call replaces its text.
        /// </summary>
        private ToolTip toolTipInfo = new ToolTip();

        /// <summary>
        ///用户认为的菜单按钮 
        /// </summary>
        private SkinContextMenuStrip MenuState = new SkinContextMenuStrip();
        /// <summary>
        ///用户的菜单子项 离开
        /// </summary>
        public ToolStripMenuItem ItemAway;
        /// <summary>
        ///　用户的菜单子项　在线
        /// </summary>
        public ToolStripMenuItem ItemImonline;

        /// <summary>
        /// 用户的状态并控件初始菜单项
        /// </summary>
        public UCUserStatus()
        {
            // Must run before subscribing, because the handler's SetStatus reads MenuState.Items,
            // which stay empty until InitControl adds them.
            InitControl();

            IMPPManager.Instance.GetUserStatusManager().OnUserStatusChanged += OnUserStatusChangedEvent;

            // Unsubscribing on dispose stops the manager, reached through the singleton, from
            // holding this control and calling SetStatus on it after disposal.
            this.Disposed += UCUserStatus_Disposed;
        }

        private void UCUserStatus_Disposed(object sender, EventArgs e)
        {
            IMPPManager.Instance.GetUserStatusManager().OnUserStatusChanged -= OnUserStatusChangedEvent;
        }

        /// <summary>
        /// 制作用户的状态菜单　再次样式进行初始设计
        /// </summary>
        public void InitControl()
        {
            #region 控件默认样式
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(21)))), ((int)(((byte)(26)))));
            this.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.DrawNarrowImage = null;
            this.DrawNarrowText = null;
            this.DrawRightCircle = false;
            this.DrawRightCircleText = null;
            this.DrawType = DrawStyle.Rectangle;
            this.ImageSize = new System.Drawing.Size(11, 11);
            this.Location = new System.Drawing.Point(73, 20);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "btnState";
            this.NormlBack = null;
            this.Size = new System.Drawing.Size(18, 18);
            this.TabIndex = 12;
            this.Tag = "1";
            this.UseVisualStyleBackColor = false;
            #endregion
            #region
            // Both items are created before AddRange below so the array receives real items rather
            // than nulls.
            this.ItemImonline = new System.Windows.Forms.ToolStripMenuItem();
            this.ItemAway = new System.Windows.Forms.ToolStripMenuItem();


            this.MenuState.Arrow = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)(this.MenuState)).AutoSize = false;
            this.MenuState.BackRadius = 4;
            this.MenuState.Base = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(200)))), ((int)(((byte)(254)))));
            this.MenuState.Fore = System.Drawing.Color.Black;
            this.MenuState.HoverFore = System.Drawing.Color.White;
            ((System.Windows.Forms.ToolStrip)(this.MenuState)).ImageScalingSize = new System.Drawing.Size(11, 11);
            this.MenuState.ItemAnamorphosis = false;
            this.MenuState.ItemBorderShow = false;
            this.MenuState.ItemRadius = 4;
            this.MenuState.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            ((System.Windows.Forms.ToolStrip)(this.MenuState)).Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItemImonline,
            this.ItemAway});
            ((System.Windows.Forms.Control)(this.MenuState)).Name = "MenuState";
            this.MenuState.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.Bottom;
            ((System.Windows.Forms.Control)(this.MenuState)).Size = new System.Drawing.Size(106, 47);
            this.MenuState.SkinAllColor = true;
            this.MenuState.TitleAnamorphosis = false;
            this.MenuState.TitleRadius = 4;
            this.MenuState.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.Bottom;

            this.ItemImonline.AutoSize = false;
            // Icons are fetched by key; they match the 11x11 ImageScalingSize and ImageSize set
            // above.
            this.ItemImonline.Image = ResManager<Image>.Resource("online");
            this.ItemImonline.Name = "ItemImonline";
            this.ItemImonline.Size = new System.Drawing.Size(105, 22);
            // Tag and Text hold the same string: Text is what Item_Click sends and SetStatus
            // compares, while Tag is what the button copies for its tooltip.
            this.ItemImonline.Tag = "在线";
            this.ItemImonline.Text = "在线";
            this.ItemImonline.Click += new System.EventHandler(this.Item_Click);
            this.ItemAway.AutoSize = false;
            this.ItemAway.Image = ResManager<Image>.Resource("away");
            this.ItemAway.Name = "ItemAway";
            this.ItemAway.Size = new System.Drawing.Size(105, 22);
            this.ItemAway.Tag = "离开";
            this.ItemAway.Text = "离开";
            this.ItemAway.Click += new System.EventHandler(this.Item_Click);
            this.Image = ItemImonline.Image;
            // Starts the button as online and replaces the Tag "1" set earlier, so Tag is never
            // null when OnMouseHover calls ToString on it.
            this.Tag = ItemImonline.Tag;
            #endregion
        }
        /// <summary>
        /// 用户在线状态选择点击:窗口获取并返回
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // RectangleToScreen turns the button's client bounds into screen coordinates so the
            // window can be placed at the button.
            FrmStatusGet.OpenWindow(this.RectangleToScreen(this.ClientRectangle));
        }
        /// <summary>
        /// 用户在线状态　不可点击时　的状态
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
        }
        /// <summary>
        /// 用户在线状态查询中　停留在选择按钮上时  
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            // Tag holds the last status text applied; for example, after SetStatus("离开") the tip
            // reads "当前状态：离开".
            string lsToolTipText = "当前状态：" + this.Tag.ToString();
            // Values are in milliseconds: the tip appears after 200 ms and stays for 5 seconds.
            this.toolTipInfo.AutoPopDelay = 5000;
            this.toolTipInfo.InitialDelay = 200;
            this.toolTipInfo.ReshowDelay = 200;
            this.toolTipInfo.UseFading = true;
            this.toolTipInfo.UseAnimation = true;
            this.toolTipInfo.SetToolTip(this, lsToolTipText);

        }

        /// <summary>
        /// 用户在线状态事件执行　事后响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_Click(object sender, EventArgs e)
        {
            // Only the two menu items are wired to this handler, so the cast holds for both.
            ToolStripMenuItem lmenuItem = (ToolStripMenuItem)sender;
            // Only the away choice clears the flag; choosing online does not set it back here.
            if ("离开" == lmenuItem.Text)
            {
                //用户点击离开后则不能自动修改为在线
                IMPPManager.Instance.IsPermitAutoChangeUserState = false;
            }
            // The icon is not changed here; it changes only through SetStatus, which
            // OnUserStatusChangedEvent calls when the manager raises its event.
            IMPPManager.Instance.GetUserStatusManager().SetStatus(lmenuItem.Text);
        }

        /// <summary>
        ///用户状态控件修改
        /// </summary>
        /// <param name="pStatus">状态文本信息</param>
        public void OnUserStatusChangedEvent(string pStatus)
        {
            this.SetStatus(pStatus);
        }

        /// <summary>
        /// 在线用户状态:展示类
        ///  在线　离开　等状态
        /// </summary>
        /// <param name="pStatus">在线</param>
        public void SetStatus(string pStatus)
        {
            // Linear search by exact text, where the first match wins; a status matching neither
            // item leaves the icon and tag unchanged.
            for (int iSeq = 0; iSeq < MenuState.Items.Count; ++iSeq)
            {
                if (MenuState.Items[iSeq].Text == pStatus)
                {
                    this.Image = MenuState.Items[iSeq].Image;
                    this.Tag = MenuState.Items[iSeq].Tag;
                    break;
                }
            }
        }
    }
}
