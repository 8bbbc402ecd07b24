/*
 * Context-menu entry that shows the discussion-group management window obtained from
 * frmDiscussManage.GetInstance for its chat room.
 */
using System;
using System.Windows.Forms;
using com.vision.smack.muc;
using com.vision.smack;

namespace IMPP.Client.control.ContextMenu.ChatRoomItem {
    public class DiscussChatRoomRename : ToolStripMenuItem
    {
        private ChatRoom mChatRoom;
        private XMPPConnection _xMPPConnection;

        public DiscussChatRoomRename(ChatRoom pChatRoom)
        {
            mChatRoom = pChatRoom;
            this.Text = "讨论组管理";
            _xMPPConnection = IMPPManager.Instance.Connection;
        }
        protected override void OnClick(EventArgs e)
        {
            // Unlike the work-group entry, no chat-window event is wired here; the returned form
            // is shown directly.
            Forms.frmDiscussManage.GetInstance(mChatRoom).Show();
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}
