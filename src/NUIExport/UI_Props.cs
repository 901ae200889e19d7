/*
 * Shows one item template as a battle HUD slot button with its icon and count, and when clicked
 * tries to use that item for the local player. Setting TemplateID pulls the icon from the item
 * config, and the count and the view object from BattleInfo. The click handler later reads that
 * stored view object to build its request. Type 5 items go through an HP check and a use-item
 * request; type 6 items are armed as a throwable through the input manager and the HUD's
 * controllers. Clicks are ignored while the local player is dead or is pulling or casting a
 * grenade.
 */
using FairyGUI;
using FairyGUI.Utils;
using NBattle;
using NConfig;
using static NConst;
using NEventSystem;
using NNetLogic;
using WelvoLor.Interface;
using UnityEngine;

namespace NUIExport
{
    namespace hudBattlePVP1
    {
        public class UI_Props : GButton
        {

            /// <summary>
            /// View object for the current template, refreshed on every TemplateID set; the click
            /// handler reads its ident or template ID, so TemplateID must be assigned before the
            /// slot can be clicked.
            /// </summary>
            public IGameViewObj m_itemData;
            private int templateID;
            public GTextField m_number;

            /// <summary>
            /// Setting this refreshes the whole slot in one pass: the icon URL from the template's
            /// IconNormal in the basic package, the count text from BattleInfo and the view object.
            /// m_number must already be bound by ConstructFromXML, because the setter writes to it.
            /// The getter only returns the stored ID.
            /// </summary>
            public int TemplateID
            {
                get
                {
                    return templateID;
                }
                set
                {
                    templateID = value;
                    NConfig.Item.Types.StItemTemplate template = NConfig.ItemReader.ItemTemplate[templateID];
                    icon = UIPackage.GetItemURL("basic", template.IconNormal);
                    m_number.text = BattleInfo.GetItemCount(templateID).ToString();
                    m_itemData = BattleInfo.GetGameViewObj(templateID);
                }
            }

            public const string URL = "ui://d39c1qv4yv1p20";

            public override void Setup_AfterAdd(XML xml)
            {
                base.Setup_AfterAdd(xml);

                // Every guard below ends the handler silently; the only feedback the player gets
                // is the full-health tip for consumables.
                onClick.Add(() =>
                {
                    if (!BattleInfo.LocalPlayerMember.IsAlive)
                    {
                        return;
                    }
                    if (BattleInfo.LocalPlayerMember.charcter.IsGrenadePullState() || BattleInfo.LocalPlayerMember.charcter.IsGrenadeCastState())
                    {
                        return;
                    }

                    // This branch covers a player who is neither recovering nor bolting and has
                    // zero speed input and a zero move speed factor. The else-if further down
                    // covers the same player while moving, and both run the same item logic.
                    if (!UserInputManager.Target.Target.IsRecovery && !UserInputManager.Target.Target.m_IsBolting && UserInputManager.Target.speedDocument == 0 && UserInputManager.Target.Target.MoveSpeedScalarFactor == 0f)
                    {
                        NConfig.Item.Types.StItemTemplate iTemplate = NConfig.ItemReader.ItemTemplate[templateID];
                        // Type 5 is handled as a consumable gated by HP and type 6 as a throwable;
                        // any other type falls through and nothing happens.
                        if (iTemplate.ItemType == 5)
                        {
                            if (!UserInputManager.Target.Target.m_PickUpWeapon)
                            {
                                NConfig.Item.Types.StConsumable _consumable = NConfig.ItemReader.Consumable[templateID];
                                // Use is allowed only below the consumable's HP limit. With
                                // UseHpLimit 75, HP 60 sends a request, while HP 75 or 80 shows
                                // the Medical_full tip with the limit instead.
                                if (BattleInfo.HP < _consumable.UseHpLimit)
                                {
                                    // No request is sent while another recovery item is in
                                    // progress (RecoveryitemtemplateID is nonzero) or while a
                                    // reload is running.
                                    if (BattleInfo.RecoveryitemtemplateID == 0 && BattleInfo.isReload == false)
                                    {
                                        // Movement is halted before the request so the item is
                                        // used from a standstill; setting the flag first means a
                                        // later click with the flag still set skips the repeated
                                        // Move call.
                                        if (!UserInputManager.m_MovingStop)
                                        {
                                            UserInputManager.m_MovingStop = true;
                                            UserInputManager.Move(Vector3.zero);
                                        }
                                        MsgUseItem.RequestUseItem(NConst.ViewTypeItem, m_itemData.GetIdent());
                                    }
                                }
                                else
                                {
                                    UI.Trigger(EventKeyUI.TipsInfoLocal, NConfig.Helper.Language("Medical_full", _consumable.UseHpLimit));
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (iTemplate.ItemType == 6)
                        {
                            // The grenade is armed only when no weapon pickup is in progress, the
                            // player is not already in grenade state and SwitchModel is -1.
                            if (!UserInputManager.Target.Target.m_PickUpWeapon && !UserInputManager.Target.Target.m_GrenadeState)
                            {
                                if (UserInputManager.Target.Target.SwitchModel == -1)
                                {
                                    // Steps in order: record the grenade asset, set the throwable
                                    // controller to page 1 and clear the weapon index selection,
                                    // send the throwable change through the network call, then set
                                    // m_IsColdWeapon to EQUIP_TYPE_MAX.
                                    UserInputManager.Target.Target.m_GrenadeAssetID = iTemplate.AssetID;
                                    UIHudBattlePVP1.inst.mainComp.m_C_Throwable.selectedIndex = 1;
                                    UIHudBattlePVP1.inst.mainComp.m_WeaponInfo.m_c_Index.selectedIndex = -1;
                                    UserInputManager.ThrowableNetWork(0, m_itemData.TemplateID(), 0, EEquipPos.EQUIP_TYPE_COL_WEAPON);
                                    UserInputManager.Target.Target.m_IsColdWeapon = EEquipPos.EQUIP_TYPE_MAX;
                                }

                            }
                            else if (iTemplate.ItemType == 6)
                            {
                                // The type 6 test leading here always holds, so this runs whenever
                                // the check above failed. Because m_PickUpWeapon must be false, it
                                // acts only while a grenade state is already on, and only to
                                // switch to a grenade with a different asset ID.
                                if (iTemplate.AssetID != UserInputManager.Target.Target.m_GrenadeAssetID && !UserInputManager.Target.Target.m_PickUpWeapon && UserInputManager.Target.Target.SwitchModel == -1)
                                {
                                    UserInputManager.Target.Target.m_GrenadeAssetID = iTemplate.AssetID;
                                    UIHudBattlePVP1.inst.mainComp.m_C_Throwable.selectedIndex = 1;
                                    UIHudBattlePVP1.inst.mainComp.m_WeaponInfo.m_c_Index.selectedIndex = -1;
                                    UserInputManager.ThrowableNetWork(0, m_itemData.TemplateID(), 0, EEquipPos.EQUIP_TYPE_COL_WEAPON);
                                    UserInputManager.Target.Target.m_IsColdWeapon = EEquipPos.EQUIP_TYPE_MAX;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    else if (!UserInputManager.Target.Target.IsRecovery && !UserInputManager.Target.Target.m_IsBolting)
                    {
                        // Moving case: reached when the player is neither recovering nor bolting
                        // but the speed input or the move factor is nonzero. It applies the same
                        // HP, recovery, reload and grenade rules as the standing case.
                        NConfig.Item.Types.StItemTemplate iTemplate = NConfig.ItemReader.ItemTemplate[templateID];
                        if (iTemplate.ItemType == 5)
                        {
                            if (!UserInputManager.Target.Target.m_PickUpWeapon)
                            {
                                NConfig.Item.Types.StConsumable _consumable = NConfig.ItemReader.Consumable[templateID];
                                if (BattleInfo.HP < _consumable.UseHpLimit)
                                {
                                    if (BattleInfo.RecoveryitemtemplateID == 0 && BattleInfo.isReload == false)
                                    {
                                        if (!UserInputManager.m_MovingStop)
                                        {
                                            UserInputManager.m_MovingStop = true;
                                            UserInputManager.Move(Vector3.zero);
                                        }
                                        MsgUseItem.RequestUseItem(NConst.ViewTypeItem, m_itemData.GetIdent());
                                    }
                                }
                                else
                                {
                                    UI.Trigger(EventKeyUI.TipsInfoLocal, NConfig.Helper.Language("Medical_full", _consumable.UseHpLimit));
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (iTemplate.ItemType == 6)
                        {

                            if (!UserInputManager.Target.Target.m_PickUpWeapon && !UserInputManager.Target.Target.m_GrenadeState)
                            {
                                if (UserInputManager.Target.Target.SwitchModel == -1)
                                {
                                    UserInputManager.Target.Target.m_GrenadeAssetID = iTemplate.AssetID;
                                    UIHudBattlePVP1.inst.mainComp.m_C_Throwable.selectedIndex = 1;
                                    UIHudBattlePVP1.inst.mainComp.m_WeaponInfo.m_c_Index.selectedIndex = -1;
                                    UserInputManager.ThrowableNetWork(0, m_itemData.TemplateID(), 0, EEquipPos.EQUIP_TYPE_COL_WEAPON);
                                    UserInputManager.Target.Target.m_IsColdWeapon = EEquipPos.EQUIP_TYPE_MAX;
                                }

                            }
                            else if (iTemplate.ItemType == 6)
                            {
                                if (iTemplate.AssetID != UserInputManager.Target.Target.m_GrenadeAssetID && !UserInputManager.Target.Target.m_PickUpWeapon && UserInputManager.Target.Target.SwitchModel == -1)
                                {
                                    UserInputManager.Target.Target.m_GrenadeAssetID = iTemplate.AssetID;
                                    UIHudBattlePVP1.inst.mainComp.m_C_Throwable.selectedIndex = 1;
                                    UIHudBattlePVP1.inst.mainComp.m_WeaponInfo.m_c_Index.selectedIndex = -1;
                                    UserInputManager.ThrowableNetWork(0, m_itemData.TemplateID(), 0, EEquipPos.EQUIP_TYPE_COL_WEAPON);
                                    UserInputManager.Target.Target.m_IsColdWeapon = EEquipPos.EQUIP_TYPE_MAX;
                                }
                            }
                            else
                            {
                                return;
                            }

                        }
                    }
                });
            }
            /// <summary>
            /// Creates the Props component from the hudBattlePVP1 package. The cast requires the
            /// package to create that item as a UI_Props.
            /// </summary>
            public static UI_Props CreateInstance()
            {
                return (UI_Props)UIPackage.CreateObject("hudBattlePVP1", "Props");
            }

            /// <summary>
            /// Binds the count text child named number. This must happen before any TemplateID set,
            /// because the setter writes to m_number.
            /// </summary>
            public override void ConstructFromXML(XML xml)
            {
                base.ConstructFromXML(xml);
                m_number = (GTextField)GetChild("number");
            }
        }
    }
}
