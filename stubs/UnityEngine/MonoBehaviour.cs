// Part of the stand-in for the Unity engine (UnityEngine.dll): MonoBehaviour, the base of the game's scripts.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of scripts. The frame loop (EngineHost) calls Awake, OnEnable, Start, Update, LateUpdate,
    /// OnDisable and OnDestroy by name, public or private, as Unity does.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _started;
        internal bool _enableCalled;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return CoroutineRunner.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = ScriptMessages.Find(GetType(), methodName, value == null ? 0 : 1);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)method.Invoke(this, value == null ? null : new[] { value });
            return CoroutineRunner.Start(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            CoroutineRunner.Stop(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            CoroutineRunner.Stop(this, routine);
        }

        public void StopCoroutine(string methodName)
        {
            CoroutineRunner.Stop(this, methodName);
        }

        public void StopAllCoroutines()
        {
            CoroutineRunner.StopAll(this);
        }

        // ---- delayed calls ----

        public void Invoke(string methodName, float time)
        {
            DelayedCalls.Add(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            DelayedCalls.Add(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            DelayedCalls.Cancel(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            DelayedCalls.Cancel(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return DelayedCalls.IsInvoking(this, methodName);
        }

        public bool IsInvoking()
        {
            return DelayedCalls.IsInvoking(this, null);
        }
    }
}
