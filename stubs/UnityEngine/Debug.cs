// Part of the stand-in for the Unity engine (UnityEngine.dll): Debug, logging to the console.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    /// <summary>Writes the game's log to the console (warnings and errors to standard error).</summary>
    public static class Debug
    {
        /// <summary>
        /// Unity's Debug also has overloads that take a context object, the Format variants, Assert
        /// and DrawLine; this stub has only these four single-argument calls.
        /// </summary>
        public static void Log(object message)
        {
            Write(LogType.Log, message);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message);
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception);
        }

        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            switch (type)
            {
                case LogType.Log:
                    Console.Out.WriteLine(text);
                    break;
                case LogType.Warning:
                    Console.Error.WriteLine("Warning: " + text);
                    break;
                case LogType.Exception:
                    Console.Error.WriteLine("Exception: " + text);
                    break;
                default:
                    Console.Error.WriteLine("Error: " + text);
                    break;
            }
            Application.RaiseLogMessage(text, (message as Exception)?.StackTrace ?? string.Empty, type);
        }
    }
}
