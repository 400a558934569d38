using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// The debug UI's console: it attaches itself to UnityConsoleAppender, keeps the latest lines
    /// and runs typed commands through the Debugger, showing their answers.
    /// </summary>
    public class GUIConsole : MonoBehaviour, IConsole
    {
        private const int MaxLines = 200;

        private readonly List<ConsoleEvent> _lines = new List<ConsoleEvent>();

        private void Awake()
        {
            UnityConsoleAppender.SetConsole(this);
        }

        public void Log(string message)
        {
            Log(new ConsoleEvent(message, string.Empty, ConsoleEventType.Local));
        }

        public void Log(ConsoleEvent consoleEvent)
        {
            _lines.Add(consoleEvent);
            if (_lines.Count > MaxLines)
            {
                _lines.RemoveAt(0);
            }
        }

        public void Submit(string commandLine)
        {
            Log(new ConsoleEvent(commandLine, string.Empty, ConsoleEventType.Input));
            Log(new ConsoleEvent(Debugger.Execute(commandLine), string.Empty, ConsoleEventType.Output));
        }
    }
}
