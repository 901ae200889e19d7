// Stand-in for the game server: the HTTP account login and the TCP game protocol of src/WelvoLor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using WelvoLor;

namespace GameServer
{
    /// <summary>
    /// Listens on one address: TCP for the game, HTTP for the account login. Keeps the accounts'
    /// tokens and roles and the connected players in memory. Port 0 binds a free port.
    /// </summary>
    public class Server : IDisposable
    {
        readonly TcpListener m_Game;
        readonly TcpListener m_Http;
        internal readonly object m_Lock = new object();
        internal readonly Dictionary<string, string> m_Tokens = new Dictionary<string, string>();
        internal readonly Dictionary<string, Role> m_Roles = new Dictionary<string, Role>();
        internal readonly List<Session> m_Sessions = new List<Session>();
        uint m_NextIdent;

        public Server(string host, int tcpPort, int httpPort)
        {
            IPAddress ip = IPAddress.Parse(host);
            m_Game = new TcpListener(ip, tcpPort);
            m_Http = new TcpListener(ip, httpPort);
        }

        public int TcpPort { get { return ((IPEndPoint)m_Game.LocalEndpoint).Port; } }

        public int HttpPort { get { return ((IPEndPoint)m_Http.LocalEndpoint).Port; } }

        /// <summary>Seconds from a battle's start until its plane takes off (the countdown the players wait on the ground).</summary>
        public int BattleStartSeconds { get; set; } = 30;

        public void Start()
        {
            m_Game.Start();
            m_Http.Start();
            Accept(m_Game, client => new Session(this, client).Run());
            Accept(m_Http, ServeHttp);
        }

        static void Accept(TcpListener listener, Action<TcpClient> serve)
        {
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception)
                {
                    // Stopped.
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            m_Game.Stop();
            m_Http.Stop();
            lock (m_Lock)
            {
                foreach (Session session in m_Sessions.ToArray())
                {
                    session.Close();
                }
            }
        }

        internal ObjectID NewId()
        {
            lock (m_Lock)
            {
                return new ObjectID(++m_NextIdent, 1);
            }
        }

        /// <summary>
        /// Any request with the form field user (the password is not checked) gets
        /// {"ErrCode":200,"Data":{"Code":token}}; an account not matching ^[a-zA-Z0-9_]{1,16}$ gets
        /// ErrCode 401. POST /invite with the fields from and to is a team invitation of one player at home to
        /// another, as the inviting player's client would make it (the game's client has no invite button):
        /// ErrCode 200, or 404 when from is not at home.
        /// </summary>
        void ServeHttp(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream s = client.GetStream())
                {
                    List<byte> head = new List<byte>();
                    for (int b; !Encoding.ASCII.GetString(head.ToArray()).EndsWith("\r\n\r\n") && (b = s.ReadByte()) >= 0; )
                    {
                        head.Add((byte)b);
                    }
                    Match length = Regex.Match(Encoding.ASCII.GetString(head.ToArray()), @"Content-Length:\s*(\d+)", RegexOptions.IgnoreCase);
                    byte[] body = new byte[length.Success ? int.Parse(length.Groups[1].Value) : 0];
                    for (int got = 0, n; got < body.Length && (n = s.Read(body, got, body.Length - got)) > 0; got += n)
                    {
                    }
                    string form = Encoding.UTF8.GetString(body);
                    Match user = Regex.Match(form, "(?:^|&)user=([^&]*)|name=\"user\"\r\n\r\n([^\r]*)");
                    Func<string, string> field = name => WebUtility.UrlDecode(Regex.Match(form, "(?:^|&)" + name + "=([^&]*)").Groups[1].Value);
                    string account = WebUtility.UrlDecode(user.Groups[1].Value + user.Groups[2].Value);
                    string json = "{\"ErrCode\":401,\"Data\":{\"Code\":\"\"}}";
                    if (Encoding.ASCII.GetString(head.ToArray()).StartsWith("POST /invite "))
                    {
                        json = "{\"ErrCode\":" + (Session.Invite(this, field("from"), field("to")) ? 200 : 404) + "}";
                    }
                    else if (Regex.IsMatch(account, "^[a-zA-Z0-9_]{1,16}$"))
                    {
                        string token = Guid.NewGuid().ToString("N");
                        lock (m_Lock)
                        {
                            m_Tokens[account] = token;
                        }
                        json = "{\"ErrCode\":200,\"Data\":{\"Code\":\"" + token + "\"}}";
                    }
                    byte[] reply = Encoding.UTF8.GetBytes(json);
                    byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
                    s.Write(header, 0, header.Length);
                    s.Write(reply, 0, reply.Length);
                }
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>A role of an account; it lasts as long as the server.</summary>
    partial class Role
    {
        public string Name;
        public ObjectID Id;
        public long Gold = 10000;
    }
}
