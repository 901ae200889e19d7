/*
 * Generated int constants for five attachment slots, 0 to 4, counted by CountEAttachmentType = 5.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EAttachmentType
	{
		public const int MuzzleMod = 0;
		public const int LowerRail = 1;
		public const int UpperRail = 2;
		public const int Magazine = 3;
		public const int Stock = 4;
		public const int CountEAttachmentType = 5;
	}
}

#endregion
