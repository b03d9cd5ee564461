/*
 * Drives the level editor through its private mouse and button handlers, as a player would, and
 * checks the levels it builds, saves, renumbers, resizes and copies. Each test runs in a Game
 * scratch folder and opens the editor modally, so its actions run from a WhenShown callback once
 * the window shows, and every message box is answered by an Answer queued before the action that
 * raises it. Grid squares become pixel positions through the size the editor last painted with.
 * Pieces and Rows turn a level into text so whole states compare as strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NumberPeeps.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// A mouse event at the middle of a grid square, as the editor last painted it.
        /// </summary>
        static MouseEventArgs At(Form editor, int m, int n, MouseButtons button)
        {
            // Painting first makes squareSize match the current grid; after a resize a stale size
            // would send the event to the wrong square.
            Game.Get<PictureBox>(editor, "pictureBox1").Refresh();
            float size = Game.Get<float>(editor, "squareSize");
            // With a square size of 20, square (2, 1) becomes pixel (50, 30).
            return new MouseEventArgs(button, 1, (int)((m + 0.5f) * size), (int)((n + 0.5f) * size), 0);
        }

        static void Mouse(Form editor, string handler, int m, int n, MouseButtons button = MouseButtons.Left)
        {
            Game.Call(editor, "pictureBox1_Mouse" + handler, null, At(editor, m, n, button));
        }

        /// <summary>
        /// Drags a piece from the menu beside the grid onto a grid square.
        /// </summary>
        static void Drag(Form editor, int menuIndex, int m, int n)
        {
            // The piece menu starts one column past the grid and is three columns wide: with MSize
            // 10, menu index 14 is column 11 + 2 = 13, row 14 / 3 = 4.
            int menuColumn = Game.Get<Level>(editor, "editLevel").MSize + 1 + menuIndex % 3;
            Mouse(editor, "Down", menuColumn, menuIndex / 3);
            Mouse(editor, "Move", m, n);
            Mouse(editor, "Up", m, n);
        }

        /// <summary>
        /// Sets the level number and the X and Y sizes, in that order, as a player types them.
        /// </summary>
        static void SetNumbers(Form editor, int number, int xSize, int ySize)
        {
            // Setting Value raises each control's ValueChanged event, as typing would.
            Game.Get<NumericUpDown>(editor, "numericUpDownLevel").Value = number;
            Game.Get<NumericUpDown>(editor, "numericUpDownXSize").Value = xSize;
            Game.Get<NumericUpDown>(editor, "numericUpDownYSize").Value = ySize;
        }

        static void NewLevel(Form editor, int number, int xSize, int ySize)
        {
            SetNumbers(editor, number, xSize, ySize);
            Game.Click(editor, "buttonNewLevel");
        }

        /// <summary>
        /// Saves through the save dialog into the levels folder, keeping the name and folder that
        /// the dialog proposed. Under a test host the program's own folder is the host's, so the
        /// dialog is first taken to the scratch folder's levels, as a player browses there.
        /// </summary>
        static void Save(Form editor, string file, List<string> proposed)
        {
            SaveFileDialog dialog = Game.Get<SaveFileDialog>(editor, "saveFileDialog1");
            Game.WhenShown("DialogForm", f =>
            {
                // Keeps the folder and name the dialog proposed before changing them; slashes are
                // unified so GetFileName takes the last folder name, e.g. levels/level04_.dat.
                proposed.Add(Path.GetFileName(dialog.InitialDirectory.Replace('\\', '/')) + "/" + dialog.FileName);
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                // Moving the dialog's private file view to the scratch levels folder has the same
                // effect as browsing there.
                object files = typeof(FileDialog).GetField("mwfFileView", flags).GetValue(dialog);
                files.GetType().GetMethod("ChangeDirectory", flags | BindingFlags.Public, null, new[] { typeof(object), typeof(string), typeof(string) }, null)
                    .Invoke(files, new object[] { null, Path.GetFullPath("levels"), null });
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = file;
                ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
            });
            // The callback is queued first because this click blocks while the save dialog is
            // open.
            Game.Click(editor, "buttonSaveLevel");
        }

        static string Pieces(Level level)
        {
            // Each piece reads as type, info, position and Data1, e.g. peep1@1,2=1, and sorting
            // makes the list order irrelevant.
            return string.Join(" ", level.ThingList.Select(t => t.Type + t.Info + "@" + t.M + "," + t.N + "=" + t.Data1).OrderBy(s => s));
        }

        static void Edit(System.Action<Form> actions)
        {
            using (FormEditLevel editor = new FormEditLevel())
            {
                // The callback must close the editor, or ShowDialog never returns and Game's
                // watchdog ends the run.
                Game.WhenShown("FormEditLevel", actions);
                editor.ShowDialog();
            }
        }

        [Fact]
        public void LevelBuiltInTheEditorIsSavedAndReadBackTheSame()
        {
            using (new Game())
            {
                List<string> messages = new List<string>();
                List<string> proposed = new List<string>();
                string built = null;
                Edit(editor =>
                {
                    NewLevel(editor, 4, 10, 5);
                    // A drag along the row opens it, from the rock the drag starts on.
                    Mouse(editor, "Down", 1, 1);
                    for (int m = 2; m <= 8; m++)
                        Mouse(editor, "Move", m, 1);
                    Mouse(editor, "Up", 8, 1);
                    Drag(editor, 0, 1, 1);
                    Drag(editor, 1, 8, 1);
                    Drag(editor, 0, 2, 1); // the one peep of player 1 moves
                    Drag(editor, 14, 3, 1);
                    Drag(editor, 8, 4, 1);
                    Drag(editor, 13, 5, 1);
                    Drag(editor, 15, 7, 1);

                    // The pill's value panel: times 3, refusing both ways to divide by zero on the way.
                    Mouse(editor, "Down", 10 + 1, 6, MouseButtons.Right);
                    Game.Click(editor, "button0");
                    Game.Answer(messages, "OK");
                    // Divide with 0 entered is the first refusal, answered by the Answer queued
                    // just before.
                    Game.Click(editor, "buttonDivide");
                    Game.Click(editor, "button3");
                    Game.Click(editor, "buttonDivide");
                    Game.Answer(messages, "OK");
                    // 0 typed after Divide raises the second refusal; the saved file's last line,
                    // a*3, shows the value that results.
                    Game.Click(editor, "button0");
                    Game.Click(editor, "buttonTimes");
                    Drag(editor, 18, 1, 1);
                    Mouse(editor, "Down", 6, 1, MouseButtons.Right);

                    Save(editor, "level04x.dat", proposed);
                    built = Pieces(Game.Get<Level>(editor, "editLevel"));
                    Game.Click(editor, "buttonExit");
                });

                Assert.Equal(Enumerable.Repeat("Yikes, don't divide by zero!", 2), messages);
                // The dialog proposed the levels folder and level04_.dat, yet the file is saved as
                // level04x.dat.
                Assert.Equal(new[] { "levels/level04_.dat" }, proposed);
                // One text line per grid row, then a line for the pill's value.
                Assert.Equal(new[] { "##########", "#a1=>/a+2#", "##########", "##########", "##########", "a*3" },
                    File.ReadAllLines("levels/level04x.dat"));
                // Reading the saved file back gives the same pieces as the editor held.
                Assert.Equal(built, Pieces(new Level("levels/level04x.dat", 4, true)));
            }
        }

        [Fact]
        public void WrongFileNameIsRefusedAndExitWarnsOfUnsavedChanges()
        {
            using (new Game())
            {
                List<string> messages = new List<string>();
                bool closed = false;
                Edit(editor =>
                {
                    NewLevel(editor, 1, 6, 4);
                    // A click on a square is enough to count as an unsaved change.
                    Mouse(editor, "Down", 2, 2);
                    Mouse(editor, "Up", 2, 2);
                    Game.Answer(messages, "OK");
                    Save(editor, "foo.dat", new List<string>());
                    // Cancel on the first exit warning keeps the editor open; OK on the second
                    // closes it with DialogResult OK.
                    Game.Answer(messages, "Cancel");
                    Game.Click(editor, "buttonExit");
                    Game.Answer(messages, "OK");
                    Game.Click(editor, "buttonExit");
                    closed = editor.DialogResult == DialogResult.OK;
                });

                // The refusal's line breaks are compared as the platform's own.
                Assert.Equal(new[] { "file name foo.dat\nis not of the form\nlevel01*.dat".Replace("\n", System.Environment.NewLine),
                    "Exit without saving changes?", "Exit without saving changes?" }, messages);
                Assert.False(File.Exists("levels/foo.dat"));
                Assert.True(closed);
            }
        }

        /// <summary>
        /// Loads a level through the editor's Choose level button and Choose Level.
        /// </summary>
        static void ChooseLevel(Form editor, string file)
        {
            Game.WhenShown("FormChooseLevel", c => Game.ClickLevel(c, file, MouseButtons.Left));
            Game.Click(editor, "buttonChooseLevel");
        }

        [Fact]
        public void LevelNumberRenumbersAndSizesCropOrExtend()
        {
            using (new Game())
            {
                string before = null, after = null, size = null, cancelled = null;
                Edit(editor =>
                {
                    ChooseLevel(editor, "level02b.dat");
                    Level level = Game.Get<Level>(editor, "editLevel");
                    before = Pieces(level);
                    // A selection cut off by the new size is dropped, and Clear does nothing.
                    Select(editor, 18, 6, 18, 6);
                    // In the expected pieces the peep's Data1 is one below the level number and
                    // the door's equals it: 1 and 2 at level 2, 4 and 5 at level 5, 0 and 1 after
                    // the reset to level 1.
                    SetNumbers(editor, 5, 10, 9);
                    Game.Click(editor, "buttonClear");
                    after = Pieces(level);
                    // The new bottom row is rock.
                    size = level.MSize + "x" + level.NSize + " " + new string(Enumerable.Range(0, level.MSize).Select(m => level.Cells[m, level.NSize - 1].Type).ToArray());
                    // Cancelling Choose Level resets the level number and sizes, the control with them.
                    Game.WhenShown("FormChooseLevel", c => c.Close());
                    Game.Click(editor, "buttonChooseLevel");
                    cancelled = Game.Get<NumericUpDown>(editor, "numericUpDownLevel").Value + " " + level.MSize + "x" + level.NSize + " " + Pieces(level);
                    Game.Click(editor, "buttonExit");
                });

                Assert.Equal("blockB@14,1=0 door>@9,5=2 lever/@16,2=-1 lever/@4,2=-1 peep1@1,2=1 peep2@18,2=1 pill+1@16,3=0 pill+1@4,3=0 supportI@14,2=0", before);
                // Cropping 20 by 15 to 10 by 9 keeps only pieces with m below 10 and n below 9, so
                // the door at (9, 5) stays and peep2 at (18, 2) goes.
                Assert.Equal("door>@9,5=5 lever/@4,2=-1 peep1@1,2=4 pill+1@4,3=0", after);
                Assert.Equal("10x9 ##########", size);
                // The sizes return to 20 by 15, but the cropped pieces stay gone.
                Assert.Equal("1 20x15 door>@9,5=1 lever/@4,2=-1 peep1@1,2=0 pill+1@4,3=0", cancelled);
            }
        }

        static string Rows(Level level, int m1, int n1, int width, int height)
        {
            // Joins rows n1 to n1 + height - 1 with /, each row being the cell types of columns m1
            // to m1 + width - 1.
            return string.Join("/", Enumerable.Range(n1, height).Select(n => new string(Enumerable.Range(m1, width).Select(m => level.Cells[m, n].Type).ToArray())));
        }

        /// <summary>
        /// Marks an area with Select Area, after a press and release below the grid that marks
        /// nothing and leaves Clear, Fill and Copy doing nothing.
        /// </summary>
        static void Select(Form editor, int m1, int n1, int m2, int n2)
        {
            Game.Get<CheckBox>(editor, "checkBoxSelect").Checked = true;
            // Row NSize is one past the last row, so this press lands off the grid.
            int below = Game.Get<Level>(editor, "editLevel").NSize;
            Mouse(editor, "Down", 0, below);
            Mouse(editor, "Up", 0, below);
            Game.Click(editor, "buttonClear");
            Mouse(editor, "Down", m1, n1);
            // The area runs from the pressed square to the released one inclusive: (1, 2) to (9,
            // 5) gives 9 by 4 squares.
            Mouse(editor, "Move", m2, n2);
            Mouse(editor, "Up", m2, n2);
        }

        [Fact]
        public void AreaCopiedInOneEditorIsPastedInAnotherRenumbered()
        {
            using (new Game())
            {
                List<string> messages = new List<string>();
                string copied = null, cleared = null, filled = null, pasted = null, pieces = null;
                Edit(editor =>
                {
                    ChooseLevel(editor, "level02b.dat");
                    Level level = Game.Get<Level>(editor, "editLevel");
                    Select(editor, 1, 2, 9, 5);
                    Game.Click(editor, "buttonCopy");
                    copied = Rows(level, 1, 2, 9, 4);
                    Game.Click(editor, "buttonClear");
                    // Of level02b.dat's nine pieces, four lie in the area (peep1, one lever, one
                    // pill and the door), so five remain.
                    cleared = Rows(level, 1, 2, 9, 4) + " " + level.ThingList.Count;
                    // Clear is an unsaved change, and so is Fill on the level loaded afresh.
                    Game.Answer(messages, "OK");
                    ChooseLevel(editor, "level02b.dat");
                    level = Game.Get<Level>(editor, "editLevel");
                    Select(editor, 1, 2, 9, 5);
                    // Fill turns every square of the area to rock.
                    Game.Click(editor, "buttonFill");
                    filled = Rows(level, 1, 2, 9, 4);
                    Game.Answer(messages, "OK");
                    Game.Click(editor, "buttonExit");
                });
                // The copied area is still held when a second editor opens.
                Edit(editor =>
                {
                    NewLevel(editor, 3, 12, 8);
                    CheckBox paste = Game.Get<CheckBox>(editor, "checkBoxPaste");
                    // Checked only when enabled, so a paste that is not on offer leaves the box
                    // unchecked and the comparisons fail.
                    paste.Checked = paste.Enabled;
                    Mouse(editor, "Move", 2, 1);
                    // The area lands with its top-left on (2, 1), moving pieces by +1 and -1:
                    // peep1 from (1, 2) to (2, 1), the door from (9, 5) to (10, 4), and at level 3
                    // their Data1 becomes 2 and 3.
                    Mouse(editor, "Down", 2, 1);
                    Level level = Game.Get<Level>(editor, "editLevel");
                    pasted = Rows(level, 2, 1, 9, 4);
                    pieces = Pieces(level);
                    Game.Answer(messages, "OK");
                    Game.Click(editor, "buttonExit");
                });

                Assert.Equal("........./#####.###/........./........>", copied);
                Assert.Equal(string.Join("/", Enumerable.Repeat(".........", 4)) + " 5", cleared);
                Assert.Equal(string.Join("/", Enumerable.Repeat("#########", 4)), filled);
                Assert.Equal(copied, pasted);
                Assert.Equal("door>@10,4=3 lever/@5,1=-1 peep1@2,1=2 pill+1@5,2=0", pieces);
                // One message from Choose Level after Clear, then one exit warning from each
                // editor.
                Assert.Equal(new[] { "Unsaved changes, are you sure?", "Exit without saving changes?", "Exit without saving changes?" }, messages);
            }
        }
    }
}
