/*
 * Offers two ways to start a multi-party voice call from a group chat window: with every current
 * occupant at once, or with members picked in a contact dialog. Both paths check the window's
 * connection flag and refuse when an audio/video room already exists for this group. They then
 * settle any call the user is already in through the shared AVRoomManager: a call in the same
 * group blocks the new one, another call is left after confirmation, and a room stuck in Closing
 * is closed and forgotten. SetParentChatRoom must be called before either menu item is used,
 * because both handlers read the parent window without a null check.
 */
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Utils;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.VideoChat;
using IMPP.ServiceBase;
using IMPP.UI;
using com.vision.smack.muc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.RosterContacts;


namespace IMPP.Client.Business.MultiAVManage
{
    public class UCMultiAudioMenu : ToolStripDropDownButton
    {
        private ToolStripMenuItem _toolStripMenuItemSponsored = new ToolStripMenuItem();
        private ToolStripMenuItem _toolStripMenuItemSelectMember = new ToolStripMenuItem();
        /// <summary>
        /// The group chat window the menu acts on; it supplies the online flag, the occupant list
        /// and the group JID.
        /// </summary>
        private frmReserveChatRoom _parentChatRoom;
        private int _count = 0;

        public UCMultiAudioMenu()
        {
            this._toolStripMenuItemSponsored.Name = "toolStripMenuItemSponsored";
            this._toolStripMenuItemSponsored.Size = new System.Drawing.Size(148, 22);
            this._toolStripMenuItemSponsored.Text = "当前群内直接发起";
            this._toolStripMenuItemSponsored.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripMenuItemSponsored_MouseDown);

            this._toolStripMenuItemSelectMember.Name = "toolStripMenuItemSponsored";
            this._toolStripMenuItemSelectMember.Size = new System.Drawing.Size(148, 22);
            this._toolStripMenuItemSelectMember.Text = "呼叫部分成员";
            this._toolStripMenuItemSelectMember.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripMenuItemSelectMember_MouseDown);

            this.AutoSize = false;
            this.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.DropDownDirection = ToolStripDropDownDirection.BelowRight;
            this.DropDownItems.AddRange(new ToolStripItem[] { _toolStripMenuItemSponsored, _toolStripMenuItemSelectMember });

            this.Image = ResManager<Image>.Resource("chatroomtools_audio");
            this.ImageScaling = ToolStripItemImageScaling.None;
            this.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Margin = new Padding(5, 1, 0, 2);
            this.Size = new System.Drawing.Size(45, 31);
            this.Text = "多人音频";
        }

        public void SetParentChatRoom(frmReserveChatRoom frm)
        {
            _parentChatRoom = frm;
        }

        //当前群发起多人视频操作
        private void ToolStripMenuItemSponsored_MouseDown(object sender, MouseEventArgs e)
        {
            // Checked first, so nothing about existing rooms is touched while disconnected.
            if (!this._parentChatRoom.userOnLine)
            {
                MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Counts the occupants of the text group, not the members of any audio room; a group
            // with a single occupant stops here.
            if (_parentChatRoom._chatRoom.Occupants.Keys.Count < 2)
            {
                MessageBoxEx.Show("人数不足2人，无法发起多人音频聊天。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // This check runs only when the user is in no call: any registered room bound to this
            // group's bare JID means a call already exists for it. When the user is in a call, the
            // same-group case is handled further down instead.
            if (string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                if (AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid()).Count() > 0)
                {
                    MessageBoxEx.Show("本工作组已经存在相关聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            bool joinVideoChatState = false;
            string roomDomain = _parentChatRoom._chatRoom.ChatRoomJid.Domain;
            // The AV room gets a fresh GUID name under the group's own domain, so each attempt
            // uses a new room.
            string roomName = Guid.NewGuid().ToString() + "@" + roomDomain;
            List<string> userNames = new List<string>();
            // Every occupant's JID is invited, in the order the occupant map yields them.
            foreach (Occupant item in _parentChatRoom._chatRoom.Occupants.Values)
            {
                userNames.Add(item.Jid);
            }
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                // The room the user is currently in is fetched from RoomDictionary by JoinRoomID.
                MultiplayerAVRoom joinRoot = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (joinRoot.RoomState != RoomStateEnum.Closing)
                {
                    //同一房间
                    if (joinRoot.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid())
                    {
                        MessageBoxEx.Show("相关聊天室已存在，无法创建聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    //有其他房间
                    else
                    {
                        // The prompt mentions video only for a Video-pattern call; every other
                        // pattern is described as a voice call. Cancel returns with the current
                        // call untouched.
                        if (MessageBoxEx.Show((int)joinRoot.Pattern == (int)PatternEnum.Video ? "你正在进行视频通话，是否退出并加入新的通话？" : "你正在进行语音通话，是否退出并加入新的通话？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {
                            // Stored before the old call is ended, as a pending Create for a Voice
                            // room in this group; the immediate create request at the end is then
                            // skipped through joinVideoChatState.
                            DelayedTimeProcessing.Instance.DelayedTimeAVRoom = new DelayedTimeAVRoom(roomName, _parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), userNames, PatternEnum.Voice, ChatRoomTypeEnum.Reserve, OperationTypeEnum.Create);
                            // A one-to-one call is hung up through the P2P helper; a group room is
                            // left with a request for the current user, and the local devices are
                            // then closed.
                            if (joinRoot.ChatRoomType == ChatRoomTypeEnum.P2P)
                            {
                                VideoChatUtil.HangedUpP2PChatByRoom(joinRoot.RoomID, joinRoot.Pattern);
                            }
                            else
                            {
                                AVRoomManager.Instance.LeaveRoomRequest(joinRoot.RoomID, joinRoot.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                                MultiplayerAVRoomUpdater.CloseLocalDevice();
                            }
                            joinVideoChatState = true;
                        }
                        else { return; }
                    }
                }
                else//上次聊天室没有成功关闭，执行Leave操作相关信息；
                {
                    // A room still in Closing is force-closed and JoinRoomID is cleared, while the
                    // flag stays false, so the new room is requested immediately.
                    AVRoomManager.Instance.CloseRoom(AVRoomManager.Instance.JoinRoomID);
                    AVRoomManager.Instance.JoinRoomID = string.Empty;
                }
            }
            // The audio panel is opened in both the immediate and the deferred case.
            _parentChatRoom.OpenMultiAudioChatPanel(true);
            if (!joinVideoChatState)
            {
                AVRoomManager.Instance.CreateRoomRequest(roomName, _parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), userNames, PatternEnum.Voice, ChatRoomTypeEnum.Reserve);
            }
        }


        //添加成员到新建群聊
        private void Manage_CreateSucceed(com.vision.smack.muc.ChatRoom tagChatRoom, List<string> userInfoList)
        {
            try
            {
                // The window shown for the new chat room is cast to the temporary-room form; a
                // different form type throws here and, like any failure of the create request, is
                // only logged by the catch below.
                frmTempChatRoom frmTemp = (frmTempChatRoom)UtilsForm.ShowChatFrmLevel(tagChatRoom, false);
                frmTemp.OpenMultiAudioChatPanel(true);
                // The room name is built from the parent group's domain, while the room is bound
                // to the new temporary chat room's bare JID with type Temp.
                string roomDomain = _parentChatRoom._chatRoom.ChatRoomJid.Domain;
                string roomName = Guid.NewGuid().ToString() + "@" + roomDomain;
                AVRoomManager.Instance.CreateRoomRequest(roomName, frmTemp._chatRoom.ChatRoomJid.getBareJid(), userInfoList, PatternEnum.Voice, ChatRoomTypeEnum.Temp);
            }
            catch (Exception ex)
            {
                Loger.Error("Manage_CreateSucceed", ex);
            }
        }

        //选择群成员操作
        private void ToolStripMenuItemSelectMember_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_parentChatRoom.userOnLine)
            {
                MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Uses the same existing-room check and current-call handling as the direct call,
            // except that no occupant count is checked here; the count is checked after selection.
            if (string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                if (AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid()).Count() > 0)
                {
                    MessageBoxEx.Show("本工作组已经存在相关聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            bool joinVideoChatState = false;
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom joinRoot = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (joinRoot.RoomState != RoomStateEnum.Closing)
                {
                    //同一房间
                    if (joinRoot.ChatRoomJID == _parentChatRoom._chatRoom.ChatRoomJid.getBareJid())
                    {
                        MessageBoxEx.Show("相关聊天室已存在，无法创建聊天室！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    //有其他房间
                    else
                    {
                        if (MessageBoxEx.Show((int)joinRoot.Pattern == (int)PatternEnum.Video ? "你正在进行视频通话，是否退出并加入新的通话？" : "你正在进行语音通话，是否退出并加入新的通话？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {
                            // Unlike the direct call, the new room is known only after members
                            // are chosen below: it is created then if the old call has already
                            // ended, and deferred otherwise. Local devices are not closed on
                            // leaving a group room.
                            if (joinRoot.ChatRoomType == ChatRoomTypeEnum.P2P)
                            {
                                VideoChatUtil.HangedUpP2PChatByRoom(joinRoot.RoomID, joinRoot.Pattern);
                            }
                            else
                            {
                                AVRoomManager.Instance.LeaveRoomRequest(joinRoot.RoomID, joinRoot.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                            }
                            joinVideoChatState = true;
                        }
                        else { return; }
                    }
                }
                else//上次聊天室没有成功关闭，执行Leave操作相关信息；
                {
                    AVRoomManager.Instance.CloseRoom(AVRoomManager.Instance.JoinRoomID);
                    AVRoomManager.Instance.JoinRoomID = string.Empty;
                }
            }
            FrmSelectContacts frmSelect = new FrmSelectContacts(50 + _parentChatRoom._chatRoom.Occupants.Count, true, false, true, false, null, _parentChatRoom._chatRoom, false, _parentChatRoom._chatRoom, true, false, false, false, false, false, null);
            // Only an OK result continues; if the dialog is cancelled after the user agreed to
            // leave another call, that call has already been ended and no new room is requested or
            // deferred.
            if (frmSelect.ShowDialog() == DialogResult.OK)
            {
                List<string> userNames = frmSelect.SelectUserInfoList.Select(c => c.Jid).ToList();
                // The current user is added at the front when not selected, so the count below
                // always includes them; picking one other member gives 2 and passes.
                if (!userNames.Contains(IMPPManager.Instance.UserInfo.Jid))
                {
                    userNames.Insert(0, IMPPManager.Instance.UserInfo.Jid);
                }
                if (userNames.Count < 2)
                {
                    MessageBoxEx.Show("人数不足2人，无法发起多人音频聊天。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                string roomDomain = _parentChatRoom._chatRoom.ChatRoomJid.Domain;
                string roomName = Guid.NewGuid().ToString() + "@" + roomDomain;

                // The panel is opened before the room request, as in the direct call.
                _parentChatRoom.OpenMultiAudioChatPanel(true);
                // The room is created at once when no call was left, or when JoinRoomID was
                // already cleared while the dialog was open; otherwise the create is stored as a
                // pending Create in DelayedTimeProcessing instead.
                if (!joinVideoChatState || string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
                {
                    AVRoomManager.Instance.CreateRoomRequest(roomName, _parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), userNames, PatternEnum.Voice, ChatRoomTypeEnum.Reserve);
                }
                else
                {
                    DelayedTimeProcessing.Instance.DelayedTimeAVRoom = new DelayedTimeAVRoom(roomName, _parentChatRoom._chatRoom.ChatRoomJid.getBareJid(), userNames, PatternEnum.Voice, ChatRoomTypeEnum.Reserve, OperationTypeEnum.Create);
                }
            }
        }
    }
}
