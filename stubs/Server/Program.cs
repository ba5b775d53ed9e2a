// Stand-in for the game's servers: runs them until Ctrl+C or the end of standard input.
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
                new Thread(() =>
                {
                    while (Console.In.ReadLine() != null)
                    {
                    }
                    stop.Set();
                }) { IsBackground = true }.Start();
                stop.WaitOne();
            }
        }
    }
}
