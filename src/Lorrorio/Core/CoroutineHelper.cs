using System;
using System.Collections;
using UnityEngine;

namespace Lorrorio.Core
{
    /// <summary>
    /// The object that runs coroutines for code that has no MonoBehaviour of its own (Task runs on
    /// it). It survives scene loads, so a task started in one scene goes on in the next.
    /// </summary>
    public class CoroutineHelper : IndestructibleSingletonBehaviour<CoroutineHelper>
    {
        /// <summary>
        /// Runs the action on the next frame.
        /// </summary>
        public void ExecuteActionNextFrame(Action action)
        {
            StartCoroutine(DoExecuteActionNextFrame(action));
        }

        private IEnumerator DoExecuteActionNextFrame(Action action)
        {
            yield return null;
            action();
        }
    }
}
