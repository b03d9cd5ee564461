/*
 * Holds the state of one drawable item and paints it with System.Drawing into a square cell whose
 * top-left corner is (x, y) and whose side is size. Draw chooses a picture from the Type string,
 * with details taken from Info, Data1, Colour and a progress fraction from 0 to 1. DrawGrey paints
 * the same outlines in translucent white. Peeps and monsters get eyes from DrawEyes, which keeps a
 * per-instance blink timer and shares one static Random with the rest of the class. The polygon
 * vertex tables are built on first use and shared by Draw and DrawGrey, CompareTo sorts items by
 * descending ZOrder, and Clone builds a new item through the main constructor.
 */
using System;
using System.Drawing;

namespace NumberPeeps
{
public class Thing : IComparable, ICloneable
{
    public int M { get; set; }

    public int N { get; set; }

    /// <summary>
    /// Selects the drawing branch in Draw and DrawGrey; a string that matches none of the branches,
    /// such as "nothing", paints nothing.
    /// </summary>
    public string Type { get; set; }

    /// <summary>
    /// Data2, U, V, Power and the lightning fields all start at zero, false or null, so only the
    /// passed values describe the new item.
    /// </summary>
    public Thing(string type1, string info1, int data1, Color colour1, int m1, int n1, int zOrder1 )
    {
        Type = type1;
        Info = info1;
        Data1 = data1;
        Data2 = 0;
        Alive = true;
        Colour = colour1;
        M = m1;
        N = n1;
        U = 0;
        V = 0;
        ZOrder = zOrder1;
        // A monster whose Info is "5" starts asleep, and Draw then skips its eyes until Asleep is
        // cleared.
        Asleep = info1 == "5";
        Power = 0;
        LightningAvailable = 0;
        LightningNow = false;
        LightningThing = null;
        LightningTarget = false;
        Falling = false;

        // Random.Next(5, 15) returns 5 to 14 whole seconds, so the first blink comes that long
        // after construction.
        blinkTime = DateTime.Now + TimeSpan.FromSeconds(random.Next(5, 15));
        // Only peeps and monsters blink; for every other type DrawEyes keeps the eyes open.
        blinks = type1 == "peep" || type1 == "monster";
    }
    /// <summary>
    /// Builds an inert item: Type "nothing" matches no branch in Draw or DrawGrey, so it draws
    /// nothing until its properties are set.
    /// </summary>
    public Thing()
    {
        Type = "nothing";
        Info = "nothing";
        Data1 = 0;
        Data2 = 0;
        Alive = true;
        Colour = Color.Black;
        M = 0;
        N = 0;
        U = 0;
        V = 0;
        ZOrder = 0;
        Asleep = false;
        Power = 0;
        LightningAvailable = 0;
        LightningNow = false;
        LightningThing = null;
        LightningTarget = false;
        Falling = false;

        blinkTime = DateTime.Now + TimeSpan.FromSeconds(random.Next(5, 15));
        blinks = false;
    }

    /// <summary>
    /// Holds the pill label and, for monsters, the shape code "0", "3", "4", "5", "6" or "7"; any
    /// other monster code fills no shape but still gets eyes.
    /// </summary>
    public string Info { get; set; }

    /// <summary>
    /// Only read by CompareTo, which puts higher values earlier in a sort.
    /// </summary>
    public int ZOrder { get; set; }

    /// <summary>
    /// Each Type branch is a separate if, so exactly one runs for a given Type; progress drives the
    /// animated parts (falling eyes, shrinking supports, sliding platforms).
    /// </summary>
    public void Draw(Graphics g, float x, float y, float progress, float size)
    {
        if (size == 0) 
            return;   // draw nothing

        //draw peeps with numbers
        if (Type == "peep") 
        {
            // s starts as the cell size and is used as the font's em size, so single digits are
            // drawn roughly as tall as the cell.
            float s = size;
            var colour1 = Colour;
            // A powered peep draws its number in white whatever its Colour.
            if (Power > 0)
                colour1 = Color.White;
            using (var b = new SolidBrush(colour1))
            {
                Font font = new Font(FontFamily.GenericSansSerif, s, FontStyle.Bold);
                var text = Data1.ToString();
                var sx = g.MeasureString(text, font).Width;
                var sy = g.MeasureString(text, font).Height;
                // Numbers of two or more digits are rescaled so the text's width becomes about
                // 0.95 of the original line height; for size 40 with sx 80 and sy 60, s = 0.95 ×
                // 40 × 60 / 80 = 28.5, and the new font is regular rather than bold.
                if (Data1 > 9)
                {
                    sx = g.MeasureString(text, font).Width;
                    sy = g.MeasureString(text, font).Height;
                    s = 0.95F * size * sy / sx;
                    // The first font is disposed before it is replaced; the last font is disposed
                    // at the end of the block.
                    font.Dispose();
                    font = new Font(FontFamily.GenericSansSerif, s, FontStyle.Regular);
                    sx = g.MeasureString(text, font).Width;
                    sy = g.MeasureString(text, font).Height;
                }

                // The text is centred on the cell from the measured width and height, then pushed
                // down by 9.5% of the cell.
                var yAdjustment = size * 0.095F;

                g.DrawString(text, font, b, x + size / 2 - sx / 2, y + size / 2 - sy / 2 + yAdjustment);
                font.Dispose();
            }

            // The eyes are drawn after the number so they sit on top of it.
            DrawEyes(g, x, y, size, progress);

            // Any positive LightningAvailable adds a white bolt half the cell size over the peep.
            if (LightningAvailable>0)
                DrawLightning(g, x, y, size, size / 2, Color.White);
        }

        //draw pills with numbers
        if (Type == "pill")
        {
            // The pill disc is 75% of the cell and its label font is half the disc size; for size
            // 40 the disc is 30 wide with a 15 font.
            float ps = 0.75F * size;
            float fontsize = ps * 0.5F;
            using (SolidBrush b1 = new SolidBrush(Colour))
            using (Brush b2 = new SolidBrush(Color.Black))
            using (Pen pen = new Pen(Color.White, ps / 25))
            using (Font font = new Font(FontFamily.GenericSansSerif, fontsize, FontStyle.Regular))
            {
                // Offset centres the disc: for size 40 and disc 30 it starts 5 in from each edge.
                float offset = (size - ps) / 2;

                // The white arc is stroked before the disc is filled, so the fill paints over its
                // inner half and leaves a thin white rim along half of the edge.
                g.DrawArc(pen, x + offset, y + offset, ps, ps, 135, 180);
                g.FillEllipse(b1, x + offset, y + offset, ps, ps);

                // The label is Info with '*' and '/' shown as the multiplication and division
                // signs.
                string text = Info.Replace('*', '×').Replace ('/', '÷');
                var length = g.MeasureString(text, font).Width;
                var height = g.MeasureString(text, font).Height;
                var baseOffset = size / 2;
                var shadowOffset = length / 2;
                g.DrawString(text, font, b2, x + size / 2 - length / 2, y + size / 2 - height / 2);
            }
        }

        //draw heart
        if (Type == "heart")
        {
            // The heart glyph uses a font half the cell size and is centred from its measured
            // bounds.
            float fontsize = 0.5F * size;
            using (SolidBrush b1 = new SolidBrush(Colour))
            using (Font font = new Font(FontFamily.GenericSansSerif, fontsize, FontStyle.Regular))
            {
                string text = "❤";
                float length = g.MeasureString(text, font).Width;
                float height = g.MeasureString(text, font).Height;
                g.DrawString(text, font, b1, x + size / 2 - length / 2, y + size / 2 - height / 2);
            }
        }
        

        //draw power
        if (Type == "power")
        {
            // A plain disc half the cell wide, centred in the cell.
            float d = 0.5F * size;
            using (SolidBrush b1 = new SolidBrush(Colour))
            {
                float offset = (size - d) / 2;
                g.FillEllipse(b1, x + offset, y + offset, d, d);
            }
        }
        //draw lightning
        if (Type == "lightning")
        {
            // Same centred disc as power, with a black bolt drawn over it at the disc's size.
            float d = 0.5F * size;
            using (SolidBrush b1 = new SolidBrush(Colour))
            {
                float offset = (size - d) / 2;
                g.FillEllipse(b1, x + offset, y + offset, d, d);

                Thing.DrawLightning(g, x, y, size, d, Color.Black);
            }
        }

        //draw door
        if (Type == "door")
        {
            // Line width and knob size both scale with the cell, at 2% of its side.
            float lineWidth = size * 0.02F;
            using (SolidBrush b0 = new SolidBrush(Color.Blue))
            using (SolidBrush b1 = new SolidBrush(Color.Cyan))
            using (Pen p1 = new Pen(Color.Cyan, lineWidth))
            using (Brush b2 = new SolidBrush(Color.Black))
            using (Font font = new Font(FontFamily.GenericSansSerif, size / 3, FontStyle.Regular))
            {
                // A blue square fills the cell, and a black panel inset by 20% on each side (op)
                // covers its middle, outlined in cyan.
                g.FillRectangle(b0, x, y, size, size);
                
                float op = size * 0.2F;
                g.FillRectangle(b2, x + op, y, size - 2 * op, size);
                g.DrawRectangle(p1, x + op, y, size - 2 * op, size);
                var text = Data1.ToString();
                float length = g.MeasureString(text, font).Width;
                float height = g.MeasureString(text, font).Height;
                // The door's Data1 number is centred horizontally, a quarter of the way down the
                // cell.
                g.DrawString(text, font, b1,  x + size / 2 - length / 2, y + size / 4 - height / 2);

                // The knob is a cyan dot of diameter four line widths near the panel's left edge,
                // at mid height.
                g.FillEllipse(b1, x + op + 2 * lineWidth, y + size/2 - 2*lineWidth, 4 * lineWidth, 4 * lineWidth);
            }
        }

        //draw monster
        if (Type == "monster")
        {
            // All monster shapes stand on the bottom edge of the cell, so different shapes line up
            // on one baseline.
            using (SolidBrush monsterBrush = new SolidBrush(Colour))
            using (SolidBrush blackBrush = new SolidBrush(Color.Black))
            {
                // The apex sits at 0.134 of the cell from the top, so the triangle is 0.866 of the
                // cell tall on a base one cell wide.
                if (Info == "3") g.FillPolygon(monsterBrush, new Point[] { 
                    new Point((int)x, (int)(y + size)), 
                    new Point((int)(x + size), (int)(y + size)), 
                    new Point((int)(x + size / 2),(int)(y + size*0.134))});

                if (Info == "4") {
                    // The square is 90% of the cell, centred horizontally and resting on the
                    // bottom edge.
                    var z = size * 0.9F;
                    g.FillPolygon(monsterBrush, new Point[] { 
                        new Point((int)(x  + size/2 - z / 2), (int)(y + size)), 
                        new Point((int)(x  + size/2 - z / 2), (int)(y + size - z)), 
                        new Point((int)(x  + size/2 + z / 2), (int)(y + size - z)), 
                        new Point((int)(x  + size/2 + z / 2), (int)(y + size))});
                }

                if (Info == "5") {
                    // r is the circumradius of the pentagon, half the cell.
                    var r = size / 2;
                    // The unit-circle vertices are computed once and kept in static arrays, so
                    // every instance and DrawGrey reuse them.
                    if (pentX == null)
                    {
                        pentX = new float[5];
                        pentY = new float[5];
                        float heightOffset = 0;
                        for (int i = 0; i < 5; i++)
                        {
                            pentX[i] = (float)Math.Sin(i * 72 * Math.PI / 180);
                            pentY[i] = -(float)Math.Cos(i * 72 * Math.PI / 180);
                            // Vertex 0 points straight up (sin 0, -cos 0 = 0, -1); heightOffset is
                            // the lowest vertex, about 0.81 for a pentagon.
                            heightOffset = Math.Max(heightOffset, pentY[i]);
                        }
                        // Shifting every vertex up by the lowest one puts the bottom at y = 0, so
                        // adding y + size below places it on the cell's bottom edge; the shape is
                        // about 1.81 r, or 0.90 of the cell, tall.
                        for (int i = 0; i < 5; i++)
                            pentY[i] = pentY[i] - heightOffset;
                    }
                    Point[] pentagon = new Point[5];
                    for (int i = 0; i < 5; i++)
                        pentagon[i] = new Point((int)(x + size/2 + r * pentX[i]), (int)(y + size + r * pentY[i]));
                    g.FillPolygon(monsterBrush, pentagon);
                }

                if (Info == "6") {
                    var r = size / 2;
                    // Same cached scheme as the pentagon; here the lowest vertex is at 1, so the
                    // hexagon spans the full cell height.
                    if (hexX == null)
                    {
                        hexX = new float[6];
                        hexY = new float[6];
                        float heightOffset = 0;
                        for (int i = 0; i < 6; i++)
                        {
                            hexX[i] = (float)Math.Sin(i * 60 * Math.PI / 180);
                            hexY[i] = -(float)Math.Cos(i * 60 * Math.PI / 180);
                            heightOffset = Math.Max(heightOffset, hexY[i]);
                        }
                        for (int i = 0; i < 6; i++)
                            hexY[i] = hexY[i] - heightOffset;
                    }
                    Point[] hexagon = new Point[6];
                    for (int i = 0; i < 6; i++)
                        hexagon[i] = new Point((int)(x + size / 2 + r * hexX[i]), (int)(y + size + r * hexY[i]));
                    g.FillPolygon(monsterBrush, hexagon);
                }

                if (Info == "7")
                {
                    var r = size / 2;
                    // Same cached scheme as the pentagon, with seven vertices stepped 51 degrees
                    // apart.
                    if (heptX == null)
                    {
                        heptX = new float[7];
                        heptY = new float[7];
                        float heightOffset = 0;
                        for (int i = 0; i < 7; i++)
                        {
                            heptX[i] = (float)Math.Sin(i * 51 * Math.PI / 180);
                            heptY[i] = -(float)Math.Cos(i * 51 * Math.PI / 180);
                            heightOffset = Math.Max(heightOffset, heptY[i]);
                        }
                        for (int i = 0; i < 7; i++)
                            heptY[i] = heptY[i] - heightOffset;
                    }
                    Point[] heptagon = new Point[7];
                    for (int i = 0; i < 7; i++)
                        heptagon[i] = new Point((int)(x + size / 2 + r * heptX[i]), (int)(y + size + r * heptY[i]));
                    g.FillPolygon(monsterBrush, heptagon);
                }

                // For the circle monster, drawing itself sets Asleep: it is asleep exactly when U
                // and V are both zero.
                if (Info == "0")
                {
                    Asleep = U == 0 && V == 0;
                    g.FillEllipse (monsterBrush, x, y, size, size);
                }
            }
            // Asleep hides the eyes; the shape is still drawn.
            if (!Asleep)
                DrawEyes(g, x, y, size, progress);
        }

        //draw support
        if (Type == "support")
        {
            var z = size * 0.01F;
            using (Pen pen = new Pen(Color.Black, z))
                using (Pen pen2 = new Pen(Color.White, z))
                using (Brush brush = new SolidBrush(Colour))
            {
                // A vertical bar one third of the cell wide, centred horizontally and as tall as
                // the cell.
                var w = size / 6;
                Rectangle pill = new Rectangle((int)(x + size / 2 - w), (int)(y), (int)(2 * w), (int)size);
                g.FillRectangle(brush, pill);
            }
        }
        //draw support
        if (Type == "light_support")
        {
            var z = size * 0.01F;
            using (Pen pen = new Pen(Color.Black, z))
            using (Pen pen2 = new Pen(Color.White, z))
            using (Brush brush = new SolidBrush(Colour))
            {
                // A thinner bar, one sixth of the cell wide.
                var w = size / 12;
                var h = size;
                // With Data1 equal to 1 the bar shrinks from the top edge as progress rises; for
                // size 60 and progress 0.25 it is 45 tall.
                if (Data1 == 1)            
                    h *= (1-progress);
                Rectangle pill = new Rectangle((int)(x + size / 2 - w), (int)(y), (int)(2 * w), (int)h);
                g.FillRectangle(brush, pill);
            }
        }
        //draw light platform
        if (Type == "light_platform")
        {
            var z = size * 0.01F;
            // The platform is always drawn in blue; c is the blue channel.
            int c = 255;
            if (Data1 == 2)
            {
                // When Data1 is 2 the blue brightens from 127 at progress 0 to 255 at progress 1.
                c = 127 + (int) (128 * progress);
            }
            // This overwrites the item's Colour, so later readers of Colour see the blue last
            // drawn.
            Colour=Color.FromArgb(0, 0, c);
                using (Pen pen = new Pen(Color.Black, z))
                using (Pen pen2 = new Pen(Color.White, z))
                using (Brush brush = new SolidBrush(Colour))
                {
                    var h = size / 5;
                    var offh = 0F;
                    if (Data1 == 2)
                    {
                        // With Data1 equal to 2 the strip slides from the top of the cell to the
                        // bottom; for size 50 the strip is 10 tall and at progress 0.5 it sits 20
                        // down.
                        offh = (size - h) * progress;
                    }
                    Rectangle pill = new Rectangle((int)(x), (int)(y + offh), (int)(size), (int)h);
                    g.FillRectangle(brush, pill);
                }
            
        }
        //draw platform or ceiling
        if (Type == "block")
        {
            // Pen width is 4% of the cell; each line is inset by half a pen width so the stroke
            // stays inside the cell.
            var z = size * 0.04F;
            var offset = z / 2;
            using (Pen pen = new Pen(Color.Black, z))
            using (Pen pen2 = new Pen(Color.White, z))
            using (Brush brush = new SolidBrush(Colour))
            {
                Rectangle block = new Rectangle((int)x, (int)y, (int)(size), (int)size);
                g.FillRectangle(brush, block);
               
                    // White lines on the top and left edges and black lines on the bottom and
                    // right give the block a raised look.
                    g.DrawLine(pen2, x, y + offset, x+size, y+offset);
                    g.DrawLine(pen2, x + offset, y, x+offset, y+size);
                    g.DrawLine(pen, x, y + size - offset, x + size, y + size - offset);
                    g.DrawLine(pen, x + size - offset, y, x + size - offset, y + size);
            }
        }
        

        //draw lever
        if (Type == "lever")
        {
            // z is the knob radius and the pen width; z3, twice that, is the pivot radius.
            float z = size * 0.1F;
            float z3 = 2 * z;
            using (Pen p = new Pen(Color.MediumSeaGreen, z))
            using (Brush b = new SolidBrush(Colour))
            {
                // The arm runs from the bottom centre to a point a quarter down the cell, leaning
                // sideways by Data1 thirds of the cell; for size 30 and Data1 1 the tip is at (x +
                // 25, y + 7.5), and Data1 0 leaves it upright.
                g.DrawLine(p, x + size / 2, y + size, x + size / 2 + Data1 * size / 3, y + size / 4);
                g.FillEllipse(b, x + size / 2 + Data1 * size / 3 - z, y + size / 4 - z, 2 * z, 2 * z);
                // The pivot disc is centred on the bottom centre of the cell, so its lower half
                // falls below the cell.
                g.FillEllipse(b, x + size / 2 - z3, y + size - z3, 2 * z3, 2 * z3);                
            }
        }

        if (Type == "ladder")
        {
            // The ladder is drawn by a new Cell built from these two characters, with a last
            // argument of zero.
            var ladderStyle = new Cell('=','!');
            ladderStyle.Draw(g, x, y, size, 0);
        }
    }

    public void DrawGrey(Graphics g, float x, float y, float progress, float size)
    {
        if (size == 0) 
            return;   // draw nothing
        // Every shape here uses this half-transparent white, and the peep number, pill disc, heart
        // and lever keep the layout from Draw; eyes, the pill's rim and label, the door's outline,
        // number and knob, lightning bolts and block edges are left out.
        var colourFaded = Color.FromArgb(127, 255, 255, 255);
        //draw peeps with numbers
        if (Type == "peep") 
        {
            float s = size;
            using (Brush b = new SolidBrush(colourFaded))
            {
                Font font = new Font(FontFamily.GenericSansSerif, s, FontStyle.Bold);
                var text = Data1.ToString();
                var sx = g.MeasureString(text, font).Width;
                var sy = g.MeasureString(text, font).Height;
                // Same rescaling of numbers of two or more digits as in Draw, so the faded number
                // matches its coloured version.
                if (Data1 > 9)
                {
                    sx = g.MeasureString(text, font).Width;
                    sy = g.MeasureString(text, font).Height;
                    s = 0.95F * size * sy / sx;
                    font.Dispose();
                    font = new Font(FontFamily.GenericSansSerif, s, FontStyle.Regular);
                    sx = g.MeasureString(text, font).Width;
                    sy = g.MeasureString(text, font).Height;
                }

                var yAdjustment = size * 0.095F;

                g.DrawString(text, font, b, x + size / 2 - sx / 2, y + size / 2 - sy / 2 + yAdjustment);
                font.Dispose();
            }
       }

        //draw pills with numbers
        if (Type == "pill")
        {
            float ps = 0.75F * size;

            // Only the disc is drawn; the pill's label and white rim are left out.
            using (var b = new SolidBrush(colourFaded))
            {
                float offset = (size - ps) / 2;

                g.FillEllipse(b, x + offset, y + offset, ps, ps);

            }

           }

        //draw heart
        if (Type == "heart")
        {
            float fontsize = 0.5F * size;
            using (var b = new SolidBrush(colourFaded))
            using (Font font = new Font(FontFamily.GenericSansSerif, fontsize, FontStyle.Regular))
            {
                string text = "❤";
                float length = g.MeasureString(text, font).Width;
                float height = g.MeasureString(text, font).Height;
                g.DrawString(text, font, b, x + size / 2 - length / 2, y + size / 2 - height / 2);
            }
        }

        //draw power
        if (Type == "power")
        {
            float d = 0.5F * size;
            using (SolidBrush b1 = new SolidBrush(colourFaded))
            {
                float offset = (size - d) / 2;
                g.FillEllipse(b1, x + offset, y + offset, d, d);
            }
        }
        //draw lightning
        if (Type == "lightning")
        {
            float d = 0.5F * size;
            using (SolidBrush b1 = new SolidBrush(colourFaded))
            {
                float offset = (size - d) / 2;
                g.FillEllipse(b1, x + offset, y + offset, d, d);
            }
        }

        //draw door
        if (Type == "door")
        {
            // The door keeps its two rectangles, in translucent grey and translucent black, but no
            // outline, number or knob.
            using (SolidBrush b0 = new SolidBrush(Color.FromArgb(127, 127, 127, 127)))
            using (SolidBrush b2 = new SolidBrush(Color.FromArgb(127, 0, 0, 0)))
            using (Font font = new Font(FontFamily.GenericSansSerif, size / 3, FontStyle.Regular))
            {
                g.FillRectangle(b0, x, y, size, size);
                
                float op = size * 0.2F;
                g.FillRectangle(b2, x + op, y, size - 2 * op, size);
            }
        }

        //draw monster
        if (Type == "monster")
        {
            using (SolidBrush monsterBrush = new SolidBrush(colourFaded))
            {
                if (Info == "3") g.FillPolygon(monsterBrush, new Point[] { 
                    new Point((int)x, (int)(y + size)), 
                    new Point((int)(x + size), (int)(y + size)), 
                    new Point((int)(x + size / 2),(int)(y + size*0.134))});

                if (Info == "4") {
                    var z = size * 0.9F;
                    g.FillPolygon(monsterBrush, new Point[] { 
                        new Point((int)(x  + size/2 - z / 2), (int)(y + size)), 
                        new Point((int)(x  + size/2 - z / 2), (int)(y + size - z)), 
                        new Point((int)(x  + size/2 + z / 2), (int)(y + size - z)), 
                        new Point((int)(x  + size/2 + z / 2), (int)(y + size))});
                }

                if (Info == "5") {
                    var r = size / 2;
                    if (pentX == null)
                    {
                        pentX = new float[5];
                        pentY = new float[5];
                        float heightOffset = 0;
                        for (int i = 0; i < 5; i++)
                        {
                            pentX[i] = (float)Math.Sin(i * 72 * Math.PI / 180);
                            pentY[i] = -(float)Math.Cos(i * 72 * Math.PI / 180);
                            heightOffset = Math.Max(heightOffset, pentY[i]);
                        }
                        for (int i = 0; i < 5; i++)
                            pentY[i] = pentY[i] - heightOffset;
                    }
                    Point[] pentagon = new Point[5];
                    for (int i = 0; i < 5; i++)
                        pentagon[i] = new Point((int)(x + size/2 + r * pentX[i]), (int)(y + size + r * pentY[i]));
                    g.FillPolygon(monsterBrush, pentagon);
                }

                if (Info == "6") {
                    var r = size / 2;
                    if (hexX == null)
                    {
                        hexX = new float[6];
                        hexY = new float[6];
                        float heightOffset = 0;
                        for (int i = 0; i < 6; i++)
                        {
                            hexX[i] = (float)Math.Sin(i * 60 * Math.PI / 180);
                            hexY[i] = -(float)Math.Cos(i * 60 * Math.PI / 180);
                            heightOffset = Math.Max(heightOffset, hexY[i]);
                        }
                        for (int i = 0; i < 6; i++)
                            hexY[i] = hexY[i] - heightOffset;
                    }
                    Point[] hexagon = new Point[6];
                    for (int i = 0; i < 6; i++)
                        hexagon[i] = new Point((int)(x + size / 2 + r * hexX[i]), (int)(y + size + r * hexY[i]));
                    g.FillPolygon(monsterBrush, hexagon);
                }

                if (Info == "7")
                {
                    var r = size / 2;
                    if (heptX == null)
                    {
                        heptX = new float[7];
                        heptY = new float[7];
                        float heightOffset = 0;
                        for (int i = 0; i < 7; i++)
                        {
                            heptX[i] = (float)Math.Sin(i * 51 * Math.PI / 180);
                            heptY[i] = -(float)Math.Cos(i * 51 * Math.PI / 180);
                            heightOffset = Math.Max(heightOffset, heptY[i]);
                        }
                        for (int i = 0; i < 7; i++)
                            heptY[i] = heptY[i] - heightOffset;
                    }
                    Point[] heptagon = new Point[7];
                    for (int i = 0; i < 7; i++)
                        heptagon[i] = new Point((int)(x + size / 2 + r * heptX[i]), (int)(y + size + r * heptY[i]));
                    g.FillPolygon(monsterBrush, heptagon);
                }
                if (Info == "0")
                {
                    // As in Draw, painting the circle monster resets Asleep from U and V, even
                    // though no eyes are drawn here.
                    Asleep = U == 0 && V == 0;
                    g.FillEllipse(monsterBrush, x, y, size, size);
                }
            }
        }
         //draw support
        if (Type == "support")
        {
            using (var brush = new SolidBrush(colourFaded))
            {
                var w = size / 6;
                Rectangle pill = new Rectangle((int)(x + size / 2 - w), (int)(y), (int)(2 * w), (int)size);
                g.FillRectangle(brush, pill);
            }
        }
        //draw support
        if (Type == "light_support")
        {
            using (var brush = new SolidBrush(colourFaded))
            {
                var w = size / 12;
                var h = size;
                // Same shrinking rule as Draw, so the faded bar follows the same progress.
                if (Data1 == 1)            
                    h *= (1-progress);
                Rectangle pill = new Rectangle((int)(x + size / 2 - w), (int)(y), (int)(2 * w), (int)h);
                g.FillRectangle(brush, pill);
            }
        }
        //draw light platform
        if (Type == "light_platform")
        {
            using (var brush = new SolidBrush(colourFaded))
            {
                var h = size / 5;
                var offh = 0F;
                // The strip slides as in Draw, but its colour is fixed and Colour is not changed.
                if (Data1 == 2)
                {
                    offh = (size - h) * progress;
                }
                Rectangle pill = new Rectangle((int)(x), (int)(y + offh), (int)(size), (int)h);
                g.FillRectangle(brush, pill);
            }
        }
        //draw platform or ceiling
        if (Type == "block")
        {
            using (var brush = new SolidBrush(colourFaded))
            {
                Rectangle block = new Rectangle((int)x, (int)y, (int)(size), (int)size);
                g.FillRectangle(brush, block);
               
  
            }
        }

        //draw lever
        if (Type == "lever")
        {
            float z = size * 0.1F;
            float z3 = 2 * z;
            using (var p = new Pen(colourFaded, z))
            using (var b = new SolidBrush(colourFaded))
            {
                g.DrawLine(p, x + size / 2, y + size, x + size / 2 + Data1 * size / 3, y + size / 4);
                g.FillEllipse(b, x + size / 2 + Data1 * size / 3 - z, y + size / 4 - z, 2 * z, 2 * z);
                g.FillEllipse(b, x + size / 2 - z3, y + size - z3, 2 * z3, 2 * z3);                
            }
        }
    }

    /// <summary>
    /// Sorting with this order puts higher ZOrder first, because the other item's ZOrder is
    /// compared with this one's.
    /// </summary>
    public int CompareTo(object obj)
    {
        if (obj == null)
        {
            // A null argument counts as smaller, so this item sorts after null.
            return 1;
        }

        var otherThing = obj as Thing;
        if (otherThing != null)
        {
            return otherThing.ZOrder.CompareTo(this.ZOrder);  //default high z-order gets drawn at the top
        }
        else
        {
            // Comparing with anything other than a Thing throws rather than picking an order.
            throw new ArgumentException("Object is not a Thing");
        }
    }

    /// <summary>
    /// Fill colour for most types; light_platform overwrites it whenever Draw runs.
    /// </summary>
    public Color Colour { get; set; }

    /// <summary>
    /// U and V give the pupils' horizontal and vertical shift in DrawEyes, and both zero marks a
    /// circle monster as asleep.
    /// </summary>
    public int U { get; set; }

    public int V { get; set; }

    /// <summary>
    /// The number on peeps and doors, the lever's lean, and the animation switch for light_support
    /// (1) and light_platform (2).
    /// </summary>
    public int Data1 { get; set; }

    /// <summary>
    /// Chooses between open eyes and crossed-out eyes in DrawEyes.
    /// </summary>
    public bool Alive
    {
        get;
        set;
    }

    /// <summary>
    /// Eyes are placed relative to the cell: for size 100 the white circles have radius 12, centres
    /// at x + 35.6 and x + 64.4, and both sit 14.4 below the top.
    /// </summary>
    public void DrawEyes(Graphics g, float x, float y, float size, float progress)
    {
        using (Brush wb = new SolidBrush(Color.White))
        using (Brush cb = new SolidBrush(Color.Cyan))
        using (Brush bb = new SolidBrush(Color.Black))
        using (Pen deadPen = new Pen(Color.White, size * 0.05F))
        {
            if (Alive)
            {
                bool closed = false;
                bool winkLeft = false;
    
                // A non-blinking item keeps both eyes open on every call.
                if (blinks)
                {
                    // only randomly blink every 5 to 15 seconds
                    if (blinkTime - DateTime.Now <= TimeSpan.Zero)
                    {
                        // Once the deadline has passed a new one is set 5 to 14 seconds ahead, and
                        // whether that next blink is a wink is decided now.
                        blinkTime = DateTime.Now + TimeSpan.FromSeconds(random.Next(5, 15));
                        // Random.Next(20) returns 0 to 19, so exactly one value in twenty makes a
                        // wink.
                        wink = random.Next(20) == 1;  // 1 in 20 chance that this time will be a wink
                    }

                    // The eyes are shut during the last 300 ms before the deadline, so a blink
                    // lasts up to 300 ms and ends when the timer is reset.
                    closed = blinkTime - DateTime.Now <= TimeSpan.FromMilliseconds(300);
                    // A wink keeps the first eye open and turns the closure into skipping the
                    // second eye.
                    if (closed && wink)
                    {
                        closed = false;
                        winkLeft = true;
                    }
                }


                if (!closed)
                {
                    // if falling look around
                    float useU = U;
                    // While falling, the pupils go round in a circle twice as progress runs from 0
                    // to 1, ignoring U and V.
                    if (Falling)
                        useU = (float)Math.Sin(4 * Math.PI * progress);

                    float useV = V;
                    if (Falling)
                        useV = (float)Math.Cos(4 * Math.PI * progress);


                    // y0, y0b and y0c are the radii of the white, cyan and black discs, at 12%,
                    // 10% and 7% of the cell.
                    float y0 = size * 0.12F;
                    float y0b = size * 0.1F;
                    float y0c = size * 0.07F;
                    float yC = y0 * 1.2F;
                    float x1 = x + size / 2 - yC;
                    float y1 = y + yC;

                    // With U and V of magnitude 1 the pupil moves by 4% of the cell.
                    float sfoc = size * 0.04F;  // controls how far the eye ball shifts
                    g.FillEllipse(wb, x1 - y0, y1 - y0, 2 * y0, 2 * y0);
                    g.FillEllipse(cb, x1 - y0b, y1 - y0b, 2 * y0b, 2 * y0b);
                    // The black pupil is offset from the eye centre by the U and V shift, so it
                    // points in the direction they give.
                    g.FillEllipse(bb, x1 - y0c + sfoc * useU, y1 - y0c + sfoc * useV, 2 * y0c, 2 * y0c);

                    // The second eye reuses y1 and changes only its x centre.
                    if (!winkLeft)
                    {
                        x1 = x + size / 2 + yC;
                        g.FillEllipse(wb, x1 - y0, y1 - y0, 2 * y0, 2 * y0);
                        g.FillEllipse(cb, x1 - y0b, y1 - y0b, 2 * y0b, 2 * y0b);
                        g.FillEllipse(bb, x1 - y0c + sfoc * useU, y1 - y0c + sfoc * useV, 2 * y0c, 2 * y0c);
                    }
                }
            }
            else
            {
                //dead
                var ey = size * 0.1F;
                // The dead crosses use the same eye centres as the open eyes, each an X reaching
                // 10% of the cell either side.
                float y0 = size * 0.12F;
                float yC = y0 * 1.2F;
                float x1 = x + size / 2 - yC;
                float y1 = y + yC;
                g.DrawLine(deadPen, x1 - ey, y1 - ey, x1 + ey, y1 + ey);
                g.DrawLine(deadPen, x1 + ey, y1 - ey, x1 - ey, y1 + ey);

                x1 = x + size / 2 + yC;
                g.DrawLine(deadPen, x1 - ey, y1 - ey, x1 + ey, y1 + ey);
                g.DrawLine(deadPen, x1 + ey, y1 - ey, x1 - ey, y1 + ey);

            }
        }

    }

    public bool Asleep { get; set; }

    public int Data2 { get; set; }

    public int Power { get; set; }

    /// <summary>
    /// Static so other code can draw a bolt of any colour without an item; pillsize, not size, sets
    /// the bolt's height.
    /// </summary>
    public static void DrawLightning(Graphics g, float x, float y, float size, float pillsize, Color colour)
    {
        // dy is the half-height of the bolt and dyy its sideways kink; for pillsize 20, dy is 9
        // and dyy is 3.6.
        float dy = pillsize * 0.45F;
        float dyy = 0.4F * dy;
        using (SolidBrush blackBrush = new SolidBrush(colour))
        {
            // The upper triangle runs from the top point to a kink left of and below the centre,
            // then back to the centre.
            g.FillPolygon(blackBrush, new PointF[] { new PointF(x + size / 2, y + size / 2 - dy), new PointF(x + size / 2 - dyy, y + size / 2 + dyy), new PointF(x + size / 2, y + size / 2) });
            // The lower triangle mirrors the upper one through the centre, so the two together
            // form a zig-zag bolt.
            g.FillPolygon(blackBrush, new PointF[] { new PointF(x + size / 2, y + size / 2 + dy), new PointF(x + size / 2 + dyy, y + size / 2 - dyy), new PointF(x + size / 2, y + size / 2) });
        }
    }

    public int LightningAvailable { get; set; }

    public bool LightningNow { get; set; }

    public Thing LightningThing { get; set; }

    public bool LightningTarget { get; set; }

    public bool Falling { get; set; }

    /// <summary>
    /// Per-instance blink state: the deadline of the next blink, whether blinking is on, and
    /// whether the coming blink is a wink.
    /// </summary>
    DateTime blinkTime;
    bool blinks;
    bool wink;

    /// <summary>
    /// Unit-circle vertex tables, null until the first shape that needs them is drawn, then shared
    /// by every instance.
    /// </summary>
    static float[] pentX = null;
    static float[] pentY = null;
    static float[] hexX = null;
    static float[] hexY = null;

    /// <summary>
    /// These colours are static, so setting one through its property changes it for every reader in
    /// the program.
    /// </summary>
    static Color colourTriangle = Color.Magenta;
    static Color colourSquare = Color.Orange;
    static Color colourPentagon = Color.SpringGreen;
    static Color colourHexagon = Color.HotPink;
    static Color colourCircle = Color.FromArgb(100, 230, 180);
    /// <summary>
    /// One Random shared by all instances, used for blink timing and wink choice.
    /// </summary>
    static Random random = new Random();

    public static Color ColourTriangle
    {
        get
        {
            return colourTriangle;
        }

        set
        {
            colourTriangle = value;
        }
    }

    public static Color ColourSquare
    {
        get
        {
            return colourSquare;
        }

        set
        {
            colourSquare = value;
        }
    }

    public static Color ColourPentagon
    {
        get
        {
            return colourPentagon;
        }

        set
        {
            colourPentagon = value;
        }
    }

    public static Color ColourHexagon
    {
        get
        {
            return colourHexagon;
        }

        set
        {
            colourHexagon = value;
        }
    }

    public static Color ColourCircle
    {
        get
        {
            return colourCircle;
        }

        set
        {
            colourCircle = value;
        }
    }

    /// <summary>
    /// Turns blinking on or off after construction; the constructor enables it only for peeps and
    /// monsters.
    /// </summary>
    public bool Blinks
    {
        get
        {
            return blinks;
        }

        set
        {
            blinks = value;
        }
    }

    static Color colourHeptagon = Color.DeepSkyBlue;
    static float[] heptX = null;
    static float[] heptY = null;

    public static Color ColourHeptagon
    {
        get
        {
            return colourHeptagon;
        }

        set
        {
            colourHeptagon = value;
        }
    }

    /// <summary>
    /// The copy is built through the main constructor, so Data1 becomes 0, Asleep is recomputed
    /// from Info, blinking is reset by Type, a new blink time is drawn, and Alive, U, V, Power and
    /// the lightning fields are not carried over.
    /// </summary>
    public object Clone()
    {
        return new Thing(Type, Info, 0, Colour, M, N, ZOrder);
    }

}
}
