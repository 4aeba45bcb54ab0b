using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NTRILMA
{
	/// <summary>
	/// The main window: shows the board and plays the turns of the human and computer seats.
	/// </summary>
	public class f_TrilmaForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pbBoard;
		private System.Windows.Forms.Timer tmComputer;

		internal TrilmaBoard trilmaBoard;
		private Bitmap bmBoard;

		public f_TrilmaForm()
		{
			InitializeComponent();
			trilmaBoard = new TrilmaBoard();
			// The bitmap has the picture box's own size, so BitmapPointToBoardPoint (measuring the
			// box) and BoardPointToBitmapPoint (measuring the bitmap) agree.
			bmBoard = new Bitmap(pbBoard.Width , pbBoard.Height);
			pbBoard.Image = bmBoard;
			RefreshBoard();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pbBoard = new System.Windows.Forms.PictureBox();
			this.tmComputer = new System.Windows.Forms.Timer();
			((System.ComponentModel.ISupportInitialize)(this.pbBoard)).BeginInit();
			this.SuspendLayout();
			// 
			// pbBoard
			// 
			this.pbBoard.Location = new System.Drawing.Point(0, 0);
			this.pbBoard.Name = "pbBoard";
			this.pbBoard.Size = new System.Drawing.Size(546, 546);
			this.pbBoard.TabIndex = 0;
			this.pbBoard.TabStop = false;
			this.pbBoard.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbBoardMouseDown);
			// 
			// tmComputer
			// 
			this.tmComputer.Interval = 100;
			this.tmComputer.Tick += new System.EventHandler(this.tmComputerTick);
			// 
			// f_TrilmaForm
			// 
			this.ClientSize = new System.Drawing.Size(546, 546);
			this.Controls.Add(this.pbBoard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "f_TrilmaForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Trilma";
			this.Load += new System.EventHandler(this.f_TrilmaFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.pbBoard)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void f_TrilmaFormLoad(object sender, System.EventArgs e)
		{
			// The new-game dialog comes first; closed without OK it leaves the empty board and
			// nothing plays.
			if(new f_TrilmaSetup(trilmaBoard).ShowDialog() == DialogResult.OK)
			{
				trilmaBoard.InitializeBoard();
				trilmaBoard.currentPlayer = 0;
				while(trilmaBoard.L_PlayerFinished(trilmaBoard.currentPlayer))
					trilmaBoard.ChangePlayer();
				StartTurn();
			}
		}

		/// <summary>
		/// A plain game ends with the first player home; MegaTrilma goes on until all are home.
		/// </summary>
		private bool L_GameOver()
		{
			if(trilmaBoard.trilmaMega)
				return trilmaBoard.L_GameFinished();
			return trilmaBoard.finishedPlayers.Count > 0;
		}

		private bool L_IsTurnOf(TrilmaPlayerStatus status)
		{
			return !L_GameOver() && trilmaBoard.trilmaPlayers[trilmaBoard.currentPlayer].plStatus == status;
		}

		private void StartTurn()
		{
			// Computer turns are played by the timer, one move a tick, so the window answers
			// between moves; a human turn waits for the mouse.
			tmComputer.Enabled = L_IsTurnOf(TrilmaPlayerStatus.Computer);
			RefreshBoard();
		}

		private void NextTurn()
		{
			// Seats that are None or already home are passed over and make no move.
			if(!L_GameOver())
				do trilmaBoard.ChangePlayer();
				while(trilmaBoard.L_PlayerFinished(trilmaBoard.currentPlayer));
			StartTurn();
		}

		private void RefreshBoard()
		{
			// Refresh, not only Invalidate, paints at once, so each jump of a chain shows during
			// the pause in MakeMove.
			trilmaBoard.FillBoardBitmap(bmBoard , null);
			pbBoard.Refresh();
		}

		internal void tmComputerTick(object sender, System.EventArgs e)
		{
			if(!L_IsTurnOf(TrilmaPlayerStatus.Computer))
			{
				tmComputer.Enabled = false;
				return;
			}
			// With no move possible the turn just passes.
			TrilmaMoveSequence move = trilmaBoard.GetNextMove();
			if(move != null)
				trilmaBoard.MakeMove(move , new TrilmaBoard.TrilmaBoardRefresh(RefreshBoard));
			NextTurn();
		}

		internal void pbBoardMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!L_IsTurnOf(TrilmaPlayerStatus.Human))
				return;
			System.Collections.ArrayList moves = trilmaBoard.humanMove.Moves;

			if(e.Button == MouseButtons.Right)
			{
				// A valid move is played and the turn passes; otherwise the selection is dropped
				// and the same player picks again.
				bool bValid = trilmaBoard.IsPlayerMoveValid();
				if(bValid)
					trilmaBoard.MakeMove(trilmaBoard.humanMove , new TrilmaBoard.TrilmaBoardRefresh(RefreshBoard));
				moves.Clear();
				if(bValid) NextTurn();
				else RefreshBoard();
				return;
			}

			Point p = trilmaBoard.BitmapPointToBoardPoint(pbBoard , e.X , e.Y);
			if(e.Button != MouseButtons.Left || p.X < 0 || p.Y < 0 || p.X >= TrilmaBoard.BOARD_SIZE || p.Y >= TrilmaBoard.BOARD_SIZE)
				return;
			if(trilmaBoard.theBoard[p.X , p.Y].Status == TrilmaSquareStatus.OutsideBoard)
				return;

			if(trilmaBoard.theBoard[p.X , p.Y].Piece == trilmaBoard.currentPlayer)
			{
				// Selecting a piece starts a new move: one entry from its square to itself.
				moves.Clear();
				moves.Add(new TrilmaMove(p , p));
			}
			else if(trilmaBoard.theBoard[p.X , p.Y].Piece == TrilmaSquare.EMPTY && moves.Count > 0)
				moves.Add(new TrilmaMove(((TrilmaMove)moves[moves.Count - 1]).destPoint , p));
			RefreshBoard();
		}
	}
}
