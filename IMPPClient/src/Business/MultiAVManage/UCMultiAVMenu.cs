/*
 * Adds a 28×28 icon drop-down to a temporary chat room's toolbar, with one item to start a
 * multi-party voice call and one to start a video call. Both handlers share the same checks and
 * read and change the shared AVRoomManager.Instance state (JoinRoomID and RoomDictionary). In
 * order, they check that the user is online, that no call already exists for this chat room, and
 * that there are at least two occupants. They then build a new room name and the member list. If
 * the user is already in another room, the handler either asks before leaving it and stores the
 * new room's parameters in DelayedTimeProcessing, or, when that room is already closing, discards
 * it. Finally it opens the matching panel and, unless creation was deferred, sends
 * CreateRoomRequest itself.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Forms;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IMPP.Client.Business.MultiAVManage
{
    /// <summary>
    /// Toolbar drop-down that starts a multi-party voice or video call for the temporary chat room
    /// set through SetParentChatRoom. That must be called before either menu item is clicked,
    /// because both handlers dereference _parentChatRoom without a null check.
    /// </summary>
    public class UCMultiAVMenu : ToolStripDropDownButton
    {

        /// <summary>
        /// The room form given to SetParentChatRoom; the handlers read its online flag, its chat
        /// room's bare JID, its domain and its occupants.
        /// </summary>
        private frmTempChatRoom _parentChatRoom;
        /// <summary>
        /// Both items are built in the constructor and added to DropDownItems in audio-then-video
        /// order.
        /// </summary>
        ToolStripMenuItem _toolStripMenuItemAudio = new ToolStripMenuItem();
        ToolStripMenuItem _toolStripMenuItemVideo = new ToolStripMenuItem();

        public UCMultiAVMenu()
        {
            //
            // toolStripMenuItemSponsored
            // 
            this._toolStripMenuItemAudio.Name = "toolStripMenuItemSponsored";
            this._toolStripMenuItemAudio.Size = new System.Drawing.Size(148, 22);
            this._toolStripMenuItemAudio.Text = "开始语音通话";
            // Wired to MouseDown rather than Click, so the handler runs on the press of any mouse
            // button, including the right one.
            this._toolStripMenuItemAudio.MouseDown += new MouseEventHandler(_toolStripMenuItemAudio_MouseDown);
            this._toolStripMenuItemAudio.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_audio"); 
            //
            // toolStripMenuItemVideoChat
            // 
            this._toolStripMenuItemVideo.Name = "toolStripMenuItemSponsored";
            this._toolStripMenuItemVideo.Size = new System.Drawing.Size(148, 22);
            this._toolStripMenuItemVideo.Text = "开始视频通话";
            this._toolStripMenuItemVideo.MouseDown += new MouseEventHandler(_toolStripMenuItemVideo_MouseDown);
            this._toolStripMenuItemVideo.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_video"); 
            //
            // toolStripDropDownButtonMultiAV
            // 
            this.AutoSize = false;
            this.ShowDropDownArrow = false;
            this.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {_toolStripMenuItemAudio,_toolStripMenuItemVideo }); 
            this.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_multiav");
            this.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // Magenta pixels in the button image are drawn as transparent.
            this.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.Size = new System.Drawing.Size(28, 28);
            this.Text = "多人音视频";
        }


        /// <summary>
        /// Stores the room. It must run before any menu item is clicked.
        /// </summary>
        public void SetParentChatRoom(IMPP.Client.Forms.frmTempChatRoom frm)
        {
            _parentChatRoom = frm;
        }
        
        void _toolStripMenuItemVideo_MouseDown(object sender, MouseEventArgs e)
        {
            // The offline check comes first, so no other state is read or changed while
            // disconnected.
            if (!_parentChatRoom.userOnLine)
            {
                MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Applies only when the user is in no room; any registered room whose ChatRoomJID
            // equals this chat room's bare JID blocks a second one. When JoinRoomID is set, the
            // same-JID case is handled further down instead.
            if (string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID)
                && AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid()).Count() > 0)
            {
                MessageBoxEx.Show("本工作组已经存在相关聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // With a single occupant the handler shows a warning and creates nothing; two or more
            // occupants continue.
            if (_parentChatRoom._chatRoom.Occupants.Keys.Count < 2)
                MessageBoxEx.Show("人数不足2人，无法发起多人视频聊天。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                bool flag = false;

                string chatRoomDomain = _parentChatRoom._chatRoom.ChatRoomJid.Domain;
                // A fresh GUID for each click, e.g. "<guid>@" followed by the chat room's domain,
                // so the new call room never takes the temporary chat room's own JID.
                string chatRoomName = Guid.NewGuid().ToString() + "@" + chatRoomDomain;
                List<string> memberList = new List<string>();
                // Every occupant's Jid is added in the dictionary's enumeration order and passed
                // unchanged to the create request or the deferred request.
                foreach (com.vision.smack.muc.Occupant t in _parentChatRoom._chatRoom.Occupants.Values)
                {
                    memberList.Add(t.Jid);
                }
                if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
                {
                    // JoinRoomID must be a key of RoomDictionary here; the Dictionary indexer
                    // throws KeyNotFoundException otherwise.
                    MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                    if (room.RoomState != RoomStateEnum.Closing)
                    {
                        // Being in a live call for this same chat room stops here, before any
                        // prompt.
                        if (room.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid())
                        {
                            MessageBoxEx.Show("相关聊天室已存在，无法创建聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The prompt names the current call's pattern; Cancel returns and leaves
                        // that call running.
                        if (MessageBoxEx.Show(room.Pattern == PatternEnum.Video ? "你正在进行视频通话，是否退出并加入新的通话？" : "你正在进行语音通话，是否退出并加入新的通话？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            // Stores the new room's parameters with OperationTypeEnum.Create
                            // before the current call is torn down. flag is then set, so this
                            // handler does not send CreateRoomRequest itself.
                            DelayedTimeProcessing.Instance.DelayedTimeAVRoom = new DelayedTimeAVRoom(chatRoomName, _parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), memberList, PatternEnum.Video, ChatRoomTypeEnum.Temp, OperationTypeEnum.Create);

                            //导致挂断的聊天室ID和点击加入多人会议室的ID不一致，创建为空
                            if (room.ChatRoomType == ChatRoomTypeEnum.P2P)
                                IMPP.Client.VideoChat.VideoChatUtil.HangedUpP2PChatByRoom(room.RoomID, room.Pattern);
                            else
                            {
                                // A non-P2P room is left with a leave request for the local user's
                                // JID and the local devices are closed; a P2P room is hung up
                                // through VideoChatUtil instead.
                                AVRoomManager.Instance.LeaveRoomRequest(room.RoomID, room.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                                Business.MultiAVManage.Classes.MultiplayerAVRoomUpdater.CloseLocalDevice();
                            }

                            flag = true;
                        }
                        else return;
                    }
                    else
                    {
                        // A room that is already closing is closed locally and JoinRoomID is
                        // cleared without asking, so flag stays false and the create request below
                        // is sent at once.
                        AVRoomManager.Instance.CloseRoom(AVRoomManager.Instance.JoinRoomID);
                        AVRoomManager.Instance.JoinRoomID = string.Empty; //当前会议室在退出中,直接清除此ID，创建新的会议室
                    }
                }

                // The video tab opens in every path that gets this far, before any create request.
                _parentChatRoom.OpenMultiVideoTabPage();

                // flag is false when the user was in no room or the previous room was closing.
                if (!flag)
                    AVRoomManager.Instance.CreateRoomRequest(chatRoomName, _parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), memberList, PatternEnum.Video, ChatRoomTypeEnum.Temp);
            }

        }

        /// <summary>
        /// Mirrors the video handler step for step. It differs only in using PatternEnum.Voice, in
        /// its warning text, and in opening the audio panel with OpenMultiAudioChatPanel(true)
        /// instead of the video tab.
        /// </summary>
        void _toolStripMenuItemAudio_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_parentChatRoom.userOnLine)
            {
                MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID)
                && AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid()).Count() > 0)
            {
                MessageBoxEx.Show("本工作组已经存在相关聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_parentChatRoom._chatRoom.Occupants.Keys.Count < 2)
                MessageBoxEx.Show("人数不足2人，无法发起多人音频聊天。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                bool flag = false;

                string chatRoomDomain = _parentChatRoom._chatRoom.ChatRoomJid.Domain;
                string chatRoomName = Guid.NewGuid().ToString() + "@" + chatRoomDomain;
                List<string> memberList = new List<string>();
                foreach (com.vision.smack.muc.Occupant t in _parentChatRoom._chatRoom.Occupants.Values)
                {
                    memberList.Add(t.Jid);
                }

                if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
                {
                    MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                    if (room.RoomState != RoomStateEnum.Closing)
                    {
                        if (room.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid())
                        {
                            MessageBoxEx.Show("相关聊天室已存在，无法创建聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (MessageBoxEx.Show(room.Pattern == PatternEnum.Video ? "你正在进行视频通话，是否退出并加入新的通话？" : "你正在进行语音通话，是否退出并加入新的通话？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            // Same deferred create as the video path, with the pattern set to
                            // Voice.
                            DelayedTimeProcessing.Instance.DelayedTimeAVRoom = new DelayedTimeAVRoom(chatRoomName, _parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), memberList, PatternEnum.Voice, ChatRoomTypeEnum.Temp, OperationTypeEnum.Create);

                            //导致挂断的聊天室ID和点击加入多人会议室的ID不一致，创建为空
                            if (room.ChatRoomType == ChatRoomTypeEnum.P2P)
                                IMPP.Client.VideoChat.VideoChatUtil.HangedUpP2PChatByRoom(room.RoomID, room.Pattern);
                            else
                            {
                                AVRoomManager.Instance.LeaveRoomRequest(room.RoomID, room.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                                Business.MultiAVManage.Classes.MultiplayerAVRoomUpdater.CloseLocalDevice();
                            }

                            flag = true;
                        }
                        else return;
                    }
                    else
                    {
                        AVRoomManager.Instance.CloseRoom(AVRoomManager.Instance.JoinRoomID);
                        AVRoomManager.Instance.JoinRoomID = string.Empty; //当前会议室在退出中,直接清除此ID，创建新的会议室
                    }
                }

                // Opened before the create request, as on the video path.
                _parentChatRoom.OpenMultiAudioChatPanel(true);
                if (!flag)
                    AVRoomManager.Instance.CreateRoomRequest(chatRoomName, _parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), memberList, PatternEnum.Voice, ChatRoomTypeEnum.Temp);
            }
        }
    }
}
