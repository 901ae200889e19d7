/*
 * Defines battle enums for mode, interactive object kind, pose animation, flight state, UI notify
 * slots, hide reasons, weapon swap moves and member life state. MemberNotifyUIState and
 * MemberLiveState each end in a Count equal to the number of entries before it, 5 and 4.
 */
using UnityEngine;

namespace NBattle
{
    /// <summary>
    /// Each named mode's value matches its numeral, so Four is 4, and Invalid = 0 is what an unset
    /// field holds.
    /// </summary>
    public enum EBattleMode
    {
        Invalid = 0,
        Single = 1,
        Two = 2,
        Four = 4
    }

    public enum InteractiveType
    {
        Item = 0,
        Box = 1,
        Door = 2,
    }

    public enum AnimationType
    {
        Invalid = -1,
        Stand = 0,
        Squat = 1,
        Lying = 2,
        Dying = 3
    }

    public enum FlyState
    {
        Down = 0,
        Open = 4,
        TakeOff = 5,
        Flying = 3,
        Count,
    };

    public enum MemberNotifyUIState
    {
        UI_DeadState = 0,
        UI_Hp,
        UI_Voice,
        UI_MapSign,
        UI_FlyState,
        Count,
    }

    /// <summary>
    /// The values are distinct powers of two, so each reason owns one bit and several can share one
    /// int, e.g. 1 | 4 = 5.
    /// </summary>
    public enum EHideSceneObjectReason
    {
        ContainerInvisible = 1,
        BuilingFarAwayCamera = 2,
        OutOfCameraFrustum = 4
    }

    public enum WeaponChangeType
    {
        LeftWeaponToHand = 0,
        RightWeaponToHand,
        PistolToHand,
        LeftWeaponToBack,
        RightWeaponToBack,
        PistolToBack,
        LeftToRight,
        RightToLeft,
        LeftToPistol,
        RightToPistol,
        PistolToLeft,
        PistolToRight,
        RecoverySwitchTakeOut,
        RecoverySwitchTakeOutLeft,
        RecoveryPistolToHand,
    }

    public enum MemberLiveState
    {
        Live,
        Dying,
        Dead,
        Leave,
        Count,
    };
}
