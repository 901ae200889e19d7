/*
 * BindAll registers nothing, so calling it has no effect.
 */
using FairyGUI;

namespace NUIExport.UITeachTips
{
	public class UITeachTipsBinder
	{
		public UITeachTipsBinder()
		{
		}

		public static void BindAll()
		{
		}
	}
}
