/*
 * Generated int constants for actor attribute slots, numbered 0 to 9. CountEActorAttr = 10 gives
 * the slot count for sizing arrays or bounding loops.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EActorAttr
	{
		public const int Actor = 0;
		public const int Mask = 1;
		public const int Pants = 2;
		public const int Shoes = 3;
		public const int Shirt = 4;
		public const int Belt = 5;
		public const int Gloves = 6;
		public const int Jacket = 7;
		public const int Head = 8;
		public const int Vest = 9;
		public const int CountEActorAttr = 10;
	}
}

#endregion
