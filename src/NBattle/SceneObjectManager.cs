/*
 * Keeps a registry of the battle's scene objects and turns server scene data into spawned
 * characters, props, boxes and planes. CreateInst must run first, because nearly every static
 * member reads the single instance without a null check; Init then creates the poison circle and
 * Start creates the root for props. AddSceneObject chooses a branch from the item template and
 * records the result in several lookups: by id, by role name, by collider, as interactive item and
 * as generic object. RemoveSceneObject undoes those entries. Team membership is kept in step with
 * the local role's "scene_team_rec" record and with BattleInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using NFramework;
using NConfig;
using static NConst;
using WelvoLor;
using WelvoLor.Interface;
using Facebook.Unity;
using static NConfig.ConfigReader;
using EAssetUsage = NFramework.AssetManager.EAssetUsage;

namespace NBattle
{
    public class SceneObjectManager
    {
        /// <summary>
        /// Set by CreateInst and cleared by ReleaseInst. Only LocalPlayer checks it for null; every
        /// other static member must be called between those two calls.
        /// </summary>
        static SceneObjectManager inst = null;
        static public SceneObjectManager Inst { get { return inst; } }

        /// <summary>
        /// Characters by server id. AddSceneObject writes with the indexer, so an id that is added
        /// again replaces the earlier role.
        /// </summary>
        Dictionary<ObjectID, SceneObjectCharacter> m_dictCharacters = new Dictionary<ObjectID, SceneObjectCharacter>(40);
        /// <summary>
        /// Characters by role name. Two roles with the same name share one slot, and the later one
        /// wins.
        /// </summary>
        Dictionary<string, SceneObjectCharacter> m_dictCharactersByName = new Dictionary<string, SceneObjectCharacter>(40);

        /// <summary>
        /// Filled from each character's Colliders so that CollierToRole can map a hit collider back
        /// to its role. RemoveSceneObject removes these entries again.
        /// </summary>
        Dictionary<Collider, SceneObjectCharacter> m_dictColliderToMember = new Dictionary<Collider, SceneObjectCharacter>(128);

        SceneObjectCircle m_Circle = null;

        /// <summary>
        /// Props that accept UpdateData and UpdatePropData. Only the death box branch and the
        /// generic prop branch of AddSceneObject fill it.
        /// </summary>
        Dictionary<ObjectID, SceneObjectInteractive> m_dictSceneItems = new Dictionary<ObjectID, SceneObjectInteractive>(2048);
        /// <summary>
        /// Every registered object. RemoveSceneObject only cleans up ids that it finds here.
        /// </summary>
        Dictionary<ObjectID, SceneObject> m_dictObjects = new Dictionary<ObjectID, SceneObject>(2048);

        SceneObjectCharacter m_Target = null;

        /// <summary>
        /// Set when a template of item type 9 with the final air plane asset arrives. No object is
        /// created or registered for it.
        /// </summary>
        ObjectID FinalPlaneIdent;
        public SceneObjectFinalPlane FinalPlane { get; private set; }

        static public ObjectID LocalPlayerIdent { get; private set; }
        static public SceneObjectCharacter LocalPlayer
        {
            // Null before CreateInst, and also until a role with IsLocalRole has been added.
            get { return inst != null ? inst.m_Target : null; }
        }

        static public bool IsLocalPlayer(ObjectID ident)
        {
            return LocalPlayerIdent == ident;
        }

        static public bool IsLocalPlayer(ulong ident)
        {
            // Compares the numeric form of the id, so a raw ulong id can be tested without
            // building an ObjectID.
            return LocalPlayerIdent.ToULong() == ident;
        }

        static public bool IsLocalPlayer(string ident)
        {
            return LocalPlayerIdent == ObjectID.FromString(ident);
        }

        static public Dictionary<ObjectID, SceneObjectCharacter> AllSceneCharacter
        {
            get
            {
                return inst.m_dictCharacters;
            }
        }

        static public void CreateInst(ObjectID ident)
        {
            // Replaces any previous instance without clearing it. LocalPlayerIdent is set right
            // away, so IsLocalPlayer works before the local role itself exists.
            inst = new SceneObjectManager();
            inst.m_Target = null;
            LocalPlayerIdent = ident;
        }

        static public void ReleaseInst()
        {
            // Clears the id, name and item lookups and drops the instance. The static
            // LocalPlayerIdent, LocalPlayerName and propsContainer keep their values.
            inst.m_dictCharacters.Clear();
            inst.m_dictCharactersByName.Clear();
            inst.m_dictSceneItems.Clear();
            inst.m_Target = null;
            inst = null;
        }

        static public void Init()
        {
           // Needs the instance from CreateInst.
           inst.m_Circle = inst.InstantiateCircle();
        }

        bool m_Start = false;

        static Transform propsContainer;

        static public void Start()
        {
            inst.m_Start = true;
            // Each call creates a new root object. Death boxes and generic props are parented to
            // it, so Start has to run before AddSceneObject spawns them.
            propsContainer = new GameObject("PropsRoot").transform;
        }

        /// <summary>
        /// Runs when the final plane launches. It clears battle info, resets the local player's
        /// entity data, sends the take-off status -1 to the UI, switches input, and moves the audio
        /// listener onto the plane. It dereferences LocalPlayer, so the local role must already be
        /// registered.
        /// </summary>
        static void OnPlaneTakeOff(SceneObjectFinalPlane plane)
        {
            BattleInfo.RemoveAll();
            LocalPlayer.ResetEntityData();
            NEventSystem.UI.Trigger(EventKeyUI.TakeOffPlaneStatus, -1);
            UserInputManager.OnPlaneTakeOff();
            AudioManager.ChangeAudioListenerOwner(plane.transform);
        }

        /// <summary>
        /// Only acts when the id is a registered character and is the local player. Other roles
        /// leaving the plane are ignored here.
        /// </summary>
        static public void OnCharacterLeavePlane(IGameSceneObj data)
        {
            ObjectID ident = data.GetObjId();
            SceneObjectCharacter sceneObjRole = GetCharacter(ident);
            if( sceneObjRole != null)
            {
                // check if local player
                if( IsLocalPlayer(ident))
                {
                    UserInputManager.OnPlayerLeavePlane();
                    if (inst.FinalPlane != null)
                    {
                        inst.FinalPlane.OnLocalPlayerLeave();
                    }
                    // Helper.Vector3Temp is a shared scratch vector. It is filled and used right
                    // away, before any other call can overwrite it.
                    Helper.Vector3Temp.x = data.GetPosiX();
                    Helper.Vector3Temp.y = data.GetPosiY();
                    Helper.Vector3Temp.z = data.GetPosiZ();
                    // The server orientation is in radians and is turned into a yaw angle in
                    // degrees about the y axis.
                    sceneObjRole.OnLocation(Helper.Vector3Temp, Quaternion.Euler(0, Helper.RadianToAngle(data.GetOrient()), 0));
                    sceneObjRole.UpdatePose(EPose.Stand);
                    sceneObjRole.UpdateRoleAction(ERoleAction.LeavePlane);
                    // Audio follows the player again after OnPlaneTakeOff moved it onto the plane.
                    AudioManager.ChangeAudioListenerOwner(LocalPlayer.transform);
                }
            }
        }

        static public SceneObjectCharacter GetCharacter(string ident)
        {
            SceneObjectCharacter ret = null;
            inst.m_dictCharacters.TryGetValue(ObjectID.FromString(ident), out ret);
            return ret;
        }

        static public SceneObjectCharacter GetCharacter(ObjectID ident)
        {
            SceneObjectCharacter ret = null;
            inst.m_dictCharacters.TryGetValue(ident, out ret);
            return ret;
        }

        static public bool GetCharacter(string ident, out SceneObjectCharacter role, out IGameSceneObj data)
        {
            role = null;
            // The out data comes from the game client even when the method returns false. A
            // non-null object that is not a role fails right away.
            data = NetworkManager.GameClient.GetSceneObj(ident);
            if (data != null && !data.IsRole)
            {
                return false;
            }
            if (data != null && inst.m_dictCharacters.TryGetValue(data.GetObjId(), out role))
            {
                return true;
            }
            return false;
        }

        static public bool GetCharacter(ObjectID ident, out SceneObjectCharacter role, out IGameSceneObj data)
        {
            // Converts the id to its string form and uses the string overload.
            return GetCharacter(ident.ToString(), out role, out data);
        }

        static public SceneObjectCharacter GetCharacterByRoleName(string roleName)
        {
            SceneObjectCharacter ret = null;
            inst.m_dictCharactersByName.TryGetValue(roleName, out ret);
            return ret;
        }
        static public bool GetCharacterByRoleName(string roleName, out SceneObjectCharacter role, out IGameSceneObj data, bool ignoreError = false)
        {
            data = null;
            // Returns true only when the name is registered and the game client still knows the
            // role's scene object. If the name exists but the data is gone, role stays set while
            // the result is false.
            if (inst.m_dictCharactersByName.TryGetValue(roleName, out role))
            {
                data = NetworkManager.GameClient.GetSceneObj(role.Ident.ToString());
                if (data != null)
                {
                    return true;
                }
            }
            else
            {
                // Unknown names are logged as errors unless ignoreError is set. The team pass in
                // OnRoleRecordAddRow sets it for members who have not spawned yet.
                if( !ignoreError)
                {
                    LogManager.LogErrorFormat("GetCharacterByRoleName[{0}] failed: not exist", roleName);
                }
            }
            return false;
        }

        static public SceneObject GetObject(ObjectID ident)
        {
            SceneObject ret = null;
            inst.m_dictObjects.TryGetValue(ident, out ret);
            return ret;
        }

        static public bool IsCharacterExist(ObjectID ident)
        {
            return inst.m_dictCharacters.ContainsKey(ident);
        }

        static public bool IsCharacterExist(string ident)
        {
            return (inst.m_dictCharacters.ContainsKey(ObjectID.FromString(ident)));
        }

        static public void RemoveSceneObject(ObjectID ident)
        {
            SceneObject obj;
            // An id that is not among the objects is only checked against FinalPlaneIdent, which
            // has no object entry.
            if (!inst.m_dictObjects.TryGetValue(ident, out obj))
            {
                if (inst.FinalPlaneIdent == ident)
                {
                    inst.FinalPlaneIdent = ObjectID.zero;
                }
                return;
            }
            if( obj.ItemTemplateID == AssetID.SupplyBox){
                LogManager.LogWarningFormat("remove supplybox");
            }else if(obj.ItemTemplateID == Helper.DeathBox){
                LogManager.LogWarningFormat("remove DeathBox : " + ident);
            }
            
            // The generic entry is removed first. Each type branch below then clears its own
            // lookups and returns the asset.
            inst.m_dictObjects.Remove(ident);
            

            if (obj is SceneObjectInteractive)
            {
                inst.m_dictSceneItems.Remove(ident);
                obj.BackAsset();
                if( obj.ItemTemplateID == Helper.DeathBox){
                    LogManager.LogWarningFormat("end remove DeathBox : " + ident);
                }
            }
            else if( obj is SceneObjectCharacter)
            {
                // For a character, the steps are: remove it from the FPS engine, let the team
                // logic mark it as left, drop the id and name entries, clear m_Target if it is the
                // local player, return the asset, and unmap its colliders.
                LogManager.LogDebugFormat("Remove Character {0} is LocalPlayer {1}",ident, IsLocalPlayer(ident));
                BattleWorldEngine.RemoveFPSCharacter(ident.ToString());
                SceneObjectCharacter bodyRole = obj as SceneObjectCharacter;
                inst.OnRoleRemoved(bodyRole);
                inst.m_dictCharacters.Remove(ident);
                inst.m_dictCharactersByName.Remove(bodyRole.RoleName);

                if (IsLocalPlayer(ident))
                {
                    inst.m_Target = null;
                    AudioManager.ResetAudioListenerOwner();
                }
                bodyRole.BackAsset();

                foreach (Collider col in bodyRole.Colliders)
                {
                    inst.m_dictColliderToMember.Remove(col);
                }
            }
            else if (obj is SceneObjectFinalPlane)
            {
                // Only the asset is returned for a final plane.
                obj.BackAsset();
            }
        }

        static public void ChangeSceneItem(ObjectID ident, int itemdata)
        {
            // Ids that are not interactive items are ignored silently.
            if (inst.m_dictSceneItems.ContainsKey(ident))
            {
                inst.m_dictSceneItems[ident].UpdateData(itemdata);
            }
        }

        static public void ChangeSceneBoxItem(ObjectID identBox, ObjectID identItem, int changedItemData)
        {
            if (inst.m_dictSceneItems.ContainsKey(identBox))
            {
                inst.m_dictSceneItems[identBox].UpdatePropData(identItem, changedItemData);
            }
        }
        
        static public SceneObjectCharacter CollierToRole(Collider collider)
        {
            SceneObjectCharacter role = null;
            // Returns null for colliders that no registered character owns.
            inst.m_dictColliderToMember.TryGetValue(collider, out role);
            return role;
        }
        
        SceneObjectCircle InstantiateCircle()
        {
            SceneObjectCircle circle = AssetManager.ApplyAsset(
                EAssetUsage.BattleScene,
                AssetID.PoisonCircle
                ).GetComponent<SceneObjectCircle>();
            
            return circle;
        }

        static public void SetCirleRadiusPos(float radius, Vector3 v,Vector3 heroV)
        {
            // The circle object is activated the first time a radius is set.
            inst.m_Circle.RadiusPos(radius, v);
            if (!inst.m_Circle.gameObject.activeSelf)
            {
                inst.m_Circle.gameObject.SetActive(true);
            }
        }
     
        
        /// <summary>
        /// Builds the scene object for one server object. A type 7 template becomes a character. A
        /// type 9 template with the final air plane asset only records its id, and any other type 9
        /// returns null. Every other template becomes a prop, with special handling for supply
        /// boxes and death boxes. A non-null result is registered in m_dictObjects.
        /// </summary>
        static public SceneObject AddSceneObject(IGameSceneObj data)
        {
            SceneObject sceneObj = null;
            
            ObjectID ident = data.GetObjId();
            int itemTemplateId = data.GetConfigID();
            NConfig.Item.Types.StItemTemplate itemTemplate = ItemReader.ItemTemplate[itemTemplateId];

            // role
            if (itemTemplate.ItemType == 7)
            {
                // role body
                AssetManager.AssetObject bodyAsset = AssetManager.ApplyAsset(
                    EAssetUsage.Battle,
                    itemTemplate.AssetID
                );
                SceneObjectCharacter role = bodyAsset.GetComponent<SceneObjectCharacter>();
                // Characters are always initialised with a count of 1.
                role.InitData(ident, itemTemplateId, 1, data);
                role.gameObject.SetActive(true);
                // AI roles take their name from the NPC name property, and players from the role
                // name property. The name must be set before the name lookup below is written.
                if (role.IsAI)
                {
                    role.RoleName = data.QueryPropString(NConst.Property.NpcName);
                }
                else
                {
                    role.RoleName = data.QueryPropString(NConst.RoleProperty.Name);
                }

                role.OnLocation(
                    new Vector3(data.GetPosiX(), data.GetPosiY(), data.GetPosiZ()),
                    Quaternion.Euler(0, Helper.RadianToAngle(data.GetOrient()), 0)
                );
                inst.m_dictCharacters[ident] = role;
                inst.m_dictCharactersByName[role.RoleName] = role;
                foreach (Collider coll in role.Colliders)
                {
                    inst.m_dictColliderToMember[coll] = role;
                }

                // The local role becomes m_Target and gets its own bullet and movement layers.
                if (role.IsLocalRole)
                {
                    inst.m_Target = role;
                    Helper.SetLayer(role.transform, Helper.LayerLocalRoleBullet, true);
                    Helper.SetLayer(role.transform, Helper.LayerLocalRoleMove, false);
                }
                sceneObj = role;

                // Only remote roles go to the FPS engine, as real or AI characters according to
                // IsAI.
                if (!role.IsLocalRole)
                {
                    if (!role.IsAI)
                    {
                        BattleWorldEngine.AddFPSRealCharacter(role);
                    }
                    else
                    {
                       BattleWorldEngine.AddFPSAICharacter(role);
                    }

                }

                // Runs after registration, so a team member whose name is already known can be
                // found.
                inst.OnRoleCreated(role, data);
            }
                // final plane
            else if (itemTemplate.ItemType == 9)
            {
                //final plane
                if (AssetID.FinalAirPlane == itemTemplate.AssetID)
                {
                    inst.FinalPlaneIdent = ident;
                    return null;
                }
            }
            else
            { 
                if (itemTemplate.AssetID == AssetID.SupplyBox)
                {
                    // A supply box id that already exists is skipped and returns null.
                    // AddSupplyBox may already have created it.
                    if (inst.m_dictObjects.ContainsKey(ident))
                    {//空投箱已经存在
                        return null;
                    }
                }


                // prop
                SceneObjectInteractive prop = null;
                if (itemTemplate.AssetID == AssetID.SupplyBox)
                {
                    LogManager.LogWarningFormat("SupplyBox??? ===> " + ident);
                    AssetManager.AssetObject propAsset = AssetManager.ApplyAsset(
                    EAssetUsage.BattleScene,
                    itemTemplate.AssetID
                );
                    prop = propAsset.GetComponent<SceneObjectSupplyBox>();
                    prop.InitData(ident, itemTemplateId, 1, data);
                    // The box is placed at the server's x and z but at a fixed height of 600
                    // instead of the server's y.
                    Helper.Vector3Temp = new Vector3(data.GetPosiX(), 600, data.GetPosiZ());
                    prop.transform.position = Helper.Vector3Temp;
                    prop.gameObject.SetActive(true);
                    // A non-zero move speed means the box is still falling. It is hurled, and the
                    // UI is given its x/z. Otherwise it is reset at that position.
                    if (data.GetMoveSpeed() != 0)
                    {
                        (prop as SceneObjectSupplyBox).HurlSupplyBox(Helper.Vector3Temp, data.GetMoveSpeed());
                        NEventSystem.UI.Trigger(EventKeyUI.HurlSupplyBox, prop, new Vector2(Helper.Vector3Temp.x, Helper.Vector3Temp.z));
                    }
                    else
                    {
                        (prop as SceneObjectSupplyBox).ResetSupplyBoxAttr(Helper.Vector3Temp);
                    }
                }else if(itemTemplate.AssetID == Helper.DeathBox){
                    AssetManager.AssetObject propAsset = AssetManager.ApplyAsset(
                    EAssetUsage.BattleScene,
                    itemTemplate.AssetID
                );
                    prop = propAsset.GetComponent<SceneObjectDeathBox>();
                     // The death box count is taken straight from the Amount property, and its
                     // source from the NPC name property.
                     WelvoLor.Var amonut = data.QueryProp(NConst.Property.Amount);
                    WelvoLor.Var sourceName =data.QueryProp(NConst.Property.NpcName);
                    int propDataAmount = amonut.GetInt();
                    prop.InitData(ident, itemTemplateId, propDataAmount, data);
                    prop.source = sourceName.GetString();
                    prop.transform.parent = propsContainer;
                    prop.gameObject.SetActive(true);
                    prop.transform.position = new Vector3(data.GetPosiX(), data.GetPosiY(), data.GetPosiZ());
                    prop.transform.rotation = Quaternion.Euler(0, Helper.RadianToAngle(data.GetOrient()), 0);
                    (prop as SceneObjectDeathBox).SetDeathBoxPosition();
                    inst.m_dictSceneItems[ident] = prop;
                    LogManager.LogWarningFormat("CreateDeath : "  + ident);
                }
                else
                {
                    AssetManager.AssetObject propAsset = AssetManager.ApplyAsset(
                    EAssetUsage.BattleScene,
                    itemTemplate.AssetID
                );
                    prop = propAsset.GetComponent<SceneObjectInteractive>();
                WelvoLor.Var obj = data.QueryProp(NConst.Property.Amount);
                int propDataAmount = obj.GetInt();
                // A zero amount is raised to 1, so 0 becomes 1 while 5 stays 5.
                if (propDataAmount == 0)
                {
                    propDataAmount = 1;
                }
                prop.InitData(ident, itemTemplateId, propDataAmount, data);

                prop.transform.parent = propsContainer;
                prop.gameObject.SetActive(true);
                prop.transform.position = new Vector3(data.GetPosiX(), data.GetPosiY(), data.GetPosiZ());
                prop.transform.rotation = Quaternion.Euler(0, Helper.RadianToAngle(data.GetOrient()), 0);
                inst.m_dictSceneItems[ident] = prop;
                }
                sceneObj = prop;
            }

            // shared
            if (sceneObj != null)
            {
                // Results that are null are never registered: duplicate supply boxes and type 9
                // templates.
                inst.m_dictObjects[ident] = sceneObj;
            }

            return sceneObj;
        }

        /// <summary>
        /// Spawns the final plane with a zero id. It is kept in FinalPlane but not in the id
        /// lookups.
        /// </summary>
        static public void AddFinalPlane(Vector3 posFrom, Vector3 posTo, long startServerTimestamp, float speed)
        {
            // The start time is in seconds and the server clock is in milliseconds. For example,
            // 1,000,500 ms minus 1000 s × 1000 gives 0.5 s.
            float diff = (TimeManager.ServerMiliSecondTimestamp - startServerTimestamp * 1000) / 1000f;

            SceneObjectFinalPlane plane = AssetManager.ApplyAsset(
                EAssetUsage.BattleScene,
                AssetID.FinalAirPlane
                ).GetComponent<SceneObjectFinalPlane>();
            inst.FinalPlane = plane;

            plane.InitData(ObjectID.zero, AssetID.FinalAirPlane, 1);
            plane.gameObject.SetActive(true);


            plane.transform.position = posFrom;
            Vector3 forward = (posTo - posFrom).normalized;
            plane.transform.rotation = Quaternion.LookRotation(forward);

            // The first target is one speed-length along the route. From (0,500,0) toward
            // (100,500,0) at speed 50, the target is (50,500,0).
            plane.TakeOff(posFrom + forward * speed, speed);

            OnPlaneTakeOff(plane);
        }

        /// <summary>
        /// The args hold the plane id at index 2, the start position at 3–5, the target at 6–8 and
        /// the speed at 9. The plane is registered locally and also handed to the game client as a
        /// scene object.
        /// </summary>
        static public void AddSupplyPlane(VarList args)
        {
            ObjectID identPlanet = args.GetObject(2);

            int assetId = AssetID.SupplyPlane;
            SceneObjectSupplyPlane plane = AssetManager.ApplyAsset(
                EAssetUsage.BattleScene,
                assetId
                ).GetComponent<SceneObjectSupplyPlane>();

            plane.InitData(identPlanet, assetId, 1);
            plane.gameObject.SetActive(true);

            Helper.Vector3Temp.x = args.GetFloat(3);
            Helper.Vector3Temp.y = args.GetFloat(4);
            Helper.Vector3Temp.z = args.GetFloat(5);
            plane.transform.position = Helper.Vector3Temp;
            Helper.Vector3Temp.x = args.GetFloat(6);
            Helper.Vector3Temp.y = args.GetFloat(7);
            Helper.Vector3Temp.z = args.GetFloat(8);
            plane.TakeOff(Helper.Vector3Temp, args.GetFloat(9));

            NEventSystem.UI.Trigger(EventKeyUI.TakeOffSupplyPlane);

            inst.m_dictObjects[identPlanet] = plane;

            NetworkManager.GameClient.AddSceneObj(args, assetId);
        }

        static public void AddSupplyBox(VarList args)
        {
            ObjectID identBox = args.GetObject(2);

            // Skips a box that AddSceneObject or an earlier call has already created.
            if (inst.m_dictObjects.ContainsKey(identBox))
            {//空投箱已经存在
                return;
            }
            int assetId = AssetID.SupplyBox;
            SceneObjectSupplyBox box = AssetManager.ApplyAsset(
                EAssetUsage.BattleScene,
                assetId
                ).GetComponent<SceneObjectSupplyBox>();

            box.InitData(identBox, assetId, 1);
            box.gameObject.SetActive(true);

            Helper.Vector3Temp.x = args.GetFloat(3);
            Helper.Vector3Temp.y = args.GetFloat(4);
            Helper.Vector3Temp.z = args.GetFloat(5);
            box.transform.position = Helper.Vector3Temp;
            Helper.Vector3Temp.x = args.GetFloat(6);
            Helper.Vector3Temp.y = args.GetFloat(7);
            Helper.Vector3Temp.z = args.GetFloat(8);
            box.HurlSupplyBox(Helper.Vector3Temp, args.GetFloat(9));

            inst.m_dictObjects[identBox] = box;

            NetworkManager.GameClient.AddSceneObj(args, assetId);

            LogManager.LogWarningFormat("Now_SupplyBox ===> " +identBox);
           
            // Vector3Temp still holds the target position from indices 6–8, so the UI gets the
            // landing x/z.
            NEventSystem.UI.Trigger(EventKeyUI.HurlSupplyBox, box, new Vector2(Helper.Vector3Temp.x, Helper.Vector3Temp.z));
        }
       
        /// <summary>
        /// Door states are keyed by door position. A position that was never set reads as Close.
        /// </summary>
        Dictionary<Vector3, SceneObjectDoor.DoorState> doorState = new Dictionary<Vector3, SceneObjectDoor.DoorState>();
        public SceneObjectDoor.DoorState GetDoorState(Vector3 id)
        {
            SceneObjectDoor.DoorState state ;
            if (doorState.TryGetValue(id, out state))
            {
                return state;
            }
            return SceneObjectDoor.DoorState.Close;
        }
        public void SetDoorState(Vector3 id,SceneObjectDoor.DoorState state)
        {
            doorState[id] = state;
        }


        #region cal teammates
        /// <summary>
        /// Set in OnRoleCreated when the local role spawns.
        /// </summary>
        public static string LocalPlayerName{ get; private set; }

        /// <summary>
        /// Team member names in the order the record rows were added.
        /// </summary>
        List<string> m_TeamMemberNames = new List<string>(4);
        /// <summary>
        /// Team members by name, matched by m_dictTeamMemberNames from id back to name.
        /// IsTeamMember relies on that second map.
        /// </summary>
        Dictionary<string, MemberData> m_dictTeamMember = new Dictionary<string, MemberData>(4);
        Dictionary<ObjectID, string> m_dictTeamMemberNames = new Dictionary<ObjectID, string>(4);

        void AddMember(int index, SceneObjectCharacter role, IGameSceneObj data)
        {
            // Records the member in both directions and gives the role to BattleInfo.
            m_dictTeamMember[role.RoleName] = new MemberData() { Ident = role.Ident, };
            m_dictTeamMemberNames[role.Ident] = role.RoleName;

            BattleInfo.InitMemberCharacter(role.RoleName, role);
        }

        void RemoveMember(string name)
        {
            if (m_dictTeamMember.ContainsKey(name))
            {
                MemberData data = m_dictTeamMember[name];
                m_dictTeamMemberNames.Remove(data.Ident);
                m_dictTeamMember.Remove(name);
            }

            // BattleInfo is told to remove the name even if the member never spawned and so was
            // never in the maps.
            BattleInfo.RemoveMember(name);
        }

        void OnRoleCreated(SceneObjectCharacter role, IGameSceneObj data)
        {
            if (role.IsLocalRole)
            {
                LocalPlayerName = role.RoleName;
            }

            // Only roles whose names already came from the team record become members. Roles that
            // spawn before the record is read are picked up by OnRoleRecordAddRow.
            int index = m_TeamMemberNames.IndexOf(role.RoleName);
            if (index != -1)
            {
                AddMember(index, role, data);
            }
        }

        void OnRoleRemoved(SceneObjectCharacter role)
        {
            // The member is only marked as left. The team maps keep the entry until the record row
            // goes away.
            if (m_TeamMemberNames.Contains(role.RoleName))
            {
                BattleInfo.RefreshMemberState(role.RoleName, MemberLiveState.Leave);
            }
        }

        /// <summary>
        /// Handles only "scene_team_rec" rows on the local role. A null role also stops here,
        /// through Unity's object bool check.
        /// </summary>
        static public void OnRoleRecordAddRow(SceneObjectCharacter role, IGameSceneObj data, string record, int nRow, int nRows)
        {
            if (record == "scene_team_rec")
            {
                if (!role || !role.IsLocalRole )
                {
                    return;
                }
                // New rows run from nRow to nRow + nRows − 1, so nRow 0 with nRows 3 reads rows 0,
                // 1 and 2.
                for (int i = nRow; i < nRow + nRows; i++)
                {
                    string name = data.QueryRecordString("scene_team_rec", i, 0);
                    inst.m_TeamMemberNames.Add(name);
                    LogManager.LogDebugFormat("OnRoleRecordAddRow {0}", name);
                    BattleInfo.AddMember(i, name, role.RoleName == name);
                    // Row 0 triggers the voice channel join at most once, while m_InitYMTalk is
                    // set. The channel is named after the first member and is skipped in single
                    // mode or when already joined.
                    if (i == 0 &&  YMTalkManager.m_InitYMTalk)
                    {
						YMTalkManager.m_InitYMTalk = false;

						if (BattleInfo.BattleMode != EBattleMode.Single && !YMTalkManager.m_ymRealTimeSpeech.IsJoin )
						{
							YMTalkManager.m_ymRealTimeSpeech.strChannelName = name;
							UnityEngine.Debug.LogWarning("strChannelName : " + name);
							YMTalkManager.YMVoiceJoinChannel(name, null);
						}
					}
                }
                // A second pass links names that are not yet members to roles that are already
                // spawned. ignoreError keeps members who have not spawned yet out of the error
                // log.
                for (int i = 0; i < inst.m_TeamMemberNames.Count; i++)
                {
                    string name = inst.m_TeamMemberNames[i];
                    if (inst.m_dictTeamMember.ContainsKey(name))
                    {
                        continue;
                    }
                    SceneObjectCharacter other; IGameSceneObj otherData;
                    if (GetCharacterByRoleName(
                        name,
                        out other, out otherData, true))
                    {
                        inst.AddMember(i, other, otherData);
                    }
                }
            }
        }

        static public void OnRoleRecordRemoveRow(SceneObjectCharacter role, IGameSceneObj data, string record)
        {
            if (record == "scene_team_rec")
            {
                if (!role.IsLocalRole)
                {
                    return;
                }
                // Looks for the first stored name that no longer has a record row. The break after
                // RemoveAt removes at most one name per call and stops the loop from using shifted
                // indices.
                for (int i = 0; i < inst.m_TeamMemberNames.Count; i++)
                {
                    string name = inst.m_TeamMemberNames[i];
                    int nRow = data.FindRecordRow(
                        "scene_team_rec",
                        0,
                        new Var((int)VarType.String, name),
                        0);
                    if (nRow == -1)
                    {
                        inst.m_TeamMemberNames.RemoveAt(i);
                        inst.RemoveMember(name);
                        break;
                    }
                }
            }
        }
        
        public static bool IsTeamMember(ObjectID ident)
        {
            // Checks by id through the map filled in AddMember.
            return inst.m_dictTeamMemberNames.ContainsKey(ident);
        }
        #endregion
    }
    /// <summary>
    /// Holds the id of a team member, stored under the member's name.
    /// </summary>
    public class MemberData
    {
        public ObjectID Ident;
    }
}
