// Stand-in for NGUI's (Tasharen) UIProgressBar: holds a 0..1 value, snapped to numberOfSteps when there are steps.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public UIWidget foregroundWidget;
    public int numberOfSteps;

    private float _value = 1f;

    public float value
    {
        get
        {
            if (numberOfSteps > 1)
            {
                return Mathf.Round(_value * (numberOfSteps - 1)) / (numberOfSteps - 1);
            }
            return _value;
        }
        set { _value = Mathf.Clamp01(value); }
    }

    /// <summary>The bar's alpha is its foreground widget's.</summary>
    public float alpha
    {
        get { return foregroundWidget != null ? foregroundWidget.alpha : 1f; }
        set
        {
            if (foregroundWidget != null)
            {
                foregroundWidget.alpha = value;
            }
        }
    }
}
