/*
 * Context-menu entry that opens the message-record manager for the chat room it was built with.
 */
using System;
using System.Windows.Forms;
using IMPP.Client.Business.MessageManage.Classes;
using com.vision.smack.muc;
using IMPP.Model.ChatRecord;

namespace IMPP.Client.control.ContextMenu.ChatRoomItem
{
    public class ChatRoomMessageRecordItem : ToolStripMenuItem
    {
        private ChatRoom mChatRoom;
        
        public ChatRoomMessageRecordItem(ChatRoom pChatRoom)
        {
            mChatRoom = pChatRoom;
            this.Text = "查看消息记录";
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A room whose Type is exactly "RESERVED" opens reserved records; any other type,
            // including null, falls back to discussion records.
            Operation.OpenMsgManageForm("RESERVED".Equals(mChatRoom.Type) ? MsgType.Reserved : MsgType.Discuss, mChatRoom.ChatRoomJid.getBareJid());

        }
    }
}
