// Stand-in for NGUI's (Tasharen) UIButtonColor: a button's state and the color it gives its target widget.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Disabled,
    }

    public GameObject tweenTarget;
    private readonly Color _disabledColor = Color.grey;

    private Color _defaultColor = Color.white;
    protected State _state = State.Normal;

    public Color defaultColor
    {
        get { return _defaultColor; }
        set
        {
            _defaultColor = value;
            if (_state == State.Normal)
            {
                ApplyColor();
            }
        }
    }

    /// <summary>
    /// The instant flag is ignored, so the color is set at once here, while NGUI fades to it unless
    /// instant is true.
    /// </summary>
    public virtual void SetState(State state, bool instant)
    {
        _state = state;
        ApplyColor();
    }

    private void ApplyColor()
    {
        GameObject target = tweenTarget != null ? tweenTarget : gameObject;
        UIWidget widget = target.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.color = _state == State.Disabled ? _disabledColor : _defaultColor;
        }
    }
}
