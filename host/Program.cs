using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Runs the game from its first scene against the game server named in Assets/Resources/BuildInfo.txt
    /// (GAME_SERVER_PORT overrides the port). Stops when the game quits, after the frame limit given as the
    /// first argument, or on Ctrl+C. Prints the game's own Debug output, then one line saying where it ended.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int limit = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
            bool cancelled = false;
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                cancelled = true;
            };

            GameHost.Start();
            int frame = 0;
            while (!EngineHost.QuitRequested && frame < limit)
            {
                if (cancelled)
                {
                    Application.Quit();
                }
                GameHost.Frame();
                frame++;
            }
            Console.WriteLine("Host: stopped at frame " + frame + " in " + Application.loadedLevelName
                + (cancelled ? " (Ctrl+C)" : EngineHost.QuitRequested ? " (the game quit)" : " (frame limit)")
                + (GameHost.Tapped ? ", loading screen tapped away" : ""));
            return 0;
        }
    }
}
