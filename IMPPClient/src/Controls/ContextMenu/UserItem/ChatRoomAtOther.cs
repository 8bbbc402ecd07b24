/*
 * Context-menu item that inserts an "@name" mention of a given user into the message input of the
 * open chat window for a given room. The name comes from the roster remarks for the user's JID,
 * and the inserted label also records that JID. Clicking does nothing when no chat window for the
 * room is open or its input box is disabled.
 */
using IMPP.Client.Forms;
using System;
using System.ComponentModel;
using IMPP.Client.Business.RosterRemarks;
using com.vision.smack.muc;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using System.Windows.Forms;

namespace IMPP.Client.Controls.ContextMenu.UserItem
{
    public class ChatRoomAtOther : ToolStripMenuItem
    {
        #region 变量
        IMPP.Common.UserInfo mUserInfo;
        private ChatRoom _chatroom;
        private IContainer components = null;
        #endregion

        #region Constructors (1)

        public ChatRoomAtOther(IMPP.Common.UserInfo pUserInfo, ChatRoom chatroom)
        {            
            mUserInfo = pUserInfo;
            _chatroom = chatroom;
            this.Text = "@ TA";           
        }

        #endregion

        #region Functions (2)

        // Protected Functions (2) 

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            
            com.vision.smack.Jid tmpJid = new com.vision.smack.Jid(IMPPManager.Instance.Connection.Jid.getBareJid().ToString());
            UserInfoManager.getUserInfo(tmpJid.getBareJid(), true);

            string chatRoomJid = _chatroom.ChatRoomJid.getBareJid();
            // Gets the chat object for the room's bare JID from MucManager. That object is then
            // used to locate the open chat form.
            var chat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(
                IMPPManager.Instance.Connection, chatRoomJid, null, "RESERVED");

            frmChatBase curChat = UtilsForm.GetChatOpenForm(chat);
            // Stops here if the room has no open chat form or its send box is disabled.
            if (curChat == null || curChat.BaseRtbSendMessage.Enabled==false)
            {
                return;
            }

            // Invoke runs the insertion on the form's UI thread, where its controls must be
            // accessed.
            curChat.Invoke(new Action(() =>
            {
                System.Drawing.Font font = curChat.BaseRtbSendMessage.Font;

                // The mention label uses the input box's font so it matches the typed text.
                AtOtherLable msg = new AtOtherLable("@" + RosterRemarksManager.GetRosterRemarksByJid(mUserInfo.Jid, ""), font);
                msg.AtMemberJid = mUserInfo.Jid;

                curChat.BaseRtbSendMessage.InsertControl(msg);
                curChat.BaseRtbSendMessage.Focus();

                // Puts the caret after the inserted mention, at the end of the text.
                curChat.BaseRtbSendMessage.Select(curChat.BaseRtbSendMessage.TextLength, 0);
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
