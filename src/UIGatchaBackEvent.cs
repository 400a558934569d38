using UnityEngine.Events;

/// <summary>
/// MonoBehaviours have to have a public non-generic class to enable easy attaching from the inspector.
/// </summary>
public class UIGatchaBackEvent : UnityEvent { }
