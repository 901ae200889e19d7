/*
 * Maps each UIGameover_new item URL to its class so that FairyGUI builds those classes; BindAll
 * must run before any item of this package is created.
 */
using FairyGUI;

namespace NUIExport.UIGameover_new
{
	public class UIGameover_newBinder
	{
		public UIGameover_newBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.UIGameover_new.UI_tishi_new.URL, typeof(UI_tishi_new));
			UIObjectFactory.SetPackageItemExtension("ui://zhfg8950rwvw8", typeof(UI_customor));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UIGameover_new.UI_main.URL, typeof(UI_main));
			UIObjectFactory.SetPackageItemExtension("ui://zhfg8950rzp25", typeof(UI_exc));
		}
	}
}
