/*
 * Generated int constants: Helmet 0, Vest 1, and CountEArmorType 2.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EArmorType
	{
		public const int Helmet = 0;
		public const int Vest = 1;
		public const int CountEArmorType = 2;
	}
}

#endregion
