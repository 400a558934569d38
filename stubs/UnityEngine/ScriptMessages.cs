// Part of the stand-in for the Unity engine (UnityEngine.dll): calling script messages by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Finds and calls a script's methods by name (public or private, declared on the script or a base class).</summary>
    internal static class ScriptMessages
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> _cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            (Type, string, int) key = (type, name, argCount);
            MethodInfo found;
            if (_cache.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == argCount && !m.ContainsGenericParameters)
                    {
                        found = m;
                        break;
                    }
                }
            }
            _cache[key] = found;
            return found;
        }

        /// <summary>Calls a no-argument message if the script has it; an exception is logged and swallowed.</summary>
        internal static bool Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Find(mb.GetType(), name, 0);
            if (m == null)
            {
                return false;
            }
            Invoke(m, mb, null);
            return true;
        }

        /// <summary>Calls a message with one argument, or without it if the script's method takes none.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo one = Find(mb.GetType(), name, 1);
            MethodInfo none = Find(mb.GetType(), name, 0);
            if (arg == null && none != null)
            {
                Invoke(none, mb, null);
                return true;
            }
            if (one != null && (arg == null || one.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
            {
                Invoke(one, mb, new[] { arg });
                return true;
            }
            if (none != null)
            {
                Invoke(none, mb, null);
                return true;
            }
            return false;
        }

        /// <summary>Start, which may be a coroutine.</summary>
        internal static void CallStart(MonoBehaviour mb)
        {
            MethodInfo m = Find(mb.GetType(), "Start", 0);
            if (m == null)
            {
                return;
            }
            IEnumerator routine = Invoke(m, mb, null) as IEnumerator;
            if (routine != null)
            {
                CoroutineRunner.Start(mb, routine, null);
            }
        }

        /// <summary>SendMessage: calls the method on every script of the object; true if any had it.</summary>
        internal static bool Send(GameObject go, string name, object arg)
        {
            bool received = false;
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb._destroyed)
                {
                    received |= Call(mb, name, arg);
                }
            }
            return received;
        }

        private static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }
    }
}
