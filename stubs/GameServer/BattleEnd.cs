// Stand-in for the game server: a battle after its start: team mates, the bot, movement, supply drop, the poison zone, damage,
// the death notices and the end.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using WelvoLor;
using static NConst;
using static NConst.CustomMsg;

namespace GameServer
{
    partial class Session
    {
        /// <summary>A role in the battle; team 0 is the players'.</summary>
        class Fighter
        {
            public ObjectID Id;
            public string Name;
            public int Team;
            public float X, Y, Z;
            public int Hp = 100;
            public int Dead;
            public int Kills;
        }

        // The supply plane passes in the third second (the first ring comes with the plane's take-off); the bot
        // shoots the nearest of the players' team within its range once a second; a server-made mate, while it stands,
        // revives a knocked-down player once (it stands again after the shot of that second).
        const float BotRange = 20f;
        const int BotDamage = 34, ReviveTicks = 2, SupplyTick = 3;
        // Each second outside the zone costs this much Hp. The notice of a knock-down or death is the system notice of
        // NProto.MessageType.BattleRoleDead.
        const int PoisonDamage = 10, RoleDeadNotice = 57;

        // The battle's roles and its server-made mates, shared by its players (Session.EnterBattle).
        Dictionary<ObjectID, Fighter> m_Fighters;
        List<Fighter> m_Mates;
        Fighter m_Bot;
        Timer m_BattleClock;
        int m_Ticks, m_ReviveAt, m_Shots;
        Fighter m_Saver, m_Saved;
        bool m_MateRevived, m_Finished;
        // When the announced ring starts to shrink (none yet: default); the supply box and what it holds (index, template, count).
        DateTime m_Shrink;
        ObjectID m_Box;
        readonly List<int[]> m_BoxItems = new List<int[]>();

        /// <summary>Keeps each role the battle adds; the players are its team 0.</summary>
        void Enlist(ObjectID id, float x, float y, float z, object[] props)
        {
            int name = Array.FindIndex(props, p => RoleProperty.Name.Equals(p) || Property.NpcName.Equals(p));
            m_Fighters[id] = new Fighter { Id = id, Name = (string)props[name + 1], Team = Player(id) != null ? 0 : m_Fighters.Count + 1, X = x, Y = y, Z = z };
        }

        /// <summary>
        /// With auto-fill, server-made mates take the places the players leave free in duo and squad, beside them; the
        /// bot 30 m north, the survivors, then each player's clock.
        /// </summary>
        void OnBattleStarted(List<Session> players)
        {
            int free = m_AutoFill ? new[] { 1, 2, 4 }[m_Mode - 1] - players.Count : 0;
            for (int i = 1; i <= free; ++i)
            {
                ObjectID id = m_Server.NewId();
                float beside = -2f * (players.Count - 1 + i);
                AddObject(id, MaleRole, 1, beside, 0f, beside, RoleProperty.Name, "Mate" + i, RoleProperty.Hp, 100,
                    RoleProperty.Dead, 0, RoleProperty.UseWeaponPos, 0);
                players.ForEach(s => s.AddRow(s.m_Role.Id, "scene_team_rec", "Mate" + i));
                m_Fighters[id].Team = 0;
                m_Mates.Add(m_Fighters[id]);
            }
            ObjectID bot = m_Server.NewId();
            AddObject(bot, FemaleRole, 2, 0f, 2f, 30f, Property.NpcName, "Bot", RoleProperty.Hp, 100, RoleProperty.Dead, 0,
                RoleProperty.UseWeaponPos, 1);
            AddRow(bot, "player_equip_rec", (long)Rifle, 1);
            SendSurvivors();
            foreach (Session s in players)
            {
                s.m_Bot = m_Fighters[bot];
                s.m_Saver = s.m_Saved = null;
                s.m_Ticks = s.m_ReviveAt = 0;
                s.m_MateRevived = s.m_Finished = false;
                s.m_Shrink = default(DateTime);
                if (s.m_BattleClock != null)
                {
                    s.m_BattleClock.Dispose();
                }
                s.m_BattleClock = new Timer(_ => s.Tick(), null, 1000, 1000);
            }
        }

        void Tick()
        {
            lock (m_Server.m_Lock)
            {
                if (m_Scene < BattleScene || m_Finished || !m_Client.Connected)
                {
                    m_BattleClock.Dispose();
                    return;
                }
                Fighter me = m_Fighters[m_Role.Id];
                me.X = m_X;
                me.Y = m_Y;
                me.Z = m_Z;
                if (++m_Ticks == SupplyTick)
                {
                    SupplyDrop();
                }
                // The first player's clock runs the zone's harm and fires the bot.
                if (Present().First() == this)
                {
                    Poison();
                }
                Fighter target = m_Bot.Dead == 2 ? null : m_Fighters.Values.Where(f => f.Team == 0 && f.Dead != 2 && Distance(f, m_Bot) <= BotRange)
                    .OrderBy(f => Distance(f, m_Bot)).FirstOrDefault();
                if (target != null && Present().First() == this)
                {
                    BotFire(target);
                }
                if (m_Ticks == m_ReviveAt && m_Saved.Dead == 1 && m_Saver.Dead == 0)
                {
                    m_Saved.Dead = 0;
                    SetHp(m_Saved, 30);
                    ObjectProp(m_Saved.Id, RoleProperty.Dead, 0);
                    ObjectProp(m_Saver.Id, RoleProperty.PlayerBehaviorString, 0);
                }
            }
        }

        static float Distance(Fighter a, Fighter b)
        {
            return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Z - b.Z) * (a.Z - b.Z));
        }

        /// <summary>The bot turns on its target, fires, and never misses.</summary>
        void BotFire(Fighter target)
        {
            SendAll(700, (int)SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_AI_FIGHT_REQ, m_Bot.Id, target.Id);
            SendAll(700, (int)SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_AI_FIRE_RSP, m_Bot.Id, target.Id, m_Shots += 100,
                m_Bot.X, m_Bot.Y + 1.5f, m_Bot.Z, target.X, target.Y + 1.5f, target.Z, Rifle, 0);
            float dx = target.X - m_Bot.X, dz = target.Z - m_Bot.Z;
            SendAll(700, (int)SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_FIRE_RESULT, m_Bot.Id, 0, target.Id, 1,
                m_Bot.X, m_Bot.Y + 1.5f, m_Bot.Z, target.X, target.Y + 1.5f, target.Z, "Player", dx, 0f, dz, Rifle);
            Damage(target.Id, BotDamage, m_Bot.Id, Rifle);
        }

        /// <summary>
        /// Lowers a role's Hp. At 0 a role with a standing team mate is knocked down (Dead 1, a new
        /// 100 to bleed); a knocked-down one, or one alone, dies (Dead 2), and the battle may end.
        /// </summary>
        void Damage(ObjectID targetId, int amount, ObjectID sourceId, int weapon)
        {
            Fighter target, source;
            if (!m_Fighters.TryGetValue(targetId, out target) || target.Dead == 2)
            {
                return;
            }
            m_Fighters.TryGetValue(sourceId, out source);
            int hp = Math.Max(0, (target.Id == m_Role.Id ? m_Hp : target.Hp) - amount);
            if (hp > 0)
            {
                SetHp(target, hp);
                return;
            }
            bool knock = target.Dead == 0 && m_Fighters.Values.Any(f => f != target && f.Team == target.Team && f.Dead == 0);
            int finished = target.Dead == 1 ? 3 : 0;
            target.Dead = knock ? 1 : 2;
            SetHp(target, knock ? 100 : 0);
            ObjectProp(target.Id, RoleProperty.Dead, target.Dead);
            SendSurvivors();
            foreach (Session s in Present().Where(s => s.m_Role.Id == target.Id || s.m_Role.Id == sourceId))
            {
                // The kill message, before the notice that shows the kill count it raises: weapon, body part (1, not the head),
                // knocked 1 or killed 2, the victim and the killer.
                s.SendCustom(700, (int)SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_DEAD, weapon, 1, target.Dead, target.Name,
                    source != null ? source.Name : "");
            }
            // The notice for every player of the battle: the role, the source (none for the zone), the way (the weapon, 1 the
            // zone), 3 when a knocked-down role is finished off, 1 dead or 0 knocked down.
            SendAll(GlobalServerMsg.SERVER_SYSTEM_INFO, w =>
            {
                object[] notice = { RoleDeadNotice, target.Id, sourceId, source == null ? 1 : weapon, finished, knock ? 0 : 1 };
                w.WriteUInt16((ushort)notice.Length);
                foreach (object v in notice)
                {
                    w.WriteVar(V(v));
                }
            });
            if (knock)
            {
                Fighter mate = m_Mates.FirstOrDefault(f => f.Dead == 0);
                if (Player(target.Id) != null && !m_MateRevived && mate != null)
                {
                    m_MateRevived = true;
                    Revive(mate, target);
                }
                return;
            }
            if (source != null)
            {
                source.Kills++;
            }
            if (Player(target.Id) != null)
            {
                Player(target.Id).SendCustom(742, sourceId);
            }
            int[] alive = m_Fighters.Values.Where(f => f.Dead != 2).Select(f => f.Team).Distinct().ToArray();
            if (!alive.Contains(0) || alive.Length == 1)
            {
                // Rank, players, then name, kills and score of each of the players' team.
                foreach (Session s in Present())
                {
                    s.m_Finished = true;
                }
                List<object> result = new List<object> { (int)SERVER_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLONE_SCENE_SERVERMSG_FINISH,
                    alive.Contains(0) ? 1 : alive.Length + 1, m_Fighters.Count };
                foreach (Fighter f in m_Fighters.Values.Where(f => f.Team == 0))
                {
                    result.AddRange(new object[] { f.Name, f.Kills, f.Kills * 100 });
                }
                SendAll(353, result.ToArray());
            }
        }

        /// <summary>The saver kneels by the knocked-down one, who stands again after ReviveTicks.</summary>
        void Revive(Fighter saver, Fighter saved)
        {
            m_Saver = saver;
            m_Saved = saved;
            m_ReviveAt = m_Ticks + ReviveTicks;
            ObjectProp(saver.Id, RoleProperty.PlayerBehaviorString, 1);
            SendAll(601, (int)SESRVER_CUSTOMMSG_RELIVE.ESubProtocol.ESERVER_SUBMSG_RELIVE_RETURN_LIFE, saver.Id, saved.Id, ReviveTicks * 1000);
        }

        void SendSurvivors()
        {
            SendAll(GlobalServerMsg.SERVER_SCENE_PROPERTY, w =>
            {
                w.WriteInt8(0);
                Props(w, "Survivors", m_Fighters.Values.Count(f => f.Dead != 2));
            });
        }

        /// <summary>A player's Hp is also its session's m_Hp (Battle.cs: it heals too).</summary>
        void SetHp(Fighter f, int hp)
        {
            if (Player(f.Id) != null)
            {
                Player(f.Id).m_Hp = hp;
            }
            f.Hp = hp;
            ObjectProp(f.Id, RoleProperty.Hp, hp);
        }

        /// <summary>
        /// The first ring (id 0) is announced: the whole island now, the next safe zone, when it starts to shrink (a
        /// time in s) and for how long (s).
        /// </summary>
        void Rings()
        {
            m_Shrink = DateTime.UtcNow.AddSeconds(120);
            Send(GlobalServerMsg.SERVER_SCENE_PROPERTY, w =>
            {
                w.WriteInt8(1);
                Props(w, Property.PoisonRingId, 0, Property.PoisonRingCenterX, 0f, Property.PoisonRingCenterZ, 0f, Property.PoisonRingRaidus, 1024,
                    Property.NextPoisonRingCenterX, 100f, Property.NextPoisonRingCenterZ, -100f, Property.NextPoisonRingRaidus, 400,
                    Property.PoisonRingScaleTime, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 120, Property.PoisonRingMovingTime, 60);
            });
        }

        /// <summary>
        /// The supply plane crosses the map from west to east and drops a box by the player that holds a 4x scope, a med kit
        /// and two first aid kits (its box_item_rec: index, template, count).
        /// </summary>
        void SupplyDrop()
        {
            SendCustom(740, m_Server.NewId(), -900f, 300f, m_Z, 900f, 300f, m_Z, 150f);
            SendCustom(741, m_Box = m_Server.NewId(), m_X + 5f, 40f, m_Z + 5f, m_X + 5f, 0f, m_Z + 5f, 20f);
            m_BoxItems.Clear();
            foreach (int[] item in new[] { new[] { 30304, 1 }, new[] { 60401, 1 }, new[] { 60101, 2 } })
            {
                AddRow(m_Box, "box_item_rec", m_BoxItems.Count, (long)item[0], item[1]);
                m_BoxItems.Add(new[] { m_BoxItems.Count, item[0], item[1] });
            }
        }

        /// <summary>The item of that index out of the supply box into the bag: its row leaves the box.</summary>
        void OnOpenBox(ObjectID box, int index)
        {
            int row = box == m_Box ? m_BoxItems.FindIndex(i => i[0] == index) : -1;
            if (row < 0)
            {
                return;
            }
            int[] item = m_BoxItems[row];
            m_BoxItems.RemoveAt(row);
            DeleteRow(m_Box, "box_item_rec", row);
            Give(item[1], item[2]);
            SendCustom(452, (int)SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_PICK_UP_ITEM);
        }

        /// <summary>
        /// Each role outside the zone loses PoisonDamage, with no source: the zone is the first ring (0, 0, 1024 m) as Rings
        /// announces it, from its shrink time moving onto the next safe zone (100, -100, 400 m) over 60 s.
        /// </summary>
        void Poison()
        {
            if (m_Shrink == default(DateTime))
            {
                return;
            }
            float rate = Math.Clamp((float)(DateTime.UtcNow - m_Shrink).TotalSeconds / 60f, 0f, 1f);
            float x = 100f * rate, z = -100f * rate, radius = 1024f - 624f * rate;
            foreach (Fighter f in m_Fighters.Values.Where(f => f.Dead != 2 && !m_Finished && (f.X - x) * (f.X - x) + (f.Z - z) * (f.Z - z) > radius * radius))
            {
                Damage(f.Id, PoisonDamage, ObjectID.zero, 0);
            }
        }

        /// <summary>
        /// The player's movement uploads (Sync2 Full, Eye, Status): its position is kept and the other players
        /// see it move; the server-made mates walk along with the first player, each at its own place beside it.
        /// </summary>
        void OnSync(int id, StreamByteReader r)
        {
            if (m_Scene < BattleScene || !m_Fighters.ContainsKey(m_Role.Id))
            {
                return;
            }
            List<int> body = new List<int>();
            ushort baseline = r.ReadUInt16();
            if (id == (int)NetGameConstDefine.EGameMsg.EGameMsg_Client_Sync2_Full)
            {
                m_X = r.ReadFloat();
                m_Y = r.ReadFloat();
                m_Z = r.ReadFloat();
            }
            while (r.GetRemain() > 0)
            {
                body.Add(r.ReadInt8());
            }
            GlobalServerMsg code = id == 20 ? GlobalServerMsg.SERVER_FPS_CHARACTER_MOVING
                : id == 21 ? GlobalServerMsg.SERVER_FPS_CHARACTER_EYE_FIELD : GlobalServerMsg.SERVER_FPS_CHARACTER_POSE;
            Func<ObjectID, float, float, float, Action<StreamByteWriter>> moved = (ident, x, y, z) => w =>
            {
                w.WriteObject(ident);
                w.WriteUInt16(baseline);
                if (code == GlobalServerMsg.SERVER_FPS_CHARACTER_MOVING)
                {
                    w.WriteFloat(x);
                    w.WriteFloat(y);
                    w.WriteFloat(z);
                }
                body.ForEach(w.WriteInt8);
            };
            foreach (Session s in Present().Where(s => s != this))
            {
                s.Send(code, moved(m_Role.Id, m_X, m_Y, m_Z));
            }
            for (int i = 0; i < m_Mates.Count && Present().First() == this; ++i)
            {
                Fighter mate = m_Mates[i];
                if (mate.Dead != 0)
                {
                    continue;
                }
                if (code == GlobalServerMsg.SERVER_FPS_CHARACTER_MOVING)
                {
                    mate.X = m_X - 2 * (i + m_Players.Count);
                    mate.Y = m_Y;
                    mate.Z = m_Z - 2 * (i + m_Players.Count);
                }
                SendAll(code, moved(mate.Id, mate.X, mate.Y, mate.Z));
            }
        }

        /// <summary>The battle's messages beside the fight's own: team marks and revives.</summary>
        bool OnBattleEndCustom(VarList args)
        {
            switch (m_Scene < BattleScene ? 0 : args.GetInt(0))
            {
                case 401:
                    // A team mark or ready: every member of the team hears it, the sender too.
                    List<object> mark = new List<object> { (int)SERVER_CUSTOMMSG_SCENE_TEAM.ESubProtocol.SUB_UPDATE, m_Role.Name };
                    for (int i = 1; i < args.GetCount(); ++i)
                    {
                        mark.Add(args.GetVar(i).Value);
                    }
                    SendAll(600, mark.ToArray());
                    return true;
                case 310:
                    Fighter saved;
                    if (args.GetInt(1) == 0 && m_Fighters.TryGetValue(args.GetObject(2), out saved) && saved.Dead == 1)
                    {
                        Revive(m_Fighters[m_Role.Id], saved);
                    }
                    else if (args.GetInt(1) == 1)
                    {
                        m_ReviveAt = 0;
                    }
                    return true;
            }
            return false;
        }
    }
}
