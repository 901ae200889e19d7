/*
 * Drives one equipment slot's weapon panel in the battle bag. The constructor records the slot,
 * maps the five attachment buttons under keys 0 to 4, and wires the touch handlers and the drop
 * button. ShowWeapon then redraws the whole panel from BattleInfo and the ItemReader tables, and
 * it must be called again whenever the slot changes. An empty slot shows a default melee label on
 * the melee slot and an empty page on any other slot. A filled gun slot also shows ammo counts and
 * its attachment slots. The public m_tips must be assigned before the icon is clicked, because the
 * click handler writes into it.
 */
using NBattle;
using NConfig;
using static NConfig.Item;
using WelvoLor;
using NUIExport.funcBag;
using System.Collections.Generic;
using Types = NConfig.Item.Types;
using NFramework;
using NNetLogic;
using UnityEngine;
using static NConst;
using FairyGUI;

namespace NUIInternal
{
    /// <summary>
    /// 主武器，背包武器显示
    /// </summary>
    public class UI_BagWeaponInfo : EventDispatcher
    {
        private UI_WeaponInfo m_data;
        private EEquipPos m_index;
        private ObjectID m_ident;
        public UI_Tips m_tips;
        /// <summary>
        /// The keys also serve as attachment type numbers. ShowWeapon shows a button only when the
        /// gun's AttachmentTypes contains its key, and fills it with the fitted attachment whose
        /// AttachmentType equals that key.
        /// </summary>
        public Dictionary<int, GButton> m_lstAttachments = new Dictionary<int, GButton>();
        public UI_BagWeaponInfo(UI_WeaponInfo data, EEquipPos index)
        {
            m_data = data;
            m_index = index;
            m_lstAttachments.Add(0, data.m_Attachment0);
            m_lstAttachments.Add(1, data.m_Attachment1);
            m_lstAttachments.Add(2, data.m_Attachment2);
            m_lstAttachments.Add(3, data.m_Attachment3);
            m_lstAttachments.Add(4, data.m_Attachment4);

            m_data.onTouchBegin.Add(OnTouchDown);
            m_data.onTouchEnd.Add(OnTouchUp);

            m_data.m_dropBtn.onClick.Add(onClickDropWeapon);
        }

        public void OnTouchDown(EventContext context)
        {
        }

        public void OnTouchUp(EventContext context)
        {
        }

        void onClickDropWeapon(EventContext context)
        {
            // Asks the server to discard one unit of the item currently in this slot. The item is
            // looked up at click time rather than cached. The panel is not changed here and is
            // redrawn only by a later ShowWeapon.
            NNetLogic.MsgBattleProp.RequestGiveUPItem(NConst.ViewTypeEquip, BattleInfo.GetEquip(m_index).GetIdent(), 1);
        }

        public void ShowWeapon()
        {
            // A template ID of 0 marks an empty slot and selects the branch below.
            int templateID = BattleInfo.GetEquipTemplateID(m_index);

            // The slot number is shown one-based, so the enum value 0 is displayed as 1.
            m_data.m_index.text = ((int)m_index + 1).ToString();

            if (templateID == 0)
            {
                if (m_index == EEquipPos.EQUIP_TYPE_COL_WEAPON)
                {
                    m_data.m_c_equip.selectedPage = "近战武器";
                    m_data.m_gunType.text = NConfig.Helper.Language("Weapon_01");
                    m_data.m_name.text = NConfig.Helper.Language("Weapon_02");
                }
                else
                {
                    m_data.m_c_equip.selectedPage = "空";
                }
            }
            else
            {
                // This is only a first choice; the selectedIndex assignments below pick the final
                // page for a melee or a gun slot.
                m_data.m_c_equip.selectedPage = "枪械";

                Types.StItemTemplate st = ItemReader.ItemTemplate[templateID];
                if (m_index != EEquipPos.EQUIP_TYPE_COL_WEAPON)
                {
                    Types.StGunWeapon gun = ItemReader.GunWeapon[templateID];

                    m_data.m_gunType.text = NConfig.Helper.Language("GunType_" + gun.GunWeaponType);
                }

                m_data.icon = UIPackage.GetItemURL("basic", st.IconLarge);

                // Set replaces any earlier click handler, so repeated ShowWeapon calls do not
                // stack up several tip openings.
                m_data.GetChild("icon").onClick.Set(() =>
                {
                    m_tips.m_tmpItemData = BattleInfo.GetEquip(m_index);
                    m_tips.m_tmpPos = m_data.LocalToGlobal(Vector2.zero);
                    // Rescales the global x by 1280 over the screen width, then moves the tip left
                    // of the panel by its own width plus 2. For example, on a 1920-wide screen an
                    // x of 960 becomes 640, then 640 minus the tip width minus 2.
                    m_tips.m_tmpPos.x *= 1280f / UnityEngine.Screen.width;
                    m_tips.m_tmpPos.x -= m_tips.width + 2f;
                    m_tips.m_weaponIndex = m_index;
                    m_tips.ShowUI();
                });

                m_data.m_name.text = st.Name;
                if (m_index == EEquipPos.EQUIP_TYPE_COL_WEAPON)
                {
                    m_data.m_c_equip.selectedIndex = 2;
                    Types.StMelleeWeapon MelleeWeapon = ItemReader.MelleeWeapon[templateID];

                }
                else
                {
                    m_data.m_c_equip.selectedIndex = 1;

                    Types.StGunWeapon gunWeapon = ItemReader.GunWeapon[templateID];

                    foreach (KeyValuePair<int, GButton> item in m_lstAttachments)
                    {
                        // Hides every attachment button whose key is not among the gun's
                        // AttachmentTypes.
                        item.Value.visible = gunWeapon.AttachmentTypes.Contains(item.Key);
                    }

                    Types.StItemTemplate stAmmo = ItemReader.ItemTemplate[gunWeapon.Ammunition];
                    m_data.m_ammoName.text = stAmmo.Name;

                    int reloadNumber = BattleInfo.GetWeaponAmmoNum(m_index);
                    int remainingBullets = BattleInfo.GetItemCount(gunWeapon.Ammunition);
                    // UBB must be on for the [color] tags below to render as colour instead of
                    // literal text.
                    m_data.m_reloadNum.UBBEnabled = true;
                    // When both counts are zero the whole text turns red. Otherwise only a zero
                    // part is red, so 0 loaded with 30 carried gives a red 0 followed by /30.
                    if (reloadNumber == 0 && remainingBullets == 0)
                    {
                        m_data.m_reloadNum.text =
                           string.Format("[color=#FF0000]{0}/{1}[/color]", reloadNumber, remainingBullets);
                    }
                    else
                    {
                        string tmpReloadNumberString = reloadNumber == 0 ? string.Format("[color=#FF0000]{0}[/color]", reloadNumber) : reloadNumber.ToString();
                        string tmpRemainingBulletsString = remainingBullets == 0 ? string.Format("[color=#FF0000]{0}[/color]", remainingBullets) : remainingBullets.ToString();
                        m_data.m_reloadNum.text =
                            tmpReloadNumberString + "/" + tmpRemainingBulletsString;
                    }
                    m_data.m_ammoIcon.color = reloadNumber == 0 && remainingBullets == 0 ? Color.red : Color.white;


                    // Maps attachment type to icon name for the attachments actually fitted. Add
                    // throws if two fitted attachments report the same type.
                    Dictionary<int, string> lstAttachmentIcons = new Dictionary<int, string>();
                    foreach (int item in BattleInfo.GetWeaponAttachmentIDs(m_index))
                    {
                        Types.StAttachment stAttachment = ItemReader.Attachment[item];
                        Types.StItemTemplate stAttachmentTemplate = ItemReader.ItemTemplate[item];
                        lstAttachmentIcons.Add(stAttachment.AttachmentType, stAttachmentTemplate.IconNormal);
                    }
                    foreach (KeyValuePair<int, GButton> item in m_lstAttachments)
                    {
                        string iconUrl;
                        // A visible button with no fitted attachment keeps its frame but hides its
                        // inner icon.
                        if (lstAttachmentIcons.TryGetValue(item.Key, out iconUrl))
                        {
                            item.Value.GetChild("icon").visible = true;
                            item.Value.icon = UIPackage.GetItemURL("basic", iconUrl);
                        }
                        else
                        {
                            item.Value.GetChild("icon").visible = false;
                        }
                    }
                }
            }
        }
    }
}
