/*
 * Runs a PVP battle session on the client. The constructor creates the battle singletons, OnSwitch
 * loads the scene prefab and calls Init on them, adding the local player's scene object calls
 * Start and hands the camera and audio listener to that player, and OnEnd releases them. Between
 * those points, server callbacks arrive as GameBase overrides. Each unpacks a VarList or scene
 * object at fixed argument indices and routes the values to SceneObjectManager, BattleInfo,
 * BulletManager, character components or UI events. The only state kept here is the last poison
 * ring id, so ring data is pushed only when that id changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace NGame
{
	public class GameBattlePVP1 : GameBase
	{
		/// <summary>
		/// Last poison ring id seen by OnScenePropertySync. It starts at -1, so the first sync with
		/// any non-negative id counts as a change and pushes ring data.
		/// </summary>
		private int m_idPoison = -1;

		public GameBattlePVP1(GameType gameType, object gameParam) : base (gameType)
		{
			var scene = NFramework.NetworkManager.GameClient.GetCurrentScene();
			var config_id = scene.GetConfigID();
			// Battle mode comes from the scene config id modulo 4: remainder 1 gives mode 1,
			// remainder 2 gives mode 2, and any other remainder gives mode 4. For example, config
			// 6 gives 6 % 4 = 2, so mode 2; config 7 gives 3, so mode 4. A negative id yields a
			// negative remainder and also maps to 4.
			var battleMode = (NBattle.EBattleMode)((config_id % 4 == 1) ? 1 : ((config_id % 4 == 2) ? 2 : 4));
			
			// The singletons are only created here. Their Init calls run in OnSwitch and their
			// Start calls in OnLocalPlayerCreated, so they must not be used for gameplay before
			// those steps.
			NBattle.BattleWorldEngine.CreateInst ();
			NBattle.SceneObjectManager.CreateInst (NFramework.NetworkManager.GameClient.PlayerIdent ());
			NBattle.UserInputManager.CreateInst ();
			NBattle.BattleInfo.CreateInst (battleMode);
			NBattle.BulletManager.CreateInst ();
		}
		public override void OnEnd ()
		{
			base.OnEnd ();

			// Teardown mirrors the constructor. BattleWorldEngine was created first and is
			// released last, after the managers that were created after it.
			NBattle.SceneObjectManager.ReleaseInst ();
			NBattle.UserInputManager.ReleaseInst ();
			NBattle.BattleInfo.ReleaseInst ();
			NBattle.BulletManager.ReleaseInst ();
			NBattle.BattleWorldEngine.ReleaseInst ();
			// The bomb pool that OnBombMessage draws from is disposed here along with the talk
			// manager, so neither carries over into the next game type.
			BombPoolManager.Instance.Dispose ();
			NFramework.YMTalkManager.Dispose ();
		}
		public override int Preload ()
		{
			return NFramework.AssetManager.StartPreload ();
		}
		public override int Instantiate ()
		{
			return NFramework.AssetManager.StartInstantiate ();
		}
		public override string SceneName ()
		{
			// The same name also serves as the Resources path in OnSwitch, which loads
			// "Scenes/Scene-Battle-pvp2-1LOD".
			return "Scene-Battle-pvp2-1LOD";
		}
		public override void OnSwitch ()
		{
			base.OnSwitch ();

			// What the battle scene held: its cameras take the place of the new scene's.
			UnityEngine.Object.DestroyImmediate (Camera.main.gameObject);
			// The instantiated prefab is not stored in this class.
			UnityEngine.Object.Instantiate (Resources.Load ("Scenes/" + SceneName ()));

			// Init runs only after the prefab exists. Start is deferred until the local player's
			// object arrives through OnAddObject.
			NBattle.SceneObjectManager.Init ();
			NBattle.UserInputManager.Init ();
			NBattle.BattleInfo.Init ();
			NBattle.BulletManager.Init ();
			NBattle.BattleWorldEngine.Init ();

			// Keep SendReady after the Init calls, because the server callbacks handled below call
			// straight into these managers.
			NFramework.NetworkManager.SendReady ();
		}
		public override void OnStart ()
		{
			base.OnStart ();

			// The HUD created here is the instance that OnWeaponStateChange reaches through
			// UIHudBattlePVP1.inst to reset the throwable selector.
			NFramework.UIManager.ShowHUD (UIWindowTemplate<UIHudBattlePVP1, NUIExport.hudBattlePVP1.UI_main>.CreateInstance (), NFramework.UIManager.EWindowShowType.Show);
		}
		string GetLastIpStr(string ip)
		{
			string[] array = ip.Split (new char[]{ '.' });
			return array [array.Length - 1];
		}
		/// <summary>
		/// Called only from OnAddObject, after the local player has been registered. It reads
		/// SceneObjectManager.LocalPlayer, so that must already be set. The local player's input
		/// component goes to UserInputManager, and the scene transit is ended once the camera
		/// follows the player.
		/// </summary>
		void OnLocalPlayerCreated()
		{
			NBattle.SceneObjectManager.Start ();
			NBattle.UserInputManager.Start (NBattle.SceneObjectManager.LocalPlayer.m_CompInput);
			NBattle.BattleInfo.Start ();
			NBattle.BulletManager.Start ();
			NBattle.BattleWorldEngine.Start ();

			NFramework.AudioManager.ChangeAudioListenerOwner (NBattle.SceneObjectManager.LocalPlayer.transform);
			NCamera.BattleMainCamera.FollowBattleUser (NBattle.SceneObjectManager.LocalPlayer);
			NFramework.GameManager.EndTransit ();
		}
		public override void OnEntryScene (WelvoLor.Interface.IGameScene data)
		{
			base.OnEntryScene (data);

			// On entering a scene, this battle asks GameManager for a direct transit (both
			// directions Direct) to the home game type.
			NFramework.GameManager.TransitToGame(NTransit.ETransitType.Direct, NTransit.ETransitType.Direct, new GameTypeHome (), null);
		}
		public override void OnAddObject (WelvoLor.Interface.IGameSceneObj data)
		{
			base.OnAddObject (data);

			// The object must be added before the local-player check, because OnLocalPlayerCreated
			// reads LocalPlayer from the manager.
			NBattle.SceneObjectManager.AddSceneObject (data);
			if (NBattle.SceneObjectManager.IsLocalPlayer (data.GetObjId ())) {
				OnLocalPlayerCreated ();
			}
		}
		public override void OnRemoveObject (WelvoLor.ObjectID ident)
		{
			base.OnRemoveObject (ident);

			// The same id is dropped both from the scene objects and from BattleInfo's interactive
			// items.
			NBattle.SceneObjectManager.RemoveSceneObject (ident);
			NBattle.BattleInfo.RemoveInteractiveItem (ident);
		}
		public override void OnRecordClear (WelvoLor.VarList args)
		{
			base.OnRecordClear (args);

			var roleIdent = args.GetString (0);
			NBattle.SceneObjectCharacter role = null;
			WelvoLor.Interface.IGameSceneObj roleObj = null;
			// Unknown role idents are ignored.
			if (!NBattle.SceneObjectManager.GetCharacter (roleIdent, out role, out roleObj)) {
				return;
			}
			// Only remote roles are touched. UseWeaponPos is stored 1-based, so subtracting 1
			// gives the slot index, and a stored 0 passes -1.
			if(!role.IsLocalRole)
			{
				role.OnRemoveAllPart(
					roleObj.QueryProp (NConst.RoleProperty.UseWeaponPos).GetInt() - 1);
			}
		}
		public override void OnRecordAdd (WelvoLor.VarList args)
		{
			base.OnRecordAdd (args);

			var roleIdent = args.GetString (0);
			NBattle.SceneObjectCharacter role = null;
			WelvoLor.Interface.IGameSceneObj roleObj = null;
			if (!NBattle.SceneObjectManager.GetCharacter (roleIdent, out role, out roleObj)) {
				return;
			}
			var recordName = args.GetString (1);
			int row = args.GetInt (2);
			int col = args.GetInt (3);

			if (recordName == "equip_mounting_rec") {
				if (! role.IsLocalRole) {
					// Column 0 of the changed row holds the mounting id. A value of -1 marks an
					// empty mount and is skipped.
					var mounting = (int)roleObj.QueryRecordInt64 ("equip_mounting_rec", row, 0);
					if (mounting != -1) {
						// UseWeaponPos is 1-based; subtracting 1 gives the slot index.
						var pos = roleObj.QueryProp (NConst.RoleProperty.UseWeaponPos).GetInt() - 1;
						//手雷绑定手上
						pos = pos == (int)NConst.EEquipPos.EQUIP_TYPE_TROW ? (int)NConst.EEquipPos.EQUIP_TYPE_GUN : pos;
						role.OnInstallPart (mounting, pos);
					}
				}
			} else if (recordName == "player_equip_rec") {
				// m_RemotePlayerInit is cleared before any work is done, so the full equipment
				// setup runs once per remote role, on the first player_equip_rec row added.
				if(!role.IsLocalRole && role.m_RemotePlayerInit)
				{
					role.m_RemotePlayerInit = false;
					var rowCount = roleObj.GetRecordRows ("player_equip_rec");
					if (rowCount > 0)
					{
						var handIndex = roleObj.QueryProp (NConst.RoleProperty.UseWeaponPos).GetInt() - 1;
						// The setup is skipped only when the record has exactly one row and the
						// hand holds the throwable slot. For example, with two rows and the
						// throwable in hand, the hand weapon is still set.
						if (rowCount != 1 || handIndex != (int)NConst.EEquipPos.EQUIP_TYPE_TROW)
						{
							if (handIndex >= 0)
							{
								var templateID = NBattle.BattleInfo.GetEquipTemplateID(roleIdent, (NConst.EEquipPos)handIndex);
								// The hand weapon is set when its template is non-zero, or when
								// the hand slot is the throwable slot; in that case a template of
								// 0 is also passed.
								if (templateID != 0 || handIndex == (int)NConst.EEquipPos.EQUIP_TYPE_TROW)
								{
									role.m_CompEquip.SetHandWeapon(handIndex, templateID);
								}
							}
							// Every slot below EQUIP_TYPE_MAX other than the hand slot that has a
							// non-zero template is shown as back equipment.
							for (int i = 0; i < (int)NConst.EEquipPos.EQUIP_TYPE_MAX; ++i)
							{
								if (i != handIndex)
								{
									var templateID = NBattle.BattleInfo.GetEquipTemplateID(roleIdent, (NConst.EEquipPos)i);
									if (templateID != 0)
									{
										role.m_CompEquip.SetBackEquipment((NConst.EEquipPos)i, templateID);
									}
								}
							}
						}
					}
				}
			}
			// Every row add for a known role is forwarded, whatever the record name, after the
			// record-specific handling above.
			NBattle.SceneObjectManager.OnRoleRecordAddRow (role, roleObj, recordName, row, col);
		}
		public override void OnRecordRemove (WelvoLor.VarList args)
		{
			base.OnRecordRemove (args);

			var roleIdent = args.GetString (0);
			var recordName = args.GetString (1);
			NBattle.SceneObjectCharacter role = null;
			WelvoLor.Interface.IGameSceneObj roleObj = null;
			if (!NBattle.SceneObjectManager.GetCharacter (roleIdent, out role, out roleObj))
			{
				// GetCharacter can fail yet still return a scene object. When that object's config
				// is a death box or a supply box, the box contents UI is refreshed instead.
				if (roleObj != null)
				{
					int configID = roleObj.GetConfigID();
					if (configID == Helper.DeathBox || configID == Helper.SupplyBox)
					{
						NEventSystem.UI.Trigger (EventKeyUI.BoxItemChange);
					}
				}
				return;
			}
			NBattle.SceneObjectManager.OnRoleRecordRemoveRow (role, roleObj, recordName);
		}
		public override void OnScenePropertySync ()
		{
			base.OnScenePropertySync ();

			int poisonId;
			Vector3 poisonPos, nextPosionPos;
			float poisonRadius, nextPoisonRadius;
			NBattle.CircleData circleData;
			long moveTimeMin, moveTimeMax;

			var scene = NFramework.NetworkManager.GameClient.GetCurrentScene ();
			poisonId = scene.QueryProp (NConst.Property.PoisonRingId).GetInt ();
			// Ring data is pushed only when the ring id differs from the last one seen. The
			// timestamps, countdown and survivors below are applied on every sync.
			if (m_idPoison != poisonId)
			{
				m_idPoison = poisonId;
				// Ring id 0 first sends the current ring as a circle with both times 0, then falls
				// through to send the next ring.
				if (m_idPoison == 0)
				{
					circleData = new NBattle.CircleData ();
					poisonPos = new Vector3 (scene.QueryPropFloat (NConst.Property.PoisonRingCenterX), 0, scene.QueryPropFloat (NConst.Property.PoisonRingCenterZ));
					// Map position mirrors x about 1024 and halves it, and offsets z by 1024 and
					// halves it. For example, centre (200, 100) gives (412, 562). The map radius
					// is halved too (300 becomes 150), while world_pos and world_radius keep the
					// raw values.
					var poisonPos2 = new Vector2((1024f-poisonPos.x)/2f, (1024f+poisonPos.z)/2f);
					circleData.m_pos = poisonPos2;
					poisonRadius = scene.QueryProp (NConst.Property.PoisonRingRaidus).GetInt()/2f;
					circleData.m_radius = poisonRadius;
					circleData.world_pos = new Vector2(poisonPos.x, poisonPos.z);
					circleData.world_radius = scene.QueryProp (NConst.Property.PoisonRingRaidus).GetInt();
					NBattle.BattleInfo.NextsecurityCircle (circleData, 0, 0);
				}

				circleData = new NBattle.CircleData ();
				nextPosionPos = new Vector3 (scene.QueryPropFloat (NConst.Property.NextPoisonRingCenterX), 0, scene.QueryPropFloat (NConst.Property.NextPoisonRingCenterZ));
				var nextPosionPos2 = new Vector2((1024f-nextPosionPos.x)/2f, (1024f+nextPosionPos.z)/2f);
				circleData.m_pos = nextPosionPos2;
				circleData.world_pos = new Vector2(nextPosionPos.x, nextPosionPos.z);
				nextPoisonRadius = scene.QueryProp (NConst.Property.NextPoisonRingRaidus).GetInt()/2f;
				circleData.m_radius = nextPoisonRadius;

				circleData.world_radius = scene.QueryProp (NConst.Property.NextPoisonRingRaidus).GetInt();
				// Both ring times are multiplied by 1000. Scale time 60 and moving time 30 give
				// moveTimeMax = 60000 and moveTimeMin = 60000 + 30000 = 90000, passed in that
				// order.
				moveTimeMax = scene.QueryProp (NConst.Property.PoisonRingScaleTime).GetInt64() * 1000L;
				var moveTimeStep = scene.QueryProp (NConst.Property.PoisonRingMovingTime).GetInt() * 1000;
				moveTimeMin = moveTimeMax + moveTimeStep;

				NBattle.BattleInfo.NextsecurityCircle (circleData, moveTimeMax, moveTimeMin);
				// The UI event carries the new ring id.
				NEventSystem.UI.Trigger (EventKeyUI.CircleData, m_idPoison);
			}

			// The clone scene creation time is multiplied by 1000 and pushed on every sync.
			NBattle.BattleWorldEngine.SetBattleSceneCreateTimestamp (scene.QueryPropInt64 (NConst.Property.CloneSceneCreateTime) * 1000L);

			var time = scene.QueryPropInt64 (NConst.Property.CloneSceneStartTimes);
			// A start time of 0 is skipped here, as is a survivor count of 0 below, so the UI
			// keeps its previous value. Later non-zero changes arrive through
			// OnScenePropertyChanged.
			if(time !=0 )
			{
				NBattle.BattleInfo.BattleStartTimeLeft = time;
				NEventSystem.UI.Trigger (EventKeyUI.DeathPlaneCountDown);
			}

			var aliveNum = scene.QueryPropInt ("Survivors");
			if (aliveNum != 0)
			{
				NBattle.BattleInfo.AliveNum = aliveNum;
				NEventSystem.UI.Trigger (EventKeyUI.KDInfo);
			}
		}
		public override void OnSceneObjectPropertySync (WelvoLor.Interface.IGameSceneObj data)
		{
			base.OnSceneObjectPropertySync (data);
		}
		public override void OnScenePropertyChanged (string propName, WelvoLor.Var prop)
		{
			base.OnScenePropertyChanged (propName, prop);

			if (NConst.Property.CanJump == propName)
			{
				// Only the value 1 signals take-off status; any other CanJump value is ignored.
				if (prop.GetInt () == 1)
				{
					NEventSystem.UI.Trigger (EventKeyUI.TakeOffPlaneStatus, 0);
				}
			}
			else if (NConst.Property.CloneSceneStartTimes == propName)
			{
				// Unlike in OnScenePropertySync, a value of 0 is applied here as well.
				NBattle.BattleInfo.BattleStartTimeLeft = prop.GetInt64 ();
				NEventSystem.UI.Trigger (EventKeyUI.DeathPlaneCountDown);
			} else if ("Survivors" == propName)
			{
				NBattle.BattleInfo.AliveNum = prop.GetInt ();
				NEventSystem.UI.Trigger (EventKeyUI.KDInfo);
			}
		}
		public override void OnViewObjectPropertyChange (WelvoLor.VarList args)
		{
			base.OnViewObjectPropertyChange (args);

			// Argument layout: 0 is the view ident, 1 the item ident, 2 the changed property name,
			// and, for Amount, 3 the previous amount.
			var viewIdent = args.GetString (0);
			var itemIdent = args.GetString (1);
			var prop = args.GetString (2);
			var viewObj = NFramework.NetworkManager.GameClient.GetViewObj (viewIdent, itemIdent);
			if (NConst.ViewTypeEquip == viewIdent) {
				// EquipType is 1-based. Only cloth and helmet changes refresh armour durability;
				// other slots fall through the switch.
				var equipType = (NConst.EEquipPos)(viewObj.QueryProp (NConst.EquipProperty.EquipType).GetInt () - 1);
				switch (equipType) {
				case NConst.EEquipPos.EQUIP_TYPE_CLOTH:
				case NConst.EEquipPos.EQUIP_TYPE_HELMET:
					NBattle.BattleInfo.ArmorChange (equipType, NBattle.BattleInfo.GetArmorDurable (equipType));
					break;
				}
				if (NConst.WeaponProperty.AmmoNum == prop) {
					NEventSystem.UI.Trigger (EventKeyUI.BulletNumChange, NBattle.BattleInfo.CurWeaponBullet);
				}
			} else if (NConst.ViewTypeItem == viewIdent) {
				if (prop == NConst.ItemProperty.Amount) {
					var num = viewObj.QueryProp (prop).GetInt ();
					// The event amount is the difference between old and new. Old 2 and new 5
					// sends AddItem with 3. Old 5 and new 2 sends RemoveBagItem with 3. Equal
					// amounts send RemoveBagItem with 0.
					if (args.GetInt(3) < num)
					{
						NEventSystem.UI.Trigger (EventKeyUI.AddItem, viewObj.QueryProp (NConst.ItemProperty.ConfigID).GetInt (), viewObj.QueryProp (NConst.ItemProperty.Amount).GetInt () - args.GetInt(3));
					}
					else
					{
						NEventSystem.UI.Trigger (EventKeyUI.RemoveBagItem, viewObj.QueryProp (NConst.ItemProperty.ConfigID).GetInt (), args.GetInt(3) - viewObj.QueryProp (NConst.ItemProperty.Amount).GetInt ());
					}
				} else if (prop == NConst.EquipProperty.BindWeaponPos) {
						NEventSystem.UI.Trigger (EventKeyUI.AttachmentChange);
				}
			}
		}
		public override void OnViewAdd (string view_ident, string item_ident, WelvoLor.Interface.IGameViewObj viewObj)
		{
			base.OnViewAdd (view_ident, item_ident, viewObj);

			if (NConst.ViewTypeEquip == view_ident) {
				var equipType = (NConst.EEquipPos)(viewObj.QueryProp (NConst.EquipProperty.EquipType).GetInt () - 1);
				switch (equipType) {
				case NConst.EEquipPos.EQUIP_TYPE_CLOTH:
				case NConst.EEquipPos.EQUIP_TYPE_HELMET:
					NBattle.BattleInfo.ArmorChange (equipType, NBattle.BattleInfo.GetArmorDurable (equipType));
					break;
				}

			} else if (NConst.ViewTypeItem == view_ident) {
					// A new bag item is announced with its full amount, looked up by ConfigID.
					NEventSystem.UI.Trigger (EventKeyUI.AddItem, viewObj.QueryProp (NConst.ItemProperty.ConfigID).GetInt (), viewObj.QueryProp (NConst.ItemProperty.Amount).GetInt ());
				var confignum = viewObj.QueryProp (NConst.ItemProperty.ConfigID).GetInt ();
				var denfine = NConfig.ItemReader.ItemTemplate [confignum];
				// Only items whose template ItemType is 2 are checked against the equipped
				// weapons' attachment slots.
				if (denfine.ItemType == 2)
				{
					NBattle.BattleInfo.CheckAttachment (viewObj);
				}
			}
		}
		public override void OnViewRemove (WelvoLor.VarList args)
		{
			base.OnViewRemove (args);
			var view_ident = args.GetString (0);
			if (NConst.ViewTypeItem == view_ident) {
				// The removal event carries a two-element list made of arguments 2 and 3.
				NEventSystem.UI.Trigger (EventKeyUI.RemoveBagItem, new List<int>{ args.GetInt (2), args.GetInt (3) });
			}
		}
		public override void OnLinkTo (WelvoLor.ObjectID ident, WelvoLor.ObjectID link_itent)
		{
			base.OnLinkTo (ident, link_itent);

			// Linking hides the game object of non-local characters only; the local player stays
			// visible.
			if (!NBattle.SceneObjectManager.IsLocalPlayer (ident)) {
				NBattle.SceneObjectCharacter character = NBattle.SceneObjectManager.GetCharacter (ident);
				if (character != null) {
					character.gameObject.SetActive (false);
				}
			}
		}
		public override void OnFinalPlaneTakeOff (WelvoLor.VarList args)
		{
			base.OnFinalPlaneTakeOff (args);

			int current_idx = 2;
			// The argument layout starts at index 2: position in 2–4, the rotation named radians
			// in 5–7, an int64 timestamp in 8 and speed in 9.
			var position = new Vector3 (args.GetFloat (current_idx++), args.GetFloat (current_idx++), args.GetFloat (current_idx++));
			var radians = new Vector3 (args.GetFloat (current_idx++), args.GetFloat (current_idx++), args.GetFloat (current_idx++));
			var timestamp = args.GetInt64(current_idx++);
			var speed = args.GetFloat (current_idx++);
			NBattle.SceneObjectManager.AddFinalPlane (position, radians, timestamp, speed);
		}
		public override void OnLocation (WelvoLor.Interface.IGameSceneObj data)
		{
			base.OnLocation (data);
			NBattle.SceneObjectCharacter role = NBattle.SceneObjectManager.GetCharacter (data.GetObjId ());
			if (role != null)
			{
				UnityEngine.Vector3 position = new UnityEngine.Vector3 (data.GetDestX(), data.GetDestY(), data.GetDestZ());			
				// AI roles stop moving at the server destination. Other roles are placed at it
				// with pitch taken from their own eye angle and yaw converted from the server
				// orientation in radians.
				if (role.IsAI)
				{
					WelvoLor.LogManager.LogDebugFormat("robot[{0}] move_stop [{1}]==>[{2}] [{3}]",role.Ident,role.Position,position,role.EyeEulerRotation);
					role.CompAI.StopMove (position);
				} else {
					role.OnLocation (position,
						UnityEngine.Quaternion.Euler (role.EyeFieldAngleX, Helper.RadianToAngle (data.GetOrient()), 0)
					);
				}
			}
		}
		public override void OnRPGMoving (WelvoLor.Interface.IGameSceneObj data)
		{
			base.OnRPGMoving (data);

			NBattle.SceneObject obj = NBattle.SceneObjectManager.GetObject (data.GetObjId ());
			// Only AI characters react to RPG moving. The log's time value is the distance divided
			// by the move speed.
			if (obj != null && obj is NBattle.SceneObjectCharacter) {
				NBattle.SceneObjectCharacter role = obj as NBattle.SceneObjectCharacter;
				if (role.IsAI) {
					UnityEngine.Vector3 position = new UnityEngine.Vector3 (data.GetDestX(), data.GetDestY(), data.GetDestZ());						
					WelvoLor.LogManager.LogDebugFormat("robot[{0}] move_start [{1}]==>[{2}] speed[{3}] time[{4}] [{5}]",role.Ident,role.Position,position,data.GetMoveSpeed(),(position - role.Position).magnitude / data.GetMoveSpeed(),role.EyeEulerRotation);
					role.CompAI.StartMove(data.GetMoveSpeed(), position);
				}
			}
		}
		public override void OnSceneTeamStateChange (WelvoLor.VarList args)
		{
			base.OnSceneTeamStateChange (args);
			int i = 1;
			// Argument 1 is the custom message id; only id 600 is handled. It is followed by the
			// team sub-protocol at 2, and, for SUB_UPDATE, the member name at 3 and the client
			// sub-protocol at 4.
			var customMsgId = args.GetInt (i++);
			if (customMsgId == 600)
			{
				var teamMsgId = (NConst.CustomMsg.SERVER_CUSTOMMSG_SCENE_TEAM.ESubProtocol)args.GetInt (i++);
				if (teamMsgId == NConst.CustomMsg.SERVER_CUSTOMMSG_SCENE_TEAM.ESubProtocol.SUB_UPDATE)
				{
					var name = args.GetString (i++);
					var subMsgId = (NConst.CustomMsg.CLIENT_CUSTOMMSG_SCENE_TEAM.ESubProtocol)args.GetInt (i++);
					if (subMsgId == NConst.CustomMsg.CLIENT_CUSTOMMSG_SCENE_TEAM.ESubProtocol.SUB_SIGN_POS)
					{
						var pos = Vector2.zero;
						// A map sign reads its position from arguments 5 and 6 and its tag type
						// from 7.
						pos.x = args.GetFloat (i++);
						pos.y = args.GetFloat (i++);
						var actionTagType = args.GetInt(i++);
						NBattle.BattleInfo.RefreshMemberMapsign (name, pos, actionTagType);
					}
					else if (subMsgId == NConst.CustomMsg.CLIENT_CUSTOMMSG_SCENE_TEAM.ESubProtocol.SUB_READY_DONE) {
						//分享打点
						NBattle.BattleInfo.SendMapSign (true);
					}
				}
			}
		}
		public override void OnWeaponStateChange (WelvoLor.VarList args)
		{
			base.OnWeaponStateChange (args);

			var msgID = (NConst.CustomMsg.SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol)args.GetInt (2);
			// Reload success and item pickup are handled before the role lookup and return early,
			// so the RefreshEquipItem event at the end is not raised for them.
			if (msgID == NConst.CustomMsg.SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_RELOADING_SUCCES) {
				NBattle.BattleInfo.ReloadDone ();
				WelvoLor.LogManager.LogErrorFormat ("====换弹==完成====");
				return;
			} else if (msgID == NConst.CustomMsg.SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_PICK_UP_ITEM) {
				NBattle.SceneObjectManager.LocalPlayer.JustPickUpItem ();
				return;
			}
			// Every remaining sub-protocol carries the acting role at argument 3.
			var roleIdent = args.GetObject (3);
			NBattle.SceneObjectCharacter role = null;
			WelvoLor.Interface.IGameSceneObj roleObj = null;
			if (!NBattle.SceneObjectManager.GetCharacter (roleIdent, out role, out roleObj)) {
				return;
			}
			switch (msgID) {
			case NConst.CustomMsg.SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_RELOADING:
				// Reload time arrives in milliseconds; 2500 becomes 2.5 seconds.
				var reloadTime = args.GetInt (4) / 1000f;
				role.m_CompInput.Reload (reloadTime);
				if (role.IsLocalRole) {
					NBattle.BattleInfo.Reload (reloadTime);
					WelvoLor.LogManager.LogErrorFormat ("====换弹==开始====");
				}
				break;
			case NConst.CustomMsg.SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_BREAK_RELOADING:
				role.m_CompInput.BreakOffReloading ();
				if (role.IsLocalRole) {
					NBattle.BattleInfo.Reloadcancel ();
					WelvoLor.LogManager.LogErrorFormat ("====换弹==取消====");
				}
				break;
			case NConst.CustomMsg.SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_PICK_UP:
				// pickType is at argument 4 and the 1-based slot at 5. A hand pickup (type 2) uses
				// state 5. Otherwise type 0 uses 3, type 1 uses 4, and any other type keeps 5.
				int pickType = args.GetInt (4);
				int pickNum = 5;
				if (2 == pickType) {
					var handType = args.GetInt (5) - 1;
					var handPos = (NConst.EEquipPos)handType;
					// Uses the local player's current weapon template for the local role and the
					// role's own equipped template otherwise.
					var templateId = role.IsLocalRole ? NBattle.BattleInfo.CurWeaponItemTemplateID : NBattle.BattleInfo.GetEquipTemplateID (roleIdent.ToString (), handPos);
					if (role.m_CompEquip.ChangeEquipState(handPos, templateId, pickNum))
					{
						if (role.IsLocalRole)
						{
							UIHudBattlePVP1.inst.mainComp.m_C_Throwable.selectedIndex = 0;
						}
						role.m_CompInput.OnHandWeaponChanged ();
					}
					// Remote roles reinstall each mounting in equip_mounting_rec onto the new hand
					// slot; mounts marked -1 are skipped.
					if (!role.IsLocalRole) {
						for (int i = 0; i < roleObj.GetRecordRows ("equip_mounting_rec"); i++) 
						{
							var mounting = (int)roleObj.QueryRecordInt64 ("equip_mounting_rec", i, 0);
							if (mounting != -1) 
							{							
								role.OnInstallPart (mounting, handType);
							}
						}
					}
					else
					{
						NEventSystem.UI.Trigger (EventKeyUI.RefreshEquipItem);
					}
				} else {
					var chestType = args.GetInt (5) - 1;
					var chestPos = (NConst.EEquipPos)chestType;
					var templateId = NBattle.BattleInfo.GetEquipTemplateID (roleIdent.ToString (), chestPos);
					if (pickType == 0) {
						pickNum = 3;
					} else if (pickType == 1) {
						pickNum = 4;
					}
					// The cloth slot never goes through ChangeEquipState; it only triggers the
					// pickup reaction.
					if (chestPos != NConst.EEquipPos.EQUIP_TYPE_CLOTH) {
						if (role.m_CompEquip.ChangeEquipState (chestPos, templateId, pickNum)) {
							// State 3 (pickType 0) closes any active grenade and, for the local
							// role, resets the HUD throwable selector.
							if (pickNum == 3) {
								if (role.m_CompThrowable.CurThrowable != null) {
									role.m_CompThrowable.CloseGrenadeState ();
								}
								if (role.IsLocalRole) {
									UIHudBattlePVP1.inst.mainComp.m_C_Throwable.selectedIndex = 0;
								}
							}
						}
					} else if (chestPos == NConst.EEquipPos.EQUIP_TYPE_CLOTH) {
						role.JustPickUpItem ();
					}
					// The input component is notified on every non-hand pickup, whether or not the
					// equipment state changed.
					role.m_CompInput.OnHandWeaponChanged ();
					if(role.IsLocalRole)
					{				
						NBattle.BattleInfo.CheckWeaponCanEquipAttachment (chestPos);
						NEventSystem.UI.Trigger(EventKeyUI.RefreshEquipItem);
					}
				}
				break;
			case NConst.CustomMsg.SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_GIVE_UP:
				var postPickType = args.GetInt (4);
				var postHandType = args.GetInt (5) - 1;
				var postHandPos = (NConst.EEquipPos)postHandType;
				var postPickType1 = 2;
				// Dropping clears the slot with template 0 and state 2; the cloth slot is
				// excluded.
				if (postHandPos != NConst.EEquipPos.EQUIP_TYPE_CLOTH && role.m_CompEquip.ChangeEquipState (postHandPos, 0, postPickType1)) {
					role.m_CompInput.OnHandWeaponChanged ();
				}
				break;
			default:
				break;
			}

			if (role.IsLocalRole) {
				// The local role's equipment UI refreshes after every handled message except an
				// interrupted reload.
				if (msgID != NConst.CustomMsg.SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_BREAK_RELOADING) {
					NEventSystem.UI.Trigger(EventKeyUI.RefreshEquipItem);
				}
			}
		}
		public override void OnUseItemStateChange (WelvoLor.VarList args)
		{
			base.OnUseItemStateChange (args);

			var msgID = (NConst.CustomMsg.SERVER_CUSTOMMSG_ITEM.EUseItems)args.GetInt (2);
			if (msgID == NConst.CustomMsg.SERVER_CUSTOMMSG_ITEM.EUseItems.TOOLITEM_SERVER_SUB_USE_ITEM_SUCCESS) {
				// Success carries no role. It uses the recovery template stored in BattleInfo,
				// which is reset to 0 afterwards.
				var consumableItem = NConfig.ItemReader.ItemTemplate [NBattle.BattleInfo.RecoveryitemtemplateID];
				if (consumableItem.ItemType == 5) {
					var keepTimeConfig = NConfig.ItemReader.Consumable [NBattle.BattleInfo.RecoveryitemtemplateID];
					// Use time is RecoveryTime in seconds times 1000 plus the consumable's
					// KeepTime, capped at 100000. For example, 6 s and 10000 give 16000.
					var useTime = (int)(NBattle.BattleInfo.RecoveryTime * 1000) + keepTimeConfig.KeepTime;
					if (useTime > 100000)
					{
						useTime = 100000;
					}
					NEventSystem.UI.Trigger (EventKeyUI.RefreshRecoveryTime, useTime);
				}
				NBattle.BattleInfo.RecoveryitemtemplateID = 0;
				return;
			}
			var roleIdent = args.GetObject (3);
			NBattle.SceneObjectCharacter role = null;
			WelvoLor.Interface.IGameSceneObj roleObj = null;
			if (!NBattle.SceneObjectManager.GetCharacter (roleIdent, out role, out roleObj)) {
				return;
			}
			switch (msgID) {
			case NConst.CustomMsg.SERVER_CUSTOMMSG_ITEM.EUseItems.TOOLITEM_SERVER_SUB_USE_ITEM:
				var itemConfigNumber = args.GetInt (4);
				// The duration at argument 5 is in milliseconds. The local role gets the raw value
				// (3000 stays 3000), while remote roles get seconds (3.0).
				float dd = args.GetInt (5);
				if (role.IsLocalRole) {
					NBattle.BattleInfo.ReadyToRecovery (itemConfigNumber, dd);

				} else {
					role.m_CompInput.WhichItemWasBeingUsed (itemConfigNumber, dd / 1000f);
				}	
				break;
			case NConst.CustomMsg.SERVER_CUSTOMMSG_ITEM.EUseItems.TOOLITEM_SERVER_SUB_USE_GRENADE:
				// The grenade trigger type from argument 6 is passed with state 1.
				var grenadeTrigType = args.GetInt (6);
				role.OnResponseGrenadeState (1, grenadeTrigType, args);
				break;
			case NConst.CustomMsg.SERVER_CUSTOMMSG_ITEM.EUseItems.TOOLITEM_SERVER_SUB_USE_ITEM_BREAK:
				// IsBreakOff is set for every role. Only the local role also clears the stored
				// recovery template.
				role.IsBreakOff = true;
				if (role.IsLocalRole) {
					NBattle.BattleInfo.RecoveryInterruption ();
					NBattle.BattleInfo.RecoveryitemtemplateID = 0;

				} else {
					role.m_CompInput.WhichItemIsStopUseing ();
				}
				break;
			}
		}
		public override void OnResponseGrenadeState (WelvoLor.VarList args)
		{
			base.OnResponseGrenadeState (args);
			var roleIdent = args.GetObject (3);
			NBattle.SceneObjectCharacter role = null;
			WelvoLor.Interface.IGameSceneObj roleObj = null;
			if (!NBattle.SceneObjectManager.GetCharacter (roleIdent, out role, out roleObj)) {
				return;
			}
			// The grenade state is at argument 4. GREENADE_1 and NONE pass argument 5 as the id.
			// GREENADE_2 and unknown states only log an error.
			int state = args.GetInt (4);
			switch (state) {
			case (int)NConst.EM_THROW_EQUIPMENT_TYPE.EM_THROW_TYPE_GREENADE_1:
				var id = args.GetInt (5);
				var time = args.GetInt (6);
				role.OnResponseGrenadeState ((int)state, id, args);
				break;
			case (int)NConst.EM_THROW_EQUIPMENT_TYPE.EM_THROW_TYPE_GREENADE_2:
				WelvoLor.LogManager.LogErrorFormat (
					"m_GrenadeState Value Is Invalid!");
				break;
			case (int)NConst.EM_THROW_EQUIPMENT_TYPE.EM_THROW_TYPE_GREENADE_3:
				if (!role.IsLocalRole) {
					var nextConfig = args.GetInt (17);
					role.OnResponseGrenadeState ((int)state, nextConfig, args);
					//我不知道为什么服务器传过来5和6的new config都是1.所以为了保险取下一次的请求枪械id
				}
				break;
			case (int)NConst.EM_THROW_EQUIPMENT_TYPE.EM_THROW_TYPE_NONE:
				var id1 = args.GetInt (5);
				var time1 = args.GetInt (6);
				role.OnResponseGrenadeState ((int)state, id1, args);
				break;
			default:
				WelvoLor.LogManager.LogErrorFormat (
					"m_GrenadeState Value Is Invalid!");
				break;
			}
		}
		public override void OnAIRequestFight (WelvoLor.VarList args)
		{
			// Both the listener (argument 3) and the target (argument 4) must resolve to
			// characters; otherwise nothing happens.
			var listenerIdent = args.GetObject(3);
			var listenTarget = args.GetObject(4);
			var player = NBattle.SceneObjectManager.GetCharacter(listenerIdent);
			var rivalPlayer = NBattle.SceneObjectManager.GetCharacter(listenTarget);
			if(player != null && rivalPlayer != null)
			{
				player.CompAI.OnRequestFire(rivalPlayer);
			}
		}
		public override void OnResponseSaveFriendly (WelvoLor.VarList args)
		{
			base.OnResponseSaveFriendly (args);
			var roleIdent = args.GetObject (3);
			NBattle.SceneObjectCharacter role = null;
			WelvoLor.Interface.IGameSceneObj roleObj = null;
			if (!NBattle.SceneObjectManager.GetCharacter (roleIdent, out role, out roleObj)) {
				return;
			}
			// Both the saver at argument 3 and the target at argument 4 must resolve to
			// characters.
			var targetId = args.GetObject (4);
			NBattle.SceneObjectCharacter targetRole = null;
			WelvoLor.Interface.IGameSceneObj targetObj = null;
			if (!NBattle.SceneObjectManager.GetCharacter (targetId, out targetRole, out targetObj)) {
				return;
			}
			var trackGood = args.GetObject (3);
			var trackbleed = args.GetObject (4);
			var time = args.GetInt (5);
			if(role.IsLocalRole)
			{
				role.m_isHelp = true;
			}
			role.SavingTeammember ();
			// The target's ident is kept on the saver, so that OnSceneObjectPropertyChanged can
			// find and release the target when saving stops.
			role.BeSaveIdnt = trackbleed;
			targetRole.m_BeSaving = true;
			targetRole.m_TimeMark = true;

			//达成必须条件,有一个role是本地或两个都是本地————时间参数
			if(role.IsLocalRole || targetRole.IsLocalRole)
			{
				targetRole.m_TimeMark = true;
				// The timer takes seconds, so 5000 ms becomes 5 s. When it ends, OnHelpOver hides
				// the help button.
				NUIInternal.UI_timer.startTime (time * 0.001f, OnHelpOver);
			}
		}
		private void OnHelpOver()
		{
			// The argument string is passed to the UI exactly as written.
			NEventSystem.UI.Trigger (EventKeyUI.HelpButtn, "disapper");
		}
		public override void OnFire (WelvoLor.VarList args)
		{
			base.OnFire (args);

			var fireIdent = args.GetObject (3);
			NBattle.SceneObjectCharacter obj = NBattle.SceneObjectManager.GetCharacter (fireIdent);
			if (obj != null) {
				NBattle.NEquipment.WeaponGun weapon = obj.m_CompEquip.CurWeapon as NBattle.NEquipment.WeaponGun;
				// Argument layout: 3 is the shooter, 4 the first shot index, 5–7 the muzzle
				// position, 8–10 the aim point, 11 the gun config id and 12 the attachment id,
				// where 0 means none.
				int current_idx = 4;
				int shotIndex = args.GetInt (current_idx++);
				var postion = new UnityEngine.Vector3 (args.GetFloat (current_idx++), args.GetFloat (current_idx++), args.GetFloat (current_idx++));
				var aim = new UnityEngine.Vector3 (args.GetFloat (current_idx++), args.GetFloat (current_idx++), args.GetFloat (current_idx++));
				int equipID = args.GetInt (current_idx++);
				int atta = args.GetInt (current_idx++);
				NConfig.Item.Types.StGunWeapon gunWeapon = NConfig.ItemReader.GunWeapon [equipID];
				// Seeding Unity's global random state from the shot index makes the pellet spread
				// reproducible from the message alone. Shots 0–99 share seed 0 and shots 100–199
				// share seed 1.
				UnityEngine.Random.InitState(shotIndex / 100);
				// Spread is AttriAngleMax / 1000; 50 gives 0.05. An attachment with a parameter of
				// 20 scales it by 1 - 0.2, giving 0.04.
				float maxDeviation = gunWeapon.Attrs[(int)NConst.WeaponProperty.EWeaponAttriType.AttriAngleMax] / 1000f;
				if(atta != 0)
				{
					NConfig.Item.Types.StAttachment config = NConfig.ItemReader.Attachment[atta];
					if(config.Attrs.ContainsKey((int)NConst.WeaponProperty.EWeaponAttriType.AttriAngleEquipmentParm))
					{
						maxDeviation *= 1f - config.Attrs[(int)NConst.WeaponProperty.EWeaponAttriType.AttriAngleEquipmentParm] / 100f;
					}
				}
				var bulletDir = (aim - postion).normalized;
				for (int i = 0; i < gunWeapon.Attrs[(int)NConst.WeaponProperty.EWeaponAttriType.PerShotNumber]; ++i)
				{
					// Each pellet picks a random direction around the aim axis and a random offset
					// up to the spread, on a plane 10 units ahead in the shooter's frame.
					// MultiplyVector ignores the translation, so a spread of 0.05 tilts a pellet
					// by at most about 0.29 degrees.
					float randomAngle = UnityEngine.Random.value * 360f;
					float angle = Mathf.Deg2Rad * randomAngle;
					float rand2 = UnityEngine.Random.value * maxDeviation;
					float x2 = Mathf.Cos(angle) * rand2;
					float y2 = Mathf.Sin(angle) * rand2;
					var vec = new UnityEngine.Vector3 (x2, y2, 10f);
					var m = UnityEngine.Matrix4x4.TRS (postion, UnityEngine.Quaternion.LookRotation (bulletDir),UnityEngine.Vector3.one);
					var target = m.MultiplyVector(vec);
					// shotIndex advances per pellet, so each pellet of a multi-pellet shot gets
					// its own index.
					NBattle.BulletManager.ShootBullet (obj, weapon, shotIndex++, obj.m_BulletConfig, postion, target.normalized,obj.IKComp.MirrorState);
				}

				if(!obj.IsLocalRole)
				{
					// Remote shooters also play the fire action on their input component.
					obj.m_CompInput.Fire ();
				}
			}
		}
		public override void OnAIFire (WelvoLor.VarList args)
		{
			base.OnAIFire (args);

			var fireIdent = args.GetObject (3);
			var fireTarget = args.GetObject (4);
			NBattle.SceneObjectCharacter obj = NBattle.SceneObjectManager.GetCharacter (fireIdent);
			if (obj != null) {
				NBattle.NEquipment.WeaponGun weapon = obj.m_CompEquip.CurWeapon as NBattle.NEquipment.WeaponGun;
				// Same spread logic as OnFire, but every index is shifted by one: argument 4 holds
				// the AI's target, and the shot index starts at 5.
				int current_idx = 5;
				int shotIndex = args.GetInt (current_idx++);
				var postion = new UnityEngine.Vector3 (args.GetFloat (current_idx++), args.GetFloat (current_idx++), args.GetFloat (current_idx++));
				var aim = new UnityEngine.Vector3 (args.GetFloat (current_idx++), args.GetFloat (current_idx++), args.GetFloat (current_idx++));
				int equipID = args.GetInt (current_idx++);
				int atta = args.GetInt (current_idx++);
				NConfig.Item.Types.StGunWeapon gunWeapon = NConfig.ItemReader.GunWeapon [equipID];
				UnityEngine.Random.InitState(shotIndex / 100);
				float maxDeviation = gunWeapon.Attrs[(int)NConst.WeaponProperty.EWeaponAttriType.AttriAngleMax] / 1000f;
				if(atta != 0)
				{
					NConfig.Item.Types.StAttachment config = NConfig.ItemReader.Attachment[atta];
					if(config.Attrs.ContainsKey((int)NConst.WeaponProperty.EWeaponAttriType.AttriAngleEquipmentParm))
					{
						maxDeviation *= 1f - config.Attrs[(int)NConst.WeaponProperty.EWeaponAttriType.AttriAngleEquipmentParm] / 100f;
					}
				}
				var bulletDir = (aim - postion).normalized;
				for (int i = 0; i < gunWeapon.Attrs[(int)NConst.WeaponProperty.EWeaponAttriType.PerShotNumber]; ++i)
				{
					float randomAngle = UnityEngine.Random.value * 360f;
					float angle = Mathf.Deg2Rad * randomAngle;
					float rand2 = UnityEngine.Random.value * maxDeviation;
					float x2 = Mathf.Cos(angle) * rand2;
					float y2 = Mathf.Sin(angle) * rand2;
					var vec = new UnityEngine.Vector3 (x2, y2, 10f);
					var m = UnityEngine.Matrix4x4.TRS (postion, UnityEngine.Quaternion.LookRotation (bulletDir),UnityEngine.Vector3.one);
					var target = m.MultiplyVector(vec);
					// The target ident is passed along with each pellet.
					NBattle.BulletManager.AIShootBullet (obj, fireTarget,weapon,shotIndex++, obj.m_BulletConfig, postion, target.normalized, obj.IKComp.MirrorState);
				}

				if(!obj.IsLocalRole)
				{
					obj.m_CompInput.Fire ();
				}
			}
		}
		public override void OnHit (WelvoLor.VarList args)
		{
			base.OnHit (args);
			// Hits with an empty string at argument 13 are ignored.
			if (args.GetString (13) == string.Empty) {
				return;
			}
			var fireIdent = args.GetObject (3);
			var hitTarget = args.GetObject (5);
			// Argument layout: 3 is the shooter, 5 the target, 7–9 the fire position, 10–12 the
			// hit position, 13 the string passed to OnBulletHit, 14–16 the hit direction and 17
			// the damage.
			int current_idx = 7;
			var fire_position = new UnityEngine.Vector3 (args.GetFloat (current_idx++), args.GetFloat (current_idx++), args.GetFloat (current_idx++));
			var hit_position = new UnityEngine.Vector3 (args.GetFloat (current_idx++), args.GetFloat (current_idx++), args.GetFloat (current_idx++));
			if (!NBattle.SceneObjectManager.IsLocalPlayer (fireIdent))
			{
				// Only hits from non-local shooters are shown here.
				NBattle.BulletManager.OnBulletHit (null, args.GetString (current_idx++), fire_position, hit_position);
			}
			if (NBattle.SceneObjectManager.IsLocalPlayer (hitTarget))
			{
				NBattle.SceneObjectCharacter target = NBattle.SceneObjectManager.GetCharacter (hitTarget);
				if (target != null)
				{
					// The index is reset to 14 because it advanced past 13 only when the shooter
					// branch above ran.
					current_idx = 14;
					var hit_direction = new UnityEngine.Vector3 (args.GetFloat (current_idx++), args.GetFloat (current_idx++), args.GetFloat (current_idx++));
					var damage = args.GetInt(current_idx++);
					InjuryIndication._Instance.InjuryOnResponse (damage, hit_direction);
					target.PlayerBeHitAudio();
					target.PlayerOuchAudio (true);
				}
			}
		}
		public override void OnDead (WelvoLor.VarList args)
		{
			base.OnDead (args);
			// The whole argument list is handed to the UI.
			NEventSystem.UI.Trigger (EventKeyUI.LocalDeathMessage, args);
		}
		
		public override void KillerID (WelvoLor.VarList args)
		{
			base.KillerID (args);
			// The dead object's ident is at argument 2.
			var deathIndent = args.GetObject (2);
			NBattle.BattleInfo.SaveKillerID (deathIndent);
		}
		public override void OnBombMessage (WelvoLor.VarList args)
		{
			base.OnBombMessage (args);
			var subType = args.GetInt (2);
			var pos = new Vector2();
			switch ((NConst.CustomMsg.SERVER_CUSTOMMSG_BOMBING.ESubProtocol)subType)
			{
			case NConst.CustomMsg.SERVER_CUSTOMMSG_BOMBING.ESubProtocol.BOMBING_BEGIN:
				pos.x = args.GetFloat (3);
				pos.y = args.GetFloat (4);
				// The warning circle is padded by 10, so a bomb radius of 50 shows as 60.
				var radius = args.GetInt (5) + 10;
				NEventSystem.UI.Trigger (EventKeyUI.ReadyBomb, pos, radius);
				break;
			case NConst.CustomMsg.SERVER_CUSTOMMSG_BOMBING.ESubProtocol.BOMBING_DAMAGE:
				// Damage takes a bomb from the pool and places it at height 400, mapping message x
				// and y to world x and z. It reuses the radius variable declared in the
				// BOMBING_BEGIN case.
				SceneObjectBomb bomb = BombPoolManager.Instance.GetSceneObjectBomb ();
				pos.x = args.GetFloat (3);
				pos.y = args.GetFloat (4);
				radius = args.GetInt (5);
				var point = new Vector3(pos.x,400f,pos.y);
				bomb.Bomb (point, radius);
				break;
			case NConst.CustomMsg.SERVER_CUSTOMMSG_BOMBING.ESubProtocol.BOMBING_END:
				NBattle.BattleInfo.UpdateBombTime (0);
				NEventSystem.UI.Trigger (EventKeyUI.FinsihBomb);
				WelvoLor.LogManager.LogWarningFormat ("Finish Boom");
				break;
			case NConst.CustomMsg.SERVER_CUSTOMMSG_BOMBING.ESubProtocol.BOMBING_SAFE_TIME:
				// The safe time arrives as int64 and is cast to int.
				NBattle.BattleInfo.UpdateBombTime ((int)args.GetInt64 (3));
				NEventSystem.UI.Trigger (EventKeyUI.BombTimeCall);
				break;
			}
		}
		public override void OnAddSupplyPlane (WelvoLor.VarList args)
		{
			base.OnAddSupplyPlane (args);
			NBattle.SceneObjectManager.AddSupplyPlane (args);
		}
		public override void OnAddSupplyBox (WelvoLor.VarList args)
		{
			base.OnAddSupplyBox (args);
			NBattle.SceneObjectManager.AddSupplyBox (args);
		}
		public override void OnSceneObjectPropertyChanged (WelvoLor.VarList args)
		{
			base.OnSceneObjectPropertyChanged (args);

			var objIdent = args.GetString (0);
			var propName = args.GetString (1);
			// Amount changes apply to any scene object, not only characters. Stackable items also
			// refresh their count label. The method returns before the character lookup.
			if (NConst.Property.Amount == propName)  
			{
				WelvoLor.Interface.IGameSceneObj sceneObj = NFramework.NetworkManager.GameClient.GetSceneObj(objIdent);
				if(sceneObj != null)
				{
                    int num = sceneObj.QueryPropInt(propName);
                    NBattle.SceneObjectManager.ChangeSceneItem(sceneObj.GetObjId(), num);
					int configId = sceneObj.GetConfigID();
					NConfig.Item.Types.StItemTemplate configItem = NConfig.ItemReader.ItemTemplate[configId];
					if (NConfig.Helper.ItemCanSuperposition(configItem))
					{
                        NEventSystem.UI.Trigger(EventKeyUI.RefreshItemCount, sceneObj.GetObjId(), num);
					}
				}
				return;
			}
				
			NBattle.SceneObjectCharacter role = null;
			WelvoLor.Interface.IGameSceneObj roleObj = null;
			if (!NBattle.SceneObjectManager.GetCharacter (objIdent, out role, out roleObj)) 
			{
				return;
			}
			var propValue = roleObj.QueryProp (propName);
			if (NConst.RoleProperty.Hp == propName) 
			{
				// Only the local role updates its own HP display. Team members also refresh their
				// blood bar, except in single mode.
				if (role.IsLocalRole) {
					NBattle.BattleInfo.HPchange (propValue.GetInt ());
				}

				if(NBattle.BattleInfo.BattleMode != NBattle.EBattleMode.Single && NBattle.SceneObjectManager.IsTeamMember(role.Ident))
				{
					NBattle.BattleInfo.RefreshMemberHp(role.RoleName, propValue.GetInt(), NBattle.BattleInfo.RefreshBloodBarType.reduce);
				}
			} else if (NConst.RoleProperty.Dead == propName) {
				var playerName = roleObj.QueryProp (NConst.RoleProperty.Name).GetString ();
				// Dead value 2 means dead, 1 means dying and 0 means alive; any other value is
				// ignored.
				if (2 == propValue.GetInt ()) {
					NBattle.BattleInfo.RefreshMemberState (playerName, NBattle.MemberLiveState.Dead);
					if (role.IsLocalRole) {
						NCamera.BattleDeathCamera.InitDeathPoint(role.transform.position);
						NCamera.BattleMainCamera.StopFollow ();
						NBattle.UserInputManager.StopInput();
						role.PlayerDeadAudio (true);
						NEventSystem.UI.Trigger (EventKeyUI.LocalPlayerDead);
					}
					role.OnDeadRagdol();
					NBattle.BattleWorldEngine.StopFPSCharacter (objIdent);
					if(role.IsLocalRole && NBattle.BattleInfo.BattleMode != NBattle.EBattleMode.Single)
					{
						// In team mode with a teammate still alive, a listener switches to
						// watching the fight when the death camera completes. It is registered
						// before the camera starts.
						if (NBattle.BattleInfo.HasMemberAlive())
						{
							NCamera.BattleDeathCamera.AddCompleteListener(
								delegate {
									NCamera.BattleDeathCamera.ActiveDeathCamera(false);
									NEventSystem.UI.Trigger(EventKeyUI.WatchFight);
								});
						}

						NCamera.BattleDeathCamera.DelaySinglePlayDeathCamera(false);
					}
				} else if (1 == propValue.GetInt ()) {
					if (role.IsLocalRole) {
						bool isMainCharacter = true;
						if (isMainCharacter) {
							role.BeKnockDown ();
							// While dying, the move speed scale is LyingBackOffSlowlySpeed / 1000;
							// 300 gives 0.3.
							role.UpdateMoveSpeedScalarFactor(NConfig.ConfigReader.MoveSpeed.LyingBackOffSlowlySpeed / 1000f);
						}
					} else {
						role.BeKnockDown ();
						role.UpdateMoveSpeedScalarFactor(NConfig.ConfigReader.MoveSpeed.LyingBackOffSlowlySpeed / 1000f);
					}
					role.dead = NConst.RoleProperty.EDead.DEAD_STATE_DYING;
					NBattle.BattleInfo.RefreshMemberState (playerName, NBattle.MemberLiveState.Dying);
				} else if (0 == propValue.GetInt ()) {
					if (role.IsLocalRole) {
						bool isMainCharacter = true;
						if (isMainCharacter) {
							role.Alive ();
						}
					} else {
						role.Alive ();
					}
					role.dead = NConst.RoleProperty.EDead.DEAD_STATE_LIVE;
					NBattle.BattleInfo.RefreshMemberState (playerName, NBattle.MemberLiveState.Live);
				}
			}else if(NConst.RoleProperty.PlayerBehaviorString == propName)
			{
				// A value of 1 marks the role as saving. Any other value ends an active save.
				if(1 == propValue.GetInt()){
					if(role.IsLocalRole){
						bool isMainCharacter = true;
						if(isMainCharacter){
							role.m_SaveState = true;
						}
					}else{
						role.m_SaveState = true;

					}
				}
				if(1 != propValue.GetInt()){
					if (role.IsLocalRole) {
						bool isMainCharacter = true;
						if (isMainCharacter && role.m_SaveState) {
							role.m_SaveState = false;
							// The saved target is found through BeSaveIdnt, set in
							// OnResponseSaveFriendly. The local side also cancels the target's
							// local state, clears m_isHelp and cancels saving in BattleInfo.
							NBattle.SceneObjectCharacter target = NBattle.SceneObjectManager.GetCharacter (role.BeSaveIdnt);
							if (target != null) {
								target.m_BeSaving = false;
								target.LocalCancelBeSave ();
							}
							role.BreakSavingOrSaved ();
							role.m_isHelp = false;
							NBattle.BattleInfo.CancelSavingDyingPersion ();
						}
					}else if(role.m_SaveState){
						role.m_SaveState = false;
						NBattle.SceneObjectCharacter target = NBattle.SceneObjectManager.GetCharacter (role.BeSaveIdnt);
						if (target != null) {
							target.m_BeSaving = false;
						}
						role.BreakSavingOrSaved ();
					}
				}
			}
		}
		public override void OnEquipAttachment (WelvoLor.VarList args)
		{
			base.OnEquipAttachment (args);

			var view = NFramework.NetworkManager.GameClient.GetView (NConst.ViewTypeEquip);
			if (view == null) {
				return;
			}
			// The item ident is at argument 1. Column 0 of the mounting_rec row given by argument
			// 3 holds the attachment id.
			var viewObj = view.GetViewObjByIdent (args.GetString(1));
			var id = (int)viewObj.QueryRecordInt64 ("mounting_rec", args.GetInt (3), 0);
			// BindWeaponPos is 1-based; subtracting 1 gives the weapon slot.
			var ownweaponpos = viewObj.QueryProp (NConst.EquipProperty.BindWeaponPos).GetInt() - 1;
			// Parts are installed only while a local player exists and is not dead. A destroyed
			// Unity object also tests false here.
			if (NBattle.SceneObjectManager.LocalPlayer && !NBattle.SceneObjectManager.LocalPlayer.IsDead) {
				NBattle.SceneObjectManager.LocalPlayer.OnInstallPart (id, ownweaponpos);
				NEventSystem.UI.Trigger (EventKeyUI.RefreshEquipItem);
			}
		}
		public override void OnRemoveAttachment (WelvoLor.VarList args)
		{
			base.OnRemoveAttachment (args);

			var view = NFramework.NetworkManager.GameClient.GetView (NConst.ViewTypeEquip);
			if (view == null) {
				return;
			}
			var viewObj = view.GetViewObjByIdent (args.GetString(1));
			// Argument 4 holds the attachment config id as int64. Its AttachmentType is the part
			// removed from the bound weapon slot.
			var attachmentType = (int)args.GetInt64 (4);
			var ownweaponpos = viewObj.QueryProp (NConst.EquipProperty.BindWeaponPos).GetInt() - 1;
			NConfig.Item.Types.StAttachment config = NConfig.ItemReader.Attachment[attachmentType];
			if (NBattle.SceneObjectManager.LocalPlayer && !NBattle.SceneObjectManager.LocalPlayer.IsDead) {
				NBattle.SceneObjectManager.LocalPlayer.OnRemovePart (config.AttachmentType, ownweaponpos);
				NEventSystem.UI.Trigger (EventKeyUI.RefreshEquipItem);
			}
		}
	}
}
