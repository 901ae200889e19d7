/// <summary>
/// Kinds of direction marker: hits by weapon class, and heard guns and steps.
/// </summary>
public enum IndicationType
{
    None,
    MachineCarbine,
    Pistol,
    SniperRifle,
    AudioGun,
    AudioStep,
}

/// <summary>
/// The eight 45 degree sectors around the player that a marker points from.
/// </summary>
public enum IndictionAngleType
{
    Forward,
    LeftFore,
    RightFore,
    Left,
    Right,
    LeftBack,
    RightBack,
    Back,
}

/// <summary>
/// What an AudioIndicationTrigger listens to.
/// </summary>
public enum TriggerType
{
    PlayerTrigger,
}
