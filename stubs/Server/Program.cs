// Stand-in for the game's servers: runs them until Ctrl+C (or the process is stopped).
using System;
using System.Threading;

namespace ServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (GameServerStandIn server = new GameServerStandIn())
            {
                server.Start();
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
                stop.WaitOne();
            }
        }
    }
}
