// Stand-in for the game server: what a battle scene sends its player once the client is READY.
using System;
using WelvoLor;
using static NConst;

namespace GameServer
{
    partial class Session
    {
        // Item templates (Assets/Resources/Item.bytes): the roles and what the battle hands out.
        const int MaleRole = 80101, FemaleRole = 80102, Rifle = 10301, RedDot = 30301, Ammo556 = 20401, Bandage = 60301;

        /// <summary>
        /// The scene (its clock, the first poison rings, CanJump), the views of the player's bag,
        /// the player (its ident, a role template) with its team record, a rival carrying a rifle
        /// with a sight, and loot on the ground.
        /// </summary>
        void OnBattleReady()
        {
            Send(GlobalServerMsg.SERVER_SCENE_PROPERTY, w =>
            {
                w.WriteInt8(1);
                Props(w, Property.CloneSceneCreateTime, DateTimeOffset.UtcNow.ToUnixTimeSeconds(), Property.CloneSceneStartTimes, 60L,
                    Property.CanJump, 0, "Survivors", 2, Property.PoisonRingId, 0,
                    Property.PoisonRingCenterX, 0f, Property.PoisonRingCenterZ, 0f, Property.PoisonRingRaidus, 1024,
                    Property.NextPoisonRingCenterX, 100f, Property.NextPoisonRingCenterZ, -100f, Property.NextPoisonRingRaidus, 400,
                    Property.PoisonRingScaleTime, 120L, Property.PoisonRingMovingTime, 60);
            });

            // The bag: a rifle with a red dot in the first weapon slot, rounds and bandages.
            Send(GlobalServerMsg.SERVER_CREATE_VIEW, w => { w.WriteString(ViewTypeEquip); Props(w); });
            Send(GlobalServerMsg.SERVER_CREATE_VIEW, w => { w.WriteString(ViewTypeItem); Props(w); });
            ViewAdd(ViewTypeEquip, m_Server.NewId(), Int64Record("mounting_rec", RedDot), ItemProperty.ConfigID, Rifle, EquipProperty.EquipType, 1,
                EquipProperty.BindWeaponPos, 1, WeaponProperty.AmmoNum, 30);
            ViewAdd(ViewTypeItem, m_Server.NewId(), null, ItemProperty.ConfigID, Ammo556, ItemProperty.Amount, 60);
            ViewAdd(ViewTypeItem, m_Server.NewId(), null, ItemProperty.ConfigID, Bandage, ItemProperty.Amount, 3);

            AddObject(m_Role.Id, MaleRole, 1, 0f, 2f, 0f, RoleProperty.Name, m_Role.Name, RoleProperty.Hp, 100, RoleProperty.Dead, 0,
                RoleProperty.UseWeaponPos, 0);
            AddRow(m_Role.Id, "scene_team_rec", m_Role.Name);

            ObjectID rival = m_Server.NewId();
            AddObject(rival, FemaleRole, 1, 10f, 2f, 10f, RoleProperty.Name, "Rival", RoleProperty.Hp, 100, RoleProperty.Dead, 0,
                RoleProperty.UseWeaponPos, 1);
            AddRow(rival, "player_equip_rec", (long)Rifle, 1);
            AddRow(rival, "equip_mounting_rec", (long)RedDot);

            AddObject(m_Server.NewId(), Ammo556, 0, 2f, 0f, 3f, Property.Amount, 30);
            AddObject(m_Server.NewId(), Bandage, 0, -2f, 0f, 3f, Property.Amount, 2);
        }

        void AddObject(ObjectID ident, int template, int kind, float x, float y, float z, params object[] props)
        {
            Send(GlobalServerMsg.SERVER_ADD_OBJECT, w =>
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

        /// <summary>Appends a row to a record of a scene object (RECORD_ADDROW, target kind 1).</summary>
        void AddRow(ObjectID ident, string record, params object[] row)
        {
            Send(GlobalServerMsg.SERVER_RECORD_ADDROW, w =>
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

        void ViewAdd(string view, ObjectID ident, Action<StreamByteWriter> record, params object[] props)
        {
            Send(GlobalServerMsg.SERVER_VIEW_ADD, w =>
            {
                w.WriteString(view);
                w.WriteString(ident.ToString());
                Props(w, props);
                w.WriteUInt16((ushort)(record == null ? 0 : 1));
                if (record != null)
                {
                    record(w);
                }
            });
        }
    }
}
