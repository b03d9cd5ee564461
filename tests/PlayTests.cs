/*
 * Drives the main form through whole sessions of play with xUnit, each inside a disposable Game
 * helper that starts forms, reads their fields, plays key sequences and answers dialogs. Handlers
 * for dialogs are registered with WhenShown before the action that shows them, so they are in
 * place when the form opens. Tests cover a quest running to the completed or failed screen, test
 * mode announcing completion, pill sums and their limits, doors, monsters, supports, level file
 * loading and music. Several tests first write a small layout into the levels folder with
 * WriteLevel and then start it as a test level.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxWMPLib;
using Xunit;

namespace NumberPeeps.Tests
{
    public class PlayTests
    {
        // Moves that take both peeps from their start to the door of each shipped level.
        const string Level01 = "X03 A04 C10 OemPeriod03 J04 Oemcomma10";
        /// <summary>
        /// This short route is the one played through level02a.dat in test mode, where that file
        /// still holds its two monsters.
        /// </summary>
        const string Level02a = "C12 Oemcomma12";
        const string Level02b = "C10 X10 C10 Oemcomma16 OemPeriod10 Oemcomma12";
        const string Level03 = "C12 A04 C03 Oemcomma12 J04 Oemcomma03";

        [Fact]
        public void QuestRunsFromLevelOneToTheCompletedScreen()
        {
            // The Game is created before the form and disposed after it, so it outlives the form
            // in every test.
            using (new Game())
            using (FormMain main = new FormMain())
            {
                // Without times and divide, the plus-and-minus file is the level 2 drawn.
                Game.Start(main, f => { Game.Get<CheckBox>(f, "checkBoxTimesDivide").Checked = false; Game.Click(f, "buttonQuest"); });
                // A fresh quest starts on the first track.
                AxWindowsMediaPlayer music = Game.Get<AxWindowsMediaPlayer>(main, "WMPmusic");
                Assert.Equal("sounds\\numtastrophy1.wav", music.URL);

                List<string> played = new List<string>();
                foreach (string moves in new[] { Level01, Level02b, Level03 })
                {
                    // The head of filenameList is read before each level is played, so it names
                    // the level now loaded.
                    played.Add(Path.GetFileName(Game.Get<List<string>>(main, "filenameList")[0]));
                    // On the third level the finish handlers must already be registered, because
                    // the finish screen opens during that level's last moves.
                    if (played.Count == 3)
                    {
                        Game.WhenShown("FormFinish", f =>
                        {
                            // Size.ToString gives the "{Width=400, Height=300}" form seen in the
                            // expected list.
                            played.Add(Game.Get<string>(f, "filename") + " " + f.ClientSize);
                            // Registered before the key press so that the Setup shown after the
                            // finish screen is caught and closed with no choice.
                            Game.WhenShown("FormSetup", s => { played.Add("Setup"); s.Close(); });
                            // An Enter key press is passed straight to the finish form's handler
                            // to leave it.
                            Game.Call(f, "FormFinish_KeyPress", null, new KeyPressEventArgs('\r'));
                        });
                    }
                    Game.Play(main, moves);
                    // The next level loads on the next tick, and the keys are let go.
                    Game.Steps(main, 1);
                }

                // Three level files, then the completed screen at 400 by 300, then Setup again.
                Assert.Equal(new[] { "level01a.dat", "level02b.dat", "level03a.dat", "completed.bmp {Width=400, Height=300}", "Setup" }, played);
                // A new quest gives each player three lives (see the give-up test), so this route
                // leaves player 1 one life up and player 2 unchanged.
                Assert.Equal(new[] { 4, 3 }, Game.Get<int[]>(main, "playerLives"));
            }
        }

        [Fact]
        public void QuestEndsBeforeTheFirstNumberWithNoLevelToDraw()
        {
            using (new Game())
            {
                // Without times and divide, level 2's one quest file left has a times pill.
                new FileInfo("levels/level02b.dat").IsReadOnly = false;
                List<string> quest;
                using (FormMain main = new FormMain())
                {
                    Game.Start(main, f => { Game.Get<CheckBox>(f, "checkBoxTimesDivide").Checked = false; Game.Click(f, "buttonQuest"); });
                    // The list is copied out before the form is disposed.
                    quest = Game.Get<List<string>>(main, "filenameList").Select(Path.GetFileName).ToList();
                }

                // With no quest level 1, Quest has no game to start and Setup shows again.
                new FileInfo("levels/level01a.dat").IsReadOnly = false;
                int setups = 0;
                using (FormMain main = new FormMain())
                    Game.Start(main, f =>
                    {
                        Game.WhenShown("FormSetup", s => { setups++; s.Close(); });
                        Game.Click(f, "buttonQuest");
                    });

                // Level 2 has no file left without a times pill, so the quest stops after level 1.
                Assert.Equal(new[] { "level01a.dat" }, quest);
                // Setup appears exactly once, when the failed Quest sends the player back to it.
                Assert.Equal(1, setups);
            }
        }

        [Fact]
        public void TestLevelEndsWithItsCompleteMessage()
        {
            using (new Game())
            using (FormMain main = new FormMain())
            {
                Game.StartTest(main, "level02a.dat");
                // With Setup's defaults, every box checked, level02a keeps its two monsters;
                // loaded with false as the third argument it has none.
                Assert.Equal(2, Game.Get<Level>(main, "level").ThingList.Count(t => t.Type == "monster"));

                List<string> messages = new List<string>();
                // Registered before play so the message that ends the test is collected rather
                // than shown.
                Game.EndTest(messages);
                Game.Play(main, Level02a);

                Assert.Equal(new[] { "Test of level02a complete." }, messages);
            }
        }

        /// <summary>
        /// Overwrites any file of that name; lines are layout rows, then pill lines such as "a+3"
        /// giving a pill letter and its sum.
        /// </summary>
        static void WriteLevel(string file, params string[] lines)
        {
            File.WriteAllLines(Path.Combine("levels", file), lines);
        }

        /// <summary>
        /// A peep starts at one less than the level number (level 4 gives 3, level 2 gives 1).
        /// Level 5 starts at 4: +3 gives 7, -3 gives 1, *3 gives 12 and /2 gives 2, while -5 gives
        /// -1 and /3 gives no whole number, so the peep dies. Level 99 starts at 98 and +2 reaches
        /// 100; level 50 starts at 49 and *3 reaches 147; both kill.
        /// </summary>
        [Theory]
        [InlineData(5, "+3", 7)]
        [InlineData(99, "+2", -1)]
        [InlineData(5, "-3", 1)]
        [InlineData(5, "-5", -1)]
        [InlineData(5, "*3", 12)]
        [InlineData(50, "*3", -1)]
        [InlineData(5, "/2", 2)]
        [InlineData(5, "/3", -1)]
        public void PillsApplyTheirSumAndKillOutsideTheRules(int levelNumber, string pill, int expected)
        {
            using (new Game())
            using (FormMain main = new FormMain())
            {
                // Level 5 becomes "level05x.dat" through the "00" format.
                string file = "level" + levelNumber.ToString("00") + "x.dat";
                WriteLevel(file, "#####", "#1a.#", "#####", "a" + pill);
                Game.StartTest(main, file);
                // Walks peep 1 onto the pill beside it.
                Game.Play(main, "C02");

                Thing peep = Game.Peep(main, "1");
                Assert.Equal(expected >= 0, peep.Alive);
                // A dead peep is expected to show 0.
                Assert.Equal(expected >= 0 ? expected : 0, peep.Data1);
            }
        }

        /// <summary>
        /// A door takes only a peep whose number equals the level number. At level 3 a peep of 2
        /// walks straight into the door and stays a peep; picking up the +1 pill first makes it 3
        /// and it exits.
        /// </summary>
        [Theory]
        [InlineData("#1>.#", "peep")]
        [InlineData("#1a>#", "exited")]
        public void DoorLetsAPeepInOnlyAtTheLevelNumber(string row, string expected)
        {
            using (new Game())
            using (FormMain main = new FormMain())
            {
                WriteLevel("level03x.dat", "#####", row, "#####", "a+1");
                Game.StartTest(main, "level03x.dat");
                // The list catches the completion message so no real box is shown.
                Game.EndTest(new List<string>());
                Game.Play(main, "C03");

                Assert.Equal(expected, Game.Peep(main, "1").Type);
            }
        }

        [Theory]
        [InlineData(false, "peep")]
        [InlineData(true, "nothing")]
        public void MonsterKillsAPeepWithoutPower(bool leavePower, string expected)
        {
            using (new Game())
            using (FormMain main = new FormMain())
            {
                Game.StartTest(main, "level02a.dat");
                // The triangle turns at the door and comes back along the corridor to player 1.
                Game.Play(main, leavePower ? "X12" : "C01 X11");

                Thing peep = Game.Peep(main, "1");
                Assert.Equal(expected, peep.Type);
                // Being killed leaves the peep as "nothing" and takes player 1 from three lives to
                // two.
                Assert.Equal(expected == "peep" ? 3 : 2, Game.Get<int[]>(main, "playerLives")[0]);
            }
        }

        [Fact]
        public void GivingUpCostsALifeAndNoLivesLeftShowsTheFailedScreen()
        {
            using (new Game())
            using (FormMain main = new FormMain())
            {
                Game.Start(main, f => Game.Click(f, "buttonQuest"));

                List<string> messages = new List<string>();
                List<int> lives = new List<int>();
                string finish = null;
                Game.WhenShown("FormFinish", f =>
                {
                    // Level number is read when the finish screen opens, before Quest restarts.
                    finish = Game.Get<string>(f, "filename") + " at level " + Game.Get<int>(main, "levelNumber");
                    Game.WhenShown("FormSetup", s => Game.Click(s, "buttonQuest"));
                    // Clicking the picture leaves the finish screen and shows Setup, where Quest
                    // is clicked again.
                    Game.Call(f, "pictureBox1_Click", null, System.EventArgs.Empty);
                });
                for (int round = 0; round < 3; round++)
                {
                    GiveUp(main, messages);
                    lives.AddRange(Game.Get<int[]>(main, "playerLives"));
                }

                Assert.Equal(Enumerable.Repeat("Give up this level; are you sure?", 3), messages);
                // The third time the failed screen shows, and Setup's Quest starts again.
                Assert.Equal(new[] { 2, 2, 1, 1, 3, 3 }, lives);
                Assert.Equal("failed.bmp at level 1", finish);
            }
        }

        static void GiveUp(FormMain main, List<string> messages)
        {
            // The "Yes" answer is queued before Escape so the confirmation box that Escape raises
            // is answered.
            Game.Answer(messages, "Yes");
            Game.Play(main, "Escape02");
            // One more tick lets the give-up take effect before lives are read.
            Game.Steps(main, 1);
        }

        [Fact]
        public void TestLevelChosenAfterTheFailedScreenIsPlayed()
        {
            using (new Game())
            using (FormMain main = new FormMain())
            {
                Game.Start(main, f => Game.Click(f, "buttonQuest"));

                List<string> messages = new List<string>();
                Game.WhenShown("FormFinish", f =>
                {
                    Game.WhenShown("FormSetup", s =>
                    {
                        // Registered only once Setup shows, so messages from the failed quest are
                        // not collected.
                        Game.EndTest(messages);
                        // The level chooser is answered by clicking the file, which makes it the
                        // test level.
                        Game.WhenShown("FormChooseLevel", c => Game.ClickLevel(c, "level02a.dat", MouseButtons.Left));
                        Game.Click(s, "buttonTestLevel");
                    });
                    Game.Call(f, "pictureBox1_Click", null, System.EventArgs.Empty);
                });
                // Three give-ups use up the quest's lives and reach the failed screen.
                for (int round = 0; round < 3; round++)
                    GiveUp(main, new List<string>());

                // The chosen level is loaded and not yet told complete; then it is played through.
                Assert.Empty(messages);
                Assert.Equal("peep", Game.Peep(main, "1").Type);
                Game.Play(main, Level02a);
                Assert.Equal(new[] { "Test of level02a complete." }, messages);
            }
        }

        [Fact]
        public void SupportsGoUnderAPeepAndLightPiecesGiveWay()
        {
            using (new Game())
            using (FormMain main = new FormMain())
            {
                // Player 1 walks through the support under a light support; player 2 steps onto
                // a light platform.
                WriteLevel("level05x.dat", "########", "#.L..2.#", "#1I.##-#", "########");
                Game.StartTest(main, "level05x.dat");
                Level level = Game.Get<Level>(main, "level");
                Thing lightSupport = level.ThingList.First(t => t.Info == "L");
                Game.Play(main, "C02");
                // Read after the first moves, while peep 1 is still under it.
                bool heldByPeep = lightSupport.Type == "light_support";
                Game.Play(main, "C02 OemPeriod02");
                // The platform feels the peep, gives way, is gone, and then the peep falls.
                Game.Steps(main, 4);

                Assert.True(heldByPeep);
                // After the steps the support, the light support and the platform have each become
                // "nothing".
                Assert.Equal(new[] { "nothing", "nothing", "nothing" }, new[] { "I", "L", "-" }.Select(info => level.ThingList.First(t => t.Info == info).Type));
                Thing peep = Game.Peep(main, "2");
                // 6,2 is where the "-" stood in the layout, so peep 2 fell through the gap it
                // left.
                Assert.Equal("6,2", peep.M + "," + peep.N);
            }
        }

        [Fact]
        public void LevelLoadsTheShippedFilesPiecesAndPills()
        {
            using (new Game())
            {
                Level level = new Level("levels/level02b.dat", 2, true);

                Assert.Equal(20, level.MSize);
                Assert.Equal(7, level.NSize);
                // Sorting makes the comparison independent of the order pieces are loaded in.
                string[] Pieces(Level loaded) => loaded.ThingList.Select(t => t.Type + " " + t.Info + " " + t.Data1 + " " + t.M + "," + t.N).OrderBy(s => s).ToArray();
                Assert.Equal(new[] { "block B 0 14,1", "door > 2 9,5", "lever / -1 16,2", "lever / -1 4,2", "peep 1 1 1,2", "peep 2 1 18,2",
                    "pill +1 0 16,3", "pill +1 0 4,3", "support I 0 14,2" }, Pieces(level));
                // The cell under a lever is rock, with the pill hidden in it.
                Assert.Equal('#', level.Cells[4, 3].Type);
                // The door's cell keeps its '>' type, while its piece carries the level number 2
                // in Data1.
                Assert.Equal('>', level.Cells[9, 5].Type);

                Assert.DoesNotContain(new Level("levels/level02a.dat", 2, false).ThingList, t => t.Type == "monster");

                // A row shorter than the first ends in rock, and a blank line after the pills is no pill.
                WriteLevel("level04x.dat", "#####", "#1a", "#####", "a+1", "");
                level = new Level("levels/level04x.dat", 4, true);
                // Peep and pill cells load as floor, and the two missing characters of "#1a"
                // become '#'.
                Assert.Equal("#..##", new string(Enumerable.Range(0, 5).Select(m => level.Cells[m, 1].Type).ToArray()));
                // At level 4 the peep starts at 3, and the blank last line adds no pill.
                Assert.Equal(new[] { "peep 1 3 1,1", "pill +1 0 2,1" }, Pieces(level));
            }
        }

        [Fact]
        public void MusicFollowsTheDangerAndStopsWhenTheRoomEmpties()
        {
            using (new Game())
            using (FormMain main = new FormMain())
            {
                Game.StartTest(main, "level03a.dat");
                AxWindowsMediaPlayer music = Game.Get<AxWindowsMediaPlayer>(main, "WMPmusic");
                // Test mode on level 3 starts the second track at volume 50.
                List<string> heard = new List<string> { music.URL + " " + music.settings.volume };

                // Player 1 picks up lightning: the track fades out and the next one starts.
                Game.Play(main, "C03");
                Game.Steps(main, 1);
                // One tick after the pickup the track is still playing but already below 50.
                heard.Add(music.playState + " " + (music.settings.volume < 50));
                Game.Steps(main, 4);
                // Four more ticks finish the fade and the third track starts at volume 70.
                heard.Add(music.URL + " " + music.settings.volume);

                // The room is empty by the time the test's end is told and Setup shows.
                Game.Answer(new List<string>(), "OK");
                Game.WhenShown("FormSetup", f => { heard.Add(music.playState.ToString()); Game.Click(f, "buttonQuest"); });
                Game.Play(main, Level03);

                // The music is stopped by the time Setup shows.
                Assert.Equal(new[] { "sounds\\numtastrophy2.wav 50", "wmppsPlaying True", "sounds\\numtastrophy3.wav 70", "wmppsStopped" }, heard);
            }
        }
    }
}
