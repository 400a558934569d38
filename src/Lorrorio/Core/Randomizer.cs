using System;

namespace Lorrorio.Core
{
    /// <summary>
    /// One shared random source for game logic.
    /// </summary>
    public static class Randomizer
    {
        private static readonly Random _random = new Random();

        /// <summary>
        /// A float in [0, max).
        /// </summary>
        public static float NextFloat(int max)
        {
            return (float)(_random.NextDouble() * max);
        }

        /// <summary>
        /// An int in [min, max).
        /// </summary>
        public static int NextInt(int min, int max)
        {
            return _random.Next(min, max);
        }

        /// <summary>
        /// True with the given probability (0 = never, 1 = always).
        /// </summary>
        public static bool NextBoolWeighted(float probability)
        {
            return _random.NextDouble() < probability;
        }
    }
}
