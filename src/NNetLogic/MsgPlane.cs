/*
 * Sends a single request to leave the plane: a VarList holding one integer, dispatched as the
 * CLINET_CUSTOMMSG_PLANE custom message.
 */
using UnityEngine;


/// <summary>
/// 飞机
/// </summary>
namespace NNetLogic
{
    using static NConst;
    using WelvoLor;

    public class MsgPlane
    {
        #region RPC
        public static void RequestLeavePlane()
        {
            VarList args = VarList.Alloc();
            //add sub type
            args.AddInt(311);
            //send custom
            NFramework.NetworkManager.SendCustom("CLINET_CUSTOMMSG_PLANE", ref args);
        }

        #endregion
    }
}
