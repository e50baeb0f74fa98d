// Stand-in for the game's server: the console entry point (options, then typed commands from stdin).
using System;
using System.Globalization;

namespace GameServer
{
    public static class Program
    {
        // GameServer.exe [--http N] [--port N] [--status S] [--match-wait S] [--match-length S]
        public static void Main(string[] args)
        {
            int http = 8080, port = 3014, length = 180;
            float wait = 3;
            string status = "1";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--http": http = int.Parse(v); break;
                    case "--port": port = int.Parse(v); break;
                    case "--status": status = v; break;
                    case "--match-wait": wait = float.Parse(v, CultureInfo.InvariantCulture); break;
                    case "--match-length": length = int.Parse(v); break;
                    default: Console.WriteLine("unknown option " + args[i]); return;
                }
            }
            var server = new Server(http, port, status, wait, length);
            server.Start();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                server.Command(line);
            server.Stop();
        }
    }
}
