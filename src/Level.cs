/*
 * Builds a level as a grid of Cells indexed [column, row] plus a list of Things. The file
 * constructor reads the whole text file first. It then sizes the grid from it and turns each grid
 * character into terrain or into a Thing standing on floor. Lines below the grid attach pills to
 * the lettered squares. Finally it turns each lever's square into floor and the square below into
 * wall, then sorts the things. The second constructor makes an all-wall grid with no things.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;


namespace NumberPeeps
{
    public class Level
    {
        /// <summary>
        /// Number of columns, the first index into cells.
        /// </summary>
        int mSize;

        public int MSize
        {
            get { return mSize; }
            set { mSize = value; }
        }

        /// <summary>
        /// Number of rows, the second index into cells.
        /// </summary>
        int nSize;

        public int NSize
        {
            get { return nSize; }
            set { nSize = value; }
        }

        /// <summary>
        /// Indexed [column, row], matching the i and j loops that fill it.
        /// </summary>
        Cell[,] cells;

        public Cell[,] Cells
        {
            get { return cells; }
            set { cells = value; }
        }

        /// <summary>
        /// Pills, players, monsters, doors and other objects. The file constructor leaves it sorted
        /// by Thing's own ordering.
        /// </summary>
        private List<Thing> thingList;

        public List<Thing> ThingList
        {
            get { return thingList; }
            set { thingList = value; }
        }

        /// <summary>
        /// When monsters is false, the digits 3-7 and 0 create no Thing. They reach no other branch
        /// either, so the digit stays as the cell's type.
        /// </summary>
        public Level(string filename, int levelNumber, bool monsters)
        {
            // create empty lists
                    ThingList = new List<Thing>();

            // load lines from file
            using (StreamReader sr = new StreamReader(filename))
            {
                // All lines are held in memory because the grid height is only known once the last
                // line containing '#' is found.
                List<string> fileLines = new List<string>();
                nSize = 0;
                while (!sr.EndOfStream)
                {
                    fileLines.Add(sr.ReadLine());
                }

                // calculate sizes
                mSize = fileLines[0].Length;
                for (int i = 0; i < fileLines.Count; i++)
                {
                    if (fileLines[i].Contains('#')) nSize = i + 1;
                }

                // The problem is only reported; loading carries on with the sizes found.
                if (mSize <= 0 | nSize <= 0)
                {
                    MessageBox.Show("Zero size error reading file: " + filename, "Level",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // create cells
                cells = new Cell[mSize, nSize];
                // Rows past the width of the first line are cut off; shorter rows are padded with
                // rock.
                for (int j = 0; j < nSize; j++)
                {
                    for (int i = 0; i < mSize; i++)
                    {
                        // Each character is either terrain or a marker replaced by a thing; most
                        // markers leave floor underneath. A row shorter than the first ends in
                        // rock.
                        char t = i < fileLines[j].Length ? fileLines[j][i] : '#';
                        // A space means the cell starts no pill.
                        char p = ' ';
                        if (t == '1')
                        {
                            // add player1
                            ThingList.Add(new Thing("peep", "1", levelNumber - 1, Color.FromArgb(0, 255, 0),
                                i, j, 1));
                            // Players, hearts, powers, lightning, monsters, supports and blocks
                            // all leave plain floor under the Thing they create.
                            t = '.';
                        }
                        else if (t == '2')
                        {
                            // add player2
                            ThingList.Add(new Thing("peep", "2", levelNumber - 1, Color.Red,
                                i, j, 1));
                            t = '.';
                        }
                        else if (t == '>')
                        {
                            // Unlike most markers, the door keeps '>' as the cell type, which
                            // neither Cell drawing method paints.
                            ThingList.Add(new Thing("door", ">", levelNumber, Color.Green, i, j, 3));
                        }
                        else if ("abcdefghijklmnopqrstuvwxyz".Contains(t))
                        {
                            // set as pillstart
                            p = t; t = '.';
                        }
                        else if (t == '+')
                        {
                            // add heart
                            ThingList.Add(new Thing("heart", "", 0, Color.Cyan,
                                i, j, 5));
                            t = '.';
                        }
                        else if (t == '*')
                        {
                            // add power
                            ThingList.Add(new Thing("power", "", 0, Color.White,
                                i, j, 5));
                            t = '.';
                        }
                        else if (t == '!')
                        {
                            // add lightning
                            ThingList.Add(new Thing("lightning", "", 0, Color.White,
                                i, j, 5));
                            t = '.';
                        }
                        else if ("345670".Contains(t) & monsters)
                        {
                            // add monster (numbers 3,4,5,6,7,0)
                            if (t == '3') ThingList.Add(new Thing("monster", t.ToString(), 1, Thing.ColourTriangle,
                                i, j, 2));
                            // Each digit maps to a different Thing colour, and all monsters share
                            // the same last constructor argument.
                            if (t == '4') ThingList.Add(new Thing("monster", t.ToString(), 1, Thing.ColourSquare,
                                i, j, 2));
                            if (t == '5') ThingList.Add(new Thing("monster", t.ToString(), 1, Thing.ColourPentagon,
                                i, j, 2));
                            if (t == '6') ThingList.Add(new Thing("monster", t.ToString(), 1, Thing.ColourHexagon,
                                i, j, 2));
                            if (t == '7') ThingList.Add(new Thing("monster", t.ToString(), 1, Thing.ColourHeptagon,
                                i, j, 2));
                            if (t == '0') ThingList.Add(new Thing("monster", t.ToString(), 1, Thing.ColourCircle,
                                i, j, 2));
                            t = '.';
                        }
                        else if (t == 'I')
                        {
                            // add support
                            ThingList.Add(new Thing("support", "I", 0, Color.Brown,
                                i, j, 4));
                            t = '.';
                        }
                        else if (t == 'L')
                        {
                            // add light_support
                            ThingList.Add(new Thing("light_support", "L", 0, Color.OliveDrab,
                                i, j, 4));
                            t = '.';
                        }
                        else if (t == 'B')
                        {
                            // add block
                            ThingList.Add(new Thing("block", "B", 0, Color.Brown,
                                i, j, 4));
                            t = '.';
                        }
                        else if (t == '-')
                        {
                            // add light_platform
                            ThingList.Add(new Thing("light_platform", "-", 0, Color.Blue,
                                i, j, 4));
                            t = '-'; // give pad rendering even when player not on it
                        }
                        else if (t == '/')
                        {
                            // add lever - underlying cell is converted below
                            ThingList.Add(new Thing("lever", "/", -1, Color.MediumBlue,
                                i, j, 0));
                        }
                        // Levers are stored with type '/' here so the pass after loading can find
                        // them once every cell exists.
                        cells[i, j] = new Cell(t, p);
                    }
                }

                // load pill definitons and populate cells
                for (int j = nSize; j < fileLines.Count; j++)
                {
                    // A line without a letter and a value defines no pill.
                    if (fileLines[j].Length < 2) continue;
                    // Each line below the grid is a letter followed by a pill value. For example
                    // "a+3" gives a sky-blue pill labelled "+3" on every cell marked 'a', while
                    // "b12" gives a light-salmon "12".
                    for (int k = 0; k < nSize; k++)
                    {
                        for (int i = 0; i < mSize; i++)
                        {
                            Color c = Color.LightSalmon;
                            // look for + and - positive and negative pills and made them blue
                            if ("+-".Contains(fileLines[j].Substring(1, 1))) c = Color.SkyBlue;
                            // A letter with no marked cell adds nothing. A letter marking several
                            // cells adds one pill to each.
                            if (cells[i, k].PillStart == fileLines[j][0])
                            {
                                ThingList.Add(new Thing("pill", fileLines[j].Substring(1), 0, c,
                                    i, k, 5));
                            }
                        }
                    }
                }
            }

            // convert all levers to their underlying cells
            for (int j = 0; j < nSize; j++)
            {
                for (int i = 0; i < mSize; i++)
                {
                    // This runs after the grid is complete because it writes into the next row,
                    // which does not exist yet while the main loop is on a given row.
                    if (cells[i, j].Type == '/')
                    {
                        // The lever Thing itself stays in the list; only the terrain changes.
                        cells[i, j].Type = '.';
                        // The cell beneath a lever becomes a wall; a lever in the last row has
                        // none.
                        if (j + 1 < nSize) cells[i, j + 1].Type = '#';
                    }
                }
            }
            // List.Sort relies on Thing's own comparison to decide the layer order.
            thingList.Sort(); // for overlapping layers
        }

        // create empty level of required size
        public Level(int mSize1, int nSize1)
        {
            // create empty lists
                    ThingList = new List<Thing>();

            // create empty level of desired size
            mSize = mSize1; nSize = nSize1;
            // Every cell becomes rock with no pill start, and the thing list is left empty.
            cells = new Cell[mSize, nSize];
            for (int i = 0; i < mSize; i++)
            {
                for (int j = 0; j < nSize; j++)
                {
                    // Each cell is a separate object, so editing one square does not affect the
                    // others.
                    cells[i, j] = new Cell('#', ' ');
                }
            }
        }
    }
}
