using UnityEngine;

/// <summary>
/// Put on a button that sends a server request: while waiting for the answer the button is
/// disabled, its content hidden and a waiting indicator shown in its place.
/// </summary>
public class UIWaitingResponseComponent : MonoBehaviour
{
    [SerializeField] private UIButton _button;
    [SerializeField] private GameObject _content;
    [SerializeField] private GameObject _waitingIndicator;

    public void EnableWaiting(bool waiting)
    {
        if (_button != null)
            _button.isEnabled = !waiting;

        if (_content != null)
            _content.SetActive(!waiting);

        if (_waitingIndicator != null)
            _waitingIndicator.SetActive(waiting);
    }
}
