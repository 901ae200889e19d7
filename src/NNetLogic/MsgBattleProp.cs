/*
 * Sends item requests to the server: picking up a dropped object, opening a box entry, and
 * discarding an item. Each builds a VarList with the same leading integer and the sub-protocol
 * enum's integer value, then the request's own fields, and sends it through
 * NetworkManager.SendCustom under the enum member's name.
 */
using static NConst;
using NFramework;
using WelvoLor;
using VarList = WelvoLor.VarList;

/// <summary>
/// 战地道具
/// </summary>
namespace NNetLogic
{
    public class MsgBattleProp
    {
        #region RPC

        /// <summary>
        /// 请求拾取物品（地上掉落的）
        /// </summary>
        /// <param name="ID">物品的ID</param>
        public static void RequestPickupItem(ObjectID ID)         {
            VarList args = VarList.Alloc();
            args.AddInt(516);
            args.AddInt(CustomMsg.CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_PICKUP_ITEM.GetHashCode());
            args.AddObject(ID);
            //send custom
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_PICKUP_ITEM.ToString(), ref args);
        }
        /// <summary>
        /// 请求打开一个箱子（就是箱子型的物品）
        /// </summary>
        /// <param name="boxID">箱子的序号</param>
        /// <param name="index">物品在箱子中的序号</param>
        public static void RequestPickupItem(ObjectID boxID,int index)
        {
            VarList args = VarList.Alloc();
            args.AddInt(516);
            // Although this overload shares the RequestPickupItem name, it sends the open-box
            // sub-protocol, followed by the box ID and the entry index.
            args.AddInt(CustomMsg.CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_OPEN_BOX.GetHashCode());
            args.AddObject(boxID);
            args.AddInt(index);
            //send custom
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_OPEN_BOX.ToString(), ref args);
        }

        /// <summary>
        /// 请求扔掉道具（非掉落物）
        /// </summary>
        /// <param name="viewType">道具的种类</param>
        /// <param name="item_id">道具模板的ID</param>
        /// <param name="count">道具数量</param>
        public static void RequestGiveUPItem(string viewType, string item_id,int count=1)
        {
            VarList args = VarList.Alloc();
            args.AddInt(516);
            args.AddInt(CustomMsg.CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_GIVE_UP.GetHashCode());
            // Both strings go through int.Parse, so a non-numeric viewType or item_id throws
            // before the message is sent; count is 1 when omitted.
            args.AddInt(int.Parse(viewType));
            args.AddInt(int.Parse(item_id));
            args.AddInt(count);
            //send custom
            NetworkManager.SendCustom(CustomMsg.CLIENT_CUSTOMMSG_TOOL_ITEM.ESubProtocol.TOOLITEM_CUSTOM_SUB_GIVE_UP.ToString(), ref args);
        }


        #endregion

    }
}
