/*
 * Maps the UIinfobox main item URL to UI_main; call BindAll before creating it.
 */
using FairyGUI;

namespace NUIExport.UIinfobox
{
	public class UIinfoboxBinder
	{
		public UIinfoboxBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.UIinfobox.UI_main.URL, typeof(UI_main));
		}
	}
}
