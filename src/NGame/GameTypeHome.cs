/*
 * Home game type; NewGame builds a GameHome with the given parameter.
 */
namespace NGame
{
	public class GameTypeHome : GameType
	{
		public GameTypeHome() : base( EGameType.Home )
		{

		}
		
		public override GameBase NewGame( object gameParam )
		{
			return new GameHome( this, gameParam );
		}
	}
}
