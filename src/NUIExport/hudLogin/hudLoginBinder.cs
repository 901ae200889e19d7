/*
 * Binds the hudLogin main URL to UI_main, so call it before CreateInstance.
 */
using FairyGUI;

namespace NUIExport.hudLogin
{
	public class hudLoginBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.hudLogin.UI_main.URL, typeof(UI_main));
		}
	}
}
