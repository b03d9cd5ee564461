/*
 * Shows the start-up dialog where the player sets four options and chooses how to play, then
 * reports the choice through properties. The caller sets MainX and MainY before showing it so that
 * Load can place it, and after it closes reads Filename and the option flags, which are the check
 * boxes' own states. Quest and a chosen test level both close the dialog with OK and differ only
 * in Filename, while Edit levels returns to Setup and Exit ends the process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NumberPeeps
{
    public partial class FormSetup : Form
    {
        int mainX, mainY;
        string filename;

        public int MainX { get { return mainX; } set { mainX = value; } }
        public int MainY { get { return mainY; } set { mainY = value; } }

        /// <summary>
        /// Null for a Quest game, a level file name to test one level, "" when nothing was chosen.
        /// </summary>
        public string Filename { get { return filename; } set { filename = value; } }

        public bool UsePolygogs { get { return checkBoxPolygogs.Checked; } set { checkBoxPolygogs.Checked = value; } }
        public bool UseTimesDivide { get { return checkBoxTimesDivide.Checked; } set { checkBoxTimesDivide.Checked = value; } }
        public bool UseSound { get { return checkBoxSound.Checked; } set { checkBoxSound.Checked = value; } }
        public bool UseMusic { get { return checkBoxMusic.Checked; } set { checkBoxMusic.Checked = value; } }

        public FormSetup()
        {
            InitializeComponent();
            // Stays "" unless Quest or a chosen level sets it, so the caller can tell that nothing
            // was chosen.
            filename = "";
        }

        private void FormSetup_Load(object sender, EventArgs e)
        {
            // With MainX 300 and MainY 200, Setup opens at (400, 300).
            Location = new Point(MainX + 100, MainY + 100);
        }

        private void buttonQuest_Click(object sender, EventArgs e)
        {
            Filename = null;
            this.DialogResult = DialogResult.OK;
        }

        private void buttonTestLevel_Click(object sender, EventArgs e)
        {
            FormChooseLevel formChooseLevel = new FormChooseLevel();
            formChooseLevel.MainX = Left;
            formChooseLevel.MainY = Top;
            // An untouched "" means the chooser was left without a pick.
            formChooseLevel.Filename = "";
            formChooseLevel.ShowDialog();
            string chosen = formChooseLevel.Filename;
            formChooseLevel.Dispose();
            // Without a choice, Setup stays open.
            if (chosen != "")
            {
                Filename = chosen;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void buttonEditLevels_Click(object sender, EventArgs e)
        {
            FormEditLevel formEditLevel = new FormEditLevel();
            formEditLevel.MainX = Left;
            formEditLevel.MainY = Top;
            formEditLevel.ShowDialog();
            formEditLevel.Dispose();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Ends the process at once with code 0, so the caller never sees the dialog close.
            Environment.Exit(0);
        }
    }
}
