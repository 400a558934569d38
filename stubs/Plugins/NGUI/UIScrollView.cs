// Stand-in for NGUI's (Tasharen) UIScrollView: moves its content by moving itself and shifting its panel's clip offset.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
    }

    public Movement movement = Movement.Horizontal;
    public bool disableDragIfFits;

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    public bool shouldMoveVertically
    {
        get { return movement != Movement.Horizontal; }
    }

    /// <summary>Back to the start: no offset.</summary>
    public void ResetPosition()
    {
        UIPanel p = panel;
        if (p != null)
        {
            Vector3 pos = transform.localPosition;
            transform.localPosition = new Vector3(pos.x + p.clipOffset.x, pos.y + p.clipOffset.y, pos.z);
            p.clipOffset = Vector2.zero;
        }
    }

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null)
        {
            p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
        }
    }

    /// <summary>Content has no measured bounds here, so it always lies within them.</summary>
    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        return false;
    }
}
