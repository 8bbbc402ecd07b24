/*
 * Provides the video button for a reserved group chat window, whose drop-down offers two ways to
 * start a multi-person video call: with every current occupant, or with members picked in a
 * contact selector. Both handlers first check the media-server connection and that this group has
 * no call yet. They then deal with any call the user is already in, either closing a room that is
 * shutting down or, after confirmation, leaving or hanging it up. Finally they open the window's
 * video tab and either send a create request through AVRoomManager or queue it in
 * DelayedTimeProcessing. Both read and write the shared singletons AVRoomManager.Instance
 * (JoinRoomID, RoomDictionary) and DelayedTimeProcessing.Instance, and depend on the window passed
 * to SetParentChatRoom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Framework.Utils;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.VideoChat;
using IMPP.UI;
using com.vision.smack.muc;
using IMPP.Client.Business.MultiAVManage.Classes;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.MultiAVManage
{
    /// <summary>
    /// Button with an image and no drop-down arrow whose two menu items start a multi-person video
    /// call in the parent reserved chat room.
    /// </summary>
    public class UCMultiVideoMenu : ToolStripDropDownButton
    {
        #region 属性

        /// <summary>
        /// 预定议室聊天窗口
        /// </summary>
        private ChatManager.WorkGroup.frmReserveChatRoom _parentChatRoom;

        #endregion

        /// <summary>
        /// Menu item that calls every current occupant of the group, handled by
        /// ToolStripMenuItemSponsored_MouseDown.
        /// </summary>
        private ToolStripMenuItem _toolStripMenuItemSponsored = new ToolStripMenuItem();
        /// <summary>
        /// Menu item that opens the contact selector first, handled by
        /// ToolStripMenuItemSelectMember_MouseDown.
        /// </summary>
        private ToolStripMenuItem _toolStripMenuItemSelectMember = new ToolStripMenuItem();

        /// <summary>
        /// Builds both menu items and the 28x28 image-only button that hosts them.
        /// </summary>
        public UCMultiVideoMenu()
        {
            // 
            // toolStripMenuItemSponsored
            // 
            this._toolStripMenuItemSponsored.Name = "toolStripMenuItemSponsored";
            this._toolStripMenuItemSponsored.Size = new Size(148, 22);
            this._toolStripMenuItemSponsored.Text = "当前群内直接发起";
            // Both items act on MouseDown rather than Click, and the handlers do not look at which
            // mouse button was pressed.
            this._toolStripMenuItemSponsored.MouseDown += ToolStripMenuItemSponsored_MouseDown;

            // 
            // toolStripMenuItemSelectMember
            // 
            this._toolStripMenuItemSelectMember.Name = "toolStripMenuItemSponsored";
            this._toolStripMenuItemSelectMember.Size = new Size(148, 22);
            this._toolStripMenuItemSelectMember.Text = "呼叫部分成员";
            this._toolStripMenuItemSelectMember.MouseDown += ToolStripMenuItemSelectMember_MouseDown;

            // AutoSize is turned off so that the fixed 28x28 Size set below takes effect.
            this.AutoSize = false;
            this.ShowDropDownArrow = false;
            this.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.DropDownDirection = ToolStripDropDownDirection.BelowRight;
            this.DropDownItems.AddRange(new ToolStripItem[] { _toolStripMenuItemSponsored, _toolStripMenuItemSelectMember });
            this.Image = ResManager<Image>.Resource("chatroomtools_video");
            this.ImageScaling = ToolStripItemImageScaling.None;
            this.ImageTransparentColor = Color.Magenta;
            this.Margin = new Padding(12, 0, 0, 0);
            this.Size = new Size(28, 28);
            this.Text = "多人视频";
        }

        /// <summary>
        /// 呼叫部分成员
        /// </summary>
        private void ToolStripMenuItemSelectMember_MouseDown(object sender, MouseEventArgs e)
        {
            // _parentChatRoom must already be set through SetParentChatRoom before the menu is
            // used. Neither handler checks it for null.
            if (!_parentChatRoom.userOnLine)
            {
                MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //一个聊天室，只允许发起一个语音通话
            if (string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID) &&
                AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid()).Count() > 0)
            {
                // Reached when the user is joined to no call but RoomDictionary already holds a
                // room whose ChatRoomJID matches this group's bare JID.
                MessageBoxEx.Show("本工作组已经存在相关聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Set to true only when the user confirms leaving the current call, and then decides
            // below whether the create request is sent directly.
            bool isCreateNewRoom = false;

            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                // Assumes JoinRoomID is a key of RoomDictionary whenever it is non-empty.
                MultiplayerAVRoom avRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];

                if (avRoom.RoomState != RoomStateEnum.Closing)
                {
                    // A user who is already in this same group's call cannot create a second one.
                    if (avRoom.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid())
                    {
                        MessageBoxEx.Show("相关聊天室已存在，无法创建聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The prompt names video or voice from the current room's Pattern, and Cancel
                    // abandons the new call.
                    if (MessageBoxEx.Show(avRoom.Pattern == PatternEnum.Video ? "你正在进行视频通话，是否退出并加入新的通话？" : "你正在进行语音通话，是否退出并加入新的通话？",
                        "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        // Temp rooms are ended through the peer-to-peer hang-up helper, while
                        // other rooms get a leave request for the current user's JID.
                        if (avRoom.ChatRoomType == ChatRoomTypeEnum.Temp)
                        {
                            VideoChatUtil.HangedUpP2PChatByRoom(avRoom.RoomID, avRoom.Pattern);
                        }
                        else
                        {
                            // 离开当前聊天室
                            AVRoomManager.Instance.LeaveRoomRequest(avRoom.RoomID, avRoom.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                        }

                        isCreateNewRoom = true;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // A room already in Closing state is closed and forgotten without asking, so
                    // isCreateNewRoom stays false and the new room is requested directly.
                    AVRoomManager.Instance.CloseRoom(AVRoomManager.Instance.JoinRoomID);
                    AVRoomManager.Instance.JoinRoomID = string.Empty;
                }
            }

            // The first argument is the occupant count plus 50, for example 58 for a group of 8.
            // The current group is passed so that the dialog can work from its members.
            Business.RosterContacts.FrmSelectContacts _frmSelectContacts = new Business.RosterContacts.FrmSelectContacts(
                50 + this._parentChatRoom._chatRoom.Occupants.Count, true, false, true, false, null, this._parentChatRoom._chatRoom, false,
                this._parentChatRoom._chatRoom, true, false, false, false, false, false, null);

            // 添加显示对话框代码
            if (_frmSelectContacts.ShowDialog() == DialogResult.OK)
            {
                // 显示选中的成员
                List<string> userInfoList = _frmSelectContacts.SelectUserInfoList.Select(c => c.Jid).ToList();

                // The caller is always put at the front of the list, so the check below counts the
                // caller. Choosing one other member gives [self, other] and passes, while choosing
                // nobody leaves [self] and is refused.
                if (!userInfoList.Contains(IMPPManager.Instance.UserInfo.Jid))
                {
                    userInfoList.Insert(0, IMPPManager.Instance.UserInfo.Jid);
                }

                if (userInfoList.Count < 2)
                {
                    MessageBoxEx.Show("人数不足2人，无法发起多人音频聊天。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string domain = this._parentChatRoom._chatRoom.ChatRoomJid.Domain;
                // Each new call room ID is a fresh GUID plus "@" plus the group's domain, for
                // example "<guid>@conference.host".
                string guidString = Guid.NewGuid().ToString() + "@" + domain;

                // The video tab is opened before the request goes out, whichever branch follows.
                this._parentChatRoom.OpenMultiVideoTabPage();

                // When an existing call was just left (isCreateNewRoom is true) and has not ended
                // yet, no creation request is sent here. Like the whole-group path, this path then
                // queues a DelayedTimeAVRoom with the selected members instead.
                if (!isCreateNewRoom || string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
                {
                    AVRoomManager.Instance.CreateRoomRequest(guidString, this._parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), userInfoList, PatternEnum.Video, ChatRoomTypeEnum.Reserve);
                }
                else
                {
                    DelayedTimeProcessing.Instance.DelayedTimeAVRoom = new DelayedTimeAVRoom(guidString, this._parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), userInfoList,
                     PatternEnum.Video, ChatRoomTypeEnum.Reserve, OperationTypeEnum.Create);
                }
            }
        }

        /// <summary>
        /// Opens the temp chat window for tagChatRoom and starts a Temp video room for userInfoList
        /// in it. The form returned by UtilsForm.ShowChatFrmLevel is cast to frmTempChatRoom. The
        /// room ID takes its domain from the parent group, while the chat room JID is the new
        /// window's. Any exception, including a failed cast, is logged and not rethrown.
        /// </summary>
        private void Manage_CreateSucceed(com.vision.smack.muc.ChatRoom tagChatRoom, List<string> userInfoList)
        {
            try
            {
                IMPP.Client.Forms.frmTempChatRoom chatForm = (IMPP.Client.Forms.frmTempChatRoom)UtilsForm.ShowChatFrmLevel(tagChatRoom, false);
                chatForm.OpenMultiVideoTabPage();

                string domain = _parentChatRoom._chatRoom.ChatRoomJid.Domain;
                string guidString = Guid.NewGuid().ToString() + "@" + domain;

                AVRoomManager.Instance.CreateRoomRequest(guidString, chatForm._chatRoom.ChatRoomJid.getBareJid(), userInfoList, PatternEnum.Video, ChatRoomTypeEnum.Temp);
            }
            catch (Exception ex)
            {
                Loger.Error("Manage_CreateSucceed", ex);
            }
        }

        /// <summary>
        /// 当前群内直接发起
        /// </summary>
        private void ToolStripMenuItemSponsored_MouseDown(object sender, MouseEventArgs e)
        {
            // Same connection check as the selection path, but this one also needs at least two
            // occupants before going on.
            if (!_parentChatRoom.userOnLine)
            {
                MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_parentChatRoom._chatRoom.Occupants.Keys.Count < 2)
            {
                MessageBoxEx.Show("人数不足2人，无法发起多人视频聊天。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //一个聊天室，只允许发起一个语音通话
            if (string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID) &&
                AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid()).Count() > 0)
            {
                MessageBoxEx.Show("本工作组已经存在相关聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool isCreateNewRoom = false;

            // The ID and participant list are built before the current call is handled, because
            // the delayed entry below needs them.
            string domain = _parentChatRoom._chatRoom.ChatRoomJid.Domain;
            string guidString = Guid.NewGuid().ToString() + "@" + domain;
            List<string> userInfoList = new List<string>();

            // Every occupant's Jid is collected in the order of Occupants.Values, with no change
            // to order or duplicates.
            foreach (Occupant item in _parentChatRoom._chatRoom.Occupants.Values)
            {
                userInfoList.Add(item.Jid);
            }

            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom avRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];

                if (avRoom.RoomState != RoomStateEnum.Closing)
                {
                    if (avRoom.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid())
                    {
                        MessageBoxEx.Show("相关聊天室已存在，无法创建聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (MessageBoxEx.Show(avRoom.Pattern == PatternEnum.Video ? "你正在进行视频通话，是否退出并加入新的通话？" : "你正在进行语音通话，是否退出并加入新的通话？",
                        "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        // Unlike the selection path, the delayed create is queued before the old
                        // call is left and replaces any entry already set there. Because
                        // isCreateNewRoom then becomes true, no direct request is sent at the end,
                        // and creation is left entirely to DelayedTimeProcessing.
                        DelayedTimeProcessing.Instance.DelayedTimeAVRoom = new DelayedTimeAVRoom(guidString, _parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), userInfoList,
                         PatternEnum.Video, ChatRoomTypeEnum.Reserve, OperationTypeEnum.Create);

                        if (avRoom.ChatRoomType == ChatRoomTypeEnum.Temp)
                        {
                            VideoChatUtil.HangedUpP2PChatByRoom(avRoom.RoomID, avRoom.Pattern);
                        }
                        else
                        {
                            // 离开当前聊天室
                            AVRoomManager.Instance.LeaveRoomRequest(avRoom.RoomID, avRoom.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);

                            // Only when leaving a non-Temp room does this path also close the
                            // local capture devices.
                            MultiplayerAVRoomUpdater.CloseLocalDevice();
                        }

                        isCreateNewRoom = true;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Once a closing room is cleared here, the direct create request at the end is
                    // sent.
                    AVRoomManager.Instance.CloseRoom(AVRoomManager.Instance.JoinRoomID);
                    AVRoomManager.Instance.JoinRoomID = string.Empty;
                }
            }

            this._parentChatRoom.OpenMultiVideoTabPage();

            // Sent only when no call was left, meaning there was no joined call or the joined room
            // was already Closing.
            if (!isCreateNewRoom)
            {
                AVRoomManager.Instance.CreateRoomRequest(guidString, _parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), userInfoList, PatternEnum.Video, ChatRoomTypeEnum.Reserve);
            }
        }

        /// <summary>
        /// Gives the handlers the window they read userOnLine, _chatRoom and OpenMultiVideoTabPage
        /// from. A later call replaces the earlier window.
        /// </summary>
        public void SetParentChatRoom(ChatManager.WorkGroup.frmReserveChatRoom frm)
        {
            _parentChatRoom = frm;
        }
    }
}
