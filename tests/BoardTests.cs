/*
 * Checks the board model on its own: the star and piece layout that InitializeBoard builds from
 * the seat statuses, when a seat counts as finished, and that a computer move takes one of its
 * pieces nearer its goal. Seat is shared with the form tests, and tests in this assembly run one
 * at a time.
 */
using System.Drawing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NTRILMA
{
	public class BoardTests
	{
		internal static void Seat(TrilmaBoard board , TrilmaPlayerStatus first , TrilmaPlayerStatus fourth)
		{
			board.trilmaPlayers[0].plStatus = first;
			board.trilmaPlayers[3].plStatus = fourth;
			// Statuses must be set before InitializeBoard, because pieces are expected only on
			// seats that are not None.
			board.InitializeBoard();
		}

		[Fact]
		public void InitializeBoardLaysOutStarPointsAndPiecesOfPlayingSeats()
		{
			TrilmaBoard b = new TrilmaBoard();
			b.trilmaPlayers[2].plStatus = TrilmaPlayerStatus.Human;
			Seat(b , TrilmaPlayerStatus.Computer , TrilmaPlayerStatus.None);

			int inside = 0 , pieces = 0;
			foreach(TrilmaSquare sq in b.theBoard)
			{
				if(sq.Status == TrilmaSquareStatus.InsideBoard) inside ++;
				if(sq.Piece != TrilmaSquare.EMPTY) pieces ++;
			}
			// There are 121 star points, and the 20 pieces are ten each for seats 0 and 2, so
			// seats not set here are expected to start empty.
			Assert.Equal(121 , inside);
			Assert.Equal(20 , pieces);
			Assert.Equal(new Point(14 , 2) , b.trilmaPlayers[0].plStartPoint);
			for(int n = 0 ; n < TrilmaBoard.NO_PLAYERS ; n ++)
			{
				TrilmaPlayer pl = b.trilmaPlayers[n];
				TrilmaPlayer across = b.trilmaPlayers[(n + 3) % 6];
				Assert.Equal(10 , pl.plStartPos.Count);
				Assert.True(pl.plStartPos.Contains(pl.plStartPoint));
				// A seat's goal list is the very same object as the start list of the seat three
				// places round, so seat 1 ends on seat 4's start squares.
				Assert.Same(across.plStartPos , pl.plEndPos);
				Assert.Equal(across.plStartPoint , pl.plEndPoint);
				int expected = (pl.plStatus == TrilmaPlayerStatus.None) ? TrilmaSquare.EMPTY : n;
				foreach(Point p in pl.plStartPos)
					Assert.Equal(expected , b.theBoard[p.X , p.Y].Piece);
			}
		}

		[Fact]
		public void PlayerFinishesOnlyWhenEveryGoalSquareHoldsItsPiece()
		{
			TrilmaBoard b = new TrilmaBoard();
			Seat(b , TrilmaPlayerStatus.Computer , TrilmaPlayerStatus.Computer);
			// Seat 1 holds no pieces and counts as finished, while seat 0 still stands on its
			// start.
			Assert.True(b.L_PlayerFinished(1));
			Assert.False(b.L_PlayerFinished(0));

			foreach(Point p in b.trilmaPlayers[0].plStartPos)
				b.theBoard[p.X , p.Y].Piece = TrilmaSquare.EMPTY;
			foreach(Point p in b.trilmaPlayers[0].plEndPos)
				b.theBoard[p.X , p.Y].Piece = 0;
			// One goal square held by another seat's piece is enough to keep seat 0 unfinished.
			Point last = (Point)b.trilmaPlayers[0].plEndPos[9];
			b.theBoard[last.X , last.Y].Piece = 3;
			Assert.False(b.L_PlayerFinished(0));
			b.theBoard[last.X , last.Y].Piece = 0;
			Assert.True(b.L_PlayerFinished(0));
		}

		[Fact]
		public void NextMoveTakesOwnPieceNearerItsGoal()
		{
			TrilmaBoard b = new TrilmaBoard();
			Seat(b , TrilmaPlayerStatus.Computer , TrilmaPlayerStatus.Computer);
			TrilmaMoveSequence seq = b.GetNextMove();
			Point src = ((TrilmaMove)seq.Moves[0]).srcPoint;
			Point dest = ((TrilmaMove)seq.Moves[seq.Moves.Count - 1]).destPoint;
			Assert.Equal(0 , b.theBoard[src.X , src.Y].Piece);
			Assert.True(b.CalculateDistance(dest) < b.CalculateDistance(src));
		}
	}
}
