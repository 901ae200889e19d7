/*
 * Generated int constants for seven gun classes, 0 to 6; CountEGunWeaponType = 7 gives their count
 * for sizing per-class arrays.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EGunWeaponType
	{
		public const int SniperRifle = 0;
		public const int Pistol = 1;
		public const int SubmachineGun = 2;
		public const int LightMachineGun = 3;
		public const int AssaultRifle = 4;
		public const int Shotgun = 5;
		public const int DesignatedMarksmanRifle = 6;
		public const int CountEGunWeaponType = 7;
	}
}

#endregion
