/*
 * A context-menu entry that lets the current user leave a discussion or work group, or dissolve it
 * when they own it. The constructor sets the label and the ownership flag once, and OnClick reads
 * them and asks for confirmation. It then either destroys the room or asks the server to remove
 * the user and, on success, updates the local room and the multi-party AV member list and writes a
 * log entry.
 */
using System;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.ServerLog;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Operate;
using com.vision.smack.muc.packet;
using IMPP.UI;
using com.vision.smack.packet;

namespace IMPP.Client.control.ContextMenu.ChatRoomItem
{
    public class DiscussChatRoomRemoveItem : ToolStripMenuItem
    {
        private ChatRoom mChatRoom;
        private bool IsChatRoomOwner;
        private string groupType = string.Empty;

        public DiscussChatRoomRemoveItem(ChatRoom pChatRoom)
        {
            mChatRoom = pChatRoom;
            // A room of type RESERVED is labelled a work group (工作组); any other type is labelled a
            // discussion group (讨论组).
            groupType = pChatRoom.Type == "RESERVED" ? "工作组" : "讨论组";
            string roomType = "退出";
            try
            {
                // If reading the owner or the current user throws, the flag stays false and the
                // item keeps the leave (退出) wording rather than dissolve (解散).
                IsChatRoomOwner = mChatRoom.OwnerJid == IMPPManager.Instance.UserInfo.Jid;
                roomType = IsChatRoomOwner ? "解散" : "退出";
            }
            catch
            {
            }
            this.Text = roomType + groupType;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The wording is rebuilt from the same flag, so the prompt matches the menu text set
            // in the constructor.
            string roomType = IsChatRoomOwner ? "解散" : "退出";
            DialogResult res = MessageBoxEx.Show("确定要" + roomType + groupType + "“" + mChatRoom.Name + "”吗？ ", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (res != DialogResult.OK)
            {
                return;
            }
            else if (IsChatRoomOwner)
            {
                this.mChatRoom.Destroy();
                ServerLog.InsertLog("解散讨论组成功", "1", "info", "DELETE", "", "0");
            }
            else
            {
                GroupHandle proce = new GroupHandle();
                // Leaving goes through the server using the room's bare JID. Only a non-null reply
                // whose state is "1" goes on to the local cleanup; any other reply ends the click
                // with nothing more done.
                IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.DefaultReturnValue resMsg = proce.ExitGroup(this.mChatRoom.ChatRoomJid.getBareJid());
                if (resMsg != null && resMsg.state == "1")
                {
                    if ((this.mChatRoom) != null)
                    {
                        // A locally built unavailable presence for the current user, carrying
                        // status code 321, is handed to the room's RevokedMemberFromChatRoom. The
                        // user is then removed from the multi-party AV room record.
                        RevokeMemberShipPresence revoke = new RevokeMemberShipPresence(Guid.NewGuid().ToString(), this.mChatRoom.ChatRoomJid.ToString(), IMPPManager.Instance.Connection.Jid.ToString(), "unavailable");
                        revoke.Item = new Item(IMPPManager.Instance.Connection.Jid.ToString(), "none", "none");
                        revoke.StatusCode = "321";
                        revoke.type = "unavailable";
                        mChatRoom.RevokedMemberFromChatRoom(revoke);
                        MultiplayerAVRoomUpdater.RemoveMemeber(mChatRoom.ChatRoomJid.getBareJid(), IMPPManager.Instance.UserInfo.Jid);
                        ServerLog.InsertLog("退出讨论组成功", "1", "info", "EXPORT", "", "0");
                    }
                }
            }
        }
    }
}
