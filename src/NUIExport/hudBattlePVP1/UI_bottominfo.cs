/*
 * Drives the bottom battle HUD strip: the current weapon's ammo readout, the reload button, and
 * the helmet and cloth armor durability images. ConstructFromXML binds the child widgets by name,
 * and Setup_AfterAdd later relies on those fields. Setup_AfterAdd wires the reload click, draws
 * once through ShowUI and subscribes OnEvent, which Dispose removes again. After that, UI events
 * decide what to redraw: equipment changes redraw both parts, bullet and bag changes redraw the
 * weapon part, and durability changes redraw the armor part. All values are read fresh from
 * BattleInfo and the ItemReader tables on each redraw.
 */
namespace NUIExport.hudBattlePVP1
{
    using FairyGUI;
    using FairyGUI.Utils;
    using HighlightingSystem;
    using NBattle;
    using NConfig;
    using UnityEngine;

    public class UI_bottominfo : GComponent
    {
        public GProgressBar m_recoveryTime;
        public UI_BloodBar m_bloodBar;
        public UI_curWeaponInfo m_weaponInfo;
        public GButton m_ReloadBtn;
        public GImage m_yifu;
        public GImage m_toukui;
        public GImage m_yifu_red;
        public GImage m_toukui_red;

        public const string URL = "ui://d39c1qv4ax3ib8";

        public override void Setup_AfterAdd(XML xml)
        {
            base.Setup_AfterAdd(xml);
            // The reload tap does nothing while a reload is running or auto-fire aiming is on.
            // Otherwise the reload request goes out only for a living local player whose character
            // is not bolting, but the teach-button event fires even when the player is dead.
            m_ReloadBtn.onClick.Add(delegate
            {
                // 如果是正在装弹就别发送装弹请求了
                if (!BattleInfo.isReload && !UserInputManager.AimAutoFireState)
                {
                    if (BattleInfo.LocalPlayerMember.IsAlive)
                    {
                        if (!BattleInfo.LocalPlayerMember.charcter.m_IsBolting)
                        {
                            // 发送换弹请求
                            UserInputManager.TryReload(true);
                        }
                    }
                    // 换弹的时候才告诉服务器这是教学按钮
                    NEventSystem.UI.Trigger(EventKeyUI.TeachBtnEvent, "Reloadinvoice");
                }
            });          

            ShowUI();
            // The listener is added after the first draw, so events only trigger later redraws.
            NEventSystem.UI.AddListener(OnEvent);
        }

        public override void Dispose()
        {
            base.Dispose();
            NEventSystem.UI.DelListener(OnEvent);
        }

        private void OnEvent(EventKey key, params object[] event_data)
        {
            // RefreshEquipItem redraws both weapon and armor, unlike the narrower events below.
            if (key.Equal(EventKeyUI.RefreshEquipItem))
            {
                ShowUI();
            }
            else if (key.Equal(EventKeyUI.BulletNumChange))//刷新枪械子弹
            {
                showWeaponInfo();

                // 没有子弹自动切枪,喊着有子弹换弹
                if (BattleInfo.CurWeaponBullet == 0)
                {
                    m_weaponInfo.m_t0.Play();
                    UserInputManager.TryReload(false);
                }
            }
            else if (key.Equal(EventKeyUI.AddItem) || key.Equal(EventKeyUI.RemoveBagItem))
            {
                showWeaponInfo();
            }
            else if (key.Equal(EventKeyUI.RefreshArmorDurable))
            {
                // 装备减少刷新UI
                showArmor();
            }
        }

        public void ShowUI()
        {
            showWeaponInfo();
            showArmor();
        }

        private void showWeaponInfo()
        {
            // Template ID 0 means no weapon in the current slot, which hides the panel.
            int curWeaponID = BattleInfo.GetEquipTemplateID(BattleInfo.CurWeaponIndex);
            if (curWeaponID == 0)
            {
                m_weaponInfo.visible = false;
            }
            else
            {
                NConfig.Item.Types.StItemTemplate itemT = ItemReader.ItemTemplate[curWeaponID];
                // 只显示配枪和装备的枪
                if (itemT.ItemType != (int)NConst.EItemModelType.Melee)
                {
                    m_weaponInfo.visible = true;

                    int bullet = BattleInfo.CurWeaponBullet;
                    // The reserve count is the bag count of the gun's Ammunition item, not a
                    // per-weapon value.
                    NConfig.Item.Types.StGunWeapon gun = ItemReader.GunWeapon[curWeaponID];
                    int count = BattleInfo.GetItemCount(gun.Ammunition);

                    // Colouring, traced: 0 loaded and 0 reserve gives a fully red "0/0"; 0 and 30
                    // gives a red "0" then "/30"; 12 and 0 gives "12/" then a red "0".
                    if (bullet == 0 && count == 0)
                    {
                        m_weaponInfo.m_ammoNum.text = string.Format("[color=#FF0000]{0}/{1}[/color]", bullet, count);
                    }
                    else
                    {
                        string oneStr = bullet == 0 ? string.Format("[color=#FF0000]{0}[/color]", bullet) : bullet.ToString();
                        string twoStr = count == 0 ? string.Format("[color=#FF0000]{0}[/color]", count) : count.ToString();
                        m_weaponInfo.m_ammoNum.text = oneStr + "/" + twoStr;
                    }
                }
                else
                {
                    m_weaponInfo.visible = false;
                }
            }
            // The reload button follows the ammo panel, so it is hidden for an empty slot or a
            // melee weapon.
            m_ReloadBtn.visible = m_weaponInfo.visible;
        }

        private void showArmor()
        {
            _showArmorInfo(NConst.EEquipPos.EQUIP_TYPE_HELMET, m_toukui, m_toukui_red);
            _showArmorInfo(NConst.EEquipPos.EQUIP_TYPE_CLOTH, m_yifu, m_yifu_red);
        }

        /// <summary>
        /// backPic is the full armor icon and frontPic is the overlay whose fill shows the lost
        /// share of durability.
        /// </summary>
        private void _showArmorInfo(NConst.EEquipPos index, GImage backPic, GImage frontPic)
        {
            // Armor ID 0 means the slot is empty, so both images are hidden and no config lookup
            // is made.
            int armorID = BattleInfo.GetEquipTemplateID(index);
            backPic.visible = armorID != 0 ? true : false;
            frontPic.visible = armorID != 0 ? true : false;

            if (armorID != 0)
            {
                NConfig.Item.Types.StArmor armorInfo = ItemReader.Armor[armorID];                
                float armorDurable = BattleInfo.EquipData[index];
                float totalArmorDurable = armorInfo.Attrs[NConfig.EAttr.Durable];
                // Example: 30 durability left of 100 gives percent 0.3, so the front image fills
                // 0.7. At 0 or below, both images are hidden even though armor is equipped.
                float percent = armorDurable / totalArmorDurable;
                frontPic.fillAmount = 1f - percent;
                backPic.visible = percent <= 0f ? false : true;
                frontPic.visible = percent <= 0f ? false : true;
            }
        }

        public static UI_bottominfo CreateInstance()
        {
            // Builds component "bottominfo" from package "hudBattlePVP1" and casts it to this
            // class.
            return (UI_bottominfo)UIPackage.CreateObject("hudBattlePVP1", "bottominfo");
        }

        /// <summary>
        /// The explicit casts throw if a child with that name has a different type.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_recoveryTime = (GProgressBar)GetChild("recoveryTime");
            m_bloodBar = (UI_BloodBar)GetChild("bloodBar");
            m_weaponInfo = (UI_curWeaponInfo)GetChild("weaponInfo");
            m_ReloadBtn = (GButton)GetChild("ReloadBtn");
            m_yifu = (GImage)GetChild("yifu");
            m_toukui = (GImage)GetChild("toukui");
            m_yifu_red = (GImage)GetChild("yifu_red");
            m_toukui_red = (GImage)GetChild("toukui_red");
        }
    }
}
