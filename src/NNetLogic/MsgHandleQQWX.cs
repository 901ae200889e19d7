/*
 * Static helpers that build and send client requests to the server. Most of them fill a VarList in
 * a fixed field order and pass it to NetworkManager.SendCustom: first a message-class number (516,
 * 200, 310, 514, 401 or 400), then usually a sub-protocol value, then the payload fields. The
 * order of the Add calls is the wire contract, so fields must not be reordered. MsgSync instead
 * writes raw binary through a StreamByteWriter, choosing message types from the mode bits of
 * movement data. RequestGrenadeState can send a second request, through MsgBreakOffThing, just
 * before its own.
 */
using static NConst;
using NFramework;
using WelvoLor;
using System;
using UnityEngine;
using SelleRia;

namespace NNetLogic
{
    public class MsgGrenade
    {
        /// <summary>
        /// int.Parse throws a FormatException on non-numeric viewType or item_id, in which case
        /// nothing is sent. The template id goes last, after the two parsed ints.
        /// </summary>
        public static void RequestUseGrenade(string viewType, string item_id, int itemTemplate_id)
        {
            VarList data = VarList.Alloc();
            data.AddInt(516);
            data.AddInt((int)CustomMsg.CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_USE_GRENADE);
            data.AddInt(int.Parse(viewType));
            data.AddInt(int.Parse(item_id));
            data.AddInt(itemTemplate_id);
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_USE_GRENADE.ToString(), ref data);
        }

        public static void RequestGrenadeState(ObjectID m_ObjectID, int m_State, int m_ItemTemplateID, int m_EquipWeaponIndexId)
        {
            // A separate break-off request with ID 11 is sent first, so the server receives it
            // before the state message.
            if (m_State == 0) //手雷攻击状态
            {
                MsgBreakOffThing.RequestBreakOffReloading(11);
            }
            VarList data = VarList.Alloc();
            data.AddInt(200);
            data.AddInt((int)CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_FIGHT_INFO);
            data.AddObject(m_ObjectID);
            data.AddInt(m_State);
            data.AddInt(m_ItemTemplateID);
            data.AddInt(m_EquipWeaponIndexId);
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_FIGHT_INFO.ToString(), ref data);
        }

        /// <summary>
        /// Payload order: object, state, then four vectors as twelve floats (position, origin,
        /// direction, cast position, each x, y, z), and the item template id last.
        /// RequestGrenadeState instead places the template id directly after the state.
        /// </summary>
        public static void RequestThrowableGrenade(ObjectID m_ObjectID, int m_State, int ItemTemplateID, Vector3 m_TransformPosition, Vector3 m_Origin, Vector3 m_Dir, Vector3 m_CastPos)
        {
            VarList data = VarList.Alloc();
            data.AddInt(200);
            data.AddInt((int)CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_FIGHT_INFO);
            data.AddObject(m_ObjectID);
            data.AddInt(m_State);
            data.AddFloat(m_TransformPosition.x);
            data.AddFloat(m_TransformPosition.y);
            data.AddFloat(m_TransformPosition.z);
            data.AddFloat(m_Origin.x);
            data.AddFloat(m_Origin.y);
            data.AddFloat(m_Origin.z);
            data.AddFloat(m_Dir.x);
            data.AddFloat(m_Dir.y);
            data.AddFloat(m_Dir.z);
            data.AddFloat(m_CastPos.x);
            data.AddFloat(m_CastPos.y);
            data.AddFloat(m_CastPos.z);
            data.AddInt(ItemTemplateID);
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_FIGHT_INFO.ToString(), ref data);
        }

        /// <summary>
        /// Field order is the template id, the owner object, the affected object, then the range.
        /// </summary>
        public static void RequestGrenadeDamage(int m_ItemTemplateID, ObjectID m_OwnerID, ObjectID m_ObjectID, int m_Range)
        {
            VarList data = VarList.Alloc();
            data.AddInt(200);
            data.AddInt((int)CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_GRENADE_DAMAGE);
            data.AddInt(m_ItemTemplateID);
            data.AddObject(m_OwnerID);
            data.AddObject(m_ObjectID);
            data.AddInt(m_Range);
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_GRENADE_DAMAGE.ToString(), ref data);
        }
    }

    public class MsgSavePig
    {
        /// <summary>
        /// Class 310 with sub 0 carries the target object. The cancel request below uses sub 1 and
        /// sends no object.
        /// </summary>
        public static void RequestSavePig(ObjectID m_ObjectID)
        {
            VarList data = VarList.Alloc();
            data.AddInt(310);
            data.AddInt(0);
            data.AddObject(m_ObjectID);
            NetworkManager.SendCustom("CLIENT_CUSTOMMSG_RELIVE", ref data);
        }

        public static void RequestCancelSavePig()
        {
            VarList data = VarList.Alloc();
            data.AddInt(310);
            data.AddInt(1);
            NetworkManager.SendCustom("CLIENT_CUSTOMMSG_RELIVE", ref data);
        }
    }

    public class MsgBreakOffThing
    {
        /// <summary>
        /// Class 514 has no sub-protocol field, so the break ID follows the class number directly.
        /// </summary>
        public static void RequestBreakOffReloading(int m_BreakThingID)
        {
            VarList data = VarList.Alloc();
            data.AddInt(514);
            data.AddInt(m_BreakThingID);
            NetworkManager.SendCustom("CLIENT_CUSTOMMSG_BREAK_BEHAVIOR", ref data);
        }
    }

    public class MsgUseItem
    {
        /// <summary>
        /// Same layout as RequestUseGrenade without the trailing template id. It parses the strings
        /// in the same way and throws on non-numeric input.
        /// </summary>
        public static void RequestUseItem(string viewType, string item_id)
        {

            VarList data = VarList.Alloc();
            data.AddInt(516);
            data.AddInt((int)CustomMsg.CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_USE_ITEM);
            data.AddInt(int.Parse(viewType));
            data.AddInt(int.Parse(item_id));
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_USE_ITEM.ToString(), ref data);
        }
    }

    public class MsgSync
    {
        public static void SendNetShadowData(NShadowTrace.NetShadowData data)
        {
            // Full mode takes priority: when its bit is set, the Eye and Status bits are ignored.
            // Otherwise Eye and Status are each sent as their own message if their bit is set, and
            // a Mode with none of these bits sends nothing.
            if ((data.Mode & (int)NShadowTrace.EDataMode.Full) != 0)
            {
                StreamByteWriter w = NetworkManager.GetSender();

                w.WriteInt8((int)NetGameConstDefine.EGameMsg.EGameMsg_Client_Sync2_Full);
                // The cast keeps only the low 16 bits, for example 70000 becomes 4464.
                w.WriteUInt16((ushort)data.BaselineTimeCountSinceOnTime);

                w.WriteFloat(data.Position.x);
                w.WriteFloat(data.Position.y);
                w.WriteFloat(data.Position.z);

                w.WriteUInt16(data.NetEyeFieldRotateRadianY);
                w.WriteUInt16(data.NetEyeFieldRotateRadianX);

                w.WriteUInt16(data.NetSendMoveSpeedX);
                w.WriteUInt16(data.NetSendMoveSpeedZ);

                w.WriteUInt32(data.Status.Value);

                // Vertical speed is written only while parachuting, so the reader must test the
                // same status bit to know whether these two bytes are present.
                if (data.Status.InFallParachute)
                {
                    w.WriteUInt16(data.NetSendMoveSpeedY);
                }

                // Optional block: one flag byte, then the door action and door index if the
                // DoorAction flag is set.
                if ((int)data.ExtraData != 0)
                {
                    var extraFlags = data.ExtraData.GetHashCode();
                    w.WriteInt8(extraFlags);
                    if ((extraFlags & NShadowTrace.EExtraData.DoorAction.GetHashCode()) != 0)
                    {
                        w.WriteInt8(data.ExtraData_DoorAction);
                        w.WriteUInt16((ushort)data.ExtraData_DoorIndex);
                    }
                    // Clearing after writing ensures a door action goes out in only one packet.
                    data.ExtraData = NShadowTrace.EExtraData.None;
                }

                NetworkManager.Send((byte)NetGameConstDefine.EGameMsg.EGameMsg_Client_Sync2_Full, ref w);
            }
            else
            {
                // The Eye message carries only the baseline time and the two view rotations.
                if ((data.Mode & (int)NShadowTrace.EDataMode.Eye) != 0)
                {
                    StreamByteWriter w = NetworkManager.GetSender();
                    w.WriteInt8((int)NetGameConstDefine.EGameMsg.EGameMsg_Client_Sync2_Eye);
                    w.WriteUInt16((ushort)data.BaselineTimeCountSinceOnTime);

                    w.WriteUInt16(data.NetEyeFieldRotateRadianY);
                    w.WriteUInt16(data.NetEyeFieldRotateRadianX);

                    NetworkManager.Send((byte)NetGameConstDefine.EGameMsg.EGameMsg_Client_Sync2_Eye, ref w);
                }

                if ((data.Mode & (int)NShadowTrace.EDataMode.Status) != 0)
                {
                    StreamByteWriter w = NetworkManager.GetSender();

                    w.WriteInt8((int)NetGameConstDefine.EGameMsg.EGameMsg_Client_Sync2_Status);
                    w.WriteUInt16((ushort)data.BaselineTimeCountSinceOnTime);

                    // Only the high 16 bits of the status value are sent here, while Full sends
                    // all 32.
                    w.WriteUInt16((ushort)data.Status.ValueHigh16(data.Status.Value));

                    if ((int)data.ExtraData != 0)
                    {
                        var extraFlags = data.ExtraData.GetHashCode();
                        w.WriteInt8(extraFlags);
                        if ((extraFlags & NShadowTrace.EExtraData.DoorAction.GetHashCode()) != 0)
                        {
                            w.WriteInt8(data.ExtraData_DoorAction);
                            w.WriteUInt16((ushort)data.ExtraData_DoorIndex);
                        }
                        data.ExtraData = NShadowTrace.EExtraData.None;
                    }

                    NetworkManager.Send((byte)NetGameConstDefine.EGameMsg.EGameMsg_Client_Sync2_Status, ref w);
                }
            }
        }
    }

    public class MsgTeam
    {
        public static void RequestOurMemberSignPos(Vector2 mapPos, int isSign)
        {
            // In Single battle mode this returns without sending, since there is no team to
            // inform. The two methods below do the same.
            if (NBattle.BattleInfo.BattleMode == NBattle.EBattleMode.Single)
                return;
            VarList data = VarList.Alloc();
            data.AddInt(401);
            data.AddInt((int)CustomMsg.CLIENT_CUSTOMMSG_SCENE_TEAM.ESubProtocol.SUB_SIGN_POS);
            data.AddFloat(mapPos.x);
            data.AddFloat(mapPos.y);
            data.AddInt(isSign);
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_SCENE_TEAM.ESubProtocol.SUB_SIGN_POS.ToString(), ref data);
        }

        public static void RequestOurMemberReadyDone()
        {
            if (NBattle.BattleInfo.BattleMode == NBattle.EBattleMode.Single)
                return;
            VarList data = VarList.Alloc();
            data.AddInt(401);
            data.AddInt((int)CustomMsg.CLIENT_CUSTOMMSG_SCENE_TEAM.ESubProtocol.SUB_READY_DONE);
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_SCENE_TEAM.ESubProtocol.SUB_READY_DONE.ToString(), ref data);
        }

        /// <summary>
        /// The caller's mode becomes the sub-protocol field, but the send name is always SUB_SOS.
        /// </summary>
        public static void RequestOurMemberHelp(CustomMsg.CLIENT_CUSTOMMSG_SCENE_TEAM.ESubProtocol mode)
        {
            if (NBattle.BattleInfo.BattleMode == NBattle.EBattleMode.Single)
                return;
            VarList data = VarList.Alloc();
            data.AddInt(401);
            data.AddInt((int)mode);
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_SCENE_TEAM.ESubProtocol.SUB_SOS.ToString(), ref data);
        }

        /// <summary>
        /// Uses class 400 with a fixed sub value of 8. Unlike the other team requests, it is sent
        /// even in Single mode.
        /// </summary>
        public static void RequestWitness(ObjectID target)
        {
            VarList data = VarList.Alloc();

            data.AddInt(400);
            data.AddInt(8);
            data.AddObject(target);
            NetworkManager.SendCustom(NConst.emTeamSubMsg.TEAM_SUB_C_MSG_WITNESS.ToString(), ref data);
        }
    }
}
