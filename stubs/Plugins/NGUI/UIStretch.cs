// Stand-in for NGUI's (Tasharen) UIStretch: sizes the widget beside it to the screen in UIRoot units.
using UnityEngine;

/// <summary>
/// Stretches once in Start, then only when Stretch is called, whereas NGUI's UIStretch stretches
/// again in Update.
/// </summary>
public class UIStretch : MonoBehaviour
{
    public enum Style
    {
        None,
        Horizontal,
        Vertical,
        Both,
    }

    public Style style = Style.None;

    protected virtual void Start()
    {
        Stretch();
    }

    public void Stretch()
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget == null || style == Style.None)
        {
            return;
        }
        UIRoot root = GetComponentInParent<UIRoot>();
        float height = root != null ? root.manualHeight : Screen.height;
        float width = Screen.height > 0 ? height * Screen.width / Screen.height : Screen.width;
        if (style == Style.Horizontal || style == Style.Both)
        {
            widget.width = Mathf.RoundToInt(width);
        }
        if (style == Style.Vertical || style == Style.Both)
        {
            widget.height = Mathf.RoundToInt(height);
        }
    }
}
