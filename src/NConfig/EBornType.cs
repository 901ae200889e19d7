/*
 * Generated int constants 0 to 2 for spawn types, counted by CountEBornType = 3.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EBornType
	{
		public const int RandRolePrepare = 0;
		public const int RandItemPrepare = 1;
		public const int RandItemBattle = 2;
		public const int CountEBornType = 3;
	}
}

#endregion
