/*
 * Stores one grid square of a level: a terrain character, a pill-start letter and a player-start
 * number. Draw paints walls ('#') as solid blue squares and '=' squares as gold lines. DrawGrey
 * paints the same shapes, plus '.' squares, in half-transparent grey and white. Both drawing
 * methods scale every coordinate and line width from the square's size, so a grid can be drawn at
 * any zoom. Clone copies only the terrain and pill letter.
 */
using System;
using System.Drawing;

namespace NumberPeeps
{
    public class Cell : System.ICloneable
    {
        /// <summary>
        /// Terrain character from the level file; only '#', '=' and '.' produce any drawing.
        /// </summary>
        char type;

        public char Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Neither the constructor nor Clone sets this, so it stays 0 unless assigned afterwards.
        /// </summary>
        int playerStart;

        public int PlayerStart
        {
            get { return playerStart; }
            set { playerStart = value; }
        }

        /// <summary>
        /// Letter that links this square to a pill definition line; Level stores ' ' when there is
        /// none.
        /// </summary>
        char pillStart;

        public char PillStart
        {
            get { return pillStart; }
            set { pillStart = value; }
        }

        public Cell(char type1, char pillStart1)
        {
            Type = type1;
            PillStart = pillStart1;
        }

        public void Draw(Graphics g, float x, float y, float size, int levelNumber)
        {
            // Line width is 4 * size / 50, so a 50-pixel square gets 4-pixel lines and a 25-pixel
            // square gets 2-pixel lines.
            float size2 = size / 50f; // scaling size for lines
            if (type == '#')
            {
                using (Brush b = new SolidBrush(Color.Blue))
                {
                    g.FillRectangle(b, x, y, size, size);
                }
            }
            if (type == '=')
            {
                using (Pen p = new Pen(Color.Goldenrod, 4 * size2))
                {
                    // vertical
                    g.DrawLine(p, x + size * 0.2f, y, x + size * 0.2f, y + size);
                    // At size 50 the two verticals sit 10 and 40 pixels in from the left edge and
                    // span the full height.
                    g.DrawLine(p, x + size * 0.8f, y, x + size * 0.8f, y + size);
                    // horizontal
                    g.DrawLine(p, x + size * 0.2f, y + size * 0.5f, x + size * 0.8f, y + size * 0.5f);
                    // The three horizontals sit at about 8, 25 and 42 pixels down a 50-pixel
                    // square, running between the two verticals.
                    g.DrawLine(p, x + size * 0.2f, y + size * 0.167f, x + size * 0.8f, y + size * 0.167f);
                    g.DrawLine(p, x + size * 0.2f, y + size * 0.833f, x + size * 0.8f, y + size * 0.833f);
                }
            }
        }

        public void DrawGrey(Graphics g, float x, float y, float size)
        {
            float size2 = size / 50f; // scaling size for lines
            if (type == '#')
            {
                // An alpha of 127 makes the fill about half opaque, so whatever was drawn first
                // shows through.
                using (Brush b = new SolidBrush(Color.FromArgb(127, 127, 127, 127)))
                {
                    g.FillRectangle(b, x, y, size, size);
                }
            }
            if (type == '.')
            {
                using (Brush b = new SolidBrush(Color.FromArgb(127, 64, 64, 64)))
                {
                    g.FillRectangle(b, x, y, size, size);
                }
            }
            if (type == '=')
            {
                using (Pen p = new Pen(Color.FromArgb(127, 255, 255, 255), 4 * size2))
                {
                    // vertical
                    g.DrawLine(p, x + size * 0.2f, y, x + size * 0.2f, y + size);
                    g.DrawLine(p, x + size * 0.8f, y, x + size * 0.8f, y + size);
                    // horizontal
                    g.DrawLine(p, x + size * 0.2f, y + size * 0.5f, x + size * 0.8f, y + size * 0.5f);
                    g.DrawLine(p, x + size * 0.2f, y + size * 0.167f, x + size * 0.8f, y + size * 0.167f);
                    g.DrawLine(p, x + size * 0.2f, y + size * 0.833f, x + size * 0.8f, y + size * 0.833f);
                }
            }
        }

        public object Clone()
        {
            // The copy's PlayerStart is left at 0 rather than copied.
            return new Cell(type, pillStart);
        }
    }
}
