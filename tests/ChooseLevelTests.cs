/*
 * Drives Choose Level through right clicks on its thumbnails and checks the quest marks, messages
 * and files they leave. Game copies every shipped level read-only, and the test reads that flag as
 * the quest mark. All actions run in a WhenShown callback because ShowDialog blocks until the
 * chooser closes, and each Answer is queued just before the action whose message box it answers,
 * so the collected texts come out in order.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace NumberPeeps.Tests
{
    public class ChooseLevelTests
    {
        static void RightClick(Form chooser, string file)
        {
            Game.ClickLevel(chooser, file, MouseButtons.Right);
        }

        static void Rename(Form chooser, string file, string newName)
        {
            RightClick(chooser, file);
            ToolStripTextBox box = Game.Get<ToolStripTextBox>(chooser, "toolStripTextBoxRename");
            box.Text = newName;
            Game.Call(chooser, "toolStripTextBoxRename_KeyUp", box, new KeyEventArgs(Keys.Return));
        }

        [Fact]
        public void RightClicksToggleTheQuestMarkRenameAndDelete()
        {
            using (new Game())
            using (FormChooseLevel chooser = new FormChooseLevel())
            {
                List<string> messages = new List<string>();
                List<bool> quest = new List<bool>();
                FileInfo level = new FileInfo("levels/level01a.dat");
                string[] listed = null;
                Game.WhenShown("FormChooseLevel", c =>
                {
                    // A quest level loses its mark; the menu's Quest Mode gives it back.
                    RightClick(c, "level01a.dat");
                    // Refresh is needed because FileInfo keeps the attributes it first read.
                    level.Refresh();
                    quest.Add(level.IsReadOnly);
                    // Only a level out of the quest has the menu for rename and delete.
                    RightClick(c, "level01a.dat");
                    Game.Call(c, "toolStripMenuItemQuestMode_Click", null, System.EventArgs.Empty);
                    level.Refresh();
                    quest.Add(level.IsReadOnly);
                    // Only a level out of the quest has the menu for rename and delete.
                    RightClick(c, "level01a.dat");

                    Game.Answer(messages, "OK");
                    Rename(c, "level01a.dat", "level01z.dat");
                    // The second rename raises two messages, its question and then Rename failed,
                    // and leaves level01z.dat in place.
                    Game.Answer(messages, "OK");
                    Game.Answer(messages, "OK");
                    Rename(c, "level01z.dat", "level02a.dat");
                    listed = Game.Get<string[]>(c, "levelFiles");

                    Game.Answer(messages, "OK");
                    RightClick(c, "level01z.dat");
                    Game.Call(c, "toolStripMenuItemDelete_Click", null, System.EventArgs.Empty);
                    // Closing the chooser ends ShowDialog so the asserts below run.
                    c.Close();
                });
                chooser.ShowDialog();

                Assert.Equal(new[] { false, true }, quest);
                Assert.Equal(new[] { "Rename level01a.dat to level01z.dat?", "Rename level01z.dat to level02a.dat?", "Rename failed", "Delete level01z.dat?" }, messages);
                Assert.Contains("level01z.dat", listed);
                Assert.DoesNotContain("level01a.dat", listed);
                Assert.False(File.Exists("levels/level01z.dat"));
                Assert.True(File.Exists("levels/level02a.dat"));
            }
        }
    }
}
