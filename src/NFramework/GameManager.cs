/*
 * Holds the single current game, moves between games, and routes most server message handlers to
 * that game. GoFirstGame switches in a game and starts it at once. TransitToGame ends the current
 * game without destroying it, builds the target through its GameType, stores both in a
 * TransitManager, and runs a GameTransit game in between. OnPreloadFinish then destroys the
 * transit game and switches in the target, and OnTransitOver starts it, so a game's OnSwitch and
 * OnStart happen in separate steps. The static handlers read positional values from a VarList,
 * resolve scene or view objects through the network client, and forward them to curGame, which
 * they require to be set.
 */
using System;
using UnityEngine;
using NGame;
using NBattle;
using WelvoLor;
using WelvoLor.Interface;
using static NConst;

namespace NFramework
{
	public class GameManager : Manager<GameManager>
	{
		/// <summary>
		/// Set by SwitchGame and cleared by EndCurGame; every handler that forwards to the game
		/// dereferences it without a check. NonSerialized keeps it out of serialization.
		/// </summary>
		[NonSerialized]
		GameBase curGame;

		/// <summary>
		/// The open transition: set by TransitToGame, read by OnPreloadFinish for the target game,
		/// and cleared by EndTransit.
		/// </summary>
		NGame.NTransit.TransitManager m_Transit;
		
        public GameManager()
        {
            
        }

        /// <summary>
        /// Starting the manager goes straight to the login game with no transition.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            GoFirstGame();
        }

		/// <summary>
		/// Returns the game that was current, or null if there was none; TimeManager.OnGameEnd runs
		/// even when no game is set. OnEnd always comes before Destroy. With destroy false the
		/// caller keeps the returned game, as TransitToGame does by handing it to the
		/// TransitManager.
		/// </summary>
		GameBase EndCurGame( bool destroy )
		{
			LogManager.LogDebugFormat( "EndCurGame curGame:{0}", curGame != null ? curGame.m_GameType.ToString() : "null" );
            TimeManager.OnGameEnd();

			GameBase lastGame = curGame;
			if ( curGame != null ) {
				curGame.OnEnd();
				if ( destroy ) {
					curGame.Destroy();
				}
				curGame = null;
			}
			return lastGame;
		}
		
		/// <summary>
		/// newGame becomes current before its OnSwitch runs, so anything OnSwitch calls, such as
		/// EndTransit or the GameType property, already sees the new game; newGame must not be null
		/// because its type is logged first.
		/// </summary>
		void SwitchGame( GameBase newGame )
		{
			LogManager.LogDebugFormat( "SwitchGame newGame:{0}", newGame.m_GameType );
			curGame		= newGame;
			curGame.OnSwitch();
		}

		/// <summary>
		/// Kept apart from SwitchGame so a transition can switch the target in early and start it
		/// later.
		/// </summary>
		void ActiveGame()
		{
			LogManager.LogDebugFormat( "ActiveGame newGame:{0}", curGame.m_GameType );
			curGame.OnStart();
		}

		/// <summary>
		/// At this point curGame is the GameTransit set up by TransitToGame, so EndCurGame(true)
		/// destroys the transit game, not the game that was left. The target held in m_Transit then
		/// becomes current, and in the shown games its OnSwitch calls EndTransit.
		/// </summary>
		public override void OnPreloadFinish()
		{
			base.OnPreloadFinish();
			EndCurGame( true );
			SwitchGame( m_Transit.TargetGame );
		}

		/// <summary>
		/// Second half of a transition: starts the game that OnPreloadFinish switched in.
		/// </summary>
		public override void OnTransitOver()
		{
			LogManager.LogDebugFormat( "OnTransitOver curGame:{0}", curGame.m_GameType );
			ActiveGame();
		}

    /// <summary>
    /// Null when there is no manager instance or no current game; during a transition it is the
    /// transit game's type.
    /// </summary>
    public static GameType GameType
    {
      get { return inst != null && inst.curGame != null ? inst.curGame.m_GameType : null; }
    }
    
    /// <summary>
    /// The login game's EndTransit calls do nothing here when m_Transit is null.
    /// </summary>
    public static void GoFirstGame()
    {
			LogManager.LogDebugFormat( "GoFirstGame" );
			inst.SwitchGame( new GameLogin( new GameTypeLogin(), null ) );
			inst.ActiveGame();
		}

    /// <summary>
    /// Settles the battle and closes the waiting window before a direct transition to a new home
    /// game.
    /// </summary>
    public static void GoHomeFromBattle()
    {
			BattleWorldEngine.OnSettled();
	    	UIManager.closeWindowWait();
		    TransitToGame( NGame.NTransit.ETransitType.Direct, NGame.NTransit.ETransitType.Direct, new GameTypeHome(), null );
        }

		/// <summary>
		/// The order matters. The current game is ended but not destroyed so it can be passed on as
		/// the previous game. The target is built by targetGameType.NewGame before the transit game
		/// starts, so a constructor such as GameHome's reads the server scene that is current at
		/// this call. Example: from home, TransitToGame(Fade, Fade, new GameTypePVP1(), null) ends
		/// home, builds the PVP game and makes GameTransit current, whose OnStart starts the
		/// TransitManager.
		/// </summary>
		public static void TransitToGame( NGame.NTransit.ETransitType leaveTransitType, NGame.NTransit.ETransitType enterTransitType, GameType targetGameType, object targetGameParams  )
		{
			LogManager.LogDebugFormat( "TransitToGame ETransitType[{0}]==>[{1}] targetGameType[{2}]", leaveTransitType, enterTransitType, targetGameType );
			GameBase preGame = inst.EndCurGame( false );
			GameBase targetGame = targetGameType.NewGame( targetGameParams );
			inst.m_Transit = new NGame.NTransit.TransitManager( leaveTransitType, enterTransitType, preGame, targetGame );
			inst.SwitchGame( new GameTransit( new GameTypeTransit(), inst.m_Transit ) );
			inst.ActiveGame();
		}
		
		/// <summary>
		/// Does nothing unless a transition is open; otherwise it lets the TransitManager finish
		/// and drops it, so repeated calls are no-ops.
		/// </summary>
		public static void EndTransit()
		{
			if ( inst != null && inst.m_Transit != null ) {
				inst.m_Transit.EndTransit();
				inst.m_Transit = null;
			}
		}

    // 来自服务器的消息处理统一从这开始
    public static void OnEntryScene( VarList args )
        {
			// args is not read; the scene comes from the network client.
			IGameScene CurScene = NetworkManager.GameClient.GetCurrentScene();
            LogManager.LogDebug( "OnEntryScene:",  CurScene );
			inst.curGame.OnEntryScene( CurScene ); 
        }

    public static void OnScenePropertySync( VarList args )
        {
			// The game is notified without arguments; the scene is only logged.
			IGameScene CurScene = NetworkManager.GameClient.GetCurrentScene();
            LogManager.LogDebug( "OnScenePropertySync:", CurScene );
			inst.curGame.OnScenePropertySync( ); 
        }

	public static void OnSceneObjectPropertySync( VarList args )
    {
	    // args[0] is the ident of the scene object that is forwarded.
	    String sObjectIdent = args.GetString(0);
	    IGameSceneObj sceneObj = NetworkManager.GameClient.GetSceneObj( sObjectIdent );
	    LogManager.LogDebug("OnSceneObjectPropertySync ident:", sObjectIdent, "\n", sceneObj );
	    inst.curGame.OnSceneObjectPropertySync( sceneObj );
    }

	public static void OnSceneObjectPropertyChanged( VarList args )
        {
	    	// Layout: args[0] object ident, args[1] property key; the game gets the raw args and
	    	// reads them again itself, as GameHome does.
	    	String sObjectIdent = args.GetString( 0 );
	    	IGameSceneObj GameSceneObj = NetworkManager.GameClient.GetSceneObj( sObjectIdent );
	    	String objPropKey = args.GetString( 1 );
	    	Var v = GameSceneObj.QueryProp( objPropKey );
            LogManager.LogDebug( "OnSceneObjectPropertyChanged objPropKey:", objPropKey , "\n" );
	    	inst.curGame.OnSceneObjectPropertyChanged( args );
        }

	public static void OnScenePropertyChanged( VarList args )
        {
	    	// Index 0 is skipped; the property name is at index 1, and its current value is
	    	// queried from the current scene before both go to the game.
	    	int nIndex = 1;
	    	String prop = args.GetString( nIndex++ );
	    	Var v = NetworkManager.GameClient.GetCurrentScene().QueryProp( prop );
	    	LogManager.LogDebug( "OnScenePropertyChanged prop:", prop ,  "\t" , v );
	    	inst.curGame.OnScenePropertyChanged( prop, v );
        }

	public static void OnViewObjectProperty( VarList args )
        {
        }

	public static void OnViewObjectPropertyChange( VarList args )
    	{
    		// Layout: 0 template ID, 1 object ident, 2 property key; the game receives the raw
    		// args.
    		String templateID = args.GetString( 0 );
    		String sObjectIdent = args.GetString( 1 );
			IGameViewObj viewObj = NetworkManager.GameClient.GetViewObj( templateID, sObjectIdent );
    		String objPropKey = args.GetString( 2 );
    		Var v = viewObj.QueryProp( objPropKey );
    		LogManager.LogDebug( "OnViewObjectPropertyChange prop:", objPropKey , "\t", v );
    		inst.curGame.OnViewObjectPropertyChange( args );
    	}

	public static void OnViewAdd( VarList args )
    {
    	String templateID = args.GetString( 0 );
    	String sObjectIdent = args.GetString( 1 );
		IGameViewObj viewObj = NetworkManager.GameClient.GetViewObj( templateID, sObjectIdent );
		// The ConfigID property is read only for the log.
		Var templateIdProp = viewObj.QueryProp( ItemProperty.ConfigID );
		LogManager.LogDebug( "OnViewAdd templateID:", templateIdProp );
		inst.curGame.OnViewAdd( templateID, sObjectIdent, viewObj );
    }

	public static void OnViewRemove( VarList args )
    {
    	String templateID = args.GetString( 0 );
    	String sObjectIdent = args.GetString( 1 );
    	// Ints at indices 2 and 3 are only logged; the game reads the raw args.
    	LogManager.LogDebug( "OnViewRemove templateID:", args.GetInt( 2 ), "num:",  args.GetInt(3) );
    	inst.curGame.OnViewRemove( args );
    }

	public static void OnAddObject( VarList args )
    {
        String sObjectIdent = args.GetString( 0 );
        IGameSceneObj GameSceneObj = NetworkManager.GameClient.GetSceneObj( sObjectIdent );
        LogManager.LogDebug("OnAddObject ident:", sObjectIdent, "\n", GameSceneObj );

        inst.curGame.OnAddObject( GameSceneObj );
    }

	public static void OnRecordClear( VarList args )
    {
		// Record messages reach the current game first and RecordChanged subscribers second.
		inst.curGame.OnRecordClear( args );
		FireRecordChanged(SocketEvent.E_ON_RECORD_CLEAR, args);
    }

	public static void OnRecordAdd( VarList args )
    {
		inst.curGame.OnRecordAdd( args );
		FireRecordChanged(SocketEvent.E_ON_RECORD_ADD_ROW, args);
    }

	public static void OnRecordRemove( VarList args )
    {
    	inst.curGame.OnRecordRemove( args );
		FireRecordChanged(SocketEvent.E_ON_RECORD_REMOVE_ROW, args);
    }
	
	/// <summary>
	/// Subscribers get the event kind, the owner id parsed from args[0], the record name from
	/// args[1], and the raw args for the row data.
	/// </summary>
	public delegate void RecordChangedEvent(SocketEvent @event, ObjectID id, string recordName, VarList rawArgs);

	/// <summary>
	/// Static, so subscriptions are not tied to curGame and last across game switches.
	/// </summary>
	public static event RecordChangedEvent RecordChanged;

	private static void FireRecordChanged(SocketEvent @event, VarList args)
	{
		// args[0] and args[1] are parsed even when nobody is subscribed.
		ObjectID id = ObjectID.FromString(args.GetString(0));
		string recordName = args.GetString(1);
		if (RecordChanged != null)
			RecordChanged(@event, id, recordName, args);
	}

	/// <summary>
	/// Grid updates reach only RecordChanged subscribers; the current game is not called.
	/// </summary>
	public static void OnRecordSingleGridUpdate(VarList args)
	{
		FireRecordChanged(SocketEvent.E_ON_RECORD_SINGLE_GRID, args);
	}

	public static void OnRecordGridUpdate(VarList args)
	{
		FireRecordChanged(SocketEvent.E_ON_RECORD_GRID, args);
	}

	public static void OnViewobjRecordAdd( VarList args )
    {
    	// Any view type other than equipment is only logged and goes no further.
    	LogManager.LogDebug( "OnViewobjRecordAdd ", args );

    	String viewType = args.GetString( 0 );                             //查看对象类型
    	if( viewType == NConst.ViewTypeEquip )                             //装备类型的查看对象
    	{
			inst.curGame.OnEquipAttachment( args );
    	}
    }

	public static void OnViewobjRecordRemove( VarList args )
    {
    	// As with adds, only equipment views are forwarded.
    	LogManager.LogDebug( "OnViewobjRecordRemove ", args );

    	String viewObjtype = args.GetString( 0 );                          //查看对象类型
    	if( viewObjtype == NConst.ViewTypeEquip )                          //装备类型的查看对象
    	{
    		inst.curGame.OnRemoveAttachment( args );
    	}
    }

	public static void OnAddSupplyPlane( VarList args )
	{
		LogManager.LogDebug( "AddSupplyPlane" );
		inst.curGame.OnAddSupplyPlane( args );
	}
    
  public static void OnAddSupplyBox( VarList args )
  {
    LogManager.LogDebug( "AddSupplyBox" );
    inst.curGame.OnAddSupplyBox( args );
  }

	public static void OnBeforeRemoveObject( VarList args )
	{
	}

	public static void OnRemoveObject( VarList args )
        {
	    // The ident string is parsed into an ObjectID before it is forwarded.
	    String ident = args.GetString( 0 );
	    LogManager.LogDebug("OnRemoveObject ident:", ident );
	    inst.curGame.OnRemoveObject( ObjectID.FromString( ident ) );
        }
	
    public static void OnBombMessage( VarList args )
    {
        inst.curGame.OnBombMessage( args );
    }

    public static void OnCharacterLeavePlane( VarList args )
    {
    // The current game is not called. args[2] is the character object, and indices 3 to 6 give x,
    // y, z and direction; the location is set on the scene object before SceneObjectManager is
    // told.
    int nIndex = 2;
    String sCharIdent = Tools.GetIdent( args.GetObject( nIndex++ ) );
	IGameSceneObj character = NetworkManager.GameClient.GetSceneObj( sCharIdent );
    float x = args.GetFloat( nIndex++ );
    float y = args.GetFloat( nIndex++ );
    float z = args.GetFloat( nIndex++ );
    float dir = args.GetFloat( nIndex++ );
		character.SetLocation( x, y, z, dir );
    LogManager.LogDebug("OnCharacterLeavePlane ident:", sCharIdent, "\n", character );
    SceneObjectManager.OnCharacterLeavePlane( character );
    }

	public static void OnWeaponStateChange( VarList args )
    {
    	LogManager.LogDebug( "OnWeaponStateChange args:", args );
		inst.curGame.OnWeaponStateChange( args );
    }

	public static void OnItemStateChange( VarList args )
    {
    	// Indices 2 to 5 are read only for the log; the game reads the raw args again.
    	int ESubProtocol = args.GetInt( 2 );
    	ObjectID itemID = args.GetObject( 3 );
    	int Reason = args.GetInt( 4 );
    	int Pos = args.GetInt( 5 );

		LogManager.LogDebug( string.Format( "OnUseItemStateChange sub:{0} roleID:{1} reason{2} pos{3}", ESubProtocol, itemID.m_nIdent + "-" + itemID.m_nSerial, Reason, Pos ) );
    	inst.curGame.OnUseItemStateChange( args );
    }

	public static void OnFight( VarList args )
    	{
    		
		// The sub-protocol sits at index 2; cold-weapon hits and any value not listed fall through
		// without a call.
		int eSubProtocol = args.GetInt( 2 );
		NConst.CustomMsg.SERVER_CUSTOMMSG_FIGHT.ESubProtocol eProtocol = (NConst.CustomMsg.SERVER_CUSTOMMSG_FIGHT.ESubProtocol)eSubProtocol;
    		
		switch( eProtocol )
		{
		case NConst.CustomMsg.SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_FIRE_RSP:
			inst.curGame.OnFire( args );
			break;
		case NConst.CustomMsg.SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_FIRE_RESULT:
			inst.curGame.OnHit( args );
			break;
		case NConst.CustomMsg.SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_DEAD:
			inst.curGame.OnDead( args );
			break;
		case NConst.CustomMsg.SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_COLD_ARMS_HIT:
			break;
		case NConst.CustomMsg.SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_FIGHT_INFO:
			inst.curGame.OnResponseGrenadeState( args );
			break;
		case NConst.CustomMsg.SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_AI_FIGHT_REQ:
			inst.curGame.OnAIRequestFight( args );
			break;
		case NConst.CustomMsg.SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_AI_FIRE_RSP:
			inst.curGame.OnAIFire( args );
			break;
		}
    }
    
  public static void OnLinkTo( VarList args )
  {
    // args[0] and args[1] are ident strings, parsed and passed in that order.
    inst.curGame.OnLinkTo( ObjectID.FromString( args.GetString( 0 ) ), ObjectID.FromString( args.GetString( 1) ) );
  }
    
	public static void OnFinalPlaneTakeOff( VarList args )
	{
		inst.curGame.OnFinalPlaneTakeOff( args );
	}

    public static void OnSyncLocation( VarList args )
        {
	    String sObjectIdent = args.GetString( 0 );
	    IGameSceneObj GameSceneObj = NetworkManager.GameClient.GetSceneObj( sObjectIdent );
	    LogManager.LogDebug("OnSyncLocation ident:", sObjectIdent, "\n", GameSceneObj );

		// Mode 0 or a speed below 0.01 counts as a fixed placement, anything else as movement.
		// Example: mode 1 at speed 0.005 goes to OnLocation, and mode 1 at speed 3 goes to
		// OnRPGMoving.
		if ( GameSceneObj.GetMode() == 0 || GameSceneObj.GetMoveSpeed() < 0.01f ) {
			inst.curGame.OnLocation( GameSceneObj );
		}
		else {
			inst.curGame.OnRPGMoving( GameSceneObj );
		}
        }

    public static void OnUIMsg( VarList args )
    {
        // This is handled without the current game. On finish, input stops, the battle settles and
        // the game-over window gets the args. Matching info passes current and maximum team counts
        // from indices 3 and 4 to the UI event. Other values are ignored.
        int eSubProtocol = args.GetInt(2);
        NConst.CustomMsg.SERVER_CUSTOMMSG_CLONE_SCENE.ESubProtocol eProtocol = (NConst.CustomMsg.SERVER_CUSTOMMSG_CLONE_SCENE.ESubProtocol)eSubProtocol;

        switch (eProtocol)
        {
            case NConst.CustomMsg.SERVER_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLONE_SCENE_SERVERMSG_FINISH:
                UserInputManager.StopInput();
                BattleWorldEngine.OnSettled();
                UIManager.ShowWindow( UIWindowTemplate<UIGameover, NUIExport.UIGameover_new.UI_main>.CreateInstance(), UIManager.EWindowShowType.HideTopShow, args );
                break;
            case NConst.CustomMsg.SERVER_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLONE_SCENE_SERVERMSG_MATCHING_INFO:
                int nCurCountInTeam = args.GetInt( 3 );
                int nMaxCountInTeam = args.GetInt( 4 );
                NEventSystem.UI.Trigger( EventKeyUI.MatchMsgResult, nCurCountInTeam, nMaxCountInTeam );
                break;
        }
    }

    public static void OnSceneTeamStateChange( VarList args )
    {
       inst.curGame.OnSceneTeamStateChange( args );
    }

    public static void OnRlive( VarList args )
    {
        // Only the return-life sub-protocol at index 2 is forwarded; other values are ignored.
        int eSubProtocol = args.GetInt(2);
        NConst.CustomMsg.SESRVER_CUSTOMMSG_RELIVE.ESubProtocol eProtocol = (NConst.CustomMsg.SESRVER_CUSTOMMSG_RELIVE.ESubProtocol)eSubProtocol;
        switch ( eProtocol )
        {
            case NConst.CustomMsg.SESRVER_CUSTOMMSG_RELIVE.ESubProtocol.ESERVER_SUBMSG_RELIVE_RETURN_LIFE:
                inst.curGame.OnResponseSaveFriendly(args);
                break;
        }
    }

    public static void KillerID( VarList args )
    {
      inst.curGame.KillerID(args);
    }
	}
}
