/*
 * Manages the member list and the per-channel name labels of the multi-video panel, and tears the
 * panel down when devices or the media server fail. AddMemberToList turns a member's MemberInfo
 * from the joined room into a UCMultiVideoMember tile with voice and video states. VideoBad and
 * DeskShareBad free the local camera or desktop channel: they clear its panel and remove it from
 * _channelDictionary under _lock, close the device, then send a request with Camera set to 0. Most
 * methods read the current room through AVRoomManager.Instance.RoomDictionary[JoinRoomID]. UI
 * changes are marshalled onto the form's thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.UI.SkinControl;
using com.vision.smack.muc;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Common;
using IMPP.Client.MultiplayerAV;
using System.Threading.Tasks;
using IMPP.Client.Business.ResourceManage;
using System.Runtime.CompilerServices;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.Business.CustomEffigy;
using Define = IMPP.Client.MultiplayerAV.Define;

namespace IMPP.Client.Business.MultiAVManage
{
    public partial class frmMultiVideoPanel : CCSkinMain
    {
        // Methods
        private void AddMemberToList(string jid, MultiplayerAVRoom room)
        {
            // When getUserInfo returns null, nothing is added.
            UserInfo userInfo = UserInfoManager.getUserInfo(jid, true);
            if (userInfo != null)
            {
                // Adds a tile only if no tile with this Jid exists, so a repeated call for the
                // same member does nothing.
                if (_flowLayoutPnlMemb.Controls.OfType<UCMultiVideoMember>().Where<UCMultiVideoMember>(c => c.Jid == userInfo.Jid).Count<UCMultiVideoMember>() <= 0)
                {
                    Image effigy = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, CustomEffigyType.Online_60);
                    UCMultiVideoMember ucMember = new UCMultiVideoMember(_chatRoom, room);
                    ucMember.Effigy = effigy;
                    ucMember.Nick = userInfo.Name;
                    // Defaults are voice Opened and video Closed. They stay in place when the room
                    // has no joined record for this jid.
                    ucMember.Status = UCMultiVideoMember.VoiceStatus.Opened;
                    ucMember.VStatus = UCMultiVideoMember.VideoStatus.Closed;
                    ucMember.Jid = userInfo.Jid;
                    ucMember.Tag = userInfo;
                    ucMember.KeyPress += frmMultiVideoPanel_KeyPress;
                    // Takes the joined record for this jid. If there are several, the one with the
                    // lowest Order wins.
                    MemberInfo mem = (from c in room.MemberDictionary.Values.Where<MemberInfo>(c => c.MemberState == MemberStateEnum.Joined).Where<MemberInfo>(c => c.JID == jid)
                                      orderby c.Order
                                      select c).FirstOrDefault<MemberInfo>();
                    if (mem != null)
                    {
                        // A speech ban overrides the Mic value, so a banned member always shows
                        // Closed.
                        if (mem.BannedSpeak)
                        {
                            ucMember.Status = UCMultiVideoMember.VoiceStatus.Closed;
                        }
                        else
                        {
                            // Mic 0 gives Closed and 1 gives Opened. Any other value, such as 2,
                            // gives Disabled.
                            switch (mem.Mic)
                            {
                                case 0:
                                    ucMember.Status = UCMultiVideoMember.VoiceStatus.Closed;
                                    break;

                                case 1:
                                    ucMember.Status = UCMultiVideoMember.VoiceStatus.Opened;
                                    break;

                                default:
                                    ucMember.Status = UCMultiVideoMember.VoiceStatus.Disabled;
                                    break;
                            }
                        }
                        if (mem.BannedVideo)
                        {
                            ucMember.VStatus = UCMultiVideoMember.VideoStatus.Closed;
                        }
                        else
                        {
                            // Unlike Mic, Camera values 1 and 2 both give Opened. Only values
                            // other than 0, 1 and 2 give Disabled.
                            switch (mem.Camera)
                            {
                                case 0:
                                    ucMember.VStatus = UCMultiVideoMember.VideoStatus.Closed;
                                    break;

                                case 1:
                                case 2:
                                    ucMember.VStatus = UCMultiVideoMember.VideoStatus.Opened;
                                    break;

                                default:
                                    ucMember.VStatus = UCMultiVideoMember.VideoStatus.Disabled;
                                    break;
                            }
                        }
                    }
                    // InvokeRequired returns false while the form has no handle. Creating the
                    // handle first lets the check below detect a call from a worker thread.
                    if (!base.IsHandleCreated)
                    {
                        this.CreateHandle();
                    }
                    if (base.InvokeRequired)
                    {
                        base.Invoke(new Action(delegate {
                            this._flowLayoutPnlMemb.Controls.Add(ucMember);
                            // The count is taken after the add and covers every control in the
                            // flow panel. For example, 3 existing tiles give a label of 4 people.
                            this.labMembCount.Text = "参与成员：" + this._flowLayoutPnlMemb.Controls.Count.ToString() + "人";
                        }));
                    }
                    else
                    {
                        this._flowLayoutPnlMemb.Controls.Add(ucMember);
                        this.labMembCount.Text = "参与成员：" + this._flowLayoutPnlMemb.Controls.Count.ToString() + "人";
                    }
                }
            }
        }

        /// <summary>
        /// Called after the media server connection is lost. It notifies the room updater, shows
        /// the failure prompt at most once, then closes the parent's multi panel and this form.
        /// </summary>
        private void ClosePanel()
        {
            try
            {
                Classes.MultiplayerAVRoomUpdater.MediaServerDeConnected();
                // The flag is set before the prompt is queued, so later calls skip the prompt
                // while it stays true.
                if (!DelayedTimeProcessing.Instance.DelayedPrompt)
                {
                    DelayedTimeProcessing.Instance.DelayedPrompt = true;
                    // The message box runs on a task that invokes onto the main form, so this
                    // method does not wait for the user to dismiss it.
                    Task.Factory.StartNew(() => IMPPManager.Instance.frmMain.Invoke(new Action(delegate {
                        MessageBoxEx.Show("多人音视频媒体服务器连接失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    })));
                }
                // If the parent form is null or disposed, the panel is left open.
                if ((this._parentForm != null) && !this._parentForm.IsDisposed)
                {
                    if (base.InvokeRequired)
                    {
                        base.Invoke(new Action(delegate {
                            // Any parent that is not frmReserveChatRoom is cast to
                            // frmTempChatRoom.
                            if (this._parentForm is IMPP.Client.Business.ChatManager.WorkGroup.frmReserveChatRoom)
                            {
                                (this._parentForm as IMPP.Client.Business.ChatManager.WorkGroup.frmReserveChatRoom).CloseMulitPanel();
                            }
                            else
                            {
                                (this._parentForm as IMPP.Client.Forms.frmTempChatRoom).CloseMulitPanel();
                            }
                            base.Close();
                        }));
                    }
                    else
                    {
                        if (this._parentForm is IMPP.Client.Business.ChatManager.WorkGroup.frmReserveChatRoom)
                        {
                            (this._parentForm as IMPP.Client.Business.ChatManager.WorkGroup.frmReserveChatRoom).CloseMulitPanel();
                        }
                        else
                        {
                            (this._parentForm as IMPP.Client.Forms.frmTempChatRoom).CloseMulitPanel();
                        }
                        base.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Also attached to every member tile's KeyPress, so Escape works whichever control has
        /// focus. Only Escape in full-screen mode is handled.
        /// </summary>
        private void frmMultiVideoPanel_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.FullScreen && (e.KeyChar == '\x001b'))
            {
                if (this._multiAVMainChannelMaximized)
                {
                    // A left click is simulated to restore a maximized main channel before full
                    // screen is left.
                    this.skinPicMainChannelMax_MouseClick(this.skinPicMainChannelMax, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                }
                this.ChangeFullScreenMode();
            }
        }

        /// <summary>
        /// Frees the local video channel and tells the room the camera is off. If the joined room
        /// is not in RoomDictionary, the indexer throws and the catch leaves everything unchanged.
        /// </summary>
        private void VideoBad()
        {
            try
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                // _lock guards _channelDictionary against the other threads that change channel
                // assignments.
                lock (this._lock)
                {
                    if (this._channelDictionary.ContainsKey(Define.Define.Instance.LocalComputer.VideoChannel))
                    {
                        Panel panel = this._channelDictionary[Define.Define.Instance.LocalComputer.VideoChannel];
                        panel.BackgroundImage = ResManager<Image>.Resource("multivideo_video_camera");
                        panel.Refresh();
                        SetLblNameHintVisible(panel, 0, false, false);
                        // Removing the entry frees the channel, so the panel is no longer tied to
                        // the local camera.
                        this._channelDictionary.Remove(Define.Define.Instance.LocalComputer.VideoChannel);
                    }
                }
                // The camera is closed outside the lock, after the panel has been released.
                this._mediaWorker.CloseCamera(Define.Define.Instance.LocalComputer.VideoChannel);
                // A fresh MemberInfo for the local user carries only Camera = 0 to the room
                // through the videoStart request.
                MemberInfo mem = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                mem.Camera = 0;
                AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, mem, "videoStart");
                this.skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_closed_normal");
                this._isVideoClosed = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does for the local desktop-share channel what VideoBad does for the camera. It uses
        /// DeskChannel, CloseDeskShare and the deskStart request, and it also sends Camera = 0 and
        /// sets _isVideoClosed.
        /// </summary>
        private void DeskShareBad()
        {
            try
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                lock (this._lock)
                {
                    if (this._channelDictionary.ContainsKey(Define.Define.Instance.LocalComputer.DeskChannel))
                    {
                        Panel panel = this._channelDictionary[Define.Define.Instance.LocalComputer.DeskChannel];
                        panel.BackgroundImage = ResManager<Image>.Resource("multivideo_video_camera");
                        panel.Refresh();
                        // The desktop-share panel is hidden in addition to clearing the name
                        // label.
                        SetDeskPnlVisible(panel, false);
                        SetLblNameHintVisible(panel, 0, false, false);
                        this._channelDictionary.Remove(Define.Define.Instance.LocalComputer.DeskChannel);
                    }
                }
                this._mediaWorker.CloseDeskShare(Define.Define.Instance.LocalComputer.DeskChannel);
                MemberInfo mem = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                mem.Camera = 0;
                AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, mem, "deskStart");
                this.skinShareDesk.Image = ResManager<Image>.Resource("share_desk_closed_normal");
                this._isVideoClosed = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Centres the desktop-share hint labels in their channel panels. Labels 2 to 5 all take
        /// the position worked out from pnlChannel2 and lblDeskHint2, so they line up only while
        /// those controls are the same size. For example, a 320x240 panel and a 100x20 label give
        /// (110, 110).
        /// </summary>
        private void SetLblDeskHintPos()
        {
            try
            {
                Point point = new Point();
                point.X = (this.pnlChannel2.Width - this.lblDeskHint2.Width) / 2;
                point.Y = (this.pnlChannel2.Height - this.lblDeskHint2.Height) / 2;
                this.lblDeskHint2.Location = this.lblDeskHint3.Location = this.lblDeskHint4.Location = this.lblDeskHint5.Location = point;
                point.X = (this.pnlChannel1.Width - this.lblDeskHint1.Width) / 2;
                point.Y = (this.pnlChannel1.Height - this.lblDeskHint1.Height) / 2;
                this.lblDeskHint1.Location = point;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Calls from other threads are re-invoked on the UI thread, and the same method then runs
        /// on that thread.
        /// </summary>
        private void SetLblNameHintVisible(Panel panel, uint channelID, bool visible = true, bool isMyself = false)
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new Action(delegate {
                    this.SetLblNameHintVisible(panel, channelID, visible, isMyself);
                }));
            }
            else
            {
                try
                {
                    Label lbl = this.GetLblNameHintByPanel(panel);
                    if (lbl != null)
                    {
                        if (!visible)
                        {
                            // Hiding also clears the text, so a stale name never reappears.
                            lbl.Text = "";
                            lbl.Visible = false;
                        }
                        else
                        {
                            // With isMyself, the local user's name is shown first, but the room
                            // lookup below can still replace it.
                            if (isMyself)
                            {
                                lbl.Text = IMPPManager.Instance.UserInfo.Name;
                                lbl.Visible = true;
                            }
                            // The room indexer throws if JoinRoomID is not a key, and the catch
                            // then leaves the label as it is.
                            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                            if (room != null)
                            {
                                // Finds the first member whose video or desktop channel equals
                                // channelID. If none matches, the default pair has a null Value.
                                KeyValuePair<string, MemberInfo> kvp = (from p in room.MemberDictionary
                                                                        where (p.Value.VideoChannel == channelID) || (p.Value.DeskChannel == channelID)
                                                                        select p).FirstOrDefault<KeyValuePair<string, MemberInfo>>();
                                if (kvp.Value != null)
                                {
                                    UserInfo userInfo = UserInfoManager.getUserInfo(kvp.Value.JID, true);
                                    // The label changes only when the user has a non-empty name.
                                    // Otherwise it keeps its previous text and visibility.
                                    if ((userInfo != null) && !string.IsNullOrEmpty(userInfo.Name))
                                    {
                                        lbl.Text = userInfo.Name;
                                        lbl.Visible = true;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Maps a channel panel to its name label by the panel's Name. Any other name returns null,
        /// and a null panel throws inside the try, which also returns null.
        /// </summary>
        private Label GetLblNameHintByPanel(Panel panel)
        {
            try
            {
                Label lbl = null;
                switch (panel.Name)
                {
                    case "pnlChannel1":
                        lbl = this.lblNameHint1;
                        break;

                    case "pnlChannel2":
                        lbl = this.lblNameHint2;
                        break;

                    case "pnlChannel3":
                        lbl = this.lblNameHint3;
                        break;

                    case "pnlChannel4":
                        lbl = this.lblNameHint4;
                        break;

                    case "pnlChannel5":
                        lbl = this.lblNameHint5;
                        break;
                }
                return lbl;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
