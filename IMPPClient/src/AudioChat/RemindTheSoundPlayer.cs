/*
 * Plays a reminder sound file on a background thread through a lazily created singleton, with a
 * flag that blocks overlapping playback. PlayRemindTheSound sets the flag and starts the thread.
 * PlaySound blocks in PlaySync and clears the flag in its finally block. StopRemindTheSound stops
 * the current player and aborts the thread.
 */
using System;
using System.IO;
using System.Threading;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.AudioChat
{
    /// <summary>
    /// 提醒音播放类
    /// </summary>
    public class RemindTheSoundPlayer
    {
        private Thread _playThread;
        private System.Media.SoundPlayer _player;
        private static RemindTheSoundPlayer _instance;
        /// <summary>
        /// Set by PlayRemindTheSound before the thread starts and cleared only in PlaySound's
        /// finally block.
        /// </summary>
        private bool _isPlaying;
        public static RemindTheSoundPlayer Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RemindTheSoundPlayer();
                }
                return _instance;
            }
        }

        public bool IsPlay
        {
            get
            {
                return _isPlaying;
            }
        }

        /// <summary>
        /// 播放远程通话邀请提醒音
        /// </summary>
        /// <param name="soundPath"></param>
        public void PlayRemindTheSound(string soundPath)
        {
            // A request made while a sound is playing is dropped, not queued.
            if (_isPlaying)
            {
                return;
            }
            _isPlaying = true;
            _playThread = new Thread(PlaySound);
            // A background thread does not keep the process alive at exit.
            _playThread.IsBackground = true;
            _playThread.Start(soundPath);
        }


        /// <summary>
        /// 停止播放提醒音
        /// </summary>
        public void StopRemindTheSound()
        {
            if (_isPlaying && _playThread != null)
            {
                System.Media.SoundPlayer player = _player;
                if (player != null)
                {
                    player.Stop();
                }
                _playThread.Abort();
            }
        }

        private RemindTheSoundPlayer()
        {
        }

        /// <summary>
        /// 播放声音
        /// </summary>
        private void PlaySound(object param)
        {
            try
            {
                string path = param.ToString();
                // A missing file plays nothing, and the finally block still clears the flag.
                if (File.Exists(path))
                {
                    System.Media.SoundPlayer player = new System.Media.SoundPlayer(path);
                    // Kept in a field so StopRemindTheSound, running on another thread, can stop
                    // it.
                    _player = player;
                    // SoundPlayer.PlaySync blocks until the sound ends or is stopped, so the flag
                    // stays set during playback.
                    player.PlaySync();
                }
            }
            catch (Exception ex)
            {
                Loger.Error("播放提醒音错误", ex);
            }
            finally
            {
                _isPlaying = false;
            }
        }
    }
}
