// Stand-in for the game server: what a battle scene sends its players once their clients are READY, and the answers to
// a player's battle requests (plane, fire and hits, pick up and drop, attachments, reload, switch, grenades, items).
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
        // Item templates (Assets/Resources/Item.bytes): the roles and what the battle hands out.
        const int MaleRole = 80101, FemaleRole = 80102, Rifle = 10301, RifleClip = 30, RedDot = 30301, Compensator = 30101,
            Ammo556 = 20401, Bandage = 60301, EnergyDrink = 60201, Grenade = 70101, ReloadMs = 2000;
        // The plane flies north over the island at this height and speed (m, m/s).
        const float PlaneY = 300f, PlaneSpeed = 100f, PlaneZ = -1500f;

        /// <summary>
        /// A view object the player carries: a gun of the equip view (Bind its slot + 1, its rounds and the
        /// attachments on it) or a stack of the item view (an attachment's Bind is the slot + 1 of the gun it is on).
        /// </summary>
        class Carried
        {
            public string View, Ident;
            public int Template, Amount, Bind, Ammo;
            public readonly List<long> Mounts = new List<long>();
        }

        readonly List<Carried> m_Bag = new List<Carried>();
        // Loot on the ground: template and amount by ident (the battle's players share it).
        Dictionary<ObjectID, int[]> m_Loot;
        readonly List<Timer> m_Timers = new List<Timer>();
        int m_NextView, m_Hand, m_Hp;
        ObjectID m_Rival;
        // Where the player is (its moves, BattleEnd.cs's OnSync) and when the plane took off.
        float m_X, m_Y, m_Z;
        DateTime m_TakeOff;

        /// <summary>
        /// The scene (its clock, the plane's start time, no poison ring yet) and the bag views; the last of the
        /// players to be READY fills the battle.
        /// </summary>
        void OnBattleReady()
        {
            m_Timers.ForEach(t => t.Dispose());
            m_Timers.Clear();
            m_Bag.Clear();
            m_NextView = 0;
            m_Hand = 0;
            m_Hp = 100;
            m_X = m_Y = m_Z = 0f;
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Send(GlobalServerMsg.SERVER_SCENE_PROPERTY, w =>
            {
                w.WriteInt8(1);
                Props(w, Property.CloneSceneCreateTime, now, Property.CloneSceneStartTimes, now + m_Server.BattleStartSeconds,
                    Property.CanJump, 0, "Survivors", 2, Property.PoisonRingId, -1);
            });
            Send(GlobalServerMsg.SERVER_CREATE_VIEW, w => { w.WriteString(ViewTypeEquip); Props(w); });
            Send(GlobalServerMsg.SERVER_CREATE_VIEW, w => { w.WriteString(ViewTypeItem); Props(w); });
            m_Ready = true;
            if (Present().All(s => s.m_Ready))
            {
                Fill(Present().ToList());
            }
        }

        /// <summary>
        /// For all players: the players (each an ident, a role template, 2 m apart) with their team record and each a
        /// bag of a red dot, rounds, bandages, a drink and a grenade, a rival ahead carrying a rifle with a sight, and
        /// loot a step ahead: a loaded rifle and a compensator. The plane takes off at the start time.
        /// </summary>
        void Fill(List<Session> players)
        {
            for (int i = 0; i < players.Count; ++i)
            {
                Session s = players[i];
                s.m_X = s.m_Z = -2f * i;
                AddObject(s.m_Role.Id, MaleRole, 1, s.m_X, 2f, s.m_Z, RoleProperty.Name, s.m_Role.Name, RoleProperty.Hp, s.m_Hp,
                    RoleProperty.Dead, 0, RoleProperty.UseWeaponPos, 0);
            }
            foreach (Session s in players)
            {
                players.ForEach(p => s.AddRow(s.m_Role.Id, "scene_team_rec", p.m_Role.Name));
                foreach (int[] item in new[] { new[] { RedDot, 1 }, new[] { Ammo556, 60 }, new[] { Bandage, 3 }, new[] { EnergyDrink, 1 },
                    new[] { Grenade, 1 } })
                {
                    s.Give(item[0], item[1]);
                }
            }

            m_Rival = m_Server.NewId();
            AddObject(m_Rival, FemaleRole, 1, 0.3f, 2f, 15f, RoleProperty.Name, "Rival", RoleProperty.Hp, 100, RoleProperty.Dead, 0,
                RoleProperty.UseWeaponPos, 1);
            AddRow(m_Rival, "player_equip_rec", (long)Rifle, 1);
            AddRow(m_Rival, "equip_mounting_rec", (long)RedDot);

            Drop(Rifle, RifleClip, 0f, 1.5f);
            Drop(Compensator, 1, -1f, 1.5f);
            foreach (Session s in players)
            {
                s.m_Rival = m_Rival;
                s.After(m_Server.BattleStartSeconds * 1000, s.TakeOff);
            }
            OnBattleStarted(players);
        }

        /// <summary>Runs the action later in the sessions' lock, while the player is still in the battle.</summary>
        void After(int ms, Action action)
        {
            int scene = m_Scene;
            m_Timers.Add(new Timer(_ =>
            {
                lock (m_Server.m_Lock)
                {
                    if (m_Scene == scene)
                    {
                        action();
                    }
                }
            }, null, ms, Timeout.Infinite));
        }

        /// <summary>
        /// The plane takes off (custom 315: from, to, the time in s, the speed); the player may jump at once. The first
        /// poison ring is announced with it.
        /// </summary>
        void TakeOff()
        {
            m_TakeOff = DateTime.UtcNow;
            SendCustom(315, 0f, PlaneY, PlaneZ, 0f, PlaneY, -PlaneZ, DateTimeOffset.UtcNow.ToUnixTimeSeconds(), PlaneSpeed);
            Send(GlobalServerMsg.SERVER_SCENE_PROPERTY, w => { w.WriteInt8(0); Props(w, Property.CanJump, 1); });
            Rings();
        }

        void OnBattleCustom(VarList args)
        {
            if (m_Scene < BattleScene)
            {
                return;
            }
            int sub = args.GetCount() > 1 ? args.GetInt(1) : 0;
            switch (args.GetInt(0) * 100 + sub)
            {
                case 311 * 100:
                    // Out of the plane where it is now.
                    m_X = 0f;
                    m_Y = PlaneY;
                    m_Z = PlaneZ + PlaneSpeed * (float)(DateTime.UtcNow - m_TakeOff).TotalSeconds;
                    SendAll(311, m_Role.Id, m_X, m_Y, m_Z, 0f);
                    break;
                case 200 * 100 + (int)CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_FIRE_REQ:
                    OnFire(args);
                    break;
                case 200 * 100 + (int)CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_FIRE_RESULT:
                    OnShootHit(args);
                    break;
                case 200 * 100 + (int)CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_FIGHT_INFO:
                    // Taking a grenade out (state 0) puts it in the hand; the throw itself (its floats) goes to others.
                    if (args.GetCount() == 6 && args.GetInt(3) == 0)
                    {
                        SendAll(700, (int)SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_FIGHT_INFO, m_Role.Id,
                            (int)EM_THROW_EQUIPMENT_TYPE.EM_THROW_TYPE_NONE, args.GetInt(4), 0);
                    }
                    break;
                case 200 * 100 + (int)CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_GRENADE_DAMAGE:
                    if (args.GetObject(4) == m_Role.Id)
                    {
                        Damage(m_Role.Id, 30, args.GetObject(3), args.GetInt(2));
                    }
                    break;
                case 516 * 100 + (int)CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_PICKUP_ITEM:
                    OnPickUp(args.GetObject(2));
                    break;
                case 516 * 100 + (int)CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_OPEN_BOX:
                    OnOpenBox(args.GetObject(2), args.GetInt(3));
                    break;
                case 516 * 100 + (int)CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_GIVE_UP:
                    OnGiveUp(Find(args.GetInt(3)), args.GetInt(4));
                    break;
                case 516 * 100 + (int)CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_USE_ITEM:
                    OnUseItem(Find(args.GetInt(3)));
                    break;
                case 516 * 100 + (int)CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_USE_GRENADE:
                    // The pin is pulled: one grenade fewer ([6] the template the client pulls).
                    Take(Find(args.GetInt(3)), 1);
                    SendAll(453, (int)SERVER_CUSTOMMSG_ITEM.EUseItems.TOOLITEM_SERVER_SUB_USE_GRENADE, m_Role.Id, 0, 0, args.GetInt(4));
                    break;
                case 517 * 100 + (int)CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_SWITCH_POS:
                    OnSwitch(args.GetInt(2));
                    break;
                case 517 * 100 + (int)CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_EQUIP_MOUNTING:
                    Mount(Find(args.GetInt(3)), Find(args.GetInt(5)));
                    break;
                case 517 * 100 + (int)CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_DEMOUNT_MOUNTING:
                    Demount(Find(args.GetInt(3)), Find(args.GetInt(5)));
                    break;
                case 517 * 100 + (int)CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_RELOAD:
                    OnReload();
                    break;
            }
        }

        // ------------------------------------------------------------------ fight

        /// <summary>[2] shot id, [3..5] fire point, [6..8] aim, [9] gun, [10] muzzle: the shot for all, a round fewer.</summary>
        void OnFire(VarList args)
        {
            Carried gun = m_Bag.Find(c => c.View == ViewTypeEquip && c.Bind == m_Hand);
            if (gun == null || gun.Ammo < 1)
            {
                return;
            }
            SendAll(700, (int)SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_FIRE_RSP, m_Role.Id, args.GetInt(2),
                args.GetFloat(3), args.GetFloat(4), args.GetFloat(5), args.GetFloat(6), args.GetFloat(7), args.GetFloat(8), args.GetInt(9), args.GetInt(10));
            ViewProp(gun, WeaponProperty.AmmoNum, --gun.Ammo);
        }

        /// <summary>
        /// [2] shot id, [3] target, [4] 0 head or 1 body, [5..7] hit point, [11] tag, [12..14] shooter, [15] gun: the hit for
        /// all, and the damage (BattleEnd.cs: knocked down, killed, the kill message). The rival, still standing, fires back.
        /// </summary>
        void OnShootHit(VarList args)
        {
            Fighter target;
            if (!m_Fighters.TryGetValue(args.GetObject(3), out target) || target.Dead == 2)
            {
                return;
            }
            HitMessage(m_Role.Id, args.GetInt(2), target.Id, args.GetFloat(12), args.GetFloat(13), args.GetFloat(14),
                args.GetFloat(5), args.GetFloat(6), args.GetFloat(7), args.GetString(11), args.GetInt(15));
            Damage(target.Id, args.GetInt(4) == 0 ? 50 : 25, m_Role.Id, args.GetInt(15));
            if (target.Id == m_Rival && target.Dead == 0)
            {
                SendAll(700, (int)SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_FIRE_RSP, m_Rival, 0,
                    target.X, target.Y + 1.5f, target.Z, m_X, m_Y + 1f, m_Z, Rifle, 0);
                HitMessage(m_Rival, 0, m_Role.Id, target.X, target.Y + 1.5f, target.Z, m_X, m_Y + 1f, m_Z, "Untagged", Rifle);
                Damage(m_Role.Id, 10, m_Rival, Rifle);
            }
        }

        /// <summary>A hit for all (700/2): [3] shooter, [4] shot, [5] target, [7..9] from, [10..12] to, [13] tag, [14..16] the shot's way, [17] gun.</summary>
        void HitMessage(ObjectID shooter, int shot, ObjectID target, float fx, float fy, float fz, float tx, float ty, float tz, string tag, int gun)
        {
            SendAll(700, (int)SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_FIRE_RESULT, shooter, shot, target, 1,
                fx, fy, fz, tx, ty, tz, tag, tx - fx, ty - fy, tz - fz, gun);
        }

        // ------------------------------------------------------------------ the bag

        Carried Find(int ident)
        {
            return m_Bag.Find(c => c.Ident == ident.ToString());
        }

        /// <summary>
        /// Into the bag (for a gun the amount is the rounds in it): a gun into a free weapon slot (into the hand when it is empty: a pick up of type 0, else on the back:
        /// type 1), anything else onto its stack or as a new view object.
        /// </summary>
        void Give(int template, int amount)
        {
            if (template / 10000 == 1)
            {
                int slot = m_Bag.Exists(c => c.View == ViewTypeEquip && c.Bind == 1) ? 2 : 1;
                Carried gun = new Carried { View = ViewTypeEquip, Ident = (++m_NextView).ToString(), Template = template, Bind = slot, Ammo = amount };
                m_Bag.Add(gun);
                ViewAdd(ViewTypeEquip, gun.Ident, Int64Record("mounting_rec"), ItemProperty.ConfigID, template, EquipProperty.EquipType, slot,
                    EquipProperty.BindWeaponPos, slot, WeaponProperty.AmmoNum, gun.Ammo);
                AddRow(m_Role.Id, "player_equip_rec", (long)template, slot);
                bool hand = m_Hand == 0;
                if (hand)
                {
                    ObjectProp(m_Role.Id, RoleProperty.UseWeaponPos, m_Hand = slot);
                }
                SendAll(452, (int)SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_PICK_UP, m_Role.Id, hand ? 0 : 1, slot);
                return;
            }
            Carried stack = m_Bag.Find(c => c.View == ViewTypeItem && c.Template == template && template / 10000 != 3);
            if (stack != null)
            {
                ViewProp(stack, ItemProperty.Amount, stack.Amount += amount);
                return;
            }
            stack = new Carried { View = ViewTypeItem, Ident = (++m_NextView).ToString(), Template = template, Amount = amount };
            m_Bag.Add(stack);
            ViewAdd(ViewTypeItem, stack.Ident, null, ItemProperty.ConfigID, template, ItemProperty.Amount, amount, EquipProperty.BindWeaponPos, 0);
        }

        /// <summary>Takes some of a stack out of the bag; the last of it leaves the view.</summary>
        void Take(Carried item, int amount)
        {
            if (item == null)
            {
                return;
            }
            item.Amount -= amount;
            if (item.Amount > 0)
            {
                ViewProp(item, ItemProperty.Amount, item.Amount);
                return;
            }
            m_Bag.Remove(item);
            Send(GlobalServerMsg.SERVER_VIEW_REMOVE, w => { w.WriteString(item.View); w.WriteString(item.Ident); });
        }

        /// <summary>Loot on the ground (an object of kind 0 with its amount; a gun's are its rounds).</summary>
        void Drop(int template, int amount, float x, float z)
        {
            ObjectID ident = m_Server.NewId();
            m_Loot[ident] = new[] { template, amount };
            AddObject(ident, template, 0, x, 0f, z, Property.Amount, amount);
        }

        /// <summary>The GM command "cobj template count" (the tutorial's) puts that loot beside the player.</summary>
        void OnGm(string command)
        {
            string[] words = command.Split(' ');
            if (words[0] == "cobj")
            {
                Drop(int.Parse(words[1]), int.Parse(words[2]), m_X, m_Z + 1f);
            }
        }

        void OnPickUp(ObjectID ident)
        {
            int[] loot;
            if (!m_Loot.TryGetValue(ident, out loot))
            {
                return;
            }
            m_Loot.Remove(ident);
            SendAll(GlobalServerMsg.SERVER_REMOVE_OBJECT, w => w.WriteObject(ident));
            Give(loot[0], loot[1]);
            if (loot[0] / 10000 != 1)
            {
                SendCustom(452, (int)SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_PICK_UP_ITEM);
            }
        }

        /// <summary>Gives up a count of a stack, or a gun (its attachments stay in the bag), to the ground at the player's feet.</summary>
        void OnGiveUp(Carried item, int count)
        {
            if (item == null || count < 1)
            {
                return;
            }
            if (item.View == ViewTypeEquip)
            {
                foreach (Carried att in m_Bag.FindAll(c => c.View == ViewTypeItem && c.Bind == item.Bind))
                {
                    Demount(item, att);
                }
                m_Bag.Remove(item);
                Send(GlobalServerMsg.SERVER_VIEW_REMOVE, w => { w.WriteString(item.View); w.WriteString(item.Ident); });
                SendAll(452, (int)SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_GIVE_UP, m_Role.Id, 0, item.Bind);
                if (m_Hand == item.Bind)
                {
                    ObjectProp(m_Role.Id, RoleProperty.UseWeaponPos, m_Hand = 0);
                }
                Drop(item.Template, item.Ammo, m_X + 1f, m_Z);
                return;
            }
            if (item.Bind != 0)
            {
                Demount(m_Bag.Find(c => c.View == ViewTypeEquip && c.Bind == item.Bind), item);
            }
            count = Math.Min(count, item.Amount);
            Take(item, count);
            Drop(item.Template, count, m_X + 1f, m_Z);
        }

        /// <summary>The attachment onto the gun: its Bind, then a row of the gun's mounting_rec.</summary>
        void Mount(Carried gun, Carried att)
        {
            if (gun == null || att == null || att.Bind != 0)
            {
                return;
            }
            ViewProp(att, EquipProperty.BindWeaponPos, att.Bind = gun.Bind);
            gun.Mounts.Add(att.Template);
            Send(GlobalServerMsg.SERVER_RECORD_ADDROW, w =>
            {
                w.WriteInt8(3);
                w.WriteString(gun.View);
                w.WriteString(gun.Ident);
                w.WriteString("mounting_rec");
                w.WriteInt32(-1);
                w.WriteUInt16(1);
                w.WriteUInt16(1);
                w.WriteVar(V((long)att.Template));
            });
        }

        void Demount(Carried gun, Carried att)
        {
            int row = gun == null || att == null ? -1 : gun.Mounts.IndexOf(att.Template);
            if (row < 0)
            {
                return;
            }
            ViewProp(att, EquipProperty.BindWeaponPos, att.Bind = 0);
            gun.Mounts.RemoveAt(row);
            Send(GlobalServerMsg.SERVER_RECORD_DELROW, w =>
            {
                w.WriteInt8(3);
                w.WriteString(gun.View);
                w.WriteString(gun.Ident);
                w.WriteString("mounting_rec");
                w.WriteInt32(row);
            });
        }

        /// <summary>To the weapon slot pos (one-based, 4 the empty hand): the hand's property, then a pick up of type 2.</summary>
        void OnSwitch(int pos)
        {
            if (pos != 4 && !m_Bag.Exists(c => c.View == ViewTypeEquip && c.Bind == pos) || pos == m_Hand)
            {
                return;
            }
            ObjectProp(m_Role.Id, RoleProperty.UseWeaponPos, m_Hand = pos);
            SendAll(452, (int)SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_PICK_UP, m_Role.Id, 2, pos);
        }

        /// <summary>The gun in hand takes rounds from the bag: reloading for ReloadMs, then the rounds move, then success.</summary>
        void OnReload()
        {
            Carried gun = m_Bag.Find(c => c.View == ViewTypeEquip && c.Bind == m_Hand);
            Carried rounds = m_Bag.Find(c => c.Template == Ammo556);
            if (gun == null || rounds == null || gun.Ammo >= RifleClip)
            {
                return;
            }
            SendAll(452, (int)SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_RELOADING, m_Role.Id, ReloadMs);
            After(ReloadMs, () =>
            {
                int count = Math.Min(RifleClip - gun.Ammo, rounds.Amount);
                Take(rounds, count);
                ViewProp(gun, WeaponProperty.AmmoNum, gun.Ammo += count);
                SendCustom(452, (int)SESRVER_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_SERVER_SUB_RELOADING_SUCCES);
            });
        }

        /// <summary>
        /// A consumable takes its use time (453/1: the item, the ms), then one is used up, it heals (its recovery up to its
        /// limit) and 453/2 says it worked.
        /// </summary>
        void OnUseItem(Carried item)
        {
            // Use time, recovery and limit of each consumable (the Item table's StConsumable).
            var use = new Dictionary<int, int[]> { { 60101, new[] { 6000, 75, 75 } }, { EnergyDrink, new[] { 4000, 0, 100 } },
                { Bandage, new[] { 4000, 10, 75 } }, { 60401, new[] { 8000, 100, 100 } }, { 60501, new[] { 6000, 0, 100 } } };
            int[] how;
            if (item == null || !use.TryGetValue(item.Template, out how))
            {
                return;
            }
            SendAll(453, (int)SERVER_CUSTOMMSG_ITEM.EUseItems.TOOLITEM_SERVER_SUB_USE_ITEM, m_Role.Id, item.Template, how[0]);
            After(how[0], () =>
            {
                Take(item, 1);
                SendCustom(453, (int)SERVER_CUSTOMMSG_ITEM.EUseItems.TOOLITEM_SERVER_SUB_USE_ITEM_SUCCESS, m_Role.Id, 0, 0);
                if (m_Hp < how[2])
                {
                    SetHp(m_Fighters[m_Role.Id], Math.Min(how[2], m_Hp + how[1]));
                }
            });
        }

        // ------------------------------------------------------------------ messages

        /// <summary>A scene object for all players: kind 0 loot, 1 a player, 2 a bot (each role joins the battle's fighters).</summary>
        void AddObject(ObjectID ident, int template, int kind, float x, float y, float z, params object[] props)
        {
            if (kind != 0)
            {
                Enlist(ident, x, y, z, props);
            }
            SendAll(GlobalServerMsg.SERVER_ADD_OBJECT, w =>
            {
                w.WriteObject(ident);
                w.WriteInt32(template);
                w.WriteInt8(kind);
                w.WriteFloat(x);
                w.WriteFloat(y);
                w.WriteFloat(z);
                w.WriteFloat(0f);
                Props(w, props);
                w.WriteUInt16(0);
            });
        }

        void ObjectProp(ObjectID ident, string name, object value)
        {
            SendAll(GlobalServerMsg.SERVER_OBJECT_PROPERTY, w =>
            {
                w.WriteObject(ident);
                w.WriteInt8(0);
                Props(w, name, value);
            });
        }

        /// <summary>Appends a row to a record of a scene object (RECORD_ADDROW, target kind 1).</summary>
        void AddRow(ObjectID ident, string record, params object[] row)
        {
            SendAll(GlobalServerMsg.SERVER_RECORD_ADDROW, w =>
            {
                w.WriteInt8(1);
                w.WriteObject(ident);
                w.WriteString(record);
                w.WriteInt32(-1);
                w.WriteUInt16(1);
                w.WriteUInt16((ushort)row.Length);
                foreach (object v in row)
                {
                    w.WriteVar(V(v));
                }
            });
        }

        /// <summary>A one-column record of int64 values, as the view objects carry them.</summary>
        static Action<StreamByteWriter> Int64Record(string name, params long[] values)
        {
            return w => Record(w, name, Cols(VarType.Int64), Array.ConvertAll(values, v => new object[] { v }));
        }

        void ViewAdd(string view, string ident, Action<StreamByteWriter> record, params object[] props)
        {
            Send(GlobalServerMsg.SERVER_VIEW_ADD, w =>
            {
                w.WriteString(view);
                w.WriteString(ident);
                Props(w, props);
                w.WriteUInt16((ushort)(record == null ? 0 : 1));
                if (record != null)
                {
                    record(w);
                }
            });
        }

        void ViewProp(Carried item, string name, int value)
        {
            Send(GlobalServerMsg.SERVER_VIEW_PROPERTY, w =>
            {
                w.WriteString(item.View);
                w.WriteString(item.Ident);
                Props(w, name, value);
            });
        }
    }
}
