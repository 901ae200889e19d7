/*
 * Registers the window frame and main classes; BindAll must run before UI_main is created, or its
 * frame cast throws.
 */
using FairyGUI;

namespace NUIExport.UImatchingwait
{
	public class UImatchingwaitBinder
	{
		public UImatchingwaitBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.UImatchingwait.UI_WindowFrame.URL, typeof(UI_WindowFrame));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UImatchingwait.UI_main.URL, typeof(UI_main));
		}
	}
}
