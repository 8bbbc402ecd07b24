/*
 * A context-menu item labelled for child-group chat that, when clicked, opens the chat window of
 * the child room given to its constructor.
 */
using System;
using System.Windows.Forms;
using com.vision.smack.muc;
using com.vision.smack;
using IMPP.Client.Framework.Utils;


namespace IMPP.Client.Business.VirtualGroup
{
    public class ChildGroupAccess : ToolStripMenuItem
    {
        private ChatRoom _chatRoom;
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // When constructed with a null room, a click only raises the base Click event.
            if (this._chatRoom != null)
            {
                UtilsForm.ShowChatFrmLevel(this._chatRoom, false);
            }
        }

        public ChildGroupAccess(ChatRoom child)
        {
            this.Text = "子群会话";
            this._chatRoom = child;
        }
    }
}
