// Part of the stand-in for the Unity engine (UnityEngine.dll): UnityEngine.Events, UnityEvent with 0 to 4 arguments.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    /// <summary>A list of listeners; Invoke calls a snapshot of them in the order they were added.</summary>
    public abstract class UnityEventBase<TAction> where TAction : class
    {
        /// <summary>
        /// Unity's UnityEvent also calls persistent listeners set up in the Inspector, and its
        /// RemoveAllListeners clears only the runtime ones; this stub keeps runtime listeners only.
        /// </summary>
        private readonly List<TAction> _listeners = new List<TAction>();

        public void AddListener(TAction call)
        {
            _listeners.Add(call);
        }

        public void RemoveListener(TAction call)
        {
            _listeners.Remove(call);
        }

        public void RemoveAllListeners()
        {
            _listeners.Clear();
        }

        protected TAction[] Listeners()
        {
            return _listeners.ToArray();
        }
    }

    public class UnityEvent : UnityEventBase<UnityAction>
    {
        public void Invoke()
        {
            foreach (UnityAction call in Listeners())
            {
                call();
            }
        }
    }

    public abstract class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
    {
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Listeners())
            {
                call(arg0);
            }
        }
    }

    public abstract class UnityEvent<T0, T1> : UnityEventBase<UnityAction<T0, T1>>
    {
        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (UnityAction<T0, T1> call in Listeners())
            {
                call(arg0, arg1);
            }
        }
    }

    public abstract class UnityEvent<T0, T1, T2> : UnityEventBase<UnityAction<T0, T1, T2>>
    {
        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (UnityAction<T0, T1, T2> call in Listeners())
            {
                call(arg0, arg1, arg2);
            }
        }
    }

    public abstract class UnityEvent<T0, T1, T2, T3> : UnityEventBase<UnityAction<T0, T1, T2, T3>>
    {
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            foreach (UnityAction<T0, T1, T2, T3> call in Listeners())
            {
                call(arg0, arg1, arg2, arg3);
            }
        }
    }
}
