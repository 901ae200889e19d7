/*
 * Registers all seven UISetup_new classes with FairyGUI's factory through their URL constants.
 * BindAll must run before any UISetup_new item is created, because UI_main and UI_m_opreation cast
 * their children to the other registered types. Order within BindAll does not matter, since
 * objects are created only later.
 */
using FairyGUI;

namespace NUIExport.UISetup_new
{
	public class UISetup_newBinder
	{
		public UISetup_newBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISetup_new.UI_Setting2.URL, typeof(UI_Setting2));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISetup_new.UI_m_opreation.URL, typeof(UI_m_opreation));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISetup_new.UI_Language_popup.URL, typeof(UI_Language_popup));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISetup_new.UI_Language.URL, typeof(UI_Language));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISetup_new.UI_Setting3.URL, typeof(UI_Setting3));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISetup_new.UI_Setting1.URL, typeof(UI_Setting1));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISetup_new.UI_main.URL, typeof(UI_main));
		}
	}
}
