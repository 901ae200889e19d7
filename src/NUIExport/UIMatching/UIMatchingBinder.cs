/*
 * Registers the two UIMatching classes against their item URLs; call BindAll before creating
 * either component.
 */
using FairyGUI;

namespace NUIExport.UIMatching
{
	public class UIMatchingBinder
	{
		public UIMatchingBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.UIMatching.UI_hud_head_team.URL, typeof(UI_hud_head_team));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UIMatching.UI_main.URL, typeof(UI_main));
		}
	}
}
