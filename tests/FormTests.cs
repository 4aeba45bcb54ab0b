/*
 * Drives the main window through its handlers without showing it, so the Load dialog never runs
 * and NewGame seats the board directly. Click turns a board square into a bitmap point and calls
 * the mouse handler, and timer ticks are called by hand. Each test then checks the pieces, the
 * current player or the pending human move.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace NTRILMA
{
	public class FormTests
	{
		private static f_TrilmaForm NewGame(TrilmaPlayerStatus first , TrilmaPlayerStatus fourth)
		{
			f_TrilmaForm form = new f_TrilmaForm();
			BoardTests.Seat(form.trilmaBoard , first , fourth);
			return form;
		}

		private static void Click(f_TrilmaForm form , MouseButtons button , int x , int y)
		{
			PictureBox pb = (PictureBox)form.Controls["pbBoard"];
			PointF p = form.trilmaBoard.BoardPointToBitmapPoint((Bitmap)pb.Image , x , y);
			// The point is cut to whole pixels, and the handler maps it back to the board square.
			form.pbBoardMouseDown(pb , new MouseEventArgs(button , 1 , (int)p.X , (int)p.Y , 0));
		}

		private static int CountOn(TrilmaBoard b , int piece , System.Collections.ArrayList squares)
		{
			int count = 0;
			foreach(Point p in squares)
				if(b.theBoard[p.X , p.Y].Piece == piece) count ++;
			return count;
		}

		[Fact]
		public void ComputerTurnMovesOwnPieceAndPassesTurn()
		{
			f_TrilmaForm form = NewGame(TrilmaPlayerStatus.Computer , TrilmaPlayerStatus.Computer);
			TrilmaBoard b = form.trilmaBoard;
			form.tmComputerTick(null , EventArgs.Empty);
			// Exactly one of seat 0's pieces has left its start, and seat 3 has not moved.
			Assert.Equal(9 , CountOn(b , 0 , b.trilmaPlayers[0].plStartPos));
			Assert.Equal(10 , CountOn(b , 3 , b.trilmaPlayers[3].plStartPos));
			// Seats 1 and 2 hold no pieces, so the turn skips straight to 3.
			Assert.Equal(3 , b.currentPlayer);
		}

		[Fact]
		public void HumanSelectStepSubmitMovesPiece()
		{
			f_TrilmaForm form = NewGame(TrilmaPlayerStatus.Human , TrilmaPlayerStatus.Computer);
			TrilmaBoard b = form.trilmaBoard;
			Click(form , MouseButtons.Left , 12 , 5);
			Click(form , MouseButtons.Left , 12 , 6);
			// Select the piece, step one square down the column, then right-click to submit.
			Click(form , MouseButtons.Right , 12 , 6);
			Assert.Equal(TrilmaSquare.EMPTY , b.theBoard[12 , 5].Piece);
			Assert.Equal(0 , b.theBoard[12 , 6].Piece);
			Assert.Equal(3 , b.currentPlayer);
			Assert.Empty(b.humanMove.Moves);
		}

		[Fact]
		public void HumanBareSelectionOrInvalidStepLeavesBoardAndPlayer()
		{
			f_TrilmaForm form = NewGame(TrilmaPlayerStatus.Human , TrilmaPlayerStatus.Computer);
			TrilmaBoard b = form.trilmaBoard;
			// ToString serves as the snapshot of the board.
			string before = b.ToString();
			Click(form , MouseButtons.Left , 12 , 5);
			// A move made of the selection entry alone must change nothing on the board.
			Click(form , MouseButtons.Right , 12 , 5);
			Assert.Equal(before , b.ToString());
			Click(form , MouseButtons.Left , 12 , 5);
			// A three-row step from the selection is expected to be refused and dropped.
			Click(form , MouseButtons.Left , 12 , 8);
			Click(form , MouseButtons.Right , 12 , 8);
			Assert.Equal(before , b.ToString());
			Assert.Empty(b.humanMove.Moves);
		}

		[Fact]
		public void PlainGameEndsWithFirstPlayerHomeMegaTrilmaPlaysOn()
		{
			foreach(bool mega in new bool[] { false , true })
			{
				f_TrilmaForm form = NewGame(TrilmaPlayerStatus.Computer , TrilmaPlayerStatus.Computer);
				TrilmaBoard b = form.trilmaBoard;
				b.trilmaMega = mega;
				// Player 0 is home; player 3 stands on the empty point of seat 1.
				foreach(Point p in b.trilmaPlayers[0].plStartPos) b.theBoard[p.X , p.Y].Piece = TrilmaSquare.EMPTY;
				foreach(Point p in b.trilmaPlayers[3].plStartPos) b.theBoard[p.X , p.Y].Piece = 0;
				foreach(Point p in b.trilmaPlayers[1].plStartPos) b.theBoard[p.X , p.Y].Piece = 3;
				b.finishedPlayers.Add(0);
				b.currentPlayer = 3;
				string before = b.ToString();
				form.tmComputerTick(null , EventArgs.Empty);
				// In a plain game a seat is already home, so the tick only stops the timer; in
				// MegaTrilma seat 3 is not home yet, so it moves.
				Assert.Equal(mega , before != b.ToString());
			}
		}
	}
}
