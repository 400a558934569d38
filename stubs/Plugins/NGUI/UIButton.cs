// Stand-in for NGUI's (Tasharen) UIButton: runs its onClick list when clicked while enabled.
// The host clicks a button as NGUI's UICamera does: gameObject.SendMessage("OnClick"), or OnClick() directly.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string normalSprite;

    /// <summary>Enabled when the component and its collider (if any) are; setting it switches the collider and the state.</summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled)
            {
                return false;
            }
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
            else
            {
                enabled = value;
            }
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    public override void SetState(State state, bool instant)
    {
        base.SetState(state, instant);
        if (state == State.Normal && !string.IsNullOrEmpty(normalSprite))
        {
            GameObject target = tweenTarget != null ? tweenTarget : gameObject;
            UISprite sprite = target.GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.spriteName = normalSprite;
            }
        }
    }

    /// <summary>The click: runs onClick when the button is enabled.</summary>
    public void OnClick()
    {
        if (isEnabled && gameObject.activeInHierarchy)
        {
            EventDelegate.Execute(onClick);
        }
    }
}
