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

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return CoroutineRunner.Start(this, routine, null);
        }

        /// <summary>Starts the script's coroutine method of that name; StopCoroutine(name) stops only such coroutines, as in Unity.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = ScriptMessages.Find(GetType(), methodName, 0);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return CoroutineRunner.Start(this, (IEnumerator)method.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            CoroutineRunner.Stop(this, methodName);
        }

        // ---- delayed calls ----

        public void Invoke(string methodName, float time)
        {
            DelayedCalls.Add(this, methodName, time);
        }

        public void CancelInvoke()
        {
            DelayedCalls.Cancel(this);
        }
    }
}
