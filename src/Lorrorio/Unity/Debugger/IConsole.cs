namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// A console that shows log lines.
    /// </summary>
    public interface IConsole
    {
        void Log(string message);

        void Log(ConsoleEvent consoleEvent);
    }
}
