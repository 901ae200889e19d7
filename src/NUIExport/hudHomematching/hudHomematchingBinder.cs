/*
 * Maps each hudHomematching URL to its class so that FairyGUI builds the subclasses; it must run
 * before any CreateInstance call.
 */
using FairyGUI;

namespace NUIExport.hudHomematching
{
	public class hudHomematchingBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.hudHomematching.UI_zuanshi.URL, typeof(UI_zuanshi));
			UIObjectFactory.SetPackageItemExtension(NUIExport.hudHomematching.UI_jinbi.URL, typeof(UI_jinbi));
			// Without this line the combo box is built as a plain GComboBox and has no
			// ItemGrayCondition.
			UIObjectFactory.SetPackageItemExtension(NUIExport.hudHomematching.UI_button_choose.URL, typeof(UI_button_choose));
			UIObjectFactory.SetPackageItemExtension(NUIExport.hudHomematching.UI_name_information.URL, typeof(UI_name_information));
			UIObjectFactory.SetPackageItemExtension(NUIExport.hudHomematching.UI_main.URL, typeof(UI_main));
		}
	}
}
