/*
 * Login game. It ends any open transition on switch and again on start, then shows the login HUD.
 * On scene entry it fades to PVP when the config ID is 100 or more, otherwise to home.
 */
using NFramework;
using WelvoLor;
using WelvoLor.Interface;
using static NConst;
using static NConst.CustomMsg;
using NUIExport;

namespace NGame
{
	public class GameLogin : GameBase
	{
		public GameLogin( GameType gameType, object gameParam ) : base( gameType )
		{
		}

		public override string SceneName()
		{
			return "Scene-Login";
		}

		public override void OnSwitch()
		{
			base.OnSwitch();
			GameManager.EndTransit();
		}

		public override void OnStart()
		{
			base.OnStart();
			GameManager.EndTransit();
			UIManager.ShowHUD( UIWindowTemplate<UIHudLogin, NUIExport.hudLogin.UI_main>.CreateInstance(), UIManager.EWindowShowType.Show );
		}

		public override void OnEntryScene( IGameScene data )
		{
			base.OnEntryScene( data );
			
			if ( data.GetConfigID() >= 100 ) {
				GameManager.TransitToGame( NTransit.ETransitType.Fade, NTransit.ETransitType.Fade, new GameTypePVP1(), null );
			}
			else {
				GameManager.TransitToGame( NTransit.ETransitType.Fade, NTransit.ETransitType.Fade, new GameTypeHome(), null );
			}
			
		}
	}
}
