/*
 * Adds a drop-down button to a chat-room toolbar with two menu items that forward to the room
 * form: one calls FileSearch, the other CallFileManageClick. The room is kept in a single field
 * filled by SetParentChatRoom, and each handler reads that field only when it fires.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.UI;

namespace IMPP.Client.Business.WorkGroupManage
{
    /// <summary>
    /// Toolbar drop-down offering file management and file search for a chat room. Both menu items
    /// do nothing until SetParentChatRoom has supplied a room.
    /// </summary>
    public class UCFileManage : ToolStripDropDownButton
    {
        private ToolStripMenuItem _toolStripMenuItemFileManage = new ToolStripMenuItem();
        private ToolStripMenuItem _toolStripMenuItemFileSearch = new ToolStripMenuItem();
        /// <summary>
        /// A later SetParentChatRoom call replaces this reference, so the most recently set room
        /// receives the request.
        /// </summary>
        private frmReserveChatRoom _parentChatRoom = null;
        public UCFileManage()
        {
            //
            // toolStripMenuItemFileManage
            //
            this._toolStripMenuItemFileManage.Name = "toolStripMenuItemFileManage";
            this._toolStripMenuItemFileManage.Size = new System.Drawing.Size(148, 22);
            this._toolStripMenuItemFileManage.Text = "文件管理";
            // Handlers are attached to MouseDown rather than Click, so the action fires when any
            // mouse button is pressed on the item, left or right.
            this._toolStripMenuItemFileManage.MouseDown += new MouseEventHandler(_toolStripMenuItemFileManage_MouseDown);
            //
            // toolStripMenuItemFileSearch
            //
            this._toolStripMenuItemFileSearch.Name = "toolStripMenuItemFileSearch";
            this._toolStripMenuItemFileSearch.Size = new System.Drawing.Size(148, 22);
            this._toolStripMenuItemFileSearch.Text = "文件搜索";
            this._toolStripMenuItemFileSearch.MouseDown += new MouseEventHandler(_toolStripMenuItemFileSearch_MouseDown);
            //
            // ucFileManage
            //
            this.AutoSize = false;
            this.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            // Both menu items are created with the button and added here once, so they exist for
            // the button's whole life.
            this.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this._toolStripMenuItemFileManage, this._toolStripMenuItemFileSearch });

            this.Image = ResManager<Image>.Resource("chatroomtools_audio");
            this.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Size = new System.Drawing.Size(45, 31);
            this.Text = "文件管理";
            this.Margin =  new  Padding (5, 1, 0, 2);
        }

        private void _toolStripMenuItemFileSearch_MouseDown(object sender, MouseEventArgs e)
        {
            if (_parentChatRoom != null)
            {
                _parentChatRoom.FileSearch();
            }
        }

        private void _toolStripMenuItemFileManage_MouseDown(object sender, MouseEventArgs e)
        {
            if (_parentChatRoom != null)
            {
                _parentChatRoom.CallFileManageClick();
            }
        }

        /// <summary>
        /// Only stores the reference; passing null returns both menu items to doing nothing.
        /// </summary>
        public void SetParentChatRoom(frmReserveChatRoom frm)
        {
            _parentChatRoom = frm;
        }
    }
}
