using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;

namespace WelvoLor
{
    /// <summary>
    /// The client's network layer. A background thread reads the framed server messages into a
    /// queue; Excutue, called once a frame on the main thread, reports the connection events to the
    /// ISockCallee and hands each message to the receiver, which updates the client objects and
    /// fires the callbacks. Pause stops that at once, even between two messages of one batch; the
    /// rest stays queued, unparsed, until Resume.
    /// </summary>
    public class ClientNet
    {
        GameSock m_Sock;
        GameClient m_Client;

        public void Init(string name, ISockCallee callee)
        {
            m_Client = new GameClient();
            m_Sock = new GameSock(callee, new GameMsgReceiver(m_Client));
        }

        public GameSock GetGameSock() { return m_Sock; }

        public Interface.IGameClient GetGameClient() { return m_Client; }

        /// <summary>Closes the connection; on_close is called only if one was open and notify is set.</summary>
        public void ShutDown(bool notify) { m_Sock.Close(notify); }

        public void Pause() { m_Sock.m_Paused = true; }

        public void Resume() { m_Sock.m_Paused = false; }

        public void Excutue() { m_Sock.Dispatch(); }
    }

    public class GameSock : IGameSender
    {
        /// <summary>A queued item: a message body, or a connection event when Body is null.</summary>
        struct Item
        {
            public int Gen;
            public byte[] Body;
            public SockEventType Event;
        }

        readonly ISockCallee m_Callee;
        readonly GameMsgReceiver m_Receiver;
        readonly ConcurrentQueue<Item> m_Queue = new ConcurrentQueue<Item>();
        readonly StreamByteWriter m_Writer = new StreamByteWriter();
        TcpClient m_Tcp;
        NetworkStream m_Stream;
        string m_Host;
        int m_Port;
        // Items of an earlier connection are dropped.
        int m_Gen;
        internal bool m_Paused;

        internal GameSock(ISockCallee callee, GameMsgReceiver receiver)
        {
            m_Callee = callee;
            m_Receiver = receiver;
        }

        public IGameSender GetGameSender() { return this; }

        public Interface.IGameReceiver GetGameReceiver() { return m_Receiver; }

        /// <summary>Connects in the background; the result reaches the ISockCallee in Excutue.</summary>
        public void Connect(string host, int port)
        {
            Close(false);
            m_Host = host;
            m_Port = port;
            TcpClient tcp = m_Tcp = new TcpClient();
            tcp.NoDelay = true;
            int gen = m_Gen;
            tcp.ConnectAsync(host, port).ContinueWith(t =>
            {
                if (t.IsFaulted || t.IsCanceled)
                {
                    Post(gen, null, SockEventType.ConnectFail);
                    return;
                }
                Post(gen, null, SockEventType.Connected);
                new Thread(() => ReadLoop(tcp, gen)) { IsBackground = true, Name = "GameSock" }.Start();
            });
        }

        void Post(int gen, byte[] body, SockEventType e)
        {
            m_Queue.Enqueue(new Item { Gen = gen, Body = body, Event = e });
        }

        void ReadLoop(TcpClient tcp, int gen)
        {
            try
            {
                NetworkStream stream = tcp.GetStream();
                for (byte[] body; (body = StreamByteReader.ReadFrame(stream)) != null; )
                {
                    Post(gen, body, SockEventType.Receive);
                }
            }
            catch (Exception)
            {
            }
            Post(gen, null, SockEventType.Closed);
        }

        internal void Dispatch()
        {
            Item item;
            while (!m_Paused && m_Queue.TryDequeue(out item))
            {
                if (item.Gen != m_Gen)
                {
                    continue;
                }
                try
                {
                    switch (item.Event)
                    {
                        case SockEventType.Receive:
                            m_Receiver.Process(item.Body);
                            break;
                        case SockEventType.Connected:
                            m_Stream = m_Tcp.GetStream();
                            m_Callee.on_connected(m_Host, m_Port);
                            break;
                        case SockEventType.ConnectFail:
                            Drop();
                            m_Callee.on_connect_failed(m_Host, m_Port);
                            break;
                        case SockEventType.Closed:
                            Drop();
                            m_Callee.on_close();
                            break;
                    }
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }
        }

        /// <summary>Forgets the socket and everything queued for it.</summary>
        void Drop()
        {
            ++m_Gen;
            if (m_Tcp != null)
            {
                m_Tcp.Close();
            }
            m_Tcp = null;
            m_Stream = null;
        }

        internal void Close(bool notify)
        {
            bool wasOpen = m_Stream != null;
            Drop();
            if (wasOpen && notify)
            {
                m_Callee.on_close();
            }
        }

        public StreamByteWriter GetSender()
        {
            m_Writer.Reset();
            return m_Writer;
        }

        public void Send(StreamByteWriter body)
        {
            if (m_Stream == null)
            {
                return;
            }
            try
            {
                body.WriteFrameTo(m_Stream);
            }
            catch (Exception)
            {
                // The read thread reports the close.
            }
        }
    }
}
