using System;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// Puts a button for a console command in the debug buttons, at a "Menu/Button" path.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandButtonAttribute : Attribute
    {
        public CommandButtonAttribute(string path, string command)
        {
        }
    }
}
