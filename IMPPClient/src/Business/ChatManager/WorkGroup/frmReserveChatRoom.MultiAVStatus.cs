/*
 * Keeps the group chat's member list in step with the group's multi-person audio/video session,
 * and brings up the waiting panel when the group already has a session. Rooms are found in
 * AVRoomManager by matching their ChatRoomJID to this chat's bare JID. Each member row's icon
 * comes from that member's joined record. LoadMultiplayerAVRoom shows the voice or video waiting
 * panel and then calls WaitToJoin, which turns on a loading panel if the join tip was clicked.
 * Calls made off the UI thread are marshalled with Invoke.
 */
using com.vision.smack.util;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.MultiAVManage;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Common;
using IMPP.Helper;
using IMPP.Interface;
using IMPP.Model;
using IMPP.ServiceBase;
using IMPP.UI;
using System;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.UI.SkinControl;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using Control1 = System.Windows.Controls.Control;
using Cursors = System.Windows.Forms.Cursors;
using Timer = System.Timers.Timer;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.AudioChat.ui;
using com.vision.smack;

namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    /// <summary>
    /// 预定聊收类
    /// </summary>
    public partial class frmReserveChatRoom : IMPP.Client.Business.ChatManager.BaseControl.frmChatRoom, IMultiplayerAVUI
    {
        /// <summary>
        /// 置有音视频参会人员的状态
        /// </summary>
        /// <param name="chatRoomMember"></param>
        void SetMultiAVStatus(UCMultiAVChatRoomMember chatRoomMember)
        {
            chatRoomMember.RemoveMouseEnterUserAffi();//打开音视频则不显示鼠标移入状态
            foreach (Occupant occ in _chatRoom.Occupants.Values)
            {
                // Occupants with no joined record in this chat's room keep the Touch icon.
                ChatListSubItem.UserAudioStatus status = ChatListSubItem.UserAudioStatus.Touch;

                // Pairs every room with each of its members, keeps the pair whose room matches
                // this chat and whose member JID equals the occupant's and whose state is Joined,
                // and takes the first such member or null.
                MemberInfo info = (from c in AVRoomManager.Instance.RoomDictionary.Values
                                                             from m in c.MemberDictionary.Values
                                                             select new { c, m }).Where(a => a.c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()
                                                                 && a.m.JID == occ.Jid)
                                                             .Where(a => a.m.MemberState == MemberStateEnum.Joined)
                                                             .Select(a => a.m).FirstOrDefault();

                if (info != null)
                {
                    // A speaking ban takes precedence over the microphone value, so a banned
                    // member shows Tips whatever Mic holds.
                    if (info.BannedSpeak)
                    {
                        status = ChatListSubItem.UserAudioStatus.Tips;
                    }
                    else
                    {
                        // Mic 0 shows Tips and 1 shows Speak; any other value, for example 2 or
                        // -1, falls to Mute.
                        switch (info.Mic)
                        {
                            case 0:
                                status = ChatListSubItem.UserAudioStatus.Tips;
                                break;
                            case 1:
                                status = ChatListSubItem.UserAudioStatus.Speak;
                                break;
                            default:
                                status = ChatListSubItem.UserAudioStatus.Mute;
                                break;
                        }
                    }
                }

                // Only the first row for the JID is updated here, while the other two methods
                // update every row returned for it.
                var item = (from c in chatRoomMember.GetSubItemsByOnlyGuid(occ.Jid) select c).FirstOrDefault();
                if (item != null)
                {
                    item.AudioStatus = status;
                    // The joined flag is set for every occupant that has a row, including those
                    // without a joined record whose icon stays Touch.
                    item.IsJoinedAudioChat = true;
                    item.DisplayName = item.DisplayName;//通知触发ui重绘
                }
            }
        }

        /// <summary>
        /// 清除所有参会人员的状态
        /// </summary>
        /// <param name="chatRoomMember"></param>
        void RemoveMultiAVStatus(UCMultiAVChatRoomMember chatRoomMember)
        {
            chatRoomMember.AddMouseEnterUserAffi();//关闭音视频则显示鼠标移入状态
            foreach (Occupant occ in _chatRoom.Occupants.Values)
            {
                // Only the joined flag is cleared; AudioStatus keeps its last value until the next
                // SetMultiAVStatus or SetMultiAVMemberStatus call.
                foreach (ChatListSubItem item in chatRoomMember.GetSubItemsByOnlyGuid(occ.Jid))
                {
                    item.IsJoinedAudioChat = false;
                    item.DisplayName = item.DisplayName;//通知触发ui重绘
                }
            }
        }

        /// <summary>
        /// 置多人音视频参会人员的状态
        /// </summary>
        /// <param name="chatRoomMember"></param>
        void SetMultiAVMemberStatus(UCMultiAVChatRoomMember chatRoomMember, string jid, ChatListSubItem.UserAudioStatus status)
        {
            // If no row matches the JID, the loop does nothing and the call has no effect.
            foreach (ChatListSubItem item in chatRoomMember.GetSubItemsByOnlyGuid(jid))
            {
                item.AudioStatus = status;
                item.IsJoinedAudioChat = true;
                item.DisplayName = item.DisplayName;//通知触发ui重绘
            }
        }

        /// <summary>
        /// 加载多媒体音视频预约窗口
        /// </summary>
        private void LoadMultiplayerAVRoom()
        {
            // With no rooms at all the lookup is skipped, but the load-complete flag below is
            // still set.
            if (AVRoomManager.Instance.RoomDictionary.Count > 0)
            {
                MultiplayerAVRoom room = (from c in AVRoomManager.Instance.RoomDictionary.Values
                                          where c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()
                                          select c).FirstOrDefault();
                if (room != null)
                {
                    //判断如果在已经进入语音窗口的时候进入预约流程被提示现在正在关闭语音视频则不弹预约窗口
                    if (room.RoomState == RoomStateEnum.Closing)
                        return;

                    // InvokeRequired is read once, and that value decides which branch runs.
                    bool invoke = InvokeRequired;
                    if (room != null)
                    {
                        //如果该群已经预约会议则弹出预约窗体
                        if (invoke)
                        {
                            // Invoke blocks until the UI thread has run the delegate, so the
                            // waiting panel exists before WaitToJoin runs. A pattern other than
                            // Voice or Video shows no panel, but WaitToJoin is still called.
                            Invoke(new Action(() =>
                            {
                                if (room.Pattern == PatternEnum.Voice) //如果是语音模式
                                {
                                    this.AudioWaitForJoin();
                                }
                                else if (room.Pattern == PatternEnum.Video) //如果是视频模式
                                {
                                    this.VideoWaitForJoin();
                                }
                            }));
                        }
                        else
                        {
                            if (room.Pattern == PatternEnum.Voice) //如果是语音模式
                            {
                                AudioWaitForJoin();
                            }
                            else if (room.Pattern == PatternEnum.Video) //如果是视频模式
                            {
                                VideoWaitForJoin();
                            }
                        }
                        // Runs on the caller's thread after either branch; WaitToJoin checks
                        // InvokeRequired itself.
                        WaitToJoin();
                    }
                }
            }
            // Reached on every path except the early return for a closing room, which leaves the
            // flag unchanged.
            LoadMultiPanelCompulete = true;
        }

        /// <summary>
        /// 等待加入会议
        /// </summary>
        private void WaitToJoin()
        {
            // When offline, a warning is shown and MultiAVTipJoinClick is left as it is, so a
            // later call can still act on the click.
            if (!userOnLine)
            {
                MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The room is looked up again rather than passed in, using the same bare-JID match as
            // LoadMultiplayerAVRoom.
            MultiplayerAVRoom room = (from c in AVRoomManager.Instance.RoomDictionary.Values
                                      where c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()
                                      select c).FirstOrDefault();
            bool invoke = InvokeRequired;
            if (MultiAVTipJoinClick)
            {
                // The flag is cleared before the panel is shown, so one click on the tip turns on
                // the loading panel once.
                MultiAVTipJoinClick = false;
                if (invoke)
                {
                    this.Invoke(new Action(() =>
                    {
                        if (room.Pattern == PatternEnum.Voice) //如果是语音模式
                        {
                            // Voice rooms use the multi-audio chat panel and video rooms use the
                            // video waiting panel; these are the same two modes that chose the
                            // panel in LoadMultiplayerAVRoom.
                            _frmMultiAudioChatPanel.SetLoadingPanel(true);
                        }
                        else if (room.Pattern == PatternEnum.Video) //如果是视频模式
                        {
                            _frmVideoWaitForJoinPanel.SetLoadingPanel(true);
                        }
                    }));
                }
                else
                {
                    if (room.Pattern == PatternEnum.Voice) //如果是语音模式
                    {
                        _frmMultiAudioChatPanel.SetLoadingPanel(true);
                    }
                    else if (room.Pattern == PatternEnum.Video) //如果是视频模式
                    {
                        _frmVideoWaitForJoinPanel.SetLoadingPanel(true);
                    }
                }
            }
        }
    }
}
