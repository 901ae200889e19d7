/*
 * Mirrors incoming shadow-trace packets onto a locally spawned copy of the current player. The
 * first packet builds that copy at the player's location and wraps it in a
 * RemoteEntityTraceShadow. Later packets go to the shadow, and OnFixedUpdate advances the shadow
 * before the copy's own fixed step.
 */
using UnityEngine;
using Cfg;
using NConfig;
using NBattle;
using WelvoLor;

namespace NShadowTraceTest
{
	public class ShadowTraceTest 
	{
		public SceneObjectCharacter fakeRemoteRole;
		NShadowTrace.RemoteEntityTraceShadow shadow;
		
		public ShadowTraceTest()
		{

		}

		void CreateFakeRemoteRole()
		{
			var localRole = NFramework.NetworkManager.GameClient.GetCurrentPlayer();
			var sorID_ = ObjectID.FromString("132-113");
			var localScene = NFramework.NetworkManager.GameClient.GetCurrentScene() as GameScene;
			var sceneObj = localScene.AddSceneObj(sorID_.ToString());
			sceneObj.SetLocation(localRole.GetPosiX(), localRole.GetPosiY(), localRole.GetPosiZ(), localRole.GetOrient());

			int npctId = localRole.GetConfigID();
			Item.Types.StItemTemplate temp_ = ItemReader.ItemTemplate[npctId];
			// Only templates with ItemType 7 get a copy; for any other type, fakeRemoteRole and
			// shadow are left null.
			if (temp_.ItemType != 7)
			{
				return;
			}
			NFramework.AssetManager.AssetObject asset_obj = NFramework.AssetManager.ApplyAsset(NFramework.AssetManager.EAssetUsage.Battle, temp_.AssetID);
			SceneObjectCharacter scene_obj_npc = asset_obj.GetComponent<SceneObjectCharacter>();
			scene_obj_npc.InitData(sorID_, npctId
									 , 1, localRole);
			scene_obj_npc.gameObject.SetActive(true);
			// The orientation is kept in radians and is converted to a yaw in degrees for the
			// rotation.
			scene_obj_npc.OnLocation(new UnityEngine.Vector3(localRole.GetPosiX(), localRole.GetPosiY(), localRole.GetPosiZ()), Quaternion.Euler(0, Helper.RadianToAngle(localRole.GetOrient()), 0));
			fakeRemoteRole = scene_obj_npc;
			shadow = new NShadowTrace.RemoteEntityTraceShadow(scene_obj_npc);
		}

		/// <summary>
		/// Creates the mirror lazily on the first packet. If creation returned early, shadow is
		/// still null and the packet is ignored.
		/// </summary>
		public void OnNetShadowData(NShadowTrace.NetShadowData data)
		{
			// A failed creation leaves fakeRemoteRole null, so each later packet tries creation
			// again.
			if (fakeRemoteRole == null)
			{
				CreateFakeRemoteRole();
			}
			if (shadow != null)
				shadow.OnNetShadowData(data);
		}

		public void OnFixedUpdate(float deltaTime)
		{
			if (shadow != null)
				shadow.Update();
			if (fakeRemoteRole != null)
				fakeRemoteRole.OnFixedUpdate(deltaTime);
		}
    }
}
