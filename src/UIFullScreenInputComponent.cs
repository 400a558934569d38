/*
 * Turns a short tap anywhere on the panel into the FullScreenInput event. Awake builds a child
 * widget whose collider covers the panel and hooks its press and release to OnPress and OnRelease,
 * which time the tap. A release that comes sooner than the configured tooltip press delay raises
 * the event.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIFullScreenInputComponent : MonoBehaviour {
    
    [SerializeField] private float _colliderDepth = -5.0f;

    /// <summary>
    /// Starts with an empty handler, so raising it with no subscribers does not throw.
    /// </summary>
    public event Action FullScreenInput  = () => {};

    private float _tapStartTime;

    public UIFullScreenInputComponent()
    {
    }

    public void Awake()
    {
        GameObject widget = new GameObject("Widget");

        widget.ReParent(gameObject);

        BoxCollider collider = widget.AddComponent<BoxCollider>();
        widget.AddComponent<UIWidget>();

        UIStretch stretch = widget.AddComponent<UIStretch>();
        UIEventTrigger trigger = widget.AddComponent<UIEventTrigger>();

        stretch.style = UIStretch.Style.Both;
        stretch.Stretch();
        // The collider takes the panel's width and height, so it covers the whole panel.
        collider.size = new Vector3(GetComponent<UIPanel>().width, GetComponent<UIPanel>().height, 1.0f);
        collider.center = new Vector3(0, 0, _colliderDepth);

        EventDelegate.Add(trigger.onPress, OnPress);
        EventDelegate.Add(trigger.onRelease, OnRelease);
    }

    public void OnPress()
    {
        _tapStartTime = Time.time;
    }

    public void OnRelease()
    {
        float tapDuration = Time.time - _tapStartTime;
        if (tapDuration < DataManager.Instance.GameConfiguration.UIConfiguration.TooltipPressDelay)
        {
            _tapStartTime = 0;
            OnFullScreenInput();
        }
    }

    private void OnFullScreenInput()
    {
        FullScreenInput();
    }
}
