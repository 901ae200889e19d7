/*
 * Sends clone-scene matching requests: start matching, cancel matching and quit. Each writes the
 * same leading integer and the sub-protocol enum's integer value into a VarList and sends it
 * through NetworkManager.SendCustom under the enum member's name.
 */
namespace NNetLogic
{
    using static NConst;
    using NFramework;
    using WelvoLor;

    public class MsgCloneScene
    {
        public MsgCloneScene() { }

        // -----------------------------rpc------------------------------------
        public static void RequestStartMatch(CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.EBeginMatchingParams mode, bool isSystemAutoMatch)
        {
            VarList args = VarList.Alloc();
            args.AddInt(512);
            args.AddInt(CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLIENT_CUSTOMMSG_BEGIN_MATCHING.GetHashCode());
            // The mode enum goes out as its integer value, and the flag below goes out as 1 for
            // true or 0 for false.
            args.AddInt(mode.GetHashCode());
            args.AddInt(isSystemAutoMatch ? 1 : 0);//是否是系统自动匹配
            NetworkManager.SendCustom(CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLIENT_CUSTOMMSG_BEGIN_MATCHING.ToString(), ref args);
        }

        public static void RequestStopMatch()
        {
            VarList args = VarList.Alloc();
            args.AddInt(512);
            args.AddInt(CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLIENT_CUSTOMMSG_CANCLE_MATCHING.GetHashCode());
            // Cancel and quit carry no fields beyond the two header integers.
            NetworkManager.SendCustom(CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLIENT_CUSTOMMSG_CANCLE_MATCHING.ToString(), ref args);
        }

        public static void RequestLeave()
        {
            VarList args = VarList.Alloc();
            args.AddInt(512);
            args.AddInt(CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLIENT_CUSTOMMSG_CLONE_QUIT.GetHashCode());
            NetworkManager.SendCustom(CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLIENT_CUSTOMMSG_CLONE_QUIT.ToString(), ref args);
        }

        public static void OnResponse(VarList args)
        {
        }
    }
}
