// Stand-in for the game server: friends (custom 511, 500, 501) and teams of several players (custom 400) at home.
using System;
using System.Collections.Generic;
using System.Linq;
using WelvoLor;
using static NConst;
using static NConst.CustomMsg;

namespace GameServer
{
    /// <summary>A role's friends, the requests others made of it and not yet answered, and its team.</summary>
    partial class Role
    {
        public readonly List<Role> Friends = new List<Role>();
        public readonly List<KeyValuePair<Role, REQUESTTYPE>> Requests = new List<KeyValuePair<Role, REQUESTTYPE>>();
        public Team Team;

        /// <summary>The RGuid the team and friend records carry.</summary>
        public long Guid { get { return (long)Id.ToULong(); } }
    }

    /// <summary>Up to four roles; the first is the leader.</summary>
    class Team
    {
        public long Id;
        public readonly List<Role> Members = new List<Role>();
    }

    partial class Session
    {
        const int TeamSize = 4;
        static readonly VarType[] FriendCols = { VarType.Int64, VarType.String, VarType.Int, VarType.Int, VarType.Int, VarType.Int };
        static readonly VarType[] RequestCols = { VarType.Int64, VarType.String, VarType.Int, VarType.Int, VarType.Int, VarType.Int64, VarType.String };
        static readonly VarType[] TeamCols = { VarType.Int64, VarType.String, VarType.Int };
        // The team_rec rows the client holds.
        object[][] m_TeamRows = new object[0][];

        long TeamId { get { return m_Role.Team == null ? 0 : m_Role.Team.Id; } }

        long LeaderGuid { get { return m_Role.Team == null ? 0 : m_Role.Team.Members[0].Guid; } }

        /// <summary>The session of a role whose player is in a scene, or null.</summary>
        Session Online(Role role)
        {
            return m_Server.m_Sessions.FirstOrDefault(s => s.m_Role == role && s.m_Scene != 0);
        }

        /// <summary>GAME_STATE of a role: 0 when offline, IN_TEAM added for a team.</summary>
        int State(Role role)
        {
            Session s = Online(role);
            return (s == null ? 0 : (int)s.m_State) | (role.Team == null ? 0 : (int)GAME_STATE.GAME_STATE_IN_TEAM);
        }

        object[][] FriendRows() { return m_Role.Friends.Select(FriendRow).ToArray(); }

        object[][] TeamRows()
        {
            return m_Role.Team == null ? new object[0][] : m_Role.Team.Members.Select(r => new object[] { r.Guid, r.Name, State(r) }).ToArray();
        }

        object[] FriendRow(Role role) { return new object[] { role.Guid, role.Name, 1, 0, 0, State(role) }; }

        void SendRow(string record, int row, VarType[] cols, params object[][] rows)
        {
            Send(GlobalServerMsg.SERVER_RECORD_ADDROW, w =>
            {
                w.WriteInt8(1);
                w.WriteObject(m_Role.Id);
                w.WriteString(record);
                w.WriteInt32(row);
                w.WriteUInt16((ushort)rows.Length);
                w.WriteUInt16((ushort)cols.Length);
                foreach (object[] cells in rows)
                {
                    for (int c = 0; c < cols.Length; ++c)
                    {
                        w.WriteVar(new Var((int)cols[c], cells[c]));
                    }
                }
            });
        }

        void DeleteRow(ObjectID target, string record, int row)
        {
            Send(GlobalServerMsg.SERVER_RECORD_DELROW, w =>
            {
                w.WriteInt8(1);
                w.WriteObject(target);
                w.WriteString(record);
                w.WriteInt32(row);
            });
        }

        /// <summary>The player object gets a fresh BeRequestRecord; the unanswered requests come again as new rows.</summary>
        void DeliverRequests()
        {
            lock (m_Server.m_Lock)
            {
                foreach (var request in m_Role.Requests)
                {
                    SendRequest(request);
                }
            }
        }

        void SendRequest(KeyValuePair<Role, REQUESTTYPE> request)
        {
            SendRow("BeRequestRecord", -1, RequestCols, new object[] { request.Key.Guid, request.Key.Name, 0, 0, (int)request.Value, 0L, "" });
        }

        /// <summary>
        /// 511 [1]: the players online, not friends, as custom 50 [1, count, (name, level, photo, status)...];
        /// 511 [2, name]: custom 50 [2, FriendSearchResult, name, level, photo, status when found online].
        /// 500 [REQUESTTYPE, name] makes a request of that player; 501 [REQUESTTYPE, name, 1 yes / 0 no] answers one.
        /// </summary>
        void OnFriendCustom(VarList args)
        {
            lock (m_Server.m_Lock)
            {
                int module = args.GetInt(0), sub = args.GetInt(1);
                if (module == 511 && sub == (int)FriendCustom.FRIEND_CUSTOM_RECOMMEND)
                {
                    var near = m_Server.m_Sessions.Where(s => s.m_Role != null && s.m_Scene != 0 && s.m_Role != m_Role && !m_Role.Friends.Contains(s.m_Role)).Take(10).ToList();
                    var values = new List<object> { sub, near.Count };
                    near.ForEach(s => values.AddRange(new object[] { s.m_Role.Name, 1, "", State(s.m_Role) }));
                    SendCustom(50, values.ToArray());
                    return;
                }
                Role other = m_Server.m_Roles.Values.FirstOrDefault(r => r.Name == args.GetString(2));
                var request = new KeyValuePair<Role, REQUESTTYPE>(module == 500 ? m_Role : other, (REQUESTTYPE)sub);
                if (module == 511)
                {
                    FriendSearchResult result = other == null ? FriendSearchResult.FRIEND_RESULT_NOT_EXIST
                        : Online(other) == null ? FriendSearchResult.FRIEND_RESULT_OFFLINE : FriendSearchResult.FRIEND_RESULT_SUCCEED;
                    SendCustom(50, result == FriendSearchResult.FRIEND_RESULT_SUCCEED
                        ? new object[] { sub, (int)result, other.Name, 1, "", State(other) } : new object[] { sub, (int)result });
                }
                else if (module == 500 && other != null && other != m_Role
                    && (request.Value == REQUESTTYPE.REQUESTTYPE_FRIEND ? !m_Role.Friends.Contains(other)
                        : request.Value != REQUESTTYPE.REQUESTTYPE_DELETE_FRIEND || m_Role.Friends.Contains(other)))
                {
                    // A request made again, while the first is unanswered, takes the first one's place as a new row.
                    int row = other.Requests.IndexOf(request);
                    Session s = Online(other);
                    if (row >= 0)
                    {
                        other.Requests.RemoveAt(row);
                        if (s != null)
                        {
                            s.DeleteRow(other.Id, "BeRequestRecord", row);
                        }
                    }
                    other.Requests.Add(request);
                    if (s != null)
                    {
                        s.SendRequest(request);
                    }
                }
                else if (module == 501 && m_Role.Requests.Contains(request))
                {
                    int row = m_Role.Requests.IndexOf(request);
                    m_Role.Requests.RemoveAt(row);
                    DeleteRow(m_Role.Id, "BeRequestRecord", row);
                    if (args.GetInt(3) == 1)
                    {
                        Accept(other, request.Value);
                    }
                }
            }
        }

        /// <summary>The player named from, at home, invites the player named to into its team (as custom 500 would).</summary>
        internal static bool Invite(Server server, string from, string to)
        {
            lock (server.m_Lock)
            {
                Session s = server.m_Sessions.FirstOrDefault(x => x.m_Role != null && x.m_Role.Name == from && x.m_Scene == HomeScene);
                if (s == null)
                {
                    return false;
                }
                VarList args = VarList.Alloc();
                args.AddInt(500);
                args.AddInt((int)(s.m_Role.Team == null ? REQUESTTYPE.REQUESTTYPE_INVITE_CREATE_TEAM : REQUESTTYPE.REQUESTTYPE_INVITE_TEAM));
                args.AddString(to);
                s.OnFriendCustom(args);
                args.Collect();
                return true;
            }
        }

        /// <summary>This player said yes to a request of from.</summary>
        void Accept(Role from, REQUESTTYPE type)
        {
            switch (type)
            {
                case REQUESTTYPE.REQUESTTYPE_FRIEND:
                    Befriend(m_Role, from);
                    Befriend(from, m_Role);
                    break;
                case REQUESTTYPE.REQUESTTYPE_DELETE_FRIEND:
                    Unfriend(m_Role, from);
                    Unfriend(from, m_Role);
                    break;
                default:
                    if (from.Team == null)
                    {
                        from.Team = new Team { Id = (long)m_Server.NewId().ToULong() };
                        from.Team.Members.Add(from);
                    }
                    if (from.Team != m_Role.Team && from.Team.Members.Count < TeamSize)
                    {
                        LeaveTeam(m_Role);
                        m_Role.Team = from.Team;
                        from.Team.Members.Add(m_Role);
                    }
                    SyncTeam(from.Team);
                    break;
            }
        }

        /// <summary>This role's state in the friend rows of its friends online, as it enters a scene or leaves.</summary>
        void SyncFriendState()
        {
            foreach (Role friend in m_Role.Friends)
            {
                Session s = Online(friend);
                if (s != null)
                {
                    s.SetCell("FriendRecord", friend.Friends.IndexOf(m_Role), 5, new Var((int)VarType.Int, State(m_Role)));
                }
            }
        }

        void Befriend(Role role, Role friend)
        {
            if (!role.Friends.Contains(friend))
            {
                role.Friends.Add(friend);
                Session s = Online(role);
                if (s != null)
                {
                    s.SendRow("FriendRecord", -1, FriendCols, FriendRow(friend));
                }
            }
        }

        void Unfriend(Role role, Role friend)
        {
            int row = role.Friends.IndexOf(friend);
            if (row >= 0)
            {
                role.Friends.RemoveAt(row);
                Session s = Online(role);
                if (s != null)
                {
                    s.DeleteRow(s.m_Role.Id, "FriendRecord", row);
                }
            }
        }

        /// <summary>
        /// 400 [LEAVE], [KICK, RGuid] (the leader only), [TARGET, TeamMode], [AUTO_MATCH, 0/1]; the leader's
        /// target and auto-fill go to the whole team.
        /// </summary>
        void OnTeamCustom(VarList args)
        {
            lock (m_Server.m_Lock)
            {
                emTeamSubMsg sub = (emTeamSubMsg)args.GetInt(1);
                Team team = m_Role.Team;
                if (sub == emTeamSubMsg.TEAM_SUB_C_MSG_LEAVE)
                {
                    LeaveTeam(m_Role);
                }
                else if (sub == emTeamSubMsg.TEAM_SUB_C_MSG_KICK && team != null && team.Members[0] == m_Role)
                {
                    LeaveTeam(team.Members.FirstOrDefault(r => r.Guid == args.GetInt64(2) && r != m_Role));
                }
                else if (team == null || team.Members[0] == m_Role)
                {
                    OnTeam(sub, args.GetInt(2));
                    SyncTeam(team);
                }
            }
        }

        /// <summary>The role goes; a team left with one member ends.</summary>
        void LeaveTeam(Role role)
        {
            Team team = role == null ? null : role.Team;
            if (team == null)
            {
                return;
            }
            team.Members.Remove(role);
            role.Team = null;
            SyncTeam(role);
            if (team.Members.Count == 1)
            {
                LeaveTeam(team.Members[0]);
            }
            SyncTeam(team);
        }

        void SyncTeam(Team team)
        {
            if (team != null)
            {
                team.Members.ForEach(SyncTeam);
            }
        }

        /// <summary>
        /// A member's team properties (the leader's target and auto-fill), then its team_rec changed row by row: the
        /// lobby needs a row for each member while the player has a team, so the record is never cleared.
        /// </summary>
        void SyncTeam(Role role)
        {
            Session s = Online(role), leader = role.Team == null ? s : Online(role.Team.Members[0]);
            if (s == null)
            {
                return;
            }
            if (leader != null)
            {
                s.m_TeamTarget = leader.m_TeamTarget;
                s.m_AutoMatch = leader.m_AutoMatch;
            }
            s.Send(GlobalServerMsg.SERVER_OBJECT_PROPERTY, w =>
            {
                w.WriteObject(role.Id);
                w.WriteInt8(0);
                Props(w, "TeamID", s.TeamId, "LeaderID", s.LeaderGuid, "TeamTarget", s.m_TeamTarget, "TeamAutoMatch", s.m_AutoMatch);
            });
            object[][] old = s.m_TeamRows, rows = s.TeamRows();
            for (int row = 0; row < Math.Min(old.Length, rows.Length); ++row)
            {
                for (int col = 0; col < TeamCols.Length; ++col)
                {
                    if (!Equals(old[row][col], rows[row][col]))
                    {
                        s.SetCell("team_rec", row, col, new Var((int)TeamCols[col], rows[row][col]));
                    }
                }
            }
            if (rows.Length > old.Length)
            {
                s.SendRow("team_rec", -1, TeamCols, rows.Skip(old.Length).ToArray());
            }
            for (int row = old.Length - 1; row >= rows.Length; --row)
            {
                s.DeleteRow(s.m_Role.Id, "team_rec", row);
            }
            s.m_TeamRows = rows;
        }

        void SetCell(string record, int row, int col, Var value)
        {
            Send(GlobalServerMsg.SERVER_RECORD_GRID, w =>
            {
                w.WriteInt8(1);
                w.WriteObject(m_Role.Id);
                w.WriteString(record);
                w.WriteInt32(row);
                w.WriteInt32(col);
                w.WriteVar(value);
            });
        }
    }
}
