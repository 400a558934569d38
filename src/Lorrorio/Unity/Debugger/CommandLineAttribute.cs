using System;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// Marks a static method string Method(string[] argv) as a console command; argv holds the
    /// words typed after the command's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandLineAttribute : Attribute
    {
        public CommandLineAttribute(string name, string description)
        {
        }
    }
}
