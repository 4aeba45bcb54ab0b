namespace NTRILMA
{
	/// <summary>
	/// Summary description for TrilmaMessages.
	/// </summary>
	public class TrilmaMessages
	{
		/// <summary>
		/// Shown when fewer than NO_PLAYERS_MIN players are set up.
		/// </summary>
		public const string	Setup_NotEnPlayers		= "You have to setup at least two players for Trilma game.";
	
		public TrilmaMessages()
		{
			
		}
	}
}
