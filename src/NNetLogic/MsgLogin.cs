/*
 * Drives the login handshake with raw byte messages rather than VarList custom messages.
 * RequestLogin writes the login message, and OnResponseLogin reads the reply's last value to
 * either move to the role-creation scene or enter with the first stored role through
 * RequestChooseRole. Each request takes a writer from NetworkManager.GetSender, writes the message
 * ID as its first byte, and passes the same ID to NetworkManager.Send.
 */
namespace NNetLogic
{
    using static NConst;
    using NFramework;
    using NGame;
    using NGame.NTransit;
    using WelvoLor;
    using System;
    using UnityEngine;

    public class MsgLogin
    {
        public MsgLogin() { }

        /// <summary>登录游戏</summary>
        public static void RequestLogin(int logintype, string account, string data)
        {
            StreamByteWriter sbw = NetworkManager.GetSender();
            sbw.WriteInt8(GlobalClineMsgId.CLIENT_LOGIN);
            sbw.WriteInt32(825241648);
            sbw.WriteString(account);
            // For login types 1 to 4, the data string is written followed by an empty string; any
            // other type writes neither, so its payload is two strings shorter.
            if (logintype == 1)
            { 
                sbw.WriteString(data);
                sbw.WriteString(string.Empty);
            }
            else if (logintype == 2)
            {
                sbw.WriteString(data);
                sbw.WriteString(String.Empty);
            }
            else if (logintype == 3)
            {
                sbw.WriteString(data);
                sbw.WriteString(String.Empty);
            }
            else if (logintype == 4)
            {
                sbw.WriteString(data);
                sbw.WriteString(String.Empty);
            }
            sbw.WriteInt32(logintype);
            sbw.WriteString(String.Empty);
            sbw.WriteString(String.Empty);
            sbw.WriteString(ChannelManager.ServerID);
            NetworkManager.Send(GlobalClineMsgId.CLIENT_LOGIN, ref sbw);
        }

        /// <summary>登录游戏</summary>
        public static void OnResponseLogin(VarList args)
        {
            int count = args.GetCount();
            // The result code is the reply's last value: 0 leads to role creation, and any other
            // value chooses the role at index 0 by name.
            int login_code = args.GetInt(count - 1);
            UIManager.closeWindowWait();

            if (login_code == 0)
            {
                //创建角色
                GameManager.TransitToGame(ETransitType.Fade, ETransitType.Fade, new GameTypeCreateRole(), null);
            }
            else
            {
                RoleData roleData = NetworkManager.GameData.GetRoleData(0);
                RequestChooseRole(roleData.Name);
            }
        }

        /// <summary>创建角色</summary>
        public static void RequestCreateRole(String name, int data1 = 0, int dara2 = 0, VarList args = null)
        {
            StreamByteWriter sbw = NetworkManager.GetSender();
            sbw.WriteInt8(GlobalClineMsgId.CLIENT_CREATE_ROLE);
            sbw.WriteInt32(data1);
            sbw.WriteInt8(dara2);
            sbw.WriteString(name);
            if (null != args)
            {
                sbw.AddMsgVarList(ref args);
            }
            else
            {
                // Without a var list, a 16-bit zero is written where the list would go, so the
                // message still ends with that field.
                sbw.WriteUInt16(0);
            }
            NetworkManager.Send(GlobalClineMsgId.CLIENT_CREATE_ROLE, ref sbw);
        }

        /// <summary>选择角色</summary>
        public static void RequestChooseRole(String name)
        {
            StreamByteWriter sbw = NetworkManager.GetSender();
            sbw.WriteInt8(GlobalClineMsgId.CLIENT_CHOOSE_ROLE);
            sbw.WriteString(name);
            NetworkManager.Send(GlobalClineMsgId.CLIENT_CHOOSE_ROLE, ref sbw);
        }
    }
}
