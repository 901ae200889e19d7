/*
 * Defines socket states, socket event types, and a one-method interface that lets cached objects
 * be collected.
 */
using System.Net.Sockets;


namespace WelvoLor
{
    public enum SockState
    {
        Idle = 0,
        Connecting = 1,
        Connected = 2,
        Listening = 3,
        Failed = 4,
    };

    ///<summary>
    ///接收消息的类型
    ///</summary>
    public enum SockEventType
    {
        ///收到远端连接	
        Accept = 0,
        /// 连接成功或失败	
        Connected = 1,
        ///连接失败	
        ConnectFail = 10061,
        //SOCKET错误
        Error = 10062,
        ///关闭链接	
        Closed = 10063,
        ///发送成功
        Send = 10064,
        ///收到数据	
        Receive = 10065,
        /// <summary>
        /// Values leave the 10061 sequence from here: PutInfo continues it at 10066, while
        /// ServerDisconnect and SaveByteLog sit below it at 10054 and 10055.
        /// </summary>
        PutInfo = 10066,
        ServerDisconnect = 10054,
        SaveByteLog = 10055,
    } // end enum SockEventType

    public interface ICacheObjectType
    {
        void Collect();
    };
}
