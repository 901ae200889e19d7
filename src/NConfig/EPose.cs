/*
 * Generated int constants for nine poses, 0 to 8, with CountEPose = 9. Dying is 6 here but 3 in
 * NBattle.AnimationType.
 */
#region Generate by ConfigTool

namespace NConfig
{
	public static class EPose
	{
		public const int Stand = 0;
		public const int Squat = 1;
		public const int Lying = 2;
		public const int FallJump = 3;
		public const int FallParachuteOff = 4;
		public const int FallParachuteOn = 5;
		public const int Dying = 6;
		public const int Dead = 7;
		public const int Plane = 8;
		public const int CountEPose = 9;
	}
}

#endregion
