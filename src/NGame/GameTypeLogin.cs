/*
 * Login game type; NewGame builds a GameLogin and passes the parameter along.
 */
namespace NGame
{
	public class GameTypeLogin : GameType
	{
		public GameTypeLogin() : base( EGameType.Login )
		{

		}
		
		public override GameBase NewGame( object gameParam )
		{
			return new GameLogin( this, gameParam );
		}
	}
}
