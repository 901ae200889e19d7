/*
 * Generated int constants for four melee weapons, 0 to 3, counted by CountEMelleeWeaponType = 4.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EMelleeWeaponType
	{
		public const int Crowbar = 0;
		public const int Pan = 1;
		public const int Sickle = 2;
		public const int Machete = 3;
		public const int CountEMelleeWeaponType = 4;
	}
}

#endregion
