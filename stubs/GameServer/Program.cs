// Stand-in for the game's server (not the maker's code): starts it on 127.0.0.1 at the port given
// on the command line, else GAME_SERVER_PORT, else 5055. Run it from the repo root: it reads the
// game data file and the build settings under Assets/ as the game does. Each line on its standard
// input moves its clock by that time span (e.g. 1.00:00:00, a day on), answered by the clock's new time.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public const int DefaultPort = 5055;

        public static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            var server = new GameServer(string.IsNullOrEmpty(port) ? DefaultPort : int.Parse(port));
            server.Start();
            Console.WriteLine("Game server stand-in listening on " + server.RootUrl);
            TimeSpan by;
            for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
            {
                GameRules.ClockOffset += TimeSpan.TryParse(line, out by) ? by : TimeSpan.Zero;
                Console.WriteLine("Server clock at " + GameRules.NowIso);
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
