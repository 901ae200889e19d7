/*
 * Role-creation game type; NewGame builds a GameCreateRole and passes the parameter along.
 */
namespace NGame
{
	public class GameTypeCreateRole : GameType
	{
		public GameTypeCreateRole() : base( EGameType.CreatRole )
		{

		}
		
		public override GameBase NewGame( object gameParam )
		{
			return new GameCreateRole( this, gameParam );
		}
	}
}
