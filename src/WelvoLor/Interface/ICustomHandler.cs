/*
 * Handler for custom messages, which arrive as a VarList.
 */
namespace WelvoLor.Interface
{
    public interface ICustomHandler
    {
        bool Process(VarList msg);
    }
}
