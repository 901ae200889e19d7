/*
 * Declares the option enums and one serializable struct for the decal system. Each enum names one
 * choice, such as cast method, fade timing and wrap mode, masking, parent and selection,
 * projection, shader pass count, render path and transparency. Their values run from zero in
 * declaration order.
 */
using System;

namespace LlockhamIndustries.Decals
{
	public enum CastMethod
	{
		Point
		,
		Area
	}

	public enum CollisionCondition
	{
		Enter
		,
		Delay
		,
		Constant
		,
		Exit
	}

	public enum FadeMethod
	{
		OnEnable
		,
		OnInvoke
	}

	public enum FadeType
	{
		Alpha
		,
		Scale
		,
		Both
	}

	public enum FadeWrapMode
	{
		Once
		,
		Clamp
		,
		Loop
		,
		PingPong
	}

	public enum GlossType
	{
		Shine
		,
		Dull
	}

	public enum MaskMethod
	{
		DrawOnEverythingExcept
		,
		OnlyDrawOn
	}

	public enum PrintParent
	{
		Default
		,
		Surface
	}

	public enum PrintSelection
	{
		All
		,
		Random
		,
		Layer
		,
		Tag
	}

	/// <summary>
	/// Marked serializable so serializers that honor the attribute can save the pool id and overlap
	/// strength pair as a field.
	/// </summary>
	[Serializable]
	public struct PrinterOverlap
	{
		public int poolId;
		public float intersectionStrength;
	}

	public enum ProjectionType
	{
		Decal
		,
		OmniDecal
	}

	public enum PropertyType
	{
		Color
		,
		Float
		,
		Combo
	}

	public enum RotationSource
	{
		Velocity
		,
		Random
	}

	public enum ShaderReplacement
	{
		SinglePass
		,
		DoublePass
		,
		TriplePass
		,
		Classic
	}

	public enum SystemPath
	{
		Forward
		,
		Deferred
	}

	public enum TransparencyType
	{
		Cutout
		,
		Blend
	}
}
