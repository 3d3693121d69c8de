// Stand-in for the game's servers: `dotnet run --project stubs/GameServer [-- SETTINGS]` listens
// on the login and gate ports of its settings file (127.0.0.1) until it is stopped.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var file = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "settings.txt");
            var settings = Begin.ReadSettings(file);
            var server = new Server(settings["ip"]);
            server.Start(int.Parse(settings["login_port"]), int.Parse(settings["gate_port"]));
            Console.WriteLine($"game server on {settings["ip"]}: login {server.LoginPort}, gate {server.GatePort}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
