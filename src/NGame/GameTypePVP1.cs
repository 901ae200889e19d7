/*
 * One-versus-one battle type; NewGame builds a GameBattlePVP1 with the parameter.
 */
namespace NGame
{
	public class GameTypePVP1 : GameType
	{
		public GameTypePVP1() : base( EGameType.Battle_PVP_1 )
		{

		}
		
		public override GameBase NewGame( object gameParam )
		{
			return new GameBattlePVP1( this, gameParam );
		}
	}
}
