// Stand-in for the game server: one connected game client.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using WelvoLor;
using static NConst;
using static NConst.CustomMsg;

namespace GameServer
{
    /// <summary>
    /// One client: its account, its role and where its player is (home, matching, battle). Each
    /// client message is answered with what the client reads from the reply.
    /// </summary>
    partial class Session
    {
        const int HomeScene = 1;
        // Battle scenes are 100 + the EBeginMatchingParams; the client takes the mode from config % 4.
        const int BattleScene = 100;
        // The Item template of the player's role (ItemType 7).
        const int RoleTemplate = 80101;
        const int MatchingMs = 2000;

        readonly Server m_Server;
        readonly TcpClient m_Client;
        readonly Stream m_Stream;
        readonly StreamByteWriter m_Out = new StreamByteWriter();
        string m_Account;
        Role m_Role;
        int m_Scene;
        GAME_STATE m_State;
        int m_Mode;
        long m_TeamTarget;
        int m_AutoMatch;
        Timer m_Matching;
        // The battle: its players' sessions (shared by them, the leader first), whether this one is READY, and
        // whether the team asked to be filled up.
        List<Session> m_Players;
        bool m_Ready, m_AutoFill;

        public Session(Server server, TcpClient client)
        {
            m_Server = server;
            m_Client = client;
            m_Client.NoDelay = true;
            m_Stream = client.GetStream();
        }

        public void Run()
        {
            lock (m_Server.m_Lock)
            {
                m_Server.m_Sessions.Add(this);
            }
            try
            {
                for (byte[] body; (body = StreamByteReader.ReadFrame(m_Stream)) != null; )
                {
                    // One lock for all sessions: the players of a battle share it.
                    lock (m_Server.m_Lock)
                    {
                        Handle(body);
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is ObjectDisposedException))
                {
                    Console.Error.WriteLine(e);
                }
            }
            finally
            {
                Close();
                lock (m_Server.m_Lock)
                {
                    m_Server.m_Sessions.Remove(this);
                    if (m_Role != null)
                    {
                        SyncFriendState();
                    }
                }
            }
        }

        public void Close()
        {
            m_Client.Close();
            lock (m_Server.m_Lock)
            {
                StopMatching();
                // The others of a battle wait no longer for this player's READY.
                if (m_Players != null && m_Scene >= BattleScene && !m_Ready)
                {
                    m_Ready = true;
                    if (Present().Any() && Present().All(s => s.m_Ready))
                    {
                        Present().First().Fill(Present().ToList());
                    }
                }
            }
        }

        void Handle(byte[] body)
        {
            StreamByteReader r = new StreamByteReader(body);
            int id = r.ReadInt8();
            if (id == GlobalClineMsgId.CLIENT_LOGIN)
            {
                OnLogin(body, r);
                return;
            }
            if (m_Account == null)
            {
                return;
            }
            switch (id)
            {
                case GlobalClineMsgId.CLIENT_CREATE_ROLE:
                    OnCreateRole(r);
                    break;
                case GlobalClineMsgId.CLIENT_CHOOSE_ROLE:
                    OnChooseRole(r.ReadString());
                    break;
                case GlobalClineMsgId.CLIENT_READY:
                    // Home needs no answer; a battle is filled now (Battle.cs).
                    if (m_Scene >= BattleScene)
                    {
                        OnBattleReady();
                    }
                    break;
                case 20: case 21: case 22: OnSync(id, r); break;
                case GlobalClineMsgId.CLIENT_CUSTOM:
                    VarList args = VarList.Alloc();
                    r.ReadVarList(args);
                    OnCustom(args);
                    args.Collect();
                    break;
            }
        }

        // ------------------------------------------------------------------ sending

        void Send(GlobalServerMsg code, Action<StreamByteWriter> body)
        {
            lock (m_Out)
            {
                m_Out.Reset();
                m_Out.WriteInt8((int)code);
                body(m_Out);
                try
                {
                    m_Out.WriteFrameTo(m_Stream);
                }
                catch (Exception)
                {
                    // Closed; the read loop ends the session.
                }
            }
        }

        static Var V(object value)
        {
            if (value is int) return new Var((int)VarType.Int, value);
            if (value is long) return new Var((int)VarType.Int64, value);
            if (value is float) return new Var((int)VarType.Float, value);
            if (value is ObjectID) return new Var((int)VarType.Object, value);
            return new Var((int)VarType.String, value);
        }

        /// <summary>Custom message [0, id, values...].</summary>
        void SendCustom(int id, params object[] values)
        {
            Send(GlobalServerMsg.SERVER_CUSTOM, w =>
            {
                w.WriteUInt16((ushort)(values.Length + 2));
                w.WriteVar(V(0));
                w.WriteVar(V(id));
                foreach (object v in values)
                {
                    w.WriteVar(V(v));
                }
            });
        }

        void Error(ErrCode code)
        {
            Send(GlobalServerMsg.SERVER_ERROR_CODE, w => w.WriteInt32((int)code));
        }

        /// <summary>Props block from name, value pairs.</summary>
        static void Props(StreamByteWriter w, params object[] nameValues)
        {
            w.WriteUInt16((ushort)(nameValues.Length / 2));
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                w.WriteString((string)nameValues[i]);
                w.WriteVar(V(nameValues[i + 1]));
            }
        }

        static void Record(StreamByteWriter w, string name, VarType[] cols, params object[][] rows)
        {
            w.WriteString(name);
            w.WriteUInt16((ushort)cols.Length);
            foreach (VarType type in cols)
            {
                w.WriteInt8((int)type);
            }
            w.WriteUInt16((ushort)rows.Length);
            foreach (object[] row in rows)
            {
                for (int c = 0; c < cols.Length; ++c)
                {
                    w.WriteVar(new Var((int)cols[c], row[c]));
                }
            }
        }

        static VarType[] Cols(params VarType[] types) { return types; }

        /// <summary>The player object: properties and the records home reads.</summary>
        void WritePlayer(StreamByteWriter w)
        {
            w.WriteObject(m_Role.Id);
            w.WriteInt32(RoleTemplate);
            w.WriteInt8(1);
            for (int i = 0; i < 4; ++i)
            {
                w.WriteFloat(0);
            }
            Props(w, RoleProperty.Name, m_Role.Name, "GameState", (int)m_State,
                "TeamID", TeamId, "LeaderID", LeaderGuid, "TeamTarget", m_TeamTarget, "TeamAutoMatch", m_AutoMatch);
            w.WriteUInt16(5);
            Record(w, "capital_rec", Cols(VarType.Int, VarType.String, VarType.Int64), new object[] { 1, "Gold", m_Role.Gold });
            // A row per member: RGuid, name, GAME_STATE.
            Record(w, "team_rec", TeamCols, m_TeamRows = TeamRows());
            Record(w, "RequestRecord", Cols(VarType.Int64, VarType.String, VarType.Int));
            Record(w, "FriendRecord", Cols(VarType.Int64, VarType.String, VarType.Int, VarType.Int, VarType.Int, VarType.Int), FriendRows());
            Record(w, "BeRequestRecord", Cols(VarType.Int64, VarType.String, VarType.Int, VarType.Int, VarType.Int, VarType.Int64, VarType.String));
        }

        void EnterScene(int scene)
        {
            m_Scene = scene;
            Send(GlobalServerMsg.SERVER_ENTRY_SCENE, w =>
            {
                w.WriteObject(m_Role.Id);
                w.WriteInt32(m_Scene);
                Props(w);
                WritePlayer(w);
            });
            DeliverRequests();
            SyncFriendState();
        }

        void SetPlayerProp(string name, object value)
        {
            Send(GlobalServerMsg.SERVER_OBJECT_PROPERTY, w =>
            {
                w.WriteObject(m_Role.Id);
                w.WriteInt8(0);
                Props(w, name, value);
            });
        }

        // ------------------------------------------------------------------ login and roles

        /// <summary>
        /// i32 825241648, account, [token, "" for login types 1 to 4], i32 login type, "", "",
        /// server id. The standard login (type 1) needs the token the HTTP login gave; the other
        /// types were signed in by their service.
        /// </summary>
        void OnLogin(byte[] body, StreamByteReader r)
        {
            if (r.ReadInt32() != 825241648)
            {
                Error(ErrCode.MGS_ERR_VERSION);
                return;
            }
            string account = r.ReadString();
            StreamByteReader withToken = new StreamByteReader(body);
            withToken.ReadInt8();
            withToken.ReadInt32();
            withToken.ReadString();
            string token = null;
            int type = 0;
            try
            {
                token = withToken.ReadString();
                withToken.ReadString();
                type = withToken.ReadInt32();
            }
            catch (EndOfStreamException)
            {
            }
            if (type < 1 || type > 4)
            {
                type = r.ReadInt32();
                token = null;
            }
            string issued;
            lock (m_Server.m_Lock)
            {
                m_Server.m_Tokens.TryGetValue(account, out issued);
            }
            if (account.Length == 0 || type == 1 && (token == null || token != issued))
            {
                Error(ErrCode.MGS_ERR_ACCOUNT_INVALID);
                return;
            }
            Role role;
            lock (m_Server.m_Lock)
            {
                // A second login of the account closes the first connection.
                foreach (Session other in m_Server.m_Sessions.Where(s => s != this && s.m_Account == account).ToArray())
                {
                    other.m_Client.Close();
                }
                m_Server.m_Roles.TryGetValue(account, out role);
            }
            m_Account = account;
            Send(GlobalServerMsg.SERVER_LOGIN_SUCCEED, w =>
            {
                w.WriteUInt16((ushort)(role == null ? 0 : 1));
                if (role != null)
                {
                    w.WriteString(role.Name);
                }
            });
        }

        /// <summary>i32 sex, u8, name, VarList (not read). One role per account; names are unique.</summary>
        void OnCreateRole(StreamByteReader r)
        {
            r.ReadInt32();
            r.ReadInt8();
            string name = r.ReadString();
            lock (m_Server.m_Lock)
            {
                ErrCode error = 0;
                if (m_Server.m_Roles.ContainsKey(m_Account))
                {
                    error = ErrCode.MGS_ERR_ROLE_TOO_MANY;
                }
                else if (name.Trim().Length == 0)
                {
                    error = ErrCode.MGS_ERR_NAME_INVALID;
                }
                else if (name.Length > 16)
                {
                    error = ErrCode.MGS_ERR_NAME_EXCEED;
                }
                else if (m_Server.m_Roles.Values.Any(x => x.Name == name))
                {
                    error = ErrCode.MGS_ERR_NAME_REPEAT;
                }
                if (error != 0)
                {
                    Error(error);
                    return;
                }
                m_Server.m_Roles[m_Account] = m_Role = new Role { Name = name, Id = m_Server.NewId() };
            }
            EnterHome();
        }

        void OnChooseRole(string name)
        {
            Role role;
            lock (m_Server.m_Lock)
            {
                m_Server.m_Roles.TryGetValue(m_Account, out role);
            }
            if (role == null || role.Name != name)
            {
                Error(ErrCode.MGS_ERR_ROLE_NOT_FOUND);
                return;
            }
            m_Role = role;
            EnterHome();
        }

        // ------------------------------------------------------------------ home, matching

        void EnterHome()
        {
            StopMatching();
            m_State = GAME_STATE.GAME_STATE_ON_LINE;
            EnterScene(HomeScene);
        }

        void OnCustom(VarList args)
        {
            if (m_Role == null || OnBattleEndCustom(args))
            {
                return;
            }
            switch (args.GetInt(0))
            {
                case 521:
                    // [3] is the server time in ms.
                    SendCustom(355, 0, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
                    break;
                case 512:
                    OnCloneScene((CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol)args.GetInt(1), args.GetInt(2), args.GetInt(3));
                    break;
                case 511: case 500: case 501: OnFriendCustom(args); break;
                case 200: case 311: case 516: case 517: OnBattleCustom(args); break;
                case 100: OnGm(args.GetString(1)); break;
                case 400:
                    OnTeamCustom(args);
                    break;
            }
        }

        /// <summary>
        /// [2] the mode, [3] 1 when the team is to be filled up. The leader (or a player alone) matches for the
        /// team: its members at home match with it, and a cancel of any of them stops it.
        /// </summary>
        void OnCloneScene(CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol sub, int mode, int autoFill)
        {
            switch (sub)
            {
                case CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLIENT_CUSTOMMSG_BEGIN_MATCHING:
                    if (m_Scene >= BattleScene || m_Matching != null || Team()[0] != this)
                    {
                        return;
                    }
                    m_Mode = mode < 1 || mode > 3 ? 1 : mode;
                    m_AutoFill = autoFill == 1;
                    foreach (Session s in Team())
                    {
                        s.m_State |= GAME_STATE.GAME_STATE_MATCHING;
                        s.SetPlayerProp("GameState", (int)s.m_State);
                        s.SendCustom(353, (int)SERVER_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLONE_SCENE_SERVERMSG_MATCHING_INFO, Team().Count, new[] { 1, 2, 4 }[m_Mode - 1]);
                    }
                    m_Matching = new Timer(_ =>
                    {
                        lock (m_Server.m_Lock)
                        {
                            if (m_Matching != null)
                            {
                                EnterBattle(Team().FindAll(s => (s.m_State & GAME_STATE.GAME_STATE_MATCHING) != 0));
                            }
                        }
                    }, null, MatchingMs, Timeout.Infinite);
                    break;
                case CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLIENT_CUSTOMMSG_CANCLE_MATCHING:
                    Session leader = Team().Find(s => s.m_Matching != null);
                    if (leader != null)
                    {
                        leader.StopMatching();
                        foreach (Session s in Team())
                        {
                            s.m_State &= ~GAME_STATE.GAME_STATE_MATCHING;
                            s.SetPlayerProp("GameState", (int)s.m_State);
                        }
                    }
                    break;
                case CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLIENT_CUSTOMMSG_CLONE_QUIT:
                    if (m_Scene >= BattleScene)
                    {
                        EnterHome();
                    }
                    break;
            }
        }

        void StopMatching()
        {
            if (m_Matching != null)
            {
                m_Matching.Dispose();
                m_Matching = null;
            }
        }

        /// <summary>The player alone, or the members of its team at home, the leader first.</summary>
        List<Session> Team()
        {
            return m_Role.Team == null ? new List<Session> { this } : m_Role.Team.Members.Select(Online).Where(s => s != null && s.m_Scene == HomeScene).ToList();
        }

        /// <summary>
        /// The players (a team's members, the leader first) enter one battle in the leader's mode; they share its
        /// roles and loot, and it is filled once all of them are READY (Battle.cs).
        /// </summary>
        void EnterBattle(List<Session> players)
        {
            StopMatching();
            var fighters = new Dictionary<ObjectID, Fighter>();
            var loot = new Dictionary<ObjectID, int[]>();
            var mates = new List<Fighter>();
            foreach (Session s in players)
            {
                s.m_Players = players;
                s.m_Fighters = fighters;
                s.m_Loot = loot;
                s.m_Mates = mates;
                s.m_Mode = m_Mode;
                s.m_AutoFill = m_AutoFill;
                s.m_Ready = false;
                s.m_State = GAME_STATE.GAME_STATE_ON_LINE | GAME_STATE.GAME_STATE_FIGHTING;
                s.EnterScene(BattleScene + m_Mode);
            }
        }

        /// <summary>The battle's players still in it.</summary>
        IEnumerable<Session> Present()
        {
            return m_Players.Where(s => s.m_Players == m_Players && s.m_Scene >= BattleScene && s.m_Client.Connected);
        }

        /// <summary>The session of a player of this battle, or null.</summary>
        Session Player(ObjectID id)
        {
            return m_Players.Find(s => s.m_Role.Id == id);
        }

        /// <summary>A message to every player of the battle.</summary>
        void SendAll(GlobalServerMsg code, Action<StreamByteWriter> body)
        {
            foreach (Session s in Present())
            {
                s.Send(code, body);
            }
        }

        void SendAll(int id, params object[] values)
        {
            foreach (Session s in Present())
            {
                s.SendCustom(id, values);
            }
        }

        /// <summary>The leader's team target and auto-match are kept; SyncTeam gives them to its members.</summary>
        void OnTeam(emTeamSubMsg sub, int value)
        {
            if (sub == emTeamSubMsg.TEAM_SUB_C_MSG_TARGET)
            {
                m_TeamTarget = value;
                SetPlayerProp("TeamTarget", m_TeamTarget);
            }
            else if (sub == emTeamSubMsg.TEAM_SUB_C_MSG_AUTO_MATCH)
            {
                m_AutoMatch = value;
                SetPlayerProp("TeamAutoMatch", m_AutoMatch);
            }
        }
    }
}
