using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Registers its GameObject under an id, so any script can find it with GetComponent&lt;T&gt;(id)
/// or GetGameObject(id) whether the object is active or not, and across scenes.
/// The object is registered as soon as its Id is set (in the scene or by code right after
/// AddComponent) and leaves the registry when destroyed. A later registration under the same id
/// replaces the earlier one.
/// </summary>
public class RegisterComponent : MonoBehaviour
{
    static Dictionary<string, RegisterComponent> _registry = new Dictionary<string, RegisterComponent>();

    [SerializeField]
    private string _id;

    public string Id
    {
        get { return _id; }
        set
        {
            Unregister();
            _id = value;
            Register();
        }
    }

    void Awake()
    {
        // An Id given in the scene is already set when the object awakes.
        Register();
    }

    void OnDestroy()
    {
        Unregister();
    }

    void Register()
    {
        if (!string.IsNullOrEmpty(_id))
            _registry[_id] = this;
    }

    void Unregister()
    {
        RegisterComponent registered;
        if (!string.IsNullOrEmpty(_id) && _registry.TryGetValue(_id, out registered) && registered == this)
            _registry.Remove(_id);
    }

    /// <summary>
    /// The GameObject registered under id, or null when none is (or it was destroyed).
    /// </summary>
    public static GameObject GetGameObject(string id)
    {
        RegisterComponent registered;
        if (string.IsNullOrEmpty(id) || !_registry.TryGetValue(id, out registered))
            return null;

        if (registered == null)
        {
            _registry.Remove(id);
            return null;
        }

        return registered.gameObject;
    }

    /// <summary>
    /// The T on the GameObject registered under id, or null when there is no such object or it has
    /// no T.
    /// </summary>
    public static T GetComponent<T>(string id) where T : Component
    {
        GameObject go = GetGameObject(id);
        return go != null ? go.GetComponent<T>() : null;
    }
}
