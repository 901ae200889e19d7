// Stand-in for the game server: the command line entry.
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace GameServer
{
    static class Program
    {
        /// <summary>
        /// Arguments: host, TCP port, HTTP port (default TCP port + 1). Without them the address
        /// and the login URL's port come from Assets/Resources/Data/channel-*.txt under the current
        /// folder, else 127.0.0.1, 7010 and 7011. "--takeoff seconds", anywhere, sets the wait from a
        /// battle's start until its plane takes off (default 30).
        /// </summary>
        static void Main(string[] args)
        {
            string host = "127.0.0.1";
            int tcp = 7010, http = 7011;
            int takeoff = Array.IndexOf(args, "--takeoff");
            string seconds = takeoff < 0 ? null : args[takeoff + 1];
            if (seconds != null)
            {
                args = args.Where((a, i) => i != takeoff && i != takeoff + 1).ToArray();
            }
            string[] channels = Directory.Exists("Assets/Resources/Data") ? Directory.GetFiles("Assets/Resources/Data", "channel-*.txt") : new string[0];
            if (args.Length > 1)
            {
                host = args[0];
                tcp = int.Parse(args[1]);
                http = args.Length > 2 ? int.Parse(args[2]) : tcp + 1;
            }
            else if (channels.Length > 0)
            {
                string[] fields = File.ReadAllText(channels[0]).Trim().Split('|');
                host = fields[2];
                tcp = int.Parse(fields[3]);
                http = new Uri(fields[5]).Port;
            }
            Server server = new Server(host, tcp, http);
            if (seconds != null)
            {
                server.BattleStartSeconds = int.Parse(seconds);
            }
            server.Start();
            Console.WriteLine("GameServer on {0}: game TCP {1}, login HTTP {2}, plane take-off {3} s after a battle's start", host,
                server.TcpPort, server.HttpPort, server.BattleStartSeconds);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
