// Stand-in for NGUI's (Tasharen) TweenAlpha: tweens the alpha of the widget or panel beside it.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor)
    {
        UIRect rect = GetComponent<UIRect>();
        if (rect != null)
        {
            rect.alpha = Mathf.Lerp(from, to, factor);
        }
    }
}
