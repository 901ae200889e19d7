/*
 * Registers six UISetup item URLs with FairyGUI's factory. Four go through the classes' URL
 * constants, and two, for UI_main and UI_Setting1, through literal addresses. BindAll must run
 * before the package's items are created.
 */
using FairyGUI;

namespace NUIExport.UISetup
{
	public class UISetupBinder
	{
		public UISetupBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISetup.UI_Setting2.URL, typeof(UI_Setting2));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISetup.UI_Language_popup.URL, typeof(UI_Language_popup));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISetup.UI_Language.URL, typeof(UI_Language));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISetup.UI_Setting3.URL, typeof(UI_Setting3));
			UIObjectFactory.SetPackageItemExtension("ui://o2o2orjlk4ox2k", typeof(UI_main));
			UIObjectFactory.SetPackageItemExtension("ui://o2o2orjlliel3", typeof(UI_Setting1));
		}
	}
}
