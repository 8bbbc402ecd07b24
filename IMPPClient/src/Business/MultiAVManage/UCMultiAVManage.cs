/*
 * Presents a compact, image-only toolbar button whose drop-down offers three meeting-management
 * actions: inviting members, dissolving the meeting and handing over host rights. Each menu item's
 * MouseDown handler raises a matching parameterless event. The hosting form decides what each
 * action does by subscribing, and the control itself keeps no meeting state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.MultiAVManage
{
    public class UCMultiAVManage : ToolStripDropDownButton
    {
        private ToolStripMenuItem _toolStripMenuItemInvite = new ToolStripMenuItem();//邀请成员
        private ToolStripMenuItem _toolStripMenuItemRelease = new ToolStripMenuItem();//解散会议
        private ToolStripMenuItem _toolStripMenuItemChangeAuthority = new ToolStripMenuItem();//移交主持人权限

        public event Action ChangeAuthorityClick;
        public event Action ReleaseClick;
        public event Action InviteClick;

        public UCMultiAVManage()
        {
            this._toolStripMenuItemInvite.Name = "_toolStripMenuItemInvite";
            this._toolStripMenuItemInvite.Size = new System.Drawing.Size(148, 22);
            this._toolStripMenuItemInvite.Text = "邀请成员";
            // Wired to MouseDown rather than Click, so the event is raised on a press of any mouse
            // button, and the handler does not check which button it was.
            this._toolStripMenuItemInvite.MouseDown += new System.Windows.Forms.MouseEventHandler(this._toolStripMenuItemInvite_MouseDown);

            this._toolStripMenuItemRelease.Name = "_toolStripMenuItemRelease";
            this._toolStripMenuItemRelease.Size = new System.Drawing.Size(148, 22);
            this._toolStripMenuItemRelease.Text = "解散会议";
            this._toolStripMenuItemRelease.MouseDown += new System.Windows.Forms.MouseEventHandler(this._toolStripMenuItemRelease_MouseDown);

            this._toolStripMenuItemChangeAuthority.Name = "_toolStripMenuItemChangeAuthority";
            this._toolStripMenuItemChangeAuthority.Size = new System.Drawing.Size(148, 22);
            this._toolStripMenuItemChangeAuthority.Text = "移交主持人权限";
            this._toolStripMenuItemChangeAuthority.MouseDown += new System.Windows.Forms.MouseEventHandler(this._toolStripMenuItemChangeAuthority_MouseDown);

            // With AutoSize off, the fixed 28 by 28 size set below is kept instead of being
            // recalculated from the image and text.
            this.AutoSize = false;
            this.ShowDropDownArrow = false;
            this.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.DropDownDirection = ToolStripDropDownDirection.BelowRight;
            this.DropDownItems.AddRange(new ToolStripItem[] { _toolStripMenuItemInvite, _toolStripMenuItemRelease, _toolStripMenuItemChangeAuthority });

            this.Image = ResManager<Image>.Resource("chatroomtools_file_manage");
            this.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            // Pixels of exactly this color in the loaded image are drawn transparent.
            this.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Margin = new Padding(0, 0, 0, 0);
            this.Size = new System.Drawing.Size(28, 28);
            // This text is not drawn on the button because the display style is image-only.
            this.Text = "多人视频管理";

        }

        void _toolStripMenuItemChangeAuthority_MouseDown(object sender, MouseEventArgs e)
        {
            // With no subscriber the press is ignored; the same null check guards each of the
            // three events.
            if (ChangeAuthorityClick != null)
            {
                ChangeAuthorityClick();
            }
        }

        void _toolStripMenuItemRelease_MouseDown(object sender, MouseEventArgs e)
        {
            if (ReleaseClick != null)
            {
                ReleaseClick();
            }
        }

        void _toolStripMenuItemInvite_MouseDown(object sender, MouseEventArgs e)
        {
            if (InviteClick != null)
            {
                InviteClick();
            }
        }
    }
}
