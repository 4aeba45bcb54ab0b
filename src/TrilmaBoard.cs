/*
 * Models a star-shaped board on a 21×21 grid in axial coordinates, generates and picks computer
 * moves, applies moves and draws the board. InitializeBoard marks which cells lie inside the star,
 * gives each seat its point and the goal across the centre, and places pieces only for seats whose
 * status is not None, so statuses must be set before calling it. GetNextMove enumerates steps and
 * jump chains for currentPlayer through GetAllMoves and BuildMoveList. MakeMove applies a sequence
 * with a redraw per hop and records finished seats, and ChangePlayer advances the turn.
 * FillBoardBitmap and the two converters map cells to a sheared hexagonal screen layout.
 */
using System;
using System.Drawing;
using NTRILMA;

namespace NTRILMA
{
	/// <summary>
	/// Summary description for TrilmaBoard ,.
	/// </summary>
	public partial class TrilmaBoard
	{
		/// <summary>
		/// Callback that MakeMove invokes after each hop and once more at the end, so the view can
		/// redraw.
		/// </summary>
		public delegate void TrilmaBoardRefresh();
		public const int NO_PLAYERS	= 6;
		public const int NO_PLAYERS_MIN	= 2;
		public const int NO_PLAYER_PCS	= 10;

		public const int BOARD_SIZE	= 21;
		private const int BOARD_MARGIN  = 2;

		/// <summary>
		/// With BOARD_TR_OFS 6, the two triangles of side 13 span indices 6..18 and 2..14
		/// respectively.
		/// </summary>
		private const int BOARD_TR_LEN	= 13;
		private const int BOARD_SQ_LEN	= 9;
		
		private const int BOARD_TR_OFS	= 6;
		private const int BOARD_CHK_LR  = 4;
		/// <summary>
		/// A seat's point is every inside square whose distance from its tip is below this value.
		/// </summary>
		private const int BOARD_PL_TR	= 4;

		/// <summary>
		/// BITMAP_EP is the goal marker diameter, BITMAP_CS the piece diameter and highlight box
		/// side, and BITMAP_CSE the dot size of an empty square.
		/// </summary>
		private const int BITMAP_EP	= 22;
		private const int BITMAP_CS	= 15;
		private const int BITMAP_CSE	= 10;

		private const int SQUARE_N	= 6;

		/// <summary>
		/// Sleep time in milliseconds after a player piece has been moved.
		/// Purpose: Only for making legible movements of different pieces
		///			in the same turn. Without this function it is just too fast to see a movement.
		/// </summary>
		private const int TH_SLEEP = 300;

		/// <summary>
		/// Contains the board tiles.
		/// </summary>
		public TrilmaSquare[,]	theBoard;
		/// <summary>
		/// Indexed by seat, and each entry's plNumber equals its index.
		/// </summary>
		public TrilmaPlayer[]	trilmaPlayers;
		public bool trilmaMega;
		/// <summary>
		/// Squares the human has picked so far. As IsPlayerMoveValid and FillBoardBitmap read it,
		/// entry 0's srcPoint is the selected piece and each later entry's destPoint is a chosen
		/// landing square.
		/// </summary>
		public TrilmaMoveSequence humanMove = new TrilmaMoveSequence();
		public int	currentPlayer = 0;
		/// <summary>
		/// Seat indices in the order they completed, each listed at most once.
		/// </summary>
		public System.Collections.ArrayList finishedPlayers = new System.Collections.ArrayList();

		public TrilmaBoard()
		{

			trilmaPlayers = new TrilmaPlayer[NO_PLAYERS];
			for(int n = 0 ; n < NO_PLAYERS ; n ++) 
				trilmaPlayers[n] = new TrilmaPlayer(n);

			theBoard = new TrilmaSquare[BOARD_SIZE , BOARD_SIZE];
			for(int i = 0 ; i < BOARD_SIZE ; i ++) 
				for(int j = 0 ; j < BOARD_SIZE ; j ++) 
					theBoard[i , j] = new TrilmaSquare();

			// Every seat is still None here, so the board starts with no pieces and
			// InitializeBoard has to run again once statuses are set.
			InitializeBoard();
		}

		/// <summary>
		/// Lays out the star, the players' points and the pieces of every seat that plays.
		/// </summary>
		public void InitializeBoard()
		{
			// The star is the union of two triangles of side BOARD_TR_LEN; their corners are the
			// tips of the six points, clockwise as drawn from the top one.
			int lo  = BOARD_TR_OFS;
			// With lo = 6, hi = 14 and len = 12, the tips are (14,2), (18,6), (14,14), (6,18),
			// (2,14) and (6,6).
			int hi  = BOARD_SIZE - 1 - BOARD_TR_OFS;
			int len = BOARD_TR_LEN - 1;
			Point[] tips = { new Point(hi , hi - len) , new Point(lo + len , lo) , new Point(hi , hi) ,
							 new Point(lo , lo + len) , new Point(hi - len , hi) , new Point(lo , lo) };
			Color[] colors = { Color.Red , Color.Green , Color.DarkOrange , Color.Blue , Color.DarkViolet , Color.Teal };

			for(int n = 0 ; n < NO_PLAYERS ; n ++)
			{
				trilmaPlayers[n].plColor = colors[n];
				trilmaPlayers[n].plStartPoint = tips[n];
				// Clearing keeps the same list object, which matters because the opposite seat's
				// plEndPos refers to it.
				trilmaPlayers[n].plStartPos.Clear();
			}

			for(int i = 0 ; i < BOARD_SIZE ; i ++) 
				for(int j = 0 ; j < BOARD_SIZE ; j ++) 
				{
					// The first clause is the triangle with corner (6,6) and i+j ≤ 24, the second
					// the one with corner (14,14) and i+j ≥ 16. For example, tip (14,2) passes the
					// second because 14+2 = 16.
					bool bInside = (i >= lo && j >= lo && i + j <= 2 * lo + len) || (i <= hi && j <= hi && i + j >= 2 * hi - len);
					theBoard[i , j].Status = bInside ? TrilmaSquareStatus.InsideBoard : TrilmaSquareStatus.OutsideBoard;
					theBoard[i , j].Piece = TrilmaSquare.EMPTY;
					// A point holds the squares of the star nearer to its tip than BOARD_PL_TR.
					for(int n = 0 ; n < NO_PLAYERS ; n ++)
						if(bInside && CalculateDistance(new Point(i , j) , tips[n]) < BOARD_PL_TR)
						{
							trilmaPlayers[n].plStartPos.Add(new Point(i , j));
							// Seats that are not playing keep their point empty, but it still
							// becomes another seat's goal.
							if(trilmaPlayers[n].plStatus != TrilmaPlayerStatus.None)
								theBoard[i , j].Piece = n;
						}
				}

			// Each player's goal is the point across the centre.
			for(int n = 0 ; n < NO_PLAYERS ; n ++)
			{
				// Assigns the same ArrayList object, so seat n's goal list is seat n+3's start
				// list. Seat 0, for instance, aims at the point around (6,18).
				trilmaPlayers[n].plEndPos = trilmaPlayers[(n + NO_PLAYERS / 2) % NO_PLAYERS].plStartPos;
				trilmaPlayers[n].plEndPoint = tips[(n + NO_PLAYERS / 2) % NO_PLAYERS];
			}
		}

		/// <summary>
		/// Distance to the current player's goal tip.
		/// </summary>
		public int CalculateDistance(System.Drawing.Point sourceP)
		{
			Point destP = trilmaPlayers[currentPlayer].plEndPoint;
								
			return CalculateDistance(sourceP , destP);
		}

		/// <summary>
		/// Hex distance for the six neighbour offsets used here, which exclude (1,1) and (-1,-1).
		/// When dX and dY share a sign the path needs |dX|+|dY| steps; otherwise (1,-1) steps cover
		/// both at once. So (14,14) to (6,6) is 8+8 = 16, and (14,2) to (6,18) is max(8,16) = 16.
		/// </summary>
		public int CalculateDistance(System.Drawing.Point sourceP , System.Drawing.Point destP)
		{
			int dX = destP.X - sourceP.X;
			int dY = destP.Y - sourceP.Y;

			if(dX * dY >= 0)
				return Math.Abs(dX) + Math.Abs(dY);
			else
				return Math.Max(Math.Abs(dX) , Math.Abs(dY));
		}

		/// <summary>
		/// Lists single-jump landings: in each of the six directions, the square two away must be
		/// inside and empty, and the square between must be inside and hold any piece. Inside
		/// squares have both indices in 2..18, so two-step targets stay within the 0..20 array. An
		/// outside square gets an empty list.
		/// </summary>
		public System.Collections.ArrayList GetFarNeighbours(System.Drawing.Point squarePos)
		{
			System.Collections.ArrayList returnList = new System.Collections.ArrayList();

			if(theBoard[squarePos.X , squarePos.Y].Status == TrilmaSquareStatus.InsideBoard)
			{
				for(int i = -1 ; i <= 1 ; i ++) 
					for(int j = - 1 ; j <= 1 ; j ++) 
						if((i != 0 || j != 0) && (i * j != 1))
						{
							Point pDest = new Point(squarePos.X + 2 * i , squarePos.Y + 2 * j);
							Point pIn   = new Point(squarePos.X + 1 * i , squarePos.Y + 1 * j);
                            if (theBoard[pDest.X , pDest.Y].Status != TrilmaSquareStatus.OutsideBoard && theBoard[pIn.X, pIn.Y].Status != TrilmaSquareStatus.OutsideBoard)
                                if (theBoard[pDest.X, pDest.Y].Piece == TrilmaSquare.EMPTY && theBoard[pIn.X, pIn.Y].Piece != TrilmaSquare.EMPTY)
                                        returnList.Add(pDest);
						}
			}

			return returnList;
		}
			

		/// <summary>
		/// Lists up to six adjacent inside squares. With bEmptyOnly false, occupied ones are
		/// included too, which is how FillBoardBitmap draws the grid lines.
		/// </summary>
		public System.Collections.ArrayList GetNearNeighbours(System.Drawing.Point squarePos , bool bEmptyOnly)
		{
			System.Collections.ArrayList returnList = new System.Collections.ArrayList();

			if(theBoard[squarePos.X , squarePos.Y].Status == TrilmaSquareStatus.InsideBoard)
			{
				for(int i = -1 ; i <= 1 ; i ++) 
					for(int j = - 1 ; j <= 1 ; j ++) 
						if((i != 0 || j != 0) && (i * j != 1))
						{
							Point pTest = new Point(squarePos.X + i , squarePos.Y + j);

							if(theBoard[pTest.X , pTest.Y].Status != TrilmaSquareStatus.OutsideBoard)
								if((!bEmptyOnly) || (bEmptyOnly && theBoard[pTest.X , pTest.Y].Piece == TrilmaSquare.EMPTY))
									returnList.Add(pTest);
						}
			}
			return returnList;
		}
	
		public bool AreValidNearNeighbours(Point sPoint , Point dPoint)
		{
			System.Collections.ArrayList aNearNbrs = GetNearNeighbours(sPoint , true);

			foreach(Point pTest in aNearNbrs)
				if(pTest.X == dPoint.X && pTest.Y == dPoint.Y) 
					return true;

			return false;
		}

		public bool AreValidFarNeighbours(Point sPoint , Point dPoint)
		{
			System.Collections.ArrayList aFarNbrs = GetFarNeighbours(sPoint);

			foreach(Point pTest in aFarNbrs)
				if(pTest.X == dPoint.X && pTest.Y == dPoint.Y) 
					return true;

			return false;
		}
		/// <summary>
		/// Needs the selection entry plus at least one hop, and the selection must hold the current
		/// player's piece. A single hop may be a step or a jump, while two or more hops must all be
		/// jumps. Entry 0 is not itself tested as a hop.
		/// </summary>
		public bool IsPlayerMoveValid()
		{
			if(humanMove.Moves.Count < 2) 
				return false;
			
			TrilmaMove firstMove = (TrilmaMove)humanMove.Moves[0];
			if(theBoard[firstMove.srcPoint.X , firstMove.srcPoint.Y].Piece != currentPlayer)
				return false;
			
			if(humanMove.Moves.Count == 2) 
			{
				TrilmaMove nextMove = (TrilmaMove)humanMove.Moves[1];

				return (AreValidNearNeighbours(nextMove.srcPoint , nextMove.destPoint) || 
					AreValidFarNeighbours(nextMove.srcPoint , nextMove.destPoint));
			}
			else
			{
				for(int i = 1 ; i < humanMove.Moves.Count ; i ++) 
				{
					TrilmaMove nextMove = (TrilmaMove)humanMove.Moves[i];

					if(!AreValidFarNeighbours(nextMove.srcPoint , nextMove.destPoint))
						return false;
				}
				return true;
			}
		}
		public TrilmaMoveSequence GetNextMove()
		{
			System.Collections.ArrayList theList = GetAllMoves();

			// No piece of the current player can move.
			if(theList.Count == 0)
				return null;

			TrilmaMoveSequence bestItem = (TrilmaMoveSequence)theList[0];
		

			foreach(TrilmaMoveSequence item in theList)
			{
				// The comparer returns a larger value for a better move, so this keeps the maximum.
				// Each comparison re-evaluates both sequences.
				if(TrilmaMoveComparer.Comparer(this).Compare(bestItem , item) < 0)
					bestItem = item;
			}	

			return bestItem;
		}

		/// <summary>
		/// Lists every step into an empty neighbour and every jump chain for each piece of
		/// currentPlayer. The same landing square can appear in several sequences reached by
		/// different paths.
		/// </summary>
		private System.Collections.ArrayList GetAllMoves()
		{
			System.Collections.ArrayList returnList = new System.Collections.ArrayList();
					
			for(int i = 0 ; i < BOARD_SIZE ; i ++) 
			{
				for(int j = 0 ; j < BOARD_SIZE ; j ++) 
					if(theBoard[i , j].Piece == currentPlayer)
					{ 
						// For each piece which is current player's
						Point pBase = new Point(i , j);

						// Get the near neighbours
						foreach(Point dest in GetNearNeighbours(pBase , true))
						{
							TrilmaMoveSequence tTrilmaMove = new TrilmaMoveSequence();
							TrilmaMove tMove = new TrilmaMove(pBase , dest);
							tTrilmaMove.Moves.Add(tMove);
							returnList.Add(tTrilmaMove);
						}
						// Get the far neighbours
						foreach(Point dest in GetFarNeighbours(pBase))
						{
							TrilmaMoveSequence tTrilmaMove = new TrilmaMoveSequence();
							TrilmaMove tMove = new TrilmaMove(pBase , dest);
							tTrilmaMove.Moves.Add(tMove);
							returnList.Add(tTrilmaMove);
							// Each one-jump sequence is listed as it is, then extended into every
							// longer chain from its landing square.
							BuildMoveList(tTrilmaMove , returnList);
							
						}
					}
			}
			return returnList;
		}
		/// <summary>
		/// Sums the distances of the player's pieces to its goal tip: lower is nearer, and a seat
		/// without pieces gives 0.
		/// </summary>
		public int GetPlayerPositionValue(int player)
		{
			System.Drawing.Point playerDestSquare = trilmaPlayers[player].plEndPoint;
			int posVal = 0;
			for(int i = 0 ; i < BOARD_SIZE ; i ++)
				for(int j = 0 ; j < BOARD_SIZE ; j ++)
					if(theBoard[i , j].Piece == player)
					{
                        System.Drawing.Point pos = new System.Drawing.Point(i, j);
						posVal += CalculateDistance(pos, playerDestSquare);
					}
			return posVal;
		}

		/// <summary>
		/// Appends to aMoveList every one-jump extension of tMoveSeq and recurses on each. The
		/// board is not modified during the search.
		/// </summary>
		private void BuildMoveList(TrilmaMoveSequence tMoveSeq , System.Collections.ArrayList aMoveList)
		{
			TrilmaMove lastMove = (TrilmaMove)tMoveSeq.Moves[tMoveSeq.Moves.Count - 1];
			foreach(Point pFarN  in GetFarNeighbours(lastMove.destPoint))
			{
				bool bAlreadyInMoveChain = false;

				// Intermediate landing squares are still empty on the board, so without this check
				// a chain could jump back and forth between two squares without end.
				foreach(TrilmaMove alreadyMove in tMoveSeq.Moves)
					if(pFarN == alreadyMove.srcPoint)
						bAlreadyInMoveChain = true;

				if(!bAlreadyInMoveChain)
				{
					// Each branch gets its own copy so sibling extensions do not share a list.
					TrilmaMoveSequence tNewSeq = new TrilmaMoveSequence(tMoveSeq);			
					TrilmaMove aNewMv = new TrilmaMove(lastMove.destPoint , pFarN);
					tNewSeq.Moves.Add(aNewMv);
					aMoveList.Add(tNewSeq);

					BuildMoveList(tNewSeq ,aMoveList);
				}
			}
		}


		public void MakeMove(TrilmaMoveSequence trilmaMoveList , TrilmaBoardRefresh trilmaBoardRefresh)
		{
			// A seat that is already finished moves nothing but still triggers the final redraw.
			if(!L_PlayerFinished(currentPlayer))
			{
				foreach(TrilmaMove trilmaMove in trilmaMoveList.Moves)
				{
					theBoard[trilmaMove.srcPoint.X , trilmaMove.srcPoint.Y].Piece	= TrilmaSquare.EMPTY;
					theBoard[trilmaMove.destPoint.X, trilmaMove.destPoint.Y].Piece	= currentPlayer;
					// Blocks the calling thread for TH_SLEEP after every hop, so a chain of n hops
					// takes at least (n+1) × 300 ms including the final pause.
					System.Threading.Thread.Sleep(TH_SLEEP);
					trilmaBoardRefresh();
				}
			}
			System.Threading.Thread.Sleep(TH_SLEEP);
			trilmaBoardRefresh();
			if(L_PlayerFinished(currentPlayer) && !finishedPlayers.Contains(currentPlayer))
				finishedPlayers.Add(currentPlayer);
		}
		/// <summary>
		/// Cycles through all six seats without checking status, so callers must skip seats that
		/// are not playing or are finished.
		/// </summary>
		public void ChangePlayer()
		{
			currentPlayer = currentPlayer + 1;
			if(currentPlayer >= NO_PLAYERS)
				currentPlayer = 0;
		}
		/// <summary>
		/// Draws in layers: background, status pieces, grid lines, goal markers, squares and
		/// pieces, then the human's selection. Returns at once for a null bitmap.
		/// </summary>
		public void FillBoardBitmap(Bitmap bBitmap, Bitmap bBackground)
		{

				int n , m;
				System.Drawing.PointF pF;

				if(bBitmap == null)
					return;

				Graphics g = Graphics.FromImage(bBitmap);
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				g.Clear(SystemColors.Window);
				if(bBackground != null)
					g.DrawImage(bBackground , g.VisibleClipBounds);
			
				// Current player shown in the top-right corner, with finished seats stacked down
				// the left edge in finishing order.
				this.DrawPiece(g , currentPlayer , bBitmap.Width - BITMAP_CS , BITMAP_CS);
				for(int i = 0 ; i < finishedPlayers.Count ; i ++) 
					this.DrawPiece(g , (int)finishedPlayers[i] , BITMAP_CS , (i + 1) * BITMAP_CS);

				int[] playerOrder = new int[this.trilmaPlayers.Length];
				int[] playerDistance = new int[this.trilmaPlayers.Length];
				for(int i = 0 ; i < this.trilmaPlayers.Length ; i ++) 
				{
					playerOrder[i] = i;
					playerDistance[i] = GetPlayerPositionValue(i);
				}
						
				// Sorts playerOrder by the distance keys, ascending, so the bottom row lists
				// playing seats nearest their goal first.
				Array.Sort(playerDistance , playerOrder);
				int index = 0;
				for(int i = 0 ; i < playerOrder.Length; i ++)
					if(trilmaPlayers[playerOrder[i]].plStatus != TrilmaPlayerStatus.None)
					{
						this.DrawPiece(g , playerOrder[i] ,
							BITMAP_CS +  index * BITMAP_CS ,
							bBitmap.Height - 30);
						index++;
					}


				// Each edge is drawn from both of its ends.
				for(n = 0 ; n < BOARD_SIZE ; n ++) 
					for(m = 0 ; m < BOARD_SIZE ; m ++) 
						if(this.theBoard[n , m].Status == TrilmaSquareStatus.InsideBoard)
						{
							pF = BoardPointToBitmapPoint(bBitmap , n , m);
							System.Collections.ArrayList nbrs = GetNearNeighbours(new Point(n , m) , false);
							foreach(Point nbr in nbrs)
							{
								System.Drawing.PointF pnbr = BoardPointToBitmapPoint(bBitmap , nbr.X , nbr.Y);
								g.DrawLine(Pens.Black , pF , pnbr);
							}
						}
						
				for(int player = 0 ; player < TrilmaBoard.NO_PLAYERS ; player ++)
				{
					Point pEnd = trilmaPlayers[player].plEndPoint;
					System.Drawing.PointF pBmp = BoardPointToBitmapPoint(bBitmap , pEnd.X , pEnd.Y);
					// Circle of diameter 22 centred on each seat's goal tip.
					RectangleF rect = new RectangleF(pBmp.X - 11 , pBmp.Y - 11 , BITMAP_EP , BITMAP_EP);
					using(SolidBrush bru = new SolidBrush(trilmaPlayers[player].plColor))
					{
						g.FillEllipse(bru , rect);
					}
				}

				for(int a = 0 ; a < BOARD_SIZE ; a ++) 
					for(int b = 0 ; b < BOARD_SIZE ; b ++) 
					{
						if(theBoard[a , b].Status  == TrilmaSquareStatus.InsideBoard)
						{
							PointF pFSquare = BoardPointToBitmapPoint(bBitmap , a , b);
							if(theBoard[a , b].Piece == TrilmaSquare.EMPTY)
							{
								RectangleF rect = new RectangleF(pFSquare.X - 5 , pFSquare.Y - 5 , BITMAP_CSE , BITMAP_CSE);
								g.FillEllipse(Brushes.Black , rect);
							}
							else
								this.DrawPiece(g , theBoard[a , b].Piece , pFSquare.X , pFSquare.Y);
						}
					}
				// Boxes the selected piece and numbers each later landing square 1, 2, … in the
				// order picked.
				if(humanMove.Moves.Count > 0)
				{
					using(Pen p = new Pen(Color.Black ,3))
					{
						Point pBase = ((TrilmaMove)humanMove.Moves[0]).srcPoint;
						PointF pFBase = this.BoardPointToBitmapPoint(bBitmap , pBase.X , pBase.Y);
						Rectangle rect = new Rectangle((int)pFBase.X - 7 , (int)pFBase.Y - 7 , BITMAP_CS , BITMAP_CS);
						g.DrawRectangle(p , rect);

						for(int step = 1 ; step < humanMove.Moves.Count ; step ++) 
						{
							TrilmaMove t = (TrilmaMove)humanMove.Moves[step];
							Point pStep = t.destPoint;
							PointF pFStep = this.BoardPointToBitmapPoint(bBitmap , pStep.X , pStep.Y);
							Rectangle rectStep = new Rectangle((int)pFStep.X - 7 , (int)pFStep.Y - 7 , BITMAP_CS , BITMAP_CS);
							g.DrawRectangle(p , rectStep);
							System.Drawing.StringFormat strF = new System.Drawing.StringFormat();
							strF.Alignment = System.Drawing.StringAlignment.Center;
							strF.LineAlignment = System.Drawing.StringAlignment.Center;
							using(System.Drawing.Font fnt = new Font("Tahoma" , 6.0f , System.Drawing.FontStyle.Bold))
							{
								g.DrawString(step.ToString() , fnt , Brushes.Azure , rectStep , strF);
							}
							strF.Dispose();
						}	
					}
				}
				g.Dispose();
		}

		/// <summary>
		/// Fills a 15-pixel circle around (x, y) in the seat's colour, outlines it and adds a small
		/// white highlight at its upper left.
		/// </summary>
		private void DrawPiece(Graphics g , int piece , float x , float y)
		{
			RectangleF rect = new RectangleF(x - 7 , y- 7, BITMAP_CS, BITMAP_CS);
			RectangleF rectHighlight = new RectangleF(x - 5 , y- 5, 5, 5);
			using(SolidBrush bru = new SolidBrush(this.trilmaPlayers[piece].plColor))
			{
				g.FillEllipse(bru , rect);
				g.DrawEllipse(Pens.Black , rect);
				g.FillEllipse(Brushes.White , rectHighlight);

			}
		}

		public System.Drawing.PointF BoardPointToBitmapPoint(Bitmap bBitmap , int x , int y)
		{

			float bmpW = bBitmap.Width;
			float bmpH = bBitmap.Height;
			float cellW = bmpW / BOARD_SIZE;
			float cellH = bmpH / BOARD_SIZE;
			// Integer division gives 10, so row y = 10 is unshifted and every row away from it
			// shifts half a cell.
			float rowsFromCentre = (BOARD_SIZE - 1) / 2 - y;
			// For a 420-pixel-wide bitmap, cellW is 20, so (14,2) has rowsFromCentre 8 and maps to
			// x = (14 − 4) × 20 = 200, y = 2 × 20 = 40.
			float newX = (x - rowsFromCentre / 2) * cellW;
			float newY = y * cellH;
					
			return new PointF(newX , newY);
		}

		/// <summary>
		/// Inverts BoardPointToBitmapPoint only when the bitmap has the picture box's size.
		/// Convert.ToInt32 rounds to nearest with ties to even, and the result is not
		/// range-checked.
		/// </summary>
		public System.Drawing.Point BitmapPointToBoardPoint(System.Windows.Forms.PictureBox pbBoard , int px , int py)
		{
			float pBW = pbBoard.Width;
			float pBH = pbBoard.Height;
			float cellW =  pBW / BOARD_SIZE;
			float cellH =  pBH / BOARD_SIZE;

			int newY   = Convert.ToInt32(py / cellH);
			float rowsFromCentre = ((BOARD_SIZE - 1) / 2 + 0.5f) - newY;
			// Continuing the 420-pixel example, a click at (200,40) gives newY 2, rowsFromCentre
			// 8.5, and newX = round(195 / 20 + 4.25) = 14.
			int newX   = Convert.ToInt32((px - cellW / BOARD_CHK_LR) / cellW + (rowsFromCentre / 2));

			return new System.Drawing.Point(newX , newY);

		}
		/// <summary>
		/// A seat that is not playing counts as finished. Otherwise every square of its goal point
		/// must hold its own pieces.
		/// </summary>
		public bool L_PlayerFinished(int playerNo)
		{
			TrilmaPlayer player = this.trilmaPlayers[playerNo];

			if(player.plStatus == TrilmaPlayerStatus.None)
				return true;
			foreach(System.Drawing.Point pEnd in player.plEndPos)
				if(theBoard[pEnd.X , pEnd.Y].Piece != playerNo)
					return false;
			return true;
		}

		/// <summary>
		/// True once every playing seat has filled its goal, and also when no seat is playing.
		/// </summary>
		public bool L_GameFinished()
		{
			for(int i = 0 ; i < NO_PLAYERS ; i ++) 				
				if(!L_PlayerFinished(i))
					return false;
			return true;
		}
		public int L_CountPlayers()
		{
			int activePlayers = 0;
			for(int i = 0 ; i < NO_PLAYERS ; i ++)
				if(this.trilmaPlayers[i].plStatus != TrilmaPlayerStatus.None)
					activePlayers ++;

			return activePlayers;
		}
        /// <summary>
        /// One text line per second index, with the first index along the line. Each cell prints
        /// '.' or the seat digit, without the hexagonal shift.
        /// </summary>
        public override string ToString()
        {
            string outStr = "Player " + currentPlayer.ToString() + " to play" + System.Environment.NewLine;

            for (int i = 0; i < BOARD_SIZE; i++)
            {
                for (int j = 0; j < BOARD_SIZE; j++)
                {
                    if (theBoard[j, i].Piece == TrilmaSquare.EMPTY)
                        outStr = outStr + ".";
                    else
                        outStr = outStr + theBoard[j, i].Piece.ToString();
                }
                outStr = outStr + System.Environment.NewLine;
            }
            return outStr;
        }

    }
}
