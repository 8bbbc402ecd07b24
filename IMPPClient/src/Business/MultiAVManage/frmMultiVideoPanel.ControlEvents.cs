/*
 * Event handlers for the multi-party video panel: they swap hover, pressed and normal images on
 * the video and voice buttons, and lay out or restore the main channel when it is maximized. They
 * also run hang-up, sign-in, invite and dissolve actions against AVRoomManager, and advance the
 * talk-time clock. Hover images depend on shared flags (_isVideoClosed, _isVoiceClosed,
 * _isMembListClosed, _multiAVMainChannelMaximized), so any code that flips a flag must also
 * refresh the matching image. Rooms are found either through AVRoomManager.Instance.JoinRoomID or
 * by matching the bare JID of the chat room. Sign-in runs an HTTP request on a BackgroundWorker
 * and reports the result back on completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Model;
using IMPP.Service;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;
using com.vision.smack;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.UI;

namespace IMPP.Client.Business.MultiAVManage
{
    public partial class frmMultiVideoPanel : CCSkinMain
    {
        #region video

        private void skinPicVideo_MouseUp(object sender, MouseEventArgs e)
        {
            // The video button stays frozen while video is banned or disabled; both guards come
            // before any image change, so its image is left as it was.
            if (BannedVideo) return;
            if (_isVideoEnable == false)
            {
                return;
            }
            // On release the pointer is still over the button, so the hover image is shown for the
            // current open or closed state rather than the normal one.
            if (_isVideoClosed == false)
            {
                skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_opened_hover");
            }
            else
            {
                skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_closed_hover");
            }
        }

        private void skinPicVideo_MouseEnter(object sender, EventArgs e)
        {
            if (BannedVideo) return;
            if (_isVideoEnable == false)
            {
                return;
            }
            if (_isVideoClosed)
            {
                skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_closed_hover");
            }
            else
            {
                skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_opened_hover");
            }

        }

        private void skinPicVideo_MouseLeave(object sender, EventArgs e)
        {
            if (BannedVideo) return;
            if (_isVideoEnable == false)
            {
                return;
            }
            if (_isVideoClosed)
            {
                skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_closed_normal");
            }
            else
            {
                skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_opened_normal");
            }
        }

        private void skinPicMax_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            ChangeFullScreenMode();
        }

        private void skinPicMainChannelMax_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Maximizing hides the member list and the secondary channels, then stretches pnlVideo
            // and pnlChannel1 over the full working area.
            if (_multiAVMainChannelMaximized == false)
            {
                this.pnlMemberList.Visible = false;
                this.pnlOtherChannel.Visible = false;

                this.pnlVideo.Location = new Point(0, 0);
                this.pnlVideo.Size = new Size(SystemInformation.WorkingArea.Width, SystemInformation.WorkingArea.Height);

                this.pnlChannel1.Location = new Point(0, 0);
                this.pnlChannel1.Size = pnlVideo.Size;

                // The button is pinned 10 px in from the top-right corner of the enlarged channel:
                // with a 1920-wide working area and a 24-wide button, X = 1920 - 10 - 24 = 1886.
                this.skinPicMainChannelMax.Location = new Point(pnlChannel1.Width - 10 - skinPicMainChannelMax.Width, 10);

                this.skinPicMainChannelMax.Image = ResManager<Image>.Resource("multivideo_mainchannel_normalize");
                this.skinPicMainChannelMax.InitialImage = ResManager<Image>.Resource("multivideo_mainchannel_normalize");

                // The desktop hint label depends on pnlChannel1's new size, so it is repositioned
                // only after the resize.
                this.SetLblDeskHintPos();

                _multiAVMainChannelMaximized = true;
            }
            else
            {
                this.pnlMemberList.Visible = true;
                this.pnlOtherChannel.Visible = true;

                // Restoring does not undo the maximized coordinates by hand; it reruns the form's
                // resize handler, which recomputes the normal layout of every panel.
                this.frmMultiVideoPanel_Resize(this, new EventArgs());

                this.skinPicMainChannelMax.Image = ResManager<Image>.Resource("multivideo_mainchannel_maximize");
                this.skinPicMainChannelMax.InitialImage = ResManager<Image>.Resource("multivideo_mainchannel_maximize");

                _multiAVMainChannelMaximized = false;
            }
        }

        #endregion

        #region voice

        private void skinPicVoice_MouseClick(object sender, MouseEventArgs e)
        {
            // The flag is flipped first, so every branch below describes the state after the
            // click.
            _isVoiceClosed = !_isVoiceClosed;
            if (_isVoiceClosed)
            {
                skinPicVoice.Image = ResManager<Image>.Resource("multivideo_voice_closed_hover");
                trackVoice.Visible = false;

                // When muted, the volume slider is hidden, given the disabled track images and
                // disabled, so it cannot change the speaker level.
                trackVoice.Track = ResManager<Image>.Resource("audiochat_track_disable");
                trackVoice.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
                trackVoice.Enabled = false;
            }
            else
            {
                skinPicVoice.Image = ResManager<Image>.Resource("multivideo_voice_opened_hover");
                trackVoice.Visible = true;

                trackVoice.Track = ResManager<Image>.Resource("audiochat_track");
                trackVoice.Bar = ResManager<Image>.Resource("audiochat_trackbar");
                trackVoice.Enabled = true;
            }

            // Playback follows the new flag: it is turned on when voice is open and off when it is
            // closed.
            MediaWorker.Instance.SetTrackPlay(!_isVoiceClosed);
        }

        private void skinPicVoice_MouseDown(object sender, MouseEventArgs e)
        {
            if (_isVoiceClosed)
            {
                skinPicVoice.Image = ResManager<Image>.Resource("multivideo_voice_closed_down");
            }
            else
            {
                skinPicVoice.Image = ResManager<Image>.Resource("multivideo_voice_opened_down");
            }
        }

        private void skinPicVoice_MouseUp(object sender, MouseEventArgs e)
        {
            if (_isVoiceClosed)
            {
                skinPicVoice.Image = ResManager<Image>.Resource("multivideo_voice_closed_hover");
            }
            else
            {
                skinPicVoice.Image = ResManager<Image>.Resource("multivideo_voice_opened_hover");
            }
        }

        private void skinPicVoice_MouseEnter(object sender, EventArgs e)
        {
            if (_isVoiceClosed == false)
            {
                // The slider sits just above the voice button. X is shifted left by _voiceOffsetX;
                // Y adds pnlBtn's offset, subtracts the slider height and adds a 2 px overlap so
                // the pointer can move onto the slider without a gap.
                trackVoice.Location = new Point(skinPicVoice.Location.X - _voiceOffsetX, skinPicVoice.Location.Y + this.pnlBtn.Location.Y - trackVoice.Height + 2);
                trackVoice.Visible = true;
                skinPicVoice.Image = ResManager<Image>.Resource("multivideo_voice_opened_hover");
            }
            else
            {
                skinPicVoice.Image = ResManager<Image>.Resource("multivideo_voice_closed_hover");
            }
        }

        private void skinPicVoice_MouseLeave(object sender, EventArgs e)
        {
            if (_isVoiceClosed == false)
            {
                skinPicVoice.Image = ResManager<Image>.Resource("multivideo_voice_opened_normal");
            }
            else
            {
                skinPicVoice.Image = ResManager<Image>.Resource("multivideo_voice_closed_normal");
            }
        }

        /// <summary>
        /// The speaker volume is applied only when the mouse is released, not while the slider is
        /// dragged. Failures from the media layer are logged and do not reach the UI.
        /// </summary>
        private void trackVoice_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                MediaWorker.Instance.SetSpeakerValue(trackVoice.Value);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        private void trackVoice_MouseEnter(object sender, EventArgs e)
        {
            // Together with trackVoice_MouseLeave, this keeps the slider shown only while the
            // pointer is over it or over the voice button.
            trackVoice.Visible = true;
        }

        private void trackVoice_MouseLeave(object sender, EventArgs e)
        {
            trackVoice.Visible = false;
        }

        #endregion

        #region Methods

        private void btnHangup_Click(object sender, EventArgs e)
        {
            // Hang-up asks for confirmation first; Cancel leaves the call untouched.
            if (MessageBoxEx.Show("确定退出并返回至会话窗口？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                return;

            // The talk-time timer is stopped and released before leaving, so no further Elapsed
            // updates reach the form.
            this._timer.Stop();
            this._timer.Close();
            MultiplayerAVRoom room = null;
            var chatrm = this._parentForm as frmChatRoom;
            // Without a JoinRoomID the room is looked up by the chat room's bare JID. Otherwise it
            // is read straight from RoomDictionary with JoinRoomID as the key.
            if (string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                room = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
            }
            else
                room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];

            if (room != null)
            {
                // The parent chat window is marked as not loaded while the leave request, local
                // device shutdown and channel refusal run.
                chatrm.LoadMultiPanelCompulete = false;
                AVRoomManager.Instance.LeaveRoomRequest(room.RoomID, room.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                MultiplayerAVRoomUpdater.CloseLocalDevice();
                MultiplayerAVRoomUpdater.RefuseChannel(room);
                // The joined-member count is taken after the leave request is sent. Below 2, the
                // room is marked Closing and this form closes, which skips the switch back to the
                // wait-to-join panel.
                if (room.MemberDictionary.Values.Where(c => c.MemberState == MemberStateEnum.Joined).Count() < 2)
                {
                    room.RoomState = RoomStateEnum.Closing;
                    this.Close();
                    return;
                }
            }
            // Reached when no room was found or enough members remain: the parent shows its
            // wait-to-join panel and is marked loaded again.
            chatrm.ChangeVedioPanlToWaitJoin();
            chatrm.LoadMultiPanelCompulete = true;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // A new worker is created for each click, so repeated clicks can start overlapping
            // sign-in requests.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += VideoLoginWorker_DoWork;
            worker.RunWorkerCompleted += VideoLoginWorker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        void VideoLoginWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            HttpItem item = ServiceManager.GetAuthHttpItem();
            Server server = Config.ServerInfo.StatusServer;

            // The sign-in request goes to the status server's av plugin, with the joined room ID
            // as roomjid and the current user's JID as jid.
            String url = String.Format("{0}://{1}:{2}/plugins/av/av?type=signin&roomjid={3}&jid={4}",
                server.GetProtocol(),
                server.IP,
                server.Port,
                AVRoomManager.Instance.JoinRoomID,
                IMPPManager.Instance.UserInfo.Jid);

            item.URL = url;
            HttpHelper helper = new HttpHelper();

            HttpResult result = helper.GetHtml(item);

            // The result is true only when the response is non-empty, is still non-empty after
            // UTF-8 URL decoding, and parses to JSON whose success field is true; every other path
            // sets false.
            if (result != null && !String.IsNullOrEmpty(result.Html))
            {
                String html = System.Web.HttpUtility.UrlDecode(result.Html, Encoding.UTF8);

                if (!String.IsNullOrEmpty(html))
                {
                    dynamic responseObj = Json.DynamicParse(html);

                    if (responseObj != null && responseObj.success)
                    {
                        e.Result = true;
                        return;
                    }
                    else
                    {
                        e.Result = false;
                        return;
                    }
                }
                else
                {
                    e.Result = false;
                    return;
                }
            }

            e.Result = false;
        }

        void VideoLoginWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // If DoWork threw, reading e.Result rethrows that error, so the catch below shows
                // the failure message instead of crashing.
                if (!(bool)e.Result)
                {
                    MessageBoxEx.Show("签到失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBoxEx.Show("签到成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
                    if (room != null)
                    {
                        // A room with no cached members first asks the server for its room info,
                        // so the current user's MemberInfo can be found and marked as signed in.
                        if (room.MemberDictionary.Count == 0)
                        {
                            AVRoomManager.Instance.GetAVRoomInfo(Config.ServerInfo.StatusServer.IP, Config.ServerInfo.StatusServer.Port, room.RoomID);
                        }
                        MemberInfo memberInfo = room.MemberDictionary.Values.Where(m => m.JID == _myInfo.Jid).FirstOrDefault();
                        if (memberInfo != null)
                        {
                            memberInfo.IsSignIn = true;
                        }
                    }
                    // The sign-in button is hidden only on success, so a failed attempt can be
                    // retried.
                    this.btnLogin.Visible = false;
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("签到失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnRelease_Click(object sender, EventArgs e)
        {
            // Dissolving the conference needs a Yes answer; any other choice returns.
            if (MessageBoxEx.Show("您是否要解散当前视频会议？", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;
            var room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
            string chatRoomJid = room.ChatRoomJID;
            // ChatRoomJID can hold several comma-separated JIDs; only the first is used to build
            // the recipient address.
            if (room.ChatRoomJID.Contains(","))
            {
                chatRoomJid = room.ChatRoomJID.Split(',')[0];
            }
            Jid jid = new Jid(chatRoomJid);
            string to = "AudioVideo@" + jid.Domain.Replace("conference.", "");
            var msg = new com.vision.smack.packet.MultiplayerAV.CloseRoomMessage(Guid.NewGuid().ToString(), IMPPManager.Instance.UserInfo.Jid, to, "chat");
            msg.RoomID = room.RoomID;
            msg.ChatRoomJID = room.ChatRoomJID;
            // The close message carries a fresh GUID as its ID and both the room ID and the full
            // ChatRoomJID, and is sent as a chat-type message.
            Client.MultiplayerAV.AVRoomMessage.AVRoomMessageCenter.Instance.Send(msg);
        }

        private void btnInvite_Click(object sender, EventArgs e)
        {
            try
            {
                var parentChatRoom = _parentForm as frmChatRoom;
                // Inviting is blocked while the parent chat room reports the user offline.
                if (!parentChatRoom.userOnLine)
                {
                    MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                var room = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == parentChatRoom._chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
                if (room != null)
                {
                    List<string> existsJids = null;
                    // JIDs of members already in the Joined state go to the contact picker.
                    // existsJids stays null when nobody has joined.
                    List<KeyValuePair<string, MemberInfo>> memberInfos = room.MemberDictionary.Where(c => c.Value.MemberState == MemberStateEnum.Joined).ToList();
                    if (memberInfos != null && memberInfos.Count > 0)
                    {
                        existsJids = new List<string> { };
                        foreach (var mInfo in memberInfos)
                        {
                            existsJids.Add(mInfo.Key);
                        }
                    }

                    // The first argument is 50 plus the number of chat room occupants; the chat
                    // room is passed twice along with a series of flags.
                    FrmSelectContacts frm = new FrmSelectContacts(50 + parentChatRoom._chatRoom.Occupants.Count, true, false, true, false, null, parentChatRoom._chatRoom, false, parentChatRoom._chatRoom, true, false, false, false, false, false, existsJids);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // Only the JIDs of the contacts picked in the dialog are sent in the
                        // invite request. The surrounding catch silently discards any error in
                        // this flow.
                        List<string> receiverList = frm.SelectUserInfoList.Select(c => c.Jid).ToList();
                        AVRoomManager.Instance.InviteMemberRequest(room.RoomID, room.ChatRoomJID, receiverList);
                    }
                }
            }
            catch
            { }
        }

        #endregion

        #region ellapsed

        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // _count counts timer ticks and is read as seconds: hours are _count / 3600, minutes
            // wrap at 60 and seconds are the remainder.
            _count++;

            var h = _count / 3600;
            var m = _count / 60 % 60;
            var s = (_count % 60);

            // Each part is padded to two digits: _count = 3725 gives 1 h, 2 min, 5 s, so
            // "01:02:05". Hours are not wrapped, so 100 hours print as "100".
            _talkingTime = h.ToString().PadLeft(2, '0') + ":" + m.ToString().PadLeft(2, '0') + ":" + s.ToString().PadLeft(2, '0');

            // System.Timers.Timer raises Elapsed on a thread-pool thread, so this UI update runs
            // off the UI thread.
            SetTalkingTime();
        }

        #endregion

        #region 成员列表

        private void picMembListArrow_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The arrow image shows the action the next click will perform, and the flag is
            // flipped only after the member panel's visibility changes.
            if (_isMembListClosed == false)
            {
                this.picMembListArrow.Image = ResManager<Image>.Resource("multivideo_memblist_open");
                this._flowLayoutPnlMemb.Visible = false;
            }
            else
            {
                this.picMembListArrow.Image = ResManager<Image>.Resource("multivideo_memblist_close");
                this._flowLayoutPnlMemb.Visible = true;
            }
            _isMembListClosed = !_isMembListClosed;
        }

        #endregion

        #region click to turn channel screen

        private void pnlChannel2_MouseClick(object sender, MouseEventArgs e)
        {
            // Each secondary channel panel passes itself to TurnWin, so all four panels share one
            // handler body.
            TurnWin(sender, e, pnlChannel2);
        }

        private void pnlChannel3_MouseClick(object sender, MouseEventArgs e)
        {
            TurnWin(sender, e, pnlChannel3);
        }

        private void pnlChannel4_MouseClick(object sender, MouseEventArgs e)
        {
            TurnWin(sender, e, pnlChannel4);
        }

        private void pnlChannel5_MouseClick(object sender, MouseEventArgs e)
        {
            TurnWin(sender, e, pnlChannel5);
        }

        #endregion

        #region UcMultiAVManage change auth

        void UcMultiAVManage1_ChangeAuthorityClick()
        {
        }

        void UcMultiAVManage1_InviteClick()
        {
            // The buttons are reused as senders, so invites from the management control get the
            // same online check and contact picker.
            this.btnInvite_Click(btnInvite, new EventArgs());
        }

        void UcMultiAVManage1_ReleaseClick()
        {
            // The dissolve request from the management control goes through the same Yes/No
            // confirmation as the button.
            this.btnRelease_Click(btnRelease, new EventArgs());
        }

        #endregion
    }
}
