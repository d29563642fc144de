// Console entry of the game server stand-in: GameServer DATA_FOLDER [--tcp PORT] [--http PORT]
// (else TORNEVEX_TCP_PORT / TORNEVEX_HTTP_PORT, else 18081 / 18080, the ports that the game's
// LoadingConfig names). On stdin: "push S2C_X [file]" sends a push to every client, "quit" stops.
using System;
using System.Threading;

namespace StandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string data = null;
            int tcp = Setting("TORNEVEX_TCP_PORT", 18081), http = Setting("TORNEVEX_HTTP_PORT", 18080);
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--tcp" && i + 1 < args.Length) tcp = int.Parse(args[++i]);
                else if (args[i] == "--http" && i + 1 < args.Length) http = int.Parse(args[++i]);
                else data = args[i];
            }
            if (data == null)
            {
                Console.Error.WriteLine("usage: GameServer DATA_FOLDER [--tcp PORT] [--http PORT]");
                return 2;
            }
            using (GameServer server = new GameServer(data, tcp, Console.Out))
            using (Gateway gateway = new Gateway(server, http))
            {
                server.Start();
                gateway.Start();
                Console.WriteLine("game server on 127.0.0.1:" + server.Port + ", gateway on http://127.0.0.1:" + gateway.Port + "/, data " + data);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0) continue;
                    if (words[0] == "quit") return 0;
                    try
                    {
                        if (words[0] == "push" && words.Length > 1) server.Push(words[1], words.Length > 2 ? words[2] : null);
                        else Console.WriteLine("commands: push S2C_X [file], quit");
                    }
                    catch (Exception e) { Console.WriteLine("error: " + e.Message); }
                }
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }

        static int Setting(string name, int value)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? value : int.Parse(v);
        }
    }
}
