/*
 * Checks what opening the main form and the Setup dialog leave behind. One test reads the window
 * state while Setup is showing; the other changes checkboxes, picks one of Setup's buttons or
 * none, and then reads the main form's option fields, play mode, file list and timer.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace NumberPeeps.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensMaximizedBlackWithSetupOverIt()
        {
            using (new Game())
            using (FormMain main = new FormMain())
            {
                // Starts at Minimized so that only a state seen while Setup is open can pass.
                FormWindowState state = FormWindowState.Minimized;
                Game.WhenShown("FormSetup", f => { state = main.WindowState; f.Close(); });
                main.Show();

                Assert.Equal(FormWindowState.Maximized, state);
                Assert.Equal(Color.Black, Game.Get<PictureBox>(main, "pictureBox1").BackColor);
                AxWMPLib.AxWindowsMediaPlayer music = Game.Get<AxWMPLib.AxWindowsMediaPlayer>(main, "WMPmusic");
                Assert.True(music.settings.Loop);
                Assert.Equal(WMPLib.WMPPlayState.wmppsStopped, music.playState);
            }
        }

        [Theory]
        [InlineData("buttonQuest", "quest", null)]
        [InlineData("buttonTestLevel", "test", "levels/level02b.dat")]
        [InlineData("buttonEditLevels", null, null)]
        [InlineData(null, null, null)]
        public void SetupHandsBackOptionsAndChoice(string button, string playMode, string testFile)
        {
            using (new Game())
            using (FormMain main = new FormMain())
            {
                bool[] shown = null;
                bool editorShown = false;
                Game.WhenShown("FormSetup", f =>
                {
                    CheckBox[] boxes = { Game.Get<CheckBox>(f, "checkBoxPolygogs"), Game.Get<CheckBox>(f, "checkBoxTimesDivide"),
                        Game.Get<CheckBox>(f, "checkBoxSound"), Game.Get<CheckBox>(f, "checkBoxMusic") };
                    // All four boxes start ticked.
                    shown = new bool[] { boxes[0].Checked, boxes[1].Checked, boxes[2].Checked, boxes[3].Checked };
                    // Only polygogs and sound are cleared, so the asserts below check that each
                    // box is handed back on its own.
                    boxes[0].Checked = false;
                    boxes[2].Checked = false;
                    // Registered for every case; only the dialog the clicked button opens uses it.
                    Game.WhenShown("FormChooseLevel", c => Game.ClickLevel(c, "level02b.dat", MouseButtons.Left));
                    // The editor goes back to Setup, which is then left without a choice.
                    Game.WhenShown("FormEditLevel", e => { editorShown = true; Game.Click(e, "buttonExit"); Game.WhenShown("FormSetup", s => s.Close()); });
                    if (button == null) f.Close(); else Game.Click(f, button);
                });
                // Setup is called directly, without showing the main form.
                main.Setup();

                Assert.Equal(new[] { true, true, true, true }, shown);
                Assert.Equal(button == "buttonEditLevels", editorShown);
                Assert.False(Game.Get<bool>(main, "usePolygogs"));
                Assert.True(Game.Get<bool>(main, "useTimesDivide"));
                Assert.False(Game.Get<bool>(main, "useSound"));
                Assert.True(Game.Get<bool>(main, "useMusic"));
                Assert.Equal(playMode, Game.Get<string>(main, "playMode"));
                List<string> files = Game.Get<List<string>>(main, "filenameList");
                // A quest loads three level files.
                if (playMode == "quest") Assert.Equal(3, files.Count);
                if (playMode == "test") Assert.Equal(new[] { testFile }, files);
                // The timer runs only when Setup ended with a play mode.
                Assert.Equal(playMode != null, Game.Get<Timer>(main, "timer1").Enabled);
            }
        }
    }
}
