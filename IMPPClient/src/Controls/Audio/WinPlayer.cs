/*
 * Keeps one hidden Windows Media Player ActiveX control for the whole process and plays audio
 * through it. CreateInstance must run first: it builds the player, hooks its MediaChange event and
 * parents it in a container, which is kept for later rebuilds. Play, PlayState and CurrentPosition
 * recover from a failing player the same way, by dropping it, calling CreateInstance again with
 * the stored container and retrying once. ClearParentContainer detaches the container, and a later
 * CreateInstance reattaches the existing player to a new one. MediaChange events are passed on to
 * OnMediaChange subscribers.
 */
namespace IMPP.Client.Controls.Audio
{
    using AxWMPLib;
    using System;
    using System.Windows.Forms;
    using WMPLib;

    /// <summary>
    /// WindownsMediaPlayer的封装
    /// </summary>
    public static class WinPlayer
    {
        /// <summary>
        /// 播放容器
        /// </summary>
        private static AxWindowsMediaPlayer _player = null;
        /// <summary>
        /// 父容器
        /// </summary>
        private static ContainerControl _control = null;
        /// <summary>
        /// 父容器
        /// </summary>
        public static ContainerControl ParentContainer { get { return _control; } }
        /// <summary>
        /// lock
        /// </summary>
        private static object _obj = new object();
        /// <summary>
        /// WindownsMediaPlayer标识
        /// </summary>
        private static string _id = string.Empty;
        /// <summary>
        /// WindownsMediaPlayer标识
        /// </summary>
        public static string ID { get { return _id; } }
        /// <summary>
        /// 播放URL
        /// </summary>
        private static string _url;
        /// <summary>
        /// 播放URL
        /// </summary>
        public static string URL { get { return _url; } }
        /// <summary>
        /// 播放状态
        /// <para>Undefined=0：这是最初播放器对象时的值，没有的一些还是null的状态</para>
        /// <para>Stopped=1：停止播放状态，没有在播放音频或视频时，状态就是这个</para>
        /// <para>Paused=2：暂停状态，正在播放时点击暂停就会出现这个状态</para>
        /// <para>Playing=3：播放状态，正在播放时的话，状态就是这个</para>
        /// <para>ScanForward=4：正在进行向前扫描状态</para>
        /// <para>ScanReverse=5：正在进行向后扫描状态</para>
        /// <para>Buffering=6：正在缓存状态</para>
        /// <para>Waiting=7：正在等待状态，等到缓存完成</para>
        /// <para>MediaEnded=8：播放结束状态</para>
        /// <para>Transitioning=9：正在转移到新的状态</para>
        /// <para>Ready=10：准备就绪状态</para>
        /// <para>Reconnecting=11：重新链接状态</para>
        /// </summary>
        public static WMPPlayState PlayState
        {
            get
            {
                try
                {
                    // Throws NullReferenceException when no player exists yet, so the catch either
                    // rebuilds the player or raises the instance-required exception.
                    return _player.playState;
                }
                catch
                {
                    // Without a stored container there is nothing to rebuild into, so the getter
                    // throws an exception asking the caller to run CreateInstance first.
                    if (_control != null)
                    {
                        try
                        {
                            // The old player is dropped so that CreateInstance passes its null
                            // check and builds a fresh one inside the stored container.
                            _player = null;
                            CreateInstance(_control);
                            return _player.playState;
                        }
                        catch (InvalidOperationException)
                        {
                            // If the rebuild fails with InvalidOperationException, the state is
                            // reported as stopped instead of throwing; other exceptions propagate.
                            return WMPPlayState.wmppsStopped;
                        }
                    }
                    else
                        throw new Exception("请先调用“WinPlayer.CreateInstance(ContainerControl control)”方法创建实例，再访问属性。");
                }
            }
        }
        /// <summary>
        /// 当前播放器的播放进度
        /// </summary>
        public static double CurrentPosition
        {
            get
            {
                try
                {
                    // Uses the same recovery path as PlayState; the position is in seconds, and 0
                    // is returned when the rebuild fails with InvalidOperationException.
                    return _player.Ctlcontrols.currentPosition;
                }
                catch
                {
                    if (_control != null)
                    {
                        try
                        {
                            _player = null;
                            CreateInstance(_control);
                            return _player.Ctlcontrols.currentPosition;
                        }
                        catch (InvalidOperationException)
                        {
                            return 0;
                        }
                    }
                    else
                        throw new Exception("请先调用“WinPlayer.CreateInstance(ContainerControl control)”方法创建实例，再访问属性。");
                }
            }
        }

        /// <summary>
        /// MediaChange事件
        /// </summary>
        public static event _WMPOCXEvents_MediaChangeEventHandler OnMediaChange;

        /// <summary>
        /// 创建实例
        /// </summary>
        /// <param name="control"></param>
        public static void CreateInstance(ContainerControl control)
        {
            // Double-checked test: the outer check skips the lock once a player exists, and the
            // inner check stops two callers from both building one.
            if (_player == null)
            {
                lock (_obj)
                {
                    if (_player == null)
                    {
                        try
                        {
                            // The container is stored before the player is built so the recovery
                            // paths in the properties and in Play can reuse it.
                            _control = control;
                            _player = new AxWindowsMediaPlayer();
                            _player.Enabled = true;
                            // Hidden, so the player shows nothing inside its container while it
                            // plays audio.
                            _player.Visible = false;
                            _player.MediaChange += new _WMPOCXEvents_MediaChangeEventHandler(_player_MediaChange);
                            // Adding the player to the container is bracketed by BeginInit and
                            // EndInit, the usual setup order for an ActiveX host control.
                            _player.BeginInit();
                            _control.Controls.Add(_player);
                            _player.EndInit();
                        }
                        catch (Exception ex)
                        {
                            // Only ObjectDisposedException is handled, as when the stored
                            // container has already been disposed; a replacement container is then
                            // rebuilt from the old one's data.
                            if (ex.GetType() == typeof(ObjectDisposedException))
                            {
                                // Matches the exact type, so subclasses fall through; for any
                                // container type matched by neither branch, nothing is rebuilt.
                                if (_control.GetType() == typeof(AudioControl))
                                {
                                    AudioControl control2 = _control as AudioControl;
                                    // A new AudioControl is built from the disposed one's FilePath
                                    // and MessageTime and becomes the stored container for the
                                    // fresh player.
                                    _control = new AudioControl(control2.FilePath, control2.MessageTime);
                                    _player = new AxWindowsMediaPlayer();
                                    _player.Enabled = true;
                                    _player.Visible = false;
                                    _player.MediaChange += new _WMPOCXEvents_MediaChangeEventHandler(_player_MediaChange);
                                    _player.BeginInit();
                                    _control.Controls.Add(_player);
                                    _player.EndInit();
                                }
                                else if (_control.GetType() == typeof(IMPP.Client.Business.MessageReadBurned.Controls.UC_MsgVoiceReadBurn))
                                {
                                    IMPP.Client.Business.MessageReadBurned.Controls.UC_MsgVoiceReadBurn control2 = _control as IMPP.Client.Business.MessageReadBurned.Controls.UC_MsgVoiceReadBurn;
                                    // Besides FilePath and MessageTime, the read-burn voice
                                    // control also carries over IsMySend to its replacement.
                                    _control = new IMPP.Client.Business.MessageReadBurned.Controls.UC_MsgVoiceReadBurn(control2.FilePath, control2.MessageTime);
                                    (_control as IMPP.Client.Business.MessageReadBurned.Controls.UC_MsgVoiceReadBurn).IsMySend = control2.IsMySend;
                                    _player = new AxWindowsMediaPlayer();
                                    _player.Enabled = true;
                                    _player.Visible = false;
                                    _player.MediaChange += new _WMPOCXEvents_MediaChangeEventHandler(_player_MediaChange);
                                    _player.BeginInit();
                                    _control.Controls.Add(_player);
                                    _player.EndInit();
                                }
                            }
                            else
                            {
                                // Any other exception is rethrown to the caller.
                                throw ex;
                            }
                        }
                    }
                }
            }
            else
            {
                // A player already exists, so the argument becomes its parent only after the
                // container was cleared; otherwise the argument is ignored.
                if (_control == null)
                {
                    _control = control;
                    _control.Controls.Add(_player);
                }
            }
        }
        /// <summary>
        /// MediaChange事件
        /// </summary>
        private static void _player_MediaChange(object sender, AxWMPLib._WMPOCXEvents_MediaChangeEvent e)
        {
            // Passes the player's MediaChange on to outside subscribers, with the player as
            // sender; does nothing when no subscriber is attached.
            if (OnMediaChange != null)
                OnMediaChange(sender, e);
        }
        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="id"></param>
        /// <param name="url"></param>
        public static void Play(string id, string url)
        {
            // With no player yet, the call does nothing, and id and url are not recorded.
            if (_player != null)
            {
                // Id and URL are stored before playback, so ID and URL report the requested media
                // even when playing fails.
                _id = id;
                _url = url;
                try
                {
                    // Setting URL loads the media, and the volume is reset on every play,
                    // overriding any earlier change.
                    _player.URL = _url;
                    _player.settings.volume = 100; //100% 音量
                    _player.Ctlcontrols.play();
                }
                catch
                {
                    // One retry with a rebuilt player; if the retry fails too, the exception
                    // reaches the caller, and with no stored container the failure is swallowed.
                    if (_control != null)
                    {
                        _player = null;
                        CreateInstance(_control);
                        _player.URL = _url;
                        _player.settings.volume = 100; //100% 音量
                        _player.Ctlcontrols.play();
                    }
                }
            }
        }
        /// <summary>
        /// 停止
        /// </summary>
        public static void Stop()
        {
            // Does nothing until a player exists.
            if (_player != null && _player.Ctlcontrols != null)
                _player.Ctlcontrols.stop();
        }
        /// <summary>
        /// 释放父容器
        /// </summary>
        public static void ClearParentContainer()
        {
            // Clears every control from the container, which also removes the player, then forgets
            // the container; the player is kept and CreateInstance can reattach it.
            if (_control != null)
            {
                _control.Controls.Clear();
                _control = null;
            }
        }
    }
}
