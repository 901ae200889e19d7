/*
 * Generated int constants for four throwables, 0 to 3, with CountEThrowableType = 4 as their
 * count.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EThrowableType
	{
		public const int FragGrenade = 0;
		public const int MolotovCocktail = 1;
		public const int SmokeGrenade = 2;
		public const int StunGrenade = 3;
		public const int CountEThrowableType = 4;
	}
}

#endregion
