// Stand-in for Windows Media Player's COM player (WMPLib.WindowsMediaPlayer), which can't be created under Mono:
// it keeps the URL, the settings (error dialogs, "loop" and other modes) and the play state that play(), stop() and
// close() set. It plays no audio.
using System.Collections.Generic;

namespace WMPLib
{
    /// <summary>Play state of the player (values as in WMPLib).</summary>
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
    }

    /// <summary>Media player.</summary>
    public class WindowsMediaPlayer
    {
        public WindowsMediaPlayer()
        {
            settings = new WMPSettings();
            controls = new WMPControls(this);
            playState = WMPPlayState.wmppsUndefined;
        }

        /// <summary>Media to play.</summary>
        public string URL { get; set; }

        /// <summary>Player settings (IWMPSettings).</summary>
        public WMPSettings settings { get; private set; }

        /// <summary>Play controls (IWMPControls).</summary>
        public WMPControls controls { get; private set; }

        /// <summary>Current play state.</summary>
        public WMPPlayState playState { get; internal set; }

        /// <summary>Releases the media.</summary>
        public void close()
        {
            playState = WMPPlayState.wmppsUndefined;
        }
    }

    /// <summary>Player settings (IWMPSettings).</summary>
    public class WMPSettings
    {
        private readonly Dictionary<string, bool> _modes = new Dictionary<string, bool>();

        public bool enableErrorDialogs { get; set; }

        public void setMode(string bstrMode, bool varfMode)
        {
            _modes[bstrMode] = varfMode;
        }

        public bool getMode(string bstrMode)
        {
            bool mode;
            return _modes.TryGetValue(bstrMode, out mode) && mode;
        }
    }

    /// <summary>Play controls (IWMPControls).</summary>
    public class WMPControls
    {
        private readonly WindowsMediaPlayer _player;

        internal WMPControls(WindowsMediaPlayer player)
        {
            _player = player;
        }

        public void play()
        {
            _player.playState = WMPPlayState.wmppsPlaying;
        }

        public void stop()
        {
            _player.playState = WMPPlayState.wmppsStopped;
        }
    }
}
