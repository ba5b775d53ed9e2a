// Stand-in for the game's servers: the login (HTTP) and game (TCP) servers together, on 127.0.0.1.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    /// <summary>
    /// The stand-in servers, started by Program or in-process by tests. State is in memory and
    /// lives as long as this object.
    /// </summary>
    public class GameServerStandIn : IDisposable
    {
        public readonly GameState State = new GameState();
        private readonly LoginHttp http;
        private readonly GameTcp tcp;

        public GameServerStandIn()
        {
            http = new LoginHttp(State, () => tcp.Port);
            tcp = new GameTcp(State);
        }

        /// <summary>The game server, for world events that no request starts (GameTcp.HitRole).</summary>
        public GameTcp Tcp
        {
            get { return tcp; }
        }

        /// <summary>The game server's port, as the server list gives it (the actual port when 0 was asked for).</summary>
        public int TcpPort
        {
            get { return tcp.Port; }
        }

        /// <summary>Accounts with their roles.</summary>
        public List<Account> Accounts
        {
            get { return State.Accounts; }
        }

        /// <summary>Open game connections, each with its account and selected role.</summary>
        public List<Session> Sessions
        {
            get { return tcp.Sessions; }
        }

        public void Start(int httpPort = 8080, int tcpPort = 8090)
        {
            State.LoadBadWords();
            tcp.Start(tcpPort);
            http.Start(httpPort);
            Console.WriteLine("[server] login http://127.0.0.1:" + httpPort + "/, game 127.0.0.1:" + TcpPort);
        }

        public void Stop()
        {
            http.Stop();
            tcp.Stop();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
