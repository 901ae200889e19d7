// Stands in for Unity's UnityEngine.Ping.
namespace UnityEngine
{
    public sealed class Ping
    {
        public Ping(string address) { ip = address; }

        public string ip { get; }
    }
}
