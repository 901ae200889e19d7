/*
 * Keeps a character's six equipment slots and the index of the slot held in hand, and creates,
 * reuses or releases equipment objects through NFramework.AssetManager. The constructor fills
 * slots 0 to 5 with null, sets the hand index to 3 and adds three -1 entries to the target's
 * m_WeaponItemTemplateID list. SetHandWeapon and SetBackEquipment use that list as a cache of
 * template ids, so asking again for an id already loaded into a filled slot does not load a new
 * asset. ChangeEquipState picks one path by its state code, and each path tells the character
 * about the change. BackEquips empties every slot and restores hand index 3.
 */
using UnityEngine;
using System.Collections.Generic;
using NBattle.NEquipment;

namespace NBattle
{
	public class BattleRoleCompEquip
	{
        private List<Equipment> m_Equips;
        public int m_WeaponIndex = 3;

        public BattleRoleCompEquip(SceneObjectCharacter target)
		{
			Target = target;

            // The capacity alone leaves Count at 0, so the six Add(null) calls are what make
            // indexes 0 to 5 valid.
            m_Equips = new List<NBattle.NEquipment.Equipment>(6);

            m_Equips.Add(null);
            m_Equips.Add(null);
            m_Equips.Add(null);

            m_Equips.Add(null);
            m_Equips.Add(null);
            m_Equips.Add(null);

            Target.m_WeaponItemTemplateID.Add(-1);
            Target.m_WeaponItemTemplateID.Add(-1);
            Target.m_WeaponItemTemplateID.Add(-1);

            m_WeaponIndex = 3;
            // Slot 3 is still null here, so the character starts empty-handed.
            CurWeapon = m_Equips[m_WeaponIndex] as Weapon;
        }

		/// <summary>
		/// 角色
		/// </summary>
		public SceneObjectCharacter Target { get; private set; }

		/// <summary>
		/// 当前手持的武器(默认为空手)
		/// </summary>
		public Weapon CurWeapon { get; private set; }

		/// <summary>
		/// 现在手持的武器是不是枪支
		/// </summary>
		public bool IsGunOnHand
		{
			get
			{
				return this.CurWeapon != null && this.CurWeapon.IsWeaponGun();
			}
		}

		/// <summary>
		/// 获得该角色装备上的装备
		/// </summary>
        /// <param name="equipIndex">装备栏里所在的格子</param>
		public Equipment Equipment(int equipIndex)
		{
            // Returns null for an empty slot. An index outside 0 to 5 throws
            // ArgumentOutOfRangeException from the List indexer.
            return m_Equips[equipIndex];
		}

		/// <summary>
		/// 设置手持武器
		/// </summary>
        public void SetHandWeapon(int index, int ItemTemplateID)
		{
			// 如果当前换下的武器是手持的，那么相应的CurWeapon就应该是空
            if (m_WeaponIndex == index)
			{
                CurWeapon = null;
			}

            // The hand index moves to index on every call, including calls that return early just
            // below.
            m_WeaponIndex = index;

            // Template id 0 changes only the hand index; no asset is loaded.
            if (ItemTemplateID == 0)
			{
                return;
			}
            // 如果不是复制同一个武器的


            if (ItemTemplateID != Target.m_WeaponItemTemplateID[index] || m_Equips[index] == null)
			{
                Target.m_WeaponItemTemplateID[index] = ItemTemplateID;
                CurWeapon = NFramework.AssetManager.ApplyAsset(NFramework.AssetManager.EAssetUsage.Battle, ItemTemplateID) as Weapon;
                CurWeapon.SetOwner(Target);
                CurWeapon.Init(ItemTemplateID);
                // m_WeaponIndex already equals index here, so the new weapon goes into the slot it
                // was asked for.
                m_Equips[m_WeaponIndex] = CurWeapon;

                Helper.SetLayer(CurWeapon.transform, Target.IsLocalRole ? Helper.LayerLocalWeapon : Helper.LayerDefault, true);

                Target.PickEquip(index, m_WeaponIndex);
            }
            else
            {
                return;
            }

        }

		/// <summary>
		/// 角色捡枪时，设置武器
		/// </summary>
		public void SetBackEquipment(NConst.EEquipPos EquipPos, int ItemTemplateID)
		{
            // The enum value is used directly as the slot index.
            int equipIndex = (int)EquipPos;

            // Helmet and cloth are loaded again on every call as Armor. Other slots reuse their
            // object when the cached template id matches.
            if (EquipPos == NConst.EEquipPos.EQUIP_TYPE_HELMET || EquipPos == NConst.EEquipPos.EQUIP_TYPE_CLOTH)
            {
                m_Equips[equipIndex] = NFramework.AssetManager.ApplyAsset(NFramework.AssetManager.EAssetUsage.Battle, ItemTemplateID) as NBattle.NEquipment.Armor;
                Helper.SetLayer(m_Equips[equipIndex].transform, Target.IsLocalRole ? Helper.LayerLocalRoleMove : Helper.LayerDefault, true);
            }
            else
            {
                if (ItemTemplateID != Target.m_WeaponItemTemplateID[equipIndex] || m_Equips[equipIndex] == null)
                {
                    Target.m_WeaponItemTemplateID[equipIndex] = ItemTemplateID;
                    m_Equips[equipIndex] = NFramework.AssetManager.ApplyAsset(NFramework.AssetManager.EAssetUsage.Battle, ItemTemplateID) as Weapon;
                }
                Helper.SetLayer(m_Equips[equipIndex].transform, Target.IsLocalRole ? Helper.LayerLocalWeapon : Helper.LayerDefault, true);
            }

            // SetOwner and Init run for both new and reused objects.
            m_Equips[equipIndex].SetOwner(Target);
            m_Equips[equipIndex].Init(ItemTemplateID);

            Target.PickEquip(equipIndex, m_WeaponIndex);
		}

        /// <summary>
        /// 角色换装备后，调用
        /// </summary>
        public bool ChangeEquipState(NConst.EEquipPos EquipPos, int ItemTemplateID, int state)
        {
            // A dead target changes nothing and returns false. The result is true when the hand
            // weapon was affected, and a state code outside 2 to 5 also returns false.
            if (Target.IsDead)
                return false;

            bool result = false;
            int equipIndex = (int)EquipPos;

            switch (state)
            {
                case 2:
                    {
                        //如果现在装备的是手持武器，那么就会直接换成空手
                        if (equipIndex == m_WeaponIndex)
                        {
                            result = true;
                            CurWeapon = null;
                        }

                        // The object is moved to the default layer and reported to DropEquip
                        // before its slot is cleared.
                        Helper.SetLayer(m_Equips[equipIndex].transform, Helper.LayerDefault, true);

                        Target.DropEquip(equipIndex, m_WeaponIndex);
                        m_Equips[equipIndex] = null;
                    }
                    break;
                case 3:
                    {
                        result = true;
                        if (m_Equips[equipIndex] != null)
                        {
                            // Replacing slot 1 also clears the left-hand flag.
                            if (equipIndex == 1 && Target.m_IsLeftHand)
                            {
                                Target.m_IsLeftHand = false;
                            }
                            // Releasing the object and nulling the slot makes the check in
                            // SetHandWeapon see an empty slot, so the new weapon is always loaded.
                            m_Equips[equipIndex].BackAsset();
                            m_Equips[equipIndex] = null;
                        }
                        //directly update on weapon
                        {
                            SetHandWeapon(equipIndex, ItemTemplateID);
                        }
                    }
                    break;
                case 4:
                    {
                        if (m_Equips[equipIndex] != null)
                        {
                            m_Equips[equipIndex].BackAsset();
                            m_Equips[equipIndex] = null;
                        }
                         //equipped on armor
                        {
                            // Works like state 3 but goes through SetBackEquipment, and result
                            // stays false.
                            SetBackEquipment(EquipPos, ItemTemplateID);
                        }
                    }
                    break;
                case 5:
                    {
                        // In the grenade state the switch happens at once, with no mirror close or
                        // un-aim.
                        if (Target.m_GrenadeState)
                        {
                            result = true;

                            int preWeaponIndex = m_WeaponIndex;
                            m_WeaponIndex = equipIndex;
                            CurWeapon = m_Equips[m_WeaponIndex] as Weapon;
                            Target.SwitchWeapon(preWeaponIndex, m_WeaponIndex);
                        }
                        else
                        {
                            Target.IKComp.CloseMirror(null);
                            Target.UnAimAt();

                            result = true;
                            int preWeaponIndex = m_WeaponIndex;
                            m_WeaponIndex = equipIndex;
                            CurWeapon = m_Equips[m_WeaponIndex] as Weapon;

                            // While bolting, the switch is deferred: both indexes are stored on
                            // the target along with the wait flag, and SwitchWeapon is not called
                            // here.
                            if (Target.m_IsBolting)
                            {
                                Target.m_WaitForSwitchWeapon = true;
                                Target.m_PreWeaponIndex = preWeaponIndex;
                                Target.m_WeaponIndex = m_WeaponIndex;
                            }
                            else
                            {
                                Target.SwitchWeapon(preWeaponIndex, m_WeaponIndex);
                            }
                        }
                    }
                    break;
            }

            return result;

        }

        /// <summary>
        /// 角色死亡时，调用
        /// </summary>
        /// <param name="dropHandWeapon">是否掉落手持的武器</param>
        public void BackEquips(bool dropHandWeapon)
		{
			// 引擎穿装备时会先卸下角色所有物件的父亲节点，在scale穿装备后的挂点，为确保修正到正确位置通过第二次遍历来修改北部为null
            List<Equipment> tempList = new List<Equipment>(m_Equips);
            for (int i = 0; i < m_Equips.Count; i++)
			{
                m_Equips[i] = null;
			}

            foreach (Equipment temp in tempList)
            {
                if (temp != null)
                {
                    // Only the object that is the current hand weapon can drop to the ground, and
                    // only when dropHandWeapon is true; every other non-null object is given back
                    // through BackAsset.
                    if (temp == CurWeapon && dropHandWeapon)
                    {
                        temp.DropToGround();
                    }
                    else
                    {
                        temp.BackAsset();
                    }
                }
            }

            CurWeapon = null;
            // Resets to the same empty-hand state the constructor sets up.
            m_WeaponIndex = 3;
		}
    }
}
