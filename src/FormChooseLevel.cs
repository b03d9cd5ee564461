/*
 * Lets the player pick a level file from the levels folder by drawing each one as a scaled
 * thumbnail in a grid, and manages those files through a right-click menu. Load reads the file
 * names and calls Resize, which fits the picture box to the window and picks a column count. Paint
 * and MouseClick both read numColumns, sizeColumn and sizeRow, so a click lands on the same slot
 * its thumbnail was drawn in. A left-click stores the name in Filename and ends the dialog with
 * OK. The Quest Mode item flips a file's read-only flag, which the gray shading shows, and rename
 * and delete rerun Load to refresh the grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace NumberPeeps
{
    public partial class FormChooseLevel : Form
    {
        /// <summary>
        /// Screen position set by the caller before the form is shown; Load places this window 100
        /// pixels right of and below it.
        /// </summary>
        int mainX, mainY;
        /// <summary>
        /// Holds the bare file name, without the levels folder, of the level picked by a
        /// left-click, for the caller to read once the dialog returns OK.
        /// </summary>
        string filename;

        /// <summary>
        /// Grid layout computed in Resize and shared by Paint and MouseClick; it stays zero until
        /// the first Resize, which Paint detects through sizeRow.
        /// </summary>
        int numColumns;
        int sizeColumn;
        int sizeRow;

        /// <summary>
        /// The array order is the row-major slot order used both for drawing and for mapping clicks
        /// back to files.
        /// </summary>
        string[] levelFiles;  // file names within the levels folder

        /// <summary>
        /// File last right-clicked; the Quest Mode, rename and delete handlers all act on it, so it
        /// is set before the menu is shown.
        /// </summary>
        string menuFile=null;

        public int MainX { get { return mainX; } set { mainX = value; } }
        public int MainY { get { return mainY; } set { mainY = value; } }
        public string Filename { get { return filename; } set { filename = value; } }

        public FormChooseLevel()
        {
            InitializeComponent();
             
        }

        private void FormChooseLevel_Load(object sender, EventArgs e)
        {
            Location=new Point(MainX+100, MainY+100);

            // list of all files beginning with "level" and ending with ".dat"
            levelFiles = Directory.GetFiles(Directory.GetCurrentDirectory(), "levels\\level*.dat").Select(Path.GetFileName).ToArray();

            // Lays out the grid for the list just read and repaints; rename and delete call Load
            // again, so they refresh both the list and the layout.
            FormChooseLevel_Resize(null, null);
        }

        private void FormChooseLevel_Resize(object sender, EventArgs e)
        {
            // Returning here keeps the layout from the last visible size instead of computing one
            // for a minimized window.
            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }

            // Resize picture box
            pictureBox1.Left = 0;
            pictureBox1.Top = 0;
            pictureBox1.Width = this.ClientSize.Width;
            pictureBox1.Height = this.ClientSize.Height;

            // Resize can run before Load has filled the list, and then only the picture box is
            // sized.
            if (levelFiles != null)
            {
                // figure out how many columns
                int numFiles = levelFiles.Count();
                // The loop continues while the grid is still too tall.
                bool tooTall = true;
                // Adds columns until the rows fit the height, with rows three quarters as tall as
                // columns are wide; e.g. 1200x800 pixels and 10 files: 1 column needs 900*12, 2
                // need 450*6, 3 need 300*4=1200, all too tall, and 4 need 225*3=675, which fits.
                numColumns = 0;
                while (tooTall)
                {
                    numColumns++;
                    sizeColumn = pictureBox1.ClientSize.Width / numColumns;
                    sizeRow = sizeColumn * 3 / 4;
                    // numFiles + 1 counts the explanation box drawn after the last level.
                    int totalRow = sizeRow * ((numFiles + 1) / numColumns + 1);
                    tooTall = totalRow > pictureBox1.ClientSize.Height;
                }


                pictureBox1.Invalidate();
            }
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics grfx = e.Graphics;
            grfx.Clear(pictureBox1.BackColor);

            // Besides waiting for a layout, this keeps the loop from reading levelFiles while it
            // is still null and the font from being made with size zero.
            if (sizeRow == 0) return;  // before Form_Load

            int numRow = 0;
            int thisColumn = 0;

            using (Pen pen = new Pen(Color.White))
            {
                using (Brush brush = new SolidBrush(Color.White))
                {
                    using (Brush brushLight = new SolidBrush(Color.FromArgb(128, Color.Gray)))
                    {
                        using (Font font = new Font(FontFamily.GenericSansSerif,
                                                                (float)sizeRow / 12,
                                                                FontStyle.Regular))
                        {
                            // Loop through the files
                            for (int i = 0; i < levelFiles.Count(); i++)
                            {
                                // Get level number [1..99] (assume within range)
                                int levelNumber;
                                // Characters 5 and 6 follow the "level" prefix, e.g. "level07.dat"
                                // gives 7; anything unparsed or outside 1..99 becomes 1. Each file
                                // is read again from disk on every repaint.
                                bool success = Int32.TryParse(levelFiles[i].Substring(5,2), out levelNumber);
                                if (!success | levelNumber<1 | levelNumber>99)
                                {
                                    levelNumber = 1;
                                }
                    
                                // read in level
                                Level level = new Level("levels/" + levelFiles[i], levelNumber, true);

                                // Don't blink - this forces all the sprites up against the walls
                                foreach(Thing thing in level.ThingList)
                                {
                                    thing.Blinks = false;
                                }

                                // scaleFactor - select the smaller ratio
                                float scaleFactor = Math.Min((float)sizeColumn / level.MSize,
                                                            (float)sizeRow / level.NSize);

                                // The smaller ratio keeps the whole level inside its slot; e.g. a
                                // 300x225 slot and a 20x12 level give min(15, 18.75) = 15, so the
                                // level fills 300x180.
                                int leftSide = thisColumn * sizeColumn;
                                int topSide = numRow * sizeRow;

                                for (int m = 0; m < level.MSize; m++)
                                {
                                    for (int n = 0; n < level.NSize; n++)
                                    {
                                        // Each cell is drawn scaleFactor pixels square, offset to
                                        // the slot's corner.
                                        level.Cells[m, n].Draw(grfx,
                                                                m * scaleFactor + leftSide, 
                                                                n * scaleFactor + topSide, 
                                                                scaleFactor, 
                                                                levelNumber);
                                    }
                                }

                                foreach (Thing thing in level.ThingList)
                                {
                                    // Things use the same scale and offset as the cells, so they
                                    // sit over the cells they occupy.
                                    thing.Draw(grfx,
                                                thing.M * scaleFactor + leftSide, 
                                                thing.N * scaleFactor + topSide, 
                                                0, 
                                                scaleFactor);
                                }
                                
                                    // draw level name
                                    string filename = levelFiles[i];
                                    // remove ".dat"
                                    if (filename.Contains(".dat")) filename = filename.Substring(0, filename.IndexOf(".dat"));
                                    // remove "levels/"
                                    if (filename.StartsWith("levels\\")) filename = filename.Substring(7, filename.Length-7);

                                    // The name is shown without ".dat", e.g. "level07.dat" is
                                    // shown as "level07".
                                    grfx.DrawString(filename, font, brush, leftSide, topSide);

                                    // draw box
                                    grfx.DrawRectangle(pen, thisColumn * sizeColumn, numRow * sizeRow, sizeColumn, sizeRow);
                                    
                                    // darken if not readonly
                                    FileInfo fileinfo = new FileInfo("levels/" + levelFiles[i]);
                                    // The half-transparent gray is drawn after the thumbnail so it
                                    // dims it; read-only files are left bright.
                                    if (!fileinfo.IsReadOnly)
                                    {
                                        grfx.FillRectangle(brushLight, thisColumn * sizeColumn, numRow * sizeRow, sizeColumn, sizeRow);
                                    }

                                    // Slots fill left to right, then wrap to the next row after
                                    // numColumns.
                                    thisColumn++;
                                    if (thisColumn == numColumns)
                                    {
                                        numRow++;
                                        thisColumn = 0;
                                    }
                                
                            }

                            // draw final box with explanation
                            string explanation = Environment.NewLine +
                                                    "Left-click to choose level." + Environment.NewLine + 
                                                    Environment.NewLine +
                                                    "Right-click to toggle" + Environment.NewLine +
                                                    "whether level is used" + Environment.NewLine +
                                                    "in Quest mode" + Environment.NewLine +
                                                    "or to rename or delete.";
                                // The explanation takes the slot after the last level, index
                                // levelFiles.Length, which MouseClick ignores because it is out of
                                // range.
                                grfx.DrawString(explanation, font, brush, 
                                                                thisColumn * sizeColumn, 
                                                                numRow * sizeRow);

                        }
                    }
                }
            }
        }

        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            if(levelFiles!=null)
            {
                // Reverses the row-major layout; e.g. slots of 300x225 with 4 columns and a click
                // at (650, 300) give 2 + 4*1 = 6, the seventh file.
                int clickedCell= e.X/sizeColumn+numColumns*(e.Y/sizeRow);
                if(clickedCell>=0 & clickedCell<levelFiles.Length)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // select this level
                        Filename = levelFiles[clickedCell];
                        // Setting DialogResult closes the modal dialog so the caller can read
                        // Filename.
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        // menu
                        menuFile = levelFiles[clickedCell];

                        FileInfo fileinfo = new FileInfo("levels/" + menuFile);
                        bool readonlyval = fileinfo.IsReadOnly;

                        // Row and column are recovered from the index so the menu opens at the
                        // clicked slot's top-left corner.
                        int row = clickedCell / numColumns;
                        int column = clickedCell - row * numColumns;

                        // A writable file opens the menu; a read-only one is made writable at once
                        // with no menu.
                        if (!readonlyval)
                        {
                            // Inside this branch readonlyval is false, so all three items are made
                            // visible.
                            toolStripSeparator1.Visible = !readonlyval;
                            toolStripTextBoxRename.Visible = !readonlyval;
                            toolStripMenuItemDelete.Visible = !readonlyval;
                            toolStripTextBoxRename.Text = levelFiles[clickedCell];
                            contextMenuStrip1.Show(pictureBox1, new Point(column * sizeColumn, row * sizeRow));

                        }
                        else
                        {
                            // The repaint then shows the gray shading on the now-writable file.
                            fileinfo.IsReadOnly = false;
                            pictureBox1.Invalidate();
                        }
                    }
                }
            }
        }

        // this level can be used on Quest mode
        private void toolStripMenuItemQuestMode_Click(object sender, EventArgs e)
        {
            FileInfo fileinfo = new FileInfo("levels/" + menuFile);
            // Flipping the read-only flag on disk is the only state this toggle keeps.
            fileinfo.IsReadOnly = !fileinfo.IsReadOnly;
            pictureBox1.Invalidate();
            contextMenuStrip1.Close();
        }

        // Rename file
        private void toolStripTextBoxRename_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter commits; other keys just edit the text.
            if (e.KeyCode == Keys.Return)
            {
                string newName = toolStripTextBoxRename.Text;
                // An unchanged name returns with no prompt and leaves the menu open.
                if (newName == menuFile)
                {
                    return;
                }
                DialogResult dialogResult = MessageBox.Show("Rename " + menuFile + " to " + newName + "?",
                                                            this.Text,
                                                            MessageBoxButtons.OKCancel,
                                                            MessageBoxIcon.Question);
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // The file is renamed within the levels folder, and any exception is
                        // reported instead of thrown.
                        File.Move("levels/" + menuFile, "levels/" + newName);
                        // Reloading rereads the file list and recomputes the grid for the new
                        // name.
                        FormChooseLevel_Load(null, null);
                        pictureBox1.Invalidate();
                    }
                    catch
                    {
                        MessageBox.Show("Rename failed",
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    }
                }
                // The menu closes whether the rename was confirmed, cancelled or failed.
                contextMenuStrip1.Close();
            }
        }

        // Delete file
        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Delete " + menuFile + "?",
                                            this.Text,
                                            MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Question);
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Any exception from the delete is reported in the message below.
                    File.Delete("levels/" + menuFile);
                    FormChooseLevel_Load(null, null);
                    pictureBox1.Invalidate();
                }
                catch
                {
                    MessageBox.Show(
                        "Delete failed",
                        this.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }
            }
            // Runs for OK and Cancel alike, so the menu always closes.
            contextMenuStrip1.Close();
        }
    }
}
