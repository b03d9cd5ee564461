/*
 * Shows a picture loaded from the bitmaps folder, named by Filename, in a window sized to fit it,
 * placed 100 pixels right of and below MainX and MainY. A click on the picture or the Enter key
 * closes it with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NumberPeeps
{
    public partial class FormFinish : Form
    {
        int mainX, mainY;
        string filename;

        public int MainX { get { return mainX; } set { mainX = value; } }
        public int MainY { get { return mainY; } set { mainY = value; } }
        public string Filename { get { return filename; } set { filename = value; } }

        public FormFinish()
        {
            InitializeComponent();
        }

        private void FormFinish_Load(object sender, EventArgs e)
        {
            // Filename must be set before the form loads, since the image is read here.
            Bitmap bitmap = new Bitmap("bitmaps/"+filename);
            pictureBox1.Image = bitmap;
            pictureBox1.Size = pictureBox1.Image.Size;
            ClientSize = pictureBox1.Size;
            Location = new Point(MainX + 100, MainY + 100);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void FormFinish_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives as a carriage return character.
            if (e.KeyChar == '\r')
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
