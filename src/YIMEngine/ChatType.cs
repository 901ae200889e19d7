/*
 * Kinds of chat, where zero means the type is unknown.
 */
namespace YIMEngine
{
    public enum ChatType
    {
        Unknow = 0,
        PrivateChat = 1,
        RoomChat = 2,//多人聊天
    }
}
