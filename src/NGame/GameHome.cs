/*
 * Home game. It captures the current scene's config ID when built, replaces the main camera with
 * the home prefab on switch, and on start reports ready, syncs time and picks a HUD by tutorial
 * state. A scene entry moves to PVP, rebuilds home or reports ready, and a cleared matching flag
 * cancels the ready state in the UI.
 */
using System;
using UnityEngine;
using NFramework;
using WelvoLor;
using WelvoLor.Interface;
using static NConst;
using static NConst.CustomMsg;
using NUIExport;

namespace NGame
{
	public class GameHome : GameBase
	{
		int m_idSceneConfig;

		public GameHome( GameType gameType, object gameParam ) : base( gameType )
		{
			m_idSceneConfig = NetworkManager.GameClient.GetCurrentScene().GetConfigID();
		}

		public override string SceneName()
		{
			return "Scene-Home";
		}

		public override void OnSwitch()
		{
			base.OnSwitch();
			// What the home scene held: its camera, light and terrain, the spawn points of the team members' models.
			UnityEngine.Object.DestroyImmediate( Camera.main.gameObject );
			UnityEngine.Object.Instantiate( Resources.Load( "Scenes/" + SceneName() ) );
			GameManager.EndTransit();
		}

		public override void OnStart()
		{
			base.OnStart();
			NetworkManager.SendReady();
			NetworkManager.SyncTime();

			if ( TeachManager.CurTeachPlayerType == TeachPlayerType.None ) {
				UIManager.ShowHUD( UIWindowTemplate<UITeaching, NUIExport.UITeaching.UI_main>.CreateInstance(), UIManager.EWindowShowType.Show );
			}
			else {
				UIManager.ShowHUD( UIWindowTemplate<UIhudHomematching, NUIExport.hudHomematching.UI_main>.CreateInstance(), UIManager.EWindowShowType.Show );
			}
		}

		public override void OnEntryScene( IGameScene data )
		{
			base.OnEntryScene( data );

			// Example with m_idSceneConfig 5: entering config 120 goes to PVP, 7 fades into a
			// rebuilt home, and 5 only sends ready.
			if ( data.GetConfigID() >= 100 ) {
				GameManager.TransitToGame( NTransit.ETransitType.Fade, NTransit.ETransitType.Fade, new GameTypePVP1(), null );
			}
			else if ( m_idSceneConfig != data.GetConfigID() ) {
				GameManager.TransitToGame( NTransit.ETransitType.Fade, NTransit.ETransitType.Fade, new GameTypeHome(), null );
			}
			else {
				NetworkManager.SendReady();
			}
		}

		public override void OnSceneObjectPropertyChanged( VarList args )
		{
			String sObjectIdent= args.GetString( 0 );
			IGameSceneObj GameSceneObj = NetworkManager.GameClient.GetSceneObj( sObjectIdent );
			String objPropKey = args.GetString( 1 );
			Var v = GameSceneObj.QueryProp( objPropKey );

			if ( "GameState" == objPropKey ) {
				GAME_STATE gs = ( GAME_STATE )v.GetInt();
				// Only the matching bit is tested; "True" is sent whenever it is clear, whatever
				// the other flags are.
				if ( ( gs & GAME_STATE.GAME_STATE_MATCHING ) == 0 ) {
					NEventSystem.UI.Trigger( EventKeyUI.CancelReadyResult, true.ToString() );
				}
			}
		}
	}
}
