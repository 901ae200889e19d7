/*
 * Sends firing and hit reports to the server for the local player and for AI shooters. Both fire
 * requests draw bullet IDs from the shared static SceneObjectBullet.bulletID counter, so player
 * and AI shots advance one sequence, while the hit reports carry a bullet ID back as shootid.
 * Every payload starts with the same leading integer and the sub-protocol enum's integer value,
 * writes positions as separate x, y, z floats, and is sent through NetworkManager.SendCustom under
 * the enum member's name.
 */
using NBattle;
using static NConst;
using NFramework;
using WelvoLor;
using UnityEngine;
using VarList = WelvoLor.VarList;

/// <summary>
/// 战斗协议
/// </summary>
namespace NNetLogic
{
    public class MsgBattleFight
    {
        #region RPC

        /// <summary>
        /// 战斗请求
        /// </summary>
        public static void RequestFire(Vector3 firePointPos, Vector3 fireEndPos, int weaponTemplateID, int partTemplateID)
        {
            VarList args = VarList.Alloc();
            args.AddInt(200);
            args.AddInt(CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_FIRE_REQ.GetHashCode());
            // Example: if bulletID is 300, this shot is sent as 400 and the counter stays at 400
            // for the next shot from either fire method.
            SceneObjectBullet.bulletID += 100;//子弹ID+100，为了配合服务器的ID调整
            args.AddInt(SceneObjectBullet.bulletID);
            //由客户端生成子弹  开始位置 结束位置
            args.AddFloat(firePointPos.x);
            args.AddFloat(firePointPos.y);
            args.AddFloat(firePointPos.z);
            args.AddFloat(fireEndPos.x);
            args.AddFloat(fireEndPos.y);
            args.AddFloat(fireEndPos.z);
            // The template IDs close the message after the six position floats.
            args.AddInt(weaponTemplateID);
            args.AddInt(partTemplateID);
            //send custom
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_FIRE_REQ.ToString(), ref args);
        }

        /// <summary>
        /// RPC击中上报服务器
        /// </summary>
        public static void RequestShootHit(int shootid, ObjectID targetID, string hiteType, Vector3 hitPos, Vector3 hitnormal, Vector3 shooterPos,int weaponid)
        {
            VarList args = VarList.Alloc();
            args.AddInt(200);
            args.AddInt(CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_FIRE_RESULT.GetHashCode());
            //子弹ID
            args.AddInt(shootid);
            //TargetID
            args.AddObject(targetID);
            //类型(0头，1身体)
            if (hiteType == "Playerhead")
            {
                // The comparison is exact and case-sensitive: only "Playerhead" gives 0, and any
                // other value, including null or "PlayerHead", gives 1.
                args.AddInt(0);
            }
            else
            {
                args.AddInt(1);
            }
            //命中点
            args.AddFloat(hitPos.x);
            args.AddFloat(hitPos.y);
            args.AddFloat(hitPos.z);
            //法线方向
            args.AddFloat(hitnormal.x);
            args.AddFloat(hitnormal.y);
            args.AddFloat(hitnormal.z);
            //子弹类型 伤害用
            args.AddString(hiteType);
            //shooterpos
            args.AddFloat(shooterPos.x);
            // shooterPos follows the raw hiteType string, which is sent as well as the 0/1 code,
            // so the server receives both forms.
            args.AddFloat(shooterPos.y);
            args.AddFloat(shooterPos.z);
            //射击的武器ID 用于计算距离
            args.AddInt(weaponid);
            //send custom
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_FIRE_RESULT.ToString(), ref args);
        }

        /// <summary>
        /// 直升机请求射击
        /// </summary>
        public static void AIRequestFire(WelvoLor.ObjectID ai, Vector3 firePointPos, Vector3 fireEndPos, int weaponTemplateID, int partTemplateID = 0)
        {
            VarList args = VarList.Alloc();
            args.AddInt(200);
            args.AddInt(CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_AI_FIRE_RSP.GetHashCode());
            // Unlike RequestFire, the AI's ObjectID and the weapon template come before the bullet
            // ID, so the field order differs between the two fire messages.
            args.AddObject(ai);
            args.AddInt(weaponTemplateID);
            SceneObjectBullet.bulletID += 100;//子弹ID+100 ，为了配合服务器的ID调整
            // Shares the counter with RequestFire; see the example there.
            args.AddInt(SceneObjectBullet.bulletID);
            //由客户端生成子弹 开始位置 结束位置
            args.AddFloat(firePointPos.x);
            args.AddFloat(firePointPos.y);
            args.AddFloat(firePointPos.z);
            args.AddFloat(fireEndPos.x);
            args.AddFloat(fireEndPos.y);
            args.AddFloat(fireEndPos.z);
            args.AddInt(weaponTemplateID);
            // partTemplateID is 0 when the caller omits it.
            args.AddInt(partTemplateID);
            //send custom
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_AI_FIRE_RSP.ToString(), ref args);
        }

        /// <summary>
        /// RPC直升机击中上报服务器
        /// </summary>
        public static void AIRequestShootHit(ObjectID aiID, int shootid, ObjectID targetID, string hiteType, Vector3 hitPos, Vector3 hitnormal, Vector3 aiPos,int weaponid)
        {
            VarList args = VarList.Alloc();
            args.AddInt(200);
            args.AddInt(CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_AI_FIRE_RESULT.GetHashCode());
            // The AI's ID leads the payload before the bullet ID; after that the field order
            // matches RequestShootHit, with aiPos where shooterPos was.
            args.AddObject(aiID);
            //子弹ID
            args.AddInt(shootid);
            //TargetID
            args.AddObject(targetID);
            //类型(0头，1身体)
            if (hiteType == "Playerhead")
                args.AddInt(0);
            else
                args.AddInt(1);
            //命中点
            args.AddFloat(hitPos.x);
            args.AddFloat(hitPos.y);
            args.AddFloat(hitPos.z);
            //法线方向
            args.AddFloat(hitnormal.x);
            args.AddFloat(hitnormal.y);
            args.AddFloat(hitnormal.z);
            //子弹类型
            args.AddString(hiteType);
            //ai位置
            args.AddFloat(aiPos.x);
            args.AddFloat(aiPos.y);
            args.AddFloat(aiPos.z);
            //射击的武器ID 用于计算距离
            args.AddInt(weaponid);
            //send custom
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_AI_FIRE_RESULT.ToString(), ref args);
        }

        #endregion
    }
}
