namespace NumberPeeps
{
	partial class FormEditLevel
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditLevel));
			this.buttonExit = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonCopy = new System.Windows.Forms.Button();
			this.buttonFill = new System.Windows.Forms.Button();
			this.buttonClear = new System.Windows.Forms.Button();
			this.checkBoxPaste = new System.Windows.Forms.CheckBox();
			this.checkBoxSelect = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonSaveLevel = new System.Windows.Forms.Button();
			this.buttonChooseLevel = new System.Windows.Forms.Button();
			this.buttonNewLevel = new System.Windows.Forms.Button();
			this.numericUpDownYSize = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownXSize = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownLevel = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.labelFileName = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panelPillValues = new System.Windows.Forms.Panel();
			this.button8 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.button9 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button0 = new System.Windows.Forms.Button();
			this.buttonDivide = new System.Windows.Forms.Button();
			this.buttonTimes = new System.Windows.Forms.Button();
			this.buttonMinus = new System.Windows.Forms.Button();
			this.buttonPlus = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownYSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownXSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).BeginInit();
			this.panelPillValues.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonExit
			// 
			this.buttonExit.Location = new System.Drawing.Point(19, 343);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(165, 23);
			this.buttonExit.TabIndex = 0;
			this.buttonExit.Text = "Exit editor";
			this.buttonExit.UseVisualStyleBackColor = true;
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Black;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(571, 499);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonCopy);
			this.groupBox1.Controls.Add(this.buttonFill);
			this.groupBox1.Controls.Add(this.buttonClear);
			this.groupBox1.Controls.Add(this.checkBoxPaste);
			this.groupBox1.Controls.Add(this.checkBoxSelect);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.buttonSaveLevel);
			this.groupBox1.Controls.Add(this.buttonChooseLevel);
			this.groupBox1.Controls.Add(this.buttonNewLevel);
			this.groupBox1.Controls.Add(this.numericUpDownYSize);
			this.groupBox1.Controls.Add(this.numericUpDownXSize);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.numericUpDownLevel);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.labelFileName);
			this.groupBox1.Controls.Add(this.buttonExit);
			this.groupBox1.Location = new System.Drawing.Point(617, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(210, 610);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// buttonCopy
			// 
			this.buttonCopy.Enabled = false;
			this.buttonCopy.Location = new System.Drawing.Point(19, 244);
			this.buttonCopy.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.Size = new System.Drawing.Size(165, 22);
			this.buttonCopy.TabIndex = 16;
			this.buttonCopy.Text = "Copy";
			this.buttonCopy.UseVisualStyleBackColor = true;
			this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
			// 
			// buttonFill
			// 
			this.buttonFill.Enabled = false;
			this.buttonFill.Location = new System.Drawing.Point(111, 218);
			this.buttonFill.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.buttonFill.Name = "buttonFill";
			this.buttonFill.Size = new System.Drawing.Size(73, 22);
			this.buttonFill.TabIndex = 15;
			this.buttonFill.Text = "Fill";
			this.buttonFill.UseVisualStyleBackColor = true;
			this.buttonFill.Click += new System.EventHandler(this.buttonFill_Click);
			// 
			// buttonClear
			// 
			this.buttonClear.Enabled = false;
			this.buttonClear.Location = new System.Drawing.Point(19, 218);
			this.buttonClear.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(73, 22);
			this.buttonClear.TabIndex = 14;
			this.buttonClear.Text = "Clear";
			this.buttonClear.UseVisualStyleBackColor = true;
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// checkBoxPaste
			// 
			this.checkBoxPaste.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxPaste.Enabled = false;
			this.checkBoxPaste.Location = new System.Drawing.Point(19, 271);
			this.checkBoxPaste.Name = "checkBoxPaste";
			this.checkBoxPaste.Size = new System.Drawing.Size(165, 24);
			this.checkBoxPaste.TabIndex = 13;
			this.checkBoxPaste.Text = "Paste";
			this.checkBoxPaste.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxPaste.UseVisualStyleBackColor = true;
			this.checkBoxPaste.CheckedChanged += new System.EventHandler(this.checkBoxPaste_CheckedChanged);
			// 
			// checkBoxSelect
			// 
			this.checkBoxSelect.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxSelect.Location = new System.Drawing.Point(19, 190);
			this.checkBoxSelect.Name = "checkBoxSelect";
			this.checkBoxSelect.Size = new System.Drawing.Size(165, 23);
			this.checkBoxSelect.TabIndex = 12;
			this.checkBoxSelect.Text = "Select Area";
			this.checkBoxSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxSelect.UseVisualStyleBackColor = true;
			this.checkBoxSelect.CheckedChanged += new System.EventHandler(this.checkBoxSelect_CheckedChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 391);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(178, 210);
			this.label4.TabIndex = 11;
			this.label4.Text = resources.GetString("label4.Text");
			// 
			// buttonSaveLevel
			// 
			this.buttonSaveLevel.Location = new System.Drawing.Point(19, 314);
			this.buttonSaveLevel.Name = "buttonSaveLevel";
			this.buttonSaveLevel.Size = new System.Drawing.Size(165, 23);
			this.buttonSaveLevel.TabIndex = 10;
			this.buttonSaveLevel.Text = "Save level";
			this.buttonSaveLevel.UseVisualStyleBackColor = true;
			this.buttonSaveLevel.Click += new System.EventHandler(this.buttonSaveLevel_Click);
			// 
			// buttonChooseLevel
			// 
			this.buttonChooseLevel.Location = new System.Drawing.Point(19, 57);
			this.buttonChooseLevel.Name = "buttonChooseLevel";
			this.buttonChooseLevel.Size = new System.Drawing.Size(165, 23);
			this.buttonChooseLevel.TabIndex = 9;
			this.buttonChooseLevel.Text = "Choose level";
			this.buttonChooseLevel.UseVisualStyleBackColor = true;
			this.buttonChooseLevel.Click += new System.EventHandler(this.buttonChooseLevel_Click);
			// 
			// buttonNewLevel
			// 
			this.buttonNewLevel.Location = new System.Drawing.Point(19, 28);
			this.buttonNewLevel.Name = "buttonNewLevel";
			this.buttonNewLevel.Size = new System.Drawing.Size(165, 23);
			this.buttonNewLevel.TabIndex = 8;
			this.buttonNewLevel.Text = "New level";
			this.buttonNewLevel.UseVisualStyleBackColor = true;
			this.buttonNewLevel.Click += new System.EventHandler(this.buttonNewLevel_Click);
			// 
			// numericUpDownYSize
			// 
			this.numericUpDownYSize.Location = new System.Drawing.Point(153, 150);
			this.numericUpDownYSize.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			this.numericUpDownYSize.Name = "numericUpDownYSize";
			this.numericUpDownYSize.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownYSize.TabIndex = 7;
			this.numericUpDownYSize.Value = new decimal(new int[] { 15, 0, 0, 0 });
			this.numericUpDownYSize.ValueChanged += new System.EventHandler(this.numericUpDownYSize_ValueChanged);
			// 
			// numericUpDownXSize
			// 
			this.numericUpDownXSize.Location = new System.Drawing.Point(54, 150);
			this.numericUpDownXSize.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			this.numericUpDownXSize.Name = "numericUpDownXSize";
			this.numericUpDownXSize.Size = new System.Drawing.Size(49, 20);
			this.numericUpDownXSize.TabIndex = 6;
			this.numericUpDownXSize.Value = new decimal(new int[] { 20, 0, 0, 0 });
			this.numericUpDownXSize.ValueChanged += new System.EventHandler(this.numericUpDownXSize_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(116, 152);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(38, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Y size:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 152);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "X size:";
			// 
			// numericUpDownLevel
			// 
			this.numericUpDownLevel.Location = new System.Drawing.Point(54, 118);
			this.numericUpDownLevel.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDownLevel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownLevel.Name = "numericUpDownLevel";
			this.numericUpDownLevel.Size = new System.Drawing.Size(49, 20);
			this.numericUpDownLevel.TabIndex = 3;
			this.numericUpDownLevel.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownLevel.ValueChanged += new System.EventHandler(this.numericUpDownLevel_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Level:";
			// 
			// labelFileName
			// 
			this.labelFileName.Location = new System.Drawing.Point(19, 92);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(165, 13);
			this.labelFileName.TabIndex = 1;
			this.labelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// panelPillValues
			// 
			this.panelPillValues.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelPillValues.Controls.Add(this.button8);
			this.panelPillValues.Controls.Add(this.button7);
			this.panelPillValues.Controls.Add(this.button6);
			this.panelPillValues.Controls.Add(this.button1);
			this.panelPillValues.Controls.Add(this.button9);
			this.panelPillValues.Controls.Add(this.button5);
			this.panelPillValues.Controls.Add(this.button4);
			this.panelPillValues.Controls.Add(this.button3);
			this.panelPillValues.Controls.Add(this.button2);
			this.panelPillValues.Controls.Add(this.button0);
			this.panelPillValues.Controls.Add(this.buttonDivide);
			this.panelPillValues.Controls.Add(this.buttonTimes);
			this.panelPillValues.Controls.Add(this.buttonMinus);
			this.panelPillValues.Controls.Add(this.buttonPlus);
			this.panelPillValues.Location = new System.Drawing.Point(323, 106);
			this.panelPillValues.Name = "panelPillValues";
			this.panelPillValues.Size = new System.Drawing.Size(120, 185);
			this.panelPillValues.TabIndex = 2;
			this.panelPillValues.Visible = false;
			// 
			// button8
			// 
			this.button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button8.Location = new System.Drawing.Point(45, 105);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(30, 30);
			this.button8.TabIndex = 13;
			this.button8.Text = "8";
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// button7
			// 
			this.button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button7.Location = new System.Drawing.Point(15, 105);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(30, 30);
			this.button7.TabIndex = 12;
			this.button7.Text = "7";
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// button6
			// 
			this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button6.Location = new System.Drawing.Point(75, 75);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(30, 30);
			this.button6.TabIndex = 11;
			this.button6.Text = "6";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button1.Location = new System.Drawing.Point(15, 45);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(30, 30);
			this.button1.TabIndex = 10;
			this.button1.Text = "1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button9
			// 
			this.button9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button9.Location = new System.Drawing.Point(75, 105);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(30, 30);
			this.button9.TabIndex = 9;
			this.button9.Text = "9";
			this.button9.UseVisualStyleBackColor = true;
			this.button9.Click += new System.EventHandler(this.button9_Click);
			// 
			// button5
			// 
			this.button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button5.Location = new System.Drawing.Point(45, 75);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(30, 30);
			this.button5.TabIndex = 8;
			this.button5.Text = "5";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button4
			// 
			this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button4.Location = new System.Drawing.Point(15, 75);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(30, 30);
			this.button4.TabIndex = 7;
			this.button4.Text = "4";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button3
			// 
			this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button3.Location = new System.Drawing.Point(75, 45);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(30, 30);
			this.button3.TabIndex = 6;
			this.button3.Text = "3";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button2
			// 
			this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button2.Location = new System.Drawing.Point(45, 45);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(30, 30);
			this.button2.TabIndex = 5;
			this.button2.Text = "2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button0
			// 
			this.button0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button0.Location = new System.Drawing.Point(45, 135);
			this.button0.Name = "button0";
			this.button0.Size = new System.Drawing.Size(30, 30);
			this.button0.TabIndex = 4;
			this.button0.Text = "0";
			this.button0.UseVisualStyleBackColor = true;
			this.button0.Click += new System.EventHandler(this.button0_Click);
			// 
			// buttonDivide
			// 
			this.buttonDivide.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonDivide.Location = new System.Drawing.Point(90, 0);
			this.buttonDivide.Name = "buttonDivide";
			this.buttonDivide.Size = new System.Drawing.Size(30, 30);
			this.buttonDivide.TabIndex = 3;
			this.buttonDivide.Text = "/";
			this.buttonDivide.UseVisualStyleBackColor = true;
			this.buttonDivide.Click += new System.EventHandler(this.buttonDivide_Click);
			// 
			// buttonTimes
			// 
			this.buttonTimes.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonTimes.Location = new System.Drawing.Point(60, 0);
			this.buttonTimes.Name = "buttonTimes";
			this.buttonTimes.Size = new System.Drawing.Size(30, 30);
			this.buttonTimes.TabIndex = 2;
			this.buttonTimes.Text = "*";
			this.buttonTimes.UseVisualStyleBackColor = true;
			this.buttonTimes.Click += new System.EventHandler(this.buttonTimes_Click);
			// 
			// buttonMinus
			// 
			this.buttonMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonMinus.Location = new System.Drawing.Point(30, 0);
			this.buttonMinus.Name = "buttonMinus";
			this.buttonMinus.Size = new System.Drawing.Size(30, 30);
			this.buttonMinus.TabIndex = 1;
			this.buttonMinus.Text = "-";
			this.buttonMinus.UseVisualStyleBackColor = true;
			this.buttonMinus.Click += new System.EventHandler(this.buttonMinus_Click);
			// 
			// buttonPlus
			// 
			this.buttonPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonPlus.Location = new System.Drawing.Point(0, 0);
			this.buttonPlus.Name = "buttonPlus";
			this.buttonPlus.Size = new System.Drawing.Size(30, 30);
			this.buttonPlus.TabIndex = 0;
			this.buttonPlus.Text = "+";
			this.buttonPlus.UseVisualStyleBackColor = true;
			this.buttonPlus.Click += new System.EventHandler(this.buttonPlus_Click);
			// 
			// FormEditLevel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(839, 634);
			this.Controls.Add(this.panelPillValues);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pictureBox1);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormEditLevel";
			this.Text = "Edit Levels";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormEditLevel_Load);
			this.Resize += new System.EventHandler(this.FormEditLevel_Resize);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownYSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownXSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).EndInit();
			this.panelPillValues.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.NumericUpDown numericUpDownYSize;
		private System.Windows.Forms.NumericUpDown numericUpDownXSize;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownLevel;
		private System.Windows.Forms.Button buttonChooseLevel;
		private System.Windows.Forms.Button buttonNewLevel;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Panel panelPillValues;
		private System.Windows.Forms.Button buttonDivide;
		private System.Windows.Forms.Button buttonTimes;
		private System.Windows.Forms.Button buttonMinus;
		private System.Windows.Forms.Button buttonPlus;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button0;
		private System.Windows.Forms.Button buttonSaveLevel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBoxSelect;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.Button buttonCopy;
		private System.Windows.Forms.Button buttonFill;
		private System.Windows.Forms.CheckBox checkBoxPaste;
	}
}
