// Stand-in for WMPLib (the type library of Windows Media Player's control): the play state and the
// controls and settings objects that the client calls through AxWMPLib.AxWindowsMediaPlayer.
namespace WMPLib
{
    /// <summary>The player's state (the values of Windows Media Player that the client reads).</summary>
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3
    }

    /// <summary>Ctlcontrols: play, stop and the position in seconds.</summary>
    public interface IWMPControls
    {
        double currentPosition { get; }
        void play();
        void stop();
    }

    /// <summary>settings: the volume, 0 to 100.</summary>
    public interface IWMPSettings
    {
        int volume { get; set; }
    }
}
