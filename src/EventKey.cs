/*
 * Defines integer-identified event keys for a UI channel and a network channel. Each subclass
 * keeps its own static counter, and each static key field's initializer pre-increments it, so keys
 * are numbered 1, 2, 3 in declaration order within each subclass. The description string passed in
 * plays no part in identity, ToString or Equal; only the number does. Because the two counters are
 * separate, a UI key and a network key can carry the same number.
 */
using UnityEngine;

public class EventKey
{
    /// <summary>
    /// The only identity a key has; set once by the constructor.
    /// </summary>
    private int m_key;

    /// <summary>
    /// Protected, so keys come only from subclasses; desc is accepted but not kept.
    /// </summary>
    protected EventKey(int key, string desc)
    {
        m_key = key;
    }

    override public string ToString()
    {
        return m_key.ToString();
    }

    /// <summary>
    /// Compares numbers only, so EventKeyUI.PeaceServerDisConnect and
    /// EventKeyNet.RecvPeaceNetMessage, both numbered 1, count as equal. The argument must not be
    /// null, since its field is read directly.
    /// </summary>
    public bool Equal(EventKey key)
    {
        return this.m_key == key.m_key;
    }
}

public class EventKeyUI : EventKey
{
    /// <summary>
    /// Pre-incrementing makes the first UI key 1, not 0.
    /// </summary>
    protected EventKeyUI(string desc)
        : base(++s_key, desc)
    {
        
    }

    /// <summary>
    /// Numbering starts at 1 and steps by 1, so the last assigned number equals the count of UI
    /// keys created.
    /// </summary>
    public static int KeyCount
    {
        get
        {
            return s_key;
        }
    }

    /// <summary>
    /// Static initializers run in textual order, so this must stay above the key fields; if moved
    /// below them, it would reset the counter to 0 after the keys were numbered, and KeyCount would
    /// report 0.
    /// </summary>
    static int s_key = 0;
    /// <summary>
    /// Gets 1; ErrorEvent below gets 2, and so on down the list.
    /// </summary>
    public static EventKeyUI PeaceServerDisConnect = new EventKeyUI("PeaceServerDisConnect");
    public static EventKeyUI ErrorEvent = new EventKeyUI("NickNameError");
    public static EventKeyUI BattleServerConnect = new EventKeyUI("BattleServerConnect");
    public static EventKeyUI BattleServerDisConnect = new EventKeyUI("BattleServerDisConnect");
    public static EventKeyUI ServerConnect = new EventKeyUI("ServerConnect");
    public static EventKeyUI ServerDisConnect = new EventKeyUI("ServerDisConnect");
    public static EventKeyUI SocketError = new EventKeyUI("SocketError");

    //matchServer
    public static EventKeyUI LoginServerResult = new EventKeyUI("LoginServerResult");
    public static EventKeyUI StartReadyResult = new EventKeyUI("StartReadyResult");
    public static EventKeyUI MatchMsgResult = new EventKeyUI("MatchMsgResult");
    public static EventKeyUI CancelReadyResult = new EventKeyUI("CancelReadyResult");
    public static EventKeyUI MatchStatus = new EventKeyUI("MatchStatus");

    public static EventKeyUI GunAimState = new EventKeyUI("GunAimState");
    public static EventKeyUI MatchResultSuccess = new EventKeyUI("MatchResultSuccess");
    public static EventKeyUI MatchResultCancel = new EventKeyUI("MatchResultCancel");

    //room loading 
    public static EventKeyUI PreloadProgress = new EventKeyUI("PreloadProgress");
    public static EventKeyUI InstantiateProgress = new EventKeyUI("InstantiateProgress");
    public static EventKeyUI AllAsyncLoadOver = new EventKeyUI("AllAsyncLoadOver");

    //pick
    public static EventKeyUI AddPickUpItem = new EventKeyUI("AddPickUpItem");
    public static EventKeyUI DelPickupItem = new EventKeyUI("DelPickupItem");
    public static EventKeyUI DelAllPickupItem = new EventKeyUI("DelAllPickupItem");
    public static EventKeyUI BoxItemChange = new EventKeyUI("BoxItemChange");


    //bag
    public static EventKeyUI AddItem = new EventKeyUI("PickupItem");
    public static EventKeyUI RemoveBagItem = new EventKeyUI("DropBagItem");
    public static EventKeyUI BulletNumChange = new EventKeyUI("BulletCountChange");
    public static EventKeyUI RefreshEquipItem = new EventKeyUI("RefreshEquipItem");
    public static EventKeyUI RefreshItemCount = new EventKeyUI("RefreshItemCount");
    public static EventKeyUI RefreshBlood = new EventKeyUI("RefreshBlood");
    public static EventKeyUI RefreshArmorDurable = new EventKeyUI("RefreshArmorDurable");

    public static EventKeyUI RefreshRecoveryTime = new EventKeyUI("RefreshRecoveryTime");
    //tips
    public static EventKeyUI TipsInfoLocal = new EventKeyUI("TipsInfoLocal");
    public static EventKeyUI TipsInfoRemote = new EventKeyUI("TipsInfoRemote");
    public static EventKeyUI TimeTips = new EventKeyUI("TimeTips");

    public static EventKeyUI DeathPlaneCountDown = new EventKeyUI("DeathPlaneCountDown");

    public static EventKeyUI DeathMessage = new EventKeyUI("DeathMessage");

    public static EventKeyUI KDInfo = new EventKeyUI("KillInfo");

    /// <summary>
    /// Shares its description with DeathMessage yet gets its own number, so the two are distinct
    /// keys.
    /// </summary>
    public static EventKeyUI LocalDeathMessage = new EventKeyUI("DeathMessage");
    public static EventKeyUI TakeOffPlaneStatus = new EventKeyUI("TakeOffPlaneStatus");

    public static EventKeyUI CircleData = new EventKeyUI("CircleData");

    public static EventKeyUI AttachmentChange = new EventKeyUI("AttachmentChange");
    public static EventKeyUI DoorTestChanged = new EventKeyUI("DoorTestChanged");

    public static EventKeyUI TakeOffSupplyPlane = new EventKeyUI("TakeOffSupplyPlaneStatus");
    public static EventKeyUI HurlSupplyBox = new EventKeyUI("HurlSupplyBox");

    public static EventKeyUI ReadyBomb = new EventKeyUI("ReadyBomb");
    public static EventKeyUI BombTimeCall = new EventKeyUI("BombTimeCall");
    public static EventKeyUI FinsihBomb = new EventKeyUI("FinsihBomb");
    public static EventKeyUI InitYMTalk = new EventKeyUI("InitYMTalk");

    public static EventKeyUI AddTeamMemberList = new EventKeyUI("AddTeamMemberList");

    public static EventKeyUI TeamMemberInit = new EventKeyUI("TeamMemberInit");
    public static EventKeyUI MemberStateChange = new EventKeyUI("MemberStateChange");
    public static EventKeyUI  SettingCircleGuide = new EventKeyUI("SettingCircleGuide");
    public static EventKeyUI HelpButtn = new EventKeyUI("HelpButtn");

    public static EventKeyUI YMJoinSuccess = new EventKeyUI("YMJoinSuccess");

    public static EventKeyUI LocalPlayerDead = new EventKeyUI("LocalPlayerDead");
    public static EventKeyUI TeamLocalPlayerMember = new EventKeyUI("TeamLocalPlayerMember") ;
    //观战头部UI处理
    public static EventKeyUI WatchFight = new EventKeyUI("WatchFight");

    public static EventKeyUI TeachEvent = new EventKeyUI("TeachEvent");

    public static EventKeyUI TeachQuickItemEvent = new EventKeyUI("TeachItemComplete");
    /// <summary>
    /// Same description as TeachQuickItemEvent but a different number, so Equal between the two is
    /// false.
    /// </summary>
    public static EventKeyUI TeachBtnEvent = new EventKeyUI("TeachItemComplete");
}

public class EventKeyNet : EventKey
{
    /// <summary>
    /// Numbers network keys from 1, independently of EventKeyUI.
    /// </summary>
    protected EventKeyNet(string desc)
        : base(++s_key, desc)
    {

    }

    public static int KeyCount
    {
        get
        {
            return s_key;
        }
    }

    /// <summary>
    /// Declared before the keys for the same initializer-order reason as the UI counter.
    /// </summary>
    static int s_key = 0;
    public static EventKeyNet RecvPeaceNetMessage = new EventKeyNet("RecvPeaceNetMessage");
    /// <summary>
    /// The trailing space in the description has no effect, as only the number identifies the key.
    /// </summary>
    public static EventKeyNet RecvBattleNetMessage = new EventKeyNet("RecvBattleNetMessage ");
    public static EventKeyNet SocketEvent = new EventKeyNet("SocketEvent");

}
