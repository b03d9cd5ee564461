/*
 * A level editor window: the picture box shows the level grid on the left and a palette of
 * placeable things to its right, and the mouse handlers change cells and the thing list according
 * to one of three modes (plain editing, area select or paste). A level has to be made with New
 * level or loaded with Choose level before editing, and both paths rebuild the palette through
 * MakeThingMenu. Paint computes squareSize, and every mouse handler divides pixel positions by it,
 * so clicks are mapped with the size from the latest paint. The selection corners drive Clear,
 * Fill and Copy, and Copy fills the shared Copied.CopiedArea that paste stamps back. Save writes
 * one text row per grid row, followed by a legend of pill values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace NumberPeeps
{
	public partial class FormEditLevel : Form
	{
		/// <summary>
		/// Width of the palette in squares; paint lays thingMenu out in rows of this many and
		/// reserves this width plus two spacing squares beside the grid.
		/// </summary>
		const int thingMenuHSize = 3;

		/// <summary>
		/// Position of the calling window, set by the caller before showing; Load places this form
		/// 100 pixels right of and below it.
		/// </summary>
		int mainX, mainY;
		public int MainX { get { return mainX; } set { mainX = value; } }
		public int MainY { get { return mainY; } set { mainY = value; } }

		/// <summary>
		/// Name of the loaded or last saved file without its directory; empty for a new level,
		/// which makes Save offer a default name.
		/// </summary>
		string filename;

		Level editLevel;
		/// <summary>
		/// Level number passed to cell drawing and stamped into things: peeps get this minus one
		/// and doors get this value as Data1.
		/// </summary>
		int editLevelNumber;

		Thing[] thingMenu;

		/// <summary>
		/// Side of one grid square in pixels, recomputed on every paint from the picture box size
		/// and the level size.
		/// </summary>
		float squareSize;
		/// <summary>
		/// Palette entry picked with the left button; while it is set the timer keeps repainting so
		/// it follows the pointer, and MouseUp drops a copy of it.
		/// </summary>
		Thing draggingThing;
		int mouseX, mouseY;

		/// <summary>
		/// Copy of the last thing dropped from the palette; a right click on a cell stamps another
		/// copy of it there.
		/// </summary>
		Thing lastThingAdded;
		/// <summary>
		/// Position of the pill in thingMenu; the value panel's buttons edit that entry's Info and
		/// Colour.
		/// </summary>
		int thingMenuPillIndex;

		/// <summary>
		/// Set by each change to the level and cleared by new, load and save; Exit, Choose level
		/// and New level ask before discarding while it is set.
		/// </summary>
		bool edited;

		/// <summary>
		/// Selection corners in cells: corner 1 is where the press started and corner 2 follows the
		/// drag; all four are -1 when nothing is selected.
		/// </summary>
		int copyM1, copyN1, copyM2, copyN2;
		/// <summary>
		/// togglingRock lasts from a left press in edit mode until release; addingRock records
		/// whether that press made the cell rock, so dragging paints the same value over the cells
		/// it crosses.
		/// </summary>
		bool togglingRock, addingRock;

		public FormEditLevel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Closes the form with an OK result, asking first if there are unsaved edits; a Cancel
		/// answer leaves the editor open.
		/// </summary>
		private void buttonExit_Click(object sender, EventArgs e)
		{
			if (edited)
			{
				DialogResult result = MessageBox.Show("Exit without saving changes?", Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (result != DialogResult.OK)
					return;
			}

			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Places the form, resets both modes and lays out the controls. Paste is enabled only when
		/// Copied.CopiedArea already holds an area copied earlier, and Save stays disabled until a
		/// level exists.
		/// </summary>
		private void FormEditLevel_Load(object sender, EventArgs e)
		{
			Location = new Point(MainX + 100, MainY + 100);
			filename = "";
			checkBoxSelect.Enabled = true;
			checkBoxSelect.Checked = false;
			checkBoxPaste.Enabled = Copied.CopiedArea != null;
			checkBoxPaste.Checked = false;
			FormEditLevel_Resize(null, null);

			buttonTimes.Text = "×";
			buttonDivide.Text = "÷";

			buttonSaveLevel.Enabled = false;
		}

		/// <summary>
		/// Draws the cells, the things, the palette and then the current mode's overlay, so the
		/// overlay ends up on top. Nothing is drawn until a level exists.
		/// </summary>
		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			if (editLevel == null)
				return;

			Graphics g = e.Graphics;
			g.Clear(pictureBox1.BackColor);

			// Width in squares: the level, one gap, the palette columns and one more. Example: a
			// 20 × 15 level in a 571 × 499 box gives 25 squares across and min(571/25, 499/15) =
			// min(22.84, 33.27) = 22.84 pixels.
			int menuHSize = editLevel.MSize + thingMenuHSize + 2;
			squareSize = Math.Min((float)pictureBox1.ClientSize.Width / menuHSize, (float)pictureBox1.ClientSize.Height / editLevel.NSize);

			for (int m = 0; m < editLevel.MSize; m++)
				for (int n = 0; n < editLevel.NSize; n++)
					editLevel.Cells[m, n].Draw(g, m * squareSize, n * squareSize, squareSize, editLevelNumber);

			foreach (Thing thing in editLevel.ThingList)
				thing.Draw(g, thing.M * squareSize, thing.N * squareSize, 0, squareSize);

			// The palette starts one square right of the grid; entry i goes to column i % 3 and
			// row i / 3, so the 19 entries fill seven rows with one entry on the last.
			float menuX = (editLevel.MSize + 1) * squareSize;
			int mCorner = 0;
			int nCorner = 0;
			for (int i = 0; i < thingMenu.Length; i++)
			{
				thingMenu[i].Draw(g, menuX + mCorner * squareSize, nCorner * squareSize, 0, squareSize);
				mCorner++;
				if (mCorner >= thingMenuHSize)
				{
					mCorner = 0;
					nCorner++;
				}
			}

			// The pill value panel is right-aligned with the palette; with 19 entries its top is
			// 20/3, about 6.67 squares, down.
			panelPillValues.Left = (int)(menuX + thingMenuHSize * squareSize) - panelPillValues.Width;
			panelPillValues.Top = (int)((thingMenu.Length + 1) * squareSize / thingMenuHSize);

			if (checkBoxSelect.Checked == false && checkBoxPaste.Checked == false)
			{
				// The dragged thing is drawn centred on the pointer.
				if (draggingThing != null)
					draggingThing.Draw(g, mouseX - squareSize / 2, mouseY - squareSize / 2, 0, squareSize);
			}
			else if (checkBoxSelect.Checked == true)
			{
				// Both corners are inclusive, hence the +1. Example: corners (5,2) and (3,4) shade
				// a 3 × 3 block starting at cell (3,2).
				int i = Math.Min(copyM1, copyM2);
				int j = Math.Min(copyN1, copyN2);
				int w = Math.Abs(copyM1 - copyM2) + 1;
				int h = Math.Abs(copyN1 - copyN2) + 1;

				using (SolidBrush brush = new SolidBrush(Color.FromArgb(127, 127, 127, 127)))
					g.FillRectangle(brush, i * squareSize, j * squareSize, w * squareSize, h * squareSize);
			}
			else if (checkBoxPaste.Checked == true)
			{
				// The cell under the pointer is the top-left of the paste, and the copied area is
				// clipped at the right and bottom edges. Example: a 6-wide copy at column 17 of a
				// 20-wide level gives i2 = 17 + min(5, 2) = 19.
				int i = (int)(mouseX / squareSize);
				int j = (int)(mouseY / squareSize);
				int i2 = i + Math.Min(Copied.CopiedArea.MSize - 1, editLevel.MSize - i - 1);
				int j2 = j + Math.Min(Copied.CopiedArea.NSize - 1, editLevel.NSize - j - 1);

				for (int m = i; m <= i2; m++)
					for (int n = j; n <= j2; n++)
						Copied.CopiedArea.Cells[m - i, n - j].DrawGrey(g, m * squareSize, n * squareSize, squareSize);

				// Things are clipped like the cells. The peep and lever Data1 values set here
				// match the ones paste gives them.
				foreach (Thing thing in Copied.CopiedArea.ThingList)
					if (thing.M + i <= i2 && thing.N + j <= j2)
					{
						if (thing.Type == "peep")
							thing.Data1 = editLevelNumber - 1;
						if (thing.Type == "lever")
							thing.Data1 = -1;
						thing.DrawGrey(g, (thing.M + i) * squareSize, (thing.N + j) * squareSize, editLevelNumber, squareSize);
					}
			}
		}

		/// <summary>
		/// Stretches the picture box over the client area left of the group box and pins the group
		/// box to the right edge. Load calls this with null arguments, and a minimized window is
		/// left as it is.
		/// </summary>
		private void FormEditLevel_Resize(object sender, EventArgs e)
		{
			if (WindowState == FormWindowState.Minimized)
				return;

			pictureBox1.Left = 0;
			pictureBox1.Top = 0;
			pictureBox1.Width = ClientSize.Width - groupBox1.Width;
			pictureBox1.Height = ClientSize.Height;

			groupBox1.Left = ClientSize.Width - groupBox1.Width;
			groupBox1.Top = 0;

			// Only repaints once a level exists, loaded or new.
			if (editLevel != null)
				pictureBox1.Invalidate();
		}

		/// <summary>
		/// Loads a level chosen in FormChooseLevel, where an empty Filename means nothing was
		/// chosen.
		/// </summary>
		private void buttonChooseLevel_Click(object sender, EventArgs e)
		{
			if (edited)
			{
				DialogResult result = MessageBox.Show("Unsaved changes, are you sure?", Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (result != DialogResult.OK)
					return;
			}

			FormChooseLevel formChooseLevel = new FormChooseLevel();
			formChooseLevel.MainX = Left;
			formChooseLevel.MainY = Top;
			formChooseLevel.Filename = "";
			formChooseLevel.ShowDialog();
			filename = formChooseLevel.Filename;
			formChooseLevel.Dispose();
			if (filename != "")
				try
				{
					// The level number is read from characters 5 and 6 of the name, the form Save
					// enforces, so "level07_.dat" gives 7. Any parse or load failure lands in the
					// catch, which falls back to the defaults below.
					editLevelNumber = int.Parse(filename.Substring(5, 2));
					editLevel = new Level("levels/" + filename, editLevelNumber, true);

					// Blinking is turned off so things stay steady while editing.
					foreach (Thing thing in editLevel.ThingList)
						thing.Blinks = false;

					labelFileName.Text = filename;
					// Each change here raises the control's ValueChanged handler, which acts on
					// the level just loaded. A value outside a control's range (level 1 to 10,
					// sizes at least 4 and at most the default maximum) throws and is treated as a
					// failed load.
					numericUpDownLevel.Value = editLevelNumber;
					numericUpDownXSize.Value = editLevel.MSize;
					numericUpDownYSize.Value = editLevel.NSize;
				}
				catch
				{
					filename = "";
				}
			// On cancel or a failed load, this resets the controls to level 1 and 20 × 15. If a
			// level is already open, the handlers renumber and resize it to match.
			if (filename == "")
			{
				editLevelNumber = 1;
				numericUpDownLevel.Value = 1;
				numericUpDownXSize.Value = 20;
				numericUpDownYSize.Value = 15;
			}

			// The palette is rebuilt on every path because its peeps and door carry the level
			// number.
			MakeThingMenu();
			pictureBox1.Invalidate();
			buttonSaveLevel.Enabled = true;
			checkBoxSelect.Checked = false;
			edited = false;
		}

		/// <summary>
		/// Rebuilds the 19-entry palette; the constructor arguments are type, info, Data1, colour,
		/// M, N and z-order. Peeps get the level number minus one, the door the level number and
		/// the lever -1. The pill is reset to "+1" each time, dropping any value picked from the
		/// panel, and thingMenuPillIndex must stay equal to the pill's slot.
		/// </summary>
		public void MakeThingMenu()
		{
			thingMenu = new Thing[19];

			thingMenu[0] = new Thing("peep", "1", editLevelNumber - 1, Color.FromArgb(0, 255, 0), 0, 0, 1);
			thingMenu[1] = new Thing("peep", "2", editLevelNumber - 1, Color.Red, 0, 0, 1);
			thingMenu[2] = new Thing("monster", "3", 1, Thing.ColourTriangle, 0, 0, 2);
			thingMenu[3] = new Thing("monster", "4", 1, Thing.ColourSquare, 0, 0, 2);
			thingMenu[4] = new Thing("monster", "5", 1, Thing.ColourPentagon, 0, 0, 2);
			thingMenu[5] = new Thing("monster", "6", 1, Thing.ColourHexagon, 0, 0, 2);
			thingMenu[6] = new Thing("monster", "7", 1, Thing.ColourHeptagon, 0, 0, 2);
			thingMenu[7] = new Thing("monster", "0", 1, Thing.ColourCircle, 0, 0, 2);
			thingMenu[8] = new Thing("door", ">", editLevelNumber, Color.Green, 0, 0, 3);
			thingMenu[9] = new Thing("support", "I", 0, Color.Brown, 0, 0, 4);
			thingMenu[10] = new Thing("light_support", "L", 0, Color.OliveDrab, 0, 0, 4);
			thingMenu[11] = new Thing("block", "B", 0, Color.Brown, 0, 0, 4);
			thingMenu[12] = new Thing("light_platform", "-", 0, Color.Blue, 0, 0, 4);
			thingMenu[13] = new Thing("lever", "/", -1, Color.MediumBlue, 0, 0, 0);
			thingMenu[14] = new Thing("ladder", "=", 0, Color.Goldenrod, 0, 0, 5);
			thingMenu[15] = new Thing("heart", "", 0, Color.Cyan, 0, 0, 5);
			thingMenu[16] = new Thing("power", "", 0, Color.White, 0, 0, 5);
			thingMenu[17] = new Thing("lightning", "", 0, Color.White, 0, 0, 5);
			thingMenu[18] = new Thing("pill", "+1", 0, Color.SkyBlue, 0, 0, 5);
			thingMenuPillIndex = 18;

			foreach (Thing t in thingMenu)
				t.Blinks = false;
		}

		/// <summary>
		/// Maps the press to a cell and acts on it inside the grid according to the mode; then,
		/// whatever the mode, checks whether the press landed on the palette.
		/// </summary>
		private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			// Any press hides the pill value panel; a right click on the pill below shows it
			// again.
			panelPillValues.Visible = false;

			bool mouseLeft = e.Button == System.Windows.Forms.MouseButtons.Left;
			bool mouseRight = e.Button == System.Windows.Forms.MouseButtons.Right;
			mouseX = e.X;
			mouseY = e.Y;

			int m = (int)(mouseX / squareSize);
			int n = (int)(mouseY / squareSize);

			if (editLevel != null && m >= 0 && m < editLevel.MSize && n >= 0 && n < editLevel.NSize)
				if (checkBoxSelect.Checked == false && checkBoxPaste.Checked == false)
				{
					if (mouseLeft == true)
					{
						foreach (Thing thing in editLevel.ThingList)
							if (thing.M == m && thing.N == n)
							{
								// Things are marked with M = -1 and removed afterwards because the
								// list can't change during foreach. The cell is also set to rock
								// so the toggle below turns it into a gap, which means one left
								// click clears both the thing and the rock.
								thing.M = -1;
								editLevel.Cells[m, n].Type = '#';
							}
						editLevel.ThingList.RemoveAll(thing => thing.M == -1);

						togglingRock = true;
						// Rock or ladder becomes a gap and any other cell becomes rock; addingRock
						// remembers which, for the drag in MouseMove.
						if (editLevel.Cells[m, n].Type == '#' || editLevel.Cells[m, n].Type == '=')
						{
							editLevel.Cells[m, n].Type = '.';
							addingRock = false;
						}
						else
						{
							editLevel.Cells[m, n].Type = '#';
							addingRock = true;
						}

						edited = true;
						pictureBox1.Invalidate();
					}
					else if (mouseRight == true && lastThingAdded != null && lastThingAdded.Type != "peep")
					{
						foreach (Thing thing in editLevel.ThingList)
							if (thing.M == m && thing.N == n)
							{
								thing.M = -1;
							}
						editLevel.ThingList.RemoveAll(thing => thing.M == -1);

						if (lastThingAdded.Type != "ladder")
							editLevel.ThingList.Add(new Thing(lastThingAdded.Type, lastThingAdded.Info, lastThingAdded.Data1, lastThingAdded.Colour, m, n, lastThingAdded.ZOrder));
						else
							editLevel.Cells[m, n].Type = '=';

						edited = true;
						pictureBox1.Invalidate();
					}
				}
				else if (checkBoxSelect.Checked == true)
				{
					// A press starts a new selection with both corners on this cell.
					copyM1 = copyM2 = m;
					copyN1 = copyN2 = n;
					pictureBox1.Invalidate();
				}
				else if (checkBoxPaste.Checked == true)
				{
					// Same anchor and clipping as the paste preview in paint. Cells are cloned so
					// the clipboard keeps its own copy and can be pasted again. Things already
					// inside the target rectangle are removed before the copies are added, and
					// peep, lever and door data are reset for this level.
					int i = (int)(mouseX / squareSize);
					int j = (int)(mouseY / squareSize);
					int i2 = i + Math.Min(Copied.CopiedArea.MSize - 1, editLevel.MSize - i - 1);
					int j2 = j + Math.Min(Copied.CopiedArea.NSize - 1, editLevel.NSize - j - 1);

					for (int x = i; x <= i2; x++)
						for (int y = j; y <= j2; y++)
							editLevel.Cells[x, y] = (Cell)Copied.CopiedArea.Cells[x - i, y - j].Clone();

					foreach (Thing thing in editLevel.ThingList)
						if (thing.M >= i && thing.M <= i2 && thing.N >= j && thing.N <= j2)
							thing.M = -1;
					editLevel.ThingList.RemoveAll(thing => thing.M == -1);

					foreach (Thing thing in Copied.CopiedArea.ThingList)
						if (thing.M + i <= i2 && thing.N + j <= j2)
						{
							Thing copiedThing = (Thing)thing.Clone();
							copiedThing.M = thing.M + i;
							copiedThing.N = thing.N + j;
							if (copiedThing.Type == "peep")
								copiedThing.Data1 = editLevelNumber - 1;
							if (copiedThing.Type == "lever")
								copiedThing.Data1 = -1;
							if (copiedThing.Type == "door")
								copiedThing.Data1 = editLevelNumber;
							editLevel.ThingList.Add(copiedThing);
						}

					edited = true;
					pictureBox1.Invalidate();
				}

			if (editLevel == null)
				return;

			// Column inside the palette, which starts at MSize + 1. Example: MSize 20, a press at
			// m = 22, n = 2 gives mm = 1 and i = 2 × 3 + 1 = 7, the monster labelled "0".
			int mm = m - editLevel.MSize - 1;
			if (mm >= 0 && mm < thingMenuHSize)
			{
				int i = n * thingMenuHSize + mm;

				// Presses on the empty squares after the last entry give i of 19 or more and are
				// ignored.
				if (i >= 0 && i < thingMenu.Length)
				{
					if (mouseLeft == true)
						draggingThing = thingMenu[i];
					else if (mouseRight == true && thingMenu[i].Type == "pill")
						panelPillValues.Visible = true;
				}
			}
		}

		/// <summary>
		/// Repaints only while a thing is being dragged, so it follows the pointer; MouseMove
		/// itself does not repaint in that case.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (draggingThing != null)
				pictureBox1.Invalidate();
		}

		private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
		{
			mouseX = e.X;
			mouseY = e.Y;

			// In edit mode, holding the left button after a press paints rock or gap on each cell
			// reached and removes any things there.
			if (checkBoxSelect.Checked == false && checkBoxPaste.Checked == false)
				if (e.Button == MouseButtons.Left && togglingRock == true)
				{
					int m = (int)(mouseX / squareSize);
					int n = (int)(mouseY / squareSize);
					// Leaving the grid ends handling of this move.
					if (m < 0 || m >= editLevel.MSize || n < 0 || n >= editLevel.NSize)
						return;

					if (addingRock == false)
						editLevel.Cells[m, n].Type = '.';
					else
						editLevel.Cells[m, n].Type = '#';
					foreach (Thing thing in editLevel.ThingList)
						if (thing.M == m && thing.N == n)
							thing.M = -1;
					editLevel.ThingList.RemoveAll(thing => thing.M == -1);

					pictureBox1.Invalidate();
				}
			// While selecting, the drag moves the second corner; positions outside the grid are
			// ignored, so the corner stays on the last cell inside.
			if (checkBoxSelect.Checked == true)
				if (e.Button == MouseButtons.Left)
				{
					int m = (int)(mouseX / squareSize);
					int n = (int)(mouseY / squareSize);
					if (editLevel != null && m >= 0 && m < editLevel.MSize && n >= 0 && n < editLevel.NSize)
					{
						copyM2 = m;
						copyN2 = n;
						pictureBox1.Invalidate();
					}
				}
			// The paste preview follows the pointer.
			if (checkBoxPaste.Checked == true)
				pictureBox1.Invalidate();
		}

		/// <summary>
		/// Ends any rock drag, then either drops the dragged thing or, after a selection drag,
		/// enables the area buttons.
		/// </summary>
		private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
		{
			togglingRock = false;

			if (draggingThing != null)
			{
				mouseX = e.X;
				mouseY = e.Y;
				int m = (int)(mouseX / squareSize);
				int n = (int)(mouseY / squareSize);
				// A drop outside the grid, including one back on the palette, places nothing.
				if (m >= 0 && m < editLevel.MSize && n >= 0 && n < editLevel.NSize)
				{
					foreach (Thing thing in editLevel.ThingList)
						if (thing.M == m && thing.N == n)
							thing.M = -1;
					editLevel.ThingList.RemoveAll(thing => thing.M == -1);

					// Dropping a peep removes any other peep with the same Info, so each peep
					// label appears at most once.
					if (draggingThing.Type == "peep")
					{
						foreach (Thing thing in editLevel.ThingList)
							if (thing.Type == "peep" && thing.Info == draggingThing.Info)
								thing.M = -1;
						editLevel.ThingList.RemoveAll(thing => thing.M == -1);
					}

					// Ladders are stored as the '=' cell type; every other thing joins the thing
					// list.
					if (draggingThing.Type != "ladder")
					{
						Thing addingThing = new Thing(draggingThing.Type, draggingThing.Info, draggingThing.Data1, draggingThing.Colour, m, n, draggingThing.ZOrder);
						addingThing.Blinks = false;
						editLevel.ThingList.Add(addingThing);
					}
					else
						editLevel.Cells[m, n].Type = '=';

					lastThingAdded = new Thing(draggingThing.Type, draggingThing.Info, draggingThing.Data1, draggingThing.Colour, m, n, draggingThing.ZOrder);

					// A thing dropped on rock turns the cell into a gap, unless a lever sits in
					// the cell directly above. A ladder has already turned its cell into '=' and
					// skips this.
					if (editLevel.Cells[m, n].Type == '#')
					{
						// change to a gap if this will no longer touch a lever
						bool changeToGap = true;
						foreach (Thing thing in editLevel.ThingList)
							if (thing.M == m && thing.N == n - 1 && thing.Type == "lever")
								changeToGap = false;
						if (changeToGap == true)
							editLevel.Cells[m, n].Type = '.';
					}

					edited = true;
				}
				draggingThing = null;
				pictureBox1.Invalidate();
			}
			else if (checkBoxSelect.Checked == true && copyM1 >= 0)
			{
				buttonClear.Enabled = true;
				buttonFill.Enabled = true;
				buttonCopy.Enabled = true;
			}
		}

		/// <summary>
		/// A pill's Info is one operator character followed by a digit, for example "+1". These
		/// four buttons replace the operator; + and - use SkyBlue, × and ÷ use LightSalmon.
		/// </summary>
		private void buttonPlus_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = '+' + thingMenu[thingMenuPillIndex].Info.Substring(1);
			thingMenu[thingMenuPillIndex].Colour = Color.SkyBlue;
			pictureBox1.Invalidate();
		}

		private void buttonMinus_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = '-' + thingMenu[thingMenuPillIndex].Info.Substring(1);
			thingMenu[thingMenuPillIndex].Colour = Color.SkyBlue;
			pictureBox1.Invalidate();
		}

		private void buttonTimes_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = '*' + thingMenu[thingMenuPillIndex].Info.Substring(1);
			thingMenu[thingMenuPillIndex].Colour = Color.LightSalmon;
			pictureBox1.Invalidate();
		}

		private void buttonDivide_Click(object sender, EventArgs e)
		{
			// Division is refused while the digit is 0, and the 0 button refuses a zero after '/',
			// so these buttons never produce "/0".
			if (int.Parse(thingMenu[thingMenuPillIndex].Info.Substring(1)) == 0)
			{
				MessageBox.Show("Yikes, don't divide by zero!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			else
			{
				thingMenu[thingMenuPillIndex].Info = '/' + thingMenu[thingMenuPillIndex].Info.Substring(1);
				thingMenu[thingMenuPillIndex].Colour = Color.LightSalmon;
				pictureBox1.Invalidate();
			}
		}

		/// <summary>
		/// Each digit button keeps the operator and replaces the rest with its single digit.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = thingMenu[thingMenuPillIndex].Info.Substring(0, 1) + '1';
			pictureBox1.Invalidate();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = thingMenu[thingMenuPillIndex].Info.Substring(0, 1) + '2';
			pictureBox1.Invalidate();
		}

		private void button3_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = thingMenu[thingMenuPillIndex].Info.Substring(0, 1) + '3';
			pictureBox1.Invalidate();
		}

		private void button4_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = thingMenu[thingMenuPillIndex].Info.Substring(0, 1) + '4';
			pictureBox1.Invalidate();
		}

		private void button5_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = thingMenu[thingMenuPillIndex].Info.Substring(0, 1) + '5';
			pictureBox1.Invalidate();
		}

		private void button6_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = thingMenu[thingMenuPillIndex].Info.Substring(0, 1) + '6';
			pictureBox1.Invalidate();
		}

		private void button7_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = thingMenu[thingMenuPillIndex].Info.Substring(0, 1) + '7';
			pictureBox1.Invalidate();
		}

		private void button8_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = thingMenu[thingMenuPillIndex].Info.Substring(0, 1) + '8';
			pictureBox1.Invalidate();
		}

		private void button9_Click(object sender, EventArgs e)
		{
			thingMenu[thingMenuPillIndex].Info = thingMenu[thingMenuPillIndex].Info.Substring(0, 1) + '9';
			pictureBox1.Invalidate();
		}

		private void button0_Click(object sender, EventArgs e)
		{
			if (thingMenu[thingMenuPillIndex].Info.Substring(0, 1) == "/")
			{
				MessageBox.Show("Yikes, don't divide by zero!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			thingMenu[thingMenuPillIndex].Info = thingMenu[thingMenuPillIndex].Info.Substring(0, 1) + '0';
			pictureBox1.Invalidate();
		}

		/// <summary>
		/// Starts a blank level with the size and number shown in the controls.
		/// </summary>
		private void buttonNewLevel_Click(object sender, EventArgs e)
		{
			if (edited)
			{
				DialogResult result = MessageBox.Show("Unsaved changes, are you sure?", Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (result != DialogResult.OK)
					return;
			}

			editLevel = new Level((int)numericUpDownXSize.Value, (int)numericUpDownYSize.Value);
			editLevelNumber = (int)numericUpDownLevel.Value;
			MakeThingMenu();
			pictureBox1.Invalidate();
			filename = "";
			labelFileName.Text = "New file";
			buttonSaveLevel.Enabled = true;
			edited = false;
		}

		/// <summary>
		/// Builds a grid of the new width filled with rock cells, keeps the old columns that still
		/// fit and drops things beyond the new edge. Example: shrinking from 20 to 18 keeps columns
		/// 0–17 and removes things in columns 18 and 19; growing adds rock columns on the right.
		/// </summary>
		private void numericUpDownXSize_ValueChanged(object sender, EventArgs e)
		{
			if (editLevel != null)
			{
				int newMSize = (int)numericUpDownXSize.Value;
				Cell[,] newCells = new Cell[newMSize, editLevel.NSize];
				for (int m = 0; m < newMSize; m++)
					for (int n = 0; n < editLevel.NSize; n++)
						newCells[m, n] = new Cell('#', ' ');
				for (int m = 0; m < Math.Min(newMSize, editLevel.MSize); m++)
					for (int n = 0; n < editLevel.NSize; n++)
						newCells[m, n] = editLevel.Cells[m, n];
				editLevel.Cells = newCells;
				editLevel.MSize = newMSize;
				editLevel.ThingList.RemoveAll(thing => thing.M >= editLevel.MSize);
				// A selection may lie outside the new size, so it is dropped as on choosing a level.
				checkBoxSelect.Checked = false;
				MakeThingMenu();
				pictureBox1.Invalidate();
			}
		}

		/// <summary>
		/// Same as the width change, along the rows: new rows at the bottom are rock, and things
		/// below the new last row are removed.
		/// </summary>
		private void numericUpDownYSize_ValueChanged(object sender, EventArgs e)
		{
			if (editLevel != null)
			{
				int newNSize = (int)numericUpDownYSize.Value;
				Cell[,] newCells = new Cell[editLevel.MSize, newNSize];
				for (int m = 0; m < editLevel.MSize; m++)
					for (int n = 0; n < newNSize; n++)
						newCells[m, n] = new Cell('#', ' ');
				for (int m = 0; m < editLevel.MSize; m++)
					for (int n = 0; n < Math.Min(newNSize, editLevel.NSize); n++)
						newCells[m, n] = editLevel.Cells[m, n];
				editLevel.Cells = newCells;
				editLevel.NSize = newNSize;
				editLevel.ThingList.RemoveAll(thing => thing.N >= editLevel.NSize);
				checkBoxSelect.Checked = false;
				MakeThingMenu();
				pictureBox1.Invalidate();
			}
		}

		/// <summary>
		/// Renumbers the peeps and doors already placed, and rebuilds the palette so new things
		/// carry the new number.
		/// </summary>
		private void numericUpDownLevel_ValueChanged(object sender, EventArgs e)
		{
			if (editLevel != null)
			{
				editLevelNumber = (int)numericUpDownLevel.Value;
				MakeThingMenu();
				foreach (Thing thing in editLevel.ThingList)
				{
					if (thing.Type == "peep")
						thing.Data1 = editLevelNumber - 1;
					if (thing.Type == "door")
						thing.Data1 = editLevelNumber;
				}
				pictureBox1.Invalidate();
			}
		}

		/// <summary>
		/// Saves through a dialog that opens in the levels folder beside the program. A new level
		/// is offered "levelNN_.dat", for example "level03_.dat" for level 3.
		/// </summary>
		private void buttonSaveLevel_Click(object sender, EventArgs e)
		{
			saveFileDialog1.InitialDirectory = Application.StartupPath + "\\levels";
			saveFileDialog1.DefaultExt = "dat";
			saveFileDialog1.Filter = "dat files (*.dat)|*.dat|All files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1;
			if (filename == "")
				saveFileDialog1.FileName = "level" + editLevelNumber.ToString("00") + "_.dat";
			else
				saveFileDialog1.FileName = filename;

			DialogResult result = saveFileDialog1.ShowDialog();
			if (result == DialogResult.OK)
				try
				{
					string file = System.IO.Path.GetFileName(saveFileDialog1.FileName);
					// The chosen name must start with "level" and the two-digit level number and
					// end in ".dat". A name shorter than seven characters throws in Substring and
					// ends in the failure message.
					if (file.Substring(0, 7) != "level" + editLevelNumber.ToString("00") || System.IO.Path.GetExtension(file) != ".dat")
					{
						MessageBox.Show(
							"file name " + file + Environment.NewLine +
							"is not of the form" + Environment.NewLine +
							"level" + editLevelNumber.ToString("00") + "*.dat",
							Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					using (StreamWriter writer = new StreamWriter(saveFileDialog1.FileName))
					{
						// One text line is written per row, one character per cell; a thing on a
						// cell replaces the cell's character, and ladders are written as their '='
						// cell type. Pills get letters from 'a' in order of first appearance,
						// reading rows top to bottom and left to right, and pills with the same
						// Info share a letter.
						Dictionary<string, char> pillDict = new Dictionary<string, char>();
						char pillType = 'a';
						char[] columnData = new char[editLevel.MSize];
						for (int n = 0; n < editLevel.NSize; n++)
						{
							for (int m = 0; m < editLevel.MSize; m++)
							{
								columnData[m] = editLevel.Cells[m, n].Type;
								foreach (Thing thing in editLevel.ThingList)
									if (thing.M == m && thing.N == n)
									{
										if (thing.Type == "peep")
											columnData[m] = thing.Info[0];
										if (thing.Type == "monster")
											columnData[m] = thing.Info[0];
										if (thing.Type == "door")
											columnData[m] = '>';
										if (thing.Type == "block")
											columnData[m] = 'B';
										if (thing.Type == "support")
											columnData[m] = 'I';
										if (thing.Type == "light_support")
											columnData[m] = 'L';
										if (thing.Type == "heart")
											columnData[m] = '+';
										if (thing.Type == "power")
											columnData[m] = '*';
										if (thing.Type == "lightning")
											columnData[m] = '!';
										if (thing.Type == "light_platform")
											columnData[m] = '-';
										if (thing.Type == "lever")
											columnData[m] = '/';
										if (thing.Type == "pill")
										{
											if (!pillDict.ContainsKey(thing.Info))
											{
												pillDict.Add(thing.Info, pillType);
												pillType++;
											}
											pillDict.TryGetValue(thing.Info, out columnData[m]);
										}
									}
							}
							writer.WriteLine(columnData);
						}
						// After the grid, one line per distinct pill value: its letter followed by
						// its Info, for example "a+1".
						for (int i = 0; i < pillDict.Count; i++)
							writer.WriteLine(pillDict.ElementAt(i).Value.ToString() + pillDict.ElementAt(i).Key);
					}
					// The edited flag and the shown name change only after the whole file has been
					// written.
					edited = false;
					filename = System.IO.Path.GetFileName(saveFileDialog1.FileName);
					labelFileName.Text = filename;
				}
				catch
				{
					MessageBox.Show("Failed to write file " + filename, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
		}

		/// <summary>
		/// Any toggle drops the selection and disables Clear, Fill and Copy; turning Select on
		/// turns Paste off, so the two modes never overlap.
		/// </summary>
		private void checkBoxSelect_CheckedChanged(object sender, EventArgs e)
		{
			copyM1 = copyN1 = copyM2 = copyN2 = -1;
			buttonClear.Enabled = false;
			buttonFill.Enabled = false;
			buttonCopy.Enabled = false;
			if (checkBoxSelect.Checked == true)
				checkBoxPaste.Checked = false;
			pictureBox1.Invalidate();
		}

		private void buttonClear_Click(object sender, EventArgs e)
		{
			// Corners are put in order so a selection dragged in any direction covers the same
			// cells.
			int m1 = Math.Min(copyM1, copyM2);
			int m2 = Math.Max(copyM1, copyM2);
			int n1 = Math.Min(copyN1, copyN2);
			int n2 = Math.Max(copyN1, copyN2);
			for (int m = m1; m <= m2; m++)
				for (int n = n1; n <= n2; n++)
					editLevel.Cells[m, n].Type = '.';
			foreach (Thing thing in editLevel.ThingList)
				if (thing.M >= m1 && thing.M <= m2 && thing.N >= n1 && thing.N <= n2)
					thing.M = -1;
			editLevel.ThingList.RemoveAll(thing => thing.M == -1);
			edited = true;
			pictureBox1.Invalidate();
		}

		private void buttonFill_Click(object sender, EventArgs e)
		{
			int m1 = Math.Min(copyM1, copyM2);
			int m2 = Math.Max(copyM1, copyM2);
			int n1 = Math.Min(copyN1, copyN2);
			int n2 = Math.Max(copyN1, copyN2);
			for (int m = m1; m <= m2; m++)
				for (int n = n1; n <= n2; n++)
					editLevel.Cells[m, n].Type = '#';
			foreach (Thing thing in editLevel.ThingList)
				if (thing.M >= m1 && thing.M <= m2 && thing.N >= n1 && thing.N <= n2)
					thing.M = -1;
			editLevel.ThingList.RemoveAll(thing => thing.M == -1);
			edited = true;
			pictureBox1.Invalidate();
		}

		private void buttonCopy_Click(object sender, EventArgs e)
		{
			int m1 = Math.Min(copyM1, copyM2);
			int m2 = Math.Max(copyM1, copyM2);
			int n1 = Math.Min(copyN1, copyN2);
			int n2 = Math.Max(copyN1, copyN2);

			// The copy is a separate Level the size of the selection, with cloned cells and things
			// whose positions are shifted to the area's origin. Example: a selection over m 3–5
			// and n 2–4 gives a 3 × 3 area, and a thing at (4,3) becomes (1,1).
			Copied.CopiedArea = new Level(m2 - m1 + 1, n2 - n1 + 1);
			for (int m = m1; m <= m2; m++)
				for (int n = n1; n <= n2; n++)
					Copied.CopiedArea.Cells[m - m1, n - n1] = (Cell)editLevel.Cells[m, n].Clone();
			Copied.CopiedArea.ThingList = new List<Thing>();
			foreach (Thing thing in editLevel.ThingList)
				if (thing.M >= m1 && thing.M <= m2 && thing.N >= n1 && thing.N <= n2)
				{
					Thing copiedThing = (Thing)thing.Clone();
					copiedThing.M = thing.M - m1;
					copiedThing.N = thing.N - n1;
					Copied.CopiedArea.ThingList.Add(copiedThing);
				}
			// Copied.CopiedArea is kept outside this form, so paste also becomes available the
			// next time the editor loads.
			checkBoxPaste.Enabled = true;
		}

		private void checkBoxPaste_CheckedChanged(object sender, EventArgs e)
		{
			// Turning Paste on turns Select off, which also clears the selection.
			if (checkBoxPaste.Checked == true)
				checkBoxSelect.Checked = false;
		}
	}
}
