/*
 * Modal setup dialog for a new game: it colors each of six player groups from the board's player
 * colors, and on OK writes each player's Human, Computer or None choice and the MegaTrilma flag
 * straight into the shared board. The dialog closes with OK only if the board then counts at least
 * the minimum number of players. Otherwise it shows a message and stays open, and the values it
 * has already written remain on the board.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NTRILMA
{
	public class f_TrilmaSetup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox cbMegaTrilma;
		private System.Windows.Forms.RadioButton chbComputer3;
		private System.Windows.Forms.RadioButton chbComputer2;
		private System.Windows.Forms.RadioButton chbComputer1;
		private System.Windows.Forms.RadioButton chbComputer6;
		private System.Windows.Forms.RadioButton chbComputer5;
		private System.Windows.Forms.RadioButton chbComputer4;
		private System.Windows.Forms.RadioButton chbHuman2;
		private System.Windows.Forms.RadioButton chbHuman1;
		private System.Windows.Forms.RadioButton chbNone6;
		private System.Windows.Forms.RadioButton chbHuman6;
		private System.Windows.Forms.RadioButton chbHuman5;
		private System.Windows.Forms.RadioButton chbHuman4;
		private System.Windows.Forms.RadioButton chbNone4;
		private System.Windows.Forms.RadioButton chbNone5;
		private System.Windows.Forms.RadioButton chbNone2;
		private System.Windows.Forms.RadioButton chbNone3;
		private System.Windows.Forms.RadioButton chbNone1;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.RadioButton chbHuman3;
		private System.Windows.Forms.GroupBox gBox6;
		private System.Windows.Forms.GroupBox gBox5;
		private System.Windows.Forms.GroupBox gBox4;
		private System.Windows.Forms.GroupBox gBox3;
		private System.Windows.Forms.GroupBox gBox2;
		private System.Windows.Forms.GroupBox gBox1;
		private System.Windows.Forms.Label lblDesc;
		
		/// <summary>
		/// Board supplied by the caller; the dialog edits its players and mode in place.
		/// </summary>
		private TrilmaBoard trilmaBoard;

		public f_TrilmaSetup(TrilmaBoard TrilmaBoard)
		{
			trilmaBoard = TrilmaBoard;
			InitializeComponent();
			// Must follow InitializeComponent, because it colors the group boxes created there and
			// reads the board field assigned above.
			InitializeColors();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(f_TrilmaSetup));
			this.lblDesc = new System.Windows.Forms.Label();
			this.gBox1 = new System.Windows.Forms.GroupBox();
			this.chbNone1 = new System.Windows.Forms.RadioButton();
			this.chbComputer1 = new System.Windows.Forms.RadioButton();
			this.chbHuman1 = new System.Windows.Forms.RadioButton();
			this.gBox2 = new System.Windows.Forms.GroupBox();
			this.chbNone2 = new System.Windows.Forms.RadioButton();
			this.chbComputer2 = new System.Windows.Forms.RadioButton();
			this.chbHuman2 = new System.Windows.Forms.RadioButton();
			this.gBox3 = new System.Windows.Forms.GroupBox();
			this.chbNone3 = new System.Windows.Forms.RadioButton();
			this.chbComputer3 = new System.Windows.Forms.RadioButton();
			this.chbHuman3 = new System.Windows.Forms.RadioButton();
			this.gBox4 = new System.Windows.Forms.GroupBox();
			this.chbNone4 = new System.Windows.Forms.RadioButton();
			this.chbComputer4 = new System.Windows.Forms.RadioButton();
			this.chbHuman4 = new System.Windows.Forms.RadioButton();
			this.gBox5 = new System.Windows.Forms.GroupBox();
			this.chbNone5 = new System.Windows.Forms.RadioButton();
			this.chbComputer5 = new System.Windows.Forms.RadioButton();
			this.chbHuman5 = new System.Windows.Forms.RadioButton();
			this.gBox6 = new System.Windows.Forms.GroupBox();
			this.chbNone6 = new System.Windows.Forms.RadioButton();
			this.chbComputer6 = new System.Windows.Forms.RadioButton();
			this.chbHuman6 = new System.Windows.Forms.RadioButton();
			this.btOK = new System.Windows.Forms.Button();
			this.cbMegaTrilma = new System.Windows.Forms.CheckBox();
			this.gBox1.SuspendLayout();
			this.gBox2.SuspendLayout();
			this.gBox3.SuspendLayout();
			this.gBox4.SuspendLayout();
			this.gBox5.SuspendLayout();
			this.gBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDesc
			// 
			this.lblDesc.BackColor = System.Drawing.Color.Blue;
			this.lblDesc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDesc.Font = new System.Drawing.Font("Tahoma", 14F);
			this.lblDesc.ForeColor = System.Drawing.Color.Yellow;
			this.lblDesc.Location = new System.Drawing.Point(0, 0);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(322, 40);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.Text = "New game settings";
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gBox1
			// 
			this.gBox1.Controls.Add(this.chbNone1);
			this.gBox1.Controls.Add(this.chbComputer1);
			this.gBox1.Controls.Add(this.chbHuman1);
			this.gBox1.Location = new System.Drawing.Point(8, 48);
			this.gBox1.Name = "gBox1";
			this.gBox1.Size = new System.Drawing.Size(96, 72);
			this.gBox1.TabIndex = 2;
			this.gBox1.TabStop = false;
			this.gBox1.Text = "Player 1";
			// 
			// chbNone1
			// 
			this.chbNone1.Location = new System.Drawing.Point(8, 48);
			this.chbNone1.Name = "chbNone1";
			this.chbNone1.Size = new System.Drawing.Size(80, 16);
			this.chbNone1.TabIndex = 2;
			this.chbNone1.Text = "None";
			// 
			// chbComputer1
			// 
			this.chbComputer1.Location = new System.Drawing.Point(8, 32);
			this.chbComputer1.Name = "chbComputer1";
			this.chbComputer1.Size = new System.Drawing.Size(80, 16);
			this.chbComputer1.TabIndex = 1;
			this.chbComputer1.Text = "Computer";
			// 
			// chbHuman1
			// 
			this.chbHuman1.Checked = true;
			this.chbHuman1.Location = new System.Drawing.Point(8, 16);
			this.chbHuman1.Name = "chbHuman1";
			this.chbHuman1.Size = new System.Drawing.Size(80, 16);
			this.chbHuman1.TabIndex = 0;
			this.chbHuman1.TabStop = true;
			this.chbHuman1.Text = "Human";
			// 
			// gBox2
			// 
			this.gBox2.Controls.Add(this.chbNone2);
			this.gBox2.Controls.Add(this.chbComputer2);
			this.gBox2.Controls.Add(this.chbHuman2);
			this.gBox2.Location = new System.Drawing.Point(112, 48);
			this.gBox2.Name = "gBox2";
			this.gBox2.Size = new System.Drawing.Size(96, 72);
			this.gBox2.TabIndex = 3;
			this.gBox2.TabStop = false;
			this.gBox2.Text = "Player 2";
			// 
			// chbNone2
			// 
			this.chbNone2.Location = new System.Drawing.Point(8, 48);
			this.chbNone2.Name = "chbNone2";
			this.chbNone2.Size = new System.Drawing.Size(80, 16);
			this.chbNone2.TabIndex = 5;
			this.chbNone2.Text = "None";
			// 
			// chbComputer2
			// 
			this.chbComputer2.Checked = true;
			this.chbComputer2.Location = new System.Drawing.Point(8, 32);
			this.chbComputer2.Name = "chbComputer2";
			this.chbComputer2.Size = new System.Drawing.Size(80, 16);
			this.chbComputer2.TabIndex = 4;
			this.chbComputer2.TabStop = true;
			this.chbComputer2.Text = "Computer";
			// 
			// chbHuman2
			// 
			this.chbHuman2.Location = new System.Drawing.Point(8, 16);
			this.chbHuman2.Name = "chbHuman2";
			this.chbHuman2.Size = new System.Drawing.Size(80, 16);
			this.chbHuman2.TabIndex = 3;
			this.chbHuman2.Text = "Human";
			// 
			// gBox3
			// 
			this.gBox3.Controls.Add(this.chbNone3);
			this.gBox3.Controls.Add(this.chbComputer3);
			this.gBox3.Controls.Add(this.chbHuman3);
			this.gBox3.Location = new System.Drawing.Point(216, 48);
			this.gBox3.Name = "gBox3";
			this.gBox3.Size = new System.Drawing.Size(96, 72);
			this.gBox3.TabIndex = 4;
			this.gBox3.TabStop = false;
			this.gBox3.Text = "Player 3";
			// 
			// chbNone3
			// 
			this.chbNone3.Location = new System.Drawing.Point(8, 48);
			this.chbNone3.Name = "chbNone3";
			this.chbNone3.Size = new System.Drawing.Size(80, 16);
			this.chbNone3.TabIndex = 5;
			this.chbNone3.Text = "None";
			// 
			// chbComputer3
			// 
			this.chbComputer3.Checked = true;
			this.chbComputer3.Location = new System.Drawing.Point(8, 32);
			this.chbComputer3.Name = "chbComputer3";
			this.chbComputer3.Size = new System.Drawing.Size(80, 16);
			this.chbComputer3.TabIndex = 4;
			this.chbComputer3.TabStop = true;
			this.chbComputer3.Text = "Computer";
			// 
			// chbHuman3
			// 
			this.chbHuman3.Location = new System.Drawing.Point(8, 16);
			this.chbHuman3.Name = "chbHuman3";
			this.chbHuman3.Size = new System.Drawing.Size(80, 16);
			this.chbHuman3.TabIndex = 3;
			this.chbHuman3.Text = "Human";
			// 
			// gBox4
			// 
			this.gBox4.Controls.Add(this.chbNone4);
			this.gBox4.Controls.Add(this.chbComputer4);
			this.gBox4.Controls.Add(this.chbHuman4);
			this.gBox4.Location = new System.Drawing.Point(8, 128);
			this.gBox4.Name = "gBox4";
			this.gBox4.Size = new System.Drawing.Size(96, 72);
			this.gBox4.TabIndex = 5;
			this.gBox4.TabStop = false;
			this.gBox4.Text = "Player 4";
			// 
			// chbNone4
			// 
			this.chbNone4.Location = new System.Drawing.Point(8, 48);
			this.chbNone4.Name = "chbNone4";
			this.chbNone4.Size = new System.Drawing.Size(80, 16);
			this.chbNone4.TabIndex = 5;
			this.chbNone4.Text = "None";
			// 
			// chbComputer4
			// 
			this.chbComputer4.Checked = true;
			this.chbComputer4.Location = new System.Drawing.Point(8, 32);
			this.chbComputer4.Name = "chbComputer4";
			this.chbComputer4.Size = new System.Drawing.Size(80, 16);
			this.chbComputer4.TabIndex = 4;
			this.chbComputer4.TabStop = true;
			this.chbComputer4.Text = "Computer";
			// 
			// chbHuman4
			// 
			this.chbHuman4.Location = new System.Drawing.Point(8, 16);
			this.chbHuman4.Name = "chbHuman4";
			this.chbHuman4.Size = new System.Drawing.Size(80, 16);
			this.chbHuman4.TabIndex = 3;
			this.chbHuman4.Text = "Human";
			// 
			// gBox5
			// 
			this.gBox5.Controls.Add(this.chbNone5);
			this.gBox5.Controls.Add(this.chbComputer5);
			this.gBox5.Controls.Add(this.chbHuman5);
			this.gBox5.Location = new System.Drawing.Point(112, 128);
			this.gBox5.Name = "gBox5";
			this.gBox5.Size = new System.Drawing.Size(96, 72);
			this.gBox5.TabIndex = 6;
			this.gBox5.TabStop = false;
			this.gBox5.Text = "Player 5";
			// 
			// chbNone5
			// 
			this.chbNone5.Location = new System.Drawing.Point(8, 48);
			this.chbNone5.Name = "chbNone5";
			this.chbNone5.Size = new System.Drawing.Size(80, 16);
			this.chbNone5.TabIndex = 5;
			this.chbNone5.Text = "None";
			// 
			// chbComputer5
			// 
			this.chbComputer5.Checked = true;
			this.chbComputer5.Location = new System.Drawing.Point(8, 32);
			this.chbComputer5.Name = "chbComputer5";
			this.chbComputer5.Size = new System.Drawing.Size(80, 16);
			this.chbComputer5.TabIndex = 4;
			this.chbComputer5.TabStop = true;
			this.chbComputer5.Text = "Computer";
			// 
			// chbHuman5
			// 
			this.chbHuman5.Location = new System.Drawing.Point(8, 16);
			this.chbHuman5.Name = "chbHuman5";
			this.chbHuman5.Size = new System.Drawing.Size(80, 16);
			this.chbHuman5.TabIndex = 3;
			this.chbHuman5.Text = "Human";
			// 
			// gBox6
			// 
			this.gBox6.Controls.Add(this.chbNone6);
			this.gBox6.Controls.Add(this.chbComputer6);
			this.gBox6.Controls.Add(this.chbHuman6);
			this.gBox6.Location = new System.Drawing.Point(216, 128);
			this.gBox6.Name = "gBox6";
			this.gBox6.Size = new System.Drawing.Size(96, 72);
			this.gBox6.TabIndex = 7;
			this.gBox6.TabStop = false;
			this.gBox6.Text = "Player 6";
			// 
			// chbNone6
			// 
			this.chbNone6.Location = new System.Drawing.Point(8, 48);
			this.chbNone6.Name = "chbNone6";
			this.chbNone6.Size = new System.Drawing.Size(80, 16);
			this.chbNone6.TabIndex = 5;
			this.chbNone6.Text = "None";
			// 
			// chbComputer6
			// 
			this.chbComputer6.Checked = true;
			this.chbComputer6.Location = new System.Drawing.Point(8, 32);
			this.chbComputer6.Name = "chbComputer6";
			this.chbComputer6.Size = new System.Drawing.Size(80, 16);
			this.chbComputer6.TabIndex = 4;
			this.chbComputer6.TabStop = true;
			this.chbComputer6.Text = "Computer";
			// 
			// chbHuman6
			// 
			this.chbHuman6.Location = new System.Drawing.Point(8, 16);
			this.chbHuman6.Name = "chbHuman6";
			this.chbHuman6.Size = new System.Drawing.Size(80, 16);
			this.chbHuman6.TabIndex = 3;
			this.chbHuman6.Text = "Human";
			// 
			// btOK
			// 
			this.btOK.ForeColor = System.Drawing.Color.Yellow;
			this.btOK.Location = new System.Drawing.Point(216, 232);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(96, 24);
			this.btOK.TabIndex = 8;
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.btOKClick);
			// 
			// cbMegaTrilma
			// 
			this.cbMegaTrilma.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cbMegaTrilma.Location = new System.Drawing.Point(8, 208);
			this.cbMegaTrilma.Name = "cbMegaTrilma";
			this.cbMegaTrilma.Size = new System.Drawing.Size(88, 16);
			this.cbMegaTrilma.TabIndex = 9;
			this.cbMegaTrilma.Text = "MegaTrilma";
			// 
			// f_TrilmaSetup
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(322, 263);
			this.Controls.Add(this.cbMegaTrilma);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.gBox6);
			this.Controls.Add(this.gBox5);
			this.Controls.Add(this.gBox4);
			this.Controls.Add(this.gBox3);
			this.Controls.Add(this.gBox2);
			this.Controls.Add(this.gBox1);
			this.Controls.Add(this.lblDesc);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "f_TrilmaSetup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.gBox1.ResumeLayout(false);
			this.gBox2.ResumeLayout(false);
			this.gBox3.ResumeLayout(false);
			this.gBox4.ResumeLayout(false);
			this.gBox5.ResumeLayout(false);
			this.gBox6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void InitializeColors()
		{
			// Group box n maps to player index n-1, so the board must hold at least six players or
			// this indexing throws.
			this.gBox1.ForeColor = trilmaBoard.trilmaPlayers[0].plColor;
			this.gBox2.ForeColor = trilmaBoard.trilmaPlayers[1].plColor;
			this.gBox3.ForeColor = trilmaBoard.trilmaPlayers[2].plColor;
			this.gBox4.ForeColor = trilmaBoard.trilmaPlayers[3].plColor;
			this.gBox5.ForeColor = trilmaBoard.trilmaPlayers[4].plColor;
			this.gBox6.ForeColor = trilmaBoard.trilmaPlayers[5].plColor;
		}

		private void btOKClick(object sender, System.EventArgs e)
		{
			// The flag is written before validation, so it stays on the board even if the player
			// count check fails.
			trilmaBoard.trilmaMega = cbMegaTrilma.Checked;

			// Radio buttons in one group box exclude each other, so at most one is checked; None
			// is the fallback when neither Human nor Computer is.
			if(chbHuman1.Checked) trilmaBoard.trilmaPlayers[0].plStatus = TrilmaPlayerStatus.Human;
			else if(chbComputer1.Checked) trilmaBoard.trilmaPlayers[0].plStatus = TrilmaPlayerStatus.Computer;
			else trilmaBoard.trilmaPlayers[0].plStatus = TrilmaPlayerStatus.None;
			if(chbHuman2.Checked) trilmaBoard.trilmaPlayers[1].plStatus = TrilmaPlayerStatus.Human;
			else if(chbComputer2.Checked) trilmaBoard.trilmaPlayers[1].plStatus = TrilmaPlayerStatus.Computer;
			else trilmaBoard.trilmaPlayers[1].plStatus = TrilmaPlayerStatus.None;
			if(chbHuman3.Checked) trilmaBoard.trilmaPlayers[2].plStatus = TrilmaPlayerStatus.Human;
			else if(chbComputer3.Checked) trilmaBoard.trilmaPlayers[2].plStatus = TrilmaPlayerStatus.Computer;
			else trilmaBoard.trilmaPlayers[2].plStatus = TrilmaPlayerStatus.None;
			if(chbHuman4.Checked) trilmaBoard.trilmaPlayers[3].plStatus = TrilmaPlayerStatus.Human;
			else if(chbComputer4.Checked) trilmaBoard.trilmaPlayers[3].plStatus = TrilmaPlayerStatus.Computer;
			else trilmaBoard.trilmaPlayers[3].plStatus = TrilmaPlayerStatus.None;
			if(chbHuman5.Checked) trilmaBoard.trilmaPlayers[4].plStatus = TrilmaPlayerStatus.Human;
			else if(chbComputer5.Checked) trilmaBoard.trilmaPlayers[4].plStatus = TrilmaPlayerStatus.Computer;
			else trilmaBoard.trilmaPlayers[4].plStatus = TrilmaPlayerStatus.None;
			if(chbHuman6.Checked) trilmaBoard.trilmaPlayers[5].plStatus = TrilmaPlayerStatus.Human;
			else if(chbComputer6.Checked) trilmaBoard.trilmaPlayers[5].plStatus = TrilmaPlayerStatus.Computer;
			else trilmaBoard.trilmaPlayers[5].plStatus = TrilmaPlayerStatus.None;

			// Counts players from the statuses just written. For example, with five players set to
			// None only one remains, and if the minimum is above one the dialog stays open for
			// correction.
			if(trilmaBoard.L_CountPlayers() < TrilmaBoard.NO_PLAYERS_MIN) MessageBox.Show(TrilmaMessages.Setup_NotEnPlayers);
			else
			{
				// The caller can read OK here, while closing the dialog any other way leaves a
				// different result, which marks the settings as not accepted.
				DialogResult = DialogResult.OK;
				this.Close();
			}
		}
	}
}
