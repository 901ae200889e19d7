/*
 * Holds the client-side state of one battle in a single static instance. This covers the team
 * roster keyed by member name, interactive items and boxes in pickup range, local HP and its
 * pending recovery preview, kill and alive counts, and the data for the safe and danger circles.
 * Nearly every static member dereferences `inst`, so CreateInst must run before them; ReleaseInst
 * nulls it, and Init then resets the circles, bomb count, killer and reload flag. Bag, equipment,
 * ammo and attachment data are not cached here but re-read on each call from the game client's
 * item and equip views and from scene-object records. Changes are announced through
 * NEventSystem.UI events, and some actions send team or weapon requests through NNetLogic.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using WelvoLor;
using WelvoLor.Interface;
using static NConst;
using NConfig;
using static NConfig.Item;
using static NConfig.Item.Types;
using NFramework;
using NUIInternal;
using DG.Tweening;

namespace NBattle
{
    /// <summary>
    /// Static facade over one instance; the public static members route through `inst`, and a few
    /// fields are exposed directly as public dictionaries or statics.
    /// </summary>
    public class BattleInfo
    {
        /// <summary>
        /// Null until CreateInst and again after ReleaseInst; accessors do not check it, so any
        /// static call in that window throws NullReferenceException.
        /// </summary>
        private static BattleInfo _inst = null;

        /// <summary>
        /// Set by CreateInst and reset to Invalid by ReleaseInst; AddMember reads it to skip the
        /// ready-done request in Single mode.
        /// </summary>
        public static EBattleMode BattleMode{ get; private set; }

        public static BattleInfo inst
        {
            get
            {
                return _inst;
            }
        }

        /// <summary>
        /// Keyed by member name; AddMember ignores a name that is already present, so the first
        /// entry for a name is kept.
        /// </summary>
        private Dictionary<string, BattleTeamItemData> m_teamDataDic = new Dictionary<string, BattleTeamItemData>();
        /// <summary>
        /// Set when AddMember sees a local-role member and cleared when RemoveMember removes it;
        /// NearPickupItem, LeavePickupItem and RefreshMemberState dereference it without a null
        /// check.
        /// </summary>
        private BattleTeamItemData m_localPlayerMember;
        /// <summary>
        /// The member whose HP drives the local blood bar: RefreshMemberHp forwards that member's
        /// HP to HPchange.
        /// </summary>
        private BattleTeamItemData m_watchPlayerMember;
        public static BattleTeamItemData WatchPlayerMember
        {
            get
            {
                return inst.m_watchPlayerMember;
            }
        }

        public Action<int> onRemoveWeaponGun;
        public Action<int, int> onAddAttachment;
        public Action<int, int> onRemoveAttachment;

        /// <summary>
        /// Pickup candidates keyed by Ident, filled by NearPickupItem and emptied by
        /// LeavePickupItem, RemoveInteractiveItem and RemoveAll.
        /// </summary>
        public Dictionary<ObjectID, SceneObjectInteractive> m_InteractiveItem = new Dictionary<ObjectID, SceneObjectInteractive>();
        /// <summary>
        /// Boxes in range, kept apart from items; RemoveAll does not clear this map.
        /// </summary>
        public Dictionary<ObjectID, SceneObjectInteractive> m_InteractiveBox = new Dictionary<ObjectID, SceneObjectInteractive>();
        /// <summary>
        /// Local cache keyed by equip position, written by the CurWeaponBullet setter,
        /// RemoveExpansion and ArmorChange; EquipData hands out the same dictionary, so callers can
        /// change it directly.
        /// </summary>
        private Dictionary<EEquipPos, int> m_equipData = new Dictionary<EEquipPos, int>();
        /// <summary>
        /// Only read by the CurWeaponBullet setter; it is separate from CurWeaponIndex, which is
        /// read from the server property each time.
        /// </summary>
        private EEquipPos m_curWeaponIndex = EEquipPos.EQUIP_TYPE_COL_WEAPON;
        /// <summary>
        /// Pending HP shown ahead of the real value during recovery; the RecoveryHP setter keeps HP
        /// plus this at or below 100.
        /// </summary>
        private int m_recoveryHP;
        /// <summary>
        /// Kept within 0 to 100 by the HP setter.
        /// </summary>
        private int m_hp = 100;
        /// <summary>
        /// Template of the last consumable passed to ReadyToRecovery; a repeat call with the same
        /// ID skips restarting the timer, and the parameterless overload reuses it.
        /// </summary>
        public static int RecoveryitemtemplateID;
        public static float RecoveryTime;
        public static float HPTime;
        public static float RecoveryHPTime;
        public static int TotalCapacity = 20;
        private int m_AliveNum;
        private int m_killNum;
        private ObjectID m_killerID = ObjectID.zero;
        private CircleData m_dangerCircle = new CircleData();
        private CircleData m_securityCircle = new CircleData();
        /// <summary>
        /// Set by LockTag and cleared by its 0.5 second timer.
        /// </summary>
        private bool tagLock;
        /// <summary>
        /// Both timestamps are set by NextsecurityCircle and are zero after InitCircle.
        /// </summary>
        private long m_CircleStartTimestamp;
        private long m_CircleEndTimestamp;
        private int m_BombTimes;
        public static long BattleStartTimeLeft = 0;
        

        public BattleInfo()
        {

        }

        /// <summary>
        /// Must follow CreateInst; it leaves the team roster and the interactive maps untouched.
        /// </summary>
        public static void Init()
        {
            inst.InitCircle();
            inst.m_BombTimes = 0;
            inst.m_killerID = ObjectID.zero;
            isReload = false;
        }

        public static void Start()
        {
        }

        /// <summary>
        /// Replaces any existing instance, so all previous roster, pickup and HP state is
        /// discarded.
        /// </summary>
        public static void CreateInst(EBattleMode mode)
        {
            _inst = new BattleInfo();
            BattleMode = mode;
        }

        public static void ReleaseInst()
        {
            _inst = null;
            BattleMode = EBattleMode.Invalid;
        }

        /// <summary>
        /// Sets the watched member; passing null stops RefreshMemberHp from forwarding HP to the
        /// local bar.
        /// </summary>
        public static void WatchMember(BattleTeamItemData member)
        {
            inst.m_watchPlayerMember = member;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made by the caller affect the
        /// roster.
        /// </summary>
        public static Dictionary<string, BattleTeamItemData> GetAllMembers()
        {
            return inst.m_teamDataDic;
        }

        public static Dictionary<ObjectID, SceneObjectInteractive> GetInteractiveItems()
        {
            return inst.m_InteractiveItem;
        }

        public static Dictionary<ObjectID, SceneObjectInteractive> GetInteractiveBoxs()
        {
            return inst.m_InteractiveBox;
        }

        /// <summary>
        /// Builds a new list on each call by reading the ident list from the item view and
        /// resolving each ident; an empty list comes back when the view is not available.
        /// </summary>
        public static List<IGameViewObj> GetBagItems()
        {
            List<IGameViewObj> items = new List<IGameViewObj>();
            IGameView itemView = NetworkManager.GameClient.GetView(NConst.ViewTypeItem);
            if(itemView == null)
            {
                return items;
            }
            VarList itemList = VarList.Alloc();
            itemView.GetViewObjList(ref itemList);
            // Each ident is resolved in order and added as returned, without filtering.
            for(int i = 0; i < itemList.GetCount(); i++)
            {
                IGameViewObj item = itemView.GetViewObjByIdent(itemList.GetString(i));
                items.Add(item);        
            }
            return items;
        }

        /// <summary>
        /// Counts item entries, not their stack sizes: two stacks of 30 ammo count as 2. Returns 0
        /// when the item view is missing.
        /// </summary>
        public static int UsedCapacity
        {
            get
            {
                IGameView itemView = NetworkManager.GameClient.GetView(NConst.ViewTypeItem);
                if(itemView == null)
                {
                    return 0;
                }
                VarList itemList = VarList.Alloc();
                itemView.GetViewObjList(ref itemList);
                return itemList.GetCount();
            }
        }

        /// <summary>
        /// Builds a fresh map by casting the ints 0 to 5 to EEquipPos and querying the equip view
        /// for each one; empty slots map to 0. Each call rescans the equip view once per slot.
        /// </summary>
        public static Dictionary<EEquipPos, int> EquipList
        {
            get
            {
                Dictionary<EEquipPos, int> list = new Dictionary<EEquipPos, int>();
                for(int i = 0; i < (int)equipIndex.Count;i++)
                {
                    EEquipPos index = (EEquipPos)i;
                    list.Add(index, GetEquipTemplateID(index));
                }
                return list;
            }
        }

        /// <summary>
        /// Count serves only as the loop bound in EquipList.
        /// </summary>
        public enum equipIndex
        {
            OneWeapon,
            TwoWeapon,
            Pistol,
            MelleeWeapon,
            BulletproofVests,
            Helmet,
            Count,
        }

        public static Dictionary<EEquipPos, int> EquipData
        {
            get
            {
                return inst.m_equipData;
            }
        }
        
        /// <summary>
        /// Reads UseWeaponPos on the local player scene object. A value of 0 maps to
        /// EQUIP_TYPE_COL_WEAPON; any other value is shifted down by one, the same +1 offset
        /// GetEquip uses for BindWeaponPos. For example, a property of 3 yields (EEquipPos)2.
        /// </summary>
        public static EEquipPos CurWeaponIndex
        {
            get
            {
                int index = NetworkManager.GameClient.GetSceneObj(SceneObjectManager.LocalPlayerIdent.ToString()).QueryPropInt(NConst.RoleProperty.UseWeaponPos);
                if(index == 0)
                {
                    return EEquipPos.EQUIP_TYPE_COL_WEAPON;
                }
                return (EEquipPos)(index-1);
            }    
        }
        
        /// <summary>
        /// The getter reads AmmoNum from the equipped weapon in the equip view. The setter writes
        /// only to the cached EquipData at m_curWeaponIndex, so the getter does not return what the
        /// setter stored.
        /// </summary>
        public static int CurWeaponBullet
        {
            get
            {
                return GetWeaponAmmoNum(CurWeaponIndex);
            }
            set
            {
                EquipData[inst.m_curWeaponIndex] = value;
            }
        }

        public static bool isReload
        {
            get;
            private set;
        }

        /// <summary>
        /// Looks up the current gun's config, then counts its ammunition in the bag. When none is
        /// left, it returns without starting the timer or setting isReload. Otherwise it starts the
        /// UI timer and marks the reload as in progress.
        /// </summary>
        public static void Reload(float reloadtime)
        {
            StGunWeapon gm = ItemReader.GunWeapon[CurWeaponItemTemplateID];
            int remainNum = GetItemCount(gm.Ammunition);
            if(remainNum == 0)
            {
                return;
            }
            UI_timer.startTime(reloadtime, null);
            isReload = true;
        }

        /// <summary>
        /// Stops the UI timer and clears the flag; ReloadDone only clears the flag.
        /// </summary>
        public static void Reloadcancel()
        {
            UI_timer.stopTime();
            isReload = false;
        }

        public static void ReloadDone()
        {
            isReload = false;
        }

        /// <summary>
        /// Uses the cached ammo count for the slot in EquipData. If it exceeds the gun's Attrs[6],
        /// the surplus goes back to the bag through AddItem and the cache is capped: with 40 cached
        /// and Attrs[6] at 30, it adds 10 ammo and stores 30. Then it raises BulletNumChange with
        /// the server-side current ammo.
        /// </summary>
        private void RemoveExpansion(int attachmentID, int weaponindex)
        {
            StGunWeapon gm = ItemReader.GunWeapon[GetEquipTemplateID((EEquipPos)weaponindex)];
            int adddNum = EquipData[(EEquipPos)weaponindex] - gm.Attrs[6];
            if (adddNum > 0)
            {
                AddItem(gm.Ammunition, adddNum);
                EquipData[(EEquipPos)weaponindex] = gm.Attrs[6];
            }

            NEventSystem.UI.Trigger(EventKeyUI.BulletNumChange, new object[] { CurWeaponBullet });
        }

        public static int CurWeaponItemTemplateID
        {
            get
            {
                return GetEquipTemplateID(CurWeaponIndex);
            }
        }
        
        /// <summary>
        /// Does nothing while the local member is dead, and needs that member to exist. Items and
        /// boxes are de-duplicated by Ident, so AddPickUpItem fires once per entry. Doors are not
        /// stored, so the event fires on every call for them.
        /// </summary>
        public static void NearPickupItem(SceneObjectInteractive sceneObjectInteractive)
        {
            if(inst.m_localPlayerMember.IsDead)
            {
                return;
            }
            switch(sceneObjectInteractive.InteractiveType)
            {
                case InteractiveType.Item:
                    if(!inst.m_InteractiveItem.ContainsKey(sceneObjectInteractive.Ident))
                    {
                        inst.m_InteractiveItem.Add(sceneObjectInteractive.Ident, sceneObjectInteractive);
                        NEventSystem.UI.Trigger(EventKeyUI.AddPickUpItem, new object[] { sceneObjectInteractive});
                    }
                    break;
                case InteractiveType.Box:
                    if(!inst.m_InteractiveBox.ContainsKey(sceneObjectInteractive.Ident))
                    {
                        inst.m_InteractiveBox.Add(sceneObjectInteractive.Ident, sceneObjectInteractive);
                        NEventSystem.UI.Trigger(EventKeyUI.AddPickUpItem, new object[] { sceneObjectInteractive });
                    }
                    break;
                case InteractiveType.Door:
                    NEventSystem.UI.Trigger(EventKeyUI.AddPickUpItem, new object[] { sceneObjectInteractive});
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// DelPickupItem fires for every type, including doors and entries that were never stored;
        /// only items and boxes are removed from the maps.
        /// </summary>
        public static void LeavePickupItem(SceneObjectInteractive sceneObjectInteractive)
        {
            if(inst.m_localPlayerMember.IsDead)
            {
                return;
            }
            switch(sceneObjectInteractive.InteractiveType)
            {
                case InteractiveType.Item:
                    if(inst.m_InteractiveItem.ContainsKey(sceneObjectInteractive.Ident))
                    {
                        inst.m_InteractiveItem.Remove(sceneObjectInteractive.Ident);
                    }
                    break;
                case InteractiveType.Box:
                    if(inst.m_InteractiveBox.ContainsKey(sceneObjectInteractive.Ident))
                    {
                        inst.m_InteractiveBox.Remove(sceneObjectInteractive.Ident);
                    }
                    break;
                case InteractiveType.Door:
                    break;
                default:
                    break;
            }
            NEventSystem.UI.Trigger(EventKeyUI.DelPickupItem, new object[] { sceneObjectInteractive.Ident });
        }

        /// <summary>
        /// Only raises the AddItem UI event; the bag itself is not touched here.
        /// </summary>
        public static void AddItem(int templateID, int count)
        {
            NEventSystem.UI.Trigger(EventKeyUI.AddItem, new object[] { templateID, count });
        }

        /// <summary>
        /// Sums Num over every bag stack with this template: stacks of 30 and 15 give 45. Returns 0
        /// when no stack matches or the item view is missing.
        /// </summary>
        public static int GetItemCount(int itemTemplateID)
        {
            int num = 0;
            List<IGameViewObj> allitemList = GetBagItems();
            
            for (int i = 0; i < allitemList.Count; i++)
            {

                IGameViewObj item = allitemList[i];
                if(item.TemplateID() == itemTemplateID)
                {
                    num += item.Num();
                }
                
            }
            return num;
        }

        /// <summary>
        /// Returns the first matching stack in bag order, or null when none matches.
        /// </summary>
        public static IGameViewObj GetGameViewObj(int itemTemplateID)
        {
            IGameViewObj obj = null;
            List<IGameViewObj> allitemList = GetBagItems();

            for (int i = 0; i < allitemList.Count; i++)
            {

                IGameViewObj item = allitemList[i];
                if (item.TemplateID() == itemTemplateID)
                {
                    obj = item;
                    return obj;
                }

            }
            return obj;
        }

        /// <summary>
        /// Returns the first alive member in dictionary enumeration order, which is not necessarily
        /// team-index order; null when no one is alive.
        /// </summary>
        public static BattleTeamItemData GetFirstAliveMember()
        {
            foreach(KeyValuePair<string, BattleTeamItemData> kv in inst.m_teamDataDic)
            {
                if(kv.Value.IsAlive)
                {
                    return kv.Value;
                }
            }
            return null;
        }

        public static bool HasMemberAlive()
        {
            foreach(KeyValuePair<string, BattleTeamItemData> kv in inst.m_teamDataDic)
            {
                if(kv.Value.IsAlive)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool HasMemberDying()
        {
            foreach (KeyValuePair<string, BattleTeamItemData> kv in inst.m_teamDataDic)
            {
                if(kv.Value.IsDying)
                {
                    return true;
                }
            }
            return false;
        }

        public static BattleTeamItemData LocalPlayerMember
        {
            get
            {
                return inst.m_localPlayerMember;
            }
        }

        /// <summary>
        /// Returns false when no local member has been added.
        /// </summary>
        public static bool IsLocalPlayerName(string name)
        {
            return inst.m_localPlayerMember != null ? inst.m_localPlayerMember.memberName == name : false;
        }

        public static int TeamMemberCount
        {
            get
            {
                return inst.m_teamDataDic.Count;
            }
        }

        public static bool IsMember(string name)
        {
            return inst.m_teamDataDic.ContainsKey(name);
        }

        /// <summary>
        /// The callback runs inside a foreach over the roster, so adding or removing members from
        /// it throws InvalidOperationException.
        /// </summary>
        public static void WalkTeamMember(Callback<BattleTeamItemData> callback, bool exceptLocalPlayer)
        {
            foreach(KeyValuePair<string, BattleTeamItemData> kv in inst.m_teamDataDic)
            {
                if(exceptLocalPlayer && kv.Value.IsLocalPlayer)
                {
                    continue;
                }
                callback(kv.Value);
            }
        }

        /// <summary>
        /// A name already present is ignored, along with its index and role. For a new local-role
        /// member, it records the member, announces it, and outside Single mode requests
        /// ready-done. AddTeamMemberList fires only when a member was actually added.
        /// </summary>
        public static void AddMember(int index, string name, bool isLocalRole)
        {
            BattleTeamItemData pData = null;
            if(!inst.m_teamDataDic.ContainsKey(name))
            {
                pData = new BattleTeamItemData(index, name, isLocalRole);
                inst.m_teamDataDic[name] = pData;
                if(pData.IsLocalPlayer)
                {
                    inst.m_localPlayerMember = pData;
                    NEventSystem.UI.Trigger(EventKeyUI.TeamLocalPlayerMember, new object[]{ pData });
                    if(BattleInfo.BattleMode != EBattleMode.Single)
                    {
                        NNetLogic.MsgTeam.RequestOurMemberReadyDone();
                    }
                }
                NEventSystem.UI.Trigger(EventKeyUI.AddTeamMemberList);
            }
        }

        /// <summary>
        /// Unknown names are ignored. After removal, every member whose index is greater than the
        /// removed one calls MoveFrontIndex, so removing index 1 from 0, 1, 2 moves only the member
        /// at 2. The local-member reference is cleared when the removed member was local.
        /// </summary>
        public static void RemoveMember(string name)
        {
            if (!inst.m_teamDataDic.ContainsKey(name))
            {
                return;
            }
            BattleTeamItemData pRemove = null;
            pRemove = inst.m_teamDataDic[name];
            inst.m_teamDataDic.Remove(name);
            if(pRemove.IsLocalPlayer)
            {
                inst.m_localPlayerMember = null;
            }
            foreach(KeyValuePair<string, BattleTeamItemData> kv in inst.m_teamDataDic)
            {
                BattleTeamItemData pData = kv.Value;
                if(pData.index > pRemove.index)
                {
                    pData.MoveFrontIndex();
                }
            }
            NEventSystem.UI.Trigger(EventKeyUI.AddTeamMemberList);
        }

        /// <summary>
        /// Uses the indexer, so an unregistered name throws KeyNotFoundException.
        /// </summary>
        public static void InitMemberCharacter(string RoleName, SceneObjectCharacter role)
        {
            BattleTeamItemData pData = inst.m_teamDataDic[RoleName];
            pData.UpdateCharacter(role);
            NEventSystem.UI.Trigger(EventKeyUI.TeamMemberInit, new object[] { RoleName });
        }

        public static void UpdateMember()
        {
            foreach(KeyValuePair<string, BattleTeamItemData> kv in inst.m_teamDataDic)
            {
                kv.Value.Update();
            }
        }

        public static void RefreshMemberSpeekSign(string name, bool isSpeek)
        {
            if(inst.m_teamDataDic.ContainsKey(name))
            {
                inst.m_teamDataDic[name].isSpeeking = isSpeek;
                NEventSystem.UI.Trigger(EventKeyUI.MemberStateChange, new object[] { MemberNotifyUIState.UI_Voice, name, isSpeek});
            }
        }

        public static void RefreshMemberFlyState(string name, FlyState state)
        {
            if (inst.m_teamDataDic.ContainsKey(name))
            {
                inst.m_teamDataDic[name].memberJump = state;
                NEventSystem.UI.Trigger(EventKeyUI.MemberStateChange, new object[] { MemberNotifyUIState.UI_FlyState, name });
            }
        }

        /// <summary>
        /// Unknown names are ignored. For the watched member, HPchange runs before hp is stored, so
        /// it compares the new value with the previous local HP.
        /// </summary>
        public static void RefreshMemberHp(string name, int hp, RefreshBloodBarType bloodType)
        {
            if(inst.m_teamDataDic.ContainsKey(name))
            {
                if (BattleInfo.inst.m_watchPlayerMember != null && BattleInfo.inst.m_watchPlayerMember.memberName == name)
                {
                    HPchange(hp);
                }
                inst.m_teamDataDic[name].hp = hp;
                inst.m_teamDataDic[name].bloodType = bloodType;
                NEventSystem.UI.Trigger(EventKeyUI.MemberStateChange, new object[] { MemberNotifyUIState.UI_Hp, name });
            }
        }

        /// <summary>
        /// Sent as the first argument of RefreshBlood events: reduce from ReduceHP, readyToRecovery
        /// from ReadyToRecovery, RecoveryInterruption from RecoveryInterruption, and Recovery or
        /// ContinuedRecovery from StartRecoveryHP.
        /// </summary>
        public enum RefreshBloodBarType
        {
            reduce,
            readyToRecovery,
            RecoveryInterruption,
            Recovery,
            ContinuedRecovery,
        }

        /// <summary>
        /// Applies the new state and forces hp to 0 for a dead member. While the local member is
        /// alive, a dying teammate is added to the local character's dying list and any other state
        /// removes it. If the watched member died and someone is still alive, WatchFight is raised.
        /// Requires the local member to be set.
        /// </summary>
        public static void RefreshMemberState(string name, MemberLiveState state)
        {
            if(inst.m_teamDataDic.ContainsKey(name))
            {
                BattleTeamItemData pData = inst.m_teamDataDic[name];
                pData.UpdateMemberState(state);
                if(pData.IsDead)
                {
                    inst.m_teamDataDic[name].hp = 0;
                }
                if(!pData.IsLocalPlayer && !inst.m_localPlayerMember.IsDead)
                {
                    if(pData.IsDying)
                    {
                        inst.m_localPlayerMember.charcter.AddDyingMember(pData.charcter);
                    }
                    else
                    {
                        inst.m_localPlayerMember.charcter.RemoveDyingMember(pData.charcter);
                    }
                }
                NEventSystem.UI.Trigger(EventKeyUI.MemberStateChange, new object[] { MemberNotifyUIState.UI_DeadState, name });
                if (inst.m_watchPlayerMember == pData)
                {
                    if (pData.IsDead)
                    {
                        if (HasMemberAlive())
                        {
                            NEventSystem.UI.Trigger(EventKeyUI.WatchFight);
                        }
                    }
                }
            }
        }

        public static void RefreshMemberMapsign(string name, Vector2 mapPos, int sign)
        {
            // Only 1 marks the map sign; any other value clears it.
            bool isMapsign = sign == 1 ? true : false;
            if (inst.m_teamDataDic.ContainsKey(name))
            {
                inst.m_teamDataDic[name].isMapSign = isMapsign;
                inst.m_teamDataDic[name].mapPos = mapPos;
                NEventSystem.UI.Trigger(EventKeyUI.MemberStateChange, new object[] { MemberNotifyUIState.UI_MapSign, name });
            }
        }

        /// <summary>
        /// With a mark set, sends its position with flag 1. Without a mark, sends (0,0) with flag 0
        /// unless notSendOnNoMapSign is true. Does nothing when there is no local member.
        /// </summary>
        public static void SendMapSign(bool notSendOnNoMapSign)
        {
            if(inst.m_localPlayerMember != null)
            {
                if(inst.m_localPlayerMember.isMapSign)
                {
                    NNetLogic.MsgTeam.RequestOurMemberSignPos(inst.m_localPlayerMember.mapPos, 1);
                }
                else
                {
                    if(!notSendOnNoMapSign)
                    {
                        NNetLogic.MsgTeam.RequestOurMemberSignPos(Vector2.zero, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown name or an empty roster.
        /// </summary>
        public static BattleTeamItemData GetMemberData(string name)
        {
            if(inst.m_teamDataDic != null && inst.m_teamDataDic.Count > 0)
            {
                if(inst.m_teamDataDic.ContainsKey(name))
                {
                    return inst.m_teamDataDic[name];
                }
            }
            return null;
        }

        /// <summary>
        /// Touches only the item map; DelPickupItem fires only when the Ident was present.
        /// </summary>
        public static void RemoveInteractiveItem(ObjectID Ident)
        {
            if(inst.m_InteractiveItem.ContainsKey(Ident))
            {
                inst.m_InteractiveItem.Remove(Ident);
                NEventSystem.UI.Trigger(EventKeyUI.DelPickupItem, new object[] { Ident });
            }
        }
        
        /// <summary>
        /// Clears pickup items only; boxes stay in m_InteractiveBox.
        /// </summary>
        public static void RemoveAll()
        {
            inst.m_InteractiveItem.Clear();
            NEventSystem.UI.Trigger(EventKeyUI.DelAllPickupItem);
        }


        /// <summary>
        /// Reads the item's template through ConfigID and tries the current weapon first. Otherwise
        /// it tries positions 0, 1 and 2 in order, equipping into the first that accepts and
        /// stopping there. Each equip sends the weapon and item idents to the server and shows the
        /// localized "Automatic" tip with both names.
        /// </summary>
        public static void CheckAttachment(IGameObj item)
        {
            int attachmentID = item.QueryProp(ItemProperty.ConfigID).GetInt();
            if(CheckWeaponAttachment(CurWeaponIndex, attachmentID))
            {
                StAttachment m = ItemReader.Attachment[attachmentID];
                NNetLogic.MsgBatleWeapon.RequestEquip(GetEquip(CurWeaponIndex).GetIdent(), item.GetIdent());

                string showinfo_attachment = ItemReader.ItemTemplate[attachmentID].Name;
                string showinfo_weapon = ItemReader.ItemTemplate[GetEquipTemplateID(CurWeaponIndex)].Name;

                NEventSystem.UI.Trigger(EventKeyUI.TipsInfoLocal, new object[] { Helper.Language("Automatic", Helper.Language(showinfo_attachment), Helper.Language(showinfo_weapon)) });
            }
            else
            {
                for(int i = 0; i < 3; i++)
                {
                    if(CheckWeaponAttachment((EEquipPos)i, attachmentID))
                    {
                        StAttachment m = ItemReader.Attachment[attachmentID];
                        NNetLogic.MsgBatleWeapon.RequestEquip(GetEquip((EEquipPos)i).GetIdent(), item.GetIdent());

                        string showinfo_attachment = ItemReader.ItemTemplate[attachmentID].Name;
                        string showinfo_weapon = ItemReader.ItemTemplate[GetEquipTemplateID((EEquipPos)i)].Name;


                        NEventSystem.UI.Trigger(EventKeyUI.TipsInfoLocal, new object[] { Helper.Language("Automatic", Helper.Language(showinfo_attachment), Helper.Language(showinfo_weapon)) });

                        break;

                    }
                }
            }

        }

        /// <summary>
        /// Rejects the pair when any check fails. The checks are: the slot is empty (template 0);
        /// the weapon's ItemType is not 0; the attachment's ItemType is not 2; the gun does not
        /// accept that attachment type; the attachment does not list the gun; or an attachment of
        /// the same type is already mounted, as read from mounting_rec.
        /// </summary>
        public static bool CheckWeaponAttachment(EEquipPos equipIndex, int attachmentID)
        {
            int weaponID = GetEquipTemplateID(equipIndex);
            if (weaponID == 0)
            {
                return false;
            }
            if (ItemReader.ItemTemplate[weaponID].ItemType != 0)
            {
                return false;
            }
            if (ItemReader.ItemTemplate[attachmentID].ItemType != 2)
            {
                return false;
            }           
            StAttachment attachmentItem = ItemReader.Attachment[attachmentID];
            if (!ItemReader.GunWeapon[weaponID].AttachmentTypes.Contains(attachmentItem.AttachmentType))
            {
                return false;
            }
            if (!attachmentItem.GunWeapons.Contains(weaponID))
            {
                return false;
            }
            StAttachment newAttachmentType = ItemReader.Attachment[attachmentID];
            foreach (int hasEquipAttachmentID in GetWeaponAttachmentIDs(equipIndex))
            {
                StAttachment hasEquipAttachmentType = ItemReader.Attachment[hasEquipAttachmentID];
                if (hasEquipAttachmentType.AttachmentType == newAttachmentType.AttachmentType)
                {
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Scans the bag for items whose BindWeaponPos is 0, meaning they are unbound in the same
        /// +1 scheme GetEquip uses. It requests an equip and shows a tip for each one
        /// CheckWeaponAttachment accepts for this slot. Items that are not attachments fail the
        /// ItemType check there.
        /// </summary>
        public static void CheckWeaponCanEquipAttachment(EEquipPos equipIndex)
        {
            List<IGameViewObj> itemList = BattleInfo.GetBagItems();
            for (int i = 0; i < itemList.Count; i++)
            {
                IGameViewObj item = itemList[i];
                if (item.QueryProp(EquipProperty.BindWeaponPos).GetInt() == 0)
                {
                    int attachmentID = item.QueryProp(ItemProperty.ConfigID).GetInt();
                    if (CheckWeaponAttachment(equipIndex, attachmentID))
                    {
                        StAttachment m = ItemReader.Attachment[attachmentID];
                        NNetLogic.MsgBatleWeapon.RequestEquip(GetEquip(equipIndex).GetIdent(), item.GetIdent());

                        string showinfo_attachment = ItemReader.ItemTemplate[attachmentID].Name;
                        string showinfo_weapon = ItemReader.ItemTemplate[GetEquipTemplateID(equipIndex)].Name;


                        NEventSystem.UI.Trigger(EventKeyUI.TipsInfoLocal, new object[] { Helper.Language("Automatic", Helper.Language(showinfo_attachment), Helper.Language(showinfo_weapon)) });
                    }
                }
            }
            
        }






        /// <summary>
        /// Only raises UI events; no item data is changed here.
        /// </summary>
        public static void CleanItem()
        {
            NEventSystem.UI.Trigger(EventKeyUI.RefreshEquipItem);
            NEventSystem.UI.Trigger(EventKeyUI.RemoveBagItem, new List<int> { 0, 0 });
        }

        /// <summary>
        /// Only stops the shared UI timer.
        /// </summary>
        public static void CancelSavingDyingPersion()
        {
            UI_timer.stopTime();
            return;
        }


        /// <summary>
        /// The setter clamps to 0 to 100: setting 130 stores 100, and setting -5 stores 0.
        /// </summary>
        public static int HP
        {
            get
            {
                return inst.m_hp;
            }
            set
            {
                inst.m_hp = value;
                if (inst.m_hp < 0)
                {
                    inst.m_hp = 0;
                }
                if (inst.m_hp > 100)
                {
                    inst.m_hp = 100;
                }
            }
        }

        /// <summary>
        /// Capped so HP plus recovery stays at or below 100: with HP 80, setting 30 stores 20.
        /// Negative values are not clamped.
        /// </summary>
        public static int RecoveryHP
        {
            get
            {
                return inst.m_recoveryHP;
            }
            set
            {
                inst.m_recoveryHP = value;
                if ( inst.m_recoveryHP + HP > 100)
                {
                    inst.m_recoveryHP = 100 - HP;
                }
            }
        }



        /// <summary>
        /// Takes the new absolute HP, not an amount to subtract, then raises RefreshBlood with type
        /// reduce.
        /// </summary>
        public static void ReduceHP(int value)
        {
            HP = value;
            
            NEventSystem.UI.Trigger(EventKeyUI.RefreshBlood,new object[] { RefreshBloodBarType.reduce, HP });
        }

        /// <summary>
        /// The preview amount is UseRecover, unless HP plus UseRecover exceeds UseRecoverUpLimit;
        /// then it is the limit minus HP. With HP 60, UseRecover 40 and limit 75, it is 15. With HP
        /// 80 and limit 75 it is -5, which the setter keeps. The timer and item-use display start
        /// only when the item differs from the last one.
        /// </summary>
        public static void ReadyToRecovery(int itemtemplateID)
        {
            StConsumable s = ItemReader.Consumable[itemtemplateID];
            int recoveryhp = HP + s.UseRecover > s.UseRecoverUpLimit ? s.UseRecoverUpLimit - HP : s.UseRecover;
            RecoveryHP = recoveryhp;
            if (RecoveryitemtemplateID != itemtemplateID)
            {
            UI_timer.startTime(s.UseTime / 1000, () => {});
            UserInputManager.WhichItemWasBeingUsed(itemtemplateID, s.UseTime/1000f);
            }
            RecoveryitemtemplateID = itemtemplateID;
            NEventSystem.UI.Trigger(EventKeyUI.RefreshBlood, new object[] { RefreshBloodBarType.readyToRecovery, RecoveryHP });
        }

        /// <summary>
        /// Same as the one-argument overload, but the caller supplies the duration in milliseconds
        /// instead of the item's UseTime.
        /// </summary>
        public static void ReadyToRecovery(int itemtemplateID,float timer)
        {
            StConsumable s = ItemReader.Consumable[itemtemplateID];
            int recoveryhp = HP + s.UseRecover > s.UseRecoverUpLimit ? s.UseRecoverUpLimit - HP : s.UseRecover;
            RecoveryHP = recoveryhp;
            if (RecoveryitemtemplateID != itemtemplateID)
            {
                UI_timer.startTime(timer / 1000, () => { });
                UserInputManager.WhichItemWasBeingUsed(itemtemplateID, timer / 1000f);
            }
            RecoveryitemtemplateID = itemtemplateID;
            NEventSystem.UI.Trigger(EventKeyUI.RefreshBlood, new object[] { RefreshBloodBarType.readyToRecovery, RecoveryHP });
        }

        /// <summary>
        /// Repeats the last consumable; a no-op when none has been used yet (ID 0).
        /// </summary>
        public static void ReadyToRecovery()
        {
            if (RecoveryitemtemplateID == 0)
                return;
            ReadyToRecovery(RecoveryitemtemplateID);
        }

        /// <summary>
        /// Clears the preview, stops the timer and the item-use state, and raises RefreshBlood with
        /// 0. RecoveryitemtemplateID is kept, so a later ReadyToRecovery with the same item does
        /// not restart the timer.
        /// </summary>
        public static void RecoveryInterruption()
        {
            RecoveryHP = 0;
            UI_timer.stopTime();
            UserInputManager.WhichItemIsStopUseing();
            NEventSystem.UI.Trigger(EventKeyUI.RefreshBlood, new object[] { RefreshBloodBarType.RecoveryInterruption, 0 });
        }

        /// <summary>
        /// A rise of more than 5 over the current HP counts as a completed recovery: HP 50 to 60
        /// sets HP, clears the preview and sends Recovery. HP 50 to 53 sets HP, keeps the preview
        /// and sends ContinuedRecovery.
        /// </summary>
        public static void StartRecoveryHP(int value)
        {
            if (value - HP > 5)
            {
                HP = value;
                RecoveryHP = 0;
                NEventSystem.UI.Trigger(EventKeyUI.RefreshBlood, new object[] { RefreshBloodBarType.Recovery, HP });
            }
            else
            {
                HP = value;
                NEventSystem.UI.Trigger(EventKeyUI.RefreshBlood, new object[] { RefreshBloodBarType.ContinuedRecovery, HP });
            }
        }

        /// <summary>
        /// Stores durability only for the cloth and helmet positions; other positions are ignored,
        /// but RefreshArmorDurable still fires.
        /// </summary>
        public static void ArmorChange(EEquipPos sup, int value)
        {
            if (sup == EEquipPos.EQUIP_TYPE_CLOTH)
                EquipData[EEquipPos.EQUIP_TYPE_CLOTH] = value;
            else if(sup == EEquipPos.EQUIP_TYPE_HELMET)
                EquipData[EEquipPos.EQUIP_TYPE_HELMET ] = value;
            NEventSystem.UI.Trigger(EventKeyUI.RefreshArmorDurable);
        }

        /// <summary>
        /// Routes to ReduceHP or StartRecoveryHP by comparing with the current HP; an equal value
        /// raises no event.
        /// </summary>
        public static void HPchange(int hp)
        {
            if (hp < HP)
            {
                ReduceHP(hp);
            }
            else if (hp > HP)
            {
                StartRecoveryHP(hp);
            }
        }

        public static int AliveNum
        {
            get { return inst.m_AliveNum; }
            set {inst.m_AliveNum = value; }
        }

        public static int KillNum
        {
            get { return inst.m_killNum; }
            set { inst.m_killNum = value; }
        }

        public static ObjectID KillerID
        {
            get { return inst.m_killerID; }
        }



        /// <summary>
        /// Sets the lock and schedules a single scene-scoped timer that clears it after 0.5
        /// seconds.
        /// </summary>
        public static void LockTag()
        {
            inst.tagLock = true;
            NFramework.TimeManager.AddTimer(ELifeScope.Scene,false,0.5f,1,()=> { inst.tagLock = false;return; });
        }


        public static void SaveKillerID(ObjectID objID)
        {
            inst.m_killerID = objID;
        }

        public static CircleData DangerCircle
        {
            get { return inst.m_dangerCircle; }
        }

        public static CircleData SecurityCircle
        {
            get { return inst.m_securityCircle; }
        }

        public static long CircleStartTimestamp
        {
            get { return inst.m_CircleStartTimestamp; }
        }

        public static long CircleEndTimestamp
        {
            get { return inst.m_CircleEndTimestamp; }
        }

        public static int BombTimes
        {
            get { return inst.m_BombTimes; }
        }

        #region 战场圆圈处理函数
        /// <summary>
        /// Both circles start centred at (512, 512) with radius 800, and both timestamps start at
        /// 0.
        /// </summary>
        public void InitCircle()
        {
            m_dangerCircle.m_pos = new Vector2(512f,512f);
            m_dangerCircle.m_radius = 800f;
            m_securityCircle.m_pos = new Vector2(512f, 512f);
            m_securityCircle.m_radius = 800f;
            m_CircleStartTimestamp = 0;
            m_CircleEndTimestamp = 0;
        }

        /// <summary>
        /// The order matters. The current safe circle becomes the danger circle (the same object,
        /// not a copy), and only then is the new data installed as the safe circle.
        /// </summary>
        public static void NextsecurityCircle(CircleData circleData, long startTimestamp, long endTimestamp)
        {
            inst.m_dangerCircle = inst.m_securityCircle;
            inst.m_securityCircle = circleData;
            inst.m_CircleStartTimestamp = startTimestamp;
            inst.m_CircleEndTimestamp = endTimestamp;
        }

        public static void UpdateBombTime(int startTimes)
        {
            inst.m_BombTimes = startTimes;
        }

        /// <summary>
        /// Writes the line through P1 and P2 as ax + by + c = 0 and solves for its two
        /// intersections with the circle centred at O with radius r. It returns the intersection
        /// lying in the P1 to P2 direction. If the line misses the circle, Sqrt gets a negative
        /// argument and the result is NaN. If P1 equals P2, a and b are both 0, and the divisions
        /// in the second branch divide by zero.
        /// </summary>
        public static Vector2 Intersection(Vector2 P1,Vector2 P2,Vector2 O,float r)
        {
            float a = P2.y - P1.y;
            float b = P1.x - P2.x;
            float c = P2.x*P1.y - P1.x*P2.y;

            float x0 = O.x;
            float y0 = O.y;

            float pow_a = Mathf.Pow(a, 2);
            float pow_b = Mathf.Pow(b, 2);
            float pow_c = Mathf.Pow(c, 2);
            float pow_x0 = Mathf.Pow(x0, 2);
            float pow_y0 = Mathf.Pow(y0, 2);
            float pow_r = Mathf.Pow(r, 2);

            float interX1 = 0, interY1 = 0, interX2 = 0, interY2 = 0;

            //解线性方程组
            if (b == 0 && a != 0)
            {                         
                float y_2 = (float)Mathf.Sqrt((-pow_a * pow_x0 + pow_a * pow_r - 2 * a * c * x0 - pow_c) / pow_a);
                //同减
                interX1 = -(c / a);
                interY1 = y0 - y_2;
                //同加
                interX2 = -(c / a);
                interY2 = y0 + y_2;       
            }
            else
            {
                // General case: the closed-form solution of the line and circle equations, with
                // the sign of y_2 choosing between the two points.
                float y_2 = (float)Mathf.Sqrt(-pow_b * (pow_a * pow_x0 - pow_a * pow_r + 2 * a * b * x0 * y0 + 2 * a * c * x0 + pow_b * pow_y0 - pow_b * pow_r + 2 * b * c * y0 + pow_c));
                //同减
                interX1 = 1 / (pow_a + pow_b) * (-y_2 - a * b * y0 - a * c + pow_b * x0);
                interY1 = 1 / (b * (pow_a + pow_b)) * (a * y_2 + pow_a * b * y0 - a * pow_b * x0 - pow_b * c);
                //同加
                interX2 = 1 / (pow_a + pow_b) * (y_2 - a * b * y0 - a * c + pow_b * x0);
                interY2 = 1 / (b * (pow_a + pow_b)) * (-a * y_2 + pow_a * b * y0 - a * pow_b * x0 - pow_b * c);
            }

            //交点坐标
            Vector2 I1 = new Vector2(interX1, interY1);
            Vector2 I2 = new Vector2(interX2, interY2);

            //limits one of the answer caculated by parabolic equation.

            Vector2 pofowardP1 = P2 - P1;
            Vector2 pofowardI1 = I1 - P1;

            // Exact float comparison of normalized directions: in the vertical example, P1 to P2
            // is (0,1) and P1 to I1 is (0,-1), so I2 (0,10) is returned.
            if (pofowardP1.normalized == pofowardI1.normalized)
                return I1;
            else
                return I2;
        }



        /// <summary>
        /// The point where a ray from the circle's own centre through H meets that circle's edge.
        /// </summary>
        public static Vector2 SecurityCircleIntersection(Vector2 O1, Vector2 H, float O1r)
        {
            return Intersection(O1, H, O1, O1r);
        }

        /// <summary>
        /// Same as the overload above, using the current safe circle.
        /// </summary>
        public static Vector2 SecurityCircleIntersection(Vector2 H)
        {
            return Intersection(SecurityCircle.m_pos, H, SecurityCircle.m_pos, SecurityCircle.m_radius);
        }

        /// <summary>
        /// The intersection of the line from O1 through H with a separate circle at O2.
        /// </summary>
        public static Vector2 DangerCircleIntersection(Vector2 O1, Vector2 H, Vector2 O2, float O2r)
        {

            return Intersection(O1, H, O2, O2r);
        }

        /// <summary>
        /// The line runs from the safe-circle centre through H, but the intersection is taken with
        /// the danger circle.
        /// </summary>
        public static Vector2 DangerCircleIntersection(Vector2 H)
        {
            return Intersection(SecurityCircle.m_pos, H, DangerCircle.m_pos, DangerCircle.m_radius);
        }

        #endregion

        /// <summary>
        /// Scans the equip view linearly and returns the first entry whose BindWeaponPos equals the
        /// position plus one, so a BindWeaponPos of 0 means unbound. Returns null when nothing
        /// matches or the view is missing.
        /// </summary>
        public static IGameViewObj GetEquip(EEquipPos index)
        {
            IGameView equipView = NetworkManager.GameClient.GetView(NConst.ViewTypeEquip);
            if(equipView == null)
            {
                return null;
            }
            VarList equipList = VarList.Alloc();
            equipView.GetViewObjList(ref equipList);
            for(int i = 0; i < equipList.GetCount();i++)
            {
                IGameViewObj equip = equipView.GetViewObjByIdent(equipList.GetString(i));
                if(equip.QueryProp(EquipProperty.BindWeaponPos).GetInt() == (int)index + 1)
                {
                    return equip;
                }                
            }
            return null;
        }

        /// <summary>
        /// Reads another player's equipment from their scene object rather than from the local
        /// equip view. It finds the player_equip_rec row whose column 1 holds the position plus one
        /// and returns column 0 as the template. Returns 0 when the object or the row is missing.
        /// </summary>
        public static int GetEquipTemplateID(string Ident, EEquipPos index)
        {
            IGameSceneObj curPlayer = NetworkManager.GameClient.GetSceneObj(Ident);
            if (curPlayer == null)
            {
                return 0;
            }
            VarList playerEquipRecList = VarList.Alloc();
            int row = curPlayer.FindRecordRow("player_equip_rec", 1, new Var(4, (int)index + 1), 0);
            if (row != -1)
            {
                return (int)curPlayer.QueryRecordInt64("player_equip_rec", row, 0);
            }
            return 0;
        }

        /// <summary>
        /// Reads column 2 of the last capital_rec row; with no rows the index is -1 and the result
        /// is 0.
        /// </summary>
        public static int GetGoldValue()
        {
            IGameSceneObj curPlayer = NetworkManager.GameClient.GetCurrentPlayer();
            if(curPlayer==null)
            {
                return 0;
            }
            int row = curPlayer.GetRecordRows("capital_rec") - 1;
            if (row != -1)
            {
                return (int)curPlayer.QueryRecordInt64("capital_rec", row, 2);
            }
            return 0;
        }

        /// <summary>
        /// Needs the current player to exist, since its Name property is read without a null check.
        /// </summary>
        public static string GetLocalPlayerName()
        {
            IGameSceneObj curPlayer = NetworkManager.GameClient.GetCurrentPlayer();
            string Name = curPlayer.QueryProp(RoleProperty.Name).GetString();
            return Name;
        }

        public static IGameViewObj GetItem(string ident)
        {
            IGameView itemView = NetworkManager.GameClient.GetView(NConst.ViewTypeItem);
            if(itemView == null)
            {
                return null;
            }
            return itemView.GetViewObjByIdent(ident);
        }

        /// <summary>
        /// Returns 0 for an empty slot; CheckWeaponAttachment relies on that value to reject the
        /// slot.
        /// </summary>
        public static int GetEquipTemplateID(EEquipPos index)
        {
            IGameViewObj equipObj = GetEquip(index);
            if(equipObj!= null)
            {
                return equipObj.QueryProp(ItemProperty.ConfigID).GetInt();
            }
            return 0;
        }

        /// <summary>
        /// Returns the server-side ammo count of the weapon at the position, or 0 when the slot is
        /// empty.
        /// </summary>
        public static int GetWeaponAmmoNum(EEquipPos index)
        {
            IGameViewObj equipObj = GetEquip(index);
            if(equipObj != null)
            {
                return equipObj.QueryProp(WeaponProperty.AmmoNum).GetInt();
            }
            return 0;
        }

        /// <summary>
        /// Collects column 0 of each mounting_rec row on the equipped item; the list is empty when
        /// the slot is empty or nothing is mounted.
        /// </summary>
        public static List<int> GetWeaponAttachmentIDs(EEquipPos index)
        {
            List<int> attachmentIDs = new List<int>();
            IGameViewObj equipObj = GetEquip(index);
            if (equipObj!= null)
            {
                for(int i = 0; i < equipObj.GetRecordRows("mounting_rec");++i)
                {
                    attachmentIDs.Add((int)equipObj.QueryRecordInt64("mounting_rec", i, 0));                    
                }
            }

            return attachmentIDs;
        }

        /// <summary>
        /// Returns the Durable property of the armor at the position, or 0 when nothing is equipped
        /// there.
        /// </summary>
        public static int GetArmorDurable(EEquipPos index)
        {
            IGameViewObj equipObj = GetEquip(index);
            if (equipObj!= null)
            {
                return equipObj.QueryProp(ArmorProperty.Durable).GetInt();
            }
            return 0;
        }

        /// <summary>
        /// Each box_item_rec row supplies the index (column 0), template (column 1) and count
        /// (column 2). The box scene object must exist, since it is used without a null check.
        /// </summary>
        public static List<BoxItemData> GetBoxItems(string Ident)
        {
            IGameSceneObj curBox = NetworkManager.GameClient.GetSceneObj(Ident);
            List<BoxItemData> itemsList = new List<BoxItemData>();
            for (int i = 0; i < curBox.GetRecordRows("box_item_rec"); ++i)
            {
                BoxItemData newItem = new BoxItemData();
                newItem.m_index = curBox.QueryRecordInt("box_item_rec", i, 0);
                newItem.m_templateID = (int)curBox.QueryRecordInt64("box_item_rec", i, 1);
                newItem.m_count = curBox.QueryRecordInt("box_item_rec", i, 2);
                itemsList.Add(newItem);
            }
            return itemsList;
        }
    }
}
