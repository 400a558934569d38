namespace Lorrorio.Diagnostics
{
    /// <summary>
    /// The game's log, written to the engine's console.
    /// </summary>
    public static class Debug
    {
        public static void Log(string message)
        {
            UnityEngine.Debug.Log(message);
        }

        public static void LogError(string message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
