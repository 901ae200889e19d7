/*
 * Builds equipment requests for the server: switching the held weapon slot, mounting or removing
 * an attachment on a weapon, and reloading. Each method allocates a VarList, writes the same
 * leading integer and then the sub-protocol enum's integer value, appends its own fields, and
 * hands the list to NetworkManager.SendCustom with the enum member's name as the message name.
 */
using NBattle;
using static NConst;
using NFramework;
using VarList = WelvoLor.VarList;

/// <summary>
/// 装备
/// </summary>
namespace NNetLogic
{
    public class MsgBatleWeapon
    {
        #region RPC
        public static void RequestSwitchPos(SceneObjectCharacter role, EEquipPos weaponPos)
        {
            VarList args = VarList.Alloc();
            args.AddInt(517);
            args.AddInt(CustomMsg.CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_SWITCH_POS.GetHashCode());
            // The slot is sent one higher than the enum's value, e.g. a weaponPos of 0 goes out as
            // 1.
            args.AddInt(((int)weaponPos) + 1);
            // Stores the weapon held before the switch on the role, and does so before the request
            // is sent.
            role.WeaponChangeCurWeapon = role.m_CompEquip.CurWeapon;
            //send custom
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_SWITCH_POS.ToString(), ref args);
        }
        public static void RequestEquip(string weaponIndex,string attachmentIndex)
        {
            VarList args = VarList.Alloc();
            args.AddInt(517);
            args.AddInt(CustomMsg.CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_EQUIP_MOUNTING.GetHashCode());
            // Each index is preceded by a view type constant, giving (view type, index) pairs;
            // int.Parse throws on a non-numeric string, so a bad weaponIndex or attachmentIndex
            // aborts before anything is sent.
            args.AddInt(int.Parse(NConst.ViewTypeEquip));
            args.AddInt(int.Parse(weaponIndex));
            args.AddInt(int.Parse(NConst.ViewTypeItem));
            args.AddInt(int.Parse(attachmentIndex));
            //send custom
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_EQUIP_MOUNTING.ToString(), ref args);
        }
        public static void RequestDemount(string weaponIndex,string attachmentIndex)
        {
            VarList args = VarList.Alloc();
            args.AddInt(517);
            args.AddInt(CustomMsg.CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_DEMOUNT_MOUNTING.GetHashCode());
            // Same four-integer layout as RequestEquip; only the sub-protocol value and message
            // name differ.
            args.AddInt(int.Parse(NConst.ViewTypeEquip));
            args.AddInt(int.Parse(weaponIndex));
            args.AddInt(int.Parse(NConst.ViewTypeItem));
            args.AddInt(int.Parse(attachmentIndex));
            //send custom
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_DEMOUNT_MOUNTING.ToString(), ref args);
        }
        /// <summary>
        /// 请求换弹
        /// </summary>
        public static void RequestReload()
        {
            VarList args = VarList.Alloc();
            args.AddInt(517);
            args.AddInt(CustomMsg.CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_RELOAD.GetHashCode());
            //send custom
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_EQUIPMENT.ESubProtocol.EQUIPMENT_CUSTOM_SUB_RELOAD.ToString(), ref args);
        }
        #endregion
    }
}
