/*
 * Generated int constants for sixteen role actions, 0 to 15, with CountERoleAction = 16. None
 * takes 0, which shifts the rest: Stand is 1 here but 0 in EPose, so a pose value can't pass as an
 * action value unchanged.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class ERoleAction
	{
		public const int None = 0;
		public const int Stand = 1;
		public const int Squat = 2;
		public const int Lying = 3;
		public const int JumpStart = 4;
		public const int JumpEnd = 5;
		public const int Throw = 6;
		public const int LeavePlane = 7;
		public const int OpenParachute = 8;
		public const int FlyDownLand = 9;
		public const int EnterPlane = 10;
		public const int Falling = 11;
		public const int DoorOpen = 12;
		public const int DoorOpenInverse = 13;
		public const int DoorClose = 14;
		public const int Dying = 15;
		public const int CountERoleAction = 16;
	}
}

#endregion
