namespace Lorrorio.Diagnostics
{
    /// <summary>
    /// The game's log, written to the engine's console.
    /// </summary>
    public static class Debug
    {
    }
}
