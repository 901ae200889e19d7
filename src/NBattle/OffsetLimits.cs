using UnityEngine;
using System;
using RootMotion.FinalIK;

namespace NBattle 
{
	/// <summary>
	/// Limits the position offset of an FBBIK effector.
	/// </summary>
	[Serializable]
	public class OffsetLimits
	{
		// The effector type (this is just an enum)
		[Tooltip("The effector type (this is just an enum)")]
		public FullBodyBipedEffector Effector;
		
		// Spring force, if zero then this is a hard limit, if not, offset can exceed the limit.
		[Tooltip("Spring force, if zero then this is a hard limit, if not, offset can exceed the limit.")]
		public float spring;
		
		// Which axes to limit the offset on?
		[Tooltip("Which axes to limit the offset on?")]
		public bool X, Y, Z;
		
		// The limits
		[Tooltip("The limits")]
		public float MinX, MaxX, MinY, MaxY, MinZ, MaxZ;
		
		/// <param name="e">IKEffector to limit.</param>
		/// <param name="rootRotation">Rotation space to apply to the effector effector.positionOffset.</param>
		public void Apply(IKEffector e, Quaternion rootRotation)
		{
			// Limits apply per axis in root space. The result is turned back to world space at the
			// end.
			Vector3 o = Quaternion.Inverse(rootRotation) * e.positionOffset;
			
			// A spring of zero or less is a hard clamp.
			if (this.spring <= 0)
			{
				if (this.X) o.x = Mathf.Clamp(o.x, this.MinX, this.MaxX);
				if (this.Y) o.y = Mathf.Clamp(o.y, this.MinY, this.MaxY);
				if (this.Z) o.z = Mathf.Clamp(o.z, this.MinZ, this.MaxZ);
			}
			else
			{
				if (this.X) o.x = this.SpringAxis(o.x, this.MinX, this.MaxX);
				if (this.Y) o.y = this.SpringAxis(o.y, this.MinY, this.MaxY);
				if (this.Z) o.z = this.SpringAxis(o.z, this.MinZ, this.MaxZ);
			}
			
			e.positionOffset = rootRotation * o;
		}
		
		// Spring axis value in limits
		private float SpringAxis(float value, float min, float max)
		{
			// Values strictly inside the limits pass unchanged.
			if (value > min && value < max) return value;
			if (value < min) return this.Spring(value, min, true);
			return this.Spring(value, max, false);
		}
		
		// Spring above/below the limit
		private float Spring(float value, float limit, bool negative)
		{
			// For example, value 1.5, max 1 and spring 0.5 give distance 0.5 and a pull of 0.25,
			// so the result is 1.25. The clamp never pulls past the limit, so a spring of 1 or
			// more lands exactly on it.
			float distance = value - limit;
			float springForce = distance * this.spring;
			
			// Mirrored for the lower limit: value -1.5, min -1 and spring 0.5 give -1.25.
			if (negative) return value + Mathf.Clamp(-springForce, 0, -distance);
			return value - Mathf.Clamp(springForce, 0, distance);
		}
	}
}
