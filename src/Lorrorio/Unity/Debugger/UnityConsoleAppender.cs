/*
 * Forwards Unity log messages to one IConsole, converting each LogType to a ConsoleEventType. The
 * static constructor subscribes on first use of the class, so calling SetConsole both starts the
 * subscription and sets the target.
 */
using System;
using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
	public static class UnityConsoleAppender
	{
		static IConsole _console;

		static UnityConsoleAppender()
		{
			Application.logMessageReceived += MesageReceived;
		}

		public static void SetConsole(IConsole console)
		{
			_console = console;
			_console.Log("UnityConsoleAppender attached");
		}


		static void MesageReceived(string message, string stackTrace, LogType type)
		{
			// Messages arriving before SetConsole is called are dropped.
			if (_console != null) _console.Log(new ConsoleEvent(message, stackTrace, MapEventType(type)));
		}

		static ConsoleEventType MapEventType(LogType logType)
		{
			switch (logType)
			{
				case LogType.Assert:
					return ConsoleEventType.Assert;
				case LogType.Error:
					return ConsoleEventType.Error;
				case LogType.Exception:
					return ConsoleEventType.Exception;
				case LogType.Log:
					return ConsoleEventType.Info;
				case LogType.Warning:
					return ConsoleEventType.Warning;
				// Log types not listed above become None.
				default:
					return ConsoleEventType.None;
			}
		}
	}

}
