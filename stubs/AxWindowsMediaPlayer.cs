// Stand-in for the Windows Media Player ActiveX control, a host program this machine lacks.
// It plays nothing: it keeps what FormMain sets on it (URL, volume, loop mode), and play()
// and stop() switch playState, so the music choices can be seen.
using System.ComponentModel;
using System.Windows.Forms;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined,
        wmppsStopped,
        wmppsPlaying
    }
}

namespace AxWMPLib
{
    public delegate void _WMPOCXEvents_MediaErrorEventHandler(object sender, _WMPOCXEvents_MediaErrorEvent e);

    public class _WMPOCXEvents_MediaErrorEvent
    {
    }

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        public class PlayerControls
        {
            private AxWindowsMediaPlayer player;

            public PlayerControls(AxWindowsMediaPlayer player1)
            {
                player = player1;
            }

            public void play()
            {
                player.playState = WMPLib.WMPPlayState.wmppsPlaying;
            }

            public void stop()
            {
                player.playState = WMPLib.WMPPlayState.wmppsStopped;
            }
        }

        public class PlayerSettings
        {
            public int volume { get; set; }

            public bool Loop { get; private set; }

            public void setMode(string mode, bool value)
            {
                if (mode == "loop")
                    Loop = value;
            }
        }

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new PlayerControls(this);
            settings = new PlayerSettings();
        }

        // Raised by the real control when a file cannot be played; the stand-in plays nothing.
#pragma warning disable 67
        public event _WMPOCXEvents_MediaErrorEventHandler MediaError;
#pragma warning restore 67

        public AxHost.State OcxState { get; set; }

        public string URL { get; set; }

        public PlayerControls Ctlcontrols { get; private set; }

        public PlayerSettings settings { get; private set; }

        public WMPLib.WMPPlayState playState { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
