/*
 * Registers both UITeaching classes; BindAll must run before the main screen is created, or its
 * button casts throw.
 */
using FairyGUI;

namespace NUIExport.UITeaching
{
	public class UITeachingBinder
	{
		public UITeachingBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.UITeaching.UI_choose_kuang.URL, typeof(UI_choose_kuang));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UITeaching.UI_main.URL, typeof(UI_main));
		}
	}
}
