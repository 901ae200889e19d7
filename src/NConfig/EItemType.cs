/*
 * Generated int constants for eleven item categories, 0 to 10, with CountEItemType = 11. The
 * values overlap other tables here, e.g. Armor = 4 equals EGunWeaponType.AssaultRifle.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EItemType
	{
		public const int GunWeapon = 0;
		public const int Ammunition = 1;
		public const int Attachment = 2;
		public const int MelleeWeapon = 3;
		public const int Armor = 4;
		public const int Consumable = 5;
		public const int Throwable = 6;
		public const int Role = 7;
		public const int Box = 8;
		public const int SceneSpecial = 9;
		public const int BattleEnd = 10;
		public const int CountEItemType = 11;
	}
}

#endregion
