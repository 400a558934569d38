using System;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// The engine's frames as the tests run them while the game waits on the server stand-in.
    /// </summary>
    internal static class Frames
    {
        /// <summary>Runs frames of 20 ms until done, for at most the given seconds of wall-clock time.</summary>
        internal static void RunFramesUntil(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!done() && DateTime.UtcNow < end)
            {
                EngineHost.Frame(0.02f);
                System.Threading.Thread.Sleep(5);
            }
        }
    }
}
