/*
 * Declares the channel contract: it is set up with a name and then exposes that name.
 */
namespace NChannel
{
    public interface IChannel
    {
        void Init(string channalName);
        string ChannelName { get; }
    }
}
