using System.Collections.Generic;
using Lorrorio.Core;
using UnityEngine;

/// <summary>
/// Routes the device's back button (Escape on Android) to the screen or popup opened last: each
/// one adds itself when it opens and removes itself when it closes, and a press goes only to the
/// most recently added listener still present. While disabled (loading, tutorials, animations)
/// presses are ignored. Each scene has its own (made on first use), so a scene starts with the
/// back button enabled, whatever the previous scene left (the title's loading disables it).
/// </summary>
public class BackButtonHandlerComponent : SingletonBehaviour<BackButtonHandlerComponent>
{
    List<IBackButtonListener> _listeners = new List<IBackButtonListener>();
    bool _enabled = true;

    /// <summary>
    /// Puts the listener on top; one already listening moves to the top.
    /// </summary>
    public void AddListener(IBackButtonListener listener)
    {
        if (listener == null)
            return;

        _listeners.Remove(listener);
        _listeners.Add(listener);
    }

    public void RemoveListener(IBackButtonListener listener)
    {
        _listeners.Remove(listener);
    }

    public void Enable(bool enable)
    {
        _enabled = enable;
    }

    /// <summary>
    /// Forgets every listener; called before a new scene loads, as the old screens go away.
    /// </summary>
    public void Reset()
    {
        _listeners.Clear();
    }

    void Update()
    {
        if (!_enabled || !Input.GetKeyDown(KeyCode.Escape))
            return;

        // Listeners destroyed without removing themselves are dropped.
        _listeners.RemoveAll(l => l == null || (l is Object && (Object)l == null));
        if (_listeners.Count == 0)
            return;

        _listeners[_listeners.Count - 1].OnBackButton();
    }
}
