// Part of the stand-in for the Unity engine (UnityEngine.dll): coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity also has WaitForFixedUpdate, WaitForSecondsRealtime, WaitUntil and WaitWhile; this
    /// stub has none of them.
    /// </summary>
    public class YieldInstruction
    {
    }

    /// <summary>Waits the given number of seconds of scaled game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>Resumes at the end of the current frame.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A yield instruction that keeps the coroutine waiting while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    /// <summary>A running coroutine: a stack of enumerators (nested IEnumerators run inside it) and what it waits on.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal string MethodName;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Wait;
        internal int WaitFrame;
        internal float WaitUntil;
        internal bool Done;

        internal Coroutine()
        {
        }
    }

    internal static class CoroutineRunner
    {
        private static readonly List<Coroutine> _running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { Owner = owner, MethodName = methodName };
            c.Stack.Push(routine);
            _running.Add(c);
            Step(c);
            return c;
        }

        /// <summary>Runs the coroutine up to its next yield (the first step runs inside StartCoroutine, as in Unity).</summary>
        private static void Step(Coroutine c)
        {
            while (!c.Done)
            {
                if (c.Stack.Count == 0)
                {
                    Finish(c);
                    ResumeWaiters(c);
                    return;
                }
                IEnumerator top = c.Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (!more)
                {
                    c.Stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                IEnumerator nested = yielded as IEnumerator;
                if (nested != null && !(yielded is CustomYieldInstruction))
                {
                    c.Stack.Push(nested);
                    continue;
                }
                c.Wait = yielded;
                c.WaitFrame = Time.frameCount;
                WaitForSeconds seconds = yielded as WaitForSeconds;
                if (seconds != null)
                {
                    c.WaitUntil = Time.time + seconds.Seconds;
                }
                return;
            }
        }

        /// <summary>A coroutine that waited on one that has just run to its end goes on at once, as in Unity.</summary>
        private static void ResumeWaiters(Coroutine finished)
        {
            foreach (Coroutine c in _running.ToArray())
            {
                if (!c.Done && ReferenceEquals(c.Wait, finished))
                {
                    Step(c);
                }
            }
        }

        private static void Finish(Coroutine c)
        {
            c.Done = true;
            c.Stack.Clear();
            _running.Remove(c);
        }

        private static bool Ready(Coroutine c)
        {
            object wait = c.Wait;
            if (wait is WaitForEndOfFrame || Time.frameCount <= c.WaitFrame)
            {
                return false;
            }
            if (wait is WaitForSeconds)
            {
                return Time.time >= c.WaitUntil;
            }
            Coroutine other = wait as Coroutine;
            if (other != null)
            {
                return other.Done;
            }
            CustomYieldInstruction custom = wait as CustomYieldInstruction;
            if (custom != null)
            {
                return !custom.keepWaiting;
            }
            AsyncOperation operation = wait as AsyncOperation;
            if (operation != null)
            {
                return operation.isDone;
            }
            return true;
        }

        /// <summary>Resumes the coroutines waiting on null, seconds, another coroutine or an operation (after Update).</summary>
        internal static void RunFrame()
        {
            foreach (Coroutine c in _running.ToArray())
            {
                if (!c.Done && Ready(c))
                {
                    Step(c);
                }
            }
        }

        /// <summary>Resumes the coroutines waiting on WaitForEndOfFrame.</summary>
        internal static void RunEndOfFrame()
        {
            foreach (Coroutine c in _running.ToArray())
            {
                if (!c.Done && c.Wait is WaitForEndOfFrame)
                {
                    Step(c);
                }
            }
        }

        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in _running.ToArray())
            {
                if (c.Owner == owner && c.MethodName == methodName)
                {
                    Finish(c);
                }
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in _running.ToArray())
            {
                if (ReferenceEquals(c.Owner, owner))
                {
                    Finish(c);
                }
            }
        }

        internal static void Clear()
        {
            _running.Clear();
        }
    }

    /// <summary>Invoke: calls a script method by name after a delay (scaled time).</summary>
    internal static class DelayedCalls
    {
        private sealed class Entry
        {
            public MonoBehaviour Owner;
            public string MethodName;
            public float Time;
        }

        private static readonly List<Entry> _entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string methodName, float delay)
        {
            _entries.Add(new Entry { Owner = owner, MethodName = methodName, Time = UnityEngine.Time.time + delay });
        }

        internal static void Cancel(MonoBehaviour owner)
        {
            _entries.RemoveAll(e => ReferenceEquals(e.Owner, owner));
        }

        internal static void Run()
        {
            foreach (Entry e in _entries.ToArray())
            {
                if (!_entries.Contains(e))
                {
                    continue;
                }
                if (e.Owner._destroyed)
                {
                    _entries.Remove(e);
                    continue;
                }
                if (UnityEngine.Time.time < e.Time)
                {
                    continue;
                }
                _entries.Remove(e);
                if (!ScriptMessages.Call(e.Owner, e.MethodName))
                {
                    Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.MethodName + " couldn't be called.");
                }
            }
        }

        internal static void Clear()
        {
            _entries.Clear();
        }
    }
}
