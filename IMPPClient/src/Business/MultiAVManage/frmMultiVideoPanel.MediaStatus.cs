/*
 * Turns off the local user's camera and desktop-sharing streams in the joined multi-party AV room,
 * and resets the on-screen panels that showed them. Each path first looks up the joined room.
 * Under _lock it returns the panel mapped to the local channel to its placeholder image, hides its
 * labels and drops it from _channelDictionary. It then asks _mediaWorker to close the stream and
 * swaps the toolbar icon. SetBannedVideo handles both streams with banned icons, while the two
 * Update methods close one stream each with closed icons and set the same flags, so a later ban
 * skips streams already closed.
 */
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.MultiplayerAV.Define;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.MultiAVManage
{
    #region 多媒体管理

    public partial class frmMultiVideoPanel : CCSkinMain
    {
        #region 设置禁用视频

        /// <summary>
        /// 设置禁用视频
        /// </summary>
        public void SetBannedVideo()
        {
            try
            {
                // The room lookup runs first. If it throws, the empty catch ends the call before
                // any panel or stream is touched, and both flags stay unchanged.
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                // Both streams are handled in one call: camera first if it is still open, then
                // desktop sharing if it is still open.
                if (!_isVideoClosed && Define.Instance.LocalComputer.VideoChannel > 0)
                {
                    // _lock guards _channelDictionary. Only the panel reset and removal run inside
                    // it; the media close runs after the lock is released.
                    lock (_lock)
                    {
                        if (_channelDictionary.ContainsKey(Define.Instance.LocalComputer.VideoChannel))
                        {
                            var tempPanel = _channelDictionary[Define.Instance.LocalComputer.VideoChannel];
                            // The panel returns to the camera placeholder, and Refresh repaints it
                            // at once, before its label is hidden and its channel entry removed.
                            tempPanel.BackgroundImage = ResManager<Image>.Resource(@"multivideo_video_camera");
                            tempPanel.Refresh();
                            SetLblNameHintVisible(tempPanel, 0, false, false);
                            _channelDictionary.Remove(Define.Instance.LocalComputer.VideoChannel);
                        }
                    }
                    // CloseCamera runs even when the channel had no panel entry, because it sits
                    // outside the ContainsKey check.
                    _mediaWorker.CloseCamera(Define.Instance.LocalComputer.VideoChannel);
                    MemberInfo memberInfo = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                    memberInfo.Camera = 0;


                    // The banned icon differs from the closed icon that UpdateVideoCloseStatus
                    // sets, so the button shows why the camera went off.
                    skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_banned");
                    _isVideoClosed = true;
                }
                // This check does not depend on the camera branch, so desktop sharing is closed
                // even when the camera was already off or its channel is 0.
                if (!_isShareDeskClosed && Define.Instance.LocalComputer.DeskChannel > 0)
                {
                    lock (_lock)
                    {
                        if (_channelDictionary.ContainsKey(Define.Instance.LocalComputer.DeskChannel))
                        {
                            var tempPanel = _channelDictionary[Define.Instance.LocalComputer.DeskChannel];
                            tempPanel.BackgroundImage = ResManager<Image>.Resource(@"multivideo_video_camera");
                            tempPanel.Refresh();

                            // Desktop panels also hide their desk sub-panel before the name label,
                            // a step camera panels do not take.
                            SetDeskPnlVisible(tempPanel, false);
                            SetLblNameHintVisible(tempPanel, 0, false, false);
                            _channelDictionary.Remove(Define.Instance.LocalComputer.DeskChannel);
                        }
                    }
                    _mediaWorker.CloseDeskShare(Define.Instance.LocalComputer.DeskChannel);

                    _isVideoClosed = true;

                    MemberInfo memberInfo = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                    memberInfo.Camera = 0;
                    skinShareDesk.Image = ResManager<Image>.Resource("share_desk_banned_normal");
                    _isShareDeskClosed = true;

                }

            }
            catch
            {
            }


        }
        #endregion

        #region 关闭本地视频

        /// <summary>
        /// Closes the local camera without checking _isVideoClosed or that VideoChannel is above
        /// zero, so it runs in full on every call. Afterwards SetBannedVideo skips its camera
        /// branch.
        /// </summary>
        public void UpdateVideoCloseStatus()
        {
            try
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                lock (_lock)
                {
                    if (_channelDictionary.ContainsKey(Define.Instance.LocalComputer.VideoChannel))
                    {
                        var tempPanel = _channelDictionary[Define.Instance.LocalComputer.VideoChannel];
                        tempPanel.BackgroundImage = ResManager<Image>.Resource(@"multivideo_video_camera");
                        tempPanel.Refresh();
                        SetLblNameHintVisible(tempPanel, 0, false, false);
                        _channelDictionary.Remove(Define.Instance.LocalComputer.VideoChannel);
                    }
                }
                _mediaWorker.CloseCamera(Define.Instance.LocalComputer.VideoChannel);
                MemberInfo memberInfo = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                memberInfo.Camera = 0;

                skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_closed_normal");
                _isVideoClosed = true;
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        #region 关闭本地桌面共享

        /// <summary>
        /// Follows the camera path but uses DeskChannel, adds the SetDeskPnlVisible call and sets
        /// the closed share icon. Like UpdateVideoCloseStatus, it runs without any flag or channel
        /// check first.
        /// </summary>
        public void UpdateDeskShareCloseStatus()
        {
            try
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];

                lock (_lock)
                {
                    if (_channelDictionary.ContainsKey(Define.Instance.LocalComputer.DeskChannel))
                    {
                        var tempPanel = _channelDictionary[Define.Instance.LocalComputer.DeskChannel];
                        tempPanel.BackgroundImage = ResManager<Image>.Resource(@"multivideo_video_camera");
                        tempPanel.Refresh();

                        SetDeskPnlVisible(tempPanel, false);
                        SetLblNameHintVisible(tempPanel, 0, false, false);
                        _channelDictionary.Remove(Define.Instance.LocalComputer.DeskChannel);
                    }
                }
                _mediaWorker.CloseDeskShare(Define.Instance.LocalComputer.DeskChannel);

                MemberInfo memberInfo = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                memberInfo.Camera = 0;
                skinShareDesk.Image = ResManager<Image>.Resource("share_desk_closed_normal");
                // This sets _isShareDeskClosed, so after this call SetBannedVideo skips its
                // desktop branch.
                _isShareDeskClosed = true;
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
    }
    #endregion
}
