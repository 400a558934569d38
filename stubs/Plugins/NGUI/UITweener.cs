// Stand-in for NGUI's (Tasharen) UITweener: moves a value from `from` to `to` over `duration` seconds on the
// engine's frame loop, then runs onFinished (once), or loops / ping-pongs.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float _factor;
    private float _direction = 1f;
    private float _delayLeft;
    private bool _started;

    /// <summary>Writes the value for a factor from 0 (from) to 1 (to).</summary>
    protected abstract void OnUpdate(float factor);

    protected virtual void Update()
    {
        if (!_started)
        {
            _started = true;
            _delayLeft = delay;
        }
        if (_delayLeft > 0f)
        {
            _delayLeft -= Time.deltaTime;
            return;
        }
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        _factor += step * _direction;
        if (style == Style.Loop && _factor > 1f)
        {
            _factor -= Mathf.Floor(_factor);
        }
        else if (style == Style.PingPong && (_factor > 1f || _factor < 0f))
        {
            _factor = _factor > 1f ? 2f - _factor : -_factor;
            _direction = -_direction;
        }
        if (style == Style.Once && (_factor >= 1f || _factor <= 0f))
        {
            _factor = Mathf.Clamp01(_factor);
            OnUpdate(_factor);
            enabled = false;
            EventDelegate.Execute(onFinished);
            return;
        }
        OnUpdate(_factor);
    }

    public void PlayForward()
    {
        _direction = 1f;
        enabled = true;
    }

    /// <summary>Back to the start of the current direction, waiting out the delay again.</summary>
    public void ResetToBeginning()
    {
        _started = false;
        _factor = _direction > 0f ? 0f : 1f;
        OnUpdate(_factor);
    }
}
