using UnityEngine;

/// <summary>
/// One component of type T in the scene. Instance returns the live one, finding it in the scene
/// or creating a GameObject with it when there is none. A second copy destroys itself on Awake.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            // A destroyed instance compares equal to null, so a new one is found or made after
            // a scene change.
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return _instance;
        }
    }

    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
        else if (_instance != this)
        {
            Destroy(this);
            return;
        }
        OnSingletonAwake();
    }

    protected virtual void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
            OnSingletonDestroy();
        }
    }

    /// <summary>
    /// Called on the Awake of the instance that became the singleton.
    /// </summary>
    protected virtual void OnSingletonAwake()
    {
    }

    /// <summary>
    /// Called when the singleton instance is destroyed.
    /// </summary>
    protected virtual void OnSingletonDestroy()
    {
    }
}
