/*
 * Generated int constants for five consumables, 0 to 4, with CountEConsumableType = 5 as their
 * count.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EConsumableType
	{
		public const int AdrenalineSyringe = 0;
		public const int Bandage = 1;
		public const int EnergyDrink = 2;
		public const int FirstAidKit = 3;
		public const int MedKit = 4;
		public const int CountEConsumableType = 5;
	}
}

#endregion
