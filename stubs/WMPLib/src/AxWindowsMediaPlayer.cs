// Stand-in for AxWMPLib.AxWindowsMediaPlayer (the Windows Media Player ActiveX control, Windows only): a hidden
// control that plays a WAV file without sound. Its position follows the clock from play() up to the file's length
// (read from the WAV header), then it stops; MediaChange is raised when a playback starts.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public delegate void _WMPOCXEvents_MediaChangeEventHandler(object sender, _WMPOCXEvents_MediaChangeEvent e);

    public class _WMPOCXEvents_MediaChangeEvent
    {
        public object item;

        public _WMPOCXEvents_MediaChangeEvent(object item)
        {
            this.item = item;
        }
    }

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly Controls _controls;
        private readonly Settings _settings = new Settings();
        private readonly Stopwatch _clock = new Stopwatch();
        private double _length;
        private string _url = string.Empty;
        private bool _stopped = true;

        public event _WMPOCXEvents_MediaChangeEventHandler MediaChange;

        public AxWindowsMediaPlayer()
        {
            _controls = new Controls(this);
        }

        /// <summary>The ActiveX state of the designer; kept, not used.</summary>
        public AxHost.State OcxState { get; set; }

        public string URL
        {
            get { return _url; }
            set
            {
                _controls.stop();
                _url = value ?? string.Empty;
                _length = WaveSeconds(_url);
            }
        }

        public IWMPControls Ctlcontrols { get { return _controls; } }

        public IWMPSettings settings { get { return _settings; } }

        public WMPPlayState playState
        {
            get
            {
                if (_stopped)
                {
                    return _url.Length == 0 ? WMPPlayState.wmppsUndefined : WMPPlayState.wmppsStopped;
                }
                if (_clock.Elapsed.TotalSeconds >= _length)
                {
                    _controls.stop();
                    return WMPPlayState.wmppsStopped;
                }
                return _clock.IsRunning ? WMPPlayState.wmppsPlaying : WMPPlayState.wmppsPaused;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The length in seconds of a PCM WAV file: its data bytes over its bytes per second (0 when unreadable).</summary>
        private static double WaveSeconds(string url)
        {
            try
            {
                string path = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url.Replace('\\', '/');
                using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
                {
                    reader.BaseStream.Seek(28, SeekOrigin.Begin);
                    int bytesPerSecond = reader.ReadInt32();
                    reader.BaseStream.Seek(40, SeekOrigin.Begin);
                    int dataBytes = reader.ReadInt32();
                    return bytesPerSecond > 0 ? (double)dataBytes / bytesPerSecond : 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private sealed class Controls : IWMPControls
        {
            private readonly AxWindowsMediaPlayer _player;

            public Controls(AxWindowsMediaPlayer player)
            {
                _player = player;
            }

            public double currentPosition
            {
                get { return _player._stopped ? 0 : Math.Min(_player._clock.Elapsed.TotalSeconds, _player._length); }
            }

            public void play()
            {
                if (_player._url.Length == 0)
                {
                    return;
                }
                _player._clock.Restart();
                _player._stopped = false;
                _WMPOCXEvents_MediaChangeEventHandler handler = _player.MediaChange;
                if (handler != null)
                {
                    handler(_player, new _WMPOCXEvents_MediaChangeEvent(_player._url));
                }
            }

            public void stop()
            {
                _player._clock.Reset();
                _player._stopped = true;
            }
        }

        private sealed class Settings : IWMPSettings
        {
            public int volume { get; set; }
        }
    }
}
