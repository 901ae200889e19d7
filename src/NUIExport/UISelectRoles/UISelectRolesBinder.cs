/*
 * Registers both UISelectRoles classes against their item URLs; BindAll must run before the main
 * screen is created.
 */
using FairyGUI;

namespace NUIExport.UISelectRoles
{
	public class UISelectRolesBinder
	{
		public UISelectRolesBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISelectRoles.UI_tishi.URL, typeof(UI_tishi));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UISelectRoles.UI_main.URL, typeof(UI_main));
		}
	}
}
