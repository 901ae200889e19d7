/*
 * Generated int constants 0 to 2 for shoot modes, with CountEShootMode = 3.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EShootMode
	{
		public const int AutoInterval = 0;
		public const int AutoAction = 1;
		public const int AutoThree = 2;
		public const int CountEShootMode = 3;
	}
}

#endregion
