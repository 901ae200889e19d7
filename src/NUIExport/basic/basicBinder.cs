/*
 * Registers the basic package's item URLs with FairyGUI so CreateObject builds these classes;
 * named as basic plus Binder, it is found and run by UIManager's static constructor before the
 * basic package is added.
 */
using FairyGUI;

namespace NUIExport.basic
{
	public class basicBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.basic.UI_tittles.URL, typeof(UI_tittles));
			UIObjectFactory.SetPackageItemExtension(NUIExport.basic.UI_Teacher_tips.URL, typeof(UI_Teacher_tips));
			UIObjectFactory.SetPackageItemExtension(NUIExport.basic.UI_times.URL, typeof(UI_times));
			UIObjectFactory.SetPackageItemExtension(NUIExport.basic.UI_timewifiele.URL, typeof(UI_timewifiele));
			UIObjectFactory.SetPackageItemExtension(NUIExport.basic.UI_Warning_sign.URL, typeof(UI_Warning_sign));
			UIObjectFactory.SetPackageItemExtension(NUIExport.basic.UI_Warning_signL.URL, typeof(UI_Warning_signL));
		}
	}
}
