/*
 * Maps each item URL of the UIFriendship package to its class; UIManager's static constructor
 * finds this class by its name and calls BindAll.
 */
using FairyGUI;

namespace NUIExport.UIFriendship
{
	public class UIFriendshipBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NUIExport.UIFriendship.UI_FriendListItem.URL, typeof(UI_FriendListItem));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UIFriendship.UI_Friend_information.URL, typeof(UI_Friend_information));
			UIObjectFactory.SetPackageItemExtension(NUIExport.UIFriendship.UI_main.URL, typeof(UI_main));
		}
	}
}
