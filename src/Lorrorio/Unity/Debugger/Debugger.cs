using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// The debug UI's command runner: on Awake it gathers the static methods marked CommandLine in
    /// the game's code, and Execute runs a typed command line.
    /// </summary>
    public class Debugger : MonoBehaviour
    {
        private static readonly Dictionary<string, MethodInfo> _commands = new Dictionary<string, MethodInfo>();

        private void Awake()
        {
            foreach (MethodInfo method in typeof(Debugger).Assembly.GetTypes()
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            {
                foreach (CommandLineAttribute command in method.GetCustomAttributes(typeof(CommandLineAttribute), false))
                {
                    _commands[command.Name] = method;
                }
            }
        }

        /// <summary>
        /// Runs "name arg arg..." and returns the command's answer, or why it could not run.
        /// </summary>
        public static string Execute(string commandLine)
        {
            string[] words = commandLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            MethodInfo method;
            if (words.Length == 0 || !_commands.TryGetValue(words[0], out method))
            {
                return "Unknown command: " + commandLine;
            }
            return (string)method.Invoke(null, new object[] { words.Skip(1).ToArray() });
        }
    }
}
