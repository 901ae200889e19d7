using System.Collections.Generic;
using NConfig;
using UnityEngine;

/// <summary>
/// Shared battle and framework helpers. Files outside namespace NConfig reach this class as
/// "Helper", so it also carries NConfig.Helper's Language, Error and ItemCanSuperposition by
/// deriving from it.
/// </summary>
public partial class Helper : NConfig.Helper
{
    public static Vector3 Vector3Temp;
    public static readonly Vector3 Vector3Zero = Vector3.zero;
    public static readonly Vector3 Vector3One = Vector3.one;
    public static readonly Vector3 ViewportCenter = new Vector3(0.5f, 0.5f, 0f);
    public static RaycastHit RaycastHit;

    // Template ids of the boxes, equal to their asset ids (Config.AssetID.SupplyBox is 90201).
    public const int DeathBox = 90101;
    public const int SupplyBox = 90201;

    public static readonly int LayerDefault = LayerMask.NameToLayer("Default");
    public static readonly int LayerLocalRoleMove = LayerMask.NameToLayer("LocalRoleMove");
    public static readonly int LayerRemoteRoleMove = LayerMask.NameToLayer("RemoteRoleMove");
    public static readonly int LayerLocalRoleBullet = LayerMask.NameToLayer("LocalRoleBullet");
    public static readonly int LayerLocalWeapon = LayerMask.NameToLayer("LocalWeapon");
    public static readonly int LayerLocalWeaponparts = LayerMask.NameToLayer("LocalWeaponparts");
    public static readonly int SupplyBoxLayerMask = LayerMask.NameToLayer("SupplyBox");

    // Bullets hit body colliders and the scene, never move capsules, items or the shooter's own parts.
    public static readonly LayerMask BulletLayerMask = ~LayerMask.GetMask("Ignore Raycast", "UI", "Item",
        "LocalRoleMove", "RemoteRoleMove", "LocalRoleBullet", "LocalWeapon", "LocalWeaponparts");
    public static readonly int AIBulletLayerMask = ~LayerMask.GetMask("Ignore Raycast", "UI", "Item",
        "LocalRoleMove", "RemoteRoleMove", "LocalWeapon", "LocalWeaponparts");
    public static readonly int BoxLayerMask = LayerMask.GetMask("Default");
    public static readonly int LayerMaskScene = LayerMask.GetMask("Default", "Door");

    // Third-person camera: eye height above the role, shoulder offset and distance behind it.
    public const float EyeFollowBattleUser_TargetPosOffsetY = 0.5f;
    public static readonly Vector3 EyeFollowBattleUser_CameraOffset = new Vector3(0.5f, 0f, 0f);
    public const float EyeFollowBattleUserDistance = 1.5f;
    public const float EyeRotateSensitiveHor = 0.2f;
    public const float EyeRotateSensitiveVer = 0.2f;
    public const float FallMaxSpeed = 20f;
    public const float MainCameraFarClipNormal = 1000f;

    // Pitch limits in degrees per pose (positive looks down).
    public const int StandCameraMinLimit = -60;
    public const int StandCameraMaxLimit = 70;
    public const int SquatCameraMinLimit = -60;
    public const int SquatCameraMaxLimit = 70;
    public const int LyingCameraMinLimit = -20;
    public const int LyingCameraMaxLimit = 30;

    /// <summary>Milliseconds per fixed update.</summary>
    public static int FixedUpdateInterval
    {
        get { return Mathf.RoundToInt(Time.fixedDeltaTime * 1000f); }
    }

    /// <summary>
    /// Joystick axes travel as whole units, 100 for a full push, so they fit the sign-magnitude
    /// byte of the status message.
    /// </summary>
    const int MoveJoystickDirUnitMax = 100;

    public static int MoveJoystickDirUnitFromValue(float value)
    {
        return Mathf.RoundToInt(Mathf.Clamp(value, -1f, 1f) * MoveJoystickDirUnitMax);
    }

    public static float MoveJoystickDirValueFromUnit(int unit)
    {
        return (float)unit / MoveJoystickDirUnitMax;
    }

    /// <summary>Speed level of a joystick push: 0 still, 1 walk, 2 run (beyond 0.7 of a full push).</summary>
    public static int MoveJoystickDirUnitToSpeedDocument(int unitHor, int unitVer)
    {
        if (unitHor == 0 && unitVer == 0)
        {
            return 0;
        }
        float push = new Vector2(unitHor, unitVer).magnitude / MoveJoystickDirUnitMax;
        return push > 0.7f ? 2 : 1;
    }

    public static float RadianToAngle(float radian)
    {
        return radian * Mathf.Rad2Deg;
    }

    /// <summary>An angle in degrees goes on the wire as radians in [0, 2π) times 10000.</summary>
    public static ushort AngleToNetSendRadian(float angle)
    {
        return (ushort)Mathf.RoundToInt(Mathf.Repeat(angle, 360f) * Mathf.Deg2Rad * 10000f);
    }

    public static float NetSendRadianToAngle(ushort radian)
    {
        return radian / 10000f * Mathf.Rad2Deg;
    }

    /// <summary>Brings the angle into [-180, 180) first, so 350 is clamped as -10.</summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        return Mathf.Clamp(Mathf.DeltaAngle(0f, angle), min, max);
    }

    public static void SetLayer(Transform transform, int layer, bool recursive)
    {
        transform.gameObject.layer = layer;
        if (recursive)
        {
            foreach (Transform child in transform)
            {
                SetLayer(child, layer, true);
            }
        }
    }

    public static bool IsBeyondTheSoundMaxDistance(AudioSource source, Transform listener)
    {
        return (source.transform.position - listener.position).sqrMagnitude > source.maxDistance * source.maxDistance;
    }

    /// <summary>
    /// Puts the ragdoll in the pose of the role's skeleton (bones matched by name) and pushes its
    /// bodies with the force.
    /// </summary>
    public static void InitRagdoll(Transform pose, Transform ragdoll, Vector3 force)
    {
        ragdoll.localPosition = pose.localPosition;
        ragdoll.localRotation = pose.localRotation;
        var body = ragdoll.GetComponent<Rigidbody>();
        if (body != null)
        {
            body.AddForce(force, ForceMode.Impulse);
        }
        foreach (Transform child in ragdoll)
        {
            var source = pose.Find(child.name);
            if (source != null)
            {
                InitRagdoll(source, child, force);
            }
        }
    }

    private static HashSet<int> s_RoleConfigID;

    /// <summary>Asset ids of the role templates (Item table, type Role).</summary>
    public static HashSet<int> SetRoleConfigID
    {
        get
        {
            if (s_RoleConfigID == null)
            {
                s_RoleConfigID = new HashSet<int>();
                foreach (var template in ItemReader.ItemTemplate.Values)
                {
                    if (template.ItemType == EItemType.Role)
                    {
                        s_RoleConfigID.Add(template.AssetID);
                    }
                }
            }
            return s_RoleConfigID;
        }
    }

    public static void QuitApplication()
    {
        Application.Quit();
    }
}
