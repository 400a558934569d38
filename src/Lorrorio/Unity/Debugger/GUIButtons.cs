using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// The debug UI's buttons: one for each CommandButton in the game's code; pressing one runs its
    /// command through the Debugger.
    /// </summary>
    public class GUIButtons : MonoBehaviour
    {
        private readonly Dictionary<string, string> _buttons = new Dictionary<string, string>();

        private void Awake()
        {
            foreach (System.Type type in typeof(GUIButtons).Assembly.GetTypes())
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    foreach (CommandButtonAttribute button in method.GetCustomAttributes(typeof(CommandButtonAttribute), false))
                    {
                        _buttons[button.Path] = button.Command;
                    }
                }
            }
        }

        public string Press(string path)
        {
            return Debugger.Execute(_buttons[path]);
        }
    }
}
