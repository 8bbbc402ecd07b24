/*
 * A toolbar drop-down button offering two remote assistance actions, requesting control and
 * inviting, each forwarded as a parameterless event to whoever subscribes. The constructor builds
 * both menu items, wires their clicks, and sets the button's image and fixed size.
 */
using IMPP.Client.Business.ResourceManage;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.vnc.ui
{
    /// <summary>
    /// 工具栏下拉按钮
    /// </summary>
    public class VncToolStripSplitButton : ToolStripDropDownButton
    {
        private ToolStripMenuItem toolStripMenuItemInvite;
        private ToolStripMenuItem toolStripMenuItemRequest;

        public VncToolStripSplitButton()
        {
            CreateItems();
        }

        /// <summary>
        /// 创建下拉按钮
        /// </summary>
        private void CreateItems()
        {
            this.toolStripMenuItemInvite = new ToolStripMenuItem();
            this.toolStripMenuItemRequest = new ToolStripMenuItem();

            this.toolStripMenuItemInvite.Name = "toolStripMenuItemInvite";
            this.toolStripMenuItemInvite.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemInvite.Text = "邀请对方远程协助";
            this.toolStripMenuItemInvite.Click += new System.EventHandler(this.toolStripMenuItemInvite_Click);
            this.toolStripMenuItemRequest.Name = "toolStripMenuItemRequest";
            this.toolStripMenuItemRequest.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemRequest.Text = "请求控制对方电脑";
            this.toolStripMenuItemRequest.Click += new System.EventHandler(this.toolStripMenuItemRequest_Click);

            // With AutoSize off, the 45×31 Size set below holds whatever the image size.
            this.AutoSize = false;
            this.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.DropDownDirection = ToolStripDropDownDirection.BelowRight;
            // Items show in this order, so Request is listed above Invite even though Invite is
            // created first.
            this.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripMenuItemRequest,
                this.toolStripMenuItemInvite
               });
            // The image is looked up by key from the resource manager; Text is not drawn because
            // DisplayStyle is Image, so ToolTipText carries the same caption.
            this.Image = ResManager<Image>.Resource("tool_File_Default");
            this.ImageScaling = ToolStripItemImageScaling.None;
            this.ImageTransparentColor = Color.Magenta;
            this.Margin = new Padding(5, 1, 0, 2);
            this.Size = new Size(45, 31);
            this.Text = "远程协助";
            this.ToolTipText = "远程协助";
        }

        public delegate void InviteRequestHandler();
        /// <summary>
        /// Raised by the Invite item; with no subscriber the click is ignored.
        /// </summary>
        public event InviteRequestHandler InviteRequestClicked;
        private void toolStripMenuItemInvite_Click(object sender, EventArgs e)
        {
            if (InviteRequestClicked != null)
            {
                InviteRequestClicked();
            }
        }

        public delegate void RequestControlHandler();
        /// <summary>
        /// Raised by the Request item, with the same null check as Invite.
        /// </summary>
        public event RequestControlHandler RequestControlClicked;
        private void toolStripMenuItemRequest_Click(object sender, EventArgs e)
        {
            if (RequestControlClicked != null)
            {
                RequestControlClicked();
            }
        }
    }
}
