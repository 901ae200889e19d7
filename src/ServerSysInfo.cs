using WelvoLor;

/// <summary>
/// Server system notices (E_ON_SYSTEM_INFO), each a VarList led by its NProto.MessageType. A role knocked down or killed
/// (BattleRoleDead: the role, the source or none, the way, its detail, 1 dead or 0 knocked down) goes to the battle UI as
/// EventKeyUI.DeathMessage.
/// </summary>
public static class ServerSysInfo
{
    public static void RegistNetCallbacks()
    {
        NFramework.NetworkManager.GameData.RegisterCallBack(SocketEvent.E_ON_SYSTEM_INFO, OnSystemInfo);
    }

    static void OnSystemInfo(VarList args)
    {
        if (args.GetInt(0) != (int)NProto.MessageType.BattleRoleDead)
        {
            return;
        }
        NEventSystem.UI.Trigger(EventKeyUI.DeathMessage, new NProto.MsgBattleRoleDead
        {
            Roleuniqueid = args.GetObject(1).ToULong(),
            Sourceuniqueid = args.GetObject(2).ToULong(),
            Way = args.GetInt(3),
            WayDetail = args.GetInt(4),
            Dead = args.GetInt(5) != 0,
        });
    }
}
