using System.Collections.Generic;

namespace WelvoLor
{
    public struct RoleData
    {
        public string Name;
    }

    public struct PropData
    {
        public string strName;
        public int nType;
        public int nCount;
    }

    public struct RecData
    {
        public string strName;
        public int nCols;
        /// <summary>Column index to VarType.</summary>
        public Dictionary<int, int> ColTypes;
    }

    /// <summary>Index of the custom message id in the arguments of E_ON_CUSTOM.</summary>
    public enum SCustomCmd
    {
        iCustomCmd = 1,
    }

    public static class Tools
    {
        public static string GetIdent(ObjectID id)
        {
            return id.ToString();
        }
    }

    public interface ISockCallee
    {
        bool on_connected(string addr, int port);

        bool on_connect_failed(string addr, int port);

        bool on_close();
    }

    public interface IGameSender
    {
        /// <summary>The shared writer, emptied; the caller writes the message id byte first.</summary>
        StreamByteWriter GetSender();

        /// <summary>Frames and sends the body; nothing is sent while not connected.</summary>
        void Send(StreamByteWriter body);
    }
}

namespace WelvoLor.GameReceiver
{
    /// <summary>
    /// The payload of EventKeyNet.SocketEvent, triggered for every event the receiver dispatches,
    /// before the registered callback.
    /// </summary>
    public class SocketEventArg
    {
        public SocketEvent e;
        public VarList args;
    }
}
