/*
 * Generated int indices 0 to 36 for attributes, with no gaps, so CountEAttr = 37 can size one
 * array with a value per attribute. Unlike enum members, plain int constants index arrays and
 * compare with ints without casts, but the compiler won't reject a number outside the range.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EAttr
	{
		public const int Health = 0;
		public const int BodyAttack = 1;
		public const int HeadAttack = 2;
		public const int BodyDefence = 3;
		public const int HeadDefence = 4;
		public const int Durable = 5;
		public const int Clip = 6;
		public const int Reload = 7;
		public const int ReloadReduce = 8;
		public const int ShootInterval = 9;
		public const int ThreeInterval = 10;
		public const int ShootIntervalReduce = 11;
		public const int HorPitch = 12;
		public const int HorPitchReduce = 13;
		public const int VerPitch = 14;
		public const int VerPitchReduce = 15;
		public const int PitchGoTime = 16;
		public const int PitchBackTime = 17;
		public const int CrossRangeMin = 18;
		public const int CrossRangeMax = 19;
		public const int CrossMoveRangeMax = 20;
		public const int CrossAimRangeMax = 21;
		public const int CrossRange = 22;
		public const int CrossOutTime = 23;
		public const int CrossInTime = 24;
		public const int CrossMoveOutTime = 25;
		public const int CrossReduce = 26;
		public const int CameraShakeRange = 27;
		public const int CameraShakeTime = 28;
		public const int CameraShakeReduce = 29;
		public const int ShotRadius = 30;
		public const int ShotRadiusReduce = 31;
		public const int MirrorMultiple = 32;
		public const int OpenMirrorTime = 33;
		public const int OpenMirrorTimeReduce = 34;
		public const int DamageFactor = 35;
		public const int ShotAmmoCount = 36;
		/// <summary>
		/// This equals the highest index plus one (36 + 1), so a new attribute takes 37 and this
		/// count rises to 38.
		/// </summary>
		public const int CountEAttr = 37;
	}
}

#endregion
