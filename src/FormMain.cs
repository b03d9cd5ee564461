/*
 * Runs a two-player grid puzzle: Setup shows a modal options dialog, builds filenameList and arms
 * timer1, and each tick either loads the Level at the head of that list or advances an animation
 * step. Every 25 ticks one game move is resolved: committed positions, pickups, monsters, falling
 * objects and lightning, then a check whether every peep has left the board. pictureBox1_Paint
 * draws cells and things at positions interpolated by progress between their old cell and the cell
 * they are heading to. The key handlers only set direction flags, which are read on the next move
 * step. ControlMusic runs every tick and fades between looped tracks according to musicLevel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using System.Drawing;

using WMPLib;

namespace NumberPeeps
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Both players begin a game with startLives; hearts can raise a player to maxLives (4),
        /// which stays within the five hearts the side panel can draw.
        /// </summary>
        private const int startLives = 3;
        private const int maxLives = startLives + 1;

        /// <summary>
        /// Level files still to play, in order; index 0 is the level being played. Quest mode
        /// removes it once a peep exits, and test mode holds a single entry.
        /// </summary>
        private List<string> filenameList = new List<string>();
        private Level level;
        /// <summary>
        /// Also used by Setup to pick one level file at random for each level number.
        /// </summary>
        private Random rnd = new Random(); // required to use lightning for generating bolt

        /// <summary>
        /// These four options are handed to FormSetup and read back from it in Setup; usePolygogs
        /// is also passed to every Level constructor.
        /// </summary>
        private bool usePolygogs = true;
        private bool useTimesDivide = true;
        private bool useSound = true;
        private bool useMusic = true;

        /// <summary>
        /// Passed to Level and to each Cell's Draw; a peep whose number (Data1) differs from it may
        /// not step onto a '&gt;' cell.
        /// </summary>
        private int levelNumber;
        /// <summary>
        /// Set by Setup and when a level ends; the next tick builds a new Level from
        /// filenameList[0] before doing anything else.
        /// </summary>
        private bool loadLevel;
        /// <summary>
        /// Counts ticks within a move, 0 to 24; progress is timerStep / 25, so it runs from 0 up to
        /// 0.96 while things slide towards their next cell.
        /// </summary>
        private int timerStep;
        private float progress;

        /// <summary>
        /// Direction flags set by FormMain_KeyDown, cleared by FormMain_KeyUp and on every level
        /// load; they are only read on the move step.
        /// </summary>
        private bool player1Left, player1Right, player1Up, player1Down;
        private bool player2Left, player2Right, player2Up, player2Down;

        /// <summary>
        /// "quest" for a full game of random levels, "test" for one level chosen by name in Setup;
        /// it decides what happens when a level ends.
        /// </summary>
        private string playMode;
        /// <summary>
        /// One entry per player, indexed by the peep's Info ("1" or "2") minus 1; a player whose
        /// entry is 0 has their peep removed on each level load.
        /// </summary>
        private int[] playerLives;
        /// <summary>
        /// Set by Escape; read and cleared on the next move step after a Yes/No question.
        /// </summary>
        private bool giveup;

        /// <summary>
        /// Track wanted by the game, 1 to 3, or 0 to stop music; events such as waking monsters
        /// raise it, and ControlMusic caps it at the length of musicVolume.
        /// </summary>
        private int musicLevel = 1;
        /// <summary>
        /// Track that ControlMusic last started, or 0 when none; a difference from musicLevel
        /// triggers a fade and a track change.
        /// </summary>
        private int musicPlaying;
        /// <summary>
        /// musicFading and musicFade hold the state of a fade-out spread over many ticks; musicFade
        /// falls from 1 by 0.01 per tick.
        /// </summary>
        private bool musicFading;
        private float musicFade;
        /// <summary>
        /// Volume for each track, indexed by track number minus 1 and scaled by musicFade while
        /// fading.
        /// </summary>
        private int[] musicVolume =
            {
                30, // level 1
                50, // level 2
                70  // level 3
            };

        /// <summary>
        /// Sound file paths are relative, so they are resolved against the current working
        /// directory when a sound is loaded.
        /// </summary>
        private SoundPlayer soundPlayerChangeNumber = new SoundPlayer("sounds/change_number.wav");
        private SoundPlayer soundPlayerUsePill = new SoundPlayer("sounds/use_pill.wav");
        private SoundPlayer soundPlayerExitDoor = new SoundPlayer("sounds/exit_door.wav");
        private SoundPlayer soundPlayerBlockFall = new SoundPlayer("sounds/block_fall.wav");
        private SoundPlayer soundPlayerDie = new SoundPlayer("sounds/die.wav");
        private SoundPlayer soundPlayerElectricity = new SoundPlayer("sounds/electricity.wav");
        private SoundPlayer soundPlayerRemovePillar = new SoundPlayer("sounds/remove_pillar.wav");
        private SoundPlayer soundPlayerUseLever = new SoundPlayer("sounds/use_lever.wav");
        private SoundPlayer soundPlayerWin = new SoundPlayer("sounds/win.wav");
        private SoundPlayer soundPlayerBigNumber = new SoundPlayer("sounds/big_number.wav");
        private SoundPlayer soundPlayerHereWeGo = new SoundPlayer("sounds/here_we_go.wav");
        private SoundPlayer soundPlayerWeDidIt = new SoundPlayer("sounds/we_did_it.wav");

        /// <summary>
        /// One player per number 0 to 25, filled in FormMain_Load; a peep value of 26 or more plays
        /// soundPlayerBigNumber instead.
        /// </summary>
        private SoundPlayer[] soundPlayerNumber = new SoundPlayer[26];

        public FormMain()
        {
            // Creates the picture box, timer and media player and hooks up their events.
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: number sounds exist before any tick can play them, and Setup's modal
        /// dialog runs before the media player is given a first track.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // load number sounds into memory for quicker response
            for (int i = 0; i < soundPlayerNumber.Length; i++)
            {
                // Gives sounds/0.wav up to sounds/25.wav, one per index of soundPlayerNumber.
                string path = "sounds/" + i.ToString() + ".wav";
                soundPlayerNumber[i] = new SoundPlayer(path);
            }

            // Setup enables timer1, but ticks are only handled once this handler returns to the
            // message loop.
            Setup();

            // Setting the URL loads track 1, and the stop keeps it silent until ControlMusic
            // starts a track; the loop mode set here also applies to later tracks chosen in
            // ControlMusic.
            WMPmusic.URL = "sounds\\numtastrophy1.wav";
            WMPmusic.Ctlcontrols.stop();
            WMPmusic.settings.setMode("loop", true);

        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Paint can arrive before the first tick has loaded a level, and then there is nothing
            // to draw.
            if (level == null) return;

            Graphics graphics = e.Graphics;
            graphics.Clear(this.pictureBox1.BackColor);

            Size drawArea = pictureBox1.ClientSize;
            // Square cells sized so the grid fits the height and 82% of the width, leaving the
            // rest for the player panel; e.g. a 1000 x 600 area with a 20 x 12 grid gives
            // min(1000*0.82/20, 600/12) = min(41, 50) = 41.
            float cellSize = Math.Min(drawArea.Width * 0.82f / level.MSize, (float)pictureBox1.ClientSize.Height / level.NSize);

            for (int m = 0; m < level.MSize; m++)
            {
                for (int n = 0; n < level.NSize; n++)
                {
                    // Cells are drawn first, so every thing in ThingList appears on top of them.
                    level.Cells[m, n].Draw(graphics, m * cellSize, n * cellSize, cellSize, levelNumber);
                }
            }
            foreach (Thing t in level.ThingList)
            {
                // A thing is drawn between its cell and its target cell; with M = 3, U = 1 and
                // progress 0.4 it is drawn at column 3.4.
                t.Draw(graphics, (t.M + progress * t.U) * cellSize, (t.N + progress * t.V) * cellSize, progress, cellSize);
                // Info "1" or "2" marks a player's thing; the panel is drawn even after a dead
                // player's peep has become "nothing", so the panel still shows them.
                if (t.Info == "1" | t.Info == "2")
                {
                    using (Brush drawBrush = new SolidBrush(t.Colour))
                    using (Font font = new Font(FontFamily.GenericSansSerif, cellSize / 3, FontStyle.Regular))
                    {
                        // control panel on right of screen
                        int p = int.Parse(t.Info);
                        // The panel starts just right of the grid; player 1 is placed at y = 1.5
                        // cells and player 2 at 4.5 cells.
                        float x = level.MSize * cellSize;
                        float y = 3 * (p - 0.5f) * cellSize;

                        // player name
                        graphics.DrawString("Player " + t.Info, font, drawBrush, x, y);
                        // Moves below the name by the height of one line of text in this font.
                        y += graphics.MeasureString("O", font).Height;

                        // player
                        t.Draw(graphics, x, y, progress, cellSize);

                        // remaining lives
                        graphics.DrawString("❤❤❤❤❤".Substring(0, playerLives[p - 1]), font, drawBrush, x + cellSize, y + cellSize / 4);

                        // key codes
                        x += 3.5f * cellSize;
                        // The four key letters are laid out in a diamond, left, right, up and
                        // down, matching the keys that FormMain_KeyDown reads for each player.
                        y -= cellSize / 9;
                        float delta = cellSize / 3;
                        switch (p)
                        {
                            case 1:
                                {
                                    graphics.DrawString("X", font, drawBrush, x, y + delta);
                                    graphics.DrawString("C", font, drawBrush, x + 2 * delta, y + delta);
                                    graphics.DrawString("A", font, drawBrush, x + delta, y);
                                    graphics.DrawString("Z", font, drawBrush, x + delta, y + 2 * delta);
                                    break;
                                }
                            // Player 2's left and right keys are comma and period, shown by their
                            // shifted symbols.
                            case 2:
                                {
                                    graphics.DrawString("<", font, drawBrush, x, y + delta);
                                    graphics.DrawString(">", font, drawBrush, x + 2.25f * delta, y + delta);
                                    graphics.DrawString("J", font, drawBrush, x + 1.2f * delta, y);
                                    graphics.DrawString("M", font, drawBrush, x + delta, y + 2 * delta);
                                    break;
                                }
                        }
                    }
                }
            }

            // A second pass over the things, so bolts are drawn over every thing, whatever the
            // order of ThingList.
            foreach (Thing t in level.ThingList) // draw lightning last, so it is in front
            {
                if ((t.Info == "1" | t.Info == "2") && t.LightningNow)
                {
                    float wf = cellSize / 25; // pen width factor
                    using (Pen pen = new Pen(Color.White, wf))
                    {
                        // Centres of the zapping peep and its target, each interpolated by
                        // progress like the things themselves.
                        float t0X = (t.M + t.U * progress) * cellSize + cellSize / 2;
                        float t0Y = (t.N + t.V * progress) * cellSize + cellSize / 2;
                        float t1X = (t.LightningThing.M + t.LightningThing.U * progress) * cellSize + cellSize / 2;
                        float t1Y = (t.LightningThing.N + t.LightningThing.V * progress) * cellSize + cellSize / 2;
                        float dx = t1X - t0X;
                        float dy = t1Y - t0Y;
                        float a = (float)Math.Sqrt(dx * dx + dy * dy);
                        // (ux, uy) is the direction at right angles to the bolt, along which each
                        // point is pushed to make it jagged.
                        float ux = dy / a; // unit perpendicular to bolt direction
                        float uy = -dx / a;

                        float size = cellSize / 2; // amount of variation
                        const int n = 25; // number of segments for bolt
                        int d = 2; // bolt has two branches
                        // Two branches, each with 25 randomly offset points, are drawn on every
                        // repaint, so the bolt changes shape from one tick to the next.
                        for (int p = 0; p < d; p++)
                        {
                            PointF[] points = new PointF[n];
                            for (int i = 0; i < n; i++)
                            {
                                float factor = (float)(2 * rnd.NextDouble() - 1) * size; // -size...+size
                                // Point i lies i/24 of the way from peep to target, then is moved
                                // by up to half a cell to either side.
                                points[i] = new PointF(t0X + dx * i / (n - 1) + factor * ux, t0Y + dy * i / (n - 1) + factor * uy);
                            }
                            graphics.DrawLines(pen, points);
                        }
                    }
                }
            }

            // Level number in white at the top left, and the current level's file name in smaller
            // grey text over the last grid row.
            using (Brush drawBrush = new SolidBrush(Color.White))
            {
                using (Font font = new Font(FontFamily.GenericSansSerif, cellSize / 3, FontStyle.Regular))
                {
                    graphics.DrawString("Level " + levelNumber, font, drawBrush, 0, 0);
                }
                using (Brush drawBrush2 = new SolidBrush(Color.Gray))
                using (Font font = new Font(FontFamily.GenericSansSerif, cellSize / 6, FontStyle.Regular))
                {
                    // Only the last path segment, the level file name, is shown; none once the last
                    // level is done.
                    string[] s = (filenameList.FirstOrDefault() ?? "").Split('\\', '/');
                    // Draws the last segment of the split name, i.e. the text after the final
                    // slash, at 0.75 of a cell into the bottom row.
                    graphics.DrawString(s[s.Count() - 1], font, drawBrush2, 0, cellSize * (level.NSize - 1) + 0.75f * cellSize);
                }
            }
        }

        /// <summary>
        /// Makes the picture box fill the client area; minimizing is skipped, so the box keeps its
        /// last size.
        /// </summary>
        private void FormMain_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized) return;
            pictureBox1.Left = 0;
            pictureBox1.Top = 0;
            pictureBox1.Width = this.ClientSize.Width;
            pictureBox1.Height = this.ClientSize.Height;
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Each tick either loads a level and then carries on, or only advances animation; every
        /// 25th tick it also resolves a whole game move, and at the end it checks whether the level
        /// is over.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            const int steps = 25;

            // Stops the timer while the tick runs, because message boxes and dialogs opened below
            // pump messages and could otherwise start a nested tick; it is switched back on at the
            // end.
            timer1.Enabled = false;

            // Load level if needed
            if (loadLevel)
            {
                // Clears held keys so a key held at the end of a level does not move a peep in the
                // next one.
                player1Left = false;
                player1Right = false;
                player1Up = false;
                player1Down = false;
                player2Left = false;
                player2Right = false;
                player2Up = false;
                player2Down = false;

                // At least one player still has a life, so the level at the head of the list is
                // loaded; otherwise the failure screen is shown.
                if (playerLives.Sum() > 0)
                {
                    string filename = filenameList[0];
                    try
                    {
                        // Loading resets timerStep to 0, so the first move of a new level comes
                        // after 24 animation ticks.
                        level = new Level(filename, levelNumber, usePolygogs);
                        timerStep = 0;
                        loadLevel = false;

                        // remove players with no lives - so they show straight away at right
                        foreach(Thing t in level.ThingList)
                        {
                            // A player with no lives left loses their peep: it becomes "nothing"
                            // and is moved off the grid to column -1.
                            if (t.Type == "peep")
                            {
                                int n = int.Parse(t.Info) - 1;
                                if (playerLives[n] == 0)
                                {
                                    t.Type = "nothing";
                                    t.M = -1;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // A Level that cannot be built ends the program after reporting the file
                        // name.
                        timer1.Enabled = false;
                        MessageBox.Show("Failed to load file " + filename, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        // No level is there to go on with, so the tick ends here.
                        return;
                    }

                    // check music level
                    int awakeMonsters = 0;
                    // A level that starts with two or more awake monsters uses track 2, otherwise
                    // track 1; any fade in progress is dropped.
                    foreach (Thing t in level.ThingList)
                    {
                        if (t.Type == "monster" & !t.Asleep) awakeMonsters++;
                    }
                    if (awakeMonsters <= 1)
                        musicLevel = 1;
                    else
                        musicLevel = 2;
                    musicFading = false;
                }
                else // no lives left
                {
                    // Failure screen
                    Finish("failed.bmp");

                    // display result
                    Setup();
                    // As after the completed screen, the next tick loads the game Setup chose.
                    return;
                }
            }

            // normal level processing
            timerStep++;
            // timerStep wraps from 25 to 0, and the move step happens on that 0.
            if (timerStep == steps)
                timerStep = 0;
            progress = (float)timerStep / steps;
            // Move step: what was animated over the last 25 ticks is committed, then new movement
            // (U, V) is worked out for the next 25.
            if (timerStep == 0)
            {
                // Reset object placeholders
                Thing peep = new Thing();
                // If a player has no peep on the board this move, the matching fresh Thing is left
                // in place of it for the pairwise peep rules below.
                Thing peep2 = new Thing();

                // Giveup with escape
                if (giveup)
                {
                    // A Yes marks every peep as dead, so each loses a life in the loop below, and
                    // a player whose peep already exited loses a life here; since exited peeps
                    // still count in exitedCount below, the level then counts as passed.
                    DialogResult response = MessageBox.Show("Give up this level; are you sure?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (response == DialogResult.Yes)
                    {
                        foreach (Thing t in level.ThingList)
                        {
                            if (t.Type == "peep")
                            {
                                t.Alive = false;
                            }
                            if (t.Type == "exited")
                            {
                                int x = int.Parse(t.Info) - 1;
                                if (playerLives[x] > 0)
                                    playerLives[x]--;
                            }
                        }
                    }
                    giveup = false;
                }

                // Count monsters to determine if music level changes
                int monsterCount = 0;

                // For each thing: commit last move, remove the dead, count down timers, then set
                // the new U and V for peeps and monsters and handle what peeps landed on.
                foreach (Thing t in level.ThingList)
                {
                    t.Falling = false;

                    // The U and V set on the previous move step take effect here, so the cell the
                    // thing was sliding to becomes its cell.
                    t.M += t.U;
                    t.N += t.V;

                    // Dead peeps lose a life (never below 0) and go off grid; dead monsters become
                    // "nothing" but keep their cell; dead light platforms and light supports go
                    // off grid.
                    if (!t.Alive && t.Type != "nothing")
                    {
                        if (t.Type == "peep")
                        {
                            int x = int.Parse(t.Info) - 1;
                            if (playerLives[x] > 0)
                                playerLives[x]--;
                            t.Type = "nothing";
                            t.M = -1;
                        }
                        else if (t.Type == "monster")
                        {
                            t.Type = "nothing";
                        }
                        else if (t.Type == "light_platform" | t.Type == "light_support")
                        {
                            t.Type = "nothing";
                            t.M = -1;
                        }
                    }

                    // Power and lightning charges last a number of move steps; a pill sets them to
                    // 45, so they run out after 45 moves.
                    if (t.Power > 0) t.Power -= 1;
                    if (t.LightningAvailable > 0) t.LightningAvailable -= 1;

                    // Lightning flags are cleared every move step, so a bolt is drawn only during
                    // the move after it struck.
                    t.LightningNow = false;
                    t.LightningTarget = false;

                    // Horizontal keys win over vertical ones: up or down only counts when left and
                    // right give no movement, and no move leaves the grid; e.g. left and up held
                    // gives U = -1, V = 0.
                    if (t.Type == "peep" && t.Info == "1")
                    {
                        t.U = 0;
                        t.V = 0;
                        if (player1Left && t.M > 0)
                        {
                            t.U -= 1;
                        }
                        if (player1Right && t.M < level.MSize - 1)
                        {
                            t.U += 1;
                        }
                        if (player1Up && t.N > 0 && t.U == 0)
                        {
                            t.V -= 1;
                        }
                        if (player1Down && t.N < level.NSize - 1 && t.U == 0)
                        {
                            t.V += 1;
                        }
                        // Keeps player 1's peep for the pairwise rules after this loop.
                        peep = t;
                    }
                    if (t.Type == "peep" && t.Info == "2")
                    {
                        t.U = 0;
                        t.V = 0;
                        if (player2Left && t.M > 0)
                        {
                            t.U -= 1;
                        }
                        if (player2Right && t.M < level.MSize - 1)
                        {
                            t.U += 1;
                        }
                        if (player2Up && t.N > 0 && t.U == 0)
                        {
                            t.V -= 1;
                        }
                        if (player2Down && t.N < level.NSize - 1 && t.U == 0)
                        {
                            t.V += 1;
                        }
                        peep2 = t;
                    }
                    // Counted so the music can drop back to track 1 once no monsters remain.
                    if (t.Type == "monster")
                    {
                        monsterCount++;

                        // wake monster if peep nearby
                        if (t.Asleep)
                        {
                            // A peep in any of the eight surrounding cells, or the same cell,
                            // wakes the monster, raising musicLevel by one for each such peep.
                            foreach (Thing p in level.ThingList)
                            {
                                if (p.Type == "peep" && Math.Abs(p.M - t.M) <= 1 & Math.Abs(p.N - t.N) <= 1)
                                {
                                    t.Asleep = false;
                                    musicLevel++;
                                }
                            }
                        }

                        // process monster if awake
                        if (!t.Asleep)
                        {
                            // Info "3": Data1 holds the direction, -1 or 1; it reverses when the
                            // cell ahead is anything but '.'.
                            if (t.Info == "3") // horizontally moving monster
                            {
                                if (level.Cells[t.M + t.Data1, t.N].Type != '.')
                                {
                                    t.Data1 = -t.Data1;
                                }
                                t.U = t.Data1;
                                t.V = 0;                                   
                            }
                            else if ("45".Contains(t.Info)) // horizontally moving monster, on top of pillar 4 up or 5 down
                            {
                                // As type 3, but both '.' and '=' cells count as passable.
                                if (!".=".Contains(level.Cells[t.M + t.Data1, t.N].Type))
                                {
                                    t.Data1 = -t.Data1;
                                }
                                t.U = t.Data1;
                                t.V = 0;
                            }
                            else if (t.Info == "6") // monster moving clockwise in square
                            {
                                // Info "6": direction (Data1, Data2) turns to (Data2, -Data1) when
                                // the cell ahead is blocked, i.e. (1,0) to (0,-1) to (-1,0) to
                                // (0,1); it also turns when heading up into a '.' cell.
                                if (!".=".Contains(level.Cells[t.M + t.Data1, t.N + t.Data2].Type))
                                {
                                    int z = t.Data1;
                                    t.Data1 = t.Data2;
                                    t.Data2 = -z;
                                }
                                if (t.Data2 == -1 & level.Cells[t.M + t.Data1, t.N + t.Data2].Type == '.')
                                {
                                    int z = t.Data1;
                                    t.Data1 = t.Data2;
                                    t.Data2 = -z;
                                }
                                t.U = t.Data1;
                                t.V = t.Data2;
                            }
                            else if (t.Info == "7") // horizontal monster with gravity
                            {
                                // Info "7": heads towards a peep on the same row, stands still
                                // when none is there, and stops when the cell ahead is not '.' or
                                // '='.
                                t.U = 0;
                                foreach (Thing p in level.ThingList)
                                {
                                    if (p.Type == "peep" && p.N == t.N)
                                    {
                                        if (p.M > t.M)
                                        {
                                            t.U = 1;
                                        }
                                        else if (p.M < t.M)
                                        {
                                            t.U = -1;
                                        }
                                    }
                                }
                                if (!".=".Contains(level.Cells[t.M + t.U, t.N + t.V].Type))
                                {
                                    t.U = 0;
                                }
                            }

                            // monster bounces off room boundaries
                            if (t.M + t.U == 0 || t.M + t.U == level.MSize - 1)
                            {
                                t.U = 0;
                            }
                            if (t.N + t.V == 0 || t.N + t.V == level.NSize - 1)
                            {
                                t.V = 0;
                            }

                            // monster bounces off room items
                            if (!".=".Contains(level.Cells[t.M + t.U, t.N + t.V].Type))
                            {
                                t.U = 0;
                                t.V = 0;
                            }
                            
                            // monster initiates falling
                            if (level.Cells[t.M, t.N + 1].Type == '.')
                            {
                                t.U = 0;
                                t.V = 1;
                                t.Falling = true;
                            }
                        }
                    }

                    // Positions were committed above, so a thing sharing the peep's cell has just
                    // been reached by it.
                    if (t.Type == "peep")
                    {
                        foreach (Thing o in level.ThingList)
                        {
                            if (o.Type == "pill" && o.M == t.M & o.N == t.N)
                            {
                                // A pill's Info is an operator char then a number, e.g. "+3" or
                                // "/2"; the peep's own number in Data1 must stay between 0 and 99,
                                // and a result outside that range kills it and resets Data1 to 0.
                                char op = o.Info[0];
                                if (op == '+')
                                {
                                    t.Data1 = t.Data1 + int.Parse(o.Info.Substring(1));
                                    // E.g. 97 with "+5" gives 102, which is above 99, so the peep
                                    // dies.
                                    if (t.Data1 > 99)
                                    {
                                        t.Data1 = 0;
                                        t.Alive = false;
                                        if (useSound) soundPlayerDie.Play();
                                    }
                                    else
                                    {
                                        if (useSound)
                                        {
                                            // The new number is spoken if there is a sound for it
                                            // (0 to 25); larger numbers play the big number sound.
                                            if (t.Data1 < soundPlayerNumber.Length)
                                                soundPlayerNumber[t.Data1].Play();
                                            else
                                                soundPlayerBigNumber.Play();
                                        }
                                    }
                                }
                                else if (op == '-')
                                {
                                    t.Data1 = t.Data1 - int.Parse(o.Info.Substring(1));
                                    if (t.Data1 < 0)
                                    {
                                        t.Data1 = 0;
                                        t.Alive = false;
                                        if (useSound) soundPlayerDie.Play();
                                    }
                                    else
                                    {
                                        if (useSound)
                                        {
                                            if (t.Data1 < soundPlayerNumber.Length)
                                                soundPlayerNumber[t.Data1].Play();
                                            else
                                                soundPlayerBigNumber.Play();
                                        }
                                    }
                                }
                                else if (op == '*')
                                {
                                    t.Data1 = t.Data1 * int.Parse(o.Info.Substring(1));
                                    if (t.Data1 > 99)
                                    {
                                        t.Data1 = 0;
                                        t.Alive = false;
                                        if (useSound) soundPlayerDie.Play();
                                    }
                                    else
                                    {
                                        if (useSound)
                                        {
                                            if (t.Data1 < soundPlayerNumber.Length)
                                                soundPlayerNumber[t.Data1].Play();
                                            else
                                                soundPlayerBigNumber.Play();
                                        }
                                    }
                                }
                                else if (op == '/')
                                {
                                    // Only a whole result keeps the peep alive: 12 with "/4" gives
                                    // 3, while 7 with "/2" gives 3.5 and the peep dies.
                                    float r = (float)t.Data1 / float.Parse(o.Info.Substring(1));
                                    if ((int)r == r)
                                    {
                                        t.Data1 = (int)r;
                                        if (useSound)
                                        {
                                            if (t.Data1 < soundPlayerNumber.Length)
                                                soundPlayerNumber[t.Data1].Play();
                                            else
                                                soundPlayerBigNumber.Play();
                                        }

                                    }
                                    else
                                    {
                                        t.Data1 = 0;
                                        t.Alive = false;
                                        if (useSound) soundPlayerDie.Play();
                                    }
                                }
                                // Any pill the peep reaches is used up and moved off grid,
                                // whatever its operator.
                                o.Type = "nothing";
                                o.M = -1;
                            }
                            if (o.Type == "heart" && o.M == t.M && o.N == t.N)
                            {
                                int x = int.Parse(t.Info) - 1;
                                // A heart adds one life, up to maxLives, and is used up.
                                if (playerLives[x] < maxLives)
                                    playerLives[x]++;
                                o.Type = "nothing";
                                o.M = -1;
                                if (useSound) soundPlayerUsePill.Play();
                            }
                            if (o.Type == "power" && o.M == t.M && o.N == t.N)
                            {
                                // Power protects the peep from monster contact for the next 45
                                // move steps.
                                t.Power = 45;
                                o.Type = "nothing";
                                o.M = -1;
                                if (useSound) soundPlayerUsePill.Play();
                            }
                            if (o.Type == "lightning" && o.M == t.M && o.N == t.N)
                            {
                                // A lightning pill charges the peep for 45 move steps; the strike
                                // itself happens in the lightning pass after this loop.
                                t.LightningAvailable = 45;
                                o.Type = "nothing";
                                o.M = -1;
                                if (useSound) soundPlayerUsePill.Play();
                                musicLevel++;
                            }
                            if (o.Type == "door" && t.M == o.M && t.N == o.N)
                            {
                                // An exited peep no longer counts as "peep", so it stops moving
                                // and is counted in exitedCount.
                                t.Type = "exited";
                                if (useSound) soundPlayerExitDoor.Play();
                            }
                            // Sharing a cell with a monster kills the peep unless its Power is
                            // still running.
                            if (o.Type == "monster" && t.M == o.M && t.N == o.N && t.Power == 0)
                            {
                                t.Alive = false;
                                if (useSound) soundPlayerDie.Play();
                                musicLevel++;
                            }
                            if ((o.Type == "support" | o.Type == "light_support") && t.M == o.M && t.N == o.N)
                            {
                                // Stepping onto a support removes it; it keeps its cell but no
                                // longer takes part as a support.
                                o.Type = "nothing";
                                if (useSound) soundPlayerRemovePillar.Play();
                            }
                            // Data1 of -1 means the lever is unused; pulling it sets 1, so it
                            // works only once, and every thing directly below starts to fall.
                            if (o.Type == "lever" && t.M == o.M && t.N == o.N && o.Data1 == -1)
                            {
                                o.Data1 = 1;
                                if (useSound) soundPlayerUseLever.Play();
                                // change any under it into support, i.e remove block
                                foreach (Thing under in level.ThingList)
                                {
                                    if (under.M == o.M && under.N == o.N + 1)
                                    {
                                        under.V = 1; // initiate falling
                                    }
                                }
                            }


                        }
                    }

                    if (t.Type == "light_platform")
                    {
                        // Data1 runs 0 (idle), 1 (loaded), 2 (gone): one move step after something
                        // heavy stands on it, the platform dies and its cell becomes empty room
                        // '.'; it is moved off grid on the next move step.
                        if (t.Data1 == 1)
                        {
                            t.Data1 = 2;
                            t.Alive = false;
                            level.Cells[t.M, t.N].Type = '.';
                        }
                        else if (t.Data1 == 0)
                        {
                            // Anything in the cell above except light supports and light platforms
                            // loads the platform.
                            foreach (Thing s in level.ThingList)
                            {
                                if (s.M == t.M & s.N == t.N - 1 & s.Type != "light_support" & s.Type != "light_platform")
                                {
                                    t.Data1 = 1;
                                }
                            }
                        }
                    }

                }
                // Dead monsters were turned into "nothing" before being counted, so this happens
                // on the same move step as the last monster dies.
                if (monsterCount == 0) // reset music level if no monsters left
                    musicLevel = 1;

                // carry player standing on other player's head
                if (peep2.Type == "peep" && peep.M == peep2.M & peep.N == peep2.N - 1 & !player1Left & !player1Right & !player1Up & !player1Down & level.Cells[peep2.M + peep2.U, peep2.N + peep2.V].Type != '>')
                {
                    peep.U = peep2.U;
                    peep.V = 0;
                }
                // Same rule with the players swapped.
                if (peep.Type == "peep" && peep2.M == peep.M & peep2.N == peep.N - 1 & !player2Left & !player2Right & !player2Up & !player2Down & level.Cells[peep.M + peep.U, peep.N + peep.V].Type != '>')
                {
                    peep2.U = peep.U;
                    peep2.V = 0;
                }

                // peeps cannot enter wrong level
                if (peep.Type == "peep" && level.Cells[peep.M + peep.U, peep.N + peep.V].Type == '#')
                {
                    peep.U = 0;
                    peep.V = 0;
                }
                if (peep2.Type == "peep" && level.Cells[peep2.M + peep2.U, peep2.N + peep2.V].Type == '#')
                {
                    peep2.U = 0;
                    peep2.V = 0;
                }
                // A peep may only step onto a '>' cell when its number equals the level number,
                // e.g. a peep holding 3 on level 3.
                if (peep.Type == "peep" && peep.Data1 != levelNumber && level.Cells[peep.M + peep.U, peep.N + peep.V].Type == '>')
                {
                    peep.U = 0;
                    peep.V = 0;
                }
                if (peep2.Type == "peep" && peep2.Data1 != levelNumber && level.Cells[peep2.M + peep2.U, peep2.N + peep2.V].Type == '>')
                {
                    peep2.U = 0;
                    peep2.V = 0;
                }

                // cannot walk into monster
                foreach (Thing t in level.ThingList)
                {
                    // A peep stops when a monster is moving into the peep's cell while the peep
                    // moves the opposite way, or when both are heading for the same cell.
                    if (t.Type == "monster")
                    {
                        if (peep.M == t.M + t.U & peep.N == t.N + t.V & peep.U == -t.U & peep.V == -t.V)
                        {
                            peep.U = 0;
                            peep.V = 0;
                        }
                        if (peep2.M == t.M + t.U & peep2.N == t.N + t.V & peep2.U == -t.U & peep2.V == -t.V)
                        {
                            peep2.U = 0;
                            peep2.V = 0;
                        }
                        if (peep.M + peep.U == t.M + t.U & peep.N + peep.V == t.N + t.V)
                        {
                            peep.U = 0;
                            peep.V = 0;
                        }
                        if (peep2.M + peep2.U == t.M + t.U & peep2.N + peep2.V == t.N + t.V)
                        {
                            peep2.U = 0;
                            peep2.V = 0;
                        }
                    }
                }

                // peeps cannot go up if there is a floor tile/pill etc over them
                if (peep.Type == "peep" && peep.N > 0 && peep.V == -1 && ((level.Cells[peep.M, peep.N].Type == '.' || level.Cells[peep.M, peep.N - 1].Type == '.')))
                {
                    peep.V = 0;
                }
                if (peep2.Type == "peep" && peep2.N > 0 && peep2.V == -1 && ((level.Cells[peep2.M, peep2.N].Type == '.' || level.Cells[peep2.M, peep2.N - 1].Type == '.')))
                {
                    peep2.V = 0;
                }
                // A peep already in the top row can never move up.
                if (peep.Type == "peep" && peep.N == 0 && peep.V == -1)
                {
                    peep.V = 0;
                }
                if (peep2.Type == "peep" && peep2.N == 0 && peep2.V == -1)
                {
                    peep2.V = 0;
                }


                // peeps fall unless they are on top of another peep
                if (peep.Type == "peep" && level.Cells[peep.M, peep.N].Type == '.' && level.Cells[peep.M, peep.N + 1].Type == '.' & !(peep.M == peep2.M & peep.N == peep2.N - 1))
                {
                    peep.U = 0;
                    peep.V = 1;
                    peep.Falling = true;
                }
                if (peep2.Type == "peep" && level.Cells[peep2.M, peep2.N].Type == '.' && level.Cells[peep2.M, peep2.N + 1].Type == '.' & !(peep2.M == peep.M & peep2.N == peep.N - 1))
                {
                    peep2.U = 0;
                    peep2.V = 1;
                    peep2.Falling = true;
                }

                // stop peeps bumping into each other
                if (peep.M + peep.U == peep2.M + peep2.U && peep.N + peep.V == peep2.N + peep2.V)
                {
                    peep.U = 0;
                    peep.V = 0;
                    peep.Falling = false;
                }
                if (peep.M == peep2.M + peep2.U & peep.N == peep2.N + peep2.V & peep.U == -peep2.U & peep.V == -peep2.V)
                {
                    peep.U = 0;
                    peep.V = 0;
                    peep.Falling = false;
                }
                if (peep2.M + peep2.U == peep.M + peep.U && peep2.N + peep2.V == peep.N + peep.V)
                {
                    peep2.U = 0;
                    peep2.V = 0;
                    peep2.Falling = false;
                }
                if (peep2.M == peep.M + peep.U & peep2.N == peep.N + peep.V & peep.U == -peep2.U & peep.V == -peep2.V)
                {
                    peep2.U = 0;
                    peep2.V = 0;
                    peep2.Falling = false;
                }

                // peeps cannot walk into or under block
                // this cannot be part of object movement above, as block may be walked into before it has moved
                foreach (Thing t in level.ThingList)
                {
                    // A peep stops rather than enter a cell holding a block or light platform.
                    if (t.Type == "block" | t.Type == "light_platform")
                    {
                        if (peep.Type == "peep" && peep.M + peep.U == t.M && peep.N + peep.V == t.N)
                        {
                            peep.U = 0;
                            peep.V = 0;
                            peep.Falling = false;
                        }
                        if (peep2.Type == "peep" && peep2.M + peep2.U == t.M && peep2.N + peep2.V == t.N)
                        {
                            peep2.U = 0;
                            peep2.V = 0;
                            peep2.Falling = false;
                        }
                    }
                }

                // process supports (pillars) and blocks
                foreach (Thing t in level.ThingList)
                {
                    if (t.Type == "support" | t.Type == "block")
                    {
                        // Supports and blocks fall by default each move step; they stop on a '#'
                        // cell, on a peep, support, light support or block directly below, or
                        // above the cell a peep is moving into.
                        bool wasMoving = (t.V == 1);
                        t.U = 0;
                        t.V = 1;
                        if (level.Cells[t.M, t.N + 1].Type == '#')
                        {
                            t.V = 0;
                            // prevent sound playing when pillars get taken away
                            if (useSound & wasMoving & t.Type == "block") soundPlayerBlockFall.Play();
                        }
                        else
                        {
                            foreach (Thing q in level.ThingList)
                            {
                                if ((q.Type == "peep" | q.Type == "support" | q.Type == "light_support" | q.Type == "block") && t.M == q.M && t.N == q.N - 1)
                                {
                                    t.V = 0;
                                    if (useSound & wasMoving & t.Type == "block") soundPlayerBlockFall.Play();
                                }
                                if (q.Type == "peep" && t.M == q.M + q.U && t.N == q.N + q.V - 1)
                                {
                                    t.V = 0;
                                }
                            }
                        }
                    }
                    else if (t.Type == "light_support")
                    {
                        // Data1 = 1 means nothing holds this light support up; it is then marked
                        // dead and removed on the next move step.
                        t.Data1 = 1;
                        if (level.Cells[t.M, t.N + 1].Type == '#')
                        {
                            t.Data1 = 0;
                        }
                        foreach (Thing q in level.ThingList)
                        {
                            if ((q.Type == "peep" | q.Type == "support" | q.Type == "light_support" | q.Type == "light_platform" | q.Type == "block") && t.M == q.M && t.N == q.N - 1)
                            {
                                t.Data1 = 0;
                            }
                        }
                        if (t.Data1 == 1)
                        {
                            t.Alive = false;
                        }
                    }
                    else if (t.Type == "monster" && t.Info == "0" && !t.Falling)
                    {
                        // simple-but-thick monster moves on top of blocks and towards peeps.
                        t.U = 0;
                        t.V = 0;
                        // Type "0" monster steps onto an adjacent peep's current cell when that
                        // peep is moving somewhere other than into the monster; player 2 is
                        // checked last, so it wins when both qualify.
                        if (peep.Type == "peep" && Math.Abs(t.M - peep.M) + Math.Abs(t.N - peep.N) == 1 && !(peep.U == 0 && peep.V == 0) && !(peep.M + peep.U == t.M && peep.N + peep.V == t.N))
                        {
                            t.U = peep.M - t.M;
                            t.V = peep.N - t.N;
                        }
                        if (peep2.Type == "peep" && Math.Abs(t.M - peep2.M) + Math.Abs(t.N - peep2.N) == 1 && !(peep2.U == 0 && peep2.V == 0) && !(peep2.M + peep2.U == t.M && peep2.N + peep2.V == t.N))
                        {
                            t.U = peep2.M - t.M;
                            t.V = peep2.N - t.N;
                        }
                    }
                    if (t.Type == "block")
                    {
                        // A resting block makes its cell floor '#', so peeps, pills and other
                        // blocks treat it as solid; a moving block leaves empty room '.' behind
                        // it.
                        if (t.U == 0 & t.V == 0)
                        {
                            level.Cells[t.M, t.N].Type = '#'; // convert to floor
                        }
                        else
                        {
                            level.Cells[t.M, t.N].Type = '.'; // convert to empty room
                        }
                    }
                    // Pills and similar items stop moving when their next cell down is '#'.
                    if ((t.Type == "pill" | t.Type == "power" | t.Type == "lightning" | t.Type == "heart") && level.Cells[t.M, t.N + t.V].Type == '#')
                    {
                        t.V = 0; // get pills stuck on blocks
                    }
                }

                // lightning processing
                foreach (Thing q in level.ThingList)
                {
                    // Each charged peep strikes the nearest monster not already hit this step, if
                    // its squared distance is below 10: an offset of (3, 0) gives 9 and is hit,
                    // (3, 1) gives 10 and is not.
                    if (q.Type == "peep" & q.LightningAvailable > 0)
                    {
                        Thing closestThing = null;
                        float closestDistance2 = 1e6f;
                        foreach (Thing t in level.ThingList)
                        {
                            if (t.Type == "monster" & !t.LightningTarget)
                            {
                                float distance2 = (q.M - t.M) * (q.M - t.M) + (q.N - t.N) * (q.N - t.N);
                                if (distance2 < closestDistance2)
                                {
                                    closestThing = t;
                                    closestDistance2 = distance2;
                                }
                            }
                        }
                        if (closestThing != null && closestDistance2 < 10)
                        {
                            // The charge is spent, and LightningTarget stops the other peep
                            // striking the same monster in this step.
                            q.LightningAvailable = 0;
                            closestThing.Alive = false;
                            q.LightningNow = true;
                            q.LightningThing = closestThing;
                            closestThing.LightningTarget = true;
                            if (useSound) soundPlayerElectricity.Play();
                        }
                    }
                }
            }

            // count total and exited peeps
            int peepCount = 0;
            int exitedCount = 0;
            // Counted every tick, not only on move steps, so the level ends as soon as no "peep"
            // is left.
            foreach (Thing t in level.ThingList)
            {
                if (t.Type == "peep") peepCount++;
                if (t.Type == "exited") exitedCount++;
            }
            // if all peeps are gone exited from this level
            if (peepCount == 0)
            {
                // Music level 0 makes ControlMusic stop the track.
                musicLevel = 0;
                ControlMusic();

                if (playMode == "test")
                {
                    // turn off timer to prevent sound while message box is showing
                    timer1.Enabled = false;
                    // test mode - if we are reloading a level being built, then just inform the user it has been completed.
                    string s = filenameList[0];
                    // In test mode the entry is "levels/" plus the chosen name, so stripping
                    // ".dat" and the 7-char prefix leaves the bare level name.
                    if (s.Contains(".dat")) s = s.Substring(0, s.IndexOf(".dat"));
                    if (s.Substring(0,7).Contains("levels/")) s = s.Substring(7,s.Length-7);
                    MessageBox.Show("Test of "+s+" complete.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Setup();
                }

                else
                {

                    // remove level from list if any peeps exited - a peep might die just as she exits.
                    if (exitedCount > 0)
                    {
                        // If every peep died, the same level stays at the head of the list and is
                        // loaded again; with no lives left, the next load shows the failure
                        // screen.
                        filenameList.RemoveAt(0);
                        levelNumber++;
                    }

                    // if no more levels then game is finished
                    if (filenameList.Count == 0)
                    {
                        // Game won; Setup then starts a new game, which enables the timer again,
                        // so the tick returns here without doing so.
                        timer1.Enabled = false;
                        if (useSound) soundPlayerWin.Play();

                        // Congratulations screen
                        this.Finish("completed.bmp");

                        // display result
                        this.Setup();
                        return;
                    }
                    // The next tick loads the next level, or the same one again.
                    loadLevel = true;
                }
            }

            // Repaints every tick, so things slide smoothly as progress changes.
            pictureBox1.Invalidate();

            // The following calls need to be made every tick to reflect changes whilst playing
            ControlMusic();

            timer1.Enabled = true;
        }

        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing one direction clears its opposite, so at most one of left/right and one of
            // up/down is set per player; the form sees these keys first because KeyPreview is on.
            if (e.KeyCode == Keys.X)
            {
                player1Left = true;
                player1Right = false;
            }
            else if (e.KeyCode == Keys.C)
            {
                player1Right = true;
                player1Left = false;
            }
            else if (e.KeyCode == Keys.A)
            {
                player1Up = true;
                player1Down = false;
            }
            else if (e.KeyCode == Keys.Z)
            {
                player1Down = true;
                player1Up = false;
            }
            if (e.KeyCode == Keys.Oemcomma)
            {
                player2Left = true;
                player2Right = false;
            }
            else if (e.KeyCode == Keys.OemPeriod)
            {
                player2Right = true;
                player2Left = false;
            }
            else if (e.KeyCode == Keys.J)
            {
                player2Up = true;
                player2Down = false;
            }
            else if (e.KeyCode == Keys.M)
            {
                player2Down = true;
                player2Up = false;
            }
            if (e.KeyCode == Keys.Escape)
            {
                giveup = true;
            }
        }

        /// <summary>
        /// Releasing a key clears only its own direction.
        /// </summary>
        private void FormMain_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.X)
            {
                player1Left = false;
            }
            else if (e.KeyCode == Keys.C)
            {
                player1Right = false;
            }
            else if (e.KeyCode == Keys.A)
            {
                player1Up = false;
            }
            else if (e.KeyCode == Keys.Z)
            {
                player1Down = false;
            }
            if (e.KeyCode == Keys.Oemcomma)
            {
                player2Left = false;
            }
            else if (e.KeyCode == Keys.OemPeriod)
            {
                player2Right = false;
            }
            else if (e.KeyCode == Keys.J)
            {
                player2Up = false;
            }
            else if (e.KeyCode == Keys.M)
            {
                player2Down = false;
            }
        }

        /// <summary>
        /// Shows the options dialog modally and reads back the options and Filename: null starts a
        /// quest of random levels, an empty string returns without starting anything, and any other
        /// name starts a test of that single level.
        /// </summary>
        public void Setup()
        {
            // User selects level to start, or quit
            FormSetup formSetup = new FormSetup();
            formSetup.MainX = this.Left;
            formSetup.MainY = this.Top;
            formSetup.Text = this.Text + " Setup";
            formSetup.UsePolygogs = usePolygogs;
            formSetup.UseSound = useSound;
            formSetup.UseMusic = useMusic;
            formSetup.UseTimesDivide = useTimesDivide;
            formSetup.ShowDialog();
            string result = formSetup.Filename;
            usePolygogs = formSetup.UsePolygogs;
            useSound = formSetup.UseSound;
            useMusic = formSetup.UseMusic;
            useTimesDivide = formSetup.UseTimesDivide;
            formSetup.Dispose();

            // Music state is reset so ControlMusic starts track 1 for the new game.
            if (useMusic)
            {
                musicPlaying = 0;
                musicLevel = 1;
            }

            if (result == null)
            {
                // select random order of level locations from those available
                filenameList = new List<string>();
                bool loadLevels = true;
                int i = 0;
                while (loadLevels)
                {
                    i++;
                    // Level numbers are tried in order, e.g. "levels/level01*.dat", and the list
                    // ends at the first number with no usable file.
                    string stemFilter = "levels/level" + i.ToString("00") + "*.dat";
                    string[] fileList = Directory.GetFiles(Directory.GetCurrentDirectory(), stemFilter);

                    // use only locked (read-only) files - allows partial play through game
                    List<string> validFileList = new List<string>();
                    foreach (string f in fileList)
                    {
                        FileInfo fi = new FileInfo(f);
                        // Only read-only files are playable levels.
                        if (fi.IsReadOnly)
                        {
                            validFileList.Add(f);
                        }
                    }
                    fileList = validFileList.ToArray();

                    if (fileList.Count() > 0)
                    {
                        bool foundFile = false;
                        int j = 0;
                        // Draws are repeated until a file without '*' or '/' pills turns up. A
                        // refused file is not drawn again; with that option off, the game ends
                        // before a level number with no such file.
                        while (!foundFile && fileList.Count() > 0) // skip *-levels if user does not want times and divide levels
                        {
                            // One candidate is drawn at random; when '*' and '/' are turned off,
                            // the level is loaded to check for pills whose operator is '*' or '/',
                            // and a refused file is dropped from the candidates.
                            j = rnd.Next(fileList.Count());
                            foundFile = true;
                            if (!useTimesDivide)
                            {
                                Level testLevel = new Level(fileList[j], levelNumber, usePolygogs);
                                foreach (Thing t in testLevel.ThingList)
                                {
                                    if (t.Type == "pill" && "*/".Contains(t.Info[0]))
                                        foundFile = false;
                                }
                                if (!foundFile)
                                    fileList = fileList.Where((f, k) => k != j).ToArray();
                            }
                        }
                        if (foundFile)
                            filenameList.Add(fileList[j]);
                        else
                            loadLevels = false;
                    }
                    else
                    {
                        loadLevels = false;
                    }
                }
                // With no level 1 to play there is no game, so Setup shows again.
                if (filenameList.Count == 0)
                {
                    // With no level 1 to play there is no game, so Setup shows again.
                    Setup();
                    return;
                }
                levelNumber = 1;
                playMode = "quest";

                if (useSound)
                    soundPlayerHereWeGo.Play();
            }
            else
            {
                if (result == "") 
                    return;
                filenameList = new List<string>();
                filenameList.Add("levels/" + result);
                // Characters 5 and 6 of the name give the level number, e.g. "level07b.dat" gives
                // 7.
                levelNumber = int.Parse(result.Substring(5, 2));
                playMode = "test";
            }

            // Starting any game restores both players' lives, and the first tick loads the first
            // level.
            playerLives = new int[] { startLives, startLives };
            loadLevel = true;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Shows the end screen for the given bitmap file modally, placed using the main form's
        /// position.
        /// </summary>
        public void Finish(string filename)
        {
            // Show finish screen
            FormFinish formFinish = new FormFinish();
            formFinish.Filename = filename;
            formFinish.MainX = this.Left;
            formFinish.MainY = this.Top;
            formFinish.Text = this.Text + " Finish";
            formFinish.ShowDialog();
            formFinish.Dispose();
        }

        /// <summary>
        /// Called every tick: when musicLevel differs from the track playing, the current track
        /// fades out over about 100 ticks and the wanted track then starts at its own volume.
        /// </summary>
        public void ControlMusic()
        {
            // Music off, or level 0, stops any track and forgets which one was playing.
            if (!useMusic | musicLevel == 0)
            {
                if (WMPmusic.playState  == WMPLib.WMPPlayState.wmppsPlaying) WMPmusic.Ctlcontrols.stop();
                musicPlaying = 0;
                return;
            }

            // musicLevel can rise past the number of tracks through monsters and pills; it is
            // capped at 3 here.
            if (musicLevel > musicVolume.Length) musicLevel = musicVolume.Length;

            if (musicPlaying != musicLevel)
            {
                if (WMPmusic.playState == WMPLib.WMPPlayState.wmppsPlaying)
                {
                    if (!musicFading)
                    {
                        musicFading = true;
                        musicFade = 1.0f;
                    }
                    else
                    {
                        // E.g. fading track 2 (volume 50): after 40 more ticks musicFade is 0.6
                        // and the volume is 30; once it reaches 0 the track stops.
                        musicFade = musicFade - 0.01f;
                        if (musicFade > 0)
                        {
                            WMPmusic.settings.volume = (int)(musicVolume[musicPlaying - 1] * musicFade);
                        }
                        else
                        {
                            WMPmusic.Ctlcontrols.stop();
                            musicFading = false;
                        }
                    }
                }
                else
                {
                    // Reached once nothing is playing: the file name follows the track number,
                    // e.g. numtastrophy2.wav for level 2.
                    WMPmusic.settings.volume = musicVolume[musicLevel - 1];
                    string filename = "sounds\\numtastrophy" + musicLevel.ToString("0") + ".wav";
                    WMPmusic.URL = filename;
                    WMPmusic.Ctlcontrols.play();
                    musicPlaying = musicLevel;
                }
            }
        }

        /// <summary>
        /// Any media player error ends the program after a message.
        /// </summary>
        private void WMPmusic_MediaError(object sender, AxWMPLib._WMPOCXEvents_MediaErrorEvent e)
        {
            MessageBox.Show("Windows Media Player error.", "NumberPeeps");
            Application.Exit();
        }
    }
}
