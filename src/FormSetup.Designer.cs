namespace NumberPeeps
{
    partial class FormSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxPolygogs = new System.Windows.Forms.CheckBox();
            this.checkBoxTimesDivide = new System.Windows.Forms.CheckBox();
            this.checkBoxSound = new System.Windows.Forms.CheckBox();
            this.checkBoxMusic = new System.Windows.Forms.CheckBox();
            this.buttonQuest = new System.Windows.Forms.Button();
            this.buttonTestLevel = new System.Windows.Forms.Button();
            this.buttonEditLevels = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxPolygogs
            // 
            this.checkBoxPolygogs.Location = new System.Drawing.Point(20, 15);
            this.checkBoxPolygogs.Name = "checkBoxPolygogs";
            this.checkBoxPolygogs.Size = new System.Drawing.Size(200, 20);
            this.checkBoxPolygogs.TabIndex = 0;
            this.checkBoxPolygogs.Text = "Monsters";
            // 
            // checkBoxTimesDivide
            // 
            this.checkBoxTimesDivide.Location = new System.Drawing.Point(20, 40);
            this.checkBoxTimesDivide.Name = "checkBoxTimesDivide";
            this.checkBoxTimesDivide.Size = new System.Drawing.Size(200, 20);
            this.checkBoxTimesDivide.TabIndex = 1;
            this.checkBoxTimesDivide.Text = "Times and divide levels";
            // 
            // checkBoxSound
            // 
            this.checkBoxSound.Location = new System.Drawing.Point(20, 65);
            this.checkBoxSound.Name = "checkBoxSound";
            this.checkBoxSound.Size = new System.Drawing.Size(200, 20);
            this.checkBoxSound.TabIndex = 2;
            this.checkBoxSound.Text = "Sound";
            // 
            // checkBoxMusic
            // 
            this.checkBoxMusic.Location = new System.Drawing.Point(20, 90);
            this.checkBoxMusic.Name = "checkBoxMusic";
            this.checkBoxMusic.Size = new System.Drawing.Size(200, 20);
            this.checkBoxMusic.TabIndex = 3;
            this.checkBoxMusic.Text = "Music";
            // 
            // buttonQuest
            // 
            this.buttonQuest.Location = new System.Drawing.Point(20, 125);
            this.buttonQuest.Name = "buttonQuest";
            this.buttonQuest.Size = new System.Drawing.Size(200, 23);
            this.buttonQuest.TabIndex = 4;
            this.buttonQuest.Text = "Quest";
            this.buttonQuest.Click += new System.EventHandler(this.buttonQuest_Click);
            // 
            // buttonTestLevel
            // 
            this.buttonTestLevel.Location = new System.Drawing.Point(20, 154);
            this.buttonTestLevel.Name = "buttonTestLevel";
            this.buttonTestLevel.Size = new System.Drawing.Size(200, 23);
            this.buttonTestLevel.TabIndex = 5;
            this.buttonTestLevel.Text = "Test level";
            this.buttonTestLevel.Click += new System.EventHandler(this.buttonTestLevel_Click);
            // 
            // buttonEditLevels
            // 
            this.buttonEditLevels.Location = new System.Drawing.Point(20, 183);
            this.buttonEditLevels.Name = "buttonEditLevels";
            this.buttonEditLevels.Size = new System.Drawing.Size(200, 23);
            this.buttonEditLevels.TabIndex = 6;
            this.buttonEditLevels.Text = "Edit levels";
            this.buttonEditLevels.Click += new System.EventHandler(this.buttonEditLevels_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(20, 212);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(200, 23);
            this.buttonExit.TabIndex = 7;
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // FormSetup
            // 
            this.AcceptButton = this.buttonQuest;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 250);
            this.Controls.Add(this.checkBoxPolygogs);
            this.Controls.Add(this.checkBoxTimesDivide);
            this.Controls.Add(this.checkBoxSound);
            this.Controls.Add(this.checkBoxMusic);
            this.Controls.Add(this.buttonQuest);
            this.Controls.Add(this.buttonTestLevel);
            this.Controls.Add(this.buttonEditLevels);
            this.Controls.Add(this.buttonExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetup";
            this.ShowInTaskbar = false;
            this.Text = "FormSetup";
            this.Load += new System.EventHandler(this.FormSetup_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxPolygogs;
        private System.Windows.Forms.CheckBox checkBoxTimesDivide;
        private System.Windows.Forms.CheckBox checkBoxSound;
        private System.Windows.Forms.CheckBox checkBoxMusic;
        private System.Windows.Forms.Button buttonQuest;
        private System.Windows.Forms.Button buttonTestLevel;
        private System.Windows.Forms.Button buttonEditLevels;
        private System.Windows.Forms.Button buttonExit;
    }
}
