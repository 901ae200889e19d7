/*
 * Transit game type; NewGame builds a GameTransit, whose parameter must be a TransitManager.
 */
namespace NGame
{
	public class GameTypeTransit : GameType
	{
		public GameTypeTransit() : base( EGameType.Transit )
		{

		}
		
		public override GameBase NewGame( object gameParam )
		{
			return new GameTransit( this, gameParam );
		}
	}
}
