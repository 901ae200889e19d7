/*
 * Registers every hudBattlePVP1 component class with FairyGUI's UIObjectFactory, keyed by each
 * class's URL constant, so that package items are built as those typed classes. The CreateInstance
 * casts and typed GetChild casts in hudBattlePVP1.cs only succeed once these registrations are in
 * place.
 */
using FairyGUI;

namespace NUIExport.hudBattlePVP1
{
    public class hudBattlePVP1Binder
    {
        /// <summary>
        /// Call this once, before any hudBattlePVP1 object is created. The order of the calls
        /// inside does not matter, since each one only records a URL-to-type mapping that is read
        /// at creation time.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_BloodBar.URL, typeof(UI_BloodBar));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_curWeaponInfo.URL, typeof(UI_curWeaponInfo));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_seeyoubtn.URL, typeof(UI_seeyoubtn));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_Sight_AR.URL, typeof(UI_Sight_AR));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_Sight_shotgun.URL, typeof(UI_Sight_shotgun));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_timer.URL, typeof(UI_timer));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_PropsBar.URL, typeof(UI_PropsBar));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_CircleBar.URL, typeof(UI_CircleBar));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_tipsInfo.URL, typeof(UI_tipsInfo));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_DeathMessage.URL, typeof(UI_DeathMessage));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_Pickup_items.URL, typeof(UI_Pickup_items));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_tagBtn.URL, typeof(UI_tagBtn));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_arrow.URL, typeof(UI_arrow));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_minimap.URL, typeof(UI_minimap));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_maxMap_map.URL, typeof(UI_maxMap_map));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_maxMap.URL, typeof(UI_maxMap));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_ruler.URL, typeof(UI_ruler));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_Direction_indicator.URL, typeof(UI_Direction_indicator));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_meter_name.URL, typeof(UI_meter_name));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_direction_meter.URL, typeof(UI_direction_meter));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_circle.URL, typeof(UI_circle));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_leftJoystick.URL, typeof(UI_leftJoystick));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_actionBtn.URL, typeof(UI_actionBtn));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_KDinfo.URL, typeof(UI_KDinfo));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_hit_like.URL, typeof(UI_hit_like));
            // UI_PropsBar casts its seven icon children to UI_Props. Without this entry those
            // casts throw InvalidCastException.
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_Props.URL, typeof(UI_Props));
            // One registration covers both DrugsShortcutBar and GrenadeShortcutBar in UI_main,
            // because both are cast to UI_ShortcutBar.
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_ShortcutBar.URL, typeof(UI_ShortcutBar));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_bottominfo.URL, typeof(UI_bottominfo));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_team_blood.URL, typeof(UI_team_blood));
            // UI_btnSeeyou is a different class from UI_seeyoubtn, registered above. UI_main's
            // btnSeeYou child is cast to this one.
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_btnSeeyou.URL, typeof(UI_btnSeeyou));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_Sight.URL, typeof(UI_Sight));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_weaponitemshow.URL, typeof(UI_weaponitemshow));
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_weaponchange.URL, typeof(UI_weaponchange));
            // The fully qualified name selects hudBattlePVP1's UI_main and its URL, not the
            // UI_main that funcBagBinder registers.
            UIObjectFactory.SetPackageItemExtension(NUIExport.hudBattlePVP1.UI_main.URL, typeof(UI_main));
        }
    }
}
