using System.Collections.Generic;
using System.Linq;
using NFramework;
using WelvoLor;
using WelvoLor.Interface;
using static NConst;
using static NConst.CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE;

/// <summary>
/// The local player's team as the server keeps it on the player: the properties TeamID (0 = no
/// team), LeaderID, TeamTarget (a TeamMode) and TeamAutoMatch, and the record team_rec with a row
/// per member (int64 RGuid, string Name, int GAME_STATE). Changes are asked of the server with
/// custom 400 and come back as property and record changes.
/// </summary>
public static class TeamModule
{
    public const string TeamRecord = "team_rec";

    public enum TeamMode
    {
        Invalid = 0,
        Single,
        Double,
        Multi,
    }

    public class MatchingPlayerInfo
    {
        public string Name;
        public long RGuid;
        public GAME_STATE Status;
    }

    public class TeamPlayer
    {
        static IGameSceneObj Me { get { return NetworkManager.GameClient.GetCurrentPlayer(); } }

        public bool HasTeam() { return Me != null && Me.QueryPropInt64("TeamID") != 0; }

        public long LeaderID { get { return Me == null ? 0 : Me.QueryPropInt64("LeaderID"); } }

        public bool IsLeader
        {
            get
            {
                string myName = HasTeam() ? Me.QueryPropString(RoleProperty.Name) : null;
                return GetMatchingMembers().Any(m => m.RGuid == LeaderID && m.Name == myName);
            }
        }

        /// <summary>A player without a team counts as one.</summary>
        public int GetMatchingMemberCount() { return HasTeam() ? Me.GetRecordRows(TeamRecord) : 1; }

        public List<MatchingPlayerInfo> GetMatchingMembers()
        {
            var list = new List<MatchingPlayerInfo>();
            for (int row = 0; HasTeam() && row < Me.GetRecordRows(TeamRecord); ++row)
            {
                list.Add(new MatchingPlayerInfo {
                    RGuid = Me.QueryRecordInt64(TeamRecord, row, 0),
                    Name = Me.QueryRecordString(TeamRecord, row, 1),
                    Status = (GAME_STATE)Me.QueryRecordInt(TeamRecord, row, 2),
                });
            }
            return list;
        }

        /// <summary>The leader first, then in joining order.</summary>
        public IEnumerable<MatchingPlayerInfo> GetMatchingMembersSorted()
        {
            long leader = LeaderID;
            return GetMatchingMembers().OrderByDescending(m => m.RGuid == leader);
        }
    }

    public static readonly TeamPlayer CurrentPlayer = new TeamPlayer();

    public static EBeginMatchingParams TeamTypeToBeginMatchingParam(TeamMode mode) { return (EBeginMatchingParams)(int)mode; }

    public static TeamMode BeginMatchingParamToTeamType(EBeginMatchingParams param) { return (TeamMode)(int)param; }

    /// <summary>Sent only when it differs from the player's TeamAutoMatch, unless forced.</summary>
    public static void SyncMatchMode(bool autoMatch, bool force)
    {
        IGameSceneObj me = NetworkManager.GameClient.GetCurrentPlayer();
        if (force || (me.QueryPropInt("TeamAutoMatch") == 1) != autoMatch)
        {
            Send(emTeamSubMsg.TEAM_SUB_C_MSG_AUTO_MATCH, autoMatch ? 1 : 0);
        }
    }

    /// <summary>Sent only when it differs from the player's TeamTarget, unless forced.</summary>
    public static void SyncTeamMode(TeamMode mode, bool force)
    {
        IGameSceneObj me = NetworkManager.GameClient.GetCurrentPlayer();
        if (force || me.QueryPropInt64("TeamTarget") != (long)mode)
        {
            Send(emTeamSubMsg.TEAM_SUB_C_MSG_TARGET, (int)mode);
        }
    }

    public static void KickPlayer(long rguid)
    {
        VarList args = VarList.Alloc();
        args.AddInt(400);
        args.AddInt((int)emTeamSubMsg.TEAM_SUB_C_MSG_KICK);
        args.AddInt64(rguid);
        NetworkManager.SendCustom(emTeamSubMsg.TEAM_SUB_C_MSG_KICK.ToString(), ref args);
    }

    public static void LeaveTeam()
    {
        VarList args = VarList.Alloc();
        args.AddInt(400);
        args.AddInt((int)emTeamSubMsg.TEAM_SUB_C_MSG_LEAVE);
        NetworkManager.SendCustom(emTeamSubMsg.TEAM_SUB_C_MSG_LEAVE.ToString(), ref args);
    }

    static void Send(emTeamSubMsg sub, int value)
    {
        VarList args = VarList.Alloc();
        args.AddInt(400);
        args.AddInt((int)sub);
        args.AddInt(value);
        NetworkManager.SendCustom(sub.ToString(), ref args);
    }

    /// <summary>
    /// Nothing to register: the team is read from the player each time, and its changes reach the
    /// UI as property and record events.
    /// </summary>
    public static void RegistNetCallbacks()
    {
    }
}
