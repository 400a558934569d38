using UnityEngine;

namespace Lorrorio.Core
{
    /// <summary>
    /// A singleton that survives scene loads: its GameObject is kept with DontDestroyOnLoad.
    /// </summary>
    public class IndestructibleSingletonBehaviour<T> : SingletonBehaviour<T> where T : MonoBehaviour
    {
        protected override void OnSingletonAwake()
        {
            base.OnSingletonAwake();
            DontDestroyOnLoad(gameObject);
        }
    }
}
