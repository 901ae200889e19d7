/*
 * Generated int indices 0 to 5 in which each Use entry is followed by its Time entry, e.g.
 * UseMedical 2 and then UseMedicalTime 3.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EAnimatorParameters
	{
		public const int UseBanDages = 0;
		public const int UseBanDagesTime = 1;
		public const int UseMedical = 2;
		public const int UseMedicalTime = 3;
		public const int UseEnergyDrink = 4;
		public const int UseEnergyDrinkTime = 5;
		public const int CountEAnimatorParameters = 6;
	}
}

#endregion
