namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// One line of the console with where it came from.
    /// </summary>
    public class ConsoleEvent
    {
        public readonly string Message;
        public readonly string StackTrace;
        public readonly ConsoleEventType Type;

        public ConsoleEvent(string message, string stackTrace, ConsoleEventType type)
        {
            Message = message;
            StackTrace = stackTrace;
            Type = type;
        }
    }
}
