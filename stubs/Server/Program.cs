// Stand-in for the game's servers: runs them until Ctrl+C (or the process is stopped). Its start
// argument names a settings file (GameState.LoadSettings); without one it reads stubs/Server/settings.txt.
using System;
using System.IO;
using System.Threading;

namespace ServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (GameServerStandIn server = new GameServerStandIn())
            {
                string settings = args.Length > 0 ? args[0] : GameState.FindUp(Path.Combine("stubs", "Server", "settings.txt"));
                if (settings != null)
                {
                    server.State.LoadSettings(File.ReadAllLines(settings));
                }
                server.Start();
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
                stop.WaitOne();
            }
        }
    }
}
