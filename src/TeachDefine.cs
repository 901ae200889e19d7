/// <summary>
/// Which tutorial a player follows; saved by name (TeachInfoItem.teachTypeStr, TeachInfo.f_TeachStepStr).
/// </summary>
public enum TeachPlayerType
{
    None,
    NewPlayerTeach,
    OldPlayerTeach,
    NotTeach,
}

/// <summary>
/// One tutorial; its name is the saved TeachStepBase.teachName, parsed back with Enum.Parse.
/// </summary>
public enum TeachStep
{
    None,
    NewPlayerTeachStepOne,
    NewPlayerTeachStepTwo,
    NewPlayerTeachStepThree,
    HudHome,
    Matching,
    OpenDoor,
    OpenUmbrella,
    SkyDiviing,
    SmallMap,
    PlayerBehaviour,
    UseBandage,
    UseAnodyne,
    ChangeWeapon,
    CirCleRule,
    UseAntitank,
    AutoRun,
}

public enum TeachType
{
    None,
    ForceTeach,
    TriggerTeach,
}

public enum E_TeachStepState
{
    CheckTeach,
    StartTeach,
    ExcuteTeach,
    EndTeach,
}

public enum TeachEventType
{
    EnterOnceTrigger,
    Update,
    LeaveOnceTrigger,
}

public enum TeachWrapperType
{
    TeachCook,
    TeachSelect,
    Button,
}

public enum ShowUITextType
{
    defaultShow,
    TypingEffectShow,
}

// Namespaces that TeachManager and UITeach_Sheld import; nothing in them is used.
namespace Framework { }
namespace XC.Teach { }
namespace NAnimation { }
