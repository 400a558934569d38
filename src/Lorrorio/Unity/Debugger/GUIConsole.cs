using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// The debug UI's console: it attaches itself to UnityConsoleAppender and keeps the latest lines.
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
    }
}
