/*
 * Role-creation game. Once switched in, it ends any open transition. On start it reports ready and
 * shows the role-selection HUD. Entering any scene sends the player directly to home.
 */
using NFramework;
using WelvoLor;
using WelvoLor.Interface;
using static NConst.CustomMsg;

namespace NGame
{
	public class GameCreateRole : GameBase
	{
		public GameCreateRole( GameType _GameType, object gameParam ) : base( _GameType )
		{
		}

		public override string SceneName()
		{
			return "Scene-Battle-create";
		}

		public override void OnSwitch()
		{
			base.OnSwitch();
			GameManager.EndTransit();
		}

		public override void OnStart()
		{
			base.OnStart();
			NetworkManager.SendReady();
            UIManager.ShowHUD( UIWindowTemplate<UISelectRoles, NUIExport.UISelectRoles.UI_main>.CreateInstance(), UIManager.EWindowShowType.Show );
		}

		public override void OnEntryScene( IGameScene data )
		{
			base.OnEntryScene( data );
			GameManager.TransitToGame( NTransit.ETransitType.Direct, NTransit.ETransitType.Direct, new GameTypeHome(), null );
		}
	}
}
