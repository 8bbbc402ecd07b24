/*
 * Menu item that mutes or unmutes everyone in a multi-person AV room. The constructor chooses the
 * label from the room's current mute state. A click sends a banned-speak request for "ALL" in the
 * direction that label shows.
 */
using IMPP.Client.Business;
using IMPP.Client.MultiplayerAV.AVRoom;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace IMPP.Client.Controls.ContextMenu.UserItem
{
    public class MultiAVBannedSpeakItem : ToolStripMenuItem
    {
        #region Constructors (1) 

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="room"></param>
        public MultiAVBannedSpeakItem(MultiplayerAVRoom room)
        {
            this._room = room;
            if (_room != null)
            {
                // Counts muted members other than the current user. Example: with 4 members
                // including the current user, all 3 others muted gives 3 == 4 - 1, so the label
                // becomes "取消全员静音". A room holding only the current user also gives 0 == 0.
                int bannedMemberCount = _room.MemberDictionary.Values.Where(c => c.BannedSpeak).Where(c => c.JID != (IMPPManager.Instance.UserInfo.Jid)).Count();
                if (bannedMemberCount == (_room.MemberDictionary.Count - 1))
                    this.Text = "取消全员静音";
                else
                    this.Text = "全员静音";
            }
            
        }

        #endregion Constructors 

        //变量
        MultiplayerAVRoom _room;
        private IContainer components = null;

        #region Event Handlers (1) 

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (_room != null)
            {
                bool bannedSpeak = false;
                // The label set at construction decides the direction: "全员静音" requests muting, and
                // any other text requests unmuting. A null room leaves the click with no effect.
                if (this.Text == "全员静音")
                    bannedSpeak = true;

                AVRoomManager.Instance.SetBannedSpeakRequest(_room.RoomID, _room.ChatRoomJID, "ALL", bannedSpeak);
            }
        }

        #endregion Event Handlers 

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
