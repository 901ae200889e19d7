/*
 * Receiving side of the game connection. It holds the game message handler and the custom handler,
 * a limit on custom arguments, and callbacks keyed by SocketEvent. It also keeps indexed lists of
 * role, property and record data.
 */
namespace WelvoLor.Interface
{
    /// <summary>
    /// Every registered callback has this shape and receives a VarList.
    /// </summary>
    public delegate void CallBack(VarList args);

    public interface IGameReceiver
    {

        void SetGameMsgHander(IGameMsgHander msgHandle);

        IGameMsgHander GetGameMsgHandler();

        void SetCustomHandler(ICustomHandler msgHandle);

        ICustomHandler GetCustomHandler();

        void SetMaxCustomArguments(int value);

        int GetMaxCustomArguments();

        bool RegisterCallBack(SocketEvent e, CallBack callBack);

        bool RemoveCallBack(SocketEvent e);

        bool ClearAll();

        bool DumpMsgStat(string file_name);

        uint GetBeatInterval();

        /// <summary>
        /// Each entry is added at an index and read back by index, and the matching count method
        /// gives that list's size.
        /// </summary>
        void AddRoleData(int index, ref RoleData roleData);

        void AddPropData(int index, ref PropData propData);

        void AddRecData(int index, ref RecData recData);

        RoleData GetRoleData(int index);

        PropData GetPropDataByIndex(int index);

        RecData GetRecDataByIndex(int index);

        int GetRoleCount();

        int GetPropDataCount();

        int GetRecDataCount();
    }
}
