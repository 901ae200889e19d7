/*
 * Registers both hudHome classes by URL, so it must run before any of them is created.
 */
using FairyGUI;

namespace NUIExport.hudHome
{
	public class hudHomeBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.hudHome.UI_zuanshi.URL, typeof(UI_zuanshi));
			UIObjectFactory.SetPackageItemExtension(NUIExport.hudHome.UI_main.URL, typeof(UI_main));
		}
	}
}
