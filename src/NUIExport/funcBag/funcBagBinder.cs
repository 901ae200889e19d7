/*
 * Registers each funcBag component class with FairyGUI's UIObjectFactory under that class's URL
 * constant. After registration, creating one of those package items yields the matching UI_
 * subclass rather than a plain base component.
 */
using FairyGUI;

namespace NUIExport.funcBag
{
	public class funcBagBinder
	{
		/// <summary>
		/// Call this before any of these items is created, including as children of another
		/// component. Items created earlier stay base-class objects.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.funcBag.UI_TipsInfo.URL, typeof(UI_TipsInfo));
			UIObjectFactory.SetPackageItemExtension(NUIExport.funcBag.UI_TipsBtn.URL, typeof(UI_TipsBtn));
			UIObjectFactory.SetPackageItemExtension(NUIExport.funcBag.UI_TipsBtns.URL, typeof(UI_TipsBtns));
			UIObjectFactory.SetPackageItemExtension(NUIExport.funcBag.UI_Tips.URL, typeof(UI_Tips));
			UIObjectFactory.SetPackageItemExtension(NUIExport.funcBag.UI_nearbyitemsinfo.URL, typeof(UI_nearbyitemsinfo));
			UIObjectFactory.SetPackageItemExtension(NUIExport.funcBag.UI_bagitemsinfo.URL, typeof(UI_bagitemsinfo));
			UIObjectFactory.SetPackageItemExtension(NUIExport.funcBag.UI_pickupItemsTitle.URL, typeof(UI_pickupItemsTitle));
			UIObjectFactory.SetPackageItemExtension(NUIExport.funcBag.UI_WeaponInfo.URL, typeof(UI_WeaponInfo));
			UIObjectFactory.SetPackageItemExtension(NUIExport.funcBag.UI_Armor_btn.URL, typeof(UI_Armor_btn));
			UIObjectFactory.SetPackageItemExtension(NUIExport.funcBag.UI_Dropitemsnumtips.URL, typeof(UI_Dropitemsnumtips));
			UIObjectFactory.SetPackageItemExtension(NUIExport.funcBag.UI_main.URL, typeof(UI_main));
		}
	}
}
