/*
 * Generated int constants for the six ammo types, 0 to 5, with CountEAmmunitionType = 6 as their
 * count.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EAmmunitionType
	{
		public const int AmmoMagnum300 = 0;
		public const int AmmoACP45 = 1;
		public const int AmmoGauge12 = 2;
		public const int Ammo5d56mm = 3;
		public const int Ammo7d62mm = 4;
		public const int Ammo9mm = 5;
		public const int CountEAmmunitionType = 6;
	}
}

#endregion
