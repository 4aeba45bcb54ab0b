/*
 * Defines the data types the Trilma game logic passes around: board squares, single hops, hop
 * sequences, per-seat player records and a comparer that ranks candidate sequences. A
 * TrilmaMoveSequence scores itself by briefly writing its net effect onto a TrilmaBoard, summing
 * the current player's distances to its goal and undoing the change. TrilmaMoveComparer orders
 * sequences by that score and breaks ties partly at random. Both read and write the board they are
 * given, so nothing else should use that board during a comparison.
 */
using System;
using System.Collections;
using System.Drawing;
using NTRILMA;

namespace NTRILMA
{
	public enum TrilmaPlayerStatus 
	{
		Human,
		Computer,
		None
	}

	public enum TrilmaSquareStatus
	{
		InsideBoard,
		OutsideBoard
	}

	/// <summary>
	/// Summary description for TrilmaSquares.
	/// </summary>
	public class TrilmaSquare
	{
		public TrilmaSquareStatus Status;
		public const int EMPTY = -1;
		/// <summary>
		/// Seat index of the piece standing here (0 to NO_PLAYERS-1), or EMPTY.
		/// </summary>
		public int Piece;
		public TrilmaSquare()
		{
		}
	}

	/// <summary>
	/// Summary description for TrilmaMove.
	/// </summary>
	public class TrilmaMove
	{
		public Point srcPoint;
		public Point destPoint;
		private TrilmaMove()
		{
		}


		public TrilmaMove(Point SourcePoint , Point DestinationPoint)
		{
			srcPoint	= SourcePoint;
			destPoint	= DestinationPoint;
		}
        
        public override string ToString()
        {
            return String.Format("[{0}-{1}]", srcPoint, destPoint);
        }

	}

	/// <summary>
	/// Summary description for TrilmaMoveSequence.
	/// </summary>
	public class TrilmaMoveSequence
	{
		/// <summary>
		/// In sequences built by TrilmaBoard, the first hop starts on the moving piece's square and
		/// each later hop starts where the previous one landed.
		/// </summary>
		public System.Collections.ArrayList Moves = new System.Collections.ArrayList();

		/// <summary>
		/// Copies only the hop references into a new list, so appending to the copy leaves oldSeq
		/// unchanged while both share the same TrilmaMove objects.
		/// </summary>
		public TrilmaMoveSequence(TrilmaMoveSequence oldSeq)
		{
			foreach(TrilmaMove tMv in oldSeq.Moves)
				this.Moves.Add(tMv);
		}
		public TrilmaMoveSequence()
		{
		}
		/// <summary>
		/// Scores the position after this sequence for the current player. Values are zero or
		/// negative, and a higher value means the pieces stand nearer their goal. An empty sequence
		/// throws.
		/// </summary>
		public int MoveValue(TrilmaBoard Board)
		{
            if (Moves.Count > 0)
            {
                TrilmaMove firstMove = (TrilmaMove)Moves[0];
                TrilmaMove lastMove = (TrilmaMove)Moves[Moves.Count - 1];

                // Only the net change is applied: the start square is emptied and the final square
                // filled, because a chain of jumps leaves its intermediate squares empty.
                Board.theBoard[firstMove.srcPoint.X, firstMove.srcPoint.Y].Piece = TrilmaSquare.EMPTY;
                Board.theBoard[lastMove.destPoint.X, lastMove.destPoint.Y].Piece = Board.currentPlayer;

                // plNumber equals the seat index, as TrilmaBoard constructs its players, so this
                // scores the pieces of currentPlayer.
                TrilmaPlayer plr = Board.trilmaPlayers[Board.currentPlayer];

                // Each piece loses weight × distance for every goal square and 10 × distance to
                // the goal tip. For example, a piece 3 from the tip and 2 from an empty goal
                // square loses 30 + 4 for those two terms.
                int val = 0;
                int weight;

                for (int i = 0; i < TrilmaBoard.BOARD_SIZE; i++)
                    for (int j = 0; j < TrilmaBoard.BOARD_SIZE; j++)
                        if (Board.theBoard[i, j].Piece == plr.plNumber)
                        {
                            Point pos = new Point(i, j);
                            foreach (Point endPos in plr.plEndPos)
                            {
                                if (Board.theBoard[endPos.X, endPos.Y].Piece == TrilmaSquare.EMPTY) weight = 2;
                                else weight = 1;
                                val -= weight * Board.CalculateDistance(pos, endPos);
                            }
                            val -= 10 * Board.CalculateDistance(pos, plr.plEndPoint);
                        }

                // Undoing assumes the start square held the current player's piece and the final
                // square was empty before the call, as holds for sequences from GetAllMoves.
                Board.theBoard[firstMove.srcPoint.X, firstMove.srcPoint.Y].Piece = Board.currentPlayer;
                Board.theBoard[lastMove.destPoint.X, lastMove.destPoint.Y].Piece = TrilmaSquare.EMPTY;
                return val;
            }
            else throw new System.Exception("Empty move has no value!");
		}

        public override string ToString()
        {
            string returnStr = string.Empty;
            foreach (TrilmaMove item in Moves)
                returnStr = returnStr + item.ToString() + ",";

            return returnStr;
        }
	}
	/// <summary>
	/// Summary description for TrilmaMoveComparer.
	/// </summary>
	public class TrilmaMoveComparer : System.Collections.IComparer
	{
		private TrilmaBoard theBoard;
		public TrilmaMoveComparer(TrilmaBoard theBoard)
		{
			this.theBoard = theBoard;
		}
		/// <summary>
		/// Returns a positive result when x is the better sequence, so a larger MoveValue ranks
		/// higher. Arguments that are not both sequences compare as equal.
		/// </summary>
		public int Compare(object x , object y)
		{
			if(x is TrilmaMoveSequence && y is TrilmaMoveSequence)
			{
				TrilmaMoveSequence mx = (TrilmaMoveSequence)x;
				TrilmaMoveSequence my = (TrilmaMoveSequence)y;
				int valueX = mx.MoveValue(theBoard);
				int valueY = my.MoveValue(theBoard);
				if(valueX != valueY)
				{
					return valueX.CompareTo(valueY);
				}
				else 
				{
					// On a tie, looks at how far each sequence's starting square lies from the
					// current player's goal tip.
					int distX = this.theBoard.CalculateDistance(((TrilmaMove)mx.Moves[0]).srcPoint);
					int distY = this.theBoard.CalculateDistance(((TrilmaMove)my.Moves[0]).srcPoint);
					if(distX != distY)
					{
						// With a non-negative draw, r is one of ten residues. Nine of them prefer
						// the piece starting farther from the goal, and the tenth reverses that,
						// so repeated comparisons can disagree.
						int r = MainClass.Random.Next() % 10;
						return ((r < 9) ? 1 :-1)*distX.CompareTo(distY);
					}
					else 
						return (-1) * mx.Moves.Count.CompareTo(my.Moves.Count);
				}
			}
			else 
				return 0;

		}
		public static IComparer Comparer(TrilmaBoard theBoard)
		{
			return new TrilmaMoveComparer(theBoard);
		}

	}
	public class TrilmaPlayer
	{
		public Color plColor;
		public TrilmaPlayerStatus plStatus;
		public System.Collections.ArrayList plStartPos;
		/// <summary>
		/// Stays null until InitializeBoard points it at the opposite seat's plStartPos list.
		/// </summary>
		public System.Collections.ArrayList plEndPos;
		public System.Drawing.Point plStartPoint;
		public System.Drawing.Point plEndPoint;
		public int plNumber;

		public TrilmaPlayer(int PlayerNumber)
		{
			plStatus   = TrilmaPlayerStatus.None;
			plStartPos = new System.Collections.ArrayList();
			plEndPos   = null;
			plNumber   = PlayerNumber;
		}

	}
}
