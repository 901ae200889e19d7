/*
 * Runs the four weapon-slot buttons of the battle HUD: labels, weapon and attachment pictures, and
 * the slot selection the player uses to switch weapons. Setup_AfterAdd binds each button to an
 * equipment position, hooks OnChangeWeapon to their changes and subscribes to UI events. The first
 * setup and those events both call ShowUI, which fills each slot from battle equipment data
 * through ShowWeaponInfo and ShowWeaponEquip. OnChangeWeapon sends a throwable request while a
 * grenade is idle, requests a weapon switch, or puts the selection back on the current weapon.
 * Dispose removes the UI listener.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using NBattle;
using NScheme;
using NConfig;
using static NConst;

namespace NUIExport.hudBattlePVP1
{
    public class UI_weaponchange : GComponent
    {
        public FairyGUI.Controller m_c_Index;
        public UI_weaponitemshow m_OneWeapon;
        public UI_weaponitemshow m_TwoWeapon;
        public UI_weaponitemshow m_Pistol;
        public UI_weaponitemshow m_Mellee;
        public const string URL = "ui://d39c1qv4hoz4ag";

        public override void Setup_AfterAdd(FairyGUI.Utils.XML xml)
        {
            base.Setup_AfterAdd(xml);
            this.m_OneWeapon.m_index.text = "1";
            // The position stored on each button is what OnChangeWeapon compares and sends when
            // that button changes.
            this.m_OneWeapon.m_equipIndex = NConst.EEquipPos.EQUIP_TYPE_WEAPON;
            this.m_TwoWeapon.m_index.text = "2";
            this.m_TwoWeapon.m_equipIndex = NConst.EEquipPos.EQUIP_TYPE_OFFHAND;
            this.m_Pistol.m_index.text = "3";
            this.m_Pistol.m_equipIndex = NConst.EEquipPos.EQUIP_TYPE_HANDGUN;
            this.m_Mellee.m_index.text = "4";
            this.m_Mellee.m_equipIndex = NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON;

            m_OneWeapon.onChanged.Add(OnChangeWeapon);
            m_TwoWeapon.onChanged.Add(OnChangeWeapon);
            m_Pistol.onChanged.Add(OnChangeWeapon);
            m_Mellee.onChanged.Add(OnChangeWeapon);

            ShowUI();
            // The listener stays registered until Dispose removes it.
            NEventSystem.UI.AddListener(OnEvent);
        }


        public override void Dispose()
        {
            base.Dispose();
            NEventSystem.UI.DelListener(OnEvent);
        }

        /// <summary>
        /// The slot that changed is read from context.sender.
        /// </summary>
        void OnChangeWeapon(FairyGUI.EventContext context)
        {
            BattleTeamItemData localPlayerMember = BattleInfo.LocalPlayerMember;
            // A dead player or a grenade being pulled or thrown returns here without restoring
            // m_c_Index, unlike the branches below.
            if (!localPlayerMember.IsAlive) return;
            if (localPlayerMember.charcter.IsGrenadePullState() || localPlayerMember.charcter.IsGrenadeCastState()) return;
            if (localPlayerMember.charcter.IsGrenadeIdleState())
            {
                // Any SwitchModel other than -1 blocks the change and restores the selection to
                // BattleInfo.CurWeaponIndex. This handler itself sets -2 when it starts a switch.
                if (localPlayerMember.charcter.SwitchModel != -1)
                {
                    m_c_Index.selectedIndex = (int)BattleInfo.CurWeaponIndex;
                    return;
                }
                UI_weaponitemshow info = (UI_weaponitemshow)context.sender;
                // m_WeaponIndex is cast to the same enum, so it can be compared with the button's
                // position.
                NConst.EEquipPos eep = (NConst.EEquipPos)localPlayerMember.charcter.m_CompEquip.m_WeaponIndex;
                // With a grenade idle, choosing the slot already held sends 0 as the third
                // argument and reselects that slot. Choosing another slot sends 1 with the chosen
                // position.
                if (eep == info.m_equipIndex)
                {
                    UserInputManager.ThrowableNetWork(3, localPlayerMember.charcter.m_GrenadeTemplateID, 0, info.m_equipIndex);
                    m_c_Index.selectedIndex = localPlayerMember.charcter.m_CompEquip.m_WeaponIndex;
                }
                else
                {
                    UserInputManager.ThrowableNetWork(3, localPlayerMember.charcter.m_GrenadeTemplateID, 1, info.m_equipIndex);
                }
            }
            else
            {
                // These grenade flags also block switching outside the idle state, and the
                // selection is put back.
                if (localPlayerMember.charcter.m_GrenadeState || localPlayerMember.charcter.m_IntoGrenade)
                {
                    m_c_Index.selectedIndex = (int)BattleInfo.CurWeaponIndex;
                    return;
                }
                GButton gbtn = (GButton)context.sender;
                // Only a button that ends up selected acts; a deselect does nothing.
                if (gbtn.selected)
                {
                    // The tutorial event fires before the SwitchModel check, so it is raised even
                    // when the switch is then refused.
                    NEventSystem.UI.Trigger(EventKeyUI.TeachBtnEvent, "ChangeWeapon");
                    if (localPlayerMember.charcter.SwitchModel != -1)
                    {
                        m_c_Index.selectedIndex = (int)BattleInfo.CurWeaponIndex;
                        return;
                    }
                    UI_weaponitemshow info = (UI_weaponitemshow)context.sender;
                    // Picking the current weapon's slot sends nothing. Otherwise SwitchModel
                    // becomes -2 before the request, so further clicks are refused by the check
                    // above while it stays -2.
                    if (info.m_equipIndex != BattleInfo.CurWeaponIndex)
                    {
                        localPlayerMember.charcter.SwitchModel = -2;
                        localPlayerMember.charcter.m_IsColdWeapon = info.m_equipIndex;
                        UserInputManager.SwitchWeapon(info.m_equipIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Equipment refreshes and attachment changes both redraw all four slots; other keys are
        /// ignored.
        /// </summary>
        void OnEvent(EventKey key, params object[] event_data)
        {
            if (key.Equal(EventKeyUI.RefreshEquipItem))
            {
                ShowUI();
            }
            else if (key.Equal(EventKeyUI.AttachmentChange))
            {
                ShowUI();
            }
        }

        public void ShowUI()
        {
            ShowWeaponInfo(m_OneWeapon, BattleInfo.GetEquipTemplateID(NConst.EEquipPos.EQUIP_TYPE_WEAPON), NConst.EEquipPos.EQUIP_TYPE_WEAPON);
            ShowWeaponInfo(m_TwoWeapon, BattleInfo.GetEquipTemplateID(NConst.EEquipPos.EQUIP_TYPE_OFFHAND), NConst.EEquipPos.EQUIP_TYPE_OFFHAND);
            ShowWeaponInfo(m_Pistol, BattleInfo.GetEquipTemplateID(NConst.EEquipPos.EQUIP_TYPE_HANDGUN), NConst.EEquipPos.EQUIP_TYPE_HANDGUN);
            ShowWeaponInfo(m_Mellee, BattleInfo.GetEquipTemplateID(NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON), NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON);
        }

        /// <summary>
        /// An ID of 0 is treated as empty. The melee slot then still shows a fallback picture
        /// placed by entry 0 of the position table, and any other empty slot hides its picture.
        /// </summary>
        public void ShowWeaponInfo(UI_weaponitemshow ui, int weaponItemTemplateID, NConst.EEquipPos index)
        {
            if (weaponItemTemplateID == 0)
            {
                if (index == NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON)
                {
                    ui.m_gun.visible = true;
                    ui.m_gun.url = UIPackage.GetItemURL("hudBattlePVP1", "Kongfu");
                    var stPos = NConfig.EquipPosReader.Pos[0];
                    ui.m_gun.SetPosition(stPos.WeaponPos[0], stPos.WeaponPos[1], 0);
                }
                else
                {
                    ui.m_gun.visible = false;
                }
                ShowWeaponEquip(ui, 0, index);
            }
            else
            {
                // A non-zero ID reads both its picture name and its position from its own entry.
                var stPos = NConfig.EquipPosReader.Pos[weaponItemTemplateID];
                ui.m_gun.visible = true;
                ui.m_gun.url = UIPackage.GetItemURL("hudBattlePVP1", stPos.WeaponImage);
                ui.m_gun.SetPosition(stPos.WeaponPos[0], stPos.WeaponPos[1], 0);
                ShowWeaponEquip(ui, weaponItemTemplateID, index);
            }
        }

        /// <summary>
        /// First selects this slot if it is the current weapon and the local player is alive and
        /// not in a grenade state. Then it clears and refills the slot's name and attachment
        /// pictures.
        /// </summary>
        public void ShowWeaponEquip(UI_weaponitemshow ui, int weaponItemTemplateID, NConst.EEquipPos index)
        {
            if (!NBattle.BattleInfo.LocalPlayerMember.IsDead)
            {
                if (!NBattle.BattleInfo.LocalPlayerMember.charcter.m_GrenadeState)
                {
                    if (NBattle.BattleInfo.CurWeaponIndex == index)
                    {
                        var localPlayer = NBattle.BattleInfo.LocalPlayerMember;
                        if (!localPlayer.charcter.m_IntoGrenade)
                        {
                            m_c_Index.selectedIndex = (int)index;
                        }
                    }
                }
            }

            // All markers and the name are cleared first, so only what this weapon lists
            // reappears.
            foreach (var go in ui.m_Attachment)
            {
                go.visible = false;
            }
            ui.m_name.text = string.Empty;
            if (weaponItemTemplateID != 0)
            {
                var item = NConfig.ItemReader.ItemTemplate[weaponItemTemplateID];
                // ItemType 0 items get attachment markers and part pictures; other items show only
                // their name.
                if (item.ItemType == 0)
                {
                    ui.m_name.text = item.Name;

                    var pos = NConfig.EquipPosReader.Pos[weaponItemTemplateID];
                    // AttachmentImage maps a marker index to an image key, and X and Y give that
                    // marker's position by the same index.
                    foreach (var pair in pos.AttachmentImage)
                    {
                        ui.m_Attachment[pair.Key].visible = true;
                        ui.m_Attachment[pair.Key].SetPosition(pos.X[pair.Key], pos.Y[pair.Key], 0);
                        ui.m_Attachment[pair.Key].url = UIPackage.GetItemURL("hudBattlePVP1", NConfig.EquipPosReader.ImageKey[pair.Value].Image);
                    }

                    // Part pictures are set by attachment type. Types 0 to 2 look up keys built
                    // from the attachment ID, types 3 and 4 from the weapon ID, and other types
                    // change nothing. For example, attachment 42 of type 1 uses key LowerRail42.
                    foreach (var attachId in NBattle.BattleInfo.GetWeaponAttachmentIDs(index))
                    {
                        var attachment = NConfig.ItemReader.Attachment[attachId];

                        switch (attachment.AttachmentType)
                        {
                            case 0:
                                ui.m_qiangkou.url = UIPackage.GetItemURL("hudBattlePVP1", NConfig.EquipPosReader.ImageKey["MuzzleMod" + attachId].Image);
                                break;
                            case 1:
                                ui.m_woba.url = UIPackage.GetItemURL("hudBattlePVP1", NConfig.EquipPosReader.ImageKey["LowerRail" + attachId].Image);
                                break;
                            case 2:
                                ui.m_zhunjing.url = UIPackage.GetItemURL("hudBattlePVP1", NConfig.EquipPosReader.ImageKey["UpperRail" + attachId].Image);
                                break;
                            case 3:
                                ui.m_danxia.url = UIPackage.GetItemURL("hudBattlePVP1", NConfig.EquipPosReader.ImageKey["Magazine" + weaponItemTemplateID].Image);
                                break;
                            case 4:
                                ui.m_qiangtuo.url = UIPackage.GetItemURL("hudBattlePVP1", NConfig.EquipPosReader.ImageKey["Stock" + weaponItemTemplateID].Image);
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    ui.m_name.text = item.Name;
                }
                // A filled slot always responds to clicks.
                ui.changeStateOnClick = true;
            }
            else
            {
                ui.changeStateOnClick = index == NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON; // 近战空手也可以切入
            }
        }

        public static UI_weaponchange CreateInstance()
        {
            return (UI_weaponchange)UIPackage.CreateObject("hudBattlePVP1", "weaponchange");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_c_Index = GetController("c_Index");
            m_OneWeapon = (UI_weaponitemshow)GetChild("OneWeapon");
            m_TwoWeapon = (UI_weaponitemshow)GetChild("TwoWeapon");
            m_Pistol = (UI_weaponitemshow)GetChild("Pistol");
            m_Mellee = (UI_weaponitemshow)GetChild("Mellee");
        }
    }
}
