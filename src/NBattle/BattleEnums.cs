namespace NBattle
{
    /// <summary>
    /// SceneObjectCharacter.m_ActionState: the Equip values are the ground states (-1 standing,
    /// 0 walking, 1 running) that a jump turns into its plain value, 2 and up.
    /// </summary>
    public enum JumpType
    {
        EquipStandJump = -1,
        EquipSlow = 0,
        EquipMoveJump = 1,
        StandJump = 2,
        MoveJump = 3,
        Slow = 4,
    }

    /// <summary>
    /// StItemTemplate.Action of a weapon, which is also its animator layer: 2 one-hand guns,
    /// 6 shotguns, 4, 10, 11, 12 and 14 two-hand guns (BattleRoleCompInput).
    /// </summary>
    public enum MainWeaponType
    {
        Pistol = 2,
        SMG = 2,
        Assault = 4,
        Shotgun = 6,
        MachineGun = 10,
        Snipe = 11,
        LongRifle = 12,
        Crossbow = 14,
    }

    /// <summary>
    /// StGunWeapon.WeaponActionType: which reload and bolt actions the gun plays.
    /// </summary>
    public enum WeaponActionType
    {
        AssualtRifle,
        SubmachineGun,
        Pistol,
        SniperRifle,
        Present,
    }

    /// <summary>
    /// The fly stages the HUD shows (EventKeyUI.TakeOffPlaneStatus, a C_Parachute page each).
    /// </summary>
    public enum TakeOffPlaneStatusType
    {
        HasFallenDown = 1,
        FlyUiNextOpen = 3,
        OpenParachute = 4,
        FlyUIClose = 5,
    }

    /// <summary>
    /// Why the local player takes damage it reports itself (FIGHT_CUSTOM_C2S_DAMAGE_TARGET).
    /// </summary>
    public enum EDamageType
    {
        BOX_FALL,
    }
}
